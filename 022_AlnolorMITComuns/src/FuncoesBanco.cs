using System;
using System.Data.SqlClient;
using System.IO;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Banco global (MIT7_CENTRAL) e versão dos bancos. O global fica no servidor das lojas e entra no
    /// arquivo de lojas como a loja de código -1; os scripts ficam na pasta Scripts ao lado do programa.
    /// </summary>
    public static partial class FuncoesBanco
    {
        public const string NOME_BANCO_GLOBAL = "MIT7_CENTRAL";
        public const string PASTA_SCRIPTS = "Scripts";
        public const string SCRIPT_CRIACAO_GLOBAL = "MITMANAGER_GLOBAL.SQL";
        public const string SCRIPT_ATUALIZACAO_GLOBAL = "ATUALIZAR_GLOBAL.SQL";

        /// <summary>
        /// Pasta dos scripts (pastaPrograma\Scripts; sem pasta, a do programa)
        /// </summary>
        public static string PastaScripts(string pastaPrograma)
        {
            if (string.IsNullOrEmpty(pastaPrograma))
                pastaPrograma = AppDomain.CurrentDomain.BaseDirectory;
            return Path.Combine(pastaPrograma, PASTA_SCRIPTS);
        }

        public static string ObtemConnectionStringGlobal()
        {
            Lojas lojas = new Lojas();
            lojas.CarregaArquivoCFGLojas();
            if (lojas.LojaGlobal == null)
                return "";
            return Lojas.ConnectionString(lojas.LojaGlobal.Configuracao);
        }

        /// <summary>
        /// Configuração (BD.XML) do banco global: o servidor e o acesso da primeira loja, banco MIT7_CENTRAL
        /// </summary>
        public static string ObtemConnectionStringGlobalXML(Lojas lojas)
        {
            if (lojas.LojasCadastradas.Count == 0)
                return "";
            InfoBanco info = new InfoBanco();
            info.CarregaDeString(lojas.LojasCadastradas[0].Configuracao);
            info.Configuracao.Rows[0]["Banco"] = NOME_BANCO_GLOBAL;
            return info.SalvaAsString(true);
        }

        public static string ConnectionStringMaster(string connectionString)
        {
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(connectionString);
            sb.InitialCatalog = "master";
            return sb.ConnectionString;
        }

        /// <summary>
        /// Versão gravada no banco (tbUpdConfigura, CFU_TIPO = 'BD'); "" quando não há (banco que não abre
        /// ou sem tbUpdConfigura)
        /// </summary>
        public static string VersaoBanco(string connectionString)
        {
            try
            {
                using (SqlConnection cnx = new SqlConnection(connectionString))
                using (SqlCommand cmd = new SqlCommand("select top 1 CFU_VERSAO from tbUpdConfigura where CFU_TIPO = @tipo order by CFU_SEQUENCIAL desc", cnx))
                {
                    cmd.Parameters.AddWithValue("@tipo", "BD");
                    cnx.Open();
                    object versao = cmd.ExecuteScalar();
                    return versao == null || versao == DBNull.Value ? "" : versao.ToString().Trim();
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Verifica se o banco existe no servidor das lojas
        /// </summary>
        public static bool ChecaSeBancoExiste(string nomeBanco)
        {
            Lojas lojas = new Lojas();
            lojas.CarregaArquivoCFGLojas();
            string configuracao = lojas.LojaGlobal != null ? lojas.LojaGlobal.Configuracao : ObtemConnectionStringGlobalXML(lojas);
            if (string.IsNullOrEmpty(configuracao))
                return false;
            return ChecaSeBancoExiste(Lojas.ConnectionString(configuracao), nomeBanco);
        }

        /// <summary>
        /// Verifica se o banco existe no servidor da conexão
        /// </summary>
        public static bool ChecaSeBancoExiste(string connectionString, string nomeBanco)
        {
            try
            {
                using (SqlConnection cnx = new SqlConnection(ConnectionStringMaster(connectionString)))
                using (SqlCommand cmd = new SqlCommand("select count(*) from sys.databases where name = @nome", cnx))
                {
                    cmd.Parameters.AddWithValue("@nome", nomeBanco);
                    cnx.Open();
                    return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Cria o banco global pelo script (sem arquivo, Scripts\MITMANAGER_GLOBAL.SQL do programa) e o
        /// grava no arquivo de lojas
        /// </summary>
        public static bool CriaBancoGlobal(Lojas lojas, string arquivoScript)
        {
            string configuracao = ObtemConnectionStringGlobalXML(lojas);
            if (string.IsNullOrEmpty(configuracao))
                return false;
            if (string.IsNullOrEmpty(arquivoScript))
                arquivoScript = Path.Combine(PastaScripts(null), SCRIPT_CRIACAO_GLOBAL);
            using (ScriptExec script = new ScriptExec())
            {
                script.ArquivoScript = arquivoScript;
                script.StrConexao = ConnectionStringMaster(Lojas.ConnectionString(configuracao));
                script.Banco = NOME_BANCO_GLOBAL;
                if (!script.Run())
                    return false;
            }
            AdicionaBancoGlobalArquivoBD(lojas);
            return true;
        }

        /// <summary>
        /// Garante a loja global (-1) no arquivo de lojas
        /// </summary>
        public static void AdicionaBancoGlobalArquivoBD(Lojas lojas)
        {
            if (lojas.LojaGlobal != null)
                return;
            LojaVO loja = new LojaVO();
            loja.Codigo = Lojas.CODIGO_LOJA_GLOBAL;
            loja.Nome = NOME_BANCO_GLOBAL;
            loja.Configuracao = ObtemConnectionStringGlobalXML(lojas);
            lojas.LojaGlobal = loja;
            lojas.Salva();
        }

        /// <summary>
        /// Roda o ATUALIZAR_GLOBAL.SQL (da pasta Scripts de pastaPrograma) no banco global da configuração
        /// </summary>
        public static bool AtualizaBancoGlobal(string configuracao, string pastaPrograma, bool exibeProgresso)
        {
            string connectionString = Lojas.ConnectionString(configuracao);
            using (ScriptExec script = new ScriptExec())
            {
                script.ArquivoScript = Path.Combine(PastaScripts(pastaPrograma), SCRIPT_ATUALIZACAO_GLOBAL);
                script.StrConexao = connectionString;
                script.Banco = new SqlConnectionStringBuilder(connectionString).InitialCatalog;
                script.ShowProgress = exibeProgresso;
                return script.Run();
            }
        }
        /// <summary>
        /// Conexão (fechada) com o banco da loja informada pelo código ou pelo nome; null quando não há a loja
        /// </summary>
        public static SqlConnection LojaSqlConnection(string loja)
        {
            Lojas lojas = new Lojas();
            lojas.CarregaArquivoCFGLojas();
            int codigo;
            bool numerico = int.TryParse(loja, out codigo);
            LojaVO encontrada = lojas.LojasCadastradas.Find(obj => (numerico && obj.Codigo == codigo) || string.Equals(obj.Nome, loja, StringComparison.OrdinalIgnoreCase));
            if (encontrada == null)
                return null;
            return new SqlConnection(Lojas.ConnectionString(encontrada.Configuracao));
        }
    }
}
