/*
 * Builds each cloud channel's base URL from Portais.UrlBase, a channel name and an optional
 * environment suffix. The four public methods differ only in the name they pass to Canal.
 */
using cloud.zalvivik.comuns.Constantes;

namespace priralix.iot.cloud.prix.core.Constantes
{
    /// <summary>
    /// Endereço de cada canal da cloud. Todos ficam sob Portais.UrlBase; o ambiente (DEV, HOMOLOG,
    /// oficial) vai no caminho.
    /// </summary>
    public static class Canais
    {
        /// <summary>
        /// Only DEV and HOMOLOG add a lowercase suffix, and the match is case-sensitive. Any other
        /// value adds nothing, including null, "dev" or OFICIAL. For example, with UrlBase ending
        /// in "/", nome mgv and ambiente HOMOLOG, the result is UrlBase without its slash +
        /// "/mgv-homolog".
        /// </summary>
        private static string Canal(string nome, string ambiente)
        {
            string sufixo = string.Empty;
            if (ambiente == AmbienteExecucao._DEV_ || ambiente == AmbienteExecucao._HOMOLOG_)
            {
                sufixo = "-" + ambiente.ToLowerInvariant();
            }

            return Portais.UrlBase.TrimEnd('/') + "/" + nome + sufixo;
        }

        public static string CanalAdministrativo(string ambiente)
        {
            return Canal("administrativo", ambiente);
        }

        public static string CanalCloudPrix(string ambiente)
        {
            return Canal("cloudprix", ambiente);
        }

        public static string CanalMGV(string ambiente)
        {
            return Canal("mgv", ambiente);
        }

        public static string CanalUrlIoTAPI(string ambiente)
        {
            return Canal("iot", ambiente);
        }
    }
}
