using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Web;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.Helpers;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.MobileLib.Enumerates;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MitPlayerW.Tests
{
  /// <summary>
  /// MitPlayerW.exe falando com o MitWcf (011) hospedado aqui em net.tcp, como o 009 o hospeda, sobre uma loja
  /// criada pelos scripts no SQL Server de MIT_SQL_SERVER (padrão 127.0.0.1,1433): uma tabela de preço com
  /// layout e três itens, um MIT Player W e um Cast Pro.
  /// </summary>
  public class LojaPeloServicoWCFTests : IDisposable
  {
    const string MAC = "00:1A:2B:3C:4D:71";
    const string MAC_CAST = "00:1A:2B:3C:4D:72";
    readonly ServiceHost servico;
    readonly ServidorMitPlayerW web;
    readonly int tabela;
    readonly TabelaPreco tabelaPreco;
    readonly string conexao;

    public LojaPeloServicoWCFTests()
    {
      string servidor = Environment.GetEnvironmentVariable("MIT_SQL_SERVER");
      if (string.IsNullOrEmpty(servidor))
        servidor = "127.0.0.1,1433";
      ApagaArquivosDeDados();
      InfoBanco info = new InfoBanco();
      info.InicializaSemBdSql(string.Format("Data Source={0};Initial Catalog=MIT_W_{1};User ID=sa;Password=mit", servidor, DateTime.Now.ToString("HHmmssfff")));
      string configuracao = info.SalvaAsString(true);
      conexao = Lojas.ConnectionString(configuracao);
      Assert.True(FuncoesInstalador.AtualizaBancoDeDados(InfoProduto.AreaSalvacaoDadosComum(), conexao, "7.0.97", false, 1, false));
      Lojas lojas = new Lojas();
      lojas.LojasCadastradas.Add(new LojaVO { Codigo = 1, Nome = "Loja 1", Configuracao = configuracao });
      lojas.Salva();
      Lojas.SalvaBDXML(configuracao);

      List<ItemVO> itens = new List<ItemVO>();
      foreach (var dados in new[] { Tuple.Create("1", "Banana prata kg", 5.99f), Tuple.Create("2", "Tomate kg", 8.49f), Tuple.Create("3", "Alface un", 2.5f) })
      {
        Item item = new Item { StringConexao = conexao };
        item.Novo();
        item.Codigo = dados.Item1;
        item.Entidade.Descricao = dados.Item2;
        item.Entidade.Preco = dados.Item3;
        Assert.True(item.Salva(), item.UltimaExcecao?.ToString());
        item.Entidade.Ordem = itens.Count + 1;
        itens.Add(item.Entidade);
      }
      tabelaPreco = new TabelaPreco { StringConexao = conexao };
      tabelaPreco.Novo();
      tabelaPreco.Codigo = "1";
      TabelaPrecoVO vo = tabelaPreco.Entidade;
      vo.Descricao = vo.DescricaoTitulo = "Hortifruti";
      vo.TipoTabela = (int)EnumTipoTabela.Simples;
      vo.AtivaTitulo = vo.HabilitaCabecalho = true;
      vo.FontePrincipal = vo.FonteCabecalho = vo.FontePromocao = vo.FonteTitulo = "DejaVu Sans";
      vo.TamanhoFontePrincipal = vo.TamanhoFonteCabecalho = vo.TamanhoFontePromocao = vo.TamanhoFonteTitulo = 20;
      vo.CorPadrao = Color.FromArgb(0, 60, 0);
      vo.CorTextoAlternado = Color.FromArgb(0, 0, 0);
      vo.CorTextoLinhaPreco = Color.FromArgb(150, 0, 0);
      vo.CorFundoTitulo = Color.FromArgb(0, 128, 0);   // a cor conhecida "Green": tem de chegar como ARGB
      vo.CorTextoTitulo = vo.CorCabecalho = vo.CorFundoLinhaAlternada = Color.FromArgb(255, 255, 255);
      vo.CorFundoCabecalho = Color.FromArgb(0, 100, 0);
      vo.QtdeLinhasW = 5;
      vo.ItensTabela = itens;
      Assert.True(tabelaPreco.Salva(), tabelaPreco.UltimaExcecao?.ToString());
      tabela = vo.Sequencial;

      MITPlayerLight player = new MITPlayerLight { StringConexao = conexao };
      player.Novo();
      player.Codigo = "000001";
      player.Entidade.Descricao = "Player W caixa";
      player.Entidade.EnderecoMAC = MAC;
      player.Entidade.UltimaRequisicao = DateTime.Now;
      player.Entidade.PosicaoDisplay = PosicaoDisplayEnum.Posicao1;
      Assert.True(player.Salva(), player.UltimaExcecao?.ToString());
      MITCastPro cast = new MITCastPro { StringConexao = conexao };
      cast.Novo();
      cast.Codigo = "000002";
      cast.Entidade.Descricao = "Cast Pro vitrine";
      cast.Entidade.EnderecoMAC = MAC_CAST;
      cast.Entidade.PosicaoDisplay = PosicaoDisplayEnum.Posicao1;
      cast.Entidade.Data = cast.Entidade.DataUltimaAtualizacao = DateTime.Now;
      Assert.True(cast.Salva(), cast.UltimaExcecao?.ToString());

      // como no Program do 009: o CheckBanco cria um form nas threads do WCF, e sem isso a thread ficava com o contexto
      // do WinForms (sem laço de mensagens); uma chamada presa ali segurava o fechamento do host e a execução parava
      System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
      string endereco = "net.tcp://127.0.0.1:" + ServidorMitPlayerW.PortaLivre() + "/MITWCF/MITWCF/";
      servico = new ServiceHost(typeof(MIT_MAN_WCF.MitWcf), new Uri(endereco));
      servico.AddServiceEndpoint(typeof(MIT_MAN_WCF.IMitWcf), new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue }, endereco);
      servico.Open();
      // o Open do ServiceHost no Mono deixa uma transação ambiente nesta thread: o que os testes gravam na loja entraria
      // nela e se perderia
      System.Transactions.Transaction.Current = null;
      web = new ServidorMitPlayerW(endereco);
    }

    static string Sessao(string mac)
    {
      return HttpUtility.UrlEncode(CriptografiaHelper.CriptografarSessao(mac + "|" + DateTime.Now.AddDays(1).ToString("yyyyMMddHHmmss")));
    }

    [Fact]
    public async Task TabelaDePrecoDaLojaViraImagemNoPlayerWEPaginasNoCastPro()
    {
      var resposta = await web.Get("/TabelaDigital/ObtemTabelaDigital?sequencialTabela=" + tabela + "&larguraF=800&alturaF=450&pagina=1&dadosSessao=" + Sessao(MAC));
      string conteudo = await resposta.Content.ReadAsStringAsync();

      Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
      Assert.StartsWith("data:image/jpg;base64,", conteudo);
      using (var imagem = new Bitmap(new MemoryStream(Convert.FromBase64String(conteudo.Substring(conteudo.IndexOf(',') + 1)))))
      {
        Assert.Equal(800, imagem.Width);
        Color titulo = imagem.GetPixel(10, 10);
        Assert.True(titulo.R < 40 && titulo.G > 100 && titulo.B < 40, "fundo do título: " + titulo);
        // o preço do primeiro item, na cor da linha de preço, à direita da primeira linha de itens
        bool temPreco = false;
        for (int x = 600; x < 790 && !temPreco; x++)
          for (int y = 135; y < 195 && !temPreco; y++)
          {
            Color c = imagem.GetPixel(x, y);
            temPreco = c.R > 100 && c.G < 60 && c.B < 60;
          }
        Assert.True(temPreco, "sem o preço do primeiro item");
      }

      var cast = JObject.Parse(await (await web.Get("/MitPlayerGrades/ObtemInformacoesTabela?listaConteudosSerializada=%5B" + tabela + "%5D&dadosSessao=" + Sessao(MAC_CAST))).Content.ReadAsStringAsync());
      Assert.True((bool)cast["sucesso"]);
      JArray tabelas = JArray.Parse((string)cast["retornoObj"]);
      Assert.Equal(tabela, (int)tabelas[0]["Id"]);
      Assert.Equal(3, (int)tabelas[0]["NumeroPaginas"]);
    }

    [Fact]
    public async Task TabelaEmDuasColunasComCodigoOcultoViraImagem()
    {
      // sem preço promocional e com o código oculto, cada item tem só descrição e preço; duas colunas levam dois itens por linha
      tabelaPreco.Entidade.NumeroColunas = 2;
      tabelaPreco.Entidade.OcultarCodigo = true;
      Assert.True(tabelaPreco.Salva(), tabelaPreco.UltimaExcecao?.ToString());

      var resposta = await web.Get("/TabelaDigital/ObtemTabelaDigital?sequencialTabela=" + tabela + "&larguraF=800&alturaF=450&pagina=1&dadosSessao=" + Sessao(MAC));

      Assert.StartsWith("data:image/jpg;base64,", await resposta.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task PrevisaoDeTempestadeViraImagemNoPlayerW()
    {
      // previsão do CPTEC com tempestade ("t") num Player W com o seu modelo (e um MAC que o MitWcf ainda não guardou de
      // outra loja): a notícia lê o XML e o MitPlayerW desenha a imagem da condição, t.jpg
      const string mac = "00:1A:2B:3C:4D:73";
      MITPlayerLight player = new MITPlayerLight { StringConexao = conexao };
      player.Novo();
      player.Codigo = "000003";
      player.Entidade.Descricao = "Player W tempo";
      player.Entidade.EnderecoMAC = mac;
      player.Entidade.DadosConfiguracaoModelo = "[]";
      Assert.True(player.Salva(), player.UltimaExcecao?.ToString());
      string xml = Path.GetTempFileName();
      File.WriteAllText(xml, "<cidade><nome>Santos</nome><uf>SP</uf><previsao><dia>2026-12-14</dia><tempo>t</tempo><maxima>31</maxima><minima>22</minima></previsao></cidade>");
      try
      {
        Noticia noticia = new Noticia { StringConexao = conexao };
        noticia.Novo();
        noticia.Codigo = "000001";
        noticia.Entidade.TipoNoticia = TipoNoticia.RSSPrevisaoDoTempo;
        noticia.Entidade.EnderecoRSS = new Uri(xml).AbsoluteUri;
        Assert.True(noticia.Salva(), noticia.UltimaExcecao?.ToString());
        Assert.Contains(";t.jpg;Tempestade;", new MIT_MAN_WCF.MitWcf().ObtemNoticia(noticia.Entidade.Sequencial, HttpUtility.UrlDecode(Sessao(mac))));

        var resposta = await web.Get("/PrevisaoTempo/ObtemImagemPrevisaoTempo?sequencialNoticia=" + noticia.Entidade.Sequencial + "&larguraF=700&alturaF=400&dadosSessao=" + Sessao(mac));

        Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
        using (var imagem = Image.FromStream(new MemoryStream(await resposta.Content.ReadAsByteArrayAsync())))
          Assert.Equal(700, imagem.Width);
      }
      finally
      {
        File.Delete(xml);
      }
    }

    static void ApagaArquivosDeDados()
    {
      foreach (string arquivo in new[] { Lojas.CaminhoArqLojas, Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), "BD.XML") })
        if (File.Exists(arquivo))
          File.Delete(arquivo);
    }

    public void Dispose()
    {
      web?.Dispose();
      if (servico != null && servico.State == CommunicationState.Opened)
        servico.Close();
      ApagaArquivosDeDados();
    }
  }
}
