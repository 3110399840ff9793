/*
 * Provides the shared save, delete, load and clear logic for a database-backed record form, and
 * leaves entity mapping, parameters and field checks to subclasses. Salva opens a connection if
 * none is open and validates exclusive fields. It then runs begin transaction, SalvaRegistro,
 * SalvaEntidadesFilhas and commit in that order, and rolls back on any false result or exception.
 * The _TransacaoIniciadaLocalmente flag, set by BeginTransaction and cleared by commit or
 * rollback, decides whether this class ends the transaction or leaves it to a caller that passed
 * one in. Failures are caught and sent through GeraErroCadastro, which picks a message tag, stores
 * the translated text and raises OnErroCadastro.
 */
#region Includes

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

using Alnolor.Componentes.Enum;

#endregion

namespace Alnolor.Componentes
{
    public abstract partial class CadastroBase : Cadastro
    {
        #region Eventos

        #region OnErroCadastro

        public override event EventHandler OnErroCadastro;

        #endregion

        #region OnCadastroVazio

        public override event EventHandler OnCadastroVazio;

        #endregion

        #region OnDadoAtualizado

        public override event EventHandler OnDadoAtualizado;

        #endregion

        #endregion

        #region Propriedades

        /// <summary>
        /// Holds the query texts and key metadata (insert, update, existence, sequence and last
        /// identity queries) that the database steps below read; those methods dereference it, so a
        /// null value ends in their error path.
        /// </summary>
        private TabelaBase _SQLObj = null;

        /// <summary>
        /// The transaction that every command in this class enlists in when it is not null;
        /// BeginTransaction either starts it here or adopts it from a caller.
        /// </summary>
        private SqlTransaction _Transacao;

        public SqlTransaction Transacao
        {
            get { return _Transacao; }
            set { _Transacao = value; }
        }

        /// <summary>
        /// True only while a transaction started by BeginTransaction is open and owned by this
        /// object; CommitTransaction and RoolbackTransaction act only when this is true or when
        /// forced, and then reset it.
        /// </summary>
        private bool _TransacaoIniciadaLocalmente;

        public bool TransacaoIniciadaLocalmente
        {
            get { return _TransacaoIniciadaLocalmente; }
        }

        /// <summary>
        /// Message tag used when an exception cannot be mapped to a specific code; GeraErroCadastro
        /// translates it through CustomTraducao.
        /// </summary>
        private int _MsgErroNaoTratado;

        public int MsgErroNaoTratado
        {
            get { return _MsgErroNaoTratado; }
            set { _MsgErroNaoTratado = value; }
        }

        /// <summary>
        /// Tag thrown by Exclui when base.Exclui refuses the deletion.
        /// </summary>
        private int _MsgErroReferencia;

        public int MsgErroReferencia
        {
            get { return _MsgErroReferencia; }
            set { _MsgErroReferencia = value; }
        }

        /// <summary>
        /// Tag thrown by Exclui when the transaction cannot start or the record is no longer found.
        /// </summary>
        private int _MsgErroConcorrencia;

        public int MsgErroConcorrencia
        {
            get { return _MsgErroConcorrencia; }
            set { _MsgErroConcorrencia = value; }
        }

        /// <summary>
        /// Value written to the sequential field when a record is cleared; RetornaSequencial also
        /// returns it when no sequence can be read or a query fails.
        /// </summary>
        private int _ValorCampoNulo;

        public int ValorCampoNulo
        {
            get { return _ValorCampoNulo; }
            set { _ValorCampoNulo = value; }
        }

        public TabelaBase SQLObj
        {
            get { return _SQLObj; }
            set { _SQLObj = value; }
        }

        #endregion

        #region Metodos

        #region Abstratos

        protected abstract EBase ObtemEntidade();

        protected abstract bool SalvaEntidadesFilhas();

        protected abstract string ValidaCamposExclusivos();

        #endregion

        #region Auxiliares

        /// <summary>
        /// A data set counts as valid only if it has a table and its first table holds exactly one
        /// row; zero rows and several rows both fail, and a null data set throws.
        /// </summary>
        protected bool DataSetValido(DataSet ds)
        {
            return ((ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count == 1));
        }

        /// <summary>
        /// Assumes DataSetValido returned true for the same data set; otherwise the index access
        /// throws.
        /// </summary>
        protected DataRow ObtemLinhaValida(DataSet ds)
        {
            return ds.Tables[0].Rows[0];
        }

        #endregion

        #region TransacaoCorrente

        protected bool BeginTransaction(SqlTransaction transacaoCorrente)
        {
            return BeginTransaction(transacaoCorrente, true);
        }

        /// <summary>
        /// With no current transaction, starts one on base.Conexao and records ownership as
        /// requested. When one is passed in, it is adopted and the ownership flag is left
        /// untouched, so the caller stays responsible for ending it. Passing false for
        /// marcarComoTransacaoLocal means the plain CommitTransaction will not commit, so
        /// CommitTransaction(true) is needed. Returns false after reporting the error if starting
        /// fails.
        /// </summary>
        protected bool BeginTransaction(SqlTransaction transacaoCorrente, bool marcarComoTransacaoLocal)
        {
            bool ret = false;

            try
            {
                if (transacaoCorrente == null)
                {
                    this.Transacao = base.Conexao.BeginTransaction();
                    _TransacaoIniciadaLocalmente = marcarComoTransacaoLocal;
                }
                else
                    this.Transacao = transacaoCorrente;

                ret = true;
            }
            catch (Exception e)
            {
                GeraErroCadastro(e);
            }

            return ret;
        }

        protected bool CommitTransaction()
        {
            return CommitTransaction(false);
        }

        /// <summary>
        /// Commits only an owned transaction unless forcarCommit is set. When there is nothing to
        /// commit it still returns true, so Salva succeeds inside a caller's transaction and the
        /// caller commits later.
        /// </summary>
        protected bool CommitTransaction(bool forcarCommit)
        {
            bool ret = false;

            try
            {
                if ((_TransacaoIniciadaLocalmente) || (forcarCommit))
                {
                    this.Transacao.Commit();
                    _TransacaoIniciadaLocalmente = false;
                }

                ret = true;
            }
            catch (Exception e)
            {
                GeraErroCadastro(e);
            }

            return ret;
        }

        protected bool RoolbackTransaction()
        {
            return RoolbackTransaction(false);
        }

        /// <summary>
        /// Mirrors CommitTransaction: rolls back only an owned or forced transaction; otherwise it
        /// returns true and leaves a caller's transaction untouched.
        /// </summary>
        protected bool RoolbackTransaction(bool forcarRollback)
        {
            bool ret = false;

            try
            {
                if ((_TransacaoIniciadaLocalmente) || (forcarRollback))
                {
                    this.Transacao.Rollback();
                    _TransacaoIniciadaLocalmente = false;
                }

                ret = true;
            }
            catch (Exception e)
            {
                GeraErroCadastro(e);
            }

            return ret;
        }

        #endregion

        /// <summary>
        /// Chooses a tag in three steps. It starts with MsgErroNaoTratado, uses
        /// ExceptionHandler.TagErro when TrataTiposErros recognises the exception, and otherwise
        /// takes the result of Metodos.DBNullAsInt on the message with MsgErroNaoTratado as its
        /// second argument. Any exception in that choice falls back to MsgErroNaoTratado.
        /// </summary>
        protected void GeraErroCadastro(Exception err)
        {
            int cod = MsgErroNaoTratado;

            try
            {
                if (ExceptionHandler.TrataTiposErros(err))
                    cod = ExceptionHandler.TagErro;
                else
                    cod = Metodos.DBNullAsInt(err.Message, MsgErroNaoTratado);
            }
            catch
            {
                cod = MsgErroNaoTratado;
            }

            // The translated text and the exception are kept on the base form for later display.
            base.MensagemErroCadastro = CustomTraducao.Objeto.TraduzTag(cod);
            UltimoErroOcorrido = err;

            // Handlers receive the numeric tag, boxed, as the sender rather than this form.
            if (OnErroCadastro != null) OnErroCadastro(cod, new EventArgs());
        }

        /// <summary>
        /// Resets the form to an empty record: the sequential field to ValorCampoNulo, the code and
        /// current index to empty, and the entity through LimpaEntidade(true). It then signals
        /// OnCadastroVazio.
        /// </summary>
        public override void LimpaCampos()
        {
            ValorCampoSequencial = ValorCampoNulo;
            Codigo = String.Empty;
            IndiceAtual = String.Empty; 
            LimpaEntidade(true); 
            if (OnCadastroVazio != null) OnCadastroVazio(this, new EventArgs());
        }

        protected abstract EBase LimpaEntidade(bool preencherEntidadeNVS);

        public abstract EBase CarregaEntidade(System.Data.DataRow linha, bool preencherEntidadeNVS);

        /// <summary>
        /// Loads a single-row result into the entity and marks the record as already stored; any
        /// other shape clears the form. OnDadoAtualizado fires in both cases, after OnCadastroVazio
        /// when the form was cleared. Exceptions, including one from a null data set, go to
        /// GeraErroCadastro and skip OnDadoAtualizado.
        /// </summary>
        public override void AtualizaDados(DataSet dados)
        {
            try
            {

                if (DataSetValido(dados))
                {
                    DataRow linha = ObtemLinhaValida(dados);

                    EBase entidadeAtual = CarregaEntidade(linha, true);

                    ValorCampoSequencial = entidadeAtual.Sequencial;

                    Codigo = entidadeAtual.Codigo;

                    NovoRegistro = false;
                }
                else
                    LimpaCampos();

                if (OnDadoAtualizado != null)
                {
                    OnDadoAtualizado(this, new EventArgs());
                }
            }
            catch (Exception err)
            {
                GeraErroCadastro(err);
            }
        }

        public override bool Salva()
        {
            return Salva(null);
        }

        /// <summary>
        /// Passing null lets this call start and own a transaction. Passing an open one enlists the
        /// save in it and leaves commit or rollback to the caller.
        /// </summary>
        public bool Salva(SqlTransaction transacao)
        {
            bool ret = false;
            bool gerenciaConexao = false;

            try
            {
                // Only a connection opened here is closed in finally, which gerenciaConexao
                // tracks; a connection the caller already opened stays open.
                if ((base.Conexao == null) || (base.Conexao.State != ConnectionState.Open))
                {
                    AbreConexao();
                    gerenciaConexao = true;
                }

                // Runs before any transaction starts, so a failed exclusive-field check throws
                // straight to the catch without touching the database.
                RealizadaValidacaoDados();
                    
                // Short-circuit order matters: child entities are saved only after the main row,
                // and commit happens only when every earlier step returned true.
                if (BeginTransaction(transacao) && SalvaRegistro() && SalvaEntidadesFilhas() && CommitTransaction())
                {
                    NovoRegistro = false;
                    // After a successful save the current index follows the saved code, and
                    // NovoRegistro false makes later saves use the update query instead of the
                    // insert.
                    base.IndiceAtual = Codigo;
                    ret = true;
                }
                else
                    RoolbackTransaction();

            }
            catch (Exception err)
            {
                RoolbackTransaction();
                ret = false;
                GeraErroCadastro(err);
            }
            finally
            {
                if (gerenciaConexao)
                    FechaConexao();
            }

            return ret;

        }

        private SqlParameter[] ObtemParametrosQuery(SqlParameter[] listaParametrosPossiveis, string query)
        {
            SqlParameter[] lista = null;

            if (listaParametrosPossiveis != null)
            {
                lista = new SqlParameter[] { };

                foreach (SqlParameter p in listaParametrosPossiveis)
                {
                    if (query.ToUpper().IndexOf(p.ParameterName.ToUpper()) != -1)
                    {
                        Array.Resize<SqlParameter>(ref lista, lista.Length + 1);
                        lista[lista.Length - 1] = p;
                    }
                }

            }

            return lista;
        }

        /// <summary>
        /// Runs the insert or update query chosen by NovoRegistro in the current transaction, then
        /// copies the code from the entity. For a new record with an identity key, it reads the
        /// generated sequence inside the same transaction, where the uncommitted row is visible,
        /// and passes it to AtualizaCampoSequencial. Errors are reported and return false, which
        /// makes Salva roll back.
        /// </summary>
        private bool SalvaRegistro()
        {
            bool ret = false; 
            SqlParameter[] parms;

            try
            {
                parms = ObtemParametros();

                string query = String.Empty;

                if (NovoRegistro)
                    query = _SQLObj.QueryInsere;
                else
                    query = _SQLObj.QueryAtualiza;

                SqlCommand cmd = new SqlCommand(query, Conexao);

                // SqlClient refuses to run a command on a connection with a pending local
                // transaction unless the command is enlisted in it.
                if (Transacao != null)
                    cmd.Transaction = Transacao;

                if (parms != null)
                    cmd.Parameters.AddRange(ObtemParametrosQuery(parms, query));

                cmd.ExecuteNonQuery();

                Codigo = ObtemEntidade().Codigo;

                if ((NovoRegistro) && (_SQLObj.GetChaveIdentity()))
                    AtualizaCampoSequencial(RetornaSequencial(ObtemEntidade().Codigo));

                ret = true;
            }
            catch (Exception err)
            {
                ret = false;
                GeraErroCadastro(err);
            }


            return ret;
        }

        protected abstract SqlParameter[] ObtemParametros();

        protected abstract void AtualizaCampoSequencial(int valorCampoSequencial);

        /// <summary>
        /// Any non-empty text from ValidaCamposExclusivos becomes an exception whose message is
        /// that text.
        /// </summary>
        private void RealizadaValidacaoDados()
        {
            string msgErro = ValidaCamposExclusivos();

            if ((msgErro != "") && (msgErro != null))
            {
                throw new Exception(msgErro.ToString());
            }
        }

        /// <summary>
        /// Counts rows that match the entity code using QueryEntidadeExistePorCodigo; a null or
        /// empty code returns false without a query. The scalar is cast to int, so a result of any
        /// other type ends in the error path and returns false.
        /// </summary>
        public bool EntidadeExiste(EBase entidade)
        {
            bool ret = false;
            bool gerenciaConexao = false;

            try
            {
                if ((entidade.Codigo != null) && (entidade.Codigo != String.Empty))
                {
                    string query = _SQLObj.QueryEntidadeExistePorCodigo;

                    if (Conexao.State != ConnectionState.Open)
                    {
                        AbreConexao();
                        gerenciaConexao = true;
                    }

                    SqlCommand cmd = new SqlCommand(query, Conexao);

                    cmd.Parameters.AddWithValue(TabelaBase.GetParametro(_SQLObj.GetCampoCodigoTabela()), entidade.Codigo);

                    if (Transacao != null)
                        cmd.Transaction = Transacao;

                    int qtd = (int)cmd.ExecuteScalar();

                    ret = (qtd > 0);
                }
            }
            catch (Exception err)
            {
                ret = false;
                GeraErroCadastro(err);
            }
            finally
            {
                if (gerenciaConexao)
                    FechaConexao();
            }

            return ret;
        }

        /// <summary>
        /// With a code, reads its sequence through QuerySequencial. Without one, and only when the
        /// identity column is the code column, reads the last inserted identity instead. Every
        /// other case and any failure yields ValorCampoNulo.
        /// </summary>
        public int RetornaSequencial(string codigo)
        {
            int seq = ValorCampoNulo;
            bool gerenciaConexao = false;

            try
            {
                if ((codigo != null) && (codigo != String.Empty))
                {
                    string query = _SQLObj.QuerySequencial;

                    if (Conexao.State != ConnectionState.Open)
                    {
                        AbreConexao();
                        gerenciaConexao = true;
                    }

                    SqlCommand cmd = new SqlCommand(query, Conexao);

                    cmd.Parameters.AddWithValue(TabelaBase.GetParametro(_SQLObj.GetCampoCodigoTabela()), codigo);

                    if (Transacao != null)
                        cmd.Transaction = Transacao;

                    seq = (int)cmd.ExecuteScalar();
                }
                else
                {
                    if (_SQLObj.Identity == _SQLObj.CampoCodigoTabela)
                    {

                        if (Conexao.State != ConnectionState.Open)
                        {
                            AbreConexao();
                            gerenciaConexao = true;
                        }

                        SqlCommand cmd = new SqlCommand(_SQLObj.QueryUltimoIdentityInserido, Conexao);

                        if (Transacao != null)
                            cmd.Transaction = Transacao;

                        seq = (int)cmd.ExecuteScalar();
                    }
                }
            }
            catch (Exception err)
            {
                seq = ValorCampoNulo;
                GeraErroCadastro(err);
            }
            finally
            {
                if (gerenciaConexao)
                    FechaConexao();
            }

            return seq;
        }

        /// <summary>
        /// Deletes inside its own transaction: it always opens the connection, starts a new
        /// transaction, checks that the record still exists and then calls base.Exclui. A failed
        /// start or a missing record throws MsgErroConcorrencia, and a refused delete throws
        /// MsgErroReferencia. The catch rolls back and reports, and finally closes the connection
        /// in every case.
        /// </summary>
        public override bool Exclui()
        {
            bool ret = false;

            try
            {
                string msg = String.Empty;

                this.TrabalharDesconectado = false;

                AbreConexao();

                if (BeginTransaction(null) && EntidadeExiste(ObtemEntidade()))
                {
                    if (base.Exclui(Transacao))
                    {
                        ret = CommitTransaction();
                    }
                    else
                        msg = MsgErroReferencia.ToString();
                }
                else
                    msg = MsgErroConcorrencia.ToString();

                if (msg.Length > 0)
                    throw new Exception(msg);
            }
            catch (Exception err)
            {
                RoolbackTransaction();
                ret = false;
                GeraErroCadastro(err);
            }
            finally
            {
                FechaConexao();
            }

            return ret;
        }
        #endregion

    }
}
