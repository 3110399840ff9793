/*
 * Tests the login dialog frLoginStatus with polling lambdas passed to Gui.Executa. Cancelling the
 * dialog that frPrincipal opens leaves the cloud messages button disabled. A wrong password shows
 * a message without enabling the MFA code. The dialog becomes valid only after the correct MFA
 * code, and a wrong code first produces a message.
 */
using System.Windows.Forms;
using talnevan.lmp.forms;
using Xunit;

namespace LMPStatus.Tests
{
  /// <summary>
  /// Needs the cloud stand-in (stubs/Cloud) on 127.0.0.1:8091 and a display (xvfb-run -a).
  /// </summary>
  public class LMPStatusTests
  {
    [Fact]
    public void Abre_com_o_dialogo_de_login()
    {
      frLoginStatus login = null;
      frPrincipal principal = null;
      bool cloudHabilitadoSemLogin = true;

      Gui.Executa(() => principal = new frPrincipal(), () =>
      {
        if (login == null)
        {
          // The first phase only looks for the dialog. Setting DialogResult on a shown modal form
          // closes it, as a user pressing cancel would.
          login = Gui.Aberto<frLoginStatus>();
          if (login != null)
            login.DialogResult = DialogResult.Cancel;
          return false;
        }
        // The second phase waits until the main form is visible and the dialog is gone, so the
        // button state read next is the one after the cancelled login.
        if (!principal.Visible || login.Visible)
          return false;
        cloudHabilitadoSemLogin = Gui.Controle<Button>(principal, "btnMensagensCloud").Enabled;
        return true;
      });

      Assert.NotNull(login);
      Assert.False(login.Valido);
      Assert.False(cloudHabilitadoSemLogin);
    }

    [Fact]
    public void Login_errado_e_recusado()
    {
      frLoginStatus login = null;
      string mensagem = null;
      bool pedeMFA = true;
      var enviado = false;

      Gui.Executa(() => login = new frLoginStatus(), () =>
      {
        // enviado makes the credentials go in only once; later calls only read the outcome.
        if (!enviado)
        {
          Gui.Controle<TextBox>(login, "txtUsuario").Text = "lmp@teste.local";
          Gui.Controle<TextBox>(login, "txtSenha").Text = "senha-errada";
          Gui.Clica(Gui.Controle<Button>(login, "btnEntrar"));
          enviado = true;
          return false;
        }
        mensagem = Gui.Controle<Label>(login, "lblMensagem").Text;
        pedeMFA = Gui.Controle<TextBox>(login, "txtCodigoMFA").Enabled;
        // The loop ends as soon as the label has any text; the text is checked only for being
        // non-empty.
        return mensagem.Length > 0;
      });

      Assert.NotEmpty(mensagem);
      Assert.False(pedeMFA);
      Assert.False(login.Valido);
    }

    [Fact]
    public void Login_so_vale_depois_do_codigo_MFA()
    {
      frLoginStatus login = null;
      var passo = 0;
      bool validoAntesDoMFA = true;
      string mensagemMFAErrado = null;

      Gui.Executa(() => login = new frLoginStatus(), () =>
      {
        // The controls are looked up again on every call because the lambda keeps no references
        // between calls.
        var mfa = Gui.Controle<TextBox>(login, "txtCodigoMFA");
        var entrar = Gui.Controle<Button>(login, "btnEntrar");
        var mensagem = Gui.Controle<Label>(login, "lblMensagem");
        switch (passo)
        {
          case 0:
            Gui.Controle<TextBox>(login, "txtUsuario").Text = "lmp@teste.local";
            Gui.Controle<TextBox>(login, "txtSenha").Text = "Lmp#2026";
            Gui.Clica(entrar);
            passo = 1;
            break;
          case 1:
            // Waits until the password is accepted, then records Valido before any code is
            // entered.
            if (mfa.Enabled && entrar.Enabled)
            {
              validoAntesDoMFA = login.Valido;
              mfa.Text = "000000";
              Gui.Clica(entrar);
              passo = 2;
            }
            break;
          case 2:
            // After the wrong code the dialog shows a message and enables Enter again, and only
            // then is the correct code tried.
            if (mensagem.Text.Length > 0 && entrar.Enabled)
            {
              mensagemMFAErrado = mensagem.Text;
              mfa.Text = "123456";
              Gui.Clica(entrar);
              passo = 3;
            }
            break;
          case 3:
            // Step 3 ends the loop once the correct code makes the dialog valid.
            return login.Valido;
        }
        return false;
      });

      Assert.False(validoAntesDoMFA);
      Assert.NotEmpty(mensagemMFAErrado);
      Assert.True(login.Valido);
    }
  }
}
