using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LMPWizard.Tests
{
  /// <summary>
  /// Needs the cloud stand-in (stubs/Cloud) and a display (xvfb-run -a).
  /// One STA thread with a message loop for the whole run (under xvfb-run): Mono's Windows Forms
  /// does not take a second UI thread well. Executa shows the form there; passo runs every 100 ms
  /// on that thread, also while a modal dialog is open, until it returns true; then the open
  /// forms are closed, top one first.
  /// </summary>
  static class Gui
  {
    private static SynchronizationContext contexto;

    static Gui()
    {
      // Mono keeps HKLM in files: each run uses an empty registry of its own. The cloud stand-in
      // is at MIT_CLOUD_URL (default http://127.0.0.1:8091).
      Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "lmp-forms-registro-" + Guid.NewGuid().ToString("N")));
      cloud.zalvivik.comuns.Constantes.Portais.UrlBase = Environment.GetEnvironmentVariable("MIT_CLOUD_URL") ?? "http://127.0.0.1:8091";
    }

    private static void Inicia()
    {
      if (contexto != null)
        return;
      var pronto = new ManualResetEvent(false);
      var thread = new Thread(() =>
      {
        contexto = new WindowsFormsSynchronizationContext();
        SynchronizationContext.SetSynchronizationContext(contexto);
        pronto.Set();
        Application.Run();
      });
      thread.IsBackground = true;
      thread.SetApartmentState(ApartmentState.STA);
      thread.Start();
      pronto.WaitOne();
    }

    public static void Executa(Func<Form> cria, Func<bool> passo, int segundos = 60)
    {
      Inicia();
      Exception erro = null;
      var fim = new ManualResetEvent(false);
      contexto.Post(_ =>
      {
        var limite = DateTime.Now.AddSeconds(segundos);
        var terminou = false;
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
          try
          {
            if (!terminou)
              terminou = passo() || DateTime.Now > limite;
          }
          catch (Exception ex)
          {
            erro = ex;
            terminou = true;
          }
          if (terminou)
          {
            var topo = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            if (topo == null) { timer.Stop(); fim.Set(); return; }
            if (topo.Modal) topo.DialogResult = DialogResult.Cancel; else topo.Close();
          }
        };
        timer.Start();
        try
        {
          cria().Show();
        }
        catch (Exception ex)
        {
          erro = ex;
          terminou = true;
        }
      }, null);
      Assert.True(fim.WaitOne(TimeSpan.FromSeconds(segundos + 30)), "the form did not close");
      if (erro != null)
        throw new Exception("error in the form's thread", erro);
    }

    /// <summary>
    /// Clicks outside the timer's Tick: Mono does not tick a timer again while its handler runs,
    /// so a dialog opened inside Tick would stop the steps.
    /// </summary>
    public static void Clica(Button botao)
    {
      contexto.Post(_ => botao.PerformClick(), null);
    }

    public static T Aberto<T>() where T : Form
    {
      return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
    }

    public static T Controle<T>(Control form, string nome) where T : Control
    {
      return (T)form.Controls.Find(nome, true).Single();
    }
  }
}
