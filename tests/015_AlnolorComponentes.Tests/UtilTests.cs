/*
 * Exercises the component library's helpers end to end: the logger's text-file fallback, reading a
 * file into bytes, a password-protected zip round trip, the UDP scan responder's probe and reply
 * across a restart, saving and reloading connection settings, and the database configuration form.
 * Tests that touch the disk work in a fresh folder from PastaTemp, so runs do not collide. The UDP
 * tests borrow a free loopback port by binding and releasing a socket before TScan starts on it.
 * The form test needs a reachable SQL Server, named by an environment variable when it is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.Componentes.Logger;
using Xunit;

namespace Alnolor.Componentes.Tests
{
    public class UtilTests
    {
        /// <summary>
        /// Each call creates a new folder under the system temp path, named with a GUID in "N"
        /// format (32 hex digits, no dashes), so every call gets its own empty directory; nothing
        /// here deletes it afterwards.
        /// </summary>
        static string PastaTemp()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "alnc_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            return pasta;
        }

        [Fact]
        public void GeraLogGravaArquivoTextoQuandoBancoInacessivel()
        {
            string arquivo = Path.Combine(PastaTemp(), "DEBUG.DBG");
            // The logger's settings are static, so they are all set before GeraLog and stay in
            // effect for the rest of the test process.
            Logger.Logger.ArquivoLog = arquivo;
            Logger.Logger.GravaNoBD = true;
            Logger.Logger.GravaApenasNoArqTxt = false;
            Logger.Logger.TentaSalvarNoEventViewer = false;
            // The two-second Connect Timeout keeps the database attempt short; the test then
            // expects the message to have reached the text file.
            Logger.Logger.StringConexao = "Data Source=127.0.0.1,1;Initial Catalog=MIT;User ID=sa;Password=x;Connect Timeout=2";

            // The third argument is expected back in the file as the "Periférico: 7" line checked
            // below.
            Logger.Logger.GeraLog("falha ao abrir a porta 4000", CategoriaLogAplicacao.Erro, 7, "REF1", null);

            string texto = File.ReadAllText(arquivo);
            Assert.Contains("falha ao abrir a porta 4000", texto);
            // The category is written to the file as its numeric enum value, so the assertion
            // casts it to int.
            Assert.Contains("Categoria " + (int)CategoriaLogAplicacao.ERRO, texto);
            Assert.Contains("Periférico: 7", texto);
        }

        [Fact]
        public void ArquivoParaByteDeArquivoInexistenteDevolveVazio()
        {
            var arquivo = new FileInfo(Path.Combine(PastaTemp(), "nao_existe.bin"));
            // For a missing file ArquivoParaByte is expected to return an empty array rather than
            // throw.
            Assert.Empty(Alnolor.Componentes.Utils.ArquivoUtils.ArquivoParaByte(arquivo));
        }

        [Fact]
        public void ZipUtilCompactaEDescompactaPasta()
        {
            // The source tree has a subfolder and a binary file holding a zero byte and 255, so
            // the round trip covers nested paths and raw bytes, not just text.
            string origem = Path.Combine(PastaTemp(), "midias");
            Directory.CreateDirectory(Path.Combine(origem, "sub"));
            File.WriteAllText(Path.Combine(origem, "a.txt"), "conteudo A");
            File.WriteAllBytes(Path.Combine(origem, "sub", "b.bin"), new byte[] { 1, 2, 3, 0, 255 });
            // The zip and the destination sit in temp folders separate from the source, so
            // extraction cannot overwrite the originals.
            string zip = Path.Combine(PastaTemp(), "midias.zip");
            string destino = PastaTemp();

            ZipUtil.ZipFiles(origem, zip, "senha");
            ZipUtil.UnZipFiles(zip, destino, "senha", false, true, true);

            // Extraction recreates the source folder's own name ("midias") under the destination,
            // so the expected paths include it.
            Assert.Equal("conteudo A", File.ReadAllText(Path.Combine(destino, "midias", "a.txt")));
            Assert.Equal(new byte[] { 1, 2, 3, 0, 255 }, File.ReadAllBytes(Path.Combine(destino, "midias", "sub", "b.bin")));
        }

        [Fact]
        public void TScanRespondeSondagemUDP()
        {
            // Binding to port 0 lets the OS pick a free port; the socket is disposed at once so
            // TScan can bind that port itself.
            int porta;
            using (var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                porta = ((IPEndPoint)u.Client.LocalEndPoint).Port;
            var scan = new TScan();
            scan.Aplicacao = "MIT PLAYER";
            scan.Versao = "1.3.21";
            scan.Start(porta);
            try
            {
                using (var cliente = new UdpClient())
                {
                    // Receive blocks for at most five seconds; a timeout throws SocketException,
                    // which is swallowed so the probe is resent, up to ten tries, because UDP may
                    // drop a datagram or the responder may not be ready for the first one.
                    cliente.Client.ReceiveTimeout = 5000;
                    byte[] sonda = Encoding.ASCII.GetBytes("?XERIF?TSCAN");
                    var origem = new IPEndPoint(IPAddress.Any, 0);
                    byte[] resposta = null;
                    for (int i = 0; i < 10 && resposta == null; i++)
                    {
                        cliente.Send(sonda, sonda.Length, new IPEndPoint(IPAddress.Loopback, porta));
                        try { resposta = cliente.Receive(ref origem); }
                        catch (SocketException) { }
                    }
                    Assert.NotNull(resposta);
                    string texto = Encoding.ASCII.GetString(resposta);
                    // The reply starts with the probe's second token and ends with Aplicacao and
                    // Versao joined with no separator.
                    Assert.StartsWith("?TSCAN", texto);
                    Assert.EndsWith("MIT PLAYER1.3.21", texto);
                }
            }
            finally
            {
                // Stopping in finally runs even when an assertion fails, so the responder does not
                // stay active after the test.
                scan.Stop();
            }
        }

        [Fact]
        public void TScanVoltaAResponderDepoisDeParadoEIniciadoDeNovo()
        {
            int porta;
            using (var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                porta = ((IPEndPoint)u.Client.LocalEndPoint).Port;
            // Returns the first reply, or null after ten attempts of up to one second each.
            byte[] Sonda()
            {
                using (var cliente = new UdpClient())
                {
                    cliente.Client.ReceiveTimeout = 1000;
                    byte[] sonda = Encoding.ASCII.GetBytes("?XERIF?TSCAN");
                    var origem = new IPEndPoint(IPAddress.Any, 0);
                    for (int i = 0; i < 10; i++)
                    {
                        cliente.Send(sonda, sonda.Length, new IPEndPoint(IPAddress.Loopback, porta));
                        try { return cliente.Receive(ref origem); }
                        catch (SocketException) { }
                    }
                    return null;
                }
            }
            var scan = new TScan();
            scan.Aplicacao = "MIT PLAYER";
            scan.Versao = "1.3.21";
            scan.Start(porta);
            try
            {
                Assert.NotNull(Sonda());
                // Stopping and starting again on the same port must bring back replies, so Stop
                // has to release the port.
                scan.Stop();
                scan.Start(porta);
                Assert.NotNull(Sonda());
            }
            finally
            {
                scan.Stop();
            }
        }

        [Fact]
        public void CheckBancoGravaERecarregaConfiguracaoDeConexao()
        {
            string configuracao;
            using (var info = new InfoBanco())
            {
                // InicializaSemBdSql sets up the settings from a connection string alone;
                // SalvaAsString(true) serializes them, and the saved text must not contain the
                // password in plain form.
                info.InicializaSemBdSql("Data Source=127.0.0.1,1433;Initial Catalog=MIT_7_0012;User ID=mit;Password=s3nh@");
                configuracao = info.SalvaAsString(true);
            }
            Assert.DoesNotContain("s3nh@", configuracao);

            using (var check = new CheckBanco())
            {
                // The full string, password included, must come back from the saved text, so the
                // password is stored in a form that is not plain yet can be restored.
                string conexao = check.CarregaStringViaConfiguracao(configuracao);
                var sb = new System.Data.SqlClient.SqlConnectionStringBuilder(conexao);
                Assert.Equal("127.0.0.1,1433", sb.DataSource);
                Assert.Equal("MIT_7_0012", sb.InitialCatalog);
                Assert.Equal("mit", sb.UserID);
                Assert.Equal("s3nh@", sb.Password);

                CheckBanco.TipoConexaoEnum tipo;
                string viaStream;
                // InfoConexao parses the same text and must report SqlServer and the exact string
                // that CarregaStringViaConfiguracao produced.
                check.InfoConexao(configuracao, out tipo, out viaStream);
                Assert.Equal(CheckBanco.TipoConexaoEnum.SqlServer, tipo);
                Assert.Equal(conexao, viaStream);
            }
        }

        /// <summary>O formulário como a tela de lojas o mostra: servidor do stand-in, login, e a caixa da base entrada como o clique a entra</summary>
        static frConfiguracaoBanco FormDoBanco(string pasta, string script)
        {
            var fr = new frConfiguracaoBanco();
            fr.LocalArquivosConfiguracao = pasta;
            fr.ArquivoNovoBanco = script;
            fr.Show();
            // MIT_SQL_SERVER overrides the server when it is set.
            fr.cbServidor.Text = Environment.GetEnvironmentVariable("MIT_SQL_SERVER") ?? "127.0.0.1,1433";
            fr.rbSqlServer.Checked = true;
            fr.txtLogin.Text = "sa";
            fr.txtSenha.Text = "mit";
            // Focus is given to the base box so that it behaves as it does when the user enters
            // it.
            fr.ActiveControl = fr.cbBase;
            return fr;
        }

        [Fact]
        public void CaixaDaBaseListaAoSerEntradaENovaBaseCriadaPeloOK()
        {
            string pasta = PastaTemp(), script = Path.Combine(pasta, "NOVA.sql");
            File.WriteAllText(script, "CREATE DATABASE [Nome_Base]");
            // An eight-hex-digit random suffix gives each run its own database name, so reruns
            // against the same server do not collide.
            string banco = "ALNC_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var fr = FormDoBanco(pasta, script))
            {
                // a lista já está cheia quando o clique a abre
                Assert.Equal(fr.InstrucaoNovaBase, fr.cbBase.Items.Cast<string>().FirstOrDefault());
                // Choosing the first item, the new-database instruction, together with
                // SugestaoBancoDeDados makes the OK click create a database with that name.
                fr.cbBase.SelectedIndex = 0;
                fr.SugestaoBancoDeDados = banco;
                fr.btnOK.PerformClick();
                Assert.Equal(DialogResult.OK, fr.DialogResult);
            }
            using (var info = new InfoBanco())
            {
                // Inicializa reads the configuration the form saved in LocalArquivosConfiguracao,
                // which proves that OK stored the new catalog.
                info.Inicializa(pasta);
                Assert.Equal(banco, new System.Data.SqlClient.SqlConnectionStringBuilder(info.ConexaoConfigurada()).InitialCatalog);
            }
            // a segunda loja acha a base criada na lista do servidor
            using (var fr = FormDoBanco(pasta, script))
                Assert.Contains(banco, fr.cbBase.Items.Cast<string>());
        }
    }
}
