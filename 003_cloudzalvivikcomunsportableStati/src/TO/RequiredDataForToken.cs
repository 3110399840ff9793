using Newtonsoft.Json;

namespace cloud.zalvivik.comuns.portable.TO
{
    /// <summary>
    /// Credenciais enviadas à API de token.
    /// </summary>
    public class RequiredDataForToken
    {
        public string Email { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// Sufixo da API de token (vazio usa o padrão); não vai no corpo.
        /// </summary>
        [JsonIgnore]
        public string NomeApiToken { get; set; }
    }
}
