/*
 * Synchronizes media files for each store listed in a configuration file. Sincroniza creates five
 * processors and forwards each processor's file event through this object's own events. It then
 * loads the stores and builds a SqlConnection from each store's configuration. For each store it
 * raises NaAtualizacaoDaLoja with an online flag. Only online stores have their connection passed
 * to the five processors in a fixed order. The result lists and HouveErro read from those
 * processors, so they need Sincroniza to have run first.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.VO;

namespace MIT_MAN.Atualizacoes
{
  public class AtualizaMidias: IDisposable
  {
    private ProcessaMidias processaMidias;
    private ProcessaConteudoWeb processaConteudoWeb;
    private ProcessaImagemFundoTabela processaImagemFundoTabela;
    private ProcessaImagemFundoNoticia processaImagemFundoNoticia;

    private ProcessaCartaz processaCartaz;

    private LojaVO loja;
    public event EventHandler<EventArgsAtualizaLoja> NaAtualizacaoDaLoja;
    public event EventHandler<EventArgsAtualizaArquivos> NaAtualizacaoDeMidias;
    public event EventHandler<EventArgsAtualizaArquivos> NaAtualizacaoDeConteudoWeb;
    public event EventHandler<EventArgsAtualizaArquivos> NaAtualizacaoDeImagemTabela;
    public event EventHandler<EventArgsAtualizaArquivos> NaAtualizacaoDeImagemNoticia;
    public event EventHandler<EventArgsAtualizaArquivos> NaAtualizacaoDeCartaz;

    /// <summary>
    /// Each result property reads its processor, which is null until Sincroniza creates it, so
    /// reading earlier throws NullReferenceException.
    /// </summary>
    public List<DadosAtualizacaoArquivo> ResultadoAtualizacaoDeMidias
    { get { return processaMidias.ResultadosAtualizacao; } }
    public List<DadosAtualizacaoArquivo> ResultadoAtualizacaoDeConteudoWeb
    { get { return processaConteudoWeb.ResultadosAtualizacao; } }
    public List<DadosAtualizacaoArquivo> ResultadoAtualizacaoDeImagemTabela
    { get { return processaImagemFundoTabela.ResultadosAtualizacao; } }
    public List<DadosAtualizacaoArquivo> ResultadoAtualizacaoDeImagemNoticia
    { get { return processaImagemFundoNoticia.ResultadosAtualizacao; } }
    public List<DadosAtualizacaoArquivo> ResultadoAtualizacaoDeCartaz
        { get { return processaCartaz.ResultadosAtualizacao; } }

    /// <summary>
    /// True when at least one of the five processors reports an error; each processor is reused
    /// across every store in one Sincroniza run.
    /// </summary>
    public bool HouveErro
    {
      get
      {
        return (processaMidias.HouveErro || processaConteudoWeb.HouveErro || processaImagemFundoTabela.HouveErro || processaImagemFundoNoticia.HouveErro || processaCartaz.HouveErro);
      }
    }

    protected LojaVO Loja
    {

      get { return loja; }
      // Setting a store also replaces ConexaoLoja with a connection built from its configuration;
      // the using disposes only CheckBanco, not the new connection, which is not opened here.
      set
      {
        loja = value;

        using (CheckBanco checkBanco = new CheckBanco())
        {

          string loTextoConexao = checkBanco.CarregaStringViaConfiguracaoViaStream(loja.Configuracao);

          SqlConnection conexao = new SqlConnection(loTextoConexao);

          this.ConexaoLoja = conexao;

        }
      }
    }
    protected SqlConnection ConexaoLoja { get; set; }
    /// <summary>
    /// Calling this again creates new processors, and the earlier ones keep their subscriptions but
    /// stop feeding the result properties.
    /// </summary>
    public void Sincroniza()
    {


      // invoca o processa do component que conhece o orinigem e destino do arquivo de midia
      processaMidias = new ProcessaMidias();
      // monitora as ocorncias dos arquivos
      processaMidias.AtualizacaoDeMidias += ProcessaMidias_AtualizacaoDeMidias;

      processaConteudoWeb = new ProcessaConteudoWeb();
      // monitora as ocorncias dos arquivos
      processaConteudoWeb.AtualizacaoDeMidias += ProcessaConteudoWeb_AtualizacaoDeMidias;

      processaImagemFundoTabela = new ProcessaImagemFundoTabela();
      processaImagemFundoTabela.AtualizacaoDeMidias += ProcessaImagemFundoTabela_AtualizacaoDeMidias;

      processaImagemFundoNoticia = new ProcessaImagemFundoNoticia();
      processaImagemFundoNoticia.AtualizacaoDeMidias += ProcessaImagemFundoNoticia_AtualizacaoDeMidias;

      processaCartaz = new ProcessaCartaz();
      processaCartaz.AtualizacaoDeMidias += ProcessaCartaz_AtualizacaoDeMidias;

      // ObtemLojas reads the store configuration file on each call.
      var loLojas = ObtemLojas();

      foreach (var lojaAtual in loLojas)
      {

        // Each store's event carries the total store count, so with 3 stores every one of the 3
        // events reports 3.
        var loArgsObtencaoLoja = new EventArgsAtualizaLoja(loLojas.Count, lojaAtual);

        // Any exception while reading the configuration or building the connection marks the store
        // offline and records its message, so the loop goes on with the next store.
        try
        {
          this.Loja = lojaAtual;
          loArgsObtencaoLoja.Online = true;
        }
        catch (Exception ex)
        {
          loArgsObtencaoLoja.Online = false;
          loArgsObtencaoLoja.Erro = ex.Message;
        }


        if (NaAtualizacaoDaLoja != null)
          this.NaAtualizacaoDaLoja(this, loArgsObtencaoLoja);

        // Offline stores are skipped, so ConexaoLoja still holds the last successful store's
        // connection and is never passed on for them.
        if (loArgsObtencaoLoja.Online)
        {


          processaMidias.SincronizaArquivos(this.ConexaoLoja);

          processaConteudoWeb.SincronizaArquivos(this.ConexaoLoja);

          processaImagemFundoTabela.SincronizaArquivos(this.ConexaoLoja);

          processaImagemFundoNoticia.SincronizaArquivos(this.ConexaoLoja);

          processaCartaz.SincronizaArquivos(this.ConexaoLoja);
        }

      }
    }

    private List<LojaVO> ObtemLojas()
    {

      CheckBanco checkBanco = new CheckBanco();
      Lojas lojasApenas = new Lojas();

      lojasApenas.CarregaArquivoCFGLojas();

      return lojasApenas.LojasCadastradas;

    }

    public void Dispose()
    {
      // The null-conditional operators let Dispose run before Sincroniza has created the
      // processors.
      processaMidias?.ResultadosAtualizacao.Clear();
      processaImagemFundoTabela?.ResultadosAtualizacao.Clear();
      processaConteudoWeb?.ResultadosAtualizacao.Clear();
      processaImagemFundoNoticia?.ResultadosAtualizacao.Clear();
    }

    /// <summary>
    /// Re-raises the processor's event with this object as sender and the same arguments; with no
    /// subscribers nothing is raised.
    /// </summary>
    private void ProcessaImagemFundoTabela_AtualizacaoDeMidias(object sender, EventArgsAtualizaArquivos e)
    {
      if (NaAtualizacaoDeImagemTabela != null)
        NaAtualizacaoDeImagemTabela(this, e);
    }

    private void ProcessaConteudoWeb_AtualizacaoDeMidias(object sender, EventArgsAtualizaArquivos e)
    {
      if (NaAtualizacaoDeConteudoWeb != null)
        NaAtualizacaoDeConteudoWeb(this, e);
    }

    private void ProcessaMidias_AtualizacaoDeMidias(object sender, EventArgsAtualizaArquivos e)
    {
      if (NaAtualizacaoDeMidias != null)
        NaAtualizacaoDeMidias(this, e);
    }

    private void ProcessaImagemFundoNoticia_AtualizacaoDeMidias(object sender, EventArgsAtualizaArquivos e)
    {
      if (NaAtualizacaoDeImagemNoticia != null)
        NaAtualizacaoDeImagemNoticia(this, e);
    }

    private void ProcessaCartaz_AtualizacaoDeMidias(object sender, EventArgsAtualizaArquivos e)
    {
      if (NaAtualizacaoDeCartaz != null)
        NaAtualizacaoDeCartaz(this, e);
    }

  }
}
