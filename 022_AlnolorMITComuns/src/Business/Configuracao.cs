/*
 * Business class for the store configuration in tbConfiguracao. Besides normal CadastroBaseMIT
 * use, each static helper builds a short-lived Configuracao, points StringConexao at the chosen
 * database and runs one statement. The helpers read whether per-user access control is on, turn it
 * off, or read the password-sending mode. The readers take the row with the lowest CFG_SEQUENCIAL
 * when more than one exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Configuração da loja (tbConfiguracao, uma linha)
    /// </summary>
    public partial class Configuracao : CadastroBaseMIT<ConfiguracaoVO>
    {
        /// <summary>
        /// Maps three VO properties to their tbConfiguracao columns for the base class.
        /// </summary>
        private static readonly Dictionary<string, string> FCamposEspeciais = new Dictionary<string, string>
        {
            { "CodigoParaSenhaNormal", "CFG_CODIGO_SENHA_NORMAL" },
            { "CodigoParaSenhaPreferencial", "CFG_CODIGO_SENHA_PREFERENCIAL" },
            { "MitCastAtivo", "CFG_MITCAST_ATIVO" },
        };

        public Configuracao()
        {
            Tabela = "tbConfiguracao";
            Chave = "CFG_SEQUENCIAL";
            Ordem = "CFG_SEQUENCIAL";
        }

        protected override Dictionary<string, string> CamposEspeciais
        {
            get { return FCamposEspeciais; }
        }

        /// <summary>
        /// Lista a configuração; listaTodosCampos é aceito pelas exportações (todas as colunas vão)
        /// </summary>
        public DataSet ListaRegistros(bool listaTodosCampos)
        {
            return ListaRegistros(CamposListaRegistro, Tabela, Filtro, Ordem);
        }

        public DataSet ListaRegistros(string campos, string tabela, string filtro, string ordem, bool listaTodosCampos)
        {
            return ListaRegistros(campos, tabela, filtro, ordem);
        }

        /// <summary>
        /// Controle de acesso por usuário ligado na loja logada
        /// </summary>
        public static bool ControleAcessoAtivo()
        {
            using (Configuracao configuracao = new Configuracao())
            {
                // StringConexao is set before the query so that it reads the logged-in store's
                // database.
                configuracao.StringConexao = InformacoesMIT.LojaLogadaConnectionString;
                DataTable tabela = configuracao.ConsultaSQL("select top 1 CFG_CONTROLE_ACESSO from tbConfiguracao order by CFG_SEQUENCIAL");
                // Returns false when there is no row, when the column is NULL, or when the stored
                // value is false. Only a stored true turns access control on.
                return tabela.Rows.Count > 0 && tabela.Rows[0][0] != DBNull.Value && Convert.ToBoolean(tabela.Rows[0][0]);
            }
        }

        public static void DesativaControleAcesso(string connectionString)
        {
            using (Configuracao configuracao = new Configuracao())
            {
                configuracao.StringConexao = connectionString;
                // There is no where clause, so every row of tbConfiguracao gets
                // CFG_CONTROLE_ACESSO set to false.
                configuracao.ExecutaSQL("update tbConfiguracao set CFG_CONTROLE_ACESSO = @ativo", null, new SqlParameter("@ativo", false));
            }
        }
        /// <summary>
        /// Modo de envio de senha da loja da conexão
        /// </summary>
        public static Alnolor.MIT.Comuns.Enumerates.TipoEnvioSenhaEnum TipoEnvioSenha(string stringConexao)
        {
            using (Configuracao configuracao = new Configuracao())
            {
                configuracao.StringConexao = stringConexao;
                DataTable tabela = configuracao.ConsultaSQL("select top 1 CFG_TIPO_ENVIO_SENHA from tbConfiguracao order by CFG_SEQUENCIAL");
                // An empty table passes null to ConverteValor instead of indexing Rows[0], which
                // would throw. The converted value is then cast to TipoEnvioSenhaEnum.
                return (Alnolor.MIT.Comuns.Enumerates.TipoEnvioSenhaEnum)ConverteValor(tabela.Rows.Count > 0 ? tabela.Rows[0][0] : null, typeof(Alnolor.MIT.Comuns.Enumerates.TipoEnvioSenhaEnum));
            }
        }
    }
}
