using System;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using Alnolor.MIT.Comuns;
using MIT_MAN_SRV_WCF;
using MIT_MAN_WCF;
using Xunit;

namespace MIT_MAN_SRV_WCF.Tests
{
    public class srvMitWcfTests
    {
        /// <summary>
        /// O serviço abre o WCF nas portas do CFG_COM_MIT_MAN.DAT (net.tcp e HTTP, endereços do app.config) e, quando o
        /// MIT Manager muda as portas, fecha os hosts e os reabre nas novas.
        /// </summary>
        [Fact]
        public void HospedaMitWcfNasPortasConfiguradasEReabreQuandoMudam()
        {
            Lojas.SalvaCfgMitManagerToXml("127.0.0.1", 26100, "CHAVE", false, 5000, 26115, 26110, false, false);
            srvMitWcf servico = new srvMitWcf();
            ExecutaInterno(servico, "InicializaServico");
            try
            {
                Assert.True(Responde("baseAddressTcp", 26115));
                Assert.True(Responde("baseAddressHttp", 26110));

                Lojas.SalvaCfgMitManagerToXml("127.0.0.1", 26100, "CHAVE", false, 5000, 26116, 26111, false, false);

                Assert.True(Responde("baseAddressTcp", 26116));
                Assert.True(Responde("baseAddressHttp", 26111));
            }
            finally
            {
                ExecutaInterno(servico, "EncerraServico");
                File.Delete(Lojas.CaminhoArqConfigMitManager());
            }
        }

        private static void ExecutaInterno(srvMitWcf servico, string metodo)
        {
            typeof(srvMitWcf).GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(servico, null);
        }

        /// <summary>
        /// Como o MitPlayerW (012), no endereço do app.config do serviço: NetTcpBinding ou WSHttpBinding sem segurança;
        /// tenta por até 20 s (a thread do serviço revê as portas a cada 2 s)
        /// </summary>
        private static bool Responde(string chaveEndereco, int porta)
        {
            string endereco = String.Format(System.Configuration.ConfigurationManager.AppSettings[chaveEndereco], Environment.MachineName, porta);
            System.ServiceModel.Channels.Binding binding;
            if (endereco.StartsWith("http"))
                binding = new WSHttpBinding(SecurityMode.None) { SendTimeout = TimeSpan.FromSeconds(5) };
            else
                binding = new NetTcpBinding(SecurityMode.None) { SendTimeout = TimeSpan.FromSeconds(5) };

            DateTime limite = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < limite)
            {
                ChannelFactory<IMitWcf> fabrica = new ChannelFactory<IMitWcf>(binding, new EndpointAddress(endereco));
                try
                {
                    if (fabrica.CreateChannel().VerificaServicoWCF())
                        return true;
                }
                catch (Exception)
                {
                    Thread.Sleep(1000);
                }
                finally
                {
                    fabrica.Abort();
                }
            }
            return false;
        }
    }
}
