/*
 * Hands MSAL one caller-supplied HttpClient, returning that same instance on every GetHttpClient
 * call instead of creating new clients.
 */
using Microsoft.Identity.Client;

using System.Net.Http;

namespace talnevan.lmp.comuns.API
{
    public class CustomHttpClientFactory : IMsalHttpClientFactory
    {
        private readonly HttpClient _httpClient;

        public CustomHttpClientFactory(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public HttpClient GetHttpClient()
        {
            return _httpClient;
        }
    }
}
