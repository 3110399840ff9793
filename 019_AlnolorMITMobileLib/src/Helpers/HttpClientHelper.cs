/*
 * Builds an HttpClient that sends requests through the given WebProxy, or through the default
 * handler when none is passed; disposing the client also disposes the proxy handler.
 */
using System.Net;
using System.Net.Http;

namespace Alnolor.MIT.MobileLib.Helpers
{
    public static class HttpClientHelper
    {
        public static HttpClient Fabrica(WebProxy proxy = null)
        {
            if (proxy != null)
            {
                var handler = new HttpClientHandler { Proxy = proxy };
                return new HttpClient(handler, disposeHandler: true);
            }

            return new HttpClient();
        }
    }
}
