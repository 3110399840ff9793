using System;
using System.Data;
using System.Data.SqlClient;

namespace Alnolor.Componentes.Logger
{
    /// <summary>
    /// Classe para gerenciamento e persistência de logs.
    /// </summary>
    public class NVSLogAplicacao:Cadastro
    {
        private LogAplicacaoEntidade _Entidade;
        public LogAplicacaoEntidade Entidade
        {
            get { return _Entidade; }
            set { _Entidade = value; }
        }

        /// <summary>
        /// Construtor da classe, passa os parâmetros de conexão e segurança.
        /// </summary>
        /// <param name="stringConexao">String de conexão com o banco de dados.</param>
        public NVSLogAplicacao(String stringConexao)
        {
            this.StringConexao = stringConexao;

            _Entidade = new LogAplicacaoEntidade();

            // Table and key names used by the Cadastro base class.
            Tabela = "tbLogAplicacao";
            Chave = "LAP_SEQUENCIAL";
        }
        
        /// <summary>
        /// Método protegido que atualiza as propriedades e campos relevantes do Componente.
        /// </summary>
        private void RefreshValoresComponente()
        {
            // After a save or a load, the key fields follow the entity's sequence and the record
            // no longer counts as new.
            Codigo = Entidade.Sequencial.ToString();
            IndiceAtual = Entidade.Sequencial.ToString();
            NovoRegistro = false;
        }

        /// <summary>
        /// Atualiza o objeto de Entidade usando os dados passados na coleção como parâmetro de entrada.
        /// </summary>
        /// <param name="dados">Coleção de dados relativa a Entidade.</param>
        public override void AtualizaDados(DataSet dados)
        {
            // Only exactly one row fills the entity; zero or several rows clear the fields
            // instead.
            if (dados.Tables.Count > 0 && dados.Tables[0].Rows.Count == 1)
            {
                DataRow linha = dados.Tables[0].Rows[0];
                Entidade = GetData(linha);
                if (Entidade != null)
                {
                    RefreshValoresComponente();
                    if (OnDadoAtualizado != null)
                        OnDadoAtualizado(this, new EventArgs());
                }
                else
                {
                    if (OnErroCadastro != null)
                        OnErroCadastro(this, new EventArgs());
                }
            }
            else
            {
                LimpaCampos();
            }
        }

        /// <summary>
        /// Alimenta os eventos com as informações para limpar/esvaziar as caixas de texto dos componentes.
        /// </summary>
        public override void LimpaCampos()
        {
            // Only InfoLog is reset; the other entity fields keep their values.
            Entidade.InfoLog = "";
            if (OnCadastroVazio != null)
                OnCadastroVazio(this, new EventArgs());
        }

        public override event EventHandler OnCadastroVazio;

        public override event EventHandler OnDadoAtualizado;

        public override event EventHandler OnErroCadastro;

        /// <summary>
        /// Persiste os atributos do objeto da classe que herda no banco de dados.
        /// </summary>
        /// <returns>Retorna um indicador dizendo se o salvamento foi concluído com sucesso, se sim retorna true, se não retorna false.</returns>
        public override bool Salva()
        {
            // Reports failure through the false return, MensagemErroCadastro and OnErroCadastro
            // instead of throwing; Logger relies on the false return to fall back.
            bool retorno = false;
            try
            {
                AbreConexao();
                retorno = SalvaBD(Entidade, Conexao);
                RefreshValoresComponente();
            }
            catch (Exception E)
            {
                retorno = false;
                MensagemErroCadastro = E.Message;
                if (OnErroCadastro != null)
                    OnErroCadastro(this, new EventArgs());
            }
            finally
            {
                FechaConexao();
            }
            return retorno;
        }

        /// <summary>
        /// Persiste os atributos do Entidade no banco de dados.
        /// </summary>
        /// <param name="entidade">Objeto de Entidade que se deseja realizar operações de salvamento.</param>
        /// <returns>Retorna um indicador dizendo se o salvamento foi concluído com sucesso, se sim retorna true, se não retorna false.</returns>
        private bool SalvaBD(LogAplicacaoEntidade entidade, SqlConnection conexao)
        {
            // The transaction is begun on the connection passed in, so it must already be open;
            // Salva opens it before this call.
            SqlTransaction transacao = conexao.BeginTransaction();
            try
            {
                AbreConexao();
                if (transacao == null)
                    return false;

                // Placeholders {0} to {4} name both the columns and the parameters. LAP_DATA takes
                // the server's GetDate(), so times follow the database clock.
                string query = "insert into {6} ({0}, {1}, {2}, {3}, {4}, {5} ) values (@{0}, @{1}, @{2}, @{3}, @{4}, GetDate())";
                query = String.Format(query, "LAP_REFERENCIA", "LAP_PERIFERICO", "LAP_USER", "CLG_SEQUENCIAL", "LAP_INFO", "LAP_DATA","tbLogAplicacao");

                System.Data.SqlClient.SqlCommand Comando = new SqlCommand(query, conexao);
                Comando.Transaction = transacao;

                //Parâmetros
                Comando.Parameters.AddWithValue("CLG_SEQUENCIAL", (int)entidade.Categoria);
                Comando.Parameters.AddWithValue("LAP_INFO", entidade.InfoLog);
                Comando.Parameters.AddWithValue("LAP_PERIFERICO", Metodos.NullAsDBNull(entidade.Periferico));
                Comando.Parameters.AddWithValue("LAP_REFERENCIA", Metodos.NullAsDBNull(entidade.Referencia));
                Comando.Parameters.AddWithValue("LAP_USER", Metodos.NullAsDBNull(entidade.Usuario));
                //Executa
                Comando.ExecuteNonQuery();
                // The identity is read on the same connection and transaction, before commit.
                Comando.CommandText = "SELECT @@IDENTITY";
                Comando.Parameters.Clear();
                entidade.Sequencial = Convert.ToInt32(Comando.ExecuteScalar());

                transacao.Commit();

                return true;
            }
            catch (Exception E)
            {
                // The rollback leaves no partial insert, and the exception is then handled by
                // Salva.
                if (transacao != null)
                    transacao.Rollback();
                throw E;
            }
            finally
            {
                FechaConexao();
            }
        }

        /// <summary>
        /// Transforma um dataRow em objeto de Entidade das propriedades necessárias para enviar ou receber dados do banco de dados.
        /// </summary>
        /// <param name="linha">Linha de dados que armazenam informações relativas a propriedade de um objeto de Entidade.</param>
        /// <returns>Retorna o objeto de Entidade com as novas propriedades associadas.</returns>
        public LogAplicacaoEntidade GetData(DataRow linha)
        {
            // A null row gives null, which AtualizaDados reports through OnErroCadastro.
            if (linha == null)
                return null;
            LogAplicacaoEntidade novo = new LogAplicacaoEntidade();
            if (novo == null)
                novo = new LogAplicacaoEntidade();
            
            // These casts require non-null int and DateTime columns; a DBNull here throws.
            novo.Sequencial = (int)(linha["LAP_SEQUENCIAL"]);
            novo.DataRegistro = (DateTime)linha["LAP_DATA"];
            novo.InfoLog = linha["LAP_INFO"].ToString();
            novo.Categoria = (int)(linha["CLG_SEQUENCIAL"]);

            if (linha["LAP_PERIFERICO"] != DBNull.Value)
                novo.Periferico = Convert.ToInt32(linha["LAP_PERIFERICO"]);
            else
                novo.Periferico = null;

            if (linha["LAP_REFERENCIA"] != DBNull.Value)
                novo.Referencia = Metodos.NullAsString(linha["LAP_REFERENCIA"]);
            else
                novo.Referencia = null;

            if (linha["LAP_USER"] != DBNull.Value)
                novo.Usuario = Convert.ToInt32(linha["LAP_USER"]);
            else
                novo.Usuario = null;

            // These columns exist only in the view. Each lookup is guarded so rows from the bare
            // table still load, with empty descriptions.
            try
            {
                if (linha["PERIF_DESCRICAO"] != DBNull.Value)
                    novo.DescricaoPeriferico = linha["PERIF_DESCRICAO"].ToString();
            }
            catch { }
            try
            {
                if (linha["CATEG_DESCRICAO_TRADUZIDA"] != DBNull.Value)
                    novo.DescricaoCategoriaTraduzida = linha["CATEG_DESCRICAO_TRADUZIDA"].ToString();
            }
            catch { }
            try
            {
                if (linha["LOGIN_USER"] != DBNull.Value)
                    novo.LoginUser = linha["LOGIN_USER"].ToString();
            }
            catch { }

            return novo;
        }

        public DataTable PossuiLogParaExibicao(DateTime data)
        {
            String Consulta;

            // Dates are compared as text in style 126 (ISO 8601, to the second), where string
            // order matches time order. Only categories with CLG_EXIBE_MSG = 1 count, and only the
            // newest row is returned.
            Consulta = "select top 1 LAP_DATA from tbLogAplicacao inner join tbCategoriaLog on tbCategoriaLog.clg_sequencial = tbLogAplicacao.clg_sequencial where convert(varchar(19),LAP_DATA,126) > @data  AND tbCategoriaLog.CLG_EXIBE_MSG = 1 Order by Lap_data Desc";

            DataTable dt = new DataTable();
            try
            {
                AbreConexao();
                SqlDataAdapter da = new SqlDataAdapter(Consulta, Conexao);
                // The invariant culture keeps this text in the same fixed format as the convert on
                // the server, whatever the machine's locale.
                da.SelectCommand.Parameters.AddWithValue("@data", data.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                da.Fill(dt);
            }
            finally
            {
                FechaConexao();
            }
            return dt;
        }

        public DataTable ListaLogAplicacao(String Filtro, int qtdeMaximaRegistros)
        {
            // Filtro is inserted as-is and must be a complete, non-empty condition. Results are
            // newest first, capped at qtdeMaximaRegistros.
            String Consulta = String.Format("SELECT TOP {0} * from {1} WHERE " + Filtro,
                                      qtdeMaximaRegistros,
                                      "vw_InternacionalizacaoLogAplicacao");

            Consulta += " ORDER BY Lap_data DESC";

            DataTable dt = new DataTable();
            try
            {
                AbreConexao();
                SqlDataAdapter da = new SqlDataAdapter(Consulta, Conexao);
                da.Fill(dt);
            }
            finally
            {
                FechaConexao();
            }
            return dt;
        }

        /// <summary>
        /// Returns null when no row matches.
        /// </summary>
        public LogAplicacaoEntidade ConsultaLog(int CodigoLog)
        {

            String Consulta = "select * from {0} where {1} = {2}";
            Consulta = String.Format(Consulta,
                                                    "vw_InternacionalizacaoLogAplicacao",
                                                    "LAP_SEQUENCIAL",
                                                    CodigoLog);
            LogAplicacaoEntidade retorno = null;
            try
            {
                AbreConexao();
                SqlDataAdapter da = new SqlDataAdapter(Consulta, Conexao);
                DataTable dt = new DataTable();

                da.Fill(dt);
                if (dt.Rows.Count > 0)
                    retorno = GetData(dt.Rows[0]);
            }
            finally
            {
                FechaConexao();
            }
            return retorno;
        }

        /// <summary>
        /// Tempo limite (segundos) do comando de ApagaLog; 0 usa o padrão.
        /// </summary>
        public int TempoLimiteComando { get; set; }

        public void ApagaLog()
        {
            // Each row is kept for its category's clg_qtde_dias_antes_Apagar days; getDate() minus
            // an int subtracts days, so 30 removes entries older than 30 days. A null day count
            // makes the comparison unknown, so those rows are kept.
            string sqlCommand = @"delete from tbLogAplicacao where  lap_data < getDate() - (select clg_qtde_dias_antes_Apagar from tbcategoriaLog  
	                              where tbcategoriaLog.clg_sequencial = tbLogAplicacao.clg_sequencial)";
            try
            {
                AbreConexao();
                SqlCommand comm = new SqlCommand(sqlCommand, this.Conexao);
                // Zero or negative keeps SqlCommand's default timeout of 30 seconds.
                if (TempoLimiteComando > 0)
                    comm.CommandTimeout = TempoLimiteComando;
                comm.ExecuteNonQuery();
            }
            finally
            {
                FechaConexao();
            }
        }
    }
}
