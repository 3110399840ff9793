/*
 * Tests TCPServerAlnolor under concurrent connects, closes, sends and connection checks, plus the
 * padding of ScrollingText. Each server test takes a free port, counts connect and disconnect
 * events with Interlocked, and calls Inicializa. It then drives real TcpClients on loopback and
 * calls Para in finally. The assembly attribute below makes every test in the assembly run one at
 * a time.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Alnolor.Componentes;
using Xunit;

// One test at a time: under Mono a test making a control (the ticker, CheckBanco's form) beside the other classes'
// socket and thread-pool work now and then crashed the test host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alnolor.Componentes.Tests
{
    public class TCPServerTests
    {
        /// <summary>
        /// CRLF lets the client's StreamReader.ReadLine split the messages. The byte counts passed
        /// to Envia are the text length plus 2: "Bem-vindo" is 9 + 2 = 11 and "status" is 6 + 2 =
        /// 8.
        /// </summary>
        static byte[] Linha(string texto)
        {
            return Encoding.ASCII.GetBytes(texto + "\r\n");
        }

        [Fact]
        public void ClientesQueSaemUmAposOOutroNaoParamOServidor()
        {
            // As the player's status server: a greeting on connect, a farewell sent on disconnect
            // and a broadcast thread running beside them.
            int porta = PTOLTests.PortaLivre();
            var server = new TCPServerAlnolor { UtilizaTimeoutCliente = false, TimeOutParaDesconectarCliente = 50 };
            int desconexoes = 0;
            // The greeting goes only to the connecting client's address, taken from
            // e.EnderecoRemetente.
            server.OnConexaoClient += (s, e) => server.Envia(Linha("Bem-vindo"), 11, e.EnderecoRemetente);
            server.OnDesconexaoClient += (s, e) =>
            {
                Interlocked.Increment(ref desconexoes);
                server.Envia(Linha("Perdao"), 8, e.EnderecoRemetente);
            };
            bool difundindo = true;
            // The broadcast reaches every client about every millisecond, so each greeting arrives
            // mixed in with "status" lines.
            var difusao = new Thread(() => { while (difundindo) { server.Envia(Linha("status"), 8); Thread.Sleep(1); } }) { IsBackground = true };
            server.Inicializa(porta);
            difusao.Start();
            try
            {
                for (int i = 0; i < 10; i++)
                {
                    using (var cliente = new TcpClient("127.0.0.1", porta))
                    {
                        var leitor = new StreamReader(cliente.GetStream());
                        var saudacao = Task.Run(() =>
                        {
                            string linha;
                            // Skips broadcast and farewell lines until the first other line, which
                            // must be the greeting. A closed stream yields null, which ends the
                            // loop and fails the Equal.
                            while ((linha = leitor.ReadLine()) == "status" || linha == "Perdao") { }
                            return linha;
                        });
                        Assert.True(saudacao.Wait(5000), "cliente " + i + " sem resposta");
                        Assert.Equal("Bem-vindo", saudacao.Result);
                    }
                    // The pause lets the server register this client's close before the next
                    // client connects.
                    Thread.Sleep(200);
                }
                // The range allows one disconnection that has not been counted yet when the
                // assertion runs.
                Assert.InRange(desconexoes, 9, 10);
            }
            finally
            {
                difundindo = false;
                // A server caught in its loop would hold Para as well.
                if (difusao.Join(5000))
                    server.Para();
            }
        }

        [Fact]
        public void ConexaoMortaNaoImpedeEnvioAosOutrosClientesDoMesmoEndereco()
        {
            // A device that restarted leaves its dead connection before the new one in the list;
            // the restart order is sent twice, as the manager does.
            int porta = PTOLTests.PortaLivre();
            var server = new TCPServerAlnolor();
            int conexoes = 0;
            server.OnConexaoClient += (s, e) => Interlocked.Increment(ref conexoes);
            server.Inicializa(porta);
            try
            {
                new TcpClient("127.0.0.1", porta).Close();
                while (conexoes < 1) Thread.Sleep(10);
                using (var viva = new TcpClient("127.0.0.1", porta))
                {
                    while (conexoes < 2) Thread.Sleep(10);
                    // ReadLine throws after 5 s instead of blocking if REINICIAR never arrives.
                    viva.ReceiveTimeout = 5000;
                    var leitor = new StreamReader(viva.GetStream());
                    // Each of the two sends must reach the live client despite the dead entry
                    // before it.
                    for (int i = 0; i < 2; i++)
                    {
                        Thread.Sleep(100);
                        Assert.Equal(Alnolor.Componentes.Enum.RetornoTCPServer.SucessoNoEnvio, server.EnviaCliente(Linha("REINICIAR"), 11, "127.0.0.1"));
                        Assert.Equal("REINICIAR", leitor.ReadLine());
                    }
                }
            }
            finally
            {
                server.Para();
            }
        }

        [Fact]
        public void VerificacoesSimultaneasRemovemSoAsConexoesFechadas()
        {
            // Several threads ask for a client at once while 40 closed connections wait to be purged;
            // the open one, last in the list, must stay.
            int porta = PTOLTests.PortaLivre();
            var server = new TCPServerAlnolor { UtilizaTimeoutCliente = false, TimeOutParaDesconectarCliente = 1 };
            int conexoes = 0, desconexoes = 0;
            server.OnConexaoClient += (s, e) => Interlocked.Increment(ref conexoes);
            server.OnDesconexaoClient += (s, e) => Interlocked.Increment(ref desconexoes);
            server.Inicializa(porta);
            // All 40 of these connect first, so the live client sits last in the server's list.
            var fechadas = new TcpClient[40];
            try
            {
                for (int i = 0; i < fechadas.Length; i++)
                    fechadas[i] = new TcpClient("127.0.0.1", porta);
                using (var viva = new TcpClient("127.0.0.1", porta))
                {
                    while (conexoes < fechadas.Length + 1) Thread.Sleep(10);
                    foreach (var c in fechadas) c.Close();
                    Thread.Sleep(100);
                    Exception erro = null;
                    var threads = new Thread[4];
                    for (int t = 0; t < threads.Length; t++)
                    {
                        threads[t] = new Thread(() =>
                        {
                            // Four threads each make 20 calls, 80 concurrent checks in all. Any
                            // exception is kept in erro.
                            try { for (int n = 0; n < 20; n++) server.VerificaClienteConectado("127.0.0.1"); }
                            catch (Exception ex) { erro = ex; }
                        });
                        threads[t].Start();
                    }
                    foreach (var t in threads) t.Join();
                    Assert.Null(erro);
                    // Each of the 40 closed connections must raise exactly one disconnection,
                    // however the threads race.
                    Assert.Equal(fechadas.Length, desconexoes);
                    Assert.True(server.VerificaClienteConectado("127.0.0.1"));
                }
            }
            finally
            {
                server.Para();
            }
        }

        [Fact]
        public void ClienteFechadoPorOutraVerificacaoNaoParaAAceitacao()
        {
            // As MitService7: devices silent for TimeoutCliente are dropped, checked on the accept
            // thread and on threads asking for a device at once; a client that another thread closed
            // meanwhile must not end the accept thread.
            int porta = PTOLTests.PortaLivre();
            // Clients silent for 200 are dropped. Per the comment above, with the interval at 0
            // the closed-connection check also runs on the accept thread.
            var server = new TCPServerAlnolor { TimeoutCliente = 200, TimeOutEmMsParaVerificarConexoesFechadas = 0 };
            int conexoes = 0;
            server.OnConexaoClient += (s, e) => Interlocked.Increment(ref conexoes);
            server.Inicializa(porta);
            bool verificando = true;
            Exception erro = null;
            var threads = new Thread[3];
            for (int t = 0; t < threads.Length; t++)
            {
                threads[t] = new Thread(() =>
                {
                    while (verificando)
                    {
                        try { server.VerificaClienteConectado("127.0.0.1"); }
                        catch (Exception ex) { erro = ex; }
                    }
                });
                threads[t].Start();
            }
            var clientes = new System.Collections.Generic.List<TcpClient>();
            try
            {
                // Opens 100 rounds of 10 clients, 1000 in total. Each round waits about 500 ms for
                // the count to reach i + 10; after round i = 30, for example, 40 must have been
                // accepted.
                for (int i = 0; i < 1000; i += 10)
                {
                    for (int n = 0; n < 10; n++)
                        clientes.Add(new TcpClient("127.0.0.1", porta));
                    for (int espera = 0; conexoes < i + 10 && espera < 500; espera++)
                        Thread.Sleep(1);
                    Assert.True(conexoes >= i + 10, (i + 10 - conexoes) + " cliente(s) sem aceitação depois de " + i);
                }
                Assert.Null(erro);
            }
            finally
            {
                // The checker threads stop before Para, so none of them calls into a stopped
                // server. The clients are closed last.
                verificando = false;
                foreach (var t in threads) t.Join();
                server.Para();
                foreach (var c in clientes) c.Close();
            }
        }

        [Fact]
        public void LetreiroCurtoECompletadoComEspacosUmaVezSo()
        {
            var letreiro = new ScrollingText { Width = 600, Font = new Font(FontFamily.GenericSansSerif, 20), TextToScroll = "Pao quentinho" };
            // Reflection reads the private sScrollText, which holds the text as it currently
            // scrolls.
            FieldInfo texto = typeof(ScrollingText).GetField("sScrollText", BindingFlags.NonPublic | BindingFlags.Instance);
            letreiro.CreateControl();
            letreiro.Inicializa();
            try
            {
                Thread.Sleep(1000);
                string primeiro = (string)texto.GetValue(letreiro);
                Thread.Sleep(500);
                string depois = (string)texto.GetValue(letreiro);

                // Padded up to the band's width once; afterwards the text only turns round.
                Assert.InRange(primeiro.Length, 30, 200);
                // A length between 30 and 200 shows the text was padded. Equal lengths half a
                // second apart show the padding was not added again. Doubling the text finds the
                // phrase even when the rotation splits it across the end.
                Assert.Equal(primeiro.Length, depois.Length);
                Assert.Contains("Pao quentinho", depois + depois);
            }
            finally
            {
                letreiro.Encerra();
                letreiro.Dispose();
            }
        }
    }
}
