/*
 * Gets an access token for the signed-in user from the Microsoft identity platform through an
 * interactive sign-in. Cloud settings come from APICallLMP as JSON and are deserialized into
 * RetornoConfiguracoesNuvem. The hex-encoded AppId is decrypted with Descriptografa to get the
 * client id, and TenantId forms the tenant authority. When the LMP proxy settings are active,
 * MSAL's HTTP traffic goes through a proxy-backed HttpClient.
 */
using Microsoft.Identity.Client;
using Convert = System.Convert;
using DadosRetornoAPI = cloud.zalvivik.comuns.portable.Implementation.DadosRetornoAPI;
using CustomWebProxy = cloud.zalvivik.comuns.portable.CustomWebProxy;
using Newtonsoft.Json;
using talnevan.standard.componentes.Security;
using talnevan.standard.componentes.Utils;
using AcquireTokenInteractiveParameterBuilder = Microsoft.Identity.Client.AcquireTokenInteractiveParameterBuilder;
using Prompt = Microsoft.Identity.Client.Prompt;
using PublicClientApplication = Microsoft.Identity.Client.PublicClientApplication;
using PublicClientApplicationBuilder = Microsoft.Identity.Client.PublicClientApplicationBuilder;
using AuthenticationResult = Microsoft.Identity.Client.AuthenticationResult;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using cloud.zalvivik.comuns.portable.TO;
using HttpClientHandler = System.Net.Http.HttpClientHandler;

namespace talnevan.lmp.comuns.API
{
    public class APIAutenticacaoAzureAD
    {

        public static async Task<AuthenticationResult> FazChamadaAzureAd()
        {

            var configuracoes = await APICallLMP.ObtemConfiguracoesNuvem(null);

            var returnConfiguracoes = JsonConvert.DeserializeObject<RetornoConfiguracoesNuvem>(configuracoes.RetornoString);

            string clientId = Descriptografa(returnConfiguracoes.AppId),
                authority = $"https://login.microsoftonline.com/{returnConfiguracoes.TenantId}";

            string[] scopes = new string[] { "User.Read" };

            var proxySettings = HelperLMP.MontaProxySettingsLMP();

            IPublicClientApplication app;

            // A null settings object and an inactive one both take the else branch, so MSAL uses
            // its default HTTP client.
            if (proxySettings?.Ativo == true)
            {
                var httpClientHandler = new HttpClientHandler
                {
                    Proxy = new CustomWebProxy(proxySettings),
                    UseProxy = true
                };

                var httpClient = new HttpClient(httpClientHandler);
                // MSAL gets its HttpClient from this factory, which is how the proxy handler
                // reaches the token requests.
                var customFactory = new CustomHttpClientFactory(httpClient);

                app = PublicClientApplicationBuilder.Create(clientId)

                    .WithRedirectUri("http://localhost")
                    .WithAuthority(AzureCloudInstance.AzurePublic, authority)
                    .WithHttpClientFactory(customFactory)
                    .Build();
            }
            else
            {
                app = PublicClientApplicationBuilder.Create(clientId)

                    .WithRedirectUri("http://localhost")
                    .WithAuthority(AzureCloudInstance.AzurePublic, authority)
                    .Build();
            }

            // SelectAccount shows the account picker even when an account is already cached; if
            // the user cancels, ExecuteAsync throws instead of returning a result.
            AuthenticationResult result = await app.AcquireTokenInteractive(scopes)
                .WithPrompt(Prompt.SelectAccount)
                .ExecuteAsync();

            return result;
        }

        public static string Descriptografa(string text)
        {
            var priralixCrypto = new CriptografiaTALNEVAN
            {
                Chave = new byte[] { 0x00, 0x00, 0x00, 0x00 }
            };

            // The byte count is half the trimmed length, so an odd trailing character is ignored;
            // "0AFF" gives two bytes.
            priralixCrypto.DadoOperacao = new byte[text.Trim().Length / 2];

            // Each pass reads one two-character hex pair, so "0AFF" yields 0x0A then 0xFF; a
            // non-hex pair makes Convert.ToByte throw FormatException.
            for (var posCodigo = 0; posCodigo / 2 < priralixCrypto.DadoOperacao.Length; posCodigo += 2)
                priralixCrypto.DadoOperacao[posCodigo / 2] = Convert.ToByte(text.Substring(posCodigo, 2), 16);

            priralixCrypto.Descriptografa();

            var result = MetodosTALNEVAN.ConvertByteListToString(priralixCrypto.ResultadoOperacao).Trim();

            return result;
        }

        /// <summary>
        /// Only AppId and TenantId are read by FazChamadaAzureAd; Sucesso is deserialized but never
        /// checked.
        /// </summary>
        public class RetornoConfiguracoesNuvem
        {
            public bool Sucesso { get; set; }
            public string AppId { get; set; }
            public string TenantId { get; set; }
        }
    }
}
