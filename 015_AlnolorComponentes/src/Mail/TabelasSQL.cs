/*
 * Table descriptors for the e-mail queue. Each nested TabelaBase subclass sets its table name,
 * identity column and key field, and lists its column names as constants. FilaMailNegocio uses
 * these constants for row access and, through TabelaBase.GetParametro, for parameter names.
 * tbFilaMail holds the messages and tbAnexosMail their attachments, linked by FML_SEQUENCIAL.
 */
namespace Alnolor.Componentes.Mail
{
    class TabelasSQL
    {
        public TabelasSQL()
        {
        }

        public class tbFilaMail : TabelaBase
        {
            public tbFilaMail()
            {
                Nome = "tbFilaMail";
                Identity = "FML_SEQUENCIAL";
                ChaveIdentity = true;
                CampoCodigoTabela = CAMPOS.FML_SEQUENCIAL;
            }

            public struct CAMPOS
            {
                public const string FML_SEQUENCIAL = "FML_SEQUENCIAL";
                public const string FML_SMTP_SERVER = "FML_SMTP_SERVER";
                public const string FML_SMTP_SERVER_PORT = "FML_SMTP_SERVER_PORT";
                public const string FML_SMTP_SERVER_USER = "FML_SMTP_SERVER_USER";
                public const string FML_SMTP_SERVER_PASSWORD = "FML_SMTP_SERVER_PASSWORD";
                public const string FML_SMTP_SERVER_DOMAIN = "FML_SMTP_SERVER_DOMAIN";
                public const string FML_SMTP_AUTHENTICATION = "FML_SMTP_AUTHENTICATION";
                public const string FML_SMTP_SSL = "FML_SMTP_SSL";
                public const string FML_FROM = "FML_FROM";
                public const string FML_TO = "FML_TO";
                public const string FML_SUBJECT = "FML_SUBJECT";
                public const string FML_BODY = "FML_BODY";
                public const string FML_STATUS = "FML_STATUS";
                public const string FML_DATE = "FML_DATE";
                public const string FML_SMTP_USER_DEFAULT_CREDENTIALS = "FML_SMTP_USER_DEFAULT_CREDENTIALS";
                public const string FML_NOTIFICA_ENTREGA = "FML_NOTIFICA_ENTREGA";
                public const string FML_MENSAGEM_ERRO = "FML_MENSAGEM_ERRO";
            }

            /// <summary>
            /// FilaMailNegocio builds its commands from literal copies of these strings, so both
            /// places need the same edit.
            /// </summary>
            public struct COMANDOS
            {
                public const string DelecaoAnexos = "delete tbAnexosMail where FML_SEQUENCIAL = @FML_SEQUENCIAL";
                /// <summary>
                /// Status 1 is EFilaMail.enumStatus.enviado.
                /// </summary>
                public const string DelecaoJaExecutados = "delete tbFilaMail where FML_STATUS = 1";
                public const string InsercaoAnexos = "insert tbAnexosMail (FML_SEQUENCIAL,AML_ARQUIVO,AML_NOME_ARQUIVO) values (@FML_SEQUENCIAL,@AML_ARQUIVO,@AML_NOME_ARQUIVO)";
            }
        }

        public class tbAnexosMail : TabelaBase
        {
            public tbAnexosMail()
            {
                Nome = "tbAnexosMail";
                Identity = "AML_SEQUENCIAL";
                ChaveIdentity = true;
                CampoCodigoTabela = CAMPOS.AML_SEQUENCIAL;
            }

            public struct CAMPOS
            {
                public const string AML_SEQUENCIAL = "AML_SEQUENCIAL";
                /// <summary>
                /// Link to tbFilaMail.FML_SEQUENCIAL. FilaMailNegocio inserts attachments using the
                /// tbFilaMail constant of the same name, so the two values must stay equal.
                /// </summary>
                public const string FML_SEQUENCIAL = "FML_SEQUENCIAL";
                public const string AML_ARQUIVO = "AML_ARQUIVO";
                public const string AML_NOME_ARQUIVO = "AML_NOME_ARQUIVO";
            }
        }        
    }
}
