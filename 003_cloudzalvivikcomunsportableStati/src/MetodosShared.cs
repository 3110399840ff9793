/*
 * Helpers for calling HTTP APIs with retries and cached bearer tokens, turning objects into
 * gzipped Base64 JSON, copying and comparing properties by reflection, converting database values,
 * and extracting zip archives. The POST and GET methods obtain an HttpClient from HttpClientHelper
 * for each attempt and dispose it afterwards. They block on the response, normalize JSON bodies
 * through TrataRespostaApi, and report through a ResultCallApi instead of throwing. Authenticated
 * calls go through BuscaToken, which keys dicTokenCache by the SHA-256 of the serialized
 * credentials; a 401 response evicts that entry so the next attempt fetches a new token. The HTTP
 * methods trace their progress through ConsoleLogTrace, which writes only when GeraLogTrace is on
 * and ArquivoLog is set.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using cloud.zalvivik.comuns.portable.Helper;
using cloud.zalvivik.comuns.portable.Implementation;
using cloud.zalvivik.comuns.portable.TO;
using Newtonsoft.Json;

namespace cloud.zalvivik.comuns.portable.Static
{
    public static class MetodosShared
    {
        #region Trace
        /// <summary>
        /// Trace switch that ConsoleLogTrace reads on every call; while it is false no log file is
        /// touched, whatever ArquivoLog holds.
        /// </summary>
        public static bool GeraLogTrace { get; set; } = false;

        /// <summary>
        /// Path of the trace file; null or empty disables tracing even when GeraLogTrace is true.
        /// Lines are only appended, so the file grows across runs.
        /// </summary>
        public static string ArquivoLog { get; set; }

        /// <summary>
        /// Shared lock, so concurrent API calls on different threads append whole lines to
        /// ArquivoLog one at a time instead of interleaving them.
        /// </summary>
        private static object lockLog = new object();

        /// <summary>
        /// Appends one line stamped with local time in day/month/year order to ArquivoLog. Any
        /// failure writing the file is caught and printed to the console, so tracing never makes an
        /// API call fail.
        /// </summary>
        private static void ConsoleLogTrace(string message)
        {
            if (GeraLogTrace && !string.IsNullOrEmpty(ArquivoLog))
            {
                lock (lockLog)
                {
                    try
                    {
                        string strLine = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " : " + message + Environment.NewLine;
                        File.AppendAllText(ArquivoLog, strLine);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }
                }
            }
        }

        #endregion Trace

        #region Tokens

        /// <summary>
        /// Token cache shared by all callers, keyed by the lowercase SHA-256 hex of the credential
        /// JSON. An entry is removed when BuscaToken finds it expired or when a call that used it
        /// gets a 401.
        /// </summary>
        private static ConcurrentDictionary<string, DadosCacheTokenTO> dicTokenCache = new ConcurrentDictionary<string, DadosCacheTokenTO>();

        /// <summary>
        /// Property arrays cached per type for the two-argument CopiaPropriedades, so GetProperties
        /// runs once per type; the overload with an exclusion list and ObjetosIguais read
        /// properties fresh each time.
        /// </summary>
        private static ConcurrentDictionary<Type, PropertyInfo[]> dicReflexao = new ConcurrentDictionary<Type, PropertyInfo[]>();

        /// <summary>
        /// BitConverter gives pairs like "AB-01"; removing the dashes and lowering the letters
        /// yields a 64-character lowercase hex key for a SHA-256 digest.
        /// </summary>
        private static string CalculaHashChaveToken(byte[] dados)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(dados)).Replace("-", string.Empty).ToLowerInvariant();
            }
        }

        /// <summary>
        /// Gets a token for a credential object built inside this method and returns the cached one
        /// while it is not expired. On a miss it posts the credentials anonymously through the
        /// object overload of ExecPostAPI with a 100-second timeout and the caller's retry count.
        /// </summary>
        private static ReturnedDataFromToken BuscaToken(string api, int tentativas, ProxySettingsTO proxySettings)
        {
            RequiredDataForToken objParaEntrar = new RequiredDataForToken()
            {
                Email = "usuario@servico.example",
                Password = "SENHA_PLACEHOLDER"
            };

            // The key comes from the serialized credentials, so identical credentials always map
            // to the same cache entry.
            string validador = CalculaHashChaveToken(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(objParaEntrar)));
            if (dicTokenCache.TryGetValue(validador, out DadosCacheTokenTO token))
            {
                if (!token.Expirado)
                {
                    return token.Token;
                }
                else
                {
                    // The expired entry is dropped first; without this, the TryAdd below would
                    // find the key taken and the stale token would stay cached.
                    dicTokenCache.TryRemove(validador, out DadosCacheTokenTO Removido);
                }
            }

            // When every attempt fails Retorno stays empty, which the deserializer turns into
            // null, so nothing is cached and null is returned.
            ReturnedDataFromToken ret = JsonConvert.DeserializeObject<ReturnedDataFromToken>(ExecPostAPI(api, objParaEntrar, tentativas, 100, true, false, string.Empty, proxySettings).Retorno);

            if (ret != null)
            {
                // Keeping the cache key on the token lets the request methods evict exactly this
                // entry when the API answers 401.
                ret.ChaveMd5 = validador;
                // If two threads fetched a token for the same key at once, TryAdd keeps the first
                // one added and this one is returned uncached.
                dicTokenCache.TryAdd(validador, new DadosCacheTokenTO(ret));
            }

            return ret;
        }

        /// <summary>
        /// Same cache rules as the other overload, but for credentials supplied by the caller. The
        /// request goes through the RequiredDataForToken overload with anonymous set, which posts
        /// the credential object itself as the body.
        /// </summary>
        private static ReturnedDataFromToken BuscaToken(string api, int tentativas, RequiredDataForToken objParaEntrar, ProxySettingsTO proxySettings)
        {
            string validador = CalculaHashChaveToken(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(objParaEntrar)));
            if (dicTokenCache.TryGetValue(validador, out DadosCacheTokenTO token))
            {
                if (!token.Expirado)
                {
                    return token.Token;
                }
                else
                {
                    dicTokenCache.TryRemove(validador, out DadosCacheTokenTO Removido);
                }
            }

            // Arguments: no payload object, anonymous true, 100-second timeout, no product token,
            // empty portal, with the caller's retry count and proxy.
            ReturnedDataFromToken ret = JsonConvert.DeserializeObject<ReturnedDataFromToken>(ExecPostAPI(api, objParaEntrar, null, tentativas, true, 100, false, string.Empty, proxySettings).Retorno);

            if (ret != null)
            {
                ret.ChaveMd5 = validador;
                dicTokenCache.TryAdd(validador, new DadosCacheTokenTO(ret));
            }

            return ret;
        }

        #endregion Tokens

        #region WebApiComuns

        /// <summary>
        /// Posts as JSON up to tentativas times, stopping at the first 2xx response. With anonymous
        /// false, the body is objParaEnviar and a bearer token is fetched with objParaEntrar from
        /// the address GetAuthUrl builds. With anonymous true, the body is objParaEntrar itself. An
        /// exception ends all remaining attempts and is returned in Erro; zero attempts send
        /// nothing and return an empty Retorno.
        /// </summary>
        public static ResultCallApi ExecPostAPI(string api, RequiredDataForToken objParaEntrar, object objParaEnviar, int tentativas, bool anonymous, int timeOutEmSegundos = 100, bool tokenDeProduto = false, string portal = "", ProxySettingsTO proxySettings = null)
        {
            ResultCallApi ret = new ResultCallApi
            {
                Retorno = string.Empty
            };

            try
            {
                Stopwatch sw = new Stopwatch();
                string strToken = null;

                Random random = new Random();
                int i;
                // One random id per call, printed with the attempt number, ties together the log
                // lines of all attempts of this call.
                int seqStep = random.Next(1, 9999999);

                // Starts as an empty object so the 401 check further down has a token to inspect
                // even on anonymous calls.
                ReturnedDataFromToken token = new ReturnedDataFromToken();

                for (i = 1; i <= tentativas; i++)
                {
                    sw.Restart();

                    // A new client is made for each attempt and disposed in the finally below, so
                    // headers set on one attempt never carry over to the next.
                    HttpClient client = HttpClientHelper.FabricaHttpClient(proxySettings, timeOutEmSegundos);
                    try
                    {
                        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, api);
                        try
                        {
                            if (!anonymous)
                            {
                                // After the first success the token comes from the cache, so
                                // retries reuse it until it expires or a 401 evicts it.
                                token = BuscaToken(GetAuthUrl(api, tokenDeProduto, portal, objParaEntrar.NomeApiToken), tentativas, objParaEntrar, proxySettings);
                                if (token != null)
                                {
                                    client.DefaultRequestHeaders.Clear();
                                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(token.TokenType, token.Token);
                                    strToken = JsonConvert.SerializeObject(objParaEnviar);
                                }
                                else
                                {
                                    // Thrown to the outer catch, which abandons all remaining
                                    // attempts rather than just this one.
                                    throw new Exception("Erro ao carregar token.");
                                }
                            }
                            else
                            {
                                // In anonymous mode the credential object is the request body;
                                // this is how the four-argument BuscaToken posts login data.
                                strToken = JsonConvert.SerializeObject(objParaEntrar);
                            }

                            // A token whose Succeeded is false sends nothing: the attempt ends
                            // silently and the loop moves on, leaving Retorno empty.
                            if (anonymous || (token != null && token.Succeeded))
                            {
                                string imprimeLog = strToken;
                                // Bodies of anonymous calls and of URLs containing LOGIN are
                                // replaced by a fixed text in the log, so credential JSON is not
                                // written to the trace file.
                                if (anonymous || api.ToUpper().Contains("LOGIN"))
                                {
                                    imprimeLog = "STRING PARA AUTENTICACAO DE USUÁRIO";
                                }

                                ConsoleLogTrace(string.Format("TENTANDO ({0}-{1}) CHAMADA {2} - {3}", seqStep, i, api, imprimeLog));

                                request.Content = new StringContent(strToken, Encoding.UTF8, "application/json");
                                // Blocks on the async send; a timeout or connection error surfaces
                                // here as an exception and ends the whole retry loop through the
                                // outer catch.
                                HttpResponseMessage response = client.SendAsync(request).Result;
                                // Status fields are overwritten on every attempt, so after all
                                // attempts fail they describe the last response received.
                                ret.IsSuccessStatusCode = response.IsSuccessStatusCode;
                                ret.StatusCode = response.StatusCode;
                                if (response.IsSuccessStatusCode)
                                {
                                    ret.Retorno = response.Content.ReadAsStringAsync().Result;
                                    // A JSON null or "" body becomes an empty Retorno here.
                                    ret.Retorno = TrataRespostaApi(ret.Retorno);

                                    ConsoleLogTrace(string.Format("TEMPO DECORRIDO {0}ms SUCESSO ({1}-{2}) CHAMADA {3}", sw.ElapsedMilliseconds, seqStep, i, api));

                                    break;
                                }
                                else
                                {
                                    ConsoleLogTrace(string.Format("TEMPO DECORRIDO {0}ms FALHA-STATUS({1}-{2}) - {3} CHAMADA {4}", sw.ElapsedMilliseconds, seqStep, i, response.StatusCode, api));

                                    // API retornou falha na autenticação, remove token do cache.
                                    if (response.StatusCode == HttpStatusCode.Unauthorized && token != null && token.ChaveMd5 != null)
                                    {
                                        // Evicting by ChaveMd5 makes the next attempt's BuscaToken
                                        // request a fresh token instead of resending the rejected
                                        // one. Other failure codes retry with the same token, with
                                        // no pause between attempts.
                                        dicTokenCache.TryRemove(token.ChaveMd5, out DadosCacheTokenTO removido);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            if (request != null) request.Dispose();
                        }
                    }
                    finally
                    {
                        if (client != null) client.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // Erro is the only sign of an exception; IsSuccessStatusCode and StatusCode keep
                // whatever the last completed response set, or their defaults if none did.
                ret.Erro = ex;
                ConsoleLogTrace("Falha em ExecPostAPI para API:" + api + " Erro:" + ex.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Posts objParaEnviar as JSON with the same retry loop, but authenticates with the fixed
        /// credentials of the three-argument BuscaToken and passes an empty portal name to
        /// GetAuthUrl. Unlike the other overload, a null token does not abort: the request goes out
        /// without an Authorization header.
        /// </summary>
        public static ResultCallApi ExecPostAPI(string api, object objParaEnviar, int tentativas, int timeOutEmSegundos = 100, bool anonymous = true, bool tokenDeProduto = false, string portal = "", ProxySettingsTO proxySettings = null)
        {
            ResultCallApi ret = new ResultCallApi
            {
                Retorno = string.Empty
            };

            try
            {
                ReturnedDataFromToken token = new ReturnedDataFromToken();
                Stopwatch sw = new Stopwatch();

                int seqCall = new Random().Next(1, 9999999);

                for (int i = 1; i <= tentativas; i++)
                {
                    sw.Restart();

                    HttpClient client = HttpClientHelper.FabricaHttpClient(proxySettings, timeOutEmSegundos);
                    try
                    {
                        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, api);
                        try
                        {

                            if (!anonymous)
                            {
                                // The empty string makes GetAuthUrl fall back to its default
                                // portal suffix.
                                token = BuscaToken(GetAuthUrl(api, tokenDeProduto, portal, string.Empty), tentativas, proxySettings);
                                if (token != null)
                                {
                                    client.DefaultRequestHeaders.Clear();
                                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(token.TokenType, token.Token);
                                }
                            }

                            string strToken = JsonConvert.SerializeObject(objParaEnviar);
                            string imprimeLog = strToken;

                            // The body is also masked when the payload is a RequiredDataForToken,
                            // which covers BuscaToken's own token requests whatever their URL.
                            if (api.ToUpper().Contains("LOGIN") || objParaEnviar is RequiredDataForToken)
                            {
                                imprimeLog = "STRING PARA AUTENTICACAO DE USUÁRIO";
                            }

                            ConsoleLogTrace(string.Format("TENTANDO ({0}-{1}) CHAMADA {2} - {3}", seqCall, i, api, imprimeLog));

                            request.Content = new StringContent(strToken, Encoding.UTF8, "application/json");
                            HttpResponseMessage response = client.SendAsync(request).Result;
                            ret.IsSuccessStatusCode = response.IsSuccessStatusCode;
                            ret.StatusCode = response.StatusCode;
                            if (response.IsSuccessStatusCode)
                            {
                                ret.Retorno = response.Content.ReadAsStringAsync().Result;
                                ret.Retorno = TrataRespostaApi(ret.Retorno);
                                ConsoleLogTrace(string.Format("TEMPO DECORRIDO {0}ms SUCESSO ({1}-{2}) CHAMADA {3}", sw.ElapsedMilliseconds, seqCall, i, api));
                                break;
                            }
                            else
                            {
                                ConsoleLogTrace(string.Format("TEMPO DECORRIDO {0}ms FALHA-STATUS({1}-{2}) - {3} CHAMADA {4}", sw.ElapsedMilliseconds, seqCall, i, response.StatusCode, api));

                                //API retornou falha na autenticação, remove token do cache.
                                if (response.StatusCode == HttpStatusCode.Unauthorized)
                                {
                                    // BuscaToken sets ChaveMd5 to the cache key, so this evicts
                                    // the rejected token and the next attempt fetches a new one.
                                    if (token != null && token.ChaveMd5 != null)
                                    {
                                        dicTokenCache.TryRemove(token.ChaveMd5, out DadosCacheTokenTO removido);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            if (request != null) request.Dispose();
                        }
                    }
                    finally
                    {
                        if (client != null) client.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ret.Erro = ex;
                ConsoleLogTrace("Falha em ExecPostAPI para API:" + api + " Erro:" + ex.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Runs the synchronous POST on a thread-pool thread; the blocking waits inside still hold
        /// that thread for the whole retry loop.
        /// </summary>
        public static Task<ResultCallApi> ExecPostAPIAsync(string api, object objParaEnviar, int tentativas, int timeOutEmSegundos = 100, bool anonymous = true, bool tokenDeProduto = false, string portal = "", ProxySettingsTO proxySettings = null)
        {
            return Task.Run(() => ExecPostAPI(api, objParaEnviar, tentativas, timeOutEmSegundos, anonymous, tokenDeProduto, portal, proxySettings));
        }

        /// <summary>
        /// Sends a GET with the key in a header named apiKeyName, retrying up to tentativas times
        /// until a 2xx. objParaEnviar is still serialized and attached to the GET as a JSON body.
        /// The token cache is not involved, so a 401 is just another failed attempt.
        /// </summary>
        public static ResultCallApi ExecGetApiAPI_ApiKey(string api, object objParaEnviar, int tentativas, string apiKey, string apiKeyName, int timeOutEmSegundos = 100, string portal = "", ProxySettingsTO proxySettings = null)
        {
            ResultCallApi ret = new ResultCallApi
            {
                Retorno = string.Empty
            };

            try
            {
                Stopwatch sw = new Stopwatch();
                int seqCall = new Random().Next(1, 9999999);

                for (int i = 1; i <= tentativas; i++)
                {
                    sw.Restart();

                    HttpClient client = HttpClientHelper.FabricaHttpClient(proxySettings, timeOutEmSegundos);
                    try
                    {
                        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, api);
                        try
                        {
                            // Cleared first so the key header is the only default header on this
                            // client.
                            client.DefaultRequestHeaders.Clear();
                            client.DefaultRequestHeaders.Add(apiKeyName, apiKey);

                            string strToken = JsonConvert.SerializeObject(objParaEnviar);
                            string imprimeLog = strToken;

                            // Masking here depends only on the URL; the key travels in a header
                            // and is not part of the logged text.
                            if (api.ToUpper().Contains("LOGIN"))
                            {
                                imprimeLog = "STRING PARA AUTENTICACAO DE USUÁRIO";
                            }

                            ConsoleLogTrace(string.Format("TENTANDO ({0}-{1}) CHAMADA {2} - {3}", seqCall, i, api, imprimeLog));

                            request.Content = new StringContent(strToken, Encoding.UTF8, "application/json");
                            HttpResponseMessage response = client.SendAsync(request).Result;
                            ret.IsSuccessStatusCode = response.IsSuccessStatusCode;
                            ret.StatusCode = response.StatusCode;
                            if (response.IsSuccessStatusCode)
                            {
                                ret.Retorno = response.Content.ReadAsStringAsync().Result;
                                ret.Retorno = TrataRespostaApi(ret.Retorno);
                                ConsoleLogTrace(string.Format("TEMPO DECORRIDO {0}ms SUCESSO ({1}-{2}) CHAMADA {3}", sw.ElapsedMilliseconds, seqCall, i, api));
                                break;
                            }
                            else
                            {
                                ConsoleLogTrace(string.Format("TEMPO DECORRIDO {0}ms FALHA-STATUS({1}-{2}) - {3} CHAMADA {4}", sw.ElapsedMilliseconds, seqCall, i, response.StatusCode, api));
                            }
                        }
                        finally
                        {
                            if (request != null) request.Dispose();
                        }
                    }
                    finally
                    {
                        if (client != null) client.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ret.Erro = ex;
                ConsoleLogTrace("Falha em ExecGetApiAPI_ApiKey para API:" + api + " Erro:" + ex.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Builds the token address. For product tokens it is urlBase, switched from http to https,
        /// plus a fixed portal path and the suffix; otherwise url loses its last segment and gains
        /// /api/Token plus the suffix. The suffix is portalRequisicao, or "p" when that is empty.
        /// Example: url "x/api/Pedidos/Salvar" with no portal gives "x/api/Pedidos/api/Tokenp".
        /// </summary>
        private static string GetAuthUrl(string url, bool produto, string urlBase, string portalRequisicao)
        {
            string portal = "p";
            if (!string.IsNullOrEmpty(portalRequisicao))
            {
                portal = portalRequisicao;
            }

            string u = urlBase;
            if (urlBase.ToUpper().StartsWith("HTTP://"))
            {
                u = "https:" + u.Substring(5);
            }

            string nova;
            if (produto)
            {
                nova = u + "/ZALVIVIKPortal" + portal;
            }
            else
            {
                // With no '/' in url, LastIndexOf returns -1 and Substring throws, which the
                // caller's catch reports in Erro.
                int pos = url.LastIndexOf('/');
                nova = url.Substring(0, pos) + "/api/Token" + portal;
            }

            return nova;
        }

        /// <summary>
        /// Normalizes a response body. The JSON literals null and "" become an empty string. Any
        /// other non-empty body that is not "false" and does not end in } or ] gets a } appended.
        /// Null and empty input come back unchanged. Examples: "null" gives "", "[1]" stays "[1]",
        /// "false" stays "false".
        /// </summary>
        public static string TrataRespostaApi(string resposta)
        {
            string ret_Nova = resposta;
            if (ret_Nova == "null" || ret_Nova == "\"\"")
            {
                ret_Nova = string.Empty;
            }
            else if (!string.IsNullOrEmpty(ret_Nova))
            {
                if (ret_Nova != "false" && ret_Nova[ret_Nova.Length - 1] != '}' && ret_Nova[ret_Nova.Length - 1] != ']')
                {
                    ret_Nova += "}";
                }
            }

            return ret_Nova;
        }

        #endregion WebApiComuns

        #region WebApiComunsGet

        /// <summary>
        /// Looks up a postal code on the public ViaCEP service with three attempts and the default
        /// 100-second timeout; the code is placed in the path as given.
        /// </summary>
        public static ResultCallApi BuscaCEP(string CEP)
        {
            return ExecGetAPI("https://viacep.com.br/ws/" + CEP + "/json/", 3);
        }

        /// <summary>
        /// GETs api up to tentativas times until a 2xx, setting Sucesso only then. With
        /// retornoTipoJson false the body is returned raw, without TrataRespostaApi. Exceptions,
        /// timeouts included, end the loop and land in Erro.
        /// </summary>
        public static ResultCallApi ExecGetAPI(string api, int tentativas, int timeOutEmSegundos = 100, bool retornoTipoJson = true, ProxySettingsTO proxySettings = null)
        {
            ResultCallApi ret = new ResultCallApi
            {
                Retorno = string.Empty
            };

            try
            {
                Stopwatch sw = new Stopwatch();

                Random random = new Random();
                for (int i = 1; i <= tentativas; i++)
                {
                    sw.Restart();

                    // Unlike the POST methods, a new log id is drawn for every attempt, so
                    // attempts of one call are linked by URL and SEQ rather than by id.
                    int seqStep = random.Next(1, 9999999);
                    ConsoleLogTrace("TENTANDO(" + seqStep.ToString() + ") SEQ(" + i.ToString() + ") CHAMADA:" + api);

                    HttpClient client = HttpClientHelper.FabricaHttpClient(proxySettings, timeOutEmSegundos);
                    try
                    {
                        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, api);
                        try
                        {
                            HttpResponseMessage response = client.SendAsync(request).Result;
                            ret.IsSuccessStatusCode = response.IsSuccessStatusCode;
                            ret.StatusCode = response.StatusCode;
                            if (response.IsSuccessStatusCode)
                            {
                                ret.Retorno = response.Content.ReadAsStringAsync().Result;
                                if (retornoTipoJson)
                                {
                                    ret.Retorno = TrataRespostaApi(ret.Retorno);
                                }

                                // Sucesso is set only here; on total failure it keeps its default
                                // while IsSuccessStatusCode holds the last status.
                                ret.Sucesso = true;

                                ConsoleLogTrace(string.Format("TEMPO DECORRIDO {0}ms SUCESSO ({1}-{2}) CHAMADA {3}", sw.ElapsedMilliseconds, seqStep, i, api));

                                break;
                            }
                            else
                            {
                                ConsoleLogTrace(string.Format("TEMPO DECORRIDO {0}ms FALHA-STATUS({1}-{2}) - {3} CHAMADA {4}", sw.ElapsedMilliseconds, seqStep, i, response.StatusCode, api));
                            }
                        }
                        finally
                        {
                            if (request != null) request.Dispose();
                        }
                    }
                    finally
                    {
                        if (client != null) client.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ret.Erro = ex;
                ConsoleLogTrace("Falha em ExecGetAPI para API:" + api + " Erro:" + ex.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Runs ExecGetAPI on a thread-pool thread; it has the same retries and error reporting
        /// through Erro.
        /// </summary>
        public static Task<ResultCallApi> ExecGetAPIAsync(string api, int tentativas, int timeOutEmSegundos = 100, bool retornoTipoJson = true, ProxySettingsTO proxySettings = null)
        {
            return Task.Run(() => ExecGetAPI(api, tentativas, timeOutEmSegundos, retornoTipoJson, proxySettings));
        }

        /// <summary>
        /// GETs api with a bearer token fetched from the token address url using BuscaToken's fixed
        /// credentials, retrying up to tentativas times. Only Sucesso, Retorno and Erro report the
        /// outcome; IsSuccessStatusCode and StatusCode are not set here. A null token sends the
        /// request without Authorization.
        /// </summary>
        public static ResultCallApi ExecGetApiComToken(string api, int tentativas, string url, bool anonymous = false, ProxySettingsTO proxySettings = null, int timeOutEmSegundos = 100, bool retornoTipoJson = true)
        {
            ResultCallApi ret = new ResultCallApi
            {
                Retorno = string.Empty
            };

            try
            {
                Stopwatch sw = new Stopwatch();
                ReturnedDataFromToken token = new ReturnedDataFromToken();

                Random random = new Random();

                for (int i = 1; i <= tentativas; i++)
                {
                    sw.Restart();

                    int seqStep = random.Next(1, 9999999);
                    ConsoleLogTrace("TENTANDO(" + seqStep.ToString() + ") SEQ(" + i.ToString() + ") CHAMADA:" + api);

                    HttpClient client = HttpClientHelper.Fabrica(proxySettings, 100);
                    try
                    {
                        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, api);
                        try
                        {
                            if (!anonymous)
                            {
                                // Here url is passed straight to BuscaToken as the token address;
                                // GetAuthUrl is not used.
                                token = BuscaToken(url, tentativas, proxySettings);
                                if (token != null)
                                {
                                    client.DefaultRequestHeaders.Clear();
                                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(token.TokenType, token.Token);
                                }
                            }

                            // Set before the client's first request; this replaces the 100 seconds
                            // given to the factory with timeOutEmSegundos.
                            client.Timeout = new TimeSpan(0, 0, timeOutEmSegundos);

                            HttpResponseMessage response = client.SendAsync(request).Result;
                            if (response.IsSuccessStatusCode)
                            {
                                ret.Retorno = response.Content.ReadAsStringAsync().Result;
                                if (retornoTipoJson)
                                {
                                    ret.Retorno = TrataRespostaApi(ret.Retorno);
                                }

                                ret.Sucesso = true;

                                ConsoleLogTrace(string.Format("TEMPO DECORRIDO {0}ms SUCESSO ({1}-{2}) CHAMADA {3}", sw.ElapsedMilliseconds, seqStep, i, api));

                                break;
                            }
                            else
                            {
                                ConsoleLogTrace(string.Format("TEMPO DECORRIDO {0}ms FALHA-STATUS({1}-{2}) - {3} CHAMADA {4}", sw.ElapsedMilliseconds, seqStep, i, response.StatusCode, api));

                                // API retornou falha na autenticação, remove token do cache.
                                if (response.StatusCode == HttpStatusCode.Unauthorized && token != null && token.ChaveMd5 != null)
                                {
                                    // Evicts the rejected token so the next attempt asks
                                    // BuscaToken for a new one instead of reusing it.
                                    dicTokenCache.TryRemove(token.ChaveMd5, out DadosCacheTokenTO removido);
                                }
                            }
                        }
                        finally
                        {
                            if (request != null) request.Dispose();
                        }
                    }
                    finally
                    {
                        if (client != null) client.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ret.Erro = ex;
                ConsoleLogTrace("Falha em ExecGetApiComToken para API:" + api + " Erro:" + ex.ToString());
            }

            return ret;
        }

        #endregion WebApiComunsGet

        #region Zip

        /// <summary>
        /// Serializes o to JSON, gzips its UTF-8 bytes and Base64-encodes the result;
        /// UnzipObjFromBase64 reverses the three steps.
        /// </summary>
        public static string ZipObjToBase64(this object o)
        {
            return ByteToBase64(Zip(JsonConvert.SerializeObject(o)));
        }

        /// <summary>
        /// Decodes Base64, gunzips and deserializes to T. Only OutOfMemoryException is retried: up
        /// to three attempts with a random pause under two seconds between them, and the third
        /// failure is rethrown. Bad Base64, non-gzip data or invalid JSON throw on the first
        /// attempt.
        /// </summary>
        public static T UnzipObjFromBase64<T>(this string base64Str)
        {
            T ret = default(T);
            bool sucesso = false;
            int tentativas = 0;
            do
            {
                try
                {
                    ret = JsonConvert.DeserializeObject<T>(Unzip(Base64ToByte(base64Str)));
                    sucesso = true;
                }
                catch (OutOfMemoryException)
                {
                    tentativas += 1;
                    if (tentativas == 3)
                    {
                        throw;
                    }
                    // The pause is 0 to 1999 ms, from a generator seeded with the current second
                    // of the clock.
                    Thread.Sleep(new Random(DateTime.Now.Second).Next(2000));
                }
            } while (!sucesso && tentativas<3);

            return ret;
        }

        /// <summary>
        /// Same as UnzipObjFromBase64 for raw gzip bytes, with the same three-attempt retry on
        /// OutOfMemoryException.
        /// </summary>
        public static T UnzipObjFromByte<T>(byte[] conteudo)
        {
            T ret = default(T);
            bool sucesso = false;
            int tentativas = 0;
            do
            {
                try
                {
                    ret = JsonConvert.DeserializeObject<T>(Unzip(conteudo));
                    sucesso = true;
                }
                catch (OutOfMemoryException)
                {
                    tentativas += 1;
                    if (tentativas == 3)
                    {
                        throw;
                    }
                    Thread.Sleep(new Random(DateTime.Now.Second).Next(2000));
                }
            } while (!sucesso && tentativas < 3);
            return ret;
        }
          


    public static byte[] Zip(string str)
        {
            using (MemoryStream input = new MemoryStream(Encoding.UTF8.GetBytes(str)))
            {
                using (MemoryStream output = new MemoryStream())
                {
                    using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress))
                    {
                        input.CopyTo(gzip);
                    }
                    // ToArray is read only after the GZipStream is disposed, because disposal
                    // flushes the last compressed block and the gzip footer; reading earlier would
                    // give truncated data. ToArray still works on the closed MemoryStream.
                    return output.ToArray();
                }
            }
        }

        /// <summary>
        /// Inverse of Zip: gunzips the bytes and decodes them as UTF-8; input that is not gzip data
        /// throws.
        /// </summary>
        public static string Unzip(byte[] bytes)
        {
            using (MemoryStream input = new MemoryStream(bytes))
            {
                using (MemoryStream output = new MemoryStream())
                {
                    using (GZipStream gzip = new GZipStream(input, CompressionMode.Decompress))
                    {
                        gzip.CopyTo(output);
                    }
                    return Encoding.UTF8.GetString(output.ToArray());
                }
            }
        }

        #endregion Zip

        #region Implementation.Conversoes

        /// <summary>
        /// Retorna string.Empty caso o parâmetro seja NULL
        /// </summary>
        public static string NullAsString(this string valor)
        {
            if (valor == null)
            {
                return string.Empty;
            }

            return valor;
        }

        /// <summary>
        /// Retorna DbNull caso o parâmetro seja NULL
        /// </summary>
        public static object NullAsDBNull(this object valor)
        {
            if (valor == null)
            {
                return DBNull.Value;
            }

            return valor;
        }

        /// <summary>
        /// The cast unboxes, so valor must be a boxed int; a boxed long or short, or DBNull, throws
        /// InvalidCastException.
        /// </summary>
        public static int NullAsInt(object valor, int valorDefault)
        {
            if (valor == null)
            {
                return valorDefault;
            }
            else
            {
                return (int)valor;
            }
        }

        /// <summary>
        /// Copies each source property to the writable destination property of the same name when
        /// its type is a value type or string. Properties of other reference types are not copied.
        /// A property that throws is skipped and turns the result false, but the rest are still
        /// copied.
        /// </summary>
        public static bool CopiaPropriedades(object origem, object destino)
        {
            PropertyInfo destProp;
            bool ret = true;

            Type type1 = origem.GetType();
            Type type2 = destino.GetType();

            PropertyInfo[] properties1;
            if (!dicReflexao.TryGetValue(type1, out properties1))
            {
                properties1 = type1.GetProperties();
                // Losing a TryAdd race does no harm, since both threads hold equivalent arrays for
                // the same type.
                dicReflexao.TryAdd(type1, properties1);
            }

            PropertyInfo[] properties2;
            if (!dicReflexao.TryGetValue(type2, out properties2))
            {
                properties2 = type2.GetProperties();
                dicReflexao.TryAdd(type2, properties2);
            }

            foreach (var prop in properties1)
            {
                destProp = properties2.SingleOrDefault(x => x.Name == prop.Name);
                if (destProp != null && destProp.CanWrite)
                {
                    try
                    {
                        if (destProp.PropertyType.IsPrimitive || destProp.PropertyType.IsValueType || destProp.PropertyType == typeof(string) || destProp.PropertyType == typeof(decimal))
                        {
                            // igual como tipo enum, so tratamento para essas propriedades especificas
                            // copiar somente se as entidades nao sao chama forte uma a outra LDE3TO vs. LDE3VM
                            if (prop.PropertyType.GenericTypeArguments.Count() > 0 && prop.PropertyType.GenericTypeArguments[0].IsEnum && destProp.DeclaringType.FullName != prop.DeclaringType.FullName)
                            {
                                // Taken when the source type's first generic argument is an enum,
                                // as with a nullable enum, and the properties are declared in
                                // different types. A boxed int-based enum unboxes as int, so the
                                // number is written; a null source leaves the destination
                                // unchanged.
                                object valor = prop.GetValue(origem);
                                if (valor != null)
                                {
                                    destProp.SetValue(destino, (int)valor);
                                }
                            }
                            else
                            {
                                // SetValue throws when the value does not fit the destination
                                // type, for example a long into an int; the catch turns that into
                                // false.
                                destProp.SetValue(destino, prop.GetValue(origem));
                            }
                        }
                    }
                    catch (Exception)
                    {
                        ret = false;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Creates one T per source item with its parameterless constructor and copies the matching
        /// properties into it. The bool from CopiaPropriedades is ignored, so items with failed
        /// properties are still added.
        /// </summary>
        public static List<T> CopiaPropriedadesParaNovaLista<T>(IList listaOrigem)
        {
            List<T> novaLista = new List<T>();
            foreach (var itemOrigem in listaOrigem)
            {
                T itemNovo = Activator.CreateInstance<T>();
                CopiaPropriedades(itemOrigem, itemNovo);
                novaLista.Add(itemNovo);
            }
            return novaLista;
        }

        /// <summary>
        /// Same copy rules as the two-argument overload, skipping names listed in
        /// propriedadesQueNaoDevemSerCopiadas. The list must not be null, and property arrays are
        /// read fresh instead of from dicReflexao.
        /// </summary>
        public static bool CopiaPropriedades(object origem, object destino, List<string> propriedadesQueNaoDevemSerCopiadas)
        {
            PropertyInfo destProp;
            bool ret = true;

            PropertyInfo[] sourceProperties = origem.GetType().GetProperties();
            PropertyInfo[] destinationProperties = destino.GetType().GetProperties();

            foreach (var prop in sourceProperties)
            {
                destProp = destinationProperties.SingleOrDefault(x => x.Name == prop.Name);
                if (destProp != null && destProp.CanWrite && !propriedadesQueNaoDevemSerCopiadas.Contains(prop.Name))
                {
                    try
                    {
                        if (destProp.PropertyType.IsPrimitive || destProp.PropertyType.IsValueType || destProp.PropertyType == typeof(string) || destProp.PropertyType == typeof(decimal))
                        {
                            // igual como tipo enum, so tratamento para essas propriedades especificas
                            // copiar somente se as entidades nao sao chama forte uma a outra LDE3TO vs. LDE3VM
                            if (prop.PropertyType.GenericTypeArguments.Count() > 0 && prop.PropertyType.GenericTypeArguments[0].IsEnum && destProp.DeclaringType.FullName != prop.DeclaringType.FullName)
                            {
                                if (prop.GetValue(origem) != null)
                                {
                                    // GetValue is called twice, so the null test and the copied
                                    // value come from separate reads of the property.
                                    destProp.SetValue(destino, (int)prop.GetValue(origem));
                                }
                            }
                            else
                            {
                                destProp.SetValue(destino, prop.GetValue(origem));
                            }
                        }
                    }
                    catch (Exception)
                    {
                        ret = false;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Compara os valores dos campos de dois objetos, retorna array com diferenças.
        /// </summary>
        public static List<DiferencasTO> ObjetosIguais(object objetoA, object objetoB, List<string> camposIgnorar)
        {
            // Walks objetoA's properties, skipping names in camposIgnorar and properties marked
            // NotMapped, and compares each with the same-named property of objetoB. Two nulls are
            // equal; one null, or Equals returning false, adds a DiferencasTO with both values.
            // Properties found only on objetoB are never reported.
            PropertyInfo[] si = objetoA.GetType().GetProperties();
            PropertyInfo[] sj = objetoB.GetType().GetProperties();
            List<DiferencasTO> diferencas = new List<DiferencasTO>();
            object o1, o2;

            foreach (PropertyInfo i in si)
            {
                if (camposIgnorar == null || !camposIgnorar.Contains(i.Name))
                {
                    if (IsNotMapped(i) == false)
                    {
                        PropertyInfo j = sj.SingleOrDefault(x => x.Name == i.Name);
                        if (j != null)
                        {
                            o1 = i.GetValue(objetoA);
                            o2 = j.GetValue(objetoB);

                            if (o1 != null || o2 != null)
                            {
                                if ((o1 == null && o2 != null) || (o1 != null && o2 == null))
                                {
                                    diferencas.Add(new DiferencasTO() { NomeCampo = i.Name, ValorOriginal = o1, ValorAlterado = o2 });
                                }
                                else if (o1.Equals(o2) == false)
                                {
                                    diferencas.Add(new DiferencasTO() { NomeCampo = i.Name, ValorOriginal = o1, ValorAlterado = o2 });
                                }
                            }
                        }
                    }
                }
            }
            return diferencas;
        }

        /// <summary>
        /// True when NotMappedAttribute is applied to the property.
        /// </summary>
        private static bool IsNotMapped(PropertyInfo destProp)
        {
            if (destProp.GetCustomAttributes(typeof(NotMappedAttribute), false).Length == 0)
                return false;

            return true;
        }

        public static string ByteToBase64(byte[] dados)
        {
            return Convert.ToBase64String(dados);
        }

        public static byte[] Base64ToByte(string dados)
        {
            return Convert.FromBase64String(dados);
        }

        /// <summary>
        /// Lowercase hex MD5 of the whole file read into memory; a missing file gives an empty
        /// string.
        /// </summary>
        public static string CalculaCRCArquivo(string arquivo)
        {
            string strRet = string.Empty;
            if (File.Exists(arquivo))
            {
                using (MD5 md5 = MD5.Create())
                {
                    strRet = BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(arquivo))).Replace("-", string.Empty).ToLowerInvariant();
                }
            }
            return strRet;
        }

        /// <summary>
        /// Same hash as CalculaCRCArquivo, but the file is streamed through MD5 rather than loaded
        /// whole. A missing file gives an empty string.
        /// </summary>
        public static string CalculaCRCArquivoStream(string arquivo)
        {
            string strRet = string.Empty;
            if (File.Exists(arquivo))
            {
                // The reader serves only for its BaseStream; no text decoding happens.
                StreamReader reader = new StreamReader(arquivo);
                try
                {
                    using (MD5 md5 = MD5.Create())
                    {
                        strRet = BitConverter.ToString(md5.ComputeHash(reader.BaseStream)).Replace("-", string.Empty).ToLowerInvariant();
                    }
                }
                finally
                {
                    if (reader != null) reader.Dispose();
                }
            }
            return strRet;
        }

        /// <summary>
        /// Lowercase hex MD5 of the bytes, always 32 characters.
        /// </summary>
        public static string CalculaCRCByteArray(byte[] byteArray)
        {
            string strRet = string.Empty;

            using (MD5 md5 = MD5.Create())
            {
                strRet = BitConverter.ToString(md5.ComputeHash(byteArray)).Replace("-", string.Empty).ToLowerInvariant();
            }

            return strRet;
        }

        /// <summary>
        /// Like CopiaPropriedadesParaNovaLista. In addition, when the target has DescricaoSituacao
        /// and the source has Situacao, the Situacao number is stored as a string: Situacao 3 gives
        /// DescricaoSituacao "3".
        /// </summary>
        public static List<T> ConvertListVMparaTO<T>(IList listaOrigem)
        {
            List<T> novaLista = new List<T>();
            foreach (var itemOrigem in listaOrigem)
            {
                T itemNovo = (T)Activator.CreateInstance(typeof(T));
                CopiaPropriedades(itemOrigem, itemNovo);

                // propriedades mais comuns
                if (itemNovo.GetType().GetProperty("DescricaoSituacao") != null && itemOrigem.GetType().GetProperty("Situacao") != null)
                {
                    // Convert.ToInt32 accepts enums, numbers and numeric strings; a null Situacao
                    // becomes 0.
                    int situacao = Convert.ToInt32(itemOrigem.GetType().GetProperty("Situacao").GetValue(itemOrigem));
                    itemNovo.GetType().GetProperty("DescricaoSituacao").SetValue(itemNovo, situacao.ToString(), null);
                }

                novaLista.Add(itemNovo);
            }
            return novaLista;
        }

        /// <summary>
        /// Polls every 10 ms and returns once controle is false or timeoutMs has passed, so it may
        /// overrun by about one sleep. Because controle is passed by ref, each pass rereads the
        /// caller's variable.
        /// </summary>
        public static void Wait(int timeoutMs, ref bool controle)
        {
            Stopwatch sw = new Stopwatch();

            sw.Start();

            while ((sw.Elapsed.TotalMilliseconds < timeoutMs) & controle)
            {
                Thread.Sleep(10);
            }

            sw.Stop();
        }

        /// <summary>
        /// Compares dotted versions numerically by left-padding each part to six digits and
        /// comparing the joined strings. Example: "1.10" against "1.9" becomes "000001000010"
        /// against "000001000009", which is positive. If either string has no dot after its first
        /// character, the raw strings are compared, so "10" against "9" is negative.
        /// </summary>
        public static int ComparaVersoesApp(this string versaoA, string versaoB)
        {
            int ret = -1;
            if (versaoA.IndexOf('.') > 0 && versaoB.IndexOf('.') > 0)
            {
                int i;
                string[] v1 = versaoA.Split('.');
                string[] v2 = versaoB.Split('.');

                for (i = 0; i < v1.Length; i++)
                {
                    // An extra part makes a version longer, so "1.2.0" sorts after "1.2".
                    v1[i] = v1[i].PadLeft(6, '0');
                }
                for (i = 0; i < v2.Length; i++)
                {
                    v2[i] = v2[i].PadLeft(6, '0');
                }

                string versao1 = string.Concat(v1);
                string versao2 = string.Concat(v2);
                ret = versao1.CompareTo(versao2);
            }
            else
            {
                ret = versaoA.CompareTo(versaoB);
            }

            return ret;
        }

        /// <summary>
        /// Example: "dir/a.txt" with "pdf" gives "dir/a.pdf". A file with no directory part gives
        /// just the new name.
        /// </summary>
        public static string NovaExtensaoArquivo(string file, string novaExtensao)
        {
            if (!novaExtensao.StartsWith("."))
            {
                novaExtensao = "." + novaExtensao;
            }
            return Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + novaExtensao);
        }

        /// <summary>
        /// Example: 120 items with size 50 give chunks of 50, 50 and 20, and an empty list gives
        /// none. GetRange copies, so the chunks are independent of me.
        /// </summary>
        public static List<List<T>> SplitList<T>(List<T> me, int size = 50)
        {
            List<List<T>> list = new List<List<T>>();
            for (int i = 0; i < me.Count; i += size)
            {
                list.Add(me.GetRange(i, Math.Min(size, me.Count - i)));
            }
            return list;
        }

        /// <summary>
        /// Divides into at most qtdListas lists of Count/qtdListas items each and adds any leftover
        /// to the last list. Example: 10 items into 3 gives size 3, so the lists hold items 0-2,
        /// 3-5 and 6-8, and item 9 joins the last one: 3, 3, 4.
        /// </summary>
        public static List<List<T>> SplitListObjeto<T>(List<T> listaParaDividir, int qtdListas = 50)
        {
            List<List<T>> listRet = new List<List<T>>();
            int tamanhoLista = listaParaDividir.Count() / qtdListas;
            int posicaoInicio = 0;
            int iRestante = listaParaDividir.Count() - posicaoInicio;

            if (tamanhoLista == 0)
            {
                // With fewer items than lists each list gets one item, so fewer than qtdListas
                // lists come back; an empty input returns an empty list.
                tamanhoLista = 1;
            }

            for (int i = 0; i < qtdListas; i++)
            {
                if (iRestante > 0)
                {
                    listRet.Add(listaParaDividir.GetRange(posicaoInicio, tamanhoLista));
                    posicaoInicio += tamanhoLista;
                    iRestante = listaParaDividir.Count() - posicaoInicio;
                }
            }

            // caso tenha sobrado itens na lista original, e a quantidade de listas ja tenha sido atendida, adicionar estes itens na última das listas da listaRetorno
            if (iRestante > 0)
            {
                // Only reached when every list was filled and items remain, so the last list
                // always exists here.
                listRet[listRet.Count() - 1].AddRange(listaParaDividir.GetRange(posicaoInicio, iRestante));
            }

            return listRet;
        }

        #endregion Implementation.Conversoes

        #region Utils

        /// <summary>
        /// Keeps only the low byte of each UTF-16 char, one byte per char, so a char above 255
        /// loses its high byte: U+0100 becomes 0. Null or empty gives an empty array.
        /// </summary>
        public static byte[] ConvertStringToByteList(this string dado)
        {
            byte[] retorno = new byte[0];

            if (!string.IsNullOrEmpty(dado))
            {
                char[] caracteres = dado.ToCharArray();
                byte[] dadosEntrada = new byte[caracteres.Length];

                for (int i = 0; i < caracteres.Length; i++)
                {
                    dadosEntrada[i] = (byte)caracteres[i];
                }

                retorno = dadosEntrada;
            }

            return retorno;
        }

        /// <summary>
        /// Null, or a value equal to valorDefault, maps to DBNull; anything else becomes Int32.
        /// Example: 0 with default 0 gives DBNull, and "7" gives 7, since Convert parses strings.
        /// </summary>
        public static object IntAsDBNull(object p_valor, int valorDefault)
        {
            if (p_valor == null || Convert.ToInt32(p_valor) == valorDefault)
            {
                return DBNull.Value;
            }
            else
            {
                return Convert.ToInt32(p_valor);
            }
        }

        /// <summary>
        /// Same rule as IntAsDBNull, with 64-bit values.
        /// </summary>
        public static object Int64AsDBNull(object p_valor, Int64 valorDefault)
        {
            if (p_valor == null || Convert.ToInt64(p_valor) == valorDefault)
            {
                return DBNull.Value;
            }
            else
            {
                return Convert.ToInt64(p_valor);
            }
        }

        public static object ValorAsDBNull(object p_valor)
        {
            if (p_valor == null)
            {
                return DBNull.Value;
            }
            else
            {
                return p_valor;
            }
        }

        /// <summary>
        /// Only DBNull gives the default; a plain null reaches Convert.ToDecimal, which returns 0.
        /// </summary>
        public static decimal DBNullAsDecimal(object p_valor, decimal valorDefault)
        {
            if (p_valor == DBNull.Value)
            {
                return valorDefault;
            }
            else
            {
                return Convert.ToDecimal(p_valor);
            }
        }

        /// <summary>
        /// DBNull maps to false; Convert.ToBoolean accepts bools, numbers (nonzero is true) and the
        /// strings "True" and "False".
        /// </summary>
        public static bool DBNullAsBoolean(object p_valor)
        {
            if (p_valor == DBNull.Value)
            {
                return false;
            }
            else
            {
                return Convert.ToBoolean(p_valor);
            }
        }

        /// <summary>
        /// Null, or a value whose string form is empty, maps to DBNull; whitespace-only values are
        /// kept.
        /// </summary>
        public static object NullOrEmptyAsDBNull(object p_valor)
        {
            if (p_valor == null || Convert.ToString(p_valor) == string.Empty)
            {
                return DBNull.Value;
            }
            else
            {
                return p_valor;
            }
        }

        public static string NullAsString(object p_valor)
        {
            if (p_valor == null)
            {
                return string.Empty;
            }
            else
            {
                return Convert.ToString(p_valor);
            }
        }

        public static object DBNullAsNull(this object p_valor)
        {
            if (p_valor == DBNull.Value)
            {
                return null;
            }
            else
            {
                return p_valor;
            }
        }

        /// <summary>
        /// Returns the trimmed value, or null when nothing is left after trimming; the argument
        /// must not be null.
        /// </summary>
        public static object EmptyAsNull(string p_valor)
        {
            if (p_valor.Trim().Length == 0)
            {
                return null;
            }
            else
            {
                return p_valor.Trim();
            }
        }

        public static string DBNullAsString(this object p_valor)
        {
            if (p_valor == DBNull.Value)
            {
                return string.Empty;
            }
            else
            {
                return Convert.ToString(p_valor);
            }
        }

        public static byte[] NullAsByteArray(object p_valor)
        {
            if (p_valor == null)
            {
                return new byte[0];
            }
            else
            {
                // The cast requires a byte[]; any other type throws InvalidCastException.
                return (byte[])p_valor;
            }
        }

        public static byte[] DBNullAsByteArray(object p_valor)
        {
            if (p_valor == DBNull.Value)
            {
                return new byte[0];
            }
            else
            {
                return (byte[])p_valor;
            }
        }

        public static int DBNullAsInt(object p_valor, int valorDefault)
        {
            if (p_valor == DBNull.Value)
            {
                return valorDefault;
            }
            else
            {
                return Convert.ToInt32(p_valor);
            }
        }

        public static short DBNullAsShort(object p_valor, short valorDefault)
        {
            if (p_valor == DBNull.Value)
            {
                return valorDefault;
            }
            else
            {
                return Convert.ToInt16(p_valor);
            }
        }

        public static Int64 DBNullAsInt64(object p_valor, Int64 valorDefault)
        {
            if (p_valor == DBNull.Value)
            {
                return valorDefault;
            }
            else
            {
                return Convert.ToInt64(p_valor);
            }
        }

        public static Int64? DBNullAsInt64Nullable(object p_valor)
        {
            if (p_valor == DBNull.Value)
            {
                return null;
            }
            else
            {
                return Convert.ToInt64(p_valor);
            }
        }

        /// <summary>
        /// Throws FormatException on DBNull instead of defaulting; a plain null still converts to
        /// 0.
        /// </summary>
        public static int DBNullAsInt(object p_valor)
        {
            if (p_valor == DBNull.Value)
            {
                throw (new FormatException("valor é Null"));
            }
            else
            {
                return Convert.ToInt32(p_valor);
            }
        }

        public static int? DBNullAsIntNullable(object p_valor)
        {
            if (p_valor == DBNull.Value)
            {
                return null;
            }
            else
            {
                return Convert.ToInt32(p_valor);
            }
        }

        public static byte? DBNullAsByteNullable(object p_valor)
        {
            if (p_valor == DBNull.Value)
            {
                return null;
            }
            else
            {
                // Convert.ToByte throws OverflowException outside 0 to 255.
                return Convert.ToByte(p_valor);
            }
        }

        public static short? DBNullAsShortNullable(object p_valor)
        {
            if (p_valor == DBNull.Value)
            {
                return null;
            }
            else
            {
                return Convert.ToInt16(p_valor);
            }
        }

        public static decimal? DBNullAsDecimalNullable(object p_valor)
        {
            if (p_valor == DBNull.Value)
            {
                return null;
            }
            else
            {
                return Convert.ToDecimal(p_valor);
            }
        }

        public static double DBNullAsDouble(object p_valor, double valorDefault)
        {
            if (p_valor == DBNull.Value)
            {
                return valorDefault;
            }
            else
            {
                return Convert.ToDouble(p_valor);
            }
        }

        /// <summary>
        /// Null, DBNull and blank strings give valorDefault; any other value is returned untrimmed.
        /// </summary>
        public static string NullOrEmptyAsString(object p_valor, string valorDefault)
        {
            if (p_valor == null || p_valor == DBNull.Value || p_valor.ToString().Trim() == string.Empty)
            {
                return valorDefault;
            }
            else
            {
                return Convert.ToString(p_valor);
            }
        }

        /// <summary>
        /// Blank values give the default; strings are parsed with the current culture's decimal
        /// separator.
        /// </summary>
        public static decimal NullAsDecimal(object p_valor, decimal valorDefault)
        {
            if (p_valor == null || p_valor.ToString().Trim() == string.Empty)
            {
                return valorDefault;
            }
            else
            {
                return Convert.ToDecimal(p_valor);
            }
        }

        public static double NullAsDouble(object p_valor, double valorDefault)
        {
            if (p_valor == null || p_valor.ToString().Trim() == string.Empty)
            {
                return valorDefault;
            }
            else
            {
                return Convert.ToDouble(p_valor);
            }
        }

        public static double DBNullAsDouble(object p_valor)
        {
            if (p_valor == DBNull.Value)
            {
                throw (new FormatException("valor é Null"));
            }
            else
            {
                return Convert.ToDouble(p_valor);
            }
        }

        /// <summary>
        /// Throws on DBNull; a plain null converts to DateTime.MinValue.
        /// </summary>
        public static DateTime DBNullAsDateTime(object p_valor)
        {
            if (p_valor == DBNull.Value)
            {
                throw (new FormatException("valor é Null"));
            }
            else
            {
                return Convert.ToDateTime(p_valor);
            }
        }

        public static DateTime? DBNullAsDateTimeNullable(this object p_valor)
        {
            if (p_valor == DBNull.Value)
            {
                return null;
            }
            else
            {
                return Convert.ToDateTime(p_valor);
            }
        }

        public static DateTime DBNullAsDateTime(object p_valor, DateTime valorDefault)
        {
            if (p_valor == DBNull.Value)
            {
                return valorDefault;
            }
            else
            {
                return Convert.ToDateTime(p_valor);
            }
        }

        public static bool ValidaIP(string ip)
        {
            string[] partes = ip.Split('.');
            if (partes.Length != 4)
                return false;

            return partes.All(parte => byte.TryParse(parte, out byte valor));
        }

        /// <summary>
        /// Extracts the file entries of a zip into outputFolder with SharpZipLib's ZipInputStream,
        /// applying password when given. ExtractFullPath keeps each entry's folders; otherwise
        /// every file lands directly in the folder. Existing files are kept unless ReplaceFiles is
        /// true, and entries resolving outside the folder are skipped. The zip is deleted at the
        /// end when deleteZipFile is true.
        /// </summary>
        public static void UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile, bool ReplaceFiles, bool ExtractFullPath)
        {
            string destinationFileNameSave = string.Empty;
            string workds = string.Empty;

            ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipPathAndFile));
            try
            {
                // A null or empty password leaves the stream without one.
                if (password != null && password != String.Empty)
                    s.Password = password;

                workds = outputFolder.Trim();
                // A trailing separator is ensured so entry names can be appended directly and
                // CaminhoDentroDaPasta can compare prefixes.
                if (!workds.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) workds = workds + System.IO.Path.DirectorySeparatorChar.ToString();

                ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string fileName = System.IO.Path.GetFileName(theEntry.Name);

                    // Cria diretorio
                    if (workds != string.Empty) Directory.CreateDirectory(workds);

                    // Folder entries have no file name and are skipped; their folders are created
                    // when a file inside them is extracted.
                    if (fileName != String.Empty)
                    {
                        if (ExtractFullPath)
                        {
                            destinationFileNameSave = (workds + theEntry.Name);
                        }
                        else
                        {
                            destinationFileNameSave = (workds + System.IO.Path.GetFileName(theEntry.Name));
                        }

                        // Doubled separators are collapsed, and a doubled forward slash also
                        // becomes a backslash.
                        destinationFileNameSave = destinationFileNameSave.Replace(@"\\", @"\");
                        destinationFileNameSave = destinationFileNameSave.Replace(@"//", @"\");

                        // Checked after the full path is built, so names with .. that climb above
                        // the folder are never written.
                        if (!CaminhoDentroDaPasta(destinationFileNameSave, workds))
                        {
                            // entrada aponta para fora da pasta de destino, não extrair
                            continue;
                        }

                        bool extrairArquivo = true;
                        if (!ReplaceFiles && System.IO.File.Exists(destinationFileNameSave))
                        {
                            // se já existir não extrair;
                            extrairArquivo = false;
                        }

                        if (extrairArquivo)
                        {
                            string strPath = System.IO.Path.GetDirectoryName(destinationFileNameSave);
                            if (!Directory.Exists(strPath))
                            {
                                Directory.CreateDirectory(strPath);
                            }

                            FileStream streamWriter = System.IO.File.Create(destinationFileNameSave);
                            try
                            {
                                int size = 2048;

                                byte[] data = new byte[2048];
                                // Copies the current entry in 2048-byte chunks; Read returns 0 at
                                // the end of this entry, not of the archive.
                                while (true)
                                {
                                    size = s.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        streamWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                streamWriter.Close();
                            }
                            finally
                            {
                                if (streamWriter != null) streamWriter.Dispose();
                            }
                        }
                    }
                }

                // Closed before the delete so the archive file is no longer held open.
                s.Close();
                if (deleteZipFile)
                {
                    System.IO.File.Delete(zipPathAndFile);
                }
            }
            finally
            {
                if (s != null) s.Dispose();
            }
        }

        /// <summary>
        /// Resolves both paths with GetFullPath, which collapses . and .., then checks that the
        /// file path starts with the folder plus a trailing separator. The separator keeps a
        /// sibling like "out2" from matching "out". The comparison is ordinal, so a difference in
        /// case counts as outside.
        /// </summary>
        private static bool CaminhoDentroDaPasta(string caminho, string pasta)
        {
            string baseCompleta = Path.GetFullPath(pasta);
            if (!baseCompleta.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseCompleta += Path.DirectorySeparatorChar;
            }

            return Path.GetFullPath(caminho).StartsWith(baseCompleta, StringComparison.Ordinal);
        }

        /// <summary>
        /// Lazily yields start and each following day while strictly before end, keeping start's
        /// time of day. Example: start at 10:00 and end two days later at 09:00 yields two values;
        /// an end at or before start yields none.
        /// </summary>
        public static IEnumerable<DateTime> GetDaysBetween(DateTime start, DateTime end)
        {
            for (DateTime i = start; i < end; i = i.AddDays(1))
            {
                yield return i;
            }
        }

        /// <summary>
        /// Allocates unmanaged memory of obj's marshaled size, copies the bytes into it and reads a
        /// new instance of obj's type back, replacing obj. At most the structure's size is copied,
        /// so extra bytes in a longer array are ignored.
        /// </summary>
        public static void ByteArrayToStructure(byte[] bytearray, ref object obj)
        {
            int len = Marshal.SizeOf(obj);

            IntPtr i = Marshal.AllocHGlobal(len);

            if (len > bytearray.Length)
                len = bytearray.Length;

            Marshal.Copy(bytearray, 0, i, len);

            obj = Marshal.PtrToStructure(i, obj.GetType());

            Marshal.FreeHGlobal(i);
        }
        /// <summary>
        /// Inverse of ConvertStringToByteList: each byte becomes the char with the same code, 0 to
        /// 255. Null gives an empty string.
        /// </summary>
        public static string ConvertByteListToString(byte[] lista)
        {
            string retorno = string.Empty;

            if (lista != null)
            {
                char[] caracteres = new char[lista.Length];

                for (int i = 0; i < lista.Length; i++)
                {
                    caracteres[i] = Convert.ToChar(lista[i]);
                }

                retorno = new string(caracteres);
            }
            return retorno;
        }

        /// <summary>
        /// Lists the properties of T whose values differ between inicial and final, skipping names
        /// in propriedadesIgnoradas. Two nulls count as equal, one null counts as a difference, and
        /// other values compare with Equals.
        /// </summary>
        public static List<PropertyInfo> GeraListaPropriedadesDiferentes<T>(T inicial, T final, List<string> propriedadesIgnoradas = null)
        {
            List<PropertyInfo> ret = new List<PropertyInfo>();
            foreach (PropertyInfo prop in typeof(T).GetProperties())
            {
                object propInicial = prop.GetValue(inicial);
                object propFinal = prop.GetValue(final);

                //ignora propriedades
                if (propriedadesIgnoradas == null || (!propriedadesIgnoradas.Contains(prop.Name)))
                {
                    // != on object compares references, so equal boxed values still differ here
                    // and the Equals test below settles them; two nulls are the same reference and
                    // are skipped.
                    if (propInicial != propFinal)
                    {
                        // With exactly one null the first test fails and the property is added;
                        // with two non-null values it is skipped only when Equals returns true.
                        if ((propInicial == null) == (propFinal == null) && propInicial.Equals(propFinal))
                        {
                            continue;
                        }
                        ret.Add(prop);
                    }
                }
            }

            return ret;
        }
        #endregion Utils

    }


}
