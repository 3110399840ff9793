/*
 * Routes every request through one fixed HTTP proxy built from ProxySettingsTO: GetProxy returns
 * the same URI for any destination, and IsBypassed never exempts a host.
 */
using System;
using System.Net;
using cloud.zalvivik.comuns.portable.TO;

namespace cloud.zalvivik.comuns.portable
{
    public class CustomWebProxy : IWebProxy
    {
        private readonly Uri _proxyUri;
        public ICredentials Credentials { get; set; }

        public CustomWebProxy(ProxySettingsTO proxySettings)
        {
            _proxyUri = new Uri($"http://{proxySettings.Host}:{proxySettings.Porta}");
            // Credentials stay null unless both user and password are non-empty.
            if (!string.IsNullOrEmpty(proxySettings.Usuario) && !string.IsNullOrEmpty(proxySettings.Senha))
            {
                Credentials = new NetworkCredential(proxySettings.Usuario, proxySettings.Senha);
            }
        }

        public Uri GetProxy(Uri destination)
        {
            return _proxyUri;
        }

        public bool IsBypassed(Uri host)
        {
            return false;
        }
    }
}
