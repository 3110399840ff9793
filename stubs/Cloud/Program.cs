// Stand-in for the maker's cloud web services (LMP cloud API: licences, sign-in and MFA, logs,
// system info, update packages, backup upload and status; IoT messages and feedback; the blacklist
// report of UpdateLmpService) and for the outside HTTP services the code reads (CPTEC city list and
// weather XML, an RSS feed, the postcode lookup). None of them can be reached here.
//
// One small HTTP server on 127.0.0.1:
//   dotnet CloudStandIn.dll [porta (8091)] [pasta de dados (./dados)]
// The routes live in <dados>/cloud.json ("Rotas": path template -> action), so a new caller needs one
// line there. Licence endpoints always refuse. Sign-in accepts only the user and password named in
// cloud.json. The code's channel prefixes (/cloudprix, /administrativo, /mgv, /iot) are taken off
// the path first. What is posted is kept in <dados>/recebidos/ and handed back where the callers read it.
// Unknown paths answer 404 and are listed in <dados>/recebidos/rotas-desconhecidas.log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Logging;

namespace CloudStandIn
{
  public class Rota
  {
    public string Caminho { get; set; }
    public string[] Metodos { get; set; }
    public string Acao { get; set; }
    public string Nome { get; set; }
    public string Arquivo { get; set; }
    public string ArquivoPadrao { get; set; }
    public JsonNode Resposta { get; set; }
  }

  public class Configuracao
  {
    public string Usuario { get; set; }
    public string Senha { get; set; }
    public string CodigoMFA { get; set; }
    public JsonNode FrequenciasFeedback { get; set; }
    public List<string> Canais { get; set; }
    public List<Rota> Rotas { get; set; }
  }

  public static class Program
  {
    static readonly JsonSerializerOptions opcoesJson = new JsonSerializerOptions
    {
      PropertyNameCaseInsensitive = true,
      ReadCommentHandling = JsonCommentHandling.Skip,
      AllowTrailingCommas = true
    };

    static readonly JsonSerializerOptions opcoesSaida = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    static readonly object trava = new object();
    static string pastaDados;
    static string pastaRecebidos;
    static Configuracao cfg;

    public static void Main(string[] args)
    {
      int porta = args.Length > 0 ? int.Parse(args[0]) : 8091;
      pastaDados = Path.GetFullPath(args.Length > 1 ? args[1] : "dados");
      pastaRecebidos = Path.Combine(pastaDados, "recebidos");
      Directory.CreateDirectory(pastaRecebidos);
      cfg = JsonSerializer.Deserialize<Configuracao>(File.ReadAllText(Path.Combine(pastaDados, "cloud.json")), opcoesJson);

      var builder = WebApplication.CreateSlimBuilder();
      builder.WebHost.UseUrls($"http://127.0.0.1:{porta}");
      builder.Logging.SetMinimumLevel(LogLevel.Warning);
      var app = builder.Build();

      // The code's channels (Canais: <base>/cloudprix, /administrativo, /mgv, /iot, each with -dev or
      // -homolog in those environments) share one route table: the channel is taken off the path.
      var prefixoCanal = new Regex("^/(" + string.Join("|", cfg.Canais ?? new List<string>()) + ")(-dev|-homolog)?(?=/|$)", RegexOptions.IgnoreCase);
      // The token address is built from the called address (<its folder>/api/Token<portal>), so
      // any path ending in /api/Token<portal> is taken as /api/Token<portal>.
      var caminhoToken = new Regex("/api/Token[^/]*$", RegexOptions.IgnoreCase);
      app.Use((ctx, proximo) =>
      {
        var canal = prefixoCanal.Match(ctx.Request.Path.Value ?? string.Empty);
        if (canal.Success) ctx.Request.Path = ctx.Request.Path.Value.Substring(canal.Length);
        var token = caminhoToken.Match(ctx.Request.Path.Value ?? string.Empty);
        if (token.Success) ctx.Request.Path = token.Value;
        return proximo(ctx);
      });
      app.UseRouting();

      foreach (var rota in cfg.Rotas)
      {
        app.MapMethods(rota.Caminho, rota.Metodos ?? new[] { "GET", "POST", "PUT" }, (RequestDelegate)(ctx => Atende(ctx, rota)));
      }
      app.MapFallback((RequestDelegate)(async ctx =>
      {
        string linha = $"{DateTime.Now:s} {ctx.Request.Method} {ctx.Request.Path}{ctx.Request.QueryString}";
        Console.WriteLine("Rota desconhecida: " + linha);
        lock (trava) File.AppendAllText(Path.Combine(pastaRecebidos, "rotas-desconhecidas.log"), linha + Environment.NewLine);
        await Responde(ctx, 404, new JsonObject { ["Sucesso"] = false, ["MsgErro"] = "Rota não atendida pelo stand-in." });
      }));

      Console.WriteLine($"Cloud stand-in em http://127.0.0.1:{porta} (dados: {pastaDados})");
      app.Run();
    }

    static async Task Atende(HttpContext ctx, Rota rota)
    {
      string corpo = await new StreamReader(ctx.Request.Body, Encoding.UTF8).ReadToEndAsync();
      JsonNode dado = LeJson(corpo);
      string nome = rota.Nome ?? ctx.Request.RouteValues["nome"]?.ToString();
      Console.WriteLine($"{DateTime.Now:s} {ctx.Request.Method} {ctx.Request.Path} -> {rota.Acao}");

      switch (rota.Acao)
      {
        case "recusa":
          await Responde(ctx, 403, new JsonObject { ["Sucesso"] = false, ["Succeeded"] = false, ["MsgErro"] = "Licença recusada." });
          break;

        case "bloqueio":
          // Licence-block state: every subscription asked about is answered as blocked.
          var bloqueio = new JsonObject();
          foreach (JsonNode assinatura in (dado?["ListaDeAssinaturas"] as JsonArray) ?? new JsonArray())
            bloqueio[assinatura.ToString()] = new JsonObject { ["bloqueada"] = true };
          await Responde(ctx, 200, new JsonObject { ["Sucesso"] = true, ["RetornoObj"] = bloqueio });
          break;

        case "login":
          await Login(ctx, dado ?? LeFormulario(corpo));
          break;

        case "mfa":
          bool codigoValido = Folhas(dado).Contains(cfg.CodigoMFA);
          await Responde(ctx, codigoValido ? 200 : 401, new JsonObject { ["Sucesso"] = codigoValido, ["Succeeded"] = codigoValido });
          break;

        case "guarda":
          string id = Guarda(nome, ctx, dado, corpo);
          await Responde(ctx, 200, rota.Resposta?.DeepClone() ?? new JsonObject { ["Sucesso"] = true, ["RetornoString"] = id });
          break;

        case "guarda-lista":
          int quantidade = Itens(dado);
          string idLista = Guarda(nome, ctx, dado, corpo);
          var respostas = new JsonArray();
          for (int i = 0; i < quantidade; i++) respostas.Add(new JsonObject { ["Sucesso"] = true, ["RetornoString"] = $"{idLista}-{i}" });
          await Responde(ctx, 200, respostas);
          break;

        case "devolve":
          await Responde(ctx, 200, new JsonArray(LeGuardados(nome).Select(e => (JsonNode)e).ToArray()));
          break;

        case "feedback":
          await Feedback(ctx, nome);
          break;

        case "resposta":
          await Responde(ctx, 200, rota.Resposta?.DeepClone() ?? new JsonObject { ["Sucesso"] = true });
          break;

        case "arquivo":
          await EnviaArquivo(ctx, rota);
          break;

        case "cidades":
          await ListaCidades(ctx);
          break;

        case "cep":
          await BuscaCep(ctx);
          break;

        case "backup-frame":
        case "backup-salva":
        case "backup-status":
          await Backup(ctx, rota.Acao, Desembrulha(dado));
          break;

        case "update-info":
        case "update-download":
          await Update(ctx, rota.Acao == "update-download");
          break;

        default:
          await Responde(ctx, 500, new JsonObject { ["Sucesso"] = false, ["MsgErro"] = "Ação desconhecida: " + rota.Acao });
          break;
      }
    }

    // ---- Sign-in: only the user and password of cloud.json ----

    static async Task Login(HttpContext ctx, JsonNode dado)
    {
      string usuario = null, senha = null;
      ProcuraCredenciais(dado, ref usuario, ref senha);
      bool aceito = usuario != null && senha != null
        && string.Equals(usuario, cfg.Usuario, StringComparison.OrdinalIgnoreCase) && senha == cfg.Senha;
      if (aceito)
      {
        await Responde(ctx, 200, new JsonObject
        {
          ["Succeeded"] = true,
          ["Sucesso"] = true,
          ["Token"] = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)),
          ["TokenType"] = "Bearer",
          ["ExpiresIn"] = 3600
        });
      }
      else
      {
        await Responde(ctx, 401, new JsonObject { ["Succeeded"] = false, ["Sucesso"] = false, ["MsgErro"] = "Usuário ou senha inválidos." });
      }
    }

    static void ProcuraCredenciais(JsonNode no, ref string usuario, ref string senha)
    {
      no = Desembrulha(no);
      if (no is JsonObject obj)
      {
        foreach (var par in obj)
        {
          string chave = par.Key.ToLowerInvariant();
          if (par.Value is JsonValue valor && valor.TryGetValue(out string texto))
          {
            if (chave is "email" or "login" or "usuario" or "user" or "username") usuario ??= texto;
            else if (chave is "password" or "senha") senha ??= texto;
            else ProcuraCredenciais(par.Value, ref usuario, ref senha);
          }
          else ProcuraCredenciais(par.Value, ref usuario, ref senha);
        }
      }
      else if (no is JsonArray lista)
      {
        foreach (var item in lista) ProcuraCredenciais(item, ref usuario, ref senha);
      }
    }

    // ---- What is posted is kept, one JSON line per call, in recebidos/<nome>.jsonl ----

    static string Guarda(string nome, HttpContext ctx, JsonNode dado, string corpo)
    {
      string id = Guid.NewGuid().ToString("N");
      var entrada = new JsonObject
      {
        ["Id"] = id,
        ["Quando"] = DateTime.Now.ToString("s", CultureInfo.InvariantCulture),
        ["Caminho"] = ctx.Request.Path.ToString() + ctx.Request.QueryString,
        ["Corpo"] = Abre(dado) ?? JsonValue.Create(corpo)
      };
      lock (trava) File.AppendAllText(Path.Combine(pastaRecebidos, nome + ".jsonl"), entrada.ToJsonString(opcoesSaida) + Environment.NewLine);
      return id;
    }

    static List<JsonObject> LeGuardados(string nome)
    {
      string arquivo = Path.Combine(pastaRecebidos, nome + ".jsonl");
      lock (trava)
      {
        if (!File.Exists(arquivo)) return new List<JsonObject>();
        return File.ReadAllLines(arquivo).Where(l => l.Length > 0).Select(l => JsonNode.Parse(l).AsObject()).ToList();
      }
    }

    /// <summary>
    /// Hands the pending feedback messages to the LMP once: a zipped Base64 list of JSON strings
    /// in RetornoString and the polling frequencies in RetornoObj, then empties the queue.
    /// </summary>
    static async Task Feedback(HttpContext ctx, string nome)
    {
      List<string> mensagens;
      lock (trava)
      {
        mensagens = LeGuardados(nome).Select(e => e["Corpo"] is JsonValue v && v.TryGetValue(out string s) ? s : e["Corpo"]?.ToJsonString()).ToList();
        File.Delete(Path.Combine(pastaRecebidos, nome + ".jsonl"));
      }
      await Responde(ctx, 200, new JsonObject
      {
        ["Sucesso"] = true,
        ["RetornoString"] = ZipBase64(JsonSerializer.Serialize(mensagens)),
        ["RetornoObj"] = new JsonObject { ["Frequencias"] = cfg.FrequenciasFeedback?.DeepClone() ?? new JsonArray() }
      });
    }

    // ---- Backups: frames saved to recebidos/backups/<assinatura>/, joined when saving is asked ----

    static async Task Backup(HttpContext ctx, string acao, JsonNode dado)
    {
      string assinatura = Valor(dado, "IdAssinatura") ?? "sem-assinatura";
      string pasta = Path.Combine(pastaRecebidos, "backups", assinatura);
      Directory.CreateDirectory(pasta);
      if (acao == "backup-frame")
      {
        int frame = int.TryParse(Valor(dado, "Frame"), out int f) ? f : Directory.GetFiles(pasta, "*.frame").Length;
        string conteudo = Valor(dado, "ConteudoFrame") ?? string.Empty;
        byte[] bytes;
        try { bytes = Convert.FromBase64String(conteudo); } catch (FormatException) { bytes = Encoding.UTF8.GetBytes(conteudo); }
        File.WriteAllBytes(Path.Combine(pasta, $"{frame:D6}.frame"), bytes);
        File.Delete(Path.Combine(pasta, "salvo.txt"));
        await Responde(ctx, 200, new JsonObject { ["Sucesso"] = true, ["RetornoString"] = $"{assinatura}-{frame}" });
      }
      else if (acao == "backup-salva")
      {
        string nomeArquivo = (Valor(dado, "ArquivoFinalBackup") ?? Valor(dado, "NomeArquivo") ?? $"backup_{DateTime.Now:yyyyMMddHHmmss}.zip").Replace('\\', '/');
        string final = Path.Combine(pasta, Path.GetFileName(nomeArquivo));
        using (var saida = File.Create(final))
        {
          foreach (string frame in Directory.GetFiles(pasta, "*.frame").OrderBy(a => a))
          {
            using (var entrada = File.OpenRead(frame)) entrada.CopyTo(saida);
            File.Delete(frame);
          }
        }
        File.WriteAllText(Path.Combine(pasta, "salvo.txt"), Path.GetFileName(final));
        // The answer is the numeric id of the save request, which the caller keeps to follow it.
        await Responde(ctx, 200, new JsonObject { ["Sucesso"] = true, ["RetornoString"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString() });
      }
      else
      {
        string marca = Path.Combine(pasta, "salvo.txt");
        bool salvo = File.Exists(marca);
        await Responde(ctx, 200, new JsonObject
        {
          ["Sucesso"] = salvo,
          ["RetornoString"] = salvo ? File.ReadAllText(marca) : null,
          ["MsgErro"] = salvo ? null : "Backup ainda não salvo."
        });
      }
    }

    // ---- Update package: <dados>/update/updatelmp.zip and its version in versao.txt ----

    static async Task Update(HttpContext ctx, bool download)
    {
      string pacote = Path.Combine(pastaDados, "update", "updatelmp.zip");
      string arquivoVersao = Path.Combine(pastaDados, "update", "versao.txt");
      bool existe = File.Exists(pacote);
      if (!download)
      {
        await Responde(ctx, 200, new JsonObject
        {
          ["Sucesso"] = true,
          ["RetornoObj"] = new JsonObject
          {
            ["UpdateDisponivel"] = existe,
            ["VersaoDisponivel"] = existe && File.Exists(arquivoVersao) ? File.ReadAllText(arquivoVersao).Trim() : null,
            ["VersaoSoftwareId"] = existe ? 1 : 0
          }
        });
      }
      else if (existe)
      {
        byte[] bytes = File.ReadAllBytes(pacote);
        await Responde(ctx, 200, new JsonObject
        {
          ["Sucesso"] = true,
          ["RetornoObj"] = new JsonObject
          {
            ["FileContent"] = Convert.ToBase64String(bytes),
            ["CRC"] = Convert.ToHexString(MD5.HashData(bytes)).ToLowerInvariant()
          }
        });
      }
      else
      {
        await Responde(ctx, 404, new JsonObject { ["Sucesso"] = false, ["MsgErro"] = "Nenhum pacote de atualização." });
      }
    }

    // ---- Files from the data folder: weather XML, RSS, downloads ----

    static async Task EnviaArquivo(HttpContext ctx, Rota rota)
    {
      string relativo = rota.Arquivo;
      foreach (var valor in ctx.Request.RouteValues) relativo = relativo.Replace("{" + valor.Key + "}", valor.Value?.ToString());
      string caminho = Path.GetFullPath(Path.Combine(pastaDados, relativo));
      if (!File.Exists(caminho) && rota.ArquivoPadrao != null) caminho = Path.Combine(pastaDados, rota.ArquivoPadrao);
      if (!caminho.StartsWith(pastaDados) || !File.Exists(caminho))
      {
        ctx.Response.StatusCode = 404;
        return;
      }
      if (!new FileExtensionContentTypeProvider().TryGetContentType(caminho, out string tipo)) tipo = "application/octet-stream";
      ctx.Response.ContentType = tipo;
      await ctx.Response.SendFileAsync(caminho);
    }

    /// <summary>
    /// Answers like the CPTEC service's listaCidades?city=NAME: the cities of cidades.csv
    /// (id;nome;uf) whose name, without accents and in any case, contains NAME, as ISO-8859-1 XML.
    /// </summary>
    static async Task ListaCidades(HttpContext ctx)
    {
      string procurado = SemAcentos(ctx.Request.Query["city"].ToString()).Trim().ToUpperInvariant();
      var raiz = new XElement("cidades");
      foreach (string linha in File.ReadAllLines(Path.Combine(pastaDados, "cidades.csv"), Encoding.UTF8))
      {
        string[] campos = linha.Split(';');
        if (campos.Length == 3 && campos[0].All(char.IsDigit) && procurado.Length > 0 && SemAcentos(campos[1]).ToUpperInvariant().Contains(procurado))
        {
          raiz.Add(new XElement("cidade", new XElement("nome", campos[1]), new XElement("uf", campos[2]), new XElement("id", campos[0])));
        }
      }
      byte[] xml = Encoding.Latin1.GetBytes("<?xml version='1.0' encoding='ISO-8859-1'?>" + raiz.ToString(SaveOptions.DisableFormatting));
      ctx.Response.ContentType = "text/xml; charset=ISO-8859-1";
      await ctx.Response.Body.WriteAsync(xml);
    }

    /// <summary>
    /// Answers like the postcode service's ws/CEP/json/: the entry of ceps.json, {"erro": true}
    /// for an unknown postcode and 400 for one that is not 8 digits.
    /// </summary>
    static async Task BuscaCep(HttpContext ctx)
    {
      string cep = new string((ctx.Request.RouteValues["cep"]?.ToString() ?? string.Empty).Where(char.IsDigit).ToArray());
      if (cep.Length != 8)
      {
        ctx.Response.StatusCode = 400;
        return;
      }
      JsonNode ceps = JsonNode.Parse(File.ReadAllText(Path.Combine(pastaDados, "ceps.json")), null, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip });
      await Responde(ctx, 200, ceps[cep]?.DeepClone() ?? new JsonObject { ["erro"] = true });
    }

    // ---- Helpers ----

    static Task Responde(HttpContext ctx, int status, JsonNode resposta)
    {
      ctx.Response.StatusCode = status;
      ctx.Response.ContentType = "application/json; charset=utf-8";
      return ctx.Response.WriteAsync(resposta?.ToJsonString(opcoesSaida) ?? "null");
    }

    static JsonNode LeJson(string texto)
    {
      try { return string.IsNullOrWhiteSpace(texto) ? null : JsonNode.Parse(texto); }
      catch (JsonException) { return null; }
    }

    static JsonNode LeFormulario(string corpo)
    {
      var obj = new JsonObject();
      foreach (var par in QueryHelpers.ParseQuery(corpo)) obj[par.Key] = par.Value.ToString();
      return obj;
    }

    /// <summary>
    /// Callers often send their data as text: JSON inside a JSON string, or JSON zipped to Base64
    /// (gzip). This opens such a string into its JSON; anything else is returned as it is.
    /// </summary>
    static JsonNode Desembrulha(JsonNode no)
    {
      if (no is JsonValue valor && valor.TryGetValue(out string texto) && texto.Length > 1)
      {
        string aberto = null;
        if (texto[0] == '{' || texto[0] == '[')
        {
          aberto = texto;
        }
        else
        {
          try
          {
            using var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(texto)), CompressionMode.Decompress);
            aberto = new StreamReader(gzip, Encoding.UTF8).ReadToEnd();
          }
          catch (Exception) { }
        }
        JsonNode json = aberto == null ? null : LeJson(aberto);
        if (json != null) return Desembrulha(json);
      }
      return no;
    }

    /// <summary>A copy of the tree with every zipped or nested JSON text opened, for keeping.</summary>
    static JsonNode Abre(JsonNode no)
    {
      no = Desembrulha(no);
      if (no is JsonObject obj) return new JsonObject(obj.Select(p => KeyValuePair.Create(p.Key, Abre(p.Value))));
      if (no is JsonArray lista) return new JsonArray(lista.Select(Abre).ToArray());
      return no?.DeepClone();
    }

    /// <summary>How many items a posted list holds: the list itself or the first list inside the object.</summary>
    static int Itens(JsonNode no)
    {
      no = Desembrulha(no);
      if (no is JsonArray lista) return lista.Count;
      if (no is JsonObject obj)
      {
        foreach (var par in obj)
        {
          if (Desembrulha(par.Value) is JsonArray interna) return interna.Count;
        }
      }
      return 1;
    }

    static string ZipBase64(string texto)
    {
      var saida = new MemoryStream();
      using (var gzip = new GZipStream(saida, CompressionMode.Compress)) gzip.Write(Encoding.UTF8.GetBytes(texto));
      return Convert.ToBase64String(saida.ToArray());
    }

    /// <summary>All texts and numbers in a JSON tree, zipped or nested ones opened.</summary>
    static IEnumerable<string> Folhas(JsonNode no)
    {
      no = Desembrulha(no);
      if (no is JsonObject obj) return obj.SelectMany(p => Folhas(p.Value));
      if (no is JsonArray lista) return lista.SelectMany(Folhas);
      if (no is JsonValue valor) return new[] { valor.TryGetValue(out string s) ? s : valor.ToJsonString() };
      return Enumerable.Empty<string>();
    }

    static string Valor(JsonNode no, string nome)
    {
      if (no is JsonObject obj)
      {
        foreach (var par in obj)
        {
          if (string.Equals(par.Key, nome, StringComparison.OrdinalIgnoreCase) && par.Value is JsonValue v)
            return v.TryGetValue(out string s) ? s : v.ToJsonString();
          string interno = Valor(Desembrulha(par.Value), nome);
          if (interno != null) return interno;
        }
      }
      return null;
    }

    static string SemAcentos(string texto)
    {
      var sb = new StringBuilder();
      foreach (char c in texto.Normalize(NormalizationForm.FormD))
      {
        if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark) sb.Append(c);
      }
      return sb.ToString().Normalize(NormalizationForm.FormC);
    }
  }
}
