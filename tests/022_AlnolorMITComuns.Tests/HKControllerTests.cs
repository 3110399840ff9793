/*
 * Runs a loopback TCP server on port 4000 that answers each use request with a refusal, then asks
 * HKController to refresh. The test expects no license, no key connected and serialized data
 * starting with "0|". If the port is already taken, the listener does not start and the refusal
 * comes from whatever server holds the port.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns.Enumerates;
using Xunit;

namespace Alnolor.MIT.Comuns.Tests
{
    public class HKControllerTests
    {
        /// <summary>
        /// Servidor de licenças que responde a todo pedido de uso (opcode 96) com "não concedido".
        /// Sem configuração de loja, o HKController procura o servidor em 127.0.0.1:4000; se a
        /// porta já estiver ocupada (o LMPService de teste, que também recusa), a resposta é a dele.
        /// </summary>
        private sealed class ServidorQueRecusa : IDisposable
        {
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 4000);
            private readonly Thread thread;

            public ServidorQueRecusa()
            {
                // When the port is busy the constructor returns early, so no thread is started and
                // thread stays null.
                try { listener.Start(); }
                catch (SocketException) { return; }
                // A background thread does not keep the test process alive if a client never
                // connects.
                thread = new Thread(Atende) { IsBackground = true };
                thread.Start();
            }

            private void Atende()
            {
                // Serves a single client. Any error, including the one AcceptTcpClient throws when
                // Dispose stops the listener, ends the thread quietly.
                try
                {
                    using (TcpClient cliente = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = cliente.GetStream();
                        PTOL ptol = new PTOL { NumBytesOpCode = 2, ComCriptografia = true, Chave = "<CHAVE_PROTOCOLO>" };
                        ptol.OnMensagemPTOLValida += (s, e) =>
                        {
                            // Requests other than 96 get no answer.
                            if (e.Opcode != "96")
                                return;
                            // índice, conexão, retorno '0' (não concedido), tipo '0', controle do pedido
                            byte[] resposta = { e.DadoPronto[0], e.DadoPronto[1], e.DadoPronto[2], e.DadoPronto[3],
                                                (byte)'0', (byte)'0', e.DadoPronto[49] };
                            // The answer goes out under opcode 98, framed with the same encryption
                            // settings as the input.
                            PTOL saida = new PTOL { NumBytesOpCode = 2, ComCriptografia = true, Chave = "<CHAVE_PROTOCOLO>", OpCode = "98" };
                            byte[] quadro;
                            // GeraMensagem returns the frame length, and only that many bytes are
                            // written.
                            int tamanho = saida.GeraMensagem(resposta, out quadro);
                            stream.Write(quadro, 0, tamanho);
                        };
                        byte[] buffer = new byte[1024];
                        int lidos;
                        // Read returns 0 when the client closes, which ends the loop. Each chunk
                        // is copied into an array of its exact length before parsing.
                        while ((lidos = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            byte[] dados = new byte[lidos];
                            Array.Copy(buffer, dados, lidos);
                            ptol.TrataDados(dados, "127.0.0.1");
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            public void Dispose()
            {
                // Stopping the listener also makes a pending AcceptTcpClient fail, which ends the
                // serving thread.
                listener.Stop();
            }
        }

        [Fact]
        public void SemLicencaConcedidaPeloServidorInformaNenhumaLicenca()
        {
            using (new ServidorQueRecusa())
            {
                bool encontrada = HKController.Instancia.Refresh();
                DadosHK dados = HKController.Instancia.ObtemDadosHK();

                Assert.False(encontrada);
                Assert.Equal(EnumHardkey.NenhumaConectada, dados.HardkeyInserida);
                Assert.Equal(0, dados.NumeroLicencasMITPlayerLight);
                Assert.False(dados.HKValidadoPeloWS);
                // The serialized data starts with "0|".
                Assert.StartsWith("0|", HKController.SerializaDadosHK());
            }
        }
    }
}
