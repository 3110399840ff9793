/*
 * Builds HttpClient instances with a per-call timeout, attaching CustomWebProxy only when proxy
 * settings exist and are active; FabricaHttpClient just delegates to Fabrica.
 */
using System;
using System.Net.Http;
using cloud.zalvivik.comuns.portable.TO;

namespace cloud.zalvivik.comuns.portable.Helper
{
    public static class HttpClientHelper
    {
        /// <summary>
        /// Cria um HttpClient com o timeout dado; com proxySettings ativo usa o proxy.
        /// </summary>
        public static HttpClient FabricaHttpClient(ProxySettingsTO proxySettings, int timeOutEmSegundos)
        {
            return Fabrica(proxySettings, timeOutEmSegundos);
        }

        public static HttpClient Fabrica(ProxySettingsTO proxySettings, int timeOutEmSegundos)
        {
            HttpClientHandler handler = new HttpClientHandler();
            if (proxySettings != null && proxySettings.Ativo)
            {
                handler.Proxy = new CustomWebProxy(proxySettings);
                handler.UseProxy = true;
            }

            // Passing true makes disposing the client also dispose the handler.
            HttpClient client = new HttpClient(handler, true);
            // The value counts only whole seconds, so 30 gives 30 s; 0 or less makes the Timeout
            // setter throw ArgumentOutOfRangeException.
            client.Timeout = new TimeSpan(0, 0, timeOutEmSegundos);
            return client;
        }
    }
}
