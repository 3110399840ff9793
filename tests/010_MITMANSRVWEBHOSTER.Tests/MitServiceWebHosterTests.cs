/*
 * Runs `MitServiceWebHoster` under mono-service and checks, by reading `/proc`, that it launches
 * `MitPlayerW.exe`. The test then kills that process to see it relaunched, and stops the service
 * to see it taken down. Readiness is judged by an HTTP date-time request on the port given to the
 * child.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using Xunit;

namespace MitServiceWebHoster.Tests
{
  public class MitServiceWebHosterTests
  {
    /// <summary>
    /// Id and port of the running MitPlayerW.exe (the port is the argument the service gave it), or
    /// null when none runs.
    /// </summary>
    static Tuple<int, int> ProcessoHoster()
    {
      // `cmdline` is NUL-separated. A command line `mono`, `/x/MitPlayerW.exe`, `4000` splits into
      // those three items plus a trailing empty one: item 1 is the executable and item 2 the port.
      foreach (var pasta in Directory.GetDirectories("/proc"))
      {
        try
        {
          var argumentos = File.ReadAllText(Path.Combine(pasta, "cmdline")).Split('\0');
          if (argumentos.Length > 2 && Path.GetFileName(argumentos[1]) == "MitPlayerW.exe")
            return Tuple.Create(int.Parse(Path.GetFileName(pasta)), int.Parse(argumentos[2]));
        }
        catch (Exception) { }
      }
      return null;
    }

    static Tuple<int, int> AguardaHosterRespondendo(int idAnterior)
    {
      // Makes up to 180 tries 500 ms apart (about 90 s plus request time). A process whose id
      // equals `idAnterior` is ignored, so a relaunch is told apart from the killed one; 0 accepts
      // any.
      for (int i = 0; i < 180; i++)
      {
        var hoster = ProcessoHoster();
        if (hoster != null && hoster.Item1 != idAnterior)
        {
          try
          {
            using (var cliente = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
              if (cliente.GetAsync("http://127.0.0.1:" + hoster.Item2 + "/DataHora/ObtemDataHora").GetAwaiter().GetResult().IsSuccessStatusCode)
                return hoster;
          }
          catch (Exception) { }
        }
        Thread.Sleep(500);
      }
      return null;
    }

    [Fact]
    public void IniciaOMitPlayerWEOReiniciaQuandoEleMorreEODerrubaAoParar()
    {
      string baseTestes = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
      string pasta = Path.GetFullPath(Path.Combine(baseTestes, "..", "..", "..", "..", "bin", "MIT"));
      string trava = Path.Combine(Path.GetTempPath(), "mitwebhoster_" + Guid.NewGuid().ToString("N") + ".lock");

      // `--no-daemon` keeps the service as this child process, so `servico.Id` is the service; the
      // per-run lock file keeps parallel runs apart.
      var inicio = new ProcessStartInfo("mono-service", "--no-daemon -l:" + trava + " -d:" + pasta + " " + Path.Combine(pasta, "MitServiceWebHoster.exe"));
      inicio.UseShellExecute = false;
      inicio.EnvironmentVariables["MONO_IOMAP"] = "all";
      var servico = Process.Start(inicio);
      try
      {
        var primeiro = AguardaHosterRespondendo(0);
        Assert.NotNull(primeiro);

        Process.GetProcessById(primeiro.Item1).Kill();
        var segundo = AguardaHosterRespondendo(primeiro.Item1);
        Assert.NotNull(segundo);

        // `kill` sends SIGTERM, letting the service stop normally and take the player down, unlike
        // `Process.Kill`.
        Process.Start("kill", servico.Id.ToString()).WaitForExit();
        Assert.True(servico.WaitForExit(30000));
        Assert.Null(ProcessoHoster());
      }
      finally
      {
        // Runs even after a failed assertion, so no service or player outlives the test.
        if (!servico.HasExited)
          servico.Kill();
        var restante = ProcessoHoster();
        if (restante != null)
          Process.GetProcessById(restante.Item1).Kill();
        File.Delete(trava);
      }
    }
  }
}
