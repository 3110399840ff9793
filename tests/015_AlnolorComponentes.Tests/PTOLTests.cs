/*
 * Tests PTOL framing both over a loopback TCP pair and on its own. NovoProtocolo gives every
 * instance the same settings and key, and Quadro sets the opcode before GeraMensagem so each frame
 * carries it. The round-trip test feeds each socket's arrival event into its own PTOL's TrataDados
 * and gathers OnMensagemPTOLValida events in blocking collections, waiting up to 5 s per message,
 * once with and once without encryption. The other tests check that an encrypted frame does not
 * show its plaintext and that a frame with one flipped bit raises OnErroCheckSum while the next
 * good frame is still delivered.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Alnolor.Componentes;
using Xunit;

namespace Alnolor.Componentes.Tests
{
    public class PTOLTests
    {
        /// <summary>
        /// Binding to port 0 makes the OS pick a free port; stopping the listener frees it for the
        /// server, though another process could take it in between.
        /// </summary>
        internal static int PortaLivre()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int porta = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return porta;
        }

        /// <summary>
        /// Both ends of a test are built here so the opcode width, encryption flag and key agree.
        /// </summary>
        static PTOL NovoProtocolo(bool criptografia)
        {
            var p = new PTOL();
            p.NumBytesOpCode = 2;
            p.ComCriptografia = criptografia;
            p.PossuiDadosBinarios = true;
            p.Chave = "K9x2";
            return p;
        }

        /// <summary>
        /// The returned buffer can be longer than the frame; tamanho is the count of valid bytes,
        /// and callers use it instead of quadro.Length.
        /// </summary>
        static byte[] Quadro(PTOL p, string opCode, byte[] mensagem, out int tamanho)
        {
            byte[] quadro;
            p.OpCode = opCode;
            tamanho = p.GeraMensagem(mensagem, out quadro);
            return quadro;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ServidorEClienteTrocamMensagensPTOLNosDoisSentidos(bool criptografia)
        {
            int porta = PortaLivre();
            var server = new TCPServerAlnolor();
            var client = new TCPClientAlnolor();
            var ptolServidor = NovoProtocolo(criptografia);
            var ptolCliente = NovoProtocolo(criptografia);
            // Events are raised off the test thread; the blocking collections let the test wait
            // for them with a timeout.
            var noServidor = new BlockingCollection<DadosProntosPTOLEventArgs>();
            var noCliente = new BlockingCollection<DadosProntosPTOLEventArgs>();
            ptolServidor.OnMensagemPTOLValida += (s, e) => noServidor.Add(e);
            ptolCliente.OnMensagemPTOLValida += (s, e) => noCliente.Add(e);
            // The server passes the sender's address into TrataDados, and it comes back as
            // EnderecoRemetente on the event.
            server.OnChegadaDadosTCP += (s, e) => ptolServidor.TrataDados(e.Dado, e.EnderecoRemetente);
            client.OnChegadaDadosTCP += (s, e) => ptolCliente.TrataDados(e.Dado);
            try
            {
                server.Inicializa(porta);
                client.IP = "127.0.0.1";
                client.Porta = porta;
                Assert.True(client.Abre());

                // Binary payload with the frame markers inside: the length field carries it.
                byte[] pedido = new byte[] { 0x02, 0x31, 0x03, 0x00, 0x10, 0xFF, 0x41 };
                int n;
                byte[] q = Quadro(ptolCliente, "96", pedido, out n);
                Assert.True(client.Envia(q, n));

                DadosProntosPTOLEventArgs recebido;
                Assert.True(noServidor.TryTake(out recebido, 5000));
                Assert.Equal("96", recebido.Opcode);
                Assert.Equal(pedido, recebido.DadoPronto);
                // The client connected over loopback, so the server sees it as 127.0.0.1.
                Assert.Equal("127.0.0.1", recebido.EnderecoRemetente);

                byte[] resposta = Encoding.ASCII.GetBytes("LICENCA OK");
                q = Quadro(ptolServidor, "98", resposta, out n);
                // EnviaCliente picks the connected client by its IP string.
                Assert.Equal(Alnolor.Componentes.Enum.RetornoTCPServer.SucessoNoEnvio, server.EnviaCliente(q, n, "127.0.0.1"));

                Assert.True(noCliente.TryTake(out recebido, 5000));
                Assert.Equal("98", recebido.Opcode);
                Assert.Equal("LICENCA OK", recebido.ResultadoString);
            }
            finally
            {
                client.Fecha();
                server.Para();
                ptolServidor.PararTratamento();
                ptolCliente.PararTratamento();
            }
        }

        [Fact]
        public void MensagemCriptografadaNaoTrafegaEmClaro()
        {
            int n;
            byte[] q = Quadro(NovoProtocolo(true), "96", Encoding.ASCII.GetBytes("SEGREDO-DO-CLIENTE"), out n);
            // Only the n valid bytes are decoded, so leftover buffer bytes cannot affect the
            // check.
            Assert.DoesNotContain("SEGREDO", Encoding.ASCII.GetString(q, 0, n));
        }

        [Fact]
        public void QuadroCorrompidoGeraErroDeChecksumENaoEEntregue()
        {
            var ptol = NovoProtocolo(false);
            var validas = new BlockingCollection<DadosProntosPTOLEventArgs>();
            var erros = new BlockingCollection<ErroCheckSumEventArgs>();
            ptol.OnMensagemPTOLValida += (s, e) => validas.Add(e);
            ptol.OnErroCheckSum += (s, e) => erros.Add(e);
            var gerador = NovoProtocolo(false);
            int n;
            byte[] q = Quadro(gerador, "61", Encoding.ASCII.GetBytes("BALANCA 01"), out n);
            // Only the n valid bytes are copied, so the corrupted frame has the same length as the
            // good one.
            byte[] corrompido = new byte[n];
            Array.Copy(q, corrompido, n);
            // XOR 0x20 flips one bit in the fourth-to-last byte; the opcode still parses, so the
            // checksum error reports "61".
            corrompido[n - 4] ^= 0x20;
            try
            {
                ptol.TrataDados(corrompido);
                ErroCheckSumEventArgs erro;
                Assert.True(erros.TryTake(out erro, 5000));
                Assert.Equal("61", erro.Opcode);

                // The next good frame is still recognised, and only it is delivered.
                byte[] bom = new byte[n];
                // A fresh copy of the untouched frame, since q itself is not passed to TrataDados.
                Array.Copy(q, bom, n);
                ptol.TrataDados(bom);
                DadosProntosPTOLEventArgs valida;
                Assert.True(validas.TryTake(out valida, 5000));
                Assert.Equal("BALANCA 01", valida.ResultadoString);
                // A 300 ms wait with no second event shows the corrupted frame was never
                // delivered, not even late.
                Assert.False(validas.TryTake(out valida, 300));
            }
            finally
            {
                // Runs even when an assertion fails, so the parser does not keep running after the
                // test.
                ptol.PararTratamento();
            }
        }
    }
}
