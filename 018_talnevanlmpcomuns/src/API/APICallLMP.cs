/*
 * Builds endpoint addresses from static base strings and the running environment, then posts or
 * gets data against them and turns JSON replies into result objects. Most calls go through
 * MetodosShared with the same fixed retry and timing arguments. When the status is not successful,
 * they return a freshly constructed result object instead of null. The authentication calls use
 * the private SendPost or SendPostAsync instead. These serialize the model to JSON and return the
 * raw body, or an empty string when the status is not successful. PortalCloudPrix and
 * PortalCloudPrixFunction are shared static state that must be assigned before any call that
 * builds a URL from them.
 */
using cloud.zalvivik.comuns.Constantes;
using cloud.zalvivik.LMP.Shared.TO;
using cloud.zalvivik.comuns.portable.Implementation;
using cloud.zalvivik.comuns.portable.Static;
using cloud.zalvivik.comuns.portable.TO;
using System.Collections.Generic;
using System.Threading.Tasks;
using Portais = cloud.zalvivik.comuns.Constantes.Portais;
using Newtonsoft.Json;
using System.Net.Http;
using System.Text;
using cloud.zalvivik.comuns.portable.Helper;

namespace talnevan.lmp.comuns.API
{
  public class APICallLMP
  {
    public static Dictionary<string, string> AssinaturasComPermissao { get; set; } = new Dictionary<string, string>();

    /// <summary>
    /// Base prefix read by MontaUrlPortalCloudPrix and PortalCloudPrixFunctionsComunsUsuario. While
    /// it stays empty, those methods produce bare paths such as "/api/LogLMP".
    /// </summary>
    public static string PortalCloudPrix { get; set; } = string.Empty;

    /// <summary>
    /// Prefix read only by MontaLink. PortalCloudPrixFunctions(ambiente) returns a host but never
    /// stores it here, so callers must assign this themselves.
    /// </summary>
    public static string PortalCloudPrixFunction { get; set; } = string.Empty;

    /// <summary>
    /// Hosts chosen by PortalCloudPrixFunctions, one per environment branch.
    /// </summary>
    private struct PortalFunctionUrls
    {
      public static string DefaultUrl = "http://localhost:7071";
      public static string PrimaryUrl = "https://api-lmp-dev.cloudprix.com";
      public static string SecondaryUrl = "https://api-lmp-hml.cloudprix.com";
      public static string FallbackUrl = "https://api-lmp.cloudprix.com";
    }

    /// <summary>
    /// Key that CodePortalFunctions returns for the DEV environment. MontaLink places it in the
    /// code query parameter.
    /// </summary>
    public static string LMP_CODE_DEV => "L94tca3FUPDriJ3Ei0//TxmOzD69DhVlb8z7X4BamG0xU4c9hjcMLQ==";

    public static string LMP_CODE_HOMOLOG => "d29vfO1SYZbBRONq31GCcecFii3s4fYUvEycwrBqNJ4OjjyxXlb/rw==";

    public static string LMP_CODE_OFICIAL => "zegH7cT5IYQCgiyeVqjjh23icsupX4rvYmGbGpdis3/i1zRUfbVsKQ==";

    /// <summary>
    /// Plain concatenation with no separator, so portal must begin with "/".
    /// </summary>
    private static string MontaUrlPortalCloudPrix(string portal)
    {
      return PortalCloudPrix + portal;
    }

    private static string PortalCloudPrixFunctionsComunsUsuario(string portal)
    {
      return PortalCloudPrix.Replace("/usuario", "") + portal;
    }

    public static string MontaLink(string metodo, string authorizationKey)
    {
      return $"{PortalCloudPrixFunction}/api/{metodo}?code={authorizationKey}";
    }

    public static string PortalCloudPrixFunctions(string ambiente)
    {
      var servidor = PortalFunctionUrls.DefaultUrl;

      // Any ambiente other than the DEV and HOMOLOG constants, null included, falls to the default
      // branch.
      switch (ambiente)
      {
        case AmbienteExecucao._DEV_: servidor = PortalFunctionUrls.PrimaryUrl; break;
        case AmbienteExecucao._HOMOLOG_: servidor = PortalFunctionUrls.SecondaryUrl; break;
        default: servidor = PortalFunctionUrls.FallbackUrl; break;
      }

      return servidor;
    }

    public static string CodePortalFunctions(string ambiente)
    {
      var code = string.Empty;

      // Same environment mapping as PortalCloudPrixFunctions, so host and key stay paired when
      // both receive the same ambiente.
      switch (ambiente)
      {
        case AmbienteExecucao._DEV_: code = LMP_CODE_DEV; break;
        case AmbienteExecucao._HOMOLOG_: code = LMP_CODE_HOMOLOG; break;
        default: code = LMP_CODE_OFICIAL; break;
      }

      return code;
    }

    /// <summary>
    /// Compresses dados to Base64 before posting. The caller gets an empty DadosRetornoAPI, not
    /// null, when the call does not succeed.
    /// </summary>
    public static async Task<DadosRetornoAPI> ExecBuscaAssinaturas(string dados, ProxySettingsTO proxySettings = null)
    {
      DadosRetornoAPI retorno = new DadosRetornoAPI();
      // A null proxy is replaced by HelperLMP defaults. Every public call that takes a proxy
      // repeats this.
      if (proxySettings == null) proxySettings = HelperLMP.MontaProxySettingsLMP();

      // The numeric and boolean arguments keep the meanings MetodosShared gives them. They are
      // identical in every POST here except ExecExternalLogin.
      ResultCallApi result = await MetodosShared.ExecPostAPIAsync(MontaUrlPortalCloudPrix("/api/func-comuns-busca-assinaturas"), MetodosShared.ZipObjToBase64(dados), 3, 100, false, false, string.Empty, proxySettings);
      if (result.IsSuccessStatusCode)
      {
        retorno = JsonConvert.DeserializeObject<DadosRetornoAPI>(result.Retorno);
      }
      return retorno;
    }

    public static async Task<DadosRetornoAPI> ExecBuscaIdentificacaoDispositivo(string dados, ProxySettingsTO proxySettings = null)
    {
      DadosRetornoAPI retorno = new DadosRetornoAPI();
      if (proxySettings == null) proxySettings = HelperLMP.MontaProxySettingsLMP();

      // Unlike ExecBuscaAssinaturas, dados is sent uncompressed.
      ResultCallApi result = await MetodosShared.ExecPostAPIAsync(MontaUrlPortalCloudPrix("/api/BuscaDadosDispositivo"), dados, 3, 100, false, false, string.Empty, proxySettings);
      if (result.IsSuccessStatusCode)
      {
        retorno = JsonConvert.DeserializeObject<DadosRetornoAPI>(result.Retorno);
      }
      return retorno;
    }

    public static async Task<DadosRetornoAPI> ExecExternalLogin(string dados, ProxySettingsTO proxySettings = null)
    {
      DadosRetornoAPI retorno = new DadosRetornoAPI();
      if (proxySettings == null) proxySettings = HelperLMP.MontaProxySettingsLMP();

      // Uses the host with "/usuario" stripped and a compressed body. It passes true for the fifth
      // argument, where the other POSTs pass false.
      ResultCallApi result = await MetodosShared.ExecPostAPIAsync(PortalCloudPrixFunctionsComunsUsuario("/api/external-login"), MetodosShared.ZipObjToBase64(dados), 3, 100, true, false, string.Empty, proxySettings);
      if (result.IsSuccessStatusCode)
      {
        retorno = JsonConvert.DeserializeObject<DadosRetornoAPI>(result.Retorno);
      }
      return retorno;
    }

    public static async Task<DadosRetornoAPI> ExecVerificaCreditoAtivacao(string dados, ProxySettingsTO proxySettings = null)
    {
      DadosRetornoAPI retorno = new DadosRetornoAPI();
      if (proxySettings == null) proxySettings = HelperLMP.MontaProxySettingsLMP();

      ResultCallApi result = await MetodosShared.ExecPostAPIAsync(MontaUrlPortalCloudPrix("/api/VerificaCreditoAtivacao"), dados, 3, 100, false, false, string.Empty, proxySettings);
      if (result.IsSuccessStatusCode)
      {
        retorno = JsonConvert.DeserializeObject<DadosRetornoAPI>(result.Retorno);
      }
      return retorno;
    }

    public static async Task<DadosRetornoAPI> ObtemConfiguracoesNuvem(ProxySettingsTO proxySettings = null)
    {
      DadosRetornoAPI retorno = new DadosRetornoAPI();
      if (proxySettings == null) proxySettings = HelperLMP.MontaProxySettingsLMP();

      // The only GET. The key comes from Portais.GetAmbiente(), but the host comes from
      // PortalCloudPrixFunction, so the two must describe the same environment.
      ResultCallApi result = await MetodosShared.ExecGetAPIAsync(MontaLink("ObtemConfiguracoesNuvem", CodePortalFunctions(Portais.GetAmbiente())), 3, 100, true, proxySettings);
      if (result.IsSuccessStatusCode)
      {
        retorno = JsonConvert.DeserializeObject<DadosRetornoAPI>(result.Retorno);
      }
      return retorno;
    }

    public static async Task<DadosRetornoAPI> VerificaObrigatoriedadeBancoDados(string dados, ProxySettingsTO proxySettings = null)
    {
      DadosRetornoAPI retorno = new DadosRetornoAPI();
      if (proxySettings == null) proxySettings = HelperLMP.MontaProxySettingsLMP();

      ResultCallApi result = await MetodosShared.ExecPostAPIAsync(MontaUrlPortalCloudPrix("/api/VerificaObrigatoriedadeBancoDados"), dados, 3, 100, false, false, string.Empty, proxySettings);
      if (result.IsSuccessStatusCode)
      {
        retorno = JsonConvert.DeserializeObject<DadosRetornoAPI>(result.Retorno);
      }
      return retorno;
    }

    public static async Task<ResultCallApi> ExecutaApiEnviaLogLMP(HashSet<LogLMP> dados, ProxySettingsTO proxySettings = null)
    {
      ResultCallApi result = new ResultCallApi();

      if (proxySettings == null) proxySettings = HelperLMP.MontaProxySettingsLMP();

      // The HashSet is passed as an object, not pre-serialized or compressed.
      ResultCallApi response = await MetodosShared.ExecPostAPIAsync(MontaUrlPortalCloudPrix("/api/LogLMP"), dados, 3, 100, false, false, string.Empty, proxySettings);
      if (response.IsSuccessStatusCode)
      {
        // The server's JSON replaces the transport result entirely. On failure the caller gets a
        // new ResultCallApi instead.
        result = JsonConvert.DeserializeObject<ResultCallApi>(response.Retorno);
      }
      return result;
    }


    public static async Task<ResultCallApi> ExecutaApiEsqueceuSenhaLMP(string dados, ProxySettingsTO proxySettings = null)
    {
      ResultCallApi result = new ResultCallApi();

      if (proxySettings == null) proxySettings = HelperLMP.MontaProxySettingsLMP();

      // Posted uncompressed to the host with "/usuario" stripped.
      ResultCallApi response = await MetodosShared.ExecPostAPIAsync(PortalCloudPrixFunctionsComunsUsuario("/api/func-lmp-esqueceu-senha-em-lote"), dados, 3, 100, false, false, string.Empty, proxySettings);
      if (response.IsSuccessStatusCode)
      {
        result = JsonConvert.DeserializeObject<ResultCallApi>(response.Retorno);
      }
      return result;
    }

    private static string SendPost(string link, object model, ProxySettingsTO proxySettings = null, int timeOutEmSegundos = 100)
    {
      string retorno = string.Empty;

      // Both the client and the request are disposed when the method returns, because of the using
      // declarations.
      using var httpClient = HttpClientHelper.FabricaHttpClient(proxySettings, timeOutEmSegundos);

      using var requestMessage = new HttpRequestMessage(HttpMethod.Post, link);

      var modelJson = JsonConvert.SerializeObject(model);
      requestMessage.Content = new StringContent(modelJson, Encoding.UTF8, "application/json");
      // Blocks the calling thread on .Result until the response arrives.
      var response = httpClient.SendAsync(requestMessage).Result;

      // A non-success status yields an empty string. The token methods below test for that with
      // IsNullOrEmpty.
      if (response.IsSuccessStatusCode)
      {
        retorno = response.Content.ReadAsStringAsync().Result;
      }

      return retorno;
    }

    /// <summary>
    /// Asynchronous twin of SendPost with the same empty-string result on failure.
    /// </summary>
    private static async Task<string> SendPostAsync(string link, object model, ProxySettingsTO proxySettings = null, int timeOutEmSegundos = 100)
    {
      string retorno = string.Empty;

      using var httpClient = HttpClientHelper.FabricaHttpClient(proxySettings, timeOutEmSegundos);

      using var requestMessage = new HttpRequestMessage(HttpMethod.Post, link);

      var modelJson = JsonConvert.SerializeObject(model);
      requestMessage.Content = new StringContent(modelJson, Encoding.UTF8, "application/json");
      var response = await httpClient.SendAsync(requestMessage);

      if (response.IsSuccessStatusCode)
      {
        retorno = await response.Content.ReadAsStringAsync();
      }

      return retorno;
    }

    public static async Task<string> ExecAuthenticationAsync(string portal, string dado)
    {
      // The portal value fills the "{portal}" placeholder of DominioLogin, prefixed by
      // Portais.Protocolo.
      string link = $"{Portais.Protocolo}://{Portais.MetodosUsuario.DominioLogin.Replace("{portal}", portal)}";
      // dado travels inside the obj field of AuthenticationData, not as the whole body.
      var dadoJsonCompactado = new AuthenticationData() { obj = dado };

      // Always uses default proxy settings, and returns the raw body without deserializing it.
      var retorno = await SendPostAsync(link, dadoJsonCompactado, HelperLMP.MontaProxySettingsLMP());

      return retorno;
    }

    /// <summary>
    /// Two-string overload. A call with three strings resolves to the login, password and portal
    /// overload further down.
    /// </summary>
    public static string ExecAuthentication(string portal, string dado)
    {
      string link = $"{Portais.Protocolo}://{Portais.MetodosUsuario.DominioLogin.Replace("{portal}", portal)}";
      var dadoJsonCompactado = new AuthenticationData() { obj = dado };

      var retorno = SendPost(link, dadoJsonCompactado, HelperLMP.MontaProxySettingsLMP());

      return retorno;
    }

    public static async Task<string> ExecVerifyMfaCodeAsync(string portal, string dado)
    {
      // Same pattern as ExecAuthenticationAsync, but with the MFA-verification domain template.
      string link = $"{Portais.Protocolo}://{Portais.MetodosUsuario.DominioVerificarMFA.Replace("{portal}", portal)}";
      var dadoJsonCompactado = new AuthenticationData() { obj = dado };

      var retorno = await SendPostAsync(link, dadoJsonCompactado, HelperLMP.MontaProxySettingsLMP());
      return retorno;
    }


    public static string ExecExit(string portal, string dado)
    {
      // Synchronous logout, using the DominioLogout template and the same obj wrapper.
      string link = $"{Portais.Protocolo}://{Portais.MetodosUsuario.DominioLogout.Replace("{portal}", portal)}";
      var dadoJsonCompactado = new AuthenticationData() { obj = dado };

      var retorno = SendPost(link, dadoJsonCompactado, HelperLMP.MontaProxySettingsLMP());

      return retorno;
    }


    /// <summary>
    /// Método que chama api lmp login api (manufatura externo)
    /// </summary>
    /// <param name="login">Usuário</param>
    /// <param name="senha">Senha do usuário (sem criptografia)</param>
    /// <param name="portal">Portal do LMP do usuário.</param>
    /// <param name="proxy">Proxy do usuário logado</param>
    /// <returns>Retorna ReturnedDataFromToken com as informações de token</returns>
    public static ReturnedDataFromToken ExecAuthenticationManufatura(string login, string senha, string portal, ProxySettingsTO proxy = null)
    {
      RequiredDataForToken dados = new RequiredDataForToken();
      dados.Email = login;
      dados.Password = senha;

      // portal should have no trailing slash, or the path gets a double "/". No timeout parameter
      // is exposed, so SendPost's default of 100 applies.
      string link = $"{portal}/usuario/api/identity/authentication/login";
      if (proxy == null) proxy = HelperLMP.MontaProxySettingsLMP();
      string retorno = SendPost(link, dados, proxy);

      // Succeeded = false survives only when the body is empty. A non-empty body replaces the
      // whole object, so Succeeded then comes from the server.
      ReturnedDataFromToken TokenJson = new ReturnedDataFromToken() { Succeeded = false };

      if (!string.IsNullOrEmpty(retorno))
      {
        TokenJson = JsonConvert.DeserializeObject<ReturnedDataFromToken>(retorno);
      }

      return TokenJson;
    }


    /// <summary>
    /// Método que chama api lmp login api (padrão gateway)
    /// </summary>
    /// <param name="login">Usuário</param>
    /// <param name="senha">Senha do usuário (sem criptografia)</param>
    /// <param name="portal">Portal do LMP do usuário.</param>
    /// <returns>Retorna ReturnedDataFromToken com as informações de token</returns>
    public static ReturnedDataFromToken ExecAuthenticationGateway(string login, string senha, string portal, ProxySettingsTO proxySettings = null, int timeOutEmSegundos = 100)
    {
      RequiredDataForToken dados = new RequiredDataForToken();
      dados.Email = login;
      dados.Password = senha;

      if (proxySettings == null) proxySettings = HelperLMP.MontaProxySettingsLMP();

      // Same endpoint as ExecAuthenticationManufatura, but the caller can set the timeout.
      string link = portal + "/usuario/api/identity/authentication/login";
      string retorno = SendPost(link, dados, proxySettings, timeOutEmSegundos);

      ReturnedDataFromToken TokenJson = new ReturnedDataFromToken() { Succeeded = false };

      if (!string.IsNullOrEmpty(retorno))
      {
        TokenJson = JsonConvert.DeserializeObject<ReturnedDataFromToken>(retorno);
      }

      return TokenJson;
    }


    /// <summary>
    /// Método que chama identity API response
    /// </summary>
    /// <param name="login">Usuário</param>
    /// <param name="senha">Senha do usuário (sem criptografia)</param>
    /// <param name="portal">Portal do LMP do usuário.</param>
    /// <returns>Retorna ReturnedDataFromToken com as informações de token</returns>
    public static ReturnedDataFromToken ExecAuthentication(string login, string senha, string portal, ProxySettingsTO proxySettings = null, int timeOutEmSegundos = 100)
    {
      RequiredDataForToken dados = new RequiredDataForToken();
      dados.Email = login;
      dados.Password = senha;

      if (proxySettings == null) proxySettings = HelperLMP.MontaProxySettingsLMP();

      // Posts to "/usuario/api/authentication", a different path from the two identity login
      // methods above.
      string link = $"{portal}/usuario/api/authentication";
      string retorno = SendPost(link, dados, proxySettings, timeOutEmSegundos);
      ReturnedDataFromToken TokenJson = new ReturnedDataFromToken() { Succeeded = false };

      // Empty body keeps the default Succeeded = false. Otherwise the deserialized reply is
      // returned unchanged.
      if (!string.IsNullOrEmpty(retorno))
      {
        TokenJson = JsonConvert.DeserializeObject<ReturnedDataFromToken>(retorno);
      }

      return TokenJson;
    }

  }
}
