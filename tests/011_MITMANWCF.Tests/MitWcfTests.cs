/*
 * Creates a store database with a department, a media file, a news item, a price table, a MIT
 * Player W and a Cast Pro, then calls `MitWcf` methods in-process with session tokens built from a
 * MAC and an expiry. A loopback `TcpListener` on a free port is written into the manager
 * configuration, so PTOL frames sent by `MitWcf` arrive in the test. `LojaFixture` is built once
 * and shared by every test through `IClassFixture`, so rows a test adds stay for the others.
 * Sequentials captured during setup are what the assertions compare against.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.Helpers;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.MobileLib.GradeLight;
using MIT_MAN_WCF;
using Xunit;

namespace MIT_MAN_WCF.Tests
{
    /// <summary>
    /// Uma loja criada pelos scripts no SQL Server de MIT_SQL_SERVER (padrão 127.0.0.1,1433), com um
    /// MIT Player W cadastrado (grade Modelo2: mídia na zona 1, notícia no rodapé), uma tabela de preço,
    /// e o MIT Manager configurado para receber PTOL num listener local (o papel do MitService7).
    /// </summary>
    public class LojaFixture : IDisposable
    {
        /// <summary>
        /// Sessions built from this MAC resolve to the Player W; `MAC_CAST` resolves to the Cast
        /// Pro.
        /// </summary>
        public const string MAC = "00:1A:2B:3C:4D:5E";
        public const string MAC_CAST = "00:1A:2B:3C:4D:6F";
        public string Conexao;
        public int Noticia, Tabela, Midia, Player;
        public string MidiaLocal;
        public TcpListener ServidorMit;
        public const string CHAVE_PTOL = "CHAVE_TESTE";

        public LojaFixture()
        {
            string servidor = Environment.GetEnvironmentVariable("MIT_SQL_SERVER");
            if (string.IsNullOrEmpty(servidor))
                servidor = "127.0.0.1,1433";
            // Stale store, manager and database files would otherwise be loaded in place of the
            // ones written below.
            ApagaArquivosDeDados();

            InfoBanco info = new InfoBanco();
            info.InicializaSemBdSql(string.Format("Data Source={0};Initial Catalog=MIT_WCF_{1};User ID=sa;Password=mit", servidor, DateTime.Now.ToString("HHmmssfff")));
            string configuracao = info.SalvaAsString(true);
            Conexao = Lojas.ConnectionString(configuracao);
            // Asserting here makes a failed schema creation stop the fixture before any seeding.
            Assert.True(FuncoesInstalador.AtualizaBancoDeDados(InfoProduto.AreaSalvacaoDadosComum(), Conexao, "7.0.97", false, 1, false));

            Lojas lojas = new Lojas();
            lojas.LojasCadastradas.Add(new LojaVO { Codigo = 1, Nome = "Loja 1", Configuracao = configuracao });
            lojas.Salva();
            // The store list is reloaded from the file just saved before the global database is
            // created from it.
            lojas.CarregaArquivoCFGLojas();
            FuncoesBanco.CriaBancoGlobal(lojas, null);
            Lojas.SalvaBDXML(configuracao);

            // Port 0 lets the operating system choose a free port, which is readable from
            // `LocalEndpoint` only after `Start`.
            ServidorMit = new TcpListener(IPAddress.Loopback, 0);
            ServidorMit.Start();
            // Points the manager at the listener's port with `CHAVE_PTOL`, the key
            // `LeMensagensPTOL` decodes with.
            Lojas.SalvaCfgMitManagerToXml("127.0.0.1", ((IPEndPoint)ServidorMit.LocalEndpoint).Port, CHAVE_PTOL, false, 5000, 6015, 6010, false, false);

            Departamento depto = new Departamento { StringConexao = Conexao };
            depto.Novo();
            depto.Codigo = "01";
            depto.Entidade.Nome = "Padaria";
            // The assertion message carries the entity's last exception, so a failed save shows
            // its cause.
            Assert.True(depto.Salva(), depto.UltimaExcecao?.ToString());

            string arquivo = Path.GetTempFileName();
            // These three bytes are what the Cast Pro test expects back, along with their MD5.
            File.WriteAllBytes(arquivo, new byte[] { 1, 2, 3 });
            Midia midia = new Midia { StringConexao = Conexao };
            midia.Novo();
            midia.Codigo = "1";
            midia.Entidade.Descricao = "Oferta";
            midia.Entidade.Tipo = TipoMidia.Imagem;
            midia.CaminhoDeOrigemArquivoMidia = arquivo;
            Assert.True(midia.Salva(), midia.UltimaExcecao?.ToString());
            Midia = midia.Entidade.Sequencial;
            // The stored path is read after `Salva`, which fills it in from
            // `CaminhoDeOrigemArquivoMidia`.
            MidiaLocal = midia.Entidade.Local;

            Noticia noticia = new Noticia { StringConexao = Conexao };
            noticia.Novo();
            noticia.Codigo = "1";
            noticia.Entidade.Titulo = "Ofertas";
            // The markup in the text is what the escaping test checks; 15 is the interval it
            // expects.
            noticia.Entidade.Texto = "Pão <b>quente</b>";
            noticia.Entidade.TipoNoticia = TipoNoticia.LocalRodape;
            noticia.Entidade.IntervaloAtualizacaoRSS = 15;
            Assert.True(noticia.Salva(), noticia.UltimaExcecao?.ToString());
            Noticia = noticia.Entidade.Sequencial;

            TabelaPreco tabela = new TabelaPreco { StringConexao = Conexao };
            tabela.Novo();
            tabela.Codigo = "1";
            tabela.Entidade.Descricao = "Hortifruti";
            tabela.Entidade.AlinhamentoTitulo = EnumAlinhamentoTabela.Centralizado;
            Assert.True(tabela.Salva(), tabela.UltimaExcecao?.ToString());
            Tabela = tabela.Entidade.Sequencial;

            // Area 1 holds a custom list with one image (the media above, 10 s); area 2 holds the
            // footer news item. The list is stored on the player as JSON.
            var regioes = new List<Regiao.DadosAssociadosRegiao>
            {
                new Regiao.DadosAssociadosRegiao { IdentificadorArea = 1, TipoConteudo = (int)TipoConteudoLight.Customizado,
                    ConteudoCustomizado = new List<Alnolor.MIT.MobileLib.Implementation.ConteudoCustomizado>
                    { new Alnolor.MIT.MobileLib.Implementation.ConteudoCustomizado { Ordem = 1, TipoConteudo = (int)TipoConteudoLight.Imagem, SequencialConteudo = Midia, Tempo = 10 } } },
                new Regiao.DadosAssociadosRegiao { IdentificadorArea = 2, TipoConteudo = (int)TipoConteudoLight.NoticiaRodape, SequencialConteudo = Noticia }
            };
            MITPlayerLight player = new MITPlayerLight { StringConexao = Conexao };
            player.Novo();
            player.Codigo = "000001";
            player.Entidade.Descricao = "Player W caixa";
            player.Entidade.EnderecoMAC = MAC;
            player.Entidade.Modelo = (int)ModeloGrade.Modelo2;
            player.Entidade.UltimaRequisicao = DateTime.Now;
            player.Entidade.PosicaoDisplay = PosicaoDisplayEnum.Posicao1;
            player.Entidade.DadosConfiguracaoModelo = FuncoesGerais.SerializaEmJSON(regioes);
            Assert.True(player.Salva(), player.UltimaExcecao?.ToString());
            Player = player.Entidade.Sequencial;

            MITCastPro cast = new MITCastPro { StringConexao = Conexao };
            cast.Novo();
            cast.Codigo = "000002";
            cast.Entidade.Descricao = "Cast Pro vitrine";
            cast.Entidade.EnderecoMAC = MAC_CAST;
            cast.Entidade.PosicaoDisplay = PosicaoDisplayEnum.Posicao1;
            cast.Entidade.Data = cast.Entidade.DataUltimaAtualizacao = DateTime.Now;
            Assert.True(cast.Salva(), cast.UltimaExcecao?.ToString());
        }

        /// <summary>
        /// Encrypts `mac|expiry`, with the expiry as a 14-digit `yyyyMMddHHmmss` stamp; the service
        /// takes the device and the session's validity from it.
        /// </summary>
        public static string Sessao(string mac, DateTime expiracao)
        {
            return CriptografiaHelper.CriptografarSessao(mac + "|" + expiracao.ToString("yyyyMMddHHmmss"));
        }

        private static void ApagaArquivosDeDados()
        {
            // Deletes the store list, the manager configuration and the database XML, the three
            // files the fixture writes.
            foreach (string arquivo in new[] { Lojas.CaminhoArqLojas, Lojas.CaminhoArqConfigMitManager(), Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), "BD.XML") })
                if (File.Exists(arquivo))
                    File.Delete(arquivo);
        }

        public void Dispose()
        {
            // Stopping the listener makes `AcceptTcpClient` throw, which ends the
            // `LeMensagensPTOL` loop.
            ServidorMit.Stop();
            ApagaArquivosDeDados();
        }
    }

    public class MitWcfTests : IClassFixture<LojaFixture>
    {
        private readonly LojaFixture FLoja;
        private readonly string FSessao;

        public MitWcfTests(LojaFixture loja)
        {
            FLoja = loja;
            // xUnit builds a new instance for each test, so each gets a session valid for one more
            // day.
            FSessao = LojaFixture.Sessao(LojaFixture.MAC, DateTime.Now.AddDays(1));
        }

        [Fact]
        public void ConfiguracaoDoPlayerWPelaSessaoEGravaUltimaRequisicao()
        {
            // The IP and version passed here are what the test then reads back from the player
            // row.
            MitPlayerLightVO player = new MitWcf().ObtemConfiguracao(FSessao, "127.0.0.9", "7.1.0");

            Assert.NotNull(player);
            Assert.Equal("Player W caixa", player.Descricao);
            MitPlayerLightVO gravado = new MITPlayerLight { StringConexao = FLoja.Conexao }.SelecionaPlayerPorSequencial(FLoja.Player);
            Assert.Equal("127.0.0.9", gravado.EnderecoIP);
            Assert.Equal("7.1.0", gravado.Versao);
        }

        [Fact]
        public void GradeDoPlayerTrazRegioesDoModeloComOsConteudosDaLoja()
        {
            // Regions are matched by `OrdemDesenho`: 1 must carry the media and 2 the news item,
            // as in the fixture's JSON.
            var modelo = new MitWcf().ObtemModeloDeGradeConfigurado(FSessao);

            Assert.Equal(2, modelo.Regioes.Count);
            Assert.Equal(FLoja.Midia, modelo.Regioes.First(r => r.OrdemDesenho == 1).DadosConteudoAssociado.ConteudoCustomizado[0].SequencialConteudo);
            Assert.Equal(FLoja.Noticia, modelo.Regioes.First(r => r.OrdemDesenho == 2).DadosConteudoAssociado.SequencialConteudo);
            Assert.StartsWith("MIT_WCF_", modelo.NomeBancoDaLojaEmUso);
        }

        [Fact]
        public void NoticiaVemComTagsEscapadasEIntervalo()
        {
            MitWcf wcf = new MitWcf();

            // The angle brackets come back as numeric entities `&#60;` and `&#62;`; the rest of
            // the text is unchanged.
            Assert.Equal("Pão &#60;b&#62;quente&#60;/b&#62;", wcf.ObtemNoticia(FLoja.Noticia, FSessao, TipoMITPlayer.W));
            Assert.Equal(15, wcf.ObtemIntervaloNoticia(FLoja.Noticia, FSessao, TipoMITPlayer.W));
        }

        [Fact]
        public void PrevisaoDoTempoVemDoXMLDoCPTECNaLinhaQueAImagemLe()
        {
            // notícia de previsão do tempo da cidade 244 no serviço de previsão (o stand-in da nuvem serve padrao.xml)
            Noticia noticia = new Noticia { StringConexao = FLoja.Conexao };
            noticia.Novo();
            // A code distinct from the fixture's `1`. The row stays in the shared database after
            // the test.
            noticia.Codigo = "000050";
            noticia.Entidade.TipoNoticia = TipoNoticia.RSSPrevisaoDoTempo;
            noticia.Entidade.Filtro = "0;25;244";
            noticia.Entidade.EnderecoRSS = string.Format(Noticia.LinkPrevisaoTempo, 244);
            Assert.True(noticia.Salva(), noticia.UltimaExcecao?.ToString());

            // cidade;UF;data;imagem;condição;máxima;mínima;provedor, como o PrevisaoTempoController do MitPlayerW a divide
            Assert.Equal("Sao Paulo;SP;20261213;pn.jpg;Parcialmente Nublado;29;19;CPTEC/INPE", new MitWcf().ObtemNoticia(noticia.Entidade.Sequencial, FSessao, TipoMITPlayer.W));
        }

        [Fact]
        public void TabelaDePrecoEMidiaDaLoja()
        {
            MitWcf wcf = new MitWcf();

            Assert.Equal("Hortifruti", wcf.ObtemTabelaPreco(FLoja.Tabela, FSessao).Descricao);
            Assert.Equal(FLoja.MidiaLocal, wcf.ObtemCaminhoMidia(FLoja.Midia, FSessao));
            Assert.False(string.IsNullOrEmpty(FLoja.MidiaLocal));
        }

        [Fact]
        public void PedidoDeSenhaVaiAoServidorMitPorPTOL()
        {
            // The same in-process object that sends the PTOL request answers this service check.
            Assert.True(new MitWcf().VerificaServicoWCF());

            var recebidas = new System.Collections.Concurrent.ConcurrentQueue<DadosProntosPTOLEventArgs>();
            // The reader starts before the request, so the connection the service opens is
            // accepted.
            Thread leitor = new Thread(() => LeMensagensPTOL(FLoja.ServidorMit, recebidas)) { IsBackground = true };
            leitor.Start();

            new MitWcf().SolicitaIncrementoDeSenha(FSessao);

            // Polls every 100 ms for up to 10 s; if opcode `32` never arrives, `First` throws and
            // the test fails.
            DateTime limite = DateTime.Now.AddSeconds(10);
            while (!recebidas.Any(m => m.Opcode == "32") && DateTime.Now < limite)
                Thread.Sleep(100);

            // incremento do MIT Player W: loja (6) + sequencial do player (7)
            DadosProntosPTOLEventArgs senha = recebidas.First(m => m.Opcode == "32");
            MitPlayerLightVO player = new MITPlayerLight { StringConexao = FLoja.Conexao }.SelecionaPlayerPorSequencial(FLoja.Player);
            // The store code is padded to 6 digits and the player sequential to 7: store 1 with
            // player 3 gives `000001` + `0000003` = `0000010000003`.
            Assert.Equal(player.CodigoLoja.ToString("000000") + FLoja.Player.ToString("0000000"), System.Text.Encoding.ASCII.GetString(senha.DadoPronto, 0, senha.QtdBytes));
        }

        /// <summary>
        /// O papel do MitService7: aceita as conexões do serviço (o keep-alive pode abrir a sua) e decodifica os quadros PTOL
        /// </summary>
        private static void LeMensagensPTOL(TcpListener servidor, System.Collections.Concurrent.ConcurrentQueue<DadosProntosPTOLEventArgs> recebidas)
        {
            // Each accepted connection gets its own thread and its own `PTOL` decoder, so the
            // parsing state of two streams never mixes.
            while (true)
            {
                TcpClient conexao;
                try { conexao = servidor.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() =>
                {
                    // The settings mirror the manager's encrypted framing with 2-byte opcodes; the
                    // key is the one written to its configuration.
                    PTOL ptol = new PTOL { Chave = LojaFixture.CHAVE_PTOL, ComCriptografia = true, NumBytesOpCode = 2, PossuiDadosBinarios = true };
                    ptol.OnMensagemPTOLValida += (s, e) => recebidas.Enqueue(e);
                    byte[] buffer = new byte[4096];
                    try
                    {
                        int lidos;
                        // `Read` returns 0 when the peer closes; only the bytes actually read are
                        // passed on.
                        while ((lidos = conexao.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                            ptol.TrataDados(buffer.Take(lidos).ToArray());
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }
        }

        [Fact]
        public void SessaoExpiradaOuInvalidaNaoDaAcesso()
        {
            MitWcf wcf = new MitWcf();

            // a expiração tem 12 h de tolerância (fuso); passada ela, a sessão é recusada
            Assert.Null(wcf.ObtemConfiguracao(LojaFixture.Sessao(LojaFixture.MAC, DateTime.Now.AddHours(-13)), "127.0.0.9", "7.1.0"));
            // At 11 hours past expiry the session is still within the tolerance, so configuration
            // is returned.
            Assert.NotNull(wcf.ObtemConfiguracao(LojaFixture.Sessao(LojaFixture.MAC, DateTime.Now.AddHours(-11)), "127.0.0.9", "7.1.0"));
            // A string that does not decrypt to a session, and null, both raise a plain
            // `Exception`.
            Assert.Throws<Exception>(() => wcf.BuscaMitCast("bm90IGEgc2Vzc2lvbg=="));
            Assert.Throws<Exception>(() => wcf.BuscaMitCast(null));
        }

        /// <summary>
        /// URL encoding turns the Base64 characters into escapes, for example `+` into `%2b`; the
        /// lookup must still find the price table.
        /// </summary>
        [Fact]
        public void SessaoCodificadaParaURLEhAceita()
        {
            // a sessão em Base64 chega do navegador com '+', '/' e '=' codificados (%2b, %2f, %3d)
            Assert.Equal("Hortifruti", new MitWcf().ObtemTabelaPreco(FLoja.Tabela, HttpUtility.UrlEncode(FSessao)).Descricao);
        }

        [Fact]
        public void ArquivoDeMidiaDoCastProVaiComChecksumDoConteudo()
        {
            // The media ids go as a JSON array such as `[5]`, with a session for the Cast Pro's
            // MAC.
            string json = new MitWcf().BuscaArquivosMidiasV2("[" + FLoja.Midia + "]", LojaFixture.Sessao(LojaFixture.MAC_CAST, DateTime.Now.AddDays(1)));

            var arquivos = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Alnolor.MIT.MobileLib.TO.ConteudoCastTO>>(json);
            Assert.Single(arquivos);
            Assert.Equal(new byte[] { 1, 2, 3 }, arquivos[0].BytesArquivo);
            // The checksum must equal the MD5 that `ArquivoMidia.ObtemMD5` computes over the
            // returned bytes.
            Assert.Equal(ArquivoMidia.ObtemMD5(arquivos[0].BytesArquivo), arquivos[0].Checksum);
        }

        [Fact]
        public void PreCadastroDeNovoPlayerSemLicencaDisponivelEhRecusado()
        {
            // sem hardkey nem licença do LMP o número de licenças é 0: já há um player, sobra -1
            bool cadastrou = new MitWcf().PreCadastraMITPlayerLight(LojaFixture.Sessao("00:1A:2B:3C:4D:99", DateTime.Now.AddDays(1)),
                "127.0.0.8", "7.1.0", "Loja 1", out int restantes, out string nome);

            // Refusal must also leave no player row for the new MAC.
            Assert.False(cadastrou);
            Assert.True(restantes <= 0);
            Assert.Null(new MITPlayerLight { StringConexao = FLoja.Conexao }.SelecionaPlayerPorMac("00:1A:2B:3C:4D:99"));
        }
    }
}
