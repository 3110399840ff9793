/*
 * Exercises the MetodosShared helpers: an authenticated POST against a local HttpListener that
 * rejects the first call, a zip-to-Base64 round trip, property copy and diff, a file MD5, version
 * comparison and zip extraction that must not escape its folder. Each test builds its own data;
 * NovaPasta gives file tests a fresh temp folder. The HTTP test runs a background thread that
 * serves requests and records tokens, headers and body for the asserts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using cloud.zalvivik.comuns.portable.Implementation;
using cloud.zalvivik.comuns.portable.Static;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace cloud.zalvivik.comuns.portable.Tests
{
  public class MetodosSharedTests
  {
    /// <summary>
    /// Has an int, a string and a list so serialization and property copy cover value, text and
    /// reference members.
    /// </summary>
    public class Item
    {
      public int Codigo { get; set; }
      public string Nome { get; set; }
      public List<string> Lista { get; set; }
    }

    static string NovaPasta()
    {
      // The GUID in "N" form is 32 hex digits without dashes, so every call gets a new, empty
      // folder.
      string pasta = Path.Combine(Path.GetTempPath(), "mshared_" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(pasta);
      return pasta;
    }

    [Fact]
    public async Task PostComTokenUsaCacheETrocaTokenApos401()
    {
      // Port 0 lets the OS pick a free port; the listener is stopped right away so HttpListener
      // can bind it.
      var livre = new TcpListener(IPAddress.Loopback, 0);
      livre.Start();
      int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
      livre.Stop();

      var listener = new HttpListener();
      listener.Prefixes.Add("http://127.0.0.1:" + porta + "/");
      listener.Start();
      // Written by the server thread and read by the test only after both calls have returned.
      int tokens = 0, posts = 0;
      var autorizacoes = new List<string>();
      string corpo = null;
      var servidor = new Thread(() =>
      {
        while (listener.IsListening)
        {
          HttpListenerContext ctx;
          // Stop makes GetContext throw, which ends the loop and the thread.
          try { ctx = listener.GetContext(); } catch { return; }
          string resposta = "";
          // Only this path issues tokens, numbered T1, T2, … by request count; any other path is
          // treated as the API call.
          if (ctx.Request.Url.AbsolutePath == "/api/api/Tokenp")
          {
            tokens++;
            resposta = "{\"Succeeded\":true,\"Token\":\"T" + tokens + "\",\"TokenType\":\"Bearer\",\"ExpiresIn\":3600}";
          }
          else
          {
            posts++;
            autorizacoes.Add(ctx.Request.Headers["Authorization"]);
            corpo = new StreamReader(ctx.Request.InputStream).ReadToEnd();
            // The first API call gets 401 with an empty body, every later one 200.
            if (posts == 1) ctx.Response.StatusCode = 401;
            else resposta = "{\"ok\":true}";
          }
          byte[] b = Encoding.UTF8.GetBytes(resposta);
          ctx.Response.OutputStream.Write(b, 0, b.Length);
          ctx.Response.Close();
        }
      }) { IsBackground = true };
      servidor.Start();
      try
      {
        string api = "http://127.0.0.1:" + porta + "/api/Teste";
        // Trace: r1 posts with T1, gets 401, fetches T2 and retries with T2; r2 reuses T2 without
        // asking again. That gives two tokens and the header sequence T1, T2, T2.
        ResultCallApi r1 = await MetodosShared.ExecPostAPIAsync(api, new { Valor = 7 }, 3, 10, false);
        ResultCallApi r2 = MetodosShared.ExecPostAPI(api, new { Valor = 8 }, 3, 10, false);

        Assert.True(r1.IsSuccessStatusCode);
        Assert.Equal("{\"ok\":true}", r1.Retorno);
        Assert.True(r2.IsSuccessStatusCode);
        Assert.Equal(2, tokens);
        Assert.Equal(new[] { "Bearer T1", "Bearer T2", "Bearer T2" }, autorizacoes);
        // corpo is overwritten by each POST, so it holds the last body, from r2.
        Assert.Equal("{\"Valor\":8}", corpo);
      }
      finally
      {
        // Stopping in finally frees the port and ends the server thread even when an assert fails.
        listener.Stop();
      }
    }

    [Fact]
    public void ZipObjToBase64VoltaPeloUnzip()
    {
      var item = new Item { Codigo = 3, Nome = "ação", Lista = new List<string> { "a", "b" } };

      string base64 = item.ZipObjToBase64();
      Item volta = base64.UnzipObjFromBase64<Item>();

      // gzip streams begin with byte 0x1f, so this checks the Base64 wraps compressed data.
      Assert.Equal(0x1f, Convert.FromBase64String(base64)[0]);
      // The non-ASCII text checks that the encoding survives the round trip.
      Assert.Equal("ação", volta.Nome);
      Assert.Equal(new[] { "a", "b" }, volta.Lista);
    }

    [Fact]
    public void CopiaPropriedadesCopiaValoresEListaDiferencas()
    {
      var origem = new Item { Codigo = 5, Nome = "x", Lista = new List<string> { "a" } };
      var destino = new Item();

      // Codigo and Nome are copied but Lista stays null, so only the list differs afterwards.
      Assert.True(MetodosShared.CopiaPropriedades(origem, destino));
      Assert.Equal(5, destino.Codigo);
      Assert.Equal("x", destino.Nome);
      Assert.Null(destino.Lista);

      var diferentes = MetodosShared.GeraListaPropriedadesDiferentes(origem, destino);
      Assert.Equal(new[] { "Lista" }, diferentes.Select(p => p.Name));
      destino.Nome = "y";
      // With Lista excluded, changing Nome makes it the only difference reported.
      Assert.Equal(new[] { "Nome" }, MetodosShared.GeraListaPropriedadesDiferentes(origem, destino, new List<string> { "Lista" }).Select(p => p.Name));
    }

    [Fact]
    public void CalculaCRCArquivoDaMd5OuVazio()
    {
      string arquivo = Path.Combine(NovaPasta(), "a.txt");
      File.WriteAllText(arquivo, "abc");

      // MD5 of the three bytes "abc", in lowercase hex; a missing file gives an empty string
      // instead of throwing.
      Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MetodosShared.CalculaCRCArquivo(arquivo));
      Assert.Equal(string.Empty, MetodosShared.CalculaCRCArquivo(arquivo + ".nao"));
    }

    [Fact]
    public void ComparaVersoesAppComparaPartesNumericas()
    {
      // Parts compare as numbers: 10 > 9 although "1.10.0" sorts before "1.9.5" as text, and 99 <
      // 128.
      Assert.True(MetodosShared.ComparaVersoesApp("1.10.0", "1.9.5") > 0);
      Assert.Equal(0, MetodosShared.ComparaVersoesApp("1.1.128", "1.1.128"));
      Assert.True(MetodosShared.ComparaVersoesApp("1.1.99", "1.1.128") < 0);
    }

    [Fact]
    public void UnZipFilesExtraiERecusaEntradaForaDaPasta()
    {
      string pasta = NovaPasta();
      string zip = Path.Combine(pasta, "pacote.zip");
      using (var zs = new ZipOutputStream(File.Create(zip)))
      {
        // Extracted naively into saida, "../fora.txt" would land in the parent folder, which the
        // test then checks stays empty.
        foreach (var nome in new[] { "sub/ok.txt", "../fora.txt" })
        {
          zs.PutNextEntry(new ZipEntry(nome));
          byte[] b = Encoding.ASCII.GetBytes(nome);
          zs.Write(b, 0, b.Length);
        }
      }
      string destino = Path.Combine(pasta, "saida");

      MetodosShared.UnZipFiles(zip, destino, null, true, true, true);

      // Each entry's content is its own name, so this confirms the right entry reached the right
      // path.
      Assert.Equal("sub/ok.txt", File.ReadAllText(Path.Combine(destino, "sub", "ok.txt")));
      Assert.False(File.Exists(Path.Combine(pasta, "fora.txt")));
      // After extraction the archive itself is expected to be gone.
      Assert.False(File.Exists(zip));
    }
  }
}
