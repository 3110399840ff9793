using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Alnolor.Componentes;
using Xunit;

namespace Alnolor.Componentes.Tests
{
    public class DosadorProtocoloTests
    {
        static BlockingCollection<DosadorEventArgs> Recebe(DosadorProtocolo dosador, string linhas)
        {
            var mensagens = new BlockingCollection<DosadorEventArgs>();
            dosador.OnMensagemPronta += (s, e) => mensagens.Add(e);
            dosador.TrataDados(Encoding.ASCII.GetBytes(linhas));
            return mensagens;
        }

        // Opens the Dosador on its TCP client path to the listener and has the controller send one message.
        static bool AbreERecebe(Dosador dosador, TcpListener controlador, BlockingCollection<DosadorEventArgs> mensagens)
        {
            dosador.IP = "127.0.0.1";
            dosador.PortaEthernet = ((IPEndPoint)controlador.LocalEndpoint).Port;
            Assert.True(dosador.Abre());
            using (var conexao = controlador.AcceptTcpClient())
            {
                Thread.Sleep(100); // the worker stopped by the reopen's Fecha has ended by now
                conexao.GetStream().Write(Encoding.ASCII.GetBytes("LFOK\r\n"), 0, 6);
                DosadorEventArgs resposta;
                return mensagens.TryTake(out resposta, 5000);
            }
        }

        [Fact]
        public void EnvioDeFormulaLeCodigoDeErroDepoisDaInterrogacao()
        {
            DosadorEventArgs resposta;
            Assert.True(Recebe(new DosadorProtocolo(), "LF?xE07\r\n").TryTake(out resposta, 5000));
            Assert.Equal(7, resposta.MensagemTemporaria);
        }

        [Fact]
        public void LinhaDeUmCaractereNaoParaARecepcao()
        {
            var mensagens = Recebe(new DosadorProtocolo(), "A\r\nLFOK\r\n");
            DosadorEventArgs resposta;
            Assert.True(mensagens.TryTake(out resposta, 5000));
            Assert.Equal("A", resposta.MensagemPronta);
            Assert.True(mensagens.TryTake(out resposta, 5000));
            Assert.Equal(3, resposta.Status);
        }

        [Fact]
        public void DosadorComFuncaoAssociadaTrataAsMensagensTambemDepoisDeReaberto()
        {
            // the associated function does not take the Dosador's own parser off the event, and a
            // reopen (Abre calls Fecha, which stops the worker) does not leave the messages unparsed
            var controlador = new TcpListener(IPAddress.Loopback, 0);
            controlador.Start();
            var dosador = new Dosador();
            var mensagens = new BlockingCollection<DosadorEventArgs>();
            dosador.OnMensagemPronta += (s, e) => mensagens.Add(e);
            int blocos = 0;
            dosador.AssociaFuncaoAoEventoOnDadosProntos((s, e) => blocos++);
            try
            {
                Assert.True(AbreERecebe(dosador, controlador, mensagens));
                Assert.True(blocos > 0);
                Assert.True(AbreERecebe(dosador, controlador, mensagens));
            }
            finally { dosador.Fecha(); controlador.Stop(); }
        }
    }
}
