using cloud.zalvivik.comuns.portable.Implementation;
using cloud.zalvivik.comuns.portable.Static;
using cloud.zalvivik.comuns.portable.TO;

namespace cloud.zalvivik.MGV.Shared.API
{
    /// <summary>
    /// Chamadas ao portal do MGV.
    /// </summary>
    public static class ApiMGVCall
    {
        public static string Portal { get; set; } = string.Empty;

        public static ProxySettingsTO ProxySettings { get; set; }

        /// <summary>
        /// Envia as requisições (dicionário compactado em base64); Retorno traz o corpo da resposta,
        /// um ResultCallApi cujo RetornoObj é o dicionário de ResultAttFirmwareTO compactado.
        /// </summary>
        public static ResultCallApi ExecutaApiVerificarAtualizacaoAutomatica(string requisicoes)
        {
            return MetodosShared.ExecPostAPI(Portal + "/api/VerificarAtualizacaoAutomatica", requisicoes, 3, proxySettings: ProxySettings);
        }
    }
}
