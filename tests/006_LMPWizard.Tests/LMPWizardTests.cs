/*
 * Takes the setup wizard frWizardPrincipal through login and MFA, shared here by FazLogin, and
 * then checks what the wizard does next. The add-subscription form lists every entry in
 * APICallLMP.AssinaturasComPermissao. Finishing writes a ConfiguracaoLMP whose environment follows
 * the product passed to the wizard. The subscription search matches identifiers. Starting the
 * program with /IDIOMA=2 saves English as the default language. Tests that change shared static
 * state (the subscription dictionary, the Translate caches and the language file) put it back in
 * finally blocks.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;
using System.Windows.Forms;
using cloud.zalvivik.comuns.Enums;
using priralix.iot.cloud.prix.core.Enums;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.API;
using talnevan.lmp.comuns.TOs;
using talnevan.lmp.comuns.Config;
using talnevan.lmp.comuns.Translate;
using talnevan.lmp.forms;
using Xunit;

using LMPStatus.Tests;

namespace LMPWizard.Tests
{
  public class LMPWizardTests
  {
    /// <summary>
    /// Steps 0-2: Next on the wizard, then user, password and MFA code in frLoginStatus. Returns
    /// true once the wizard shows its subscriptions step.
    /// </summary>
    private static bool FazLogin(frWizardPrincipal wizard, ref int passo, ref frLoginStatus login)
    {
      // The caller shares passo through ref. Each case acts at most once and then advances it, and
      // a false return keeps the caller polling. Callers set passo to 4 after a true return, so
      // FazLogin is not called again.
      switch (passo)
      {
        case 0:
          passo = 1;
          Gui.Clica(Gui.Controle<Button>(wizard, "btnAvancar"));
          break;
        case 1:
          login = Gui.Aberto<frLoginStatus>();
          if (login == null)
            break;
          passo = 2;
          Gui.Controle<TextBox>(login, "txtUsuario").Text = "lmp@teste.local";
          Gui.Controle<TextBox>(login, "txtSenha").Text = "Lmp#2026";
          Gui.Clica(Gui.Controle<Button>(login, "btnEntrar"));
          break;
        case 2:
          if (!Gui.Controle<TextBox>(login, "txtCodigoMFA").Enabled || !Gui.Controle<Button>(login, "btnEntrar").Enabled)
            break;
          passo = 3;
          Gui.Controle<TextBox>(login, "txtCodigoMFA").Text = "123456";
          Gui.Clica(Gui.Controle<Button>(login, "btnEntrar"));
          break;
        default:
          // From step 3 on, the login counts as done once the subscriptions panel is visible.
          return Gui.Controle<Panel>(wizard, "pAssinaturas").Visible;
      }
      return false;
    }

    [Fact]
    public void Assistente_faz_login_e_chega_a_frAdicionarAcessoCloudPrix()
    {
      frWizardPrincipal wizard = null;
      frAdicionarAcessoCloudPrix adicionar = null;
      frLoginStatus login = null;
      var passo = 0;
      var assinaturasListadas = -1;

      Gui.Executa(() => wizard = new frWizardPrincipal(false, EnumProdutoTALNEVAN.Dev, EnumTipoIdioma.Ingles, false, string.Empty, false), () =>
      {
        if (passo < 4)
        {
          if (FazLogin(wizard, ref passo, ref login))
          {
            passo = 4;
            Gui.Clica(Gui.Controle<Button>(wizard, "btnAdicionar"));
          }
          return false;
        }
        // From step 4 on, each call only waits for the form opened by the Add click.
        adicionar = Gui.Aberto<frAdicionarAcessoCloudPrix>();
        if (adicionar == null)
          return false;
        assinaturasListadas = Gui.Controle<ListView>(adicionar, "lvAssinaturas").Items.Count;
        return true;
      });

      Assert.True(login.Valido);
      Assert.NotNull(adicionar);
      // The form must list exactly as many subscriptions as the static dictionary holds.
      Assert.Equal(APICallLMP.AssinaturasComPermissao.Count, assinaturasListadas);
    }

    [Fact]
    public void Concluir_grava_a_ConfiguracaoLMP_com_o_ambiente_do_produto_e_avisa_que_o_servico_nao_iniciou()
    {
      frWizardPrincipal wizard = null;
      frLoginStatus login = null;
      var passo = 0;
      string aviso = null;

      Gui.Executa(() =>
      {
        // A previous configuration is saved first, with a different environment, no cloud flag and
        // one licence. This lets the assertions tell what finishing the wizard overwrote from what
        // it kept.
        var anterior = new ConfiguracaoLMP();
        anterior.AmbienteIoT = "OFICIAL";
        anterior.DadosLicencaLMP.Add(new DadoLicencaLMP() { Id = "LMP_000123_01", Chave = string.Empty, LicencasAtuais = string.Empty, ProdutoDescricao = "MGV 7" });
        anterior.Salva(false);
        return wizard = new frWizardPrincipal(false, EnumProdutoTALNEVAN.Homolog, EnumTipoIdioma.Ingles, false, string.Empty, false);
      }, () =>
      {
        if (passo < 4)
        {
          if (FazLogin(wizard, ref passo, ref login))
          {
            passo = 4;
            Gui.Clica(Gui.Controle<Button>(wizard, "btnAvancar"));
          }
          return false;
        }
        // Reads and answers the closing message box (Mono's MessageBoxForm keeps its text in msgbox_text).
        var mensagem = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && f != wizard);
        if (mensagem != null)
        {
          aviso = (string)mensagem.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mensagem);
          // Answering OK closes the box so the wizard can finish.
          mensagem.DialogResult = DialogResult.OK;
        }
        // The run ends when the wizard is hidden or disposed.
        return wizard.IsDisposed || !wizard.Visible;
      });

      // A fresh instance read back from storage, so the checked values come from what was saved
      // and not from the wizard's objects.
      var gravada = new ConfiguracaoLMP();
      gravada.Le();
      Assert.True(gravada.LicencaCloud);
      Assert.Equal("HOMOLOG", gravada.AmbienteIoT);
      Assert.Equal(new[] { "LMP_000123_01" }, gravada.DadosLicencaLMP.Select(x => x.Id));
      // no Windows service manager here: LMPService does not start and the message says so
      Assert.Equal(Translate.TraduzTag(236), aviso);
    }

    [Fact]
    public void Pesquisa_de_assinaturas_procura_na_identificacao()
    {
      // The dictionary is static, and the first test compares against its count, so the earlier
      // value is kept and restored in finally.
      var anteriores = APICallLMP.AssinaturasComPermissao;
      APICallLMP.AssinaturasComPermissao = new Dictionary<string, string>
      {
        { "LMP_000123_01", "MGV 7" },
        { "LMP_000456_01", "MGV 7" },
      };
      var encontradas = new List<string>();
      var porProduto = -1;
      try
      {
        frAdicionarAcessoCloudPrix form = null;
        Gui.Executa(() => form = new frAdicionarAcessoCloudPrix(), () =>
        {
          var pesquisa = Gui.Controle<TextBox>(form, "tbPesquisa");
          var lista = Gui.Controle<ListView>(form, "lvAssinaturas");
          // "mgv" appears only in the product descriptions, so the zero rows expected here show
          // that the search ignores that column. "000456" then matches one of the two identifiers.
          pesquisa.Text = "mgv";
          form.Pesquisa();
          porProduto = lista.Items.Count;
          pesquisa.Text = "000456";
          form.Pesquisa();
          foreach (ListViewItem item in lista.Items)
            encontradas.Add(item.SubItems[1].Text);
          return true;
        });
      }
      finally
      {
        APICallLMP.AssinaturasComPermissao = anteriores;
      }

      Assert.Equal(0, porProduto);
      Assert.Equal(new[] { "LMP_000456_01" }, encontradas);
    }

    [Fact]
    public void Programa_com_IDIOMA_2_abre_o_assistente_em_ingles()
    {
      var exe = typeof(frWizardPrincipal).Assembly.Location;
      var config = Path.Combine(Path.GetDirectoryName(typeof(Translate).Assembly.Location), "config.json");
      string idiomaGravado = null;
      string cancelar = null;
      try
      {
        // Runs the program as a separate process under mono, from its own directory.
        using (var programa = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" /IDIOMA=2") { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(exe) }))
        {
          // Polls config.json every 500 ms, at most 60 times (about 30 s), and stops as soon as
          // LinguagemDefault reads "EN". The process is then killed, since only the saved setting
          // matters.
          for (var i = 0; i < 60 && idiomaGravado != "EN"; i++)
          {
            Thread.Sleep(500);
            idiomaGravado = JsonConvert.DeserializeObject<Configuracao>(File.ReadAllText(config)).LinguagemDefault;
          }
          programa.Kill();
        }

        // Clearing the cached texts and the language file makes the next wizard load its language
        // from config.json again.
        Translate.valueTextsTranslate = null;
        Translate.valueLanguageFile = null;
        frWizardPrincipal wizard = null;
        Gui.Executa(() => wizard = new frWizardPrincipal(false, EnumProdutoTALNEVAN.Dev, EnumTipoIdioma.Ingles, false, string.Empty, false), () =>
        {
          cancelar = Gui.Controle<Button>(wizard, "btnCancelar").Text;
          return true;
        });
      }
      finally
      {
        // Puts Portuguese back as the default and clears the caches again, so later tests do not
        // run in English.
        Translate.SalvarConfiguracao(new Configuracao() { LinguagemDefault = "arrayTextPT_BR.json" });
        Translate.valueTextsTranslate = null;
        Translate.valueLanguageFile = null;
      }

      Assert.Equal("EN", idiomaGravado);
      Assert.Equal("Cancel", cancelar);
    }
  }
}
