/*
 * Exercises the MIT Player's controller, forms and servers directly, mostly by reflection into
 * non-public members through Chama, feeding them files written into the shared Data folder.
 * MitController.Instancia, ConfiguracaoController.Instancia and SinoticoController.Instancia are
 * singletons shared by every test, so each test resets the flags, files, lists and event handlers
 * it touched, usually in a finally block. Covered paths: the programming swap, item sorting, the
 * ticket queue, FTP uploads gated by the manager IP, a PTOL exchange with a fake manager socket,
 * the synoptic TCP port, the configuration form, price-table images, zone layout and model
 * changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Player;
using Alnolor.MIT.Player.VO;
using Assemblies.Ftp;
using Xunit;

namespace AlnolorMITPlayer.Tests
{
    // The hardkey check (MitController.ValidaHardkey in the monitor thread) is not passed here: the
    // tests call the player's code that runs after it. Data files go to the player's Data folder.
    [Collection("MitPlayer")]
    public class MitPlayerTests
    {
        /// <summary>
        /// The common data area plus "Data"; the player reads and writes its LST, DAT, NOT, TAB and
        /// CONF files here.
        /// </summary>
        private static readonly string Dados = Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), "Data");

        public MitPlayerTests()
        {
            // xUnit builds a new instance per test, so this runs before each one; it does nothing
            // when the folder exists.
            Directory.CreateDirectory(Dados);
        }

        /// <summary>
        /// A Type argument means a static call with a null target; any other object is searched by
        /// its runtime type. GetMethod by name alone throws on overloads and returns null for a
        /// missing name. Exceptions from the invoked method arrive wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static object Chama(object alvo, string metodo, params object[] argumentos)
        {
            Type tipo = alvo as Type ?? alvo.GetType();
            MethodInfo m = tipo.GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);
            return m.Invoke(alvo is Type ? null : alvo, argumentos);
        }

        [Fact]
        public void ProgramacaoRecebidaTrocaLstPorDat()
        {
            // LST stands for the newly received list and DAT for the one in use.
            File.WriteAllText(Path.Combine(Dados, "PROGRAMACAO.LST"), "nova");
            File.WriteAllText(Path.Combine(Dados, "PROGRAMACAO.DAT"), "antiga");

            // The first call moves LST over DAT and reports true. The second finds no LST and
            // reports false.
            Assert.True((bool)Chama(typeof(MitController), "VerificaNovaListaProgramacao"));
            Assert.False(File.Exists(Path.Combine(Dados, "PROGRAMACAO.LST")));
            Assert.Equal("nova", File.ReadAllText(Path.Combine(Dados, "PROGRAMACAO.DAT")));
            Assert.False((bool)Chama(typeof(MitController), "VerificaNovaListaProgramacao"));
            File.Delete(Path.Combine(Dados, "PROGRAMACAO.DAT"));
        }

        [Fact]
        public void OrdenacaoPorPrecoUsaPrecoVigenteDoTipoDeTabela()
        {
            // Backoffice promotion: the 1-column tables show the normal price, the 2-column ones the promotion price.
            Func<List<ItemInfo>> itens = () => new List<ItemInfo>
            {
                new ItemInfo { Codigo = "1", Descricao = "A", Preco = 5m, Promocao = true, PrecoPromocao = 3m, PromocaoRetaguarda = true },
                new ItemInfo { Codigo = "2", Descricao = "B", Preco = 4m },
            };
            // Two separate copies, because the sort reorders the list it is given.
            List<ItemInfo> umaColuna = itens(), duasColunas = itens();
            // Criterion 2 sorts by price, and the last argument is the column count, which decides
            // the price that counts. In one column, A sorts at 5, after B at 4. In two columns, A
            // sorts at its promotion price 3, ahead of B.
            Chama(MitController.Instancia, "RealizaOrdenacaoItens", 2, umaColuna, 1);
            Chama(MitController.Instancia, "RealizaOrdenacaoItens", 2, duasColunas, 2);

            Assert.Equal(new[] { "B", "A" }, umaColuna.ConvertAll(i => i.Descricao));
            Assert.Equal(5d, umaColuna[1].PrecoOrdenacao);
            Assert.Equal(new[] { "A", "B" }, duasColunas.ConvertAll(i => i.Descricao));
            Assert.Equal(3d, duasColunas[0].PrecoOrdenacao);
        }

        [Fact]
        public void OrdenacaoPorCodigoDescricaoEOrdem()
        {
            var itens = new List<ItemInfo>
            {
                new ItemInfo { Codigo = "2", Descricao = "A", OrdemParaOrdenacao = 10 },
                new ItemInfo { Codigo = "1", Descricao = "C", OrdemParaOrdenacao = 2 },
                new ItemInfo { Codigo = "3", Descricao = "B", OrdemParaOrdenacao = 1 },
            };
            // Criteria 0, 1 and 3 order by code, by description and by OrdemParaOrdenacao; the
            // orders 1, 2, 10 give B, C, A.
            Chama(MitController.Instancia, "RealizaOrdenacaoItens", 0, itens, 1);
            Assert.Equal(new[] { "1", "2", "3" }, itens.ConvertAll(i => i.Codigo));
            Chama(MitController.Instancia, "RealizaOrdenacaoItens", 1, itens, 1);
            Assert.Equal(new[] { "A", "B", "C" }, itens.ConvertAll(i => i.Descricao));
            Chama(MitController.Instancia, "RealizaOrdenacaoItens", 3, itens, 1);
            Assert.Equal(new[] { "B", "C", "A" }, itens.ConvertAll(i => i.Descricao));
        }

        [Fact]
        public void SenhasRecebidasSaoExibidasNaOrdemDeChegada()
        {
            MitController mit = MitController.Instancia;
            // The department field is fixed-width, so it is padded to 50 characters.
            string depto = "PADARIA".PadRight(50);
            // The asserts below tie "03" to scale 3, "0012" to number 12, "05" to a 5000 ms
            // display time and "3" to three digits.
            Chama(mit, "TrataRecebimentoDeSenha", "03" + "0012" + "BAL 03 " + depto + "S" + "N" + "05" + "3" + "S");
            Chama(mit, "TrataRecebimentoDeSenha", "04" + "0013" + "BAL 04 " + depto + "N" + "S" + "02" + "4" + "N");
            // Attached after both tickets are queued, so only the displays themselves are counted.
            int avisos = 0;
            EventHandler aviso = (s, e) => avisos++;
            mit.OnNovaSenhaDisplay += aviso;
            try
            {
                // Both flags must be set for VerificaProximaSenha to show the next ticket. The
                // number stays at 12 after the next call, which shows that displaying a ticket
                // uses up PodeChamarProximaSenha.
                mit.PopUpSenhaAtivo = true;
                mit.PodeChamarProximaSenha = true;
                Chama(mit, "VerificaProximaSenha");
                Assert.Equal(12, mit.SenhaDisplay);
                Assert.Equal(3, mit.BalancaDisplay);
                Assert.Equal(5000, mit.TempoExibirSenha);
                Assert.Equal(3, mit.QtdDigitosSenha);

                // The next number waits until the current one has been shown.
                Chama(mit, "VerificaProximaSenha");
                Assert.Equal(12, mit.SenhaDisplay);
                mit.PodeChamarProximaSenha = true;
                Chama(mit, "VerificaProximaSenha");
                Assert.Equal(13, mit.SenhaDisplay);
                Assert.Equal(4, mit.BalancaDisplay);
                // Two tickets displayed, two events.
                Assert.Equal(2, avisos);
            }
            finally
            {
                // Detach and turn the popup off so later ticket tests start from the same
                // singleton state.
                mit.OnNovaSenhaDisplay -= aviso;
                mit.PopUpSenhaAtivo = false;
            }
        }

        [Fact]
        public void FtpAceitaArquivoSomenteDoManagerAutorizado()
        {
            ConfiguracaoMITTO configuracao = ConfiguracaoController.Instancia.ConfiguracaoMIT;
            // Must equal the password that Envia sends in its credentials.
            configuracao.Senha = "senha-teste";
            // With validation on, the FTP server takes uploads only from IPServidorMITManager;
            // this test connects from 127.0.0.1.
            configuracao.ValidaIPdoMITManager = true;
            configuracao.IPServidorMITManager = "127.0.0.1";
            // Fixed port 2121, the same one Envia targets.
            FtpServer.Porta = 2121;
            Chama(MitController.Instancia, "IniciaFTPServer");

            Envia("MIDIAS.LST", "lista");
            Assert.Equal("lista", File.ReadAllText(Path.Combine(Dados, "MIDIAS.LST")));
            File.Delete(Path.Combine(Dados, "MIDIAS.LST"));

            // Changed on the already running server, so the next upload from loopback must be
            // refused with a WebException and leave no file behind.
            configuracao.IPServidorMITManager = "10.1.2.3";
            Assert.ThrowsAny<WebException>(() => Envia("NOTICIAS.NOT", "recusado"));
            Assert.False(File.Exists(Path.Combine(Dados, "NOTICIAS.NOT")));
        }

        private static void Envia(string arquivo, string conteudo)
        {
            // Passive-mode upload with a 5 s timeout. GetResponse completes the transfer and
            // throws WebException on an FTP error reply.
            var requisicao = (FtpWebRequest)WebRequest.Create("ftp://127.0.0.1:2121/" + arquivo);
            requisicao.Method = WebRequestMethods.Ftp.UploadFile;
            requisicao.Credentials = new NetworkCredential("alnolor", "senha-teste");
            requisicao.UsePassive = true;
            requisicao.Timeout = 5000;
            byte[] bytes = Encoding.ASCII.GetBytes(conteudo);
            using (Stream s = requisicao.GetRequestStream())
                s.Write(bytes, 0, bytes.Length);
            requisicao.GetResponse().Close();
        }

        [Fact]
        public void TecladoPedeSenhaAoManagerESenhaDoManagerEntraNaFila()
        {
            // Fake manager on a free loopback port; the config file below points the player at it.
            var manager = new TcpListener(IPAddress.Loopback, 0);
            manager.Start();
            int porta = ((IPEndPoint)manager.LocalEndpoint).Port;
            // IP, port and encryption key the player uses to reach the manager; the key matches
            // the PTOL decoder below.
            File.WriteAllText(Path.Combine(Dados, "CFG_COM_MIT_MAN.DAT"),
                "<NewDataSet><CFG><IP>127.0.0.1</IP><PORTA>" + porta + "</PORTA><CHAVE_CRIPTO>12345678</CHAVE_CRIPTO>" +
                "<STS_DATA>2026-01-01T00:00:00</STS_DATA><UTILIZA_ICMP>false</UTILIZA_ICMP></CFG></NewDataSet>");
            ConfiguracaoController.Instancia.ConfiguracaoMIT.ValidaIPdoMITManager = false;
            // Same key and framing as the player, so this object can decode the player's frames
            // and encode the reply.
            var ptol = new PTOL { ComCriptografia = true, NumBytesOpCode = 2, PossuiDadosBinarios = true, Chave = "12345678" };
            var recebidas = new List<DadosProntosPTOLEventArgs>();
            ptol.OnMensagemPTOLValida += (s, e) => recebidas.Add(e);
            try
            {
                // Keypad: number 12 typed on device 3, then Return.
                MitController.Instancia.ObtemSenhaInicial(12, 3);
                using (Socket player = manager.AcceptSocket())
                {
                    player.ReceiveTimeout = 5000;
                    byte[] buffer = new byte[1024];
                    // Each chunk read goes to the decoder, then up to 2 s is allowed for a valid
                    // message event. Receive throws after 5 s of silence, which fails the test
                    // instead of hanging it.
                    while (recebidas.Count == 0)
                    {
                        int lidos = player.Receive(buffer);
                        byte[] dado = new byte[lidos];
                        Array.Copy(buffer, dado, lidos);
                        ptol.TrataDados(dado, "127.0.0.1");
                        for (int i = 0; i < 20 && recebidas.Count == 0; i++)
                            System.Threading.Thread.Sleep(100);
                    }
                    Assert.Equal("01", recebidas[0].Opcode);
                    // The payload is device 3 followed by number 12 padded to four digits.
                    Assert.Equal("030012", Encoding.ASCII.GetString(recebidas[0].DadoPronto, 0, recebidas[0].QtdBytes));

                    // The manager answers with the number to call: it is queued and shown.
                    ptol.OpCode = "01";
                    byte[] quadro;
                    int tamanho = ptol.GeraMensagem(Encoding.ASCII.GetBytes("05" + "0042" + "BAL 05 " + "ACOUGUE".PadRight(50) + "SS0541"), out quadro);
                    player.Send(quadro, tamanho, SocketFlags.None);
                    // Reads the private queue directly and waits up to 5 s. The message is then
                    // handled by hand through TrataOpcodeRecebido, and the queue is emptied for
                    // later tests.
                    var fila = (List<DadosProntosPTOLEventArgs>)typeof(MitController).GetField("FilaMsgRecebidas", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(MitController.Instancia);
                    for (int i = 0; i < 50 && fila.Count == 0; i++)
                        System.Threading.Thread.Sleep(100);
                    Assert.Single(fila);
                    Chama(MitController.Instancia, "TrataOpcodeRecebido", fila[0]);
                    fila.Clear();
                }
                // Displays the ticket that TrataOpcodeRecebido queued.
                MitController.Instancia.PopUpSenhaAtivo = true;
                MitController.Instancia.PodeChamarProximaSenha = true;
                Chama(MitController.Instancia, "VerificaProximaSenha");
                Assert.Equal(42, MitController.Instancia.SenhaDisplay);
                Assert.Equal(5, MitController.Instancia.BalancaDisplay);
            }
            finally
            {
                MitController.Instancia.PopUpSenhaAtivo = false;
                manager.Stop();
                // Removes the manager config so other tests do not try to connect to a closed
                // port.
                File.Delete(Path.Combine(Dados, "CFG_COM_MIT_MAN.DAT"));
            }
        }

        [Fact]
        public void SenhaSemUltimoCampoNaoParaAFilaDeMensagens()
        {
            MitController mit = MitController.Instancia;
            ConfiguracaoController.Instancia.ConfiguracaoMIT.ValidaIPdoMITManager = false;
            // Private queue and loop flag; the test fills the first and drives the second.
            var fila = (List<DadosProntosPTOLEventArgs>)typeof(MitController).GetField("FilaMsgRecebidas", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mit);
            FieldInfo ativa = typeof(MitController).GetField("threadProcessaMensagensRecebidas", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<string, DadosProntosPTOLEventArgs> senha = dado => new DadosProntosPTOLEventArgs
                { Opcode = "01", DadoPronto = Encoding.ASCII.GetBytes(dado), QtdBytes = dado.Length, EnderecoRemetente = "127.0.0.1" };
            // A ticket without its last field (show origin), then a whole one.
            fila.Add(senha("05" + "0042" + "BAL 05 " + "ACOUGUE".PadRight(50) + "SS054"));
            fila.Add(senha("06" + "0043" + "BAL 06 " + "ACOUGUE".PadRight(50) + "SS0541"));
            // The set flag keeps ProcessaMsgsRecebidas looping on this thread. The helper thread
            // clears it 200 ms after the queue empties, or after 5 s, which ends the call.
            ativa.SetValue(mit, true);
            var parada = new System.Threading.Thread(() =>
            {
                for (int i = 0; i < 50 && fila.Count > 0; i++)
                    System.Threading.Thread.Sleep(100);
                System.Threading.Thread.Sleep(200);
                ativa.SetValue(mit, false);
            });
            parada.Start();
            try
            {
                // Returns only once the helper clears the flag. The short ticket must not stop the
                // loop, so number 43 from the complete ticket is then shown.
                Chama(mit, "ProcessaMsgsRecebidas");
                mit.PopUpSenhaAtivo = true;
                mit.PodeChamarProximaSenha = true;
                Chama(mit, "VerificaProximaSenha");
                Assert.Equal(43, mit.SenhaDisplay);
            }
            finally
            {
                // Joined first so the flag is already false before the queue is cleared.
                parada.Join();
                fila.Clear();
                mit.PopUpSenhaAtivo = false;
            }
        }

        [Fact]
        public void SinoticoNaPorta10000EnviaSaudacaoEMensagens()
        {
            // Lines queued by other tests are dropped, so the greeting comes first.
            while (SinoticoController.Instancia.RetiraDaFila().Length > 0) { }
            // Starts the synoptic server; the test connects to it on port 10000.
            SinoticoController.Instancia.Inicializa();
            try
            {
                using (var cliente = new TcpClient("127.0.0.1", 10000))
                using (var leitor = new StreamReader(cliente.GetStream(), Encoding.GetEncoding("ISO-8859-1")))
                {
                    // A 5 s read timeout makes a missing line fail rather than hang.
                    cliente.ReceiveTimeout = 5000;
                    Assert.StartsWith("Bem-vindo cliente", leitor.ReadLine());
                    SinoticoController.Instancia.AdicionaNaFila("Monitorando novos arquivos");
                    // The asserts check only the text after " - ", not the prefix the server adds.
                    Assert.EndsWith(" - Monitorando novos arquivos", leitor.ReadLine());
                }
            }
            finally
            {
                // Stops the server so port 10000 is free for later runs.
                SinoticoController.Instancia.Encerra();
            }
        }

        [Fact]
        public void TelaDeConfiguracaoSalvaERelêOsValores()
        {
            // Fills two private controls, clicks Save, and expects the form to be closed or
            // hidden.
            using (var tela = new frCfgMITPlayer())
            {
                tela.Show();
                Func<string, object> campo = nome => typeof(frCfgMITPlayer).GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tela);
                ((TextBox)campo("txtIPServidorMITManager")).Text = "127.0.0.1";
                ((CheckBox)campo("chkValidaIPdoMITManager")).Checked = true;
                ((Button)campo("btSalvar")).PerformClick();
                Assert.True(tela.IsDisposed || !tela.Visible);
            }

            // A fresh controller through its non-public constructor reloads the stored settings,
            // so the values must have been saved, not just kept in memory.
            var relida = (ConfiguracaoController)Activator.CreateInstance(typeof(ConfiguracaoController), true);
            Assert.Equal("127.0.0.1", relida.ConfiguracaoMIT.IPServidorMITManager);
            Assert.True(relida.ConfiguracaoMIT.ValidaIPdoMITManager);
            // Turns validation back off on the shared singleton so later FTP and PTOL tests are
            // not refused.
            ConfiguracaoController.Instancia.ConfiguracaoMIT.ValidaIPdoMITManager = false;
        }

        [Theory]
        [InlineData("jpg")]
        [InlineData("png")]
        public void TabelaDePrecoGeraImagemJpeg(string extensaoFundo)
        {
            // A blank 1280x720 background, saved in the format named by the theory case.
            using (var fundo = new System.Drawing.Bitmap(1280, 720))
                fundo.Save(Path.Combine(Dados, "FUNDO_TABELA." + extensaoFundo),
                    extensaoFundo == "png" ? System.Drawing.Imaging.ImageFormat.Png : System.Drawing.Imaging.ImageFormat.Jpeg);
            // Table code 7, one column, ten lines, with the background file named above.
            File.WriteAllText(Path.Combine(Dados, "CONF_TABELA.CONF"),
                "<NewDataSet><T><CODIGO>7</CODIGO><DESCRICAO>Padaria</DESCRICAO><IMAGEM_FUNDO>FUNDO_TABELA." + extensaoFundo + "</IMAGEM_FUNDO>" +
                "<NUMERO_COLUNAS>1</NUMERO_COLUNAS><ORDENACAO>1</ORDENACAO><DESTACA_PROMOCAO>true</DESTACA_PROMOCAO><COR_DESTAQUE>-65536</COR_DESTAQUE>" +
                "<COR_PADRAO>-1</COR_PADRAO><EXIBE_PRECO_PROMOCIONAL>false</EXIBE_PRECO_PROMOCIONAL><NUMERO_LINHAS>10</NUMERO_LINHAS></T></NewDataSet>");
            // {0} fills sequence, item code and order; {1} the description; {2} the price with a
            // comma decimal.
            string item = "<I><CODIGO_TABELA>7</CODIGO_TABELA><SEQUENCIAL>{0}</SEQUENCIAL><DATA>01/12/2026</DATA><CODIGO_ITEM>{0}</CODIGO_ITEM>" +
                "<DESCRICAO>{1}</DESCRICAO><PRECO>{2}</PRECO><PROMOCAO>false</PROMOCAO><PRECO_PROMOCAO>0</PRECO_PROMOCAO><SEQUENCIAL_DEPARTAMENTO>1</SEQUENCIAL_DEPARTAMENTO>" +
                "<CODIGO_DEPARTAMENTO>1</CODIGO_DEPARTAMENTO><DESCRICAO_DEPARTAMENTO>PADARIA</DESCRICAO_DEPARTAMENTO><ORDEM>{0}</ORDEM>" +
                "<ITEM_PROMOCAO_RETAGUARDA>false</ITEM_PROMOCAO_RETAGUARDA></I>";
            // Two items, fewer than the ten lines, so one page.
            File.WriteAllText(Path.Combine(Dados, "ITENS_TABELA.TAB"),
                "<NewDataSet>" + string.Format(item, 1, "PAO FRANCES", "12,90") + string.Format(item, 2, "BOLO", "25,00") + "</NewDataSet>");

            MitController mit = MitController.Instancia;
            // Loads the configuration and then the items into the private static tabelaPreco list.
            // GeraImagensTabela takes the first table and the CaminhoDados folder, and returns the
            // names of the files it wrote.
            Chama(mit, "RecarregaConfiguracaoTabela");
            Chama(mit, "RecarregaItensTabela");
            var tabelas = (List<TabelaPrecoInfo>)typeof(MitController).GetField("tabelaPreco", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string pasta = (string)typeof(MitController).GetProperty("CaminhoDados", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var imagens = (List<string>)Chama(mit, "GeraImagensTabela", tabelas[0], pasta);

            // One page gives one file. Whatever the background format, it must start with FF D8,
            // the JPEG start-of-image marker.
            string imagem = Assert.Single(imagens);
            Assert.StartsWith("tabelaPreco_T000008_P01_", imagem);
            byte[] jpeg = File.ReadAllBytes(Path.Combine(Dados, imagem));
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { jpeg[0], jpeg[1] });
            File.Delete(Path.Combine(Dados, imagem));
        }

        [Fact]
        public void TabelaDeNomeCurtoNaTelaNaoParaAZona()
        {
            // The folder holds a generated table file while the zone's last media is the short
            // name TABELA.JPG. The test passes if PlayTabelaAtualizada returns without throwing.
            string gerada = Path.Combine(Dados, "tabelaPreco_T000008_P01_20261201.JPG");
            File.WriteAllBytes(gerada, new byte[] { 0xFF, 0xD8 });
            try
            {
                using (var zona = new Player())
                {
                    typeof(Player).GetField("ultimaMidiaTocada", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(zona,
                        new MidiaInfo { TipoConteudo = Alnolor.MIT.Player.Enumerates.TipoConteudo.TabelaPreco, Midia = Path.Combine(Dados, "TABELA.JPG") });
                    Chama(zona, "PlayTabelaAtualizada");
                }
            }
            finally
            {
                File.Delete(gerada);
            }
        }

        [Fact]
        public void Modelo03DispoeZona1AEsquerdaSobreZona2()
        {
            using (var tela = new frPrincipal())
            {
                // Fixed 1360x768 form and display position 1 before laying out model 03.
                tela.Size = new System.Drawing.Size(1360, 768);
                MitController.Instancia.PosicaoDisplayAtual = Alnolor.MIT.Player.Enumerates.PosicaoDisplayEnum.Posicao1;
                Chama(tela, "ApresentaModelo03");
                Func<string, Control> zona = nome => (Control)typeof(frPrincipal).GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tela);
                Control z1 = zona("playerZ1"), z2 = zona("playerZ2");

                // Zone 2 fills what is left. Zone 1 sits at the left edge, starts 40–70 px from
                // the top, reaches the form's bottom and is 500–560 px wide.
                Assert.Equal(DockStyle.Fill, z2.Dock);
                Assert.Equal(DockStyle.None, z1.Dock);
                Assert.Equal(0, z1.Left);
                Assert.InRange(z1.Top, 40, 70);
                Assert.Equal(tela.Height, z1.Bottom);
                Assert.InRange(z1.Width, 500, 560);
            }
        }

        [Fact]
        public void TextoDoLetreiroVemDasNoticiasDaProgramacao()
        {
            // News 5 and 6; the programming below lists only "5;".
            File.WriteAllText(Path.Combine(Dados, "NOTICIAS.NOT"),
                "<NewDataSet><N><SEQ_NOTICIA>5</SEQ_NOTICIA><TIPO>1</TIPO><VALOR>Pao quentinho as 17h. </VALOR><TITULO>RSS</TITULO>" +
                "<IMAGEM_FUNDO></IMAGEM_FUNDO><VELOCIDADE>3</VELOCIDADE></N>" +
                "<N><SEQ_NOTICIA>6</SEQ_NOTICIA><TIPO>1</TIPO><VALOR>Fora da grade</VALOR><TITULO>RSS</TITULO>" +
                "<IMAGEM_FUNDO></IMAGEM_FUNDO><VELOCIDADE>3</VELOCIDADE></N></NewDataSet>");
            // One programming row with the date check off, all days, model 2 and news 5.
            File.WriteAllText(Path.Combine(Dados, "PROGRAMACAO.DAT"),
                "<NewDataSet><P><PRG_SEQUENCIA>1</PRG_SEQUENCIA><PRG_INICIO>0</PRG_INICIO><PRG_FIM>0</PRG_FIM><PRG_POSSUI_FIM>false</PRG_POSSUI_FIM>" +
                "<PRG_MODELO>2</PRG_MODELO><PRG_MSG></PRG_MSG><MIT_DESCONSIDERA_DT_PROGRAMACAO>true</MIT_DESCONSIDERA_DT_PROGRAMACAO>" +
                "<PRG_DIAS>0123456</PRG_DIAS><SEQ_NOTICIA>5;</SEQ_NOTICIA><PRG_CODIGO_DISPOSITIVO_MIT>1</PRG_CODIGO_DISPOSITIVO_MIT></P></NewDataSet>");
            MitController mit = MitController.Instancia;
            // Reports true because NOTICIAS.NOT exists. News are then reloaded before the
            // programming that refers to them.
            Assert.True((bool)Chama(typeof(MitController), "VerificaNovasNoticias"));
            Chama(mit, "RecarregaListaNoticia", false);
            Chama(mit, "RecarregaListaProgramacao");

            // Only news 5, word for word, trailing space included; news 6 is not in the
            // programming.
            Assert.Equal("Pao quentinho as 17h. ", mit.ObtemTextoScroll());
            File.Delete(Path.Combine(Dados, "PROGRAMACAO.DAT"));
        }

        [Fact]
        public void PrevisaoDeNoticiaForaDaListaNaoDescartaAsMidiasSeguintes()
        {
            // Programming with no news, so the news list holds no sequence 99.
            File.WriteAllText(Path.Combine(Dados, "PROGRAMACAO.DAT"),
                "<NewDataSet><P><PRG_SEQUENCIA>1</PRG_SEQUENCIA><PRG_INICIO>0</PRG_INICIO><PRG_FIM>0</PRG_FIM><PRG_POSSUI_FIM>false</PRG_POSSUI_FIM>" +
                "<PRG_MODELO>2</PRG_MODELO><PRG_MSG></PRG_MSG><MIT_DESCONSIDERA_DT_PROGRAMACAO>true</MIT_DESCONSIDERA_DT_PROGRAMACAO>" +
                "<PRG_DIAS>0123456</PRG_DIAS><SEQ_NOTICIA></SEQ_NOTICIA><PRG_CODIGO_DISPOSITIVO_MIT>1</PRG_CODIGO_DISPOSITIVO_MIT></P></NewDataSet>");
            File.WriteAllBytes(Path.Combine(Dados, "OFERTA.JPG"), new byte[] { 0xFF, 0xD8 });
            // {0} media type, {1} news sequence, {2} file name; zone 1, programming 1.
            string midia = "<M><LST_TIPO>{0}</LST_TIPO><SEQ_NOTICIA>{1}</SEQ_NOTICIA><LST_ARQUIVO>{2}</LST_ARQUIVO><LST_TEMPO_APRESENTACAO>10</LST_TEMPO_APRESENTACAO>" +
                "<LST_ZONA>1</LST_ZONA><PRG_SEQUENCIA>1</PRG_SEQUENCIA><LST_CODIGO>1</LST_CODIGO></M>";
            // The weather row names news 99, which the news list does not hold.
            File.WriteAllText(Path.Combine(Dados, "MIDIAS.DAT"),
                "<NewDataSet>" + string.Format(midia, 10, 99, "") + string.Format(midia, 0, 0, "OFERTA.JPG") + "</NewDataSet>");
            MitController mit = MitController.Instancia;
            try
            {
                Chama(mit, "RecarregaListaProgramacao");
                Chama(mit, "RecarregaListaMidias");
                // For arguments 1 and 1, only the offer must come back: the type-10 row naming
                // news 99 is left out without losing the row after it.
                var conteudo = (List<MidiaInfo>)Chama(typeof(MitController), "ObtemConteudo", 1, 1);
                Assert.EndsWith("OFERTA.JPG", Assert.Single(conteudo).Midia);
            }
            finally
            {
                foreach (string arquivo in new[] { "PROGRAMACAO.DAT", "MIDIAS.DAT", "OFERTA.JPG" })
                    File.Delete(Path.Combine(Dados, arquivo));
                ((System.Collections.ArrayList)typeof(MitController).GetField("listaProgramacao", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mit)).Clear();
                ((System.Collections.Hashtable)typeof(MitController).GetField("tabelaProgramacao", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            }
        }

        [Fact]
        public void TrocaDeModeloPeloMonitorNaoEsperaATela()
        {
            // The monitor finds a new model while it holds the programming lock; the screen thread (here the test's,
            // which pumps no messages meanwhile, as when its zone timer waits for that lock) applies it afterwards.
            File.WriteAllText(Path.Combine(Dados, "PROGRAMACAO.DAT"),
                "<NewDataSet><P><PRG_SEQUENCIA>1</PRG_SEQUENCIA><PRG_INICIO>0</PRG_INICIO><PRG_FIM>0</PRG_FIM><PRG_POSSUI_FIM>false</PRG_POSSUI_FIM>" +
                "<PRG_MODELO>7</PRG_MODELO><PRG_MSG></PRG_MSG><MIT_DESCONSIDERA_DT_PROGRAMACAO>true</MIT_DESCONSIDERA_DT_PROGRAMACAO>" +
                "<PRG_DIAS>0123456</PRG_DIAS><SEQ_NOTICIA></SEQ_NOTICIA><PRG_CODIGO_DISPOSITIVO_MIT>1</PRG_CODIGO_DISPOSITIVO_MIT></P></NewDataSet>");
            MitController mit = MitController.Instancia;
            // Kept for restoring. ModeloSemDados makes the programming's model 7 count as a
            // change.
            var modeloAntes = mit.ModeloAtual;
            mit.ModeloAtual = Alnolor.MIT.Player.Enumerates.ModelosApresentacao.ModeloSemDados;
            Chama(mit, "RecarregaListaProgramacao");
            using (var tela = new frPrincipal())
            {
                IntPtr janela = tela.Handle;   // the form's window is made on this thread, the screen thread
                // NaTrocaModelo is private, so a delegate is built by name and attached to
                // OnTrocaModelo.
                Chama(tela, "InicializaMetodosModelos");
                var troca = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), tela, "NaTrocaModelo");
                mit.OnTrocaModelo += troca;
                // The monitor runs on its own thread and must end within 10 s while the test
                // thread pumps no messages. Raising the model change must therefore not wait on
                // the screen thread.
                var monitor = new System.Threading.Thread(() => mit.VerificaSeGradeEhComSenha());
                try
                {
                    monitor.Start();
                    Assert.True(monitor.Join(10000), "the monitor waited for the screen while holding the lock");
                    var z1 = (Control)typeof(frPrincipal).GetField("playerZ1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tela);
                    // Then pumps messages for up to 10 s until zone 1 is undocked, which shows the
                    // new model's layout was applied.
                    for (int i = 0; i < 100 && z1.Dock != DockStyle.None; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);
                    }
                    Assert.Equal(DockStyle.None, z1.Dock);
                }
                finally
                {
                    // Keeps pumping until the monitor ends, so a monitor waiting on the screen can
                    // finish before the cleanup below.
                    while (!monitor.Join(100))
                        Application.DoEvents();
                    mit.OnTrocaModelo -= troca;
                    File.Delete(Path.Combine(Dados, "PROGRAMACAO.DAT"));
                    ((System.Collections.ArrayList)typeof(MitController).GetField("listaProgramacao", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mit)).Clear();
                    ((System.Collections.Hashtable)typeof(MitController).GetField("tabelaProgramacao", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
                    // Restores the model read at the start, since the controller is shared with
                    // later tests.
                    mit.ModeloAtual = modeloAntes;
                }
            }
        }
    }
}
