using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace UpdateLmpService
{
    /// <summary>
    /// Posts the report of an unsupported machine to the maker's cloud (here the cloud stand-in,
    /// whose address is the "PortalCloudPrix" setting).
    /// </summary>
    public static class ApiCall
    {
        public static event EventHandler<string> Log;

        public static async Task<bool> AdicionaNaBlackListAsync(InfoComputador infoComputador)
        {
            string portal;
            LicenseSettings.ReadCloudPortal(out portal);
            using (HttpClient httpClient = new HttpClient())
            {
                StringContent conteudo = new StringContent(JsonConvert.SerializeObject(infoComputador), Encoding.UTF8, "application/json");
                HttpResponseMessage resposta = await httpClient.PostAsync($"{portal}/api/AdicionaNaBlackList", conteudo);
                string retorno = await resposta.Content.ReadAsStringAsync();
                Log?.Invoke(null, $"AdicionaNaBlackList: {(int)resposta.StatusCode} {retorno}");
                return resposta.IsSuccessStatusCode;
            }
        }
    }
}
