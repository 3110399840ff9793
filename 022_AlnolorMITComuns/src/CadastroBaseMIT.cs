/*
 * Generic reflection-based persistence for a designer component, mapping a VO's simple public
 * properties to the columns of Tabela and back. Reads go through Consulta and ConsultaSQL into
 * CarregaEntidade, which pairs each property with a column via NomeCampo and converts the value
 * with ConverteValor. GetData and AtualizaDados also set Codigo and ValorCampoSequencial. Salva
 * builds an INSERT or UPDATE from the table's structure, which is cached per table name. It runs
 * AntesDeGravar before the write and SalvaDependentes after it, inside one transaction, then
 * commits. Subclasses set Tabela, Chave and Ordem in their constructors and override the hooks for
 * extra columns and child tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using Alnolor.Componentes;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Base dos cadastros do MIT: um componente que os formulários recebem pelo designer (Tabela, Chave,
    /// Ordem, Filtro...) e que expõe o registro atual como um VO (Entidade). Cada propriedade simples do VO
    /// corresponde à coluna PREFIXO_NOME_DA_PROPRIEDADE (TempoExibirSenha -> DPT_TEMPO_EXIBIR_SENHA), onde
    /// PREFIXO é o da Chave; Sequencial é a coluna identity PREFIXO_SEQUENCIAL e Codigo a Chave.
    /// </summary>
    public class CadastroBaseMIT<TVO> : Cadastro where TVO : class, new()
    {
        /// <summary>
        /// This cache is static, so every subclass and instance in the process shares it. It is
        /// keyed by table name, ignoring case, and filled the first time a table is saved. Later
        /// schema changes are not seen by this process.
        /// </summary>
        private static readonly Dictionary<string, DataTable> FEstruturas = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Starts as a new VO, so Entidade is not null until someone assigns null.
        /// </summary>
        private TVO FEntidade = new TVO();

        /// <summary>
        /// VO do registro atual
        /// </summary>
        public TVO Entidade
        {
            get { return FEntidade; }
            set { FEntidade = value; }
        }

        public string GroupBy { get; set; }

        public string Join { get; set; }

        public bool RealizaAuditoria { get; set; }

        public bool ControleTransacionalViaSQLTransaction { get; set; }

        public CadastroBaseMIT()
        {
            // By default, Salva without a caller transaction opens its own. Setting this to false
            // makes those saves run their statements on the plain connection.
            ControleTransacionalViaSQLTransaction = true;
        }

        #region Nomes de campos

        /// <summary>
        /// Prefixo das colunas da tabela (três letras da Chave: DPT_CODIGO -> DPT)
        /// </summary>
        protected virtual string Prefixo
        {
            get
            {
                // For example, Chave "DPT_CODIGO" with no NomeCampoSequencial gives "DPT". A name
                // without an underscore is used whole, in uppercase.
                string campo = string.IsNullOrEmpty(NomeCampoSequencial) ? Chave : NomeCampoSequencial;
                if (string.IsNullOrEmpty(campo))
                    return "";
                int pos = campo.IndexOf('_');
                return pos > 0 ? campo.Substring(0, pos).ToUpper() : campo.ToUpper();
            }
        }

        protected string CampoSequencial
        {
            // With prefix DPT this yields DPT_SEQUENCIAL, unless NomeCampoSequencial names the
            // column explicitly.
            get { return string.IsNullOrEmpty(NomeCampoSequencial) ? Prefixo + "_SEQUENCIAL" : NomeCampoSequencial.ToUpper(); }
        }

        /// <summary>
        /// Colunas cujo nome não segue a regra (propriedade do VO -> coluna)
        /// </summary>
        protected virtual Dictionary<string, string> CamposEspeciais
        {
            // Null means there are no special names; subclasses return a fixed dictionary instead.
            get { return null; }
        }

        /// <summary>
        /// Converts PascalCase to upper snake case. An underscore goes before an uppercase letter
        /// that follows a lowercase letter or a digit, or that ends an uppercase run and is
        /// followed by a lowercase letter. "TempoExibirSenha" becomes "TEMPO_EXIBIR_SENHA",
        /// "HTMLTexto" becomes "HTML_TEXTO", "Valor2X" becomes "VALOR2_X", and "Linha2" becomes
        /// "LINHA2".
        /// </summary>
        public static string NomeEmMaiusculas(string nome)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < nome.Length; i++)
            {
                char c = nome[i];
                if (i > 0 && char.IsUpper(c) &&
                    (char.IsLower(nome[i - 1]) || char.IsDigit(nome[i - 1]) ||
                     (i + 1 < nome.Length && char.IsUpper(nome[i - 1]) && char.IsLower(nome[i + 1]))))
                    sb.Append('_');
                sb.Append(char.ToUpper(c));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Colunas que outras tabelas também usam (chaves estrangeiras) e nomes que diferem da propriedade
        /// </summary>
        private static readonly Dictionary<string, string> FCamposComuns = new Dictionary<string, string>
        {
            { "CodigoDepartamento", "DPT_SEQUENCIAL" },
            { "SequencialDepartamento", "DPT_SEQUENCIAL" },
            { "SequencialBalanca", "BAL_SEQUENCIAL" },
            { "CodigoMitPlayerLight", "MPL_SEQUENCIAL" },
            { "IdArquivo", "ARQ_SEQUENCIAL" },
            { "IdGrid", "GTT_SEQUENCIAL" },
            { "CodigoPoliticaSeguranca", "PSU_CODIGO" },
            { "SequenciaPerfil", "PRF_SEQUENCIAL" },
        };

        /// <summary>
        /// Coluna da propriedade entre as colunas informadas (null quando não há): nome especial, nome pela
        /// regra, ou uma coluna do prefixo que só difere nos sublinhados (POPUP / POP_UP)
        /// </summary>
        protected string NomeCampo(PropertyInfo propriedade, DataColumnCollection colunas)
        {
            // Precedence: the subclass's special names come first, then Sequencial and Codigo,
            // then shared names (used only when that column exists in this table), then the prefix
            // rule. Property "PopUp" maps by rule to PREFIXO_POP_UP. If only PREFIXO_POPUP exists,
            // the loop below finds it.
            Dictionary<string, string> especiais = CamposEspeciais;
            string campo;
            if (especiais != null && especiais.ContainsKey(propriedade.Name))
                campo = especiais[propriedade.Name];
            else if (propriedade.Name == "Sequencial")
                campo = CampoSequencial;
            else if (propriedade.Name == "Codigo")
                campo = Chave.ToUpper();
            else if (FCamposComuns.ContainsKey(propriedade.Name) && colunas.Contains(FCamposComuns[propriedade.Name]))
                campo = FCamposComuns[propriedade.Name];
            else
                campo = Prefixo + "_" + NomeEmMaiusculas(propriedade.Name);
            if (colunas.Contains(campo))
                return campo;
            string semSublinhado = campo.Replace("_", "");
            // Only columns carrying this table's prefix qualify, so the underscore-free comparison
            // never lands on another table's foreign key column.
            foreach (DataColumn coluna in colunas)
                if (coluna.ColumnName.StartsWith(Prefixo + "_", StringComparison.OrdinalIgnoreCase) &&
                    coluna.ColumnName.Replace("_", "").Equals(semSublinhado, StringComparison.OrdinalIgnoreCase))
                    return coluna.ColumnName;
            // Null makes the property invisible to both reading and saving.
            return null;
        }

        /// <summary>
        /// Nullable types count by their underlying type. Lists and nested VOs are not simple, so
        /// properties such as item lists are never mapped to columns.
        /// </summary>
        private static bool TipoSimples(Type tipo)
        {
            Type t = Nullable.GetUnderlyingType(tipo) ?? tipo;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime) || t == typeof(decimal) || t == typeof(byte[]);
        }

        private static IEnumerable<PropertyInfo> Propriedades()
        {
            // Only public, readable, writable, non-indexed instance properties of a simple type
            // take part in mapping.
            foreach (PropertyInfo p in typeof(TVO).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && TipoSimples(p.PropertyType))
                    yield return p;
        }

        #endregion

        #region Conversão VO <-> linha

        public static object ConverteValor(object valor, Type tipo)
        {
            // NULL handling: DBNull into int gives 0, into DateTime gives DateTime.MinValue, and
            // into int? or string gives null. A nullable target never gets a default instance
            // because t differs from tipo.
            Type t = Nullable.GetUnderlyingType(tipo) ?? tipo;
            if (valor == null || valor == DBNull.Value)
                return (t == tipo && t.IsValueType) ? Activator.CreateInstance(t) : null;
            if (t.IsEnum)
                return Enum.ToObject(t, Convert.ToInt32(valor));
            if (t == typeof(string))
                return valor is DateTime ? ((DateTime)valor).ToString("yyyy-MM-dd HH:mm:ss") : valor.ToString();
            if (t == typeof(byte[]))
                return valor as byte[];
            if (t == typeof(bool) && valor is string)
                return ((string)valor) == "1" || ((string)valor).ToUpper() == "TRUE" || ((string)valor).ToUpper() == "S";
            // Every other value goes through Convert.ChangeType. Incompatible values throw, and
            // CarregaEntidade swallows that.
            return Convert.ChangeType(valor, t);
        }

        /// <summary>
        /// Monta um VO com as colunas da linha
        /// </summary>
        public virtual TVO CarregaEntidade(DataRow linha)
        {
            // Each row gets a fresh VO. Properties with no matching column, or whose value fails
            // to convert, keep the VO's initial values.
            TVO vo = new TVO();
            foreach (PropertyInfo p in Propriedades())
            {
                string campo = NomeCampo(p, linha.Table.Columns);
                if (campo != null)
                {
                    try
                    {
                        p.SetValue(vo, ConverteValor(linha[campo], p.PropertyType), null);
                    }
                    catch (Exception)
                    {
                        // Valor que não converte fica com o padrão do VO
                    }
                }
            }
            return vo;
        }

        /// <summary>
        /// Lista registros (campos, tabela e filtro informados) na Ordem do cadastro
        /// </summary>
        public DataSet ListaRegistros(string campos, string tabela, string filtro, bool lancaExcecao)
        {
            // Delegates to the five-argument overload, adding this cadastro's Ordem.
            return ListaRegistros(campos, tabela, filtro, Ordem, lancaExcecao);
        }

        /// <summary>
        /// Conteúdo de um arquivo de tbArquivoMidia (ARQ_SEQUENCIAL) no banco da conexão
        /// </summary>
        public byte[] ObtemByteArquivos(int idArquivo, string stringConexao)
        {
            return ArquivoMidia.ObtemConteudo(idArquivo, stringConexao);
        }

        /// <summary>
        /// Passa a linha (de uma consulta da tabela) para a Entidade; o registro fica posicionado nela (Salva a altera)
        /// </summary>
        public void GetData(DataRow linha)
        {
            // Unlike AtualizaDados, this neither loads dependents nor raises events. It only
            // positions the record, and NovoRegistro false makes the next Salva an UPDATE. The row
            // must contain the Chave column.
            FEntidade = CarregaEntidade(linha);
            NovoRegistro = false;
            Codigo = linha[Chave].ToString();
            // Becomes 0 when the identity column is absent or NULL. Salva then falls back to the
            // VO's Sequencial, or to the key.
            ValorCampoSequencial = linha.Table.Columns.Contains(CampoSequencial) && linha[CampoSequencial] != DBNull.Value ? Convert.ToInt32(linha[CampoSequencial]) : 0;
            // IndiceAtual keeps the code as loaded. Salva uses it in the UPDATE's where clause, so
            // the row can be found even if Codigo is edited.
            IndiceAtual = Codigo;
        }

        /// <summary>
        /// Lista os VOs da tabela com o filtro (valores em parâmetros)
        /// </summary>
        public List<TVO> ListaEntidades(string filtro, params SqlParameter[] parametros)
        {
            // Issues one query and returns rows in Ordem order. When nothing matches, the list is
            // empty.
            List<TVO> lista = new List<TVO>();
            foreach (DataRow linha in Consulta(filtro, parametros).Rows)
                lista.Add(CarregaEntidade(linha));
            return lista;
        }

        /// <summary>
        /// Consulta a tabela (com Join e GroupBy) pelo filtro informado
        /// </summary>
        public DataTable Consulta(string filtro, params SqlParameter[] parametros)
        {
            // Clauses are appended in SQL order: join, where, group by, order by. The filter text
            // is inserted as written, and values are expected to arrive as parameters.
            string sql = string.Format("select {0} from {1}", CamposCadastro, Tabela);
            if (!string.IsNullOrEmpty(Join))
                sql += " " + Join;
            if (!string.IsNullOrEmpty(filtro))
                sql += " where " + filtro;
            if (!string.IsNullOrEmpty(GroupBy))
                sql += " group by " + GroupBy;
            if (!string.IsNullOrEmpty(Ordem))
                sql += " order by " + Ordem;
            return ConsultaSQL(sql, parametros);
        }

        /// <summary>
        /// Executa uma consulta na conexão do cadastro
        /// </summary>
        public DataTable ConsultaSQL(string sql, params SqlParameter[] parametros)
        {
            DataTable tabela = new DataTable();
            try
            {
                // The connection is opened and closed around every query. Failures are stored in
                // UltimaExcecao and rethrown.
                AbreConexao();
                using (SqlCommand cmd = new SqlCommand(sql, Conexao))
                {
                    if (parametros != null)
                        cmd.Parameters.AddRange(parametros);
                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                        adapter.Fill(tabela);
                    // Clearing detaches the parameters. An SqlParameter can belong to only one
                    // command's collection, so callers can reuse parameter objects after this.
                    cmd.Parameters.Clear();
                }
            }
            catch (Exception exc)
            {
                UltimaExcecao = exc;
                throw;
            }
            finally
            {
                FechaConexao();
            }
            return tabela;
        }

        /// <summary>
        /// Executa um comando na conexão do cadastro (ou na transação informada)
        /// </summary>
        public int ExecutaSQL(string sql, SqlTransaction transacao, params SqlParameter[] parametros)
        {
            try
            {
                // With a transaction, its connection is used and left open for the caller. Without
                // one, this call opens and closes the cadastro's own connection.
                if (transacao == null)
                    AbreConexao();
                using (SqlCommand cmd = new SqlCommand(sql, transacao != null ? transacao.Connection : Conexao, transacao))
                {
                    if (parametros != null)
                        cmd.Parameters.AddRange(parametros);
                    int ret = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    return ret;
                }
            }
            catch (Exception exc)
            {
                UltimaExcecao = exc;
                throw;
            }
            finally
            {
                if (transacao == null)
                    FechaConexao();
            }
        }

        /// <summary>
        /// Returns the table's column names and types; "top 0" brings the schema without any rows.
        /// The check and the store are locked separately, so two threads may both query, but either
        /// result describes the same table.
        /// </summary>
        private DataTable Estrutura(SqlTransaction transacao)
        {
            lock (FEstruturas)
            {
                if (FEstruturas.ContainsKey(Tabela))
                    return FEstruturas[Tabela];
            }
            DataTable estrutura = new DataTable();
            using (SqlCommand cmd = new SqlCommand("select top 0 * from " + Tabela, Conexao, transacao))
            using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                adapter.Fill(estrutura);
            lock (FEstruturas)
                FEstruturas[Tabela] = estrutura;
            return estrutura;
        }

        #endregion

        #region Cadastro

        /// <summary>
        /// Only the first row of the first table is used. An empty result clears the record through
        /// LimpaCampos.
        /// </summary>
        public override void AtualizaDados(DataSet dados)
        {
            if (dados.Tables.Count > 0 && dados.Tables[0].Rows.Count > 0)
            {
                DataRow linha = dados.Tables[0].Rows[0];
                FEntidade = CarregaEntidade(linha);
                Codigo = linha[Chave].ToString();
                // When the identity column is absent or NULL, the previous ValorCampoSequencial is
                // kept.
                if (linha.Table.Columns.Contains(CampoSequencial) && linha[CampoSequencial] != DBNull.Value)
                    ValorCampoSequencial = Convert.ToInt32(linha[CampoSequencial]);
                // Dependents load before listeners are notified, so the event handlers see child
                // lists already filled.
                CarregaDependentes();
                InvocaDadoAtualizado();
            }
            else
                LimpaCampos();
        }

        /// <summary>
        /// Carrega o que a entidade guarda em outras tabelas (listas de música, programação...)
        /// </summary>
        protected virtual void CarregaDependentes()
        {
        }

        public override void LimpaCampos()
        {
            // Codigo becomes null and the identity becomes 0; UsuarioNegocio's override uses an
            // empty string for Codigo instead.
            FEntidade = new TVO();
            Codigo = null;
            ValorCampoSequencial = 0;
            InvocaCadastroVazio();
        }

        public override bool Salva()
        {
            // Passing null makes Salva use its own connection and, by default, its own
            // transaction.
            return Salva(null);
        }

        /// <summary>
        /// Grava a Entidade (inclusão quando NovoRegistro) na transação informada, ou numa própria
        /// </summary>
        public virtual bool Salva(SqlTransaction transacao)
        {
            SqlTransaction transacaoLocal = null;
            try
            {
                // The connection and transaction are opened here only when the caller supplied
                // none.
                if (transacao == null)
                {
                    AbreConexao();
                    if (ControleTransacionalViaSQLTransaction)
                        transacaoLocal = Conexao.BeginTransaction();
                }
                SqlTransaction t = transacao ?? transacaoLocal;
                SqlConnection cnx = t != null ? t.Connection : Conexao;

                // Any DateTime property named Data is stamped with the current time before every
                // save, whether insert or update.
                PropertyInfo data = typeof(TVO).GetProperty("Data");
                if (data != null && data.PropertyType == typeof(DateTime))
                    data.SetValue(FEntidade, DateTime.Now, null);

                // This hook runs before the columns and values are collected, so anything it sets
                // on Entidade is included in the write.
                AntesDeGravar(t);

                DataTable estrutura = Estrutura(t);
                // The key and identity columns are excluded from the SET and VALUES list below.
                // The key is added back separately when it is not the identity.
                string chave = Chave.ToUpper();
                string sequencial = CampoSequencial;
                // Tabela cuja chave é a própria identity (PSU_CODIGO, CLG_SEQUENCIAL...)
                if (!estrutura.Columns.Contains(sequencial))
                    sequencial = chave;
                List<string> campos = new List<string>();
                List<SqlParameter> parametros = new List<SqlParameter>();
                // Unmapped properties, the key, the identity and repeated columns are skipped. For
                // example, CodigoDepartamento and SequencialDepartamento both map to
                // DPT_SEQUENCIAL, and only the first in reflection order is written.
                foreach (PropertyInfo p in Propriedades())
                {
                    string campo = NomeCampo(p, estrutura.Columns);
                    if (campo == null || campo == chave || campo == sequencial || campos.Contains(campo))
                        continue;
                    object valor = p.GetValue(FEntidade, null);
                    // Enums are stored as their Int32 value.
                    if (valor != null && valor.GetType().IsEnum)
                        valor = Convert.ToInt32(valor);
                    campos.Add(campo);
                    // data nunca preenchida (DateTime.MinValue, como a leitura traz o NULL) volta a ser NULL
                    parametros.Add(new SqlParameter("@" + campo, valor == null || (valor is DateTime && (DateTime)valor == DateTime.MinValue) ? DBNull.Value : valor));
                }
                // The key value comes from Codigo, converted to the column's type when it is not
                // text. Codigo "15" into an int column becomes 15. An empty Codigo stays a string,
                // and a null Codigo becomes NULL.
                if (chave != sequencial)
                {
                    object codigo = Codigo;
                    Type tipoChave = estrutura.Columns.Contains(chave) ? estrutura.Columns[chave].DataType : typeof(string);
                    if (tipoChave != typeof(string) && !string.IsNullOrEmpty(Codigo))
                        codigo = Convert.ChangeType(Codigo, tipoChave);
                    campos.Add(chave);
                    parametros.Add(new SqlParameter("@" + chave, codigo ?? DBNull.Value));
                }

                string sql;
                // SCOPE_IDENTITY in the same batch returns the identity produced by this very
                // INSERT. With fields A and B, the statement reads values (@A, @B).
                if (NovoRegistro)
                    sql = string.Format("insert into {0} ({1}) values (@{2}); select CAST(SCOPE_IDENTITY() AS int)",
                                        Tabela, string.Join(", ", campos.ToArray()), string.Join(", @", campos.ToArray()));
                else
                {
                    List<string> atribuicoes = new List<string>();
                    foreach (string campo in campos)
                        atribuicoes.Add(campo + " = @" + campo);
                    // The UPDATE targets the identity column when a positive sequential is known,
                    // first from ValorCampoSequencial and then from the VO's Sequencial. Otherwise
                    // it targets the key with IndiceAtual, falling back to Codigo. If a record
                    // loaded as "10" is edited to code "12", the statement matches key "10" and
                    // sets it to "12".
                    int seq = ValorCampoSequencial;
                    PropertyInfo pSeq = typeof(TVO).GetProperty("Sequencial");
                    if (seq <= 0 && pSeq != null)
                        seq = Convert.ToInt32(pSeq.GetValue(FEntidade, null));
                    if (seq > 0 && estrutura.Columns.Contains(sequencial))
                        parametros.Add(new SqlParameter("@CMP_SEQUENCIAL_ATUAL", seq));
                    else
                        parametros.Add(new SqlParameter("@CMP_SEQUENCIAL_ATUAL", (object)IndiceAtual ?? Codigo));
                    sql = string.Format("update {0} set {1} where {2} = @CMP_SEQUENCIAL_ATUAL", Tabela,
                                        string.Join(", ", atribuicoes.ToArray()),
                                        (seq > 0 && estrutura.Columns.Contains(sequencial)) ? sequencial : chave);
                }

                using (SqlCommand cmd = new SqlCommand(sql, cnx, t))
                {
                    cmd.Parameters.AddRange(parametros.ToArray());
                    if (NovoRegistro)
                    {
                        // A returned identity is copied to ValorCampoSequencial and to the VO's
                        // Sequencial, and also to Codigo when the key itself is the identity.
                        object ret = cmd.ExecuteScalar();
                        if (ret != null && ret != DBNull.Value)
                        {
                            ValorCampoSequencial = Convert.ToInt32(ret);
                            PropertyInfo pSeq = typeof(TVO).GetProperty("Sequencial");
                            if (pSeq != null)
                                pSeq.SetValue(FEntidade, ValorCampoSequencial, null);
                            if (chave == sequencial)
                                Codigo = ValorCampoSequencial.ToString();
                        }
                    }
                    else
                        cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }
                // Keeps the VO's string Codigo in step with the component's Codigo, including a
                // code produced by an identity.
                PropertyInfo pCodigo = typeof(TVO).GetProperty("Codigo");
                if (pCodigo != null && pCodigo.PropertyType == typeof(string))
                    pCodigo.SetValue(FEntidade, Codigo, null);

                // Child rows are written after the main row, so a new record's identity is already
                // available to them.
                SalvaDependentes(t);

                // Only a transaction opened here is committed; a caller's transaction remains the
                // caller's to commit.
                if (transacaoLocal != null)
                    transacaoLocal.Commit();
                // NovoRegistro is cleared only on success, so after a failed insert the next Salva
                // tries an INSERT again.
                NovoRegistro = false;
                IndiceAtual = Codigo;
                return true;
            }
            catch (Exception exc)
            {
                // On any failure, the local transaction is rolled back and rollback errors are
                // ignored. InvocaErroConexao is raised only when InvocaErroCadastro returns false.
                // The method returns false instead of throwing, and a caller's transaction is left
                // for the caller to roll back.
                UltimaExcecao = exc;
                try
                {
                    if (transacaoLocal != null)
                        transacaoLocal.Rollback();
                }
                catch (Exception) { }
                if (!InvocaErroCadastro())
                    InvocaErroConexao();
                return false;
            }
            finally
            {
                // The connection is closed only when this call opened it.
                if (transacao == null)
                    FechaConexao();
            }
        }

        /// <summary>
        /// Antes do INSERT/UPDATE (por exemplo, gravar o arquivo da mídia)
        /// </summary>
        protected virtual void AntesDeGravar(SqlTransaction transacao)
        {
        }

        /// <summary>
        /// Depois do INSERT/UPDATE, na mesma transação
        /// </summary>
        protected virtual void SalvaDependentes(SqlTransaction transacao)
        {
        }

        /// <summary>
        /// Balanças associadas ao player (coluna do tipo de player em tbBalancaAssociada)
        /// </summary>
        protected List<int> BalancasAssociadas(string campoPlayer, int sequencial)
        {
            // campoPlayer is the tbBalancaAssociada column for the player type, and it is placed
            // into the SQL as a column name.
            List<int> lista = new List<int>();
            foreach (DataRow linha in ConsultaSQL("select BAL_SEQUENCIAL from tbBalancaAssociada where " + campoPlayer + " = @player", new SqlParameter("@player", sequencial)).Rows)
                lista.Add(Convert.ToInt32(linha[0]));
            return lista;
        }

        protected void GravaBalancasAssociadas(SqlTransaction transacao, string campoPlayer, int sequencial, List<int> balancas)
        {
            // A null list leaves the associations unchanged. An empty list removes all of the
            // player's associations.
            if (balancas == null)
                return;
            ExecutaSQL("delete from tbBalancaAssociada where " + campoPlayer + " = @player", transacao, new SqlParameter("@player", sequencial));
            foreach (int balanca in balancas)
                ExecutaSQL("insert into tbBalancaAssociada (BAL_SEQUENCIAL, " + campoPlayer + ") values (@balanca, @player)", transacao,
                           new SqlParameter("@balanca", balanca), new SqlParameter("@player", sequencial));
        }

        /// <summary>
        /// Regrava inteira a programação do player (tabela com as colunas &lt;prefixo&gt;_SEQUENCIA, _INICIO, _FIM, _POSSUI_FIM,
        /// _DIAS e _MSG); sem data de fim, o fim fica nulo
        /// </summary>
        protected void GravaProgramacao(SqlTransaction transacao, string tabela, string campoPlayer, string campoGrade, string prefixo, int sequencial,
                                        IEnumerable<(int Grade, int Sequencia, DateTime Inicio, bool PossuiFim, DateTime Fim, string Dias, string Mensagem)> programacao)
        {
            // The whole schedule is replaced. The player's rows are deleted first, then one row is
            // inserted per entry. A prefix X produces columns X_SEQUENCIA, X_INICIO, X_FIM,
            // X_POSSUI_FIM, X_DIAS and X_MSG.
            ExecutaSQL("delete from " + tabela + " where " + campoPlayer + " = @player", transacao, new SqlParameter("@player", sequencial));
            string insercao = string.Format("insert into {0} ({1}, {2}, {3}_SEQUENCIA, {3}_INICIO, {3}_FIM, {3}_POSSUI_FIM, {3}_DIAS, {3}_MSG) " +
                                            "values (@player, @grade, @sequencia, @inicio, @fim, @possuiFim, @dias, @mensagem)", tabela, campoPlayer, campoGrade, prefixo);
            // For each entry, Fim is written only when PossuiFim is true and is NULL otherwise.
            // Null Dias or Mensagem become NULL.
            foreach (var linha in programacao)
                ExecutaSQL(insercao, transacao,
                           new SqlParameter("@player", sequencial), new SqlParameter("@grade", linha.Grade),
                           new SqlParameter("@sequencia", linha.Sequencia), new SqlParameter("@inicio", linha.Inicio),
                           new SqlParameter("@fim", linha.PossuiFim ? (object)linha.Fim : DBNull.Value),
                           new SqlParameter("@possuiFim", linha.PossuiFim), new SqlParameter("@dias", (object)linha.Dias ?? DBNull.Value),
                           new SqlParameter("@mensagem", (object)linha.Mensagem ?? DBNull.Value));
        }

        #endregion
    }
}
