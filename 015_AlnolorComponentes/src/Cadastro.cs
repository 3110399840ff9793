using System.Data;
using System.Data.SqlClient;
namespace Alnolor.Componentes
{
    /// <summary>
    /// Classe derivada da classe AcessoBanco, posterior a ela na hierarquia de classes para
    /// operações de cadastro em banco de dados
    /// </summary>
    public abstract partial class Cadastro : AcessoBanco
    {
       
        #region Variáveis/Propriedades

           // Variável que controla o nome do campo que é sequencial na tabela que
        // ela representa
        private string FNomeCampoSequencial;
        /// <summary>
        /// Propriedade que acessa ou define o nome do campo que é sequencial
        /// (Auto-número) na tabela que esta classe representa
        /// <example>
        ///         CADASTRO cad = new CADASTRO();
        ///         cad.NomeCampoSequencial = "COD_VENDEDOR";
        /// </example>
        /// </summary>
        public string NomeCampoSequencial
        {
            get { return FNomeCampoSequencial; }
            set { FNomeCampoSequencial = value; }
        }



        // Variável que indica o valor do campo sequencial na tabela
        // em questão
        private int FValorCampoSequencial;
        /// <summary>
        /// Propriedade que acessa o valor do campo do tipo auto-número na
        /// tabela que esta classe representa
        /// <example>
        ///         CADASTRO cad = new CADASTRO();
        ///         cad.ValorCampoSequencial;
        /// </example>
        /// </summary>
        public int ValorCampoSequencial
        {
            get { return FValorCampoSequencial; }
            set { FValorCampoSequencial = value; }
        }



        // Variável que mantém o nome do campo chave da tabela
        private string FChave;
        /// <summary>
        /// Propriedade que acessa ou define o valor do índice atual
        /// <example>
        ///      CADASTRO cad = new CADASTRO();
        ///      cad.IndiceAtual = "NOM_NOME";
        /// </example>
        /// </summary>
        public string IndiceAtual
        {
            // FIndiceAtual holds the key value of the current record as text. Every navigation
            // method overwrites it, and "" means no record is current. Anterior and Proximo use it
            // as their starting point.
            get { return FIndiceAtual; }
            set { FIndiceAtual = value; }
        }


        /// <summary>
        /// Código ou valor do campo chave atual
        /// </summary>
        public string Codigo
        {
            // Codigo is written only through this setter. Localiza(int) compares it with the
            // searched number and Exclui deletes by it, so it must reflect the record loaded by
            // AtualizaDados.
            get { return FCodigo; }
            set { FCodigo = value; }
        }

        /// <summary>
        /// Controle de registros do cadastro
        /// </summary>
        public bool NovoRegistro
        {
            get { return FNovoRegistro; }
            set { FNovoRegistro = value; }
        }

        /// <summary>
        /// Only Novo sets this to true. Each navigation that reaches its data step resets it to
        /// false.
        /// </summary>
        private bool FNovoRegistro = false;

        /// <summary>
        /// Holds the last exception caught by the data methods. It is never cleared on success, so
        /// it can describe an earlier failure.
        /// </summary>
        private System.Exception _UltimaExcecao = null;

        /// <summary>
        /// Construtor da classe
        /// </summary>
        public Cadastro()
        {
            // Garantir que o índice começa vazio para evitar qualquer coisa errada no cadastro:
            FIndiceAtual = "";
        }

        /// <summary>
        /// Starts as "" from the constructor. Anterior and Proximo then compare the key against an
        /// empty text parameter. For an int key, SQL Server converts "" to 0.
        /// </summary>
        private string FIndiceAtual;
        private string FCodigo;

        /// <summary>
        /// Propriedade que acessa a variável de Chave
        /// <example>
        ///      Cadastro cad = new Cadastro();
        ///      cad.Chave;
        /// </example>
        /// </summary>
        public string Chave
        {
            get { return FChave; }
            set { FChave = value; }
        }

        private string _Ordem;

        public string Ordem
        {
            get
            {
                // A null or empty order falls back to Chave, so ordering has a column whenever
                // Chave is set.
                if ((_Ordem == null) || (_Ordem == string.Empty))
                    return Chave;
                else
                    return _Ordem;
            }
            set
            {
                _Ordem = value;
            }
        }

        /// <summary>
        /// Dispara o evento OnErroCadastro
        /// </summary>
        /// <returns>Valor booleano indicando se evento está definido</returns>
        protected bool InvocaErroCadastro()
        {
            // Returns whether a handler ran, so callers can tell that nobody listened. All four
            // Invoca methods send EventArgs.Empty-style arguments with no detail; the cause is
            // kept in UltimaExcecao.
            if (OnErroCadastro != null)
            {
                OnErroCadastro(this, new System.EventArgs());
                return true;
            }
            return false;
        }


        /// <summary>
        /// Dispara o evento OnDadoAtualizado
        /// </summary>
        /// <returns>Valor booleano indicando se evento está definido</returns>
        protected bool InvocaDadoAtualizado()
        {
            if (OnDadoAtualizado != null)
            {
                OnDadoAtualizado(this, new System.EventArgs());
                return true;
            }
            return false;
        }


        /// <summary>
        /// Dispara o evento OnCadastroVazio
        /// </summary>
        /// <returns>Valor booleano indicando se evento está definido</returns>
        protected bool InvocaCadastroVazio()
        {
            if (OnCadastroVazio != null)
            {
                OnCadastroVazio(this, new System.EventArgs());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Dispara o evento OnErroConexao
        /// </summary>
        /// <returns>Valor booleano indicando se evento está definido</returns>
        protected bool InvocaErroConexao()
        {
            if (OnErroConexao != null)
            {
                OnErroConexao(this, new System.EventArgs());
                return true;
            }
            return false;
        }
        #endregion

        #region Rotinas genéricas
        /// <summary>
        /// Localiza registro com base no código da Tabela
        /// </summary>
        /// <param name="CodigoPesquisa">Código</param>
        /// <returns>Valor booleano indicando se registro foi localizado</returns>
        public virtual bool Localiza(int CodigoPesquisa,
                                     SqlTransaction transacao)
        {
            // Um DataSet para informação deste cadastro
            DataSet regs = new DataSet();
            // CamposCadastro, Tabela, Chave and Filtro are inserted into the statement as raw
            // text. CodigoPesquisa goes in as an integer literal.
            try
            {
                // Tentar abrir a conexão e localizar o registro por meio do código
                // informado
                this.AbreConexao();
                // Fazer a chamada ao DataSet que Lista os registros
                string sql;
                if ((this.Filtro != null) && (this.Filtro != ""))
                {
                    // Filtro is wrapped in parentheses, so an OR inside it cannot bind to the key
                    // comparison.
                    sql = string.Format("select top 1 {0} from {1} where ({2} = {3}) and ({4})",
                                         this.CamposCadastro,
                                         this.Tabela,
                                         this.Chave,
                                         CodigoPesquisa,
                                         this.Filtro);
                }
                else
                {
                    sql = string.Format("select top 1 {0} from {1} where {2} = {3}",
                                         this.CamposCadastro,
                                         this.Tabela,
                                         this.Chave,
                                         CodigoPesquisa);
                }

                SqlDataAdapter adapter = new SqlDataAdapter(sql, this.Conexao);
                // Without a transaction, the command runs on the connection opened above.
                if (transacao != null)
                    adapter.SelectCommand.Transaction = transacao;
                    
                // Reading Rows[0][Chave] requires CamposCadastro to include the key column. When
                // nothing is found, the nested Primeiro reuses the open connection, and its
                // finally may close it. The outer finally then closes it again, which
                // SqlConnection ignores.
                adapter.Fill(regs);
                // Verificar se os dados foram localizados
                if (regs.Tables[0].Rows.Count == 1)
                    this.FIndiceAtual = regs.Tables[0].Rows[0][this.Chave].ToString();
                else
                    this.FIndiceAtual = "";
                // Neste caso não é novo registro
                this.NovoRegistro = false;
                 // Se não encontrou, chama o primeiro registro nesse caso
                if (this.FIndiceAtual == "")
                    this.Primeiro(transacao);
                else
                    this.AtualizaDados(regs);

                // After the fallback to Primeiro, this is true only if the first record happens to
                // carry the searched code. A null Codigo converts to 0, and non-numeric text
                // throws FormatException, which the catch below reports as a connection error.
                return System.Convert.ToInt32(this.Codigo) == CodigoPesquisa;
            }
            catch (System.Exception exc)
            {
                // Any exception, including one thrown by a derived AtualizaDados, is reported
                // through OnErroConexao.
                _UltimaExcecao = exc;

                // Registra a exceção e invoca o evento de erro de conexão,
                // caso exista.
                InvocaErroConexao();
                return false;
            }
            finally
            {
                // aqui vai o método para fechar a conexão ou desvinculá-la do adapter
                this.FechaConexao();
            }
        }

        /// <summary>
        /// Localiza registro com base no código da Tabela
        /// </summary>
        /// <param name="CodigoPesquisa">Código</param>
        /// <returns>Valor booleano indicando se registro foi localizado</returns>
        public virtual bool Localiza(int CodigoPesquisa)
        {
            return Localiza(CodigoPesquisa, null);
        }


        /// <summary>
        /// Localiza registro com base no nome de um campo e de conteúdo específicos
        /// Localiza o próprio registro por meio do número que sua chave indica
        /// </summary>
        /// <param name="campoPesquisa">Campo</param>
        /// <param name="valorPesquisa">Texto</param>
        /// <returns>Valor booleano indicando se registro foi localizado</returns>
        public virtual bool Localiza(string campoPesquisa, string valorPesquisa, SqlTransaction transacao)
        {
            DataSet regs = new DataSet();
            try
            {
                this.AbreConexao();
                string sql;
                if ((this.Filtro != null) && (this.Filtro != ""))
                {
                    // The search value is bound as @valor. The field name and Filtro are still
                    // inserted as raw text.
                    sql = string.Format("select top 1 {0} from {1} where ({2} = @valor) and ({3})",
                                         this.CamposCadastro,
                                         this.Tabela,
                                         campoPesquisa,
                                         this.Filtro);
                }
                else
                {
                    sql = string.Format("select top 1 {0} from {1} where {2} = @valor",
                                         this.CamposCadastro,
                                         this.Tabela,
                                         campoPesquisa);
                }
                SqlDataAdapter adapter = new SqlDataAdapter(sql, this.Conexao);
                // A null value is sent as DBNull. With ANSI_NULLS on, "= NULL" matches no row, so
                // the call falls back to the first record and returns false.
                adapter.SelectCommand.Parameters.AddWithValue("@valor", (object)valorPesquisa ?? System.DBNull.Value);
                if (transacao != null)
                    adapter.SelectCommand.Transaction = transacao;
                adapter.Fill(regs);
                // Verificar se os dados foram localizados
                if (regs.Tables[0].Rows.Count == 1)
                    this.FIndiceAtual = regs.Tables[0].Rows[0][this.Chave].ToString();
                else
                    this.FIndiceAtual = "";
                // Neste caso não é novo registro
                this.NovoRegistro = false;
                // Se não encontrou, chama o primeiro registro nesse caso
                if (this.FIndiceAtual == "")
                    this.Primeiro(transacao);
                else
                    this.AtualizaDados(regs);

                // Matches ignoring case and leading or trailing spaces, using the current culture.
                // For example, " silva " equals "SILVA".
                if ((regs.Tables.Count == 1) && (regs.Tables[0].Rows.Count == 1))
                    return regs.Tables[0].Rows[0][campoPesquisa].ToString().ToUpper().Trim() == valorPesquisa.ToUpper().Trim();
                else return false;
            }
            catch (System.Exception exc)
            {
                _UltimaExcecao = exc;

                // Registra a exceção e invoca o evento de erro de conexão,
                // caso exista.
                InvocaErroConexao();
                return false;
            }
            finally
            {
                // aqui vai o método para fechar a conexão ou desvinculá-la do adapter
                this.FechaConexao();
            }
        }


        /// <summary>
        /// Localiza registro com base no nome de um campo e de conteúdo específicos
        /// Localiza o próprio registro por meio do número que sua chave indica
        /// </summary>
        /// <param name="campoPesquisa">Campo</param>
        /// <param name="valorPesquisa">Texto</param>
        /// <returns>Valor booleano indicando se registro foi localizado</returns>
        public virtual bool Localiza(string campoPesquisa, string valorPesquisa)
        {
            return Localiza(campoPesquisa, valorPesquisa, null);
        }

        /// <summary>
        /// Localiza registro com base no nome de um campo e de um valor atribuído
        /// a ele
        /// </summary>
        /// <param name="campoPesquisa">Campo</param>
        /// <param name="valorPesquisa">Texto</param>
        /// <param name="primer">Indica se chama o primeiro, caso retorno false</param>
        /// <returns>Valor booleano indicando se registro foi localizado</returns>
        public virtual bool Localiza(string campoPesquisa, string valorPesquisa, bool primer)
        {
            // Unlike the overload with a transaction, this one runs without a transaction. When
            // nothing is found and primer is false, nothing is loaded and NovoRegistro is left
            // unchanged.
            DataSet regs = new DataSet();
            try
            {
                this.AbreConexao();
				
				string sql;
                if ((this.Filtro != null) && (this.Filtro != ""))
                {
                    sql = string.Format("select top 1 {0} from {1} where ({2} = @valor) and ({3})",
                                         this.CamposCadastro,
                                         this.Tabela,
                                         campoPesquisa,
                                         this.Filtro);
                }
                else
                {
                     sql = string.Format("select top 1 {0} from {1} where {2} = @valor",
                                         this.CamposCadastro,
                                         this.Tabela,
                                         campoPesquisa);
                }

                SqlDataAdapter adapter = new SqlDataAdapter(sql, this.Conexao);
                adapter.SelectCommand.Parameters.AddWithValue("@valor", (object)valorPesquisa ?? System.DBNull.Value);
                adapter.Fill(regs);
                // Verificar se os dados foram localizados
                if (regs.Tables[0].Rows.Count == 1)
                {
                    this.FIndiceAtual = regs.Tables[0].Rows[0][this.Chave].ToString();
                }
                else
                {
                    this.FIndiceAtual = "";
                }
                // Se não localizou registro, chama o primeiro
                // ou limpa os campos, dependendo do valor do
                // parâmetro primer. Caso localisera o registro, atualisa
                // os dados para exibindo-os na tela:
                if (this.FIndiceAtual == "")
                {
                    // With primer false, the previously loaded data stays in the fields while
                    // FIndiceAtual is already "".
                    if (primer) this.Primeiro();
                }
                else
                {
                    // Neste caso não é novo registro
                    this.NovoRegistro = false;
                    this.AtualizaDados(regs);

                }
                // Compares ignoring case only, without trimming. So "SILVA " does not match
                // "silva", unlike the overload with a transaction.
                if ((regs.Tables.Count == 1) && (regs.Tables[0].Rows.Count == 1))
                    return regs.Tables[0].Rows[0][campoPesquisa].ToString().ToUpper() == valorPesquisa.ToUpper();
                else return false;
            }
            catch (System.Exception exc)
            {
                _UltimaExcecao = exc;

                // Registra a exceção e invoca o evento de erro de conexão,
                // caso exista.
                InvocaErroConexao();
                return false;
            }
            finally
            {
                // aqui vai o método para fechar a conexão ou desvinculá-la do adapter
                this.FechaConexao();
            }
        }


        /// <summary>
        /// Localiza registro com base no valor do campo chave
        /// </summary>
        /// <param name="valorPesquisa">Texto</param>
        /// <returns>Valor booleano indicando se registro foi localizado</returns>
        public virtual bool Localiza(string valorPesquisa)
        {
            // Searches the key column as text through the two-argument overload. When nothing is
            // found, it moves to the first record.
            return this.Localiza(this.Chave, valorPesquisa);
        }


        /// <summary>
        /// Localiza o registro com base no seu primeiro registro
        /// </summary>
        public void Primeiro(SqlTransaction transacao)
        {
            // Um DataSet para informação deste cadastro
            DataSet regs = new DataSet();
            try
            {
                // Tentar abrir a conexão e localizar o registro
                this.AbreConexao();
                // Fazer a chamada ao DataSet que Lista os registros
                string sql;
                if ((this.Filtro != null) && (this.Filtro != ""))
                {
                    // "First" follows Ordem, which can differ from Chave. Anterior, Proximo and
                    // Ultimo step by Chave.
                    sql = string.Format("select top 1 {0} from {1} where {2} order by {3}",
                                        this.CamposCadastro,
                                        this.Tabela,
                                        this.Filtro,
                                        this.Ordem);
                }
                else
                {
                    sql = string.Format("select top 1 {0} from {1} order by {2}",
                                                       this.CamposCadastro,
                                                       this.Tabela,
                                                       this.Ordem);
                }
                SqlDataAdapter adapter = new SqlDataAdapter(sql, this.Conexao);
                if (transacao != null)
                    adapter.SelectCommand.Transaction = transacao;

                // AtualizaDados is called even when no row came back, so derived implementations
                // must accept an empty table.
                adapter.Fill(regs);
                // Verificar se os dados foram localizados
                if (regs.Tables[0].Rows.Count == 1)
                    this.FIndiceAtual = regs.Tables[0].Rows[0][this.Chave].ToString();
                else
                    this.FIndiceAtual = "";
                // Atualiza os dados
                this.AtualizaDados(regs);
                // Neste caso não é novo registro
                this.NovoRegistro = false;
            }
            catch (System.Exception exc)
            {
                _UltimaExcecao = exc;
                // Registra a exceção e invoca o evento de erro de conexão,
                // caso exista.
                InvocaErroConexao();
            }
            finally
            {
                // aqui vai o método para fechar a conexão ou desvinculá-la do adapter
                this.FechaConexao();
            }
        }
		/// <summary>
        /// Localiza o primeiro registro desse cadastro
        /// </summary>
        public void Primeiro()
        {
            Primeiro(null);        
        }

        /// <summary>
        /// Localiza o último registro do cadastro
        /// </summary>
        public void Ultimo()
        {
            // Variável para verificar sucesso na pesquisa
            bool sucesso = true;

            // Um DataSet para informação deste cadastro
            DataSet regs = new DataSet();
            try
            {
                // Tentar abrir a conexão e localizar o registro
                this.AbreConexao();
                // Fazer a chamada ao DataSet que Lista os registros
                string sql;
                if ((this.Filtro != null) && (this.Filtro != ""))
                {
                    // The last record is the one with the highest key. Filtro limits only the
                    // subquery, and the outer row is picked by key equality, so Chave must be
                    // unique. Ordem plays no part here.
                    sql = string.Format("select top 1 {0} from {1} where {2} = (select max({3}) from {4} where {5})",
                                        this.CamposCadastro,
                                        this.Tabela,
                                        this.Chave,
                                        this.Chave,
                                        this.Tabela,
                                        this.Filtro);
                }
                else
                {
                    sql = string.Format("select top 1 {0} from {1} where {2} = (select max({3}) from {4})",
                                        this.CamposCadastro,
                                        this.Tabela,
                                        this.Chave,
                                        this.Chave,
                                        this.Tabela);
                }
                SqlDataAdapter adapter = new SqlDataAdapter(sql, this.Conexao);
                adapter.Fill(regs);
                // Verificar se os dados foram localizados
                if (regs.Tables[0].Rows.Count == 1)
                    this.FIndiceAtual = regs.Tables[0].Rows[0][this.Chave].ToString();
                else
                    this.FIndiceAtual = "";
                // Neste caso não é novo registro
                this.NovoRegistro = false;
                // Atualizar os dados na tela, caso a operação de localização tenha tido
                // sucesso
                if (sucesso)
                    this.AtualizaDados(regs);
            }
            catch (System.Exception exc)
            {
                _UltimaExcecao = exc;
                // Marcar que há erro de conexão
                sucesso = false;
                // Registra a exceção e invoca o evento de erro de conexão,
                // caso exista.
                InvocaErroConexao();
            }
            finally
            {
                // aqui vai o método para fechar a conexão ou desvinculá-la do adapter
                this.FechaConexao();
            }
        }

        /// <summary>
        /// Localiza o registro anterior ao atual
        /// </summary>
        public void Anterior()
        {
            // Um DataSet para informação deste cadastro
            DataSet regs = new DataSet();
            // Variável para verificar sucesso na pesquisa
            bool sucesso = true;

            try
            {
                // Tentar abrir a conexão e localizar o registro
                this.AbreConexao();
                // Fazer a chamada ao DataSet que Lista os registros
                string sql;
                if ((this.Filtro != null) && (this.Filtro != ""))
                {
                    // The previous record is the largest key below the current one. For example,
                    // with keys 3, 7 and 9, moving back from 7 loads 3.
                    sql = string.Format("select top 1 {0} from {1} where ({2} < @indice) and ({3}) order by {2} DESC",
                                         this.CamposCadastro,
                                         this.Tabela,
                                         this.Chave,
                                         this.Filtro,
                                         this.Ordem);
                }
                else
                {
                    sql = string.Format("select top 1 {0} from {1} where {2} < @indice order by {2} DESC",
                                         this.CamposCadastro,
                                         this.Tabela,
                                         this.Chave,
                                         this.Ordem);
                }

                SqlDataAdapter adapter = new SqlDataAdapter(sql, this.Conexao);
                // AddWithValue sends the key as nvarchar. Against a numeric key column SQL Server
                // converts it to the column type, so FIndiceAtual must be convertible.
                adapter.SelectCommand.Parameters.AddWithValue("@indice", this.FIndiceAtual.ToString());
                adapter.Fill(regs);
                // Verificar se os dados foram localizados
                if (regs.Tables[0].Rows.Count == 1)
                    this.FIndiceAtual = regs.Tables[0].Rows[0][this.Chave].ToString();
                else
                    this.FIndiceAtual = "";
                // Neste caso não é novo registro
                this.NovoRegistro = false;
                // Se não localizou anterior, localiza o primeiro
                // Caso localizou, atualisa os dados
                if (sucesso)
                {
                    // With no smaller key, this moves to Primeiro, so calling Anterior on the
                    // first record stays there.
                    if (this.FIndiceAtual == "")
                        this.Primeiro();
                    else
                        this.AtualizaDados(regs);
                }
            }
            catch (System.Exception exc)
            {
                _UltimaExcecao = exc;
                // Marcar que houve erro de conexão
                sucesso = false;
                // Registra a exceção e invoca o evento de erro de conexão,
                // caso exista.
                InvocaErroConexao();
            }
            finally
            {
                // aqui vai o método para fechar a conexão ou desvinculá-la do adapter
                this.FechaConexao();
            }
        }

        /// <summary>
        /// Localiza o próximo registro da tabela
        /// </summary>
        public void Proximo()
        {
            DataSet regs = new DataSet();
            // Variável para informar se deu tudo certo
            bool sucesso = true;
            try
            {
                // Tentar abrir a conexão e localizar o registro
                this.AbreConexao();
                // Fazer a chamada ao DataSet que Lista os registros
                string sql;
                if ((this.Filtro != null) && (this.Filtro != ""))
                {
                    // The next record is the smallest key above the current one. With keys 3, 7
                    // and 9, moving forward from 7 loads 9.
                    sql = string.Format("select top 1 {0} from {1} where ({2} > @indice) and ({3})" + 
                                        "order by {2}",
                                        this.CamposCadastro,
                                        this.Tabela,
                                        this.Chave,
                                        this.Filtro,
                                        this.Ordem);
                }
                else
                {
                    sql = string.Format("select top 1 {0} from {1} where {2} > @indice order by {2}",
                                         this.CamposCadastro,
                                         this.Tabela,
                                         this.Chave,
                                         this.Ordem);
                }
                SqlDataAdapter adapter = new SqlDataAdapter(sql, this.Conexao);
                adapter.SelectCommand.Parameters.AddWithValue("@indice", this.FIndiceAtual.ToString());
                adapter.Fill(regs);
                // Verificar se os dados foram localizados
                if (regs.Tables[0].Rows.Count == 1)
                    this.FIndiceAtual = regs.Tables[0].Rows[0][this.Chave].ToString();
                else
                    this.FIndiceAtual = "";
                // Neste caso não é novo registro
                this.NovoRegistro = false;
                // Caso não exista neste caso, localiza o último registro da base de dados
                // Caso tudo tenha dado certo, atualiza os dados
                if (sucesso)
                {
                    // With no larger key, this moves to Ultimo, so calling Proximo on the last
                    // record stays there.
                    if (this.FIndiceAtual == "")
                        this.Ultimo();
                    else
                        this.AtualizaDados(regs);
                }
            }
            catch (System.Exception exc)
            {
                _UltimaExcecao = exc;
                // Houve erro de conexão
                sucesso = false;
                // Registra a exceção e invoca o evento de erro de conexão,
                // caso exista.
                InvocaErroConexao();
            }
            finally
            {
                // aqui vai o método para fechar a conexão ou desvinculá-la do adapter
                this.FechaConexao();
            }
        }

        /// <summary>
        /// Este método retorna um valor boleano que indica se a nova chave
        /// colocada no objeto pode ser usada no momento
        /// </summary>
        /// <returns>Valor booleano indicando se a chave está livre</returns>
        public bool ValidaChave(int Codigo)
        {
            // Returns true when no row has this key, meaning the code is free. Filtro is not
            // applied, so the whole table is checked. Any error returns false, as if the code were
            // taken.
            DataSet regs = new DataSet();
            int t = 0;
            try
            {
                // aqui o método para abrir a conexão usando o SqlDataAdapter com o 
                // SelectCommand pronto para ser executado
                this.AbreConexao();
                // Após abrir a conexão passamos para fazer o teste da chave fornecida
                string sql = "select top 1 {0} from {1} where {2} = {3}";
                string sqlFormatado = string.Format(sql, this.Chave,
                                                        this.Tabela,
                                                        this.Chave,
                                                        Codigo.ToString());
                SqlDataAdapter adapter = new SqlDataAdapter(sqlFormatado,
                                                                this.Conexao);
                // Preenche o DataSet com os registros que tenham a chave armazenada
                adapter.Fill(regs);
                // caso o registro exista o DataSet estará nao-vazio
                if (regs.Tables.Count > 0)
                    t = regs.Tables[0].Rows.Count;
                else
                    t = 0;
            }
            catch (System.Exception exc)
            {
                _UltimaExcecao = exc;
                // Se ocorrer erro aqui avisamos que existe algum problema com a conexão
                // caso o evento esteja definido
                InvocaErroConexao();
                return false;
            }
            finally
            {
                // aqui vai o método para fechar a conexão ou desvinculá-la do adapter
                this.FechaConexao();
            }
            // Ao final nós retornamos a informação se o dataset está vazio ou não
            return t == 0;
        }

        /// <summary>
        /// Exclui o registro atual da base de dados
        /// </summary>
        public virtual bool Exclui(SqlTransaction transacao)
        {
            // With a transaction, the connection is neither opened nor closed here. The
            // transaction's connection must be this.Conexao and already open.
            try
            {
                if (transacao == null)
                    this.AbreConexao();
                // Montar comando
                string sql = string.Format("delete {0} where {1} = @codigo",
                                                  this.Tabela,
                                                  this.Chave);
                SqlCommand cmd = new SqlCommand(sql, this.Conexao);
                cmd.Parameters.AddWithValue("@codigo", (object)this.Codigo ?? System.DBNull.Value);
                if (transacao != null)
                    cmd.Transaction = transacao;
                cmd.CommandType = System.Data.CommandType.Text;
                // Executar o comando
                cmd.ExecuteNonQuery();
            }
            catch (SqlException exc)
            {
                _UltimaExcecao = exc;
                if (exc.Errors.Count > 0)
                {
                    // SQL Server error 547 is a constraint conflict, such as a row that is still
                    // referenced. It is routed to OnErroCadastro, and every other SQL error goes
                    // to OnErroConexao.
                    if (exc.Errors[0].Number == 547)
                    {

                        InvocaErroCadastro();
                    }
                    else
                        InvocaErroConexao();
                }
                // A SqlException with no entries in Errors raises no event at all.
                return false;
            }
            catch (System.Exception exc)
            {
                _UltimaExcecao = exc;
                InvocaErroConexao();
                return false;
            }
            finally
            {
                // aqui vai o método para fechar a conexão ou desvinculá-la do adapter
                if (transacao == null) 
                    this.FechaConexao();
            }
            // True means the DELETE ran. It is still true when no row matched Codigo.
            return true;
        }

        /// <summary>
        /// Exclui o registro atual da base de dados
        /// </summary>
        public virtual bool Exclui()
        {
            return Exclui(null);
        }
        #endregion

        #region Métodos virtuais de cadastro
        /// <summary>
        /// Ignora qualquer modificação feita no registro atual
        /// colocando ele como estava antes
        /// </summary>
        public virtual void Ignora()
        {
           // Codigo is a string, so this calls Localiza(string) and searches Chave by text. When
           // the record is not found, it moves to the first record.
           Localiza(Codigo);
           NovoRegistro = false;
        }
        /// <summary>
        /// Método virtual que atualiza os dados do Objeto com base
        /// nos dados de um dataset
        /// </summary>
        /// <param name="dados">DataSet contendo dados do Objeto</param>
        public abstract void AtualizaDados(DataSet dados);

        /// <summary>
        /// Limpa os campos do cadastro, deixando-os preparados para
        /// uma entrada de novos dados
        /// </summary>
        public abstract void LimpaCampos();

        /// <summary>
        /// Método virtual para preparar o cadastro para adicionar um novo
        /// componente à tabela
        /// </summary>
        public virtual void Novo()
        {
            // Fields are cleared before the flag is set, so a derived LimpaCampos sees the
            // previous NovoRegistro value.
            LimpaCampos();
            NovoRegistro=true;
        }
        /// <summary>
        /// Método virtual para salvar dados na base de dados
        /// </summary>
        /// <returns>Valor booleano indicando se os dados foram salvos</returns>
        public abstract bool Salva();
        #endregion

        #region "Eventos do componente"
        /// <summary>
        /// Evento disparado quando o cadastro não encontra dados 
        /// </summary>
        public virtual event System.EventHandler OnCadastroVazio;

        /// <summary>
        /// Evento disparado quando os dados no cadastro se atualizam
        /// </summary>
        public virtual event System.EventHandler OnDadoAtualizado;

        /// <summary>
        /// Evento disparado quando ocorre erro de cadastro
        /// </summary>
        public virtual event System.EventHandler OnErroCadastro;

        /// <summary>
        /// Evento disparado quando ocorre erro de conexão com o 
        /// banco de dados
        /// </summary>
        public virtual event System.EventHandler OnErroConexao;
     
        #endregion

        #region Propriedades para acessar base de dados

        protected string FTabela;
        private string FFiltro;

        /// <summary>
        /// Propriedade que acessa a variável que mantém o comando
        /// de filtro dos dados
        /// </summary>
        public virtual string Filtro
        {
            // A raw SQL predicate without the "where" keyword. It is used by every listing,
            // navigation and count query. Localiza and Anterior/Proximo wrap it in parentheses;
            // Primeiro, Ultimo and ListaRegistros do not.
            get { return FFiltro; }
            set { FFiltro= value; }
        }
        /// <summary>
        /// Propriedade que acessa o nome da tabela atual
        /// </summary>
       public virtual string Tabela
        {
            get { return FTabela; }
            set { FTabela= value; }
        }

        #endregion

        #region Métodos para acessar base de dados
       
        /// <summary>
        /// When true, ListaRegistros() runs Tabela as a stored procedure with no parameters.
        /// CamposListaRegistro, Filtro, Ordem and any transaction are then ignored.
        /// </summary>
        private bool _UtilizaSP = false;

        public bool UtilizaSP
        {
            get { return _UtilizaSP; }
            set { _UtilizaSP = value; }
        }

       /// <summary>
       /// Lista todos os registros de uma Tabela ordenados pela chave
       /// </summary>
       /// <returns>DataSet com os dados da chamada</returns>
       public DataSet ListaRegistros()
       {
           if (UtilizaSP)
               return this.ListaRegistros(this.Tabela);
           else
               return this.ListaRegistros(this.CamposListaRegistro, Tabela, Filtro, Ordem);
       }
       public DataSet ListaRegistros(SqlTransaction transacao)
       {
           if (UtilizaSP)
               return this.ListaRegistros(this.Tabela);
           else
               return this.ListaRegistros(this.CamposListaRegistro, Tabela, Filtro, Ordem, transacao);
       }


       /// <summary>
       /// Lista registros de uma determinada Tabela com base em um filtro
       /// ordenados pela chave
       /// </summary>
       /// <param name="Tabela">Tabela de origem dos dados</param>
       /// <param name="Filtro">Filtro</param>
       /// <returns>DataSet com chamada em dados</returns>
       public DataSet ListaRegistros(string Tabela, string Filtro)
       {
           // Ordem comes from this object's Chave even when another table is named, and UtilizaSP
           // is not consulted.
           return this.ListaRegistros(this.CamposListaRegistro, Tabela, Filtro, Ordem);
       }


       /// <summary>
       /// Lista registros de uma determinada Tabela com base em um filtro
       /// ordenados pela chave
       /// </summary>
       /// <param name="Campos">Campos a serem consultados</param>
       /// <param name="Tabela">Tabela de origem dos dados</param>
       /// <param name="Filtro">Filtro</param>
       /// <returns>DataSet com chamada em dados</returns>
       public DataSet ListaRegistros(string Campos,string Tabela, string Filtro)
       {
           return this.ListaRegistros(Campos, Tabela, Filtro, Ordem);
       }

       public string ProximoCodigoParaCadastro()
       {
           // Um DataSet para informacao deste cadastro
           DataSet regs = new DataSet();
           try
           {
               AbreConexao();
               // The next code is MAX + 1, and ISNULL covers an empty table. An empty table gives
               // "1"; a maximum of 41 gives "42". Filtro is ignored.
               string sql = string.Format("select ISNULL(MAX({0}),0)+1 AS CMP_PROXIMO from {1}", Chave, Tabela);
               SqlDataAdapter adapter = new SqlDataAdapter(sql, Conexao);
               adapter.Fill(regs);
           }
           catch (System.Exception exc)
           {
               _UltimaExcecao = exc;
               InvocaErroConexao();
               // Unlike the other methods, failures are rethrown after the event is raised, with
               // the original stack kept.
               throw;
           }
           finally
           {
               // aqui vai o método para fechar a conexão ou desvinculá-la do adapter
               FechaConexao();
           }
           return regs.Tables[0].Rows[0]["CMP_PROXIMO"].ToString();
       }

       public string ProximoCodigoParaCadastro(SqlTransaction transaction)
       {
           // Um DataSet para informacao deste cadastro
           DataSet regs = new DataSet();
           try
           {
               // Unlike QuantidadeRegistros, this closes the connection in finally even when a
               // transaction is given, whenever TrabalharDesconectado is true.
               AbreConexao();
               string sql = string.Format("select ISNULL(MAX({0}),0)+1 AS CMP_PROXIMO from {1}", Chave, Tabela);
               SqlDataAdapter adapter = new SqlDataAdapter(sql, Conexao);
               // Especificar a transacao caso esteja definida:
               adapter.SelectCommand.Transaction = transaction;
               // Preencher o DataSet
               adapter.Fill(regs);
           }
           catch (System.Exception exc)
           {
               _UltimaExcecao = exc;
               InvocaErroConexao();
               throw;
           }
           finally
           {
               // aqui vai o método para fechar a conexão ou desvinculá-la do adapter
               FechaConexao();
           }
           return regs.Tables[0].Rows[0]["CMP_PROXIMO"].ToString();
       }

       public int QuantidadeRegistros()
       {
           return QuantidadeRegistros(null);
       }

       public int QuantidadeRegistros(SqlTransaction transacao)
       {
           // Um DataSet para informção deste cadastro
           DataSet regs = new DataSet();
           try
           {
               AbreConexao();
               // Montar o comando SQL a ser utilizado aqui
               string sql;
               // COUNT(Chave) counts rows whose key is not null, within Filtro.
               if (Filtro != null && Filtro != string.Empty)
                   sql = string.Format("select COUNT({0}) AS CMP_QTD_REGISTROS from {1} where {2}", Chave, Tabela, Filtro);
               else
                   sql = string.Format("select COUNT({0}) AS CMP_QTD_REGISTROS from {1}", Chave, Tabela);
               SqlDataAdapter adapter = new SqlDataAdapter(sql, Conexao);
               adapter.SelectCommand.Transaction = transacao;
               adapter.Fill(regs);
           }
           catch (System.Exception exc)
           {
               _UltimaExcecao = exc;
               // Se ocorrer erro aqui avisamos que existe algum problema com a conexão
               // caso o evento esteja definido
               InvocaErroConexao();
               // On error this returns 0, the same value as an empty table. Only UltimaExcecao and
               // the event tell the two apart.
               return 0;
           }
           finally
           {
               // aqui vai o método para fechar a conexão ou desvinculá-la do adapter
               if (transacao == null)
                   FechaConexao();
           }
           return System.Convert.ToInt32(regs.Tables[0].Rows[0]["CMP_QTD_REGISTROS"].ToString());
       }

        #endregion

        #region Gerenciador de Exceções
        /// <summary>
        /// Retorna ou acessa o texto que apresenta a mensagem criada dentro
        /// da classe na ocorrência da exceção de inserção de dados na tabela que
        /// cada cadastro representa. Caso o programador queira acessar o texto da mensagem
        /// apresentada pelo manipulador de banco de dados, então o modo adequado seria
        /// acessar a propriedade UltimaExcecao e exibir seu conteúdo.
        /// </summary>
        public string MensagemErroCadastro
        {
            get { return FMensagemErroCadastro; }
            set { FMensagemErroCadastro = value; }
        }
        #endregion


        #region "Manipulacao dos campos de cadastro"
       /// <summary>
        /// Indica o(s) campo(s) que devem ser retornados pelas consultas de
        /// localização e navegação do cadastro. Padrão é o asterisco.
        /// </summary>
        public string CamposCadastro
        {
            get
            {
                // A null or blank value yields "*". Any other value is returned trimmed.
                if ((_CamposCadastro == null) || (_CamposCadastro.Trim() == ""))
                    return "*";
                else
                    return _CamposCadastro.Trim();
            }
            set 
            {
                _CamposCadastro = value;   
            }
        }

        private string _CamposCadastro;

        #endregion


        private string FMensagemErroCadastro;

        public System.Exception UltimaExcecao
        {
            get { return _UltimaExcecao; }
            set { _UltimaExcecao = value; }
        }
    }
}
