/*
 * Static helpers for LMP programs: a cached proxy read from appSettings, message boxes, the MAC of
 * the first active non-loopback adapter, and machine and version info. They also clear a file's
 * read-only bit, unzip through MetodosShared and write versao.txt. Only the proxy keeps state
 * between calls, in two static fields. MontaProxySettingsLMP fills them and ResetProxySettings
 * invalidates them.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using cloud.zalvivik.comuns.portable.Static;
using cloud.zalvivik.comuns.portable.TO;
using cloud.zalvivik.LMP.Shared.TO;

namespace talnevan.lmp.comuns
{
    /// <summary>
    /// Auxiliares do LMP usados pelo serviço, pelo status e pelo wizard.
    /// </summary>
    public static class HelperLMP
    {
        /// <summary>
        /// Cached result, valid only while proxyLido is true. It is null when no host is
        /// configured.
        /// </summary>
        private static ProxySettingsTO proxySettings;
        private static bool proxyLido;

        /// <summary>
        /// Proxy do appSettings (cloud.zalvivik.Proxy.Host, .Porta, .Usuario, .Senha), lido uma vez;
        /// null quando não há proxy configurado.
        /// </summary>
        public static ProxySettingsTO MontaProxySettingsLMP()
        {
            // The flag, not a null check, marks the read. A missing host therefore stays cached as
            // null and is not reread on each call.
            if (!proxyLido)
            {
                string host = ConfigurationManager.AppSettings["cloud.zalvivik.Proxy.Host"];
                // Cleared first, so a reread after ResetProxySettings drops a proxy that has since
                // been removed from the configuration.
                proxySettings = null;
                if (!string.IsNullOrEmpty(host))
                {
                    // A missing or non-numeric port leaves porta at 0. Ativo is still true
                    // whenever a host is set.
                    int.TryParse(ConfigurationManager.AppSettings["cloud.zalvivik.Proxy.Porta"], out int porta);
                    proxySettings = new ProxySettingsTO()
                    {
                        Ativo = true,
                        Host = host,
                        Porta = porta,
                        Usuario = ConfigurationManager.AppSettings["cloud.zalvivik.Proxy.Usuario"],
                        Senha = ConfigurationManager.AppSettings["cloud.zalvivik.Proxy.Senha"]
                    };
                }
                proxyLido = true;
            }

            return proxySettings;
        }

        /// <summary>
        /// Descarta o proxy lido; a próxima chamada de MontaProxySettingsLMP lê de novo.
        /// </summary>
        public static void ResetProxySettings()
        {
            proxyLido = false;
        }

        public static void MostrarMensagem(string mensagem, MessageBoxIcon icone)
        {
            // The caption is Application.ProductName, and only an OK button is shown.
            MessageBox.Show(mensagem, Application.ProductName, MessageBoxButtons.OK, icone);
        }

        public static void MostrarMensagem(string titulo, string mensagem, MessageBoxIcon icone)
        {
            MessageBox.Show(mensagem, titulo, MessageBoxButtons.OK, icone);
        }

        /// <summary>
        /// Message comes before title here, the reverse of the three-argument MostrarMensagem
        /// overload, so check argument order.
        /// </summary>
        public static DialogResult MostrarMensagemSimNao(string mensagem, string titulo, MessageBoxIcon icone)
        {
            return MessageBox.Show(mensagem, titulo, MessageBoxButtons.YesNo, icone);
        }

        /// <summary>
        /// MAC da primeira placa de rede ativa que não é loopback, ou vazio.
        /// </summary>
        public static string GetMacAddress()
        {
            // Takes the first match in the order GetAllNetworkInterfaces returns. With several
            // active adapters, the result follows that order.
            NetworkInterface placa = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);

            // PhysicalAddress.ToString gives the hex digits without separators, e.g. 001A2B3C4D5E.
            return placa == null ? string.Empty : placa.GetPhysicalAddress().ToString();
        }

        public static InfoServicoLMP ObtemInformacosServico()
        {
            // GetEntryAssembly can be null when there is no managed entry point, so the executing
            // assembly is the fallback. Lojas is left null.
            Assembly programa = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return new InfoServicoLMP()
            {
                NomeComputador = Environment.MachineName,
                SistemaOperacional = Environment.OSVersion.ToString(),
                VersaoLMP = programa.GetName().Version.ToString()
            };
        }

        public static void TiraReadOnlyArquivo(string arquivo)
        {
            FileAttributes atributos = File.GetAttributes(arquivo);
            // Only the ReadOnly bit is removed and other attributes are written back unchanged.
            // Nothing is written when the bit is already clear. A missing file makes GetAttributes
            // throw.
            if ((atributos & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                File.SetAttributes(arquivo, atributos & ~FileAttributes.ReadOnly);
            }
        }

        public static void UnZipFiles(string arquivoZip, string pastaDestino, string senha, bool apagaZip, bool overWriteFiles)
        {
            // Arguments pass through unchanged, with the shared routine's last argument fixed to
            // true.
            MetodosShared.UnZipFiles(arquivoZip, pastaDestino, senha, apagaZip, overWriteFiles, true);
        }

        /// <summary>
        /// Grava versao.txt com a versão na pasta dada.
        /// </summary>
        public static void CriaArquivoVersaoTxt(string pasta, string versao)
        {
            // Overwrites any existing versao.txt. The folder must already exist.
            File.WriteAllText(Path.Combine(pasta, "versao.txt"), versao);
        }
    }
}
