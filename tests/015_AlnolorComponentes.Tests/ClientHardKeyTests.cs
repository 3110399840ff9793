/*
 * Runs ClientHardKey against a loopback TCPServerAlnolor whose PTOL parser passes each valid
 * request to Responde, which frames the replies with a PTOL of the same settings and key and sends
 * them back to the sender's address. The test opens the connection through the client's inner
 * client, asks for the system list, then for licences, and checks the parsed results. The server
 * and parser are stopped in finally, so a failed assertion does not leave the port bound or the
 * parser running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Alnolor.Componentes;
using Xunit;

namespace Alnolor.Componentes.Tests
{
    public class ClientHardKeyTests
    {
        // Answers like the licence server (004): same PTOL settings and key, list replies one
        // message per item (48 bytes, '1', '1' last or '6' more, control byte), licences in
        // 72-byte slots followed by '1' '1' control at 1440.
        static void Responde(TCPServerAlnolor server, DadosProntosPTOLEventArgs e)
        {
            // A new PTOL per reply takes the request's opcode, so each reply frame carries the
            // opcode the client sent.
            var ptol = new PTOL { NumBytesOpCode = 2, ComCriptografia = true, PossuiDadosBinarios = true, Chave = "<CHAVE_PROTOCOLO>", OpCode = e.Opcode };
            // The request payload's byte at index 49 is echoed as the last byte of every reply
            // message; a payload shorter than 50 bytes would throw here.
            byte controle = e.DadoPronto[49];
            var mensagens = new List<byte[]>();
            // Opcode "62" gets one list message per item; any other opcode gets the single licence
            // message.
            if (e.Opcode == "62")
            {
                string[] itens = { "MGV7;000001;10.0.0.5;13/12/2026 10:00:00;", "MGV7;000002;10.0.0.6;13/12/2026 10:01:00;" };
                // Each item is padded with '0' characters to 48 bytes, so each message is 51
                // bytes; with two items the first ends '1','6',control and the second ends
                // '1','1',control.
                for (int i = 0; i < itens.Length; i++)
                    mensagens.Add(Encoding.Default.GetBytes(itens[i].PadRight(48, '0')).Concat(new byte[] { 0x31, (byte)(i == itens.Length - 1 ? 0x31 : 0x36), controle }).ToArray());
            }
            else
            {
                // 1443 is 1440 slot bytes plus 3 control bytes; only the first 72-byte slot is
                // filled (count 5 at 0, "MGV7" at 1, "01" at 5, the id at 39) and the rest stays
                // zero.
                byte[] m = new byte[1443];
                m[0] = 5;
                Encoding.Default.GetBytes("MGV7").CopyTo(m, 1);
                Encoding.Default.GetBytes("01").CopyTo(m, 5);
                Encoding.Default.GetBytes("LIC_000123_X").CopyTo(m, 39);
                m[1440] = 0x31; m[1441] = 0x31; m[1442] = controle;
                mensagens.Add(m);
            }
            foreach (var m in mensagens)
            {
                byte[] quadro;
                // GeraMensagem returns the frame length, and only those n bytes of quadro are
                // sent.
                int n = ptol.GeraMensagem(m, out quadro);
                server.EnviaCliente(quadro, n, e.EnderecoRemetente);
            }
        }

        [Fact]
        public void ClienteLeListaDeSistemasELicencasDoServidorDeLicencas()
        {
            // Port 0 lets the OS choose a free port, which is released for the server to bind.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int porta = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            var server = new TCPServerAlnolor();
            var ptolServidor = new PTOL { NumBytesOpCode = 2, ComCriptografia = true, PossuiDadosBinarios = true, Chave = "<CHAVE_PROTOCOLO>" };
            ptolServidor.OnMensagemPTOLValida += (s, e) => Responde(server, e);
            server.OnChegadaDadosTCP += (s, e) => ptolServidor.TrataDados(e.Dado, e.EnderecoRemetente);
            server.Inicializa(porta);
            try
            {
                using (var client = new ClientHardKey())
                {
                    client.client.IP = "127.0.0.1";
                    client.client.Porta = porta;
                    // Abre must succeed before any request, since both requests go over this
                    // connection.
                    Assert.True(client.client.Abre());

                    Assert.True(client.PedeListaSistemas());
                    // Nulls are turned into spaces and trimmed; the '0' padding stays, which is
                    // why only the start of the item is compared.
                    var sistemas = client.ListaSistemas.Select(b => Metodos.ConvertByteListToString(b).Replace('\0', ' ').Trim()).ToList();
                    Assert.Equal(2, sistemas.Count);
                    Assert.StartsWith("MGV7;000002;10.0.0.6;", sistemas[1]);

                    Assert.True(client.PedeLicencasV2());
                    var licenca = client.RetornoLicencasServerHKV2.Licencas[0];
                    Assert.Equal(5, licenca.NumLicencas);
                    Assert.Equal("MGV7", Metodos.ConvertByteListToString(licenca.Software));
                    // The id field is followed by zero bytes of the slot, hence the Replace and
                    // Trim before comparing.
                    Assert.Equal("LIC_000123_X", Metodos.ConvertByteListToString(licenca.IdLicenca).Replace('\0', ' ').Trim());
                    client.client.Fecha();
                }
            }
            finally
            {
                server.Para();
                ptolServidor.PararTratamento();
            }
        }
    }
}
