/*
 * Persistence for the e-mail queue, built on CadastroBase. It maps EFilaMail to a tbFilaMail row
 * and its attachments to tbAnexosMail, keeping the working entity in the public Entidade field
 * that ObtemEntidade returns. Loading fills every column, decrypts the SMTP password and reads
 * attachments with a second query. Saving sends the row through ObtemParametros (password
 * encrypted) and replaces the attachments in SalvaEntidadesFilhas. The two methods that run raw
 * SQL catch exceptions, pass them to GeraErroCadastro and set their result to false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Alnolor.Componentes.Mail
{
    public class FilaMailNegocio : CadastroBase
    {
        public EFilaMail Entidade;
        /// <summary>
        /// Gives the base class the table object, the table name and the key column. Chave is the
        /// identity column FML_SEQUENCIAL, whose value is copied back by AtualizaCampoSequencial.
        /// </summary>
        public FilaMailNegocio()
        {
            Entidade = new EFilaMail();
            SQLObj = new Alnolor.Componentes.Mail.TabelasSQL.tbFilaMail();
            Tabela = SQLObj.Nome;
            Chave = TabelasSQL.tbFilaMail.CAMPOS.FML_SEQUENCIAL;
        }

		#region Constantes
		/// <summary>
		/// Estrutura que armazena os códigos de erro da aplicação
		/// </summary>
		public struct CONSTANTES
		{
			/// <summary>
			/// Constante para armazenar o codigo do erro de gravação.
			/// </summary>
			public const int ERRO_AO_SALVAR = 530;
		}
		#endregion  


        protected override EBase ObtemEntidade()
        {
            return Entidade;
        }

        /// <summary>
        /// Replaces attachments rather than merging them. It deletes every tbAnexosMail row of this
        /// entry, then inserts one row per item in Entidade.AnexosMail, so an empty list leaves the
        /// entry with none. Both commands join Transacao when one is open, so they share the parent
        /// save's transaction.
        /// </summary>
        protected override bool SalvaEntidadesFilhas()
        {
            bool retorno = false;
            
            try
            {                
                // Same text as COMANDOS.DelecaoAnexos in TabelasSQL, but written out here, so both
                // places need the same edit.
                SqlCommand cmd = new SqlCommand("delete tbAnexosMail where FML_SEQUENCIAL = @FML_SEQUENCIAL", Conexao);
                if (Transacao != null)
                    cmd.Transaction = Transacao;
                // Relies on Entidade.Sequencial already holding the parent row's key; the delete
                // and every insert use it.
                cmd.Parameters.AddWithValue(TabelaBase.GetParametro(Alnolor.Componentes.Mail.TabelasSQL.tbFilaMail.CAMPOS.FML_SEQUENCIAL), Entidade.Sequencial);
                cmd.ExecuteNonQuery();

                SqlCommand cmdInsert = new SqlCommand("insert tbAnexosMail (FML_SEQUENCIAL,AML_ARQUIVO,AML_NOME_ARQUIVO) values (@FML_SEQUENCIAL,@AML_ARQUIVO,@AML_NOME_ARQUIVO)", Conexao);
                if (Transacao != null)
                    cmdInsert.Transaction = Transacao;
                foreach (EAnexoMail anexo in Entidade.AnexosMail)
                {
                    // The single insert command is reused for every attachment, so its parameters
                    // are cleared each pass; without that the same names would be added twice.
                    cmdInsert.Parameters.Clear();
                    cmdInsert.Parameters.AddWithValue(TabelaBase.GetParametro(Alnolor.Componentes.Mail.TabelasSQL.tbFilaMail.CAMPOS.FML_SEQUENCIAL), Entidade.Sequencial);
                    cmdInsert.Parameters.AddWithValue(TabelaBase.GetParametro(Alnolor.Componentes.Mail.TabelasSQL.tbAnexosMail.CAMPOS.AML_ARQUIVO), anexo.Arquivo);
                    cmdInsert.Parameters.AddWithValue(TabelaBase.GetParametro(Alnolor.Componentes.Mail.TabelasSQL.tbAnexosMail.CAMPOS.AML_NOME_ARQUIVO), anexo.NomeArquivo);
                    cmdInsert.ExecuteNonQuery();
                }
                retorno = true;
            }
            catch (Exception e)
            {
                retorno = false;
                GeraErroCadastro(e);
            }
            return retorno;
        }


        /// <summary>
        ///		Valida campos particulares da entidade nos casos de
        ///		campos únicos.
        ///	</summary>
        protected override string ValidaCamposExclusivos()
        {
            string saida = string.Empty;

            if (NovoRegistro)
            {
                // Only new records are checked. If EntidadeExiste finds a match, the result is the
                // error code as text, "530"; an empty string means the entity passed.
                if (EntidadeExiste(Entidade))
                    saida = Convert.ToInt32(CONSTANTES.ERRO_AO_SALVAR).ToString();
            }
            return saida;
        }

        /// <summary>
        /// Builds a new EFilaMail from a tbFilaMail row, with DBNull columns handled by the
        /// Metodos.DBNullAs helpers, and loads the attachments by the row's key. Only when
        /// preencherEntidadeNVS is true does the result also become Entidade; MailController
        /// depends on this before it edits and saves the entry.
        /// </summary>
        public override EBase CarregaEntidade(DataRow linha, bool preencherEntidadeNVS)
        {
            EFilaMail ent = new EFilaMail();
            ent.Sequencial = Metodos.DBNullAsInt(linha[TabelasSQL.tbFilaMail.CAMPOS.FML_SEQUENCIAL]);
            ent.SmtpServer = Metodos.DBNullAsString(linha[TabelasSQL.tbFilaMail.CAMPOS.FML_SMTP_SERVER]);
            ent.SmtpServerPort = Metodos.DBNullAsInt(linha[TabelasSQL.tbFilaMail.CAMPOS.FML_SMTP_SERVER_PORT]);
            ent.SmtpServerUser = Metodos.DBNullAsString(linha[TabelasSQL.tbFilaMail.CAMPOS.FML_SMTP_SERVER_USER]);
            // The column is stored encrypted. It is decrypted here, so the entity holds the plain
            // value that ObtemParametros encrypts again on save.
            ent.SmtpServerPassword = DescriptografaSenha(Metodos.DBNullAsString(linha[TabelasSQL.tbFilaMail.CAMPOS.FML_SMTP_SERVER_PASSWORD]));
            ent.SmtpServerDomain = Metodos.DBNullAsString(linha[TabelasSQL.tbFilaMail.CAMPOS.FML_SMTP_SERVER_DOMAIN]);
            ent.SmtpAuthentication = Metodos.DBNullAsBoolean(linha[TabelasSQL.tbFilaMail.CAMPOS.FML_SMTP_AUTHENTICATION]);
            ent.SmtpUserDefaultCredentials = Metodos.DBNullAsBoolean(linha[TabelasSQL.tbFilaMail.CAMPOS.FML_SMTP_USER_DEFAULT_CREDENTIALS]);
            ent.SmtpSsl = Metodos.DBNullAsBoolean(linha[TabelasSQL.tbFilaMail.CAMPOS.FML_SMTP_SSL]);
            ent.From = Metodos.DBNullAsString(linha[TabelasSQL.tbFilaMail.CAMPOS.FML_FROM]);
            ent.To = Metodos.DBNullAsString(linha[TabelasSQL.tbFilaMail.CAMPOS.FML_TO]);
            ent.Subject = Metodos.DBNullAsString(linha[TabelasSQL.tbFilaMail.CAMPOS.FML_SUBJECT]);
            ent.Body = Metodos.DBNullAsString(linha[TabelasSQL.tbFilaMail.CAMPOS.FML_BODY]);
            ent.Status = Metodos.DBNullAsInt(linha[TabelasSQL.tbFilaMail.CAMPOS.FML_STATUS]);
            ent.Date = Metodos.DBNullAsDateTime(linha[TabelasSQL.tbFilaMail.CAMPOS.FML_DATE]);
            ent.NotificaEntrega = Metodos.DBNullAsBoolean(linha[TabelasSQL.tbFilaMail.CAMPOS.FML_NOTIFICA_ENTREGA]);
            ent.MensagemErro = Metodos.DBNullAsString(linha[TabelasSQL.tbFilaMail.CAMPOS.FML_MENSAGEM_ERRO]);
            ent.AnexosMail = CarregaAnexos(ent.Sequencial);
            if (preencherEntidadeNVS)
                Entidade = ent;
            return ent;
        }

        /// <summary>
        /// Queries tbAnexosMail for rows whose FML_SEQUENCIAL equals the given key, using an
        /// AcessoBanco that borrows this object's connection and transaction; for key 7 the filter
        /// is "FML_SEQUENCIAL=7". A result that is not exactly one table yields an empty list.
        /// </summary>
        private List<EAnexoMail> CarregaAnexos(int sequencial)
        {
            List<EAnexoMail> retorno = new List<EAnexoMail>();

            // Cria um objeto da classe AcessoBanco com o objeto conexao da classe pai
            AcessoBanco banco = new AcessoBanco();
            banco.Conexao = Conexao;

            // Define o nome da tabela
            TabelasSQL.tbAnexosMail tabela = new TabelasSQL.tbAnexosMail();

            // Define a string de filtro
            string strFiltro = TabelasSQL.tbFilaMail.CAMPOS.FML_SEQUENCIAL + "=" + sequencial;

            // Executa a consulta
            DataSet resultado = (DataSet)banco.ListaRegistros("*", tabela.Nome, strFiltro, Alnolor.Componentes.Mail.TabelasSQL.tbAnexosMail.CAMPOS.AML_SEQUENCIAL, Transacao);

            if ((resultado.Tables != null) && (resultado.Tables.Count == 1) && (resultado.Tables[0].Rows != null))
            {
                // Percorre todas as linhas da tabela...
                foreach (DataRow linha in resultado.Tables[0].Rows)
                {
                    // Monta um anexo a partir da linha encontrada
                    EAnexoMail anexo = new EAnexoMail();
                    anexo.Sequencial = Metodos.DBNullAsInt(linha[Alnolor.Componentes.Mail.TabelasSQL.tbAnexosMail.CAMPOS.AML_SEQUENCIAL]);
                    anexo.Arquivo = Metodos.DBNullAsByteArray(linha[Alnolor.Componentes.Mail.TabelasSQL.tbAnexosMail.CAMPOS.AML_ARQUIVO]);
                    anexo.NomeArquivo = Metodos.DBNullAsString(linha[Alnolor.Componentes.Mail.TabelasSQL.tbAnexosMail.CAMPOS.AML_NOME_ARQUIVO]);
                    retorno.Add(anexo);
                }
            }
            return retorno;
        }

        /// <summary>
        /// Blank entity for a new queue entry. Sequencial is -1 instead of a real key, Date is the
        /// current time, and Status is naoEnviado so the monitor will list it. The attachment list
        /// and error text start empty; SMTP and message fields keep their type defaults.
        /// </summary>
        protected override EBase LimpaEntidade(bool preencherEntidadeNVS)
        {
            EFilaMail ent = new EFilaMail();
            ent.Sequencial = -1;
            ent.Codigo = string.Empty;
            ent.Descricao = string.Empty;
            ent.Date = DateTime.Now;
            ent.Status = (int)EFilaMail.enumStatus.naoEnviado;
            ent.AnexosMail = new List<EAnexoMail>();
            ent.MensagemErro = string.Empty;
            
            if (preencherEntidadeNVS)
                Entidade = ent;
            return ent;
        }

        private string CriptografaSenha(string senha)
        {
            CriptografiaSenhas c = new CriptografiaSenhas();
            return c.senhaCriptoDeAcordoComBanco(senha);
        }

        private string DescriptografaSenha(string senha)
        {
            CriptografiaSenhas c = new CriptografiaSenhas();
            return c.senhaPuraDeAcordoComBanco(senha);
        }

        /// <summary>
        /// One parameter per tbFilaMail column, 17 in all, each named through
        /// TabelaBase.GetParametro; the array size must change whenever a column is added. Only the
        /// password is transformed, by encryption.
        /// </summary>
        protected override SqlParameter[] ObtemParametros()
        {
            SqlParameter[] parametros = new SqlParameter[17];

            parametros[0] = new SqlParameter(TabelaBase.GetParametro(TabelasSQL.tbFilaMail.CAMPOS.FML_SEQUENCIAL), Entidade.Sequencial);
            parametros[1] = new SqlParameter(TabelaBase.GetParametro(TabelasSQL.tbFilaMail.CAMPOS.FML_SMTP_SERVER), Entidade.SmtpServer);
            parametros[2] = new SqlParameter(TabelaBase.GetParametro(TabelasSQL.tbFilaMail.CAMPOS.FML_SMTP_SERVER_PORT), Entidade.SmtpServerPort);
            parametros[3] = new SqlParameter(TabelaBase.GetParametro(TabelasSQL.tbFilaMail.CAMPOS.FML_SMTP_SERVER_USER), Entidade.SmtpServerUser);
            parametros[4] = new SqlParameter(TabelaBase.GetParametro(TabelasSQL.tbFilaMail.CAMPOS.FML_SMTP_SERVER_PASSWORD), CriptografaSenha(Entidade.SmtpServerPassword));
            parametros[5] = new SqlParameter(TabelaBase.GetParametro(TabelasSQL.tbFilaMail.CAMPOS.FML_SMTP_SERVER_DOMAIN), Entidade.SmtpServerDomain);
            parametros[6] = new SqlParameter(TabelaBase.GetParametro(TabelasSQL.tbFilaMail.CAMPOS.FML_SMTP_AUTHENTICATION), Entidade.SmtpAuthentication);
            parametros[7] = new SqlParameter(TabelaBase.GetParametro(TabelasSQL.tbFilaMail.CAMPOS.FML_SMTP_USER_DEFAULT_CREDENTIALS), Entidade.SmtpUserDefaultCredentials);
            parametros[8] = new SqlParameter(TabelaBase.GetParametro(TabelasSQL.tbFilaMail.CAMPOS.FML_SMTP_SSL), Entidade.SmtpSsl);
            parametros[9] = new SqlParameter(TabelaBase.GetParametro(TabelasSQL.tbFilaMail.CAMPOS.FML_FROM), Entidade.From);
            parametros[10] = new SqlParameter(TabelaBase.GetParametro(TabelasSQL.tbFilaMail.CAMPOS.FML_TO), Entidade.To);
            parametros[11] = new SqlParameter(TabelaBase.GetParametro(TabelasSQL.tbFilaMail.CAMPOS.FML_SUBJECT), Entidade.Subject);
            parametros[12] = new SqlParameter(TabelaBase.GetParametro(TabelasSQL.tbFilaMail.CAMPOS.FML_BODY), Entidade.Body);
            parametros[13] = new SqlParameter(TabelaBase.GetParametro(TabelasSQL.tbFilaMail.CAMPOS.FML_STATUS), Entidade.Status);
            parametros[14] = new SqlParameter(TabelaBase.GetParametro(TabelasSQL.tbFilaMail.CAMPOS.FML_DATE), Entidade.Date);
            parametros[15] = new SqlParameter(TabelaBase.GetParametro(TabelasSQL.tbFilaMail.CAMPOS.FML_NOTIFICA_ENTREGA), Entidade.NotificaEntrega);
            
            parametros[16] = new SqlParameter(TabelaBase.GetParametro(TabelasSQL.tbFilaMail.CAMPOS.FML_MENSAGEM_ERRO), Entidade.MensagemErro);
            return parametros;
        }

        /// <summary>
        /// Writes the given key into both the entity and ValorCampoSequencial, so later child saves
        /// use it through Entidade.Sequencial.
        /// </summary>
        protected override void AtualizaCampoSequencial(int valorCampoSequencial)
        {
            Entidade.Sequencial = valorCampoSequencial;
            ValorCampoSequencial = valorCampoSequencial;
        }

        /// <summary>
        /// Deletes every queue row with status 1 (enviado); this statement does not touch
        /// tbAnexosMail. It opens its own connection and closes it in finally, and the result is
        /// false when an exception occurs.
        /// </summary>
        internal bool LimpaFilaJaTratada()
        {
            bool retorno = false;
            this.AbreConexao();
            try
            {
                SqlCommand cmd = new SqlCommand("delete tbFilaMail where FML_STATUS = 1", Conexao);
                if (Transacao != null)
                    cmd.Transaction = Transacao;
                cmd.ExecuteNonQuery();
                retorno = true;
            }
            catch (Exception e)
            {
                retorno = false;
                GeraErroCadastro(e);
            }
            finally
            {
                this.FechaConexao();
            }
            return retorno;
        }
    }
}
