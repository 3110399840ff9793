/*
 * Routes every request through a single HTTP proxy built from ProxySettingsTO, and attaches
 * network credentials only when both user and password are non-empty.
 */
using System;
using System.Net;

using cloud.zalvivik.comuns.portable.TO;

namespace talnevan.lmp.comuns.API
{
    public class CustomWebProxy : IWebProxy
    {
        private readonly Uri _proxyUri;
        public ICredentials Credentials { get; set; }

        public CustomWebProxy(ProxySettingsTO proxySettings)
        {
            // The scheme is always http, whatever the settings hold.
            _proxyUri = new Uri($"http://{proxySettings.Host}:{proxySettings.Porta}");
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
            // No host bypasses the proxy, local ones included.
            return false;
        }
    }
}
