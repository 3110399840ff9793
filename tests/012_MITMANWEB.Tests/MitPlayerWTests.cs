/*
 * Starts the MitPlayerW web server as a child process on a free loopback port and waits until it
 * answers. It then offers a GET helper and kills the process on dispose. MitPlayerWTests shares
 * one instance through an xUnit class fixture and checks the date/time endpoint, the home view,
 * the weather-image fallback and the WCF status endpoint against it. The parameterless constructor
 * points the WCF address at a port that was free a moment before, so nothing listens there.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

// One test class at a time: on a two-core machine the WCF test's first calls must fit MitPlayerW's 8 s WCF timeout while
// no other MitPlayerW compiles its views beside it
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MitPlayerW.Tests
{
  /// <summary>
  /// Runs MitPlayerW.exe from 012's output folder (WEB_SITES in the MIT folder) on a free port of 127.0.0.1,
  /// with the WCF address pointing at a closed port (the service is not running).
  /// </summary>
  public class ServidorMitPlayerW : IDisposable
  {
    public readonly string Endereco;
    readonly Process processo;

    public ServidorMitPlayerW() : this(null)
    {
    }

    /// <summary>
    /// The exe is looked for four folders above the test output folder, under bin/MIT/WEB_SITES.
    /// The port is passed to it as its only argument.
    /// </summary>
    internal ServidorMitPlayerW(string caminhoWCF)
    {
      string baseTestes = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
      string pasta = Path.GetFullPath(Path.Combine(baseTestes, "..", "..", "..", "..", "bin", "MIT", "WEB_SITES"));

      int porta = PortaLivre();
      Endereco = "http://127.0.0.1:" + porta;

      var inicio = new ProcessStartInfo(Path.Combine(pasta, "MitPlayerW.exe"), porta.ToString());
      inicio.WorkingDirectory = pasta;
      inicio.UseShellExecute = false;
      inicio.RedirectStandardOutput = true;
      inicio.RedirectStandardError = true;
      inicio.EnvironmentVariables["MONO_IOMAP"] = "all";
      // Without caminhoWCF, a second PortaLivre call gives a port whose listener was already
      // stopped, so WCF connections there are refused.
      inicio.EnvironmentVariables["AppSettings__CaminhoWCF"] = caminhoWCF ?? "net.tcp://127.0.0.1:" + PortaLivre() + "/MitWcf";
      processo = Process.Start(inicio);
      // Starting the asynchronous reads keeps draining the redirected pipes, so the child cannot
      // block on a full stdout or stderr buffer.
      processo.BeginOutputReadLine();
      processo.BeginErrorReadLine();

      // Up to 120 tries with 500 ms between failures, so about a minute plus request time. The
      // first answer returns from the constructor.
      for (int i = 0; i < 120; i++)
      {
        try { Get("/DataHora/ObtemDataHora").GetAwaiter().GetResult(); return; }
        catch (Exception) { Thread.Sleep(500); }
      }
      throw new Exception("MitPlayerW não respondeu em " + Endereco);
    }

    /// <summary>
    /// Port 0 lets the OS pick a free port. The listener is stopped before returning, so the port
    /// is only known to be free at the moment of the call.
    /// </summary>
    internal static int PortaLivre()
    {
      var escuta = new TcpListener(IPAddress.Loopback, 0);
      escuta.Start();
      int porta = ((IPEndPoint)escuta.LocalEndpoint).Port;
      escuta.Stop();
      return porta;
    }

    public async Task<HttpResponseMessage> Get(string caminho)
    {
      // A new client per call with a 90 s timeout. A refused connection surfaces as an exception,
      // which the startup loop catches and retries.
      using (var cliente = new HttpClient { Timeout = TimeSpan.FromSeconds(90) })
        return await cliente.GetAsync(Endereco + caminho);
    }

    public void Dispose()
    {
      // Kill only if the process still runs, then wait up to 5 s for it to exit.
      if (!processo.HasExited)
        processo.Kill();
      processo.WaitForExit(5000);
    }
  }

  /// <summary>
  /// xUnit creates one ServidorMitPlayerW for all tests of this class and disposes it after the
  /// last one.
  /// </summary>
  public class MitPlayerWTests : IClassFixture<ServidorMitPlayerW>
  {
    readonly ServidorMitPlayerW servidor;

    public MitPlayerWTests(ServidorMitPlayerW servidor)
    {
      this.servidor = servidor;
    }

    [Fact]
    public async Task DataHoraDevolveAHoraDoServidor()
    {
      DateTime antes = DateTime.Now;
      var resposta = await servidor.Get("/DataHora/ObtemDataHora");
      var json = JObject.Parse(await resposta.Content.ReadAsStringAsync());
      var data = new DateTime((int)json["ano"], (int)json["mes"], (int)json["dia"], (int)json["hora"], (int)json["minuto"], (int)json["segundo"]);

      Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
      // The reply carries only whole seconds, so each side gets a two-second margin.
      Assert.InRange(data, antes.AddSeconds(-2), DateTime.Now.AddSeconds(2));
    }

    [Fact]
    public async Task HomeMostraAViewCompiladaEmTempoDeExecucao()
    {
      var resposta = await servidor.Get("/");

      Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
      Assert.Contains("<h1>MIT Player W</h1>", await resposta.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task PrevisaoSemServicoDesenhaAImagemDeServicoInacessivel()
    {
      // No WCF is listening and the session value is meaningless, yet a 700-pixel-wide PNG is
      // still expected.
      var resposta = await servidor.Get("/PrevisaoTempo/ObtemImagemPrevisaoTempo?sequencialNoticia=1&larguraF=700&alturaF=400&dadosSessao=x");
      byte[] png = await resposta.Content.ReadAsByteArrayAsync();

      Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
      Assert.Equal("image/png", resposta.Content.Headers.ContentType.MediaType);
      using (var imagem = System.Drawing.Image.FromStream(new MemoryStream(png)))
        Assert.Equal(700, imagem.Width);
    }

    [Fact]
    public async Task ServicoWCFForaDoArInformaFalhaESegueRespondendo()
    {
      // The WCF address has no listener, so sucesso must be false. The DataHora call afterwards
      // proves the server keeps answering.
      var resposta = await servidor.Get("/Principal/VerificaServicoWCF");
      var json = JObject.Parse(await resposta.Content.ReadAsStringAsync());

      Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
      Assert.False((bool)json["sucesso"]);
      Assert.Equal(HttpStatusCode.OK, (await servidor.Get("/DataHora/ObtemDataHora")).StatusCode);
    }
  }
}
