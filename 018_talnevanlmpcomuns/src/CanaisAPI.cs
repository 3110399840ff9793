/*
 * Maps an environment name to the cloud channel string used for backup calls. Each channel is
 * resolved once, when the class is first used, through
 * priralix.iot.cloud.prix.core.Constantes.Canais.CanalCloudPrix.
 */
namespace talnevan.lmp.comuns
{
    public class CanaisAPI
    {
        public static bool DebugAPI = false;
        public static string CanalBackupAPI_DEBUG = priralix.iot.cloud.prix.core.Constantes.Canais.CanalCloudPrix("DEV");
        public static string CanalBackupAPI_DEV = priralix.iot.cloud.prix.core.Constantes.Canais.CanalCloudPrix("DEV");
        public static string CanalBackupAPI_HOMOLOG = priralix.iot.cloud.prix.core.Constantes.Canais.CanalCloudPrix("HOMOLOG");
        public static string CanalBackupAPI_OFICIAL = priralix.iot.cloud.prix.core.Constantes.Canais.CanalCloudPrix("OFICIAL");

        public static string PortalFunctionsBackup(string ambiente)
        {
            string urlSite = CanalBackupAPI_OFICIAL;
            // Matching is exact and case-sensitive. "DEV" and "HOMOLOG" pick their own channels,
            // and anything else, including null or "dev", falls back to the OFICIAL channel.
            switch (ambiente)
            {
                case "DEV":
                    urlSite = CanalBackupAPI_DEV;
                    break;
                case "HOMOLOG":
                    urlSite = CanalBackupAPI_HOMOLOG;
                    break;
                default:
                    urlSite = CanalBackupAPI_OFICIAL;
                    break;
            }

            return urlSite;
        }
    }
}
