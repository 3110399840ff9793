/*
 * Runs the status form frPrincipal against a live ServidorLicenciamento in the same process and
 * takes it through login, MFA, one query cycle, a manual refresh and a forced cloud query. The
 * setup lambda picks a port, writes the service settings and licence configuration, sends Console
 * output into a synchronized StringWriter, and starts the service before it builds the form. The
 * second lambda is a step machine over passo: each call checks the current step's condition and,
 * only when it holds, acts and moves to the next step. A TextChanged counter and counts taken from
 * the captured log tell the steps when a new cycle or a cloud refusal has happened.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Alnolor.Componentes;
using LMPService;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.TOs;
using talnevan.lmp.forms;
using Xunit;

namespace LMPStatus.Tests
{
  /// <summary>
  /// frPrincipal against LMPService (004) run here on a free port of 127.0.0.1, with one cloud
  /// licence and no hardkey.
  /// </summary>
  public class LMPServiceTests
  {
    /// <summary>
    /// Counts how often texto appears in everything written to saida so far. Each new search starts
    /// one character after the last hit, so overlapping matches count: "aaa" searched for "aa" hits
    /// at 0 and then at 1, giving 2. Steps 3 and 4 compare two such counts taken at different
    /// moments, so only lines written between them make a difference.
    /// </summary>
    static int Ocorrencias(StringWriter saida, string texto)
    {
      var log = saida.ToString();
      var n = 0;
      for (var i = log.IndexOf(texto); i >= 0; i = log.IndexOf(texto, i + 1))
        n++;
      return n;
    }

    [Fact]
    public void Depois_do_login_as_abas_mostram_o_que_o_LMPService_responde()
    {
      ServidorLicenciamento servico = null;
      frPrincipal principal = null;
      frLoginStatus login = null;
      var saida = new StringWriter();
      var saidaAnterior = Console.Out;
      // passo holds the state of the step machine, and the assertions after the finally block use
      // its last value to tell how far the run got.
      var passo = 0;
      var consultas = 0;
      // Baselines are taken when a step acts, so a later step waits for a count to grow past them
      // rather than for an absolute total.
      var consultasAntesDoAtualizar = 0;
      var recusasAntesDoForcar = 0;
      string estado = null, vigencia = null, ultimoEstado = null;
      int licencas = -1;
      bool mensagensCloud = false;

      try
      {
        Gui.Executa(() =>
        {
          // Binding to port 0 lets the operating system pick a free loopback port. The listener is
          // stopped at once so the port is free again, and the service gets it through the PORT
          // line written next.
          var escuta = new TcpListener(IPAddress.Loopback, 0);
          escuta.Start();
          var porta = ((IPEndPoint)escuta.LocalEndpoint).Port;
          escuta.Stop();
          // The settings file is written before IniciaServico, so it is already on disk when the
          // service starts.
          File.WriteAllText(Metodos.CompositeFullPath(InfoProduto.AreaSalvacaoDadosComum(), "S9091.INI"), "[SETUP]\r\nPORT=" + porta + "\r\nTMP=60000\r\nLIB=0\r\nTMP_LIB=60\r\n");

          var configuracao = new ConfiguracaoLMP() { LicencaCloud = true, AmbienteIoT = "PROD" };
          configuracao.DadosLicencaLMP.Add(new DadoLicencaLMP() { Id = "LMP-00000005", Chave = "chave", LicencasAtuais = "H4sIAAAAAAACA6uuBQBDv6ajAgAAAA==", IdAssinatura = "5" });
          configuracao.Salva(false);

          // From here on, everything written to Console goes into saida, including the service's
          // log lines that steps 3 and 4 search for. Synchronized guards the writer against writes
          // from more than one thread.
          Console.SetOut(TextWriter.Synchronized(saida));
          servico = new ServidorLicenciamento();
          // A false return fails the test here, inside setup, and the finally block still stops
          // the service.
          Assert.True(servico.IniciaServico(true));

          principal = new frPrincipal();
          // Counts each switch of the state box to the translated tag 140 text, which marks the
          // start of a query cycle. Step 3 compares this counter with its baseline to see that the
          // refresh began a new cycle.
          Gui.Controle<TextBox>(principal, "txtEstado").TextChanged += (s, e) =>
          {
            if (((TextBox)s).Text == talnevan.lmp.comuns.Translate.Translate.TraduzTag(140, "Consultando serviço..."))
              consultas++;
          };
          return principal;
        }, () =>
        {
          // Updated on every call, so a failing run can report the last state and validity text it
          // saw.
          ultimoEstado = Gui.Controle<TextBox>(principal, "txtEstado").Text + " / " + Gui.Controle<TextBox>(principal, "txbVigencia").Text;
          switch (passo)
          {
            case 0:
              // Step 0 waits for the login dialog to open before it fills in the credentials.
              login = Gui.Aberto<frLoginStatus>();
              if (login == null)
                break;
              passo = 1;
              Gui.Controle<TextBox>(login, "txtUsuario").Text = "lmp@teste.local";
              Gui.Controle<TextBox>(login, "txtSenha").Text = "Lmp#2026";
              Gui.Clica(Gui.Controle<Button>(login, "btnEntrar"));
              break;
            case 1:
              // When the MFA field and the Enter button are both enabled, the password was
              // accepted and the dialog is ready for the code.
              if (!Gui.Controle<TextBox>(login, "txtCodigoMFA").Enabled || !Gui.Controle<Button>(login, "btnEntrar").Enabled)
                break;
              passo = 2;
              Gui.Controle<TextBox>(login, "txtCodigoMFA").Text = "123456";
              Gui.Clica(Gui.Controle<Button>(login, "btnEntrar"));
              break;
            case 2:
              // The first query cycle ends with the service answering and the cloud refusal known.
              if (login.Visible || Gui.Controle<TextBox>(principal, "txtEstado").Text != talnevan.lmp.comuns.Translate.Translate.TraduzTag(145, "Ligado"))
                break;
              passo = 3;
              // Snapshot of the form right after the first cycle, taken before the refresh can
              // change it. The assertions check these values, not the final ones.
              estado = Gui.Controle<TextBox>(principal, "txtEstado").Text;
              vigencia = Gui.Controle<TextBox>(principal, "txbVigencia").Text;
              licencas = Gui.Controle<ListView>(principal, "lvLicencas").Items.Count;
              mensagensCloud = Gui.Controle<Button>(principal, "btnMensagensCloud").Enabled;
              consultasAntesDoAtualizar = consultas;
              Gui.Clica(Gui.Controle<Button>(principal, "btnAtualizar"));
              break;
            case 3:
              // TMP is 60 s: a new cycle now comes from the refresh button.
              if (consultas == consultasAntesDoAtualizar)
                break;
              passo = 4;
              // Number of cloud refusals logged before the force button is clicked, so step 4 can
              // notice a new one.
              recusasAntesDoForcar = Ocorrencias(saida, "ObtemChavesDeLicencaViaCloud => Forbidden");
              Gui.Clica(Gui.Controle<Button>(principal, "btnAtualizaCloud"));
              break;
            case 4:
              // The service takes the request by raising its flag for the licence loop, which then asks the cloud.
              return servico.AtivaResetSolicitacaoSenha || Ocorrencias(saida, "ObtemChavesDeLicencaViaCloud => Forbidden") > recusasAntesDoForcar;
          }
          // A step whose condition is not met yet leaves passo unchanged, so the same step is
          // checked again.
          return false;
        }, 90);
      }
      finally
      {
        // Runs even when a step throws, so neither the Console redirect nor the service outlives
        // the test. servico is still null if setup failed before it was created.
        Console.SetOut(saidaAnterior);
        servico?.EncerraServico();
      }

      // passo reaches 3 only after step 2 saw the service answer, so this assertion separates a
      // service that never answered from a later failure. Its message carries the whole captured
      // log.
      Assert.True(passo >= 3, "no answer from the service (step " + passo + ", state " + ultimoEstado + ")\n" + saida);
      Assert.True(login.Valido);
      Assert.True(mensagensCloud);
      Assert.Equal(talnevan.lmp.comuns.Translate.Translate.TraduzTag(145, "Ligado"), estado);
      // With the one cloud licence refused, the licence list is expected to be empty.
      Assert.Equal(0, licencas);
      Assert.False(string.IsNullOrEmpty(vigencia));
      Assert.Contains("1.1.128", principal.Text);
      // passo is 4 only after step 3 saw a new cycle from the refresh button and clicked the force
      // button.
      Assert.True(passo == 4, "refresh or force-cloud-query sent no request (step " + passo + ")\n" + saida);
    }
  }
}
