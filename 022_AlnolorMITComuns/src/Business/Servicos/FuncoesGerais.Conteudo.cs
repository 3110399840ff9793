/*
 * Static helpers for content records and for testing a player's FTP connection. Each media lookup
 * or deletion opens a Midia or ArquivoMidia object on the given connection string and disposes it
 * when the call ends. The four public deletions share one routine: it deletes the row by its
 * sequential key, then calls ApagaArquivosNaoUtilizados on the same object. The FTP test points
 * the caller's client at the IP with the fixed MIT credentials, records error text through the
 * client's error event, and checks the root listing for the system configuration file.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Alnolor.Componentes;
using Alnolor.Componentes.Eventos;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.MobileLib.GradeLight;

namespace Alnolor.MIT.Comuns
{
    public static partial class FuncoesGerais
    {
        #region Conteúdos

        /// <summary>
        /// Endereço (MID_LOCAL) da mídia por caminho/URL; null quando a mídia não tem endereço
        /// </summary>
        public static string ObtemUrlImagemVideo(int sequencialMidia, string stringConexao)
        {
            using (Midia midia = new Midia() { StringConexao = stringConexao })
            {
                DataTable tabela = midia.ConsultaSQL("select MID_LOCAL from tbMidia where MID_SEQUENCIAL = @sequencial", new SqlParameter("@sequencial", sequencialMidia));
                // A DBNull value fails the as string cast and becomes null, and the next line
                // turns an empty string into null too, so callers test only for null.
                string local = tabela.Rows.Count > 0 ? tabela.Rows[0][0] as string : null;
                return string.IsNullOrEmpty(local) ? null : local;
            }
        }

        /// <summary>
        /// Arquivo (ARQ_SEQUENCIAL) da mídia; 0 quando não há
        /// </summary>
        public static int ObtemIdArquivoMidia(int sequencialMidia, string stringConexao)
        {
            using (ArquivoMidia arquivo = new ArquivoMidia() { StringConexao = stringConexao })
                return arquivo.ObtemIdArquivoConteudo(TipoConteudoLight.Imagem, sequencialMidia);
        }

        private static void RealizaExclusao(string tabela, string campoSequencial, int sequencial, string stringConexao)
        {
            using (ArquivoMidia arquivo = new ArquivoMidia() { StringConexao = stringConexao })
            {
                // Table and column come from the fixed names the public wrappers pass. Only the
                // key value goes in as a parameter.
                arquivo.ExecutaSQL("delete from " + tabela + " where " + campoSequencial + " = @sequencial", null, new SqlParameter("@sequencial", sequencial));
                // This runs after the delete, so the file of the removed row no longer counts as
                // used when unused files are cleared.
                arquivo.ApagaArquivosNaoUtilizados();
            }
        }

        /// <summary>
        /// Exclui a mídia e o arquivo dela
        /// </summary>
        public static void RealizaExclusaoMidia(int sequencial, string stringConexao)
        {
            RealizaExclusao("tbMidia", "MID_SEQUENCIAL", sequencial, stringConexao);
        }

        public static void RealizaExclusaoNoticia(int sequencial, string stringConexao)
        {
            RealizaExclusao("tbNoticia", "NTC_SEQUENCIAL", sequencial, stringConexao);
        }

        public static void RealizaExclusaoCartazOferta(int sequencial, string stringConexao)
        {
            RealizaExclusao("tbCartaz", "CAR_SEQUENCIAL", sequencial, stringConexao);
        }

        public static void RealizaExclusaoConteudoWeb(int sequencial, string stringConexao)
        {
            RealizaExclusao("tbConteudoWeb", "WEB_SEQUENCIAL", sequencial, stringConexao);
        }

        #endregion Conteúdos

        #region FTP

        /// <summary>
        /// Conecta ao FTP do MIT Player no IP (usuário e senha do MIT Player) e lista os arquivos da raiz. O player de
        /// layout novo é o que já tem o arquivo de configuração do sistema (CFG.SIS) na raiz.
        /// </summary>
        public static bool TestaConexaoFTP(FTPClient clienteFTP, string enderecoIP, out bool novoLayout, out string erro, string stringConexao)
        {
            novoLayout = false;
            erro = string.Empty;
            string mensagem = string.Empty;
            // When ListFiles fails, Arg1 of the last error event becomes the out erro.
            EventHandler<EventoPadrao> trataErro = (s, e) => mensagem = e.Arg1;
            // A null IP becomes an empty string before trimming.
            clienteFTP.Servidor = CorrigeIP((enderecoIP ?? "").Trim());
            clienteFTP.Usuario = ConstantesMIT.UsuarioFTP;
            clienteFTP.Senha = ConstantesMIT.SenhaTabelaFTP;
            clienteFTP.onErro += trataErro;
            try
            {
                if (!clienteFTP.ListFiles(true))
                {
                    erro = mensagem;
                    return false;
                }
            }
            finally
            {
                // The handler is removed even on an exception, so the caller's client keeps no
                // reference to this call's lambda.
                clienteFTP.onErro -= trataErro;
            }
            // The name match ignores case, so a file listed as cfg.sis also marks the new layout.
            novoLayout = clienteFTP.ListaArquivos.Exists(a => a.Equals(ConstantesMIT.ArquivoConfiguracaoSistema, StringComparison.OrdinalIgnoreCase));
            return true;
        }

        #endregion FTP
    }
}
