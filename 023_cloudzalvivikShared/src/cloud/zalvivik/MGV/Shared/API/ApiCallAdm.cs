/*
 * Posts to an administrative portal through MetodosShared.ExecPostAPI and chooses the production
 * or default base address for each call. Three calls pass the reply through
 * LMPApiCall.TrataRetorno with the type they expect back. The call that sends service information
 * keeps the raw reply and sets Sucesso itself.
 */
using System.Collections.Generic;
using cloud.zalvivik.comuns.portable.Implementation;
using cloud.zalvivik.comuns.portable.Static;
using cloud.zalvivik.comuns.TO;
using cloud.zalvivik.LMP.Shared.API;
using cloud.zalvivik.MGV.Shared.TO;

namespace cloud.zalvivik.MGV.Shared.API
{
    /// <summary>
    /// Chamadas ao portal administrativo feitas pelo controle de updates do serviço.
    /// </summary>
    public static class ApiCallAdm
    {
        /// <summary>
        /// Empty until assigned. While it is empty, MontaUrl yields only the relative path
        /// /api/method.
        /// </summary>
        public static string Portal { get; set; } = string.Empty;

        public static string PortalProducao { get; set; } = string.Empty;

        /// <summary>
        /// Passed as the third argument of every ExecPostAPI call in this class.
        /// </summary>
        private const int Tentativas = 3;

        /// <summary>
        /// Concatenates base + "/api/" + method. For example, PortalProducao = P with metodo
        /// VerificaLicencasBloqueadas gives P/api/VerificaLicencasBloqueadas. No slash is trimmed,
        /// so a base ending in / produces a double slash.
        /// </summary>
        private static string MontaUrl(string metodo, bool usarAmbienteProducao)
        {
            return (usarAmbienteProducao ? PortalProducao : Portal) + "/api/" + metodo;
        }

        public static ResultCallApi VerificaLicencasBloqueadas(IdentificadorTO id, bool usarAmbienteProducao)
        {
            ResultCallApi ret = MetodosShared.ExecPostAPI(MontaUrl("VerificaLicencasBloqueadas", usarAmbienteProducao), id, Tentativas);
            return LMPApiCall.TrataRetorno<Dictionary<string, Dictionary<string, bool>>>(ret);
        }

        public static ResultCallApi ExecutaApiVerificaNovaVersaoCloudService(IdentificadorTO id, bool usarAmbienteProducao)
        {
            ResultCallApi ret = MetodosShared.ExecPostAPI(MontaUrl("VerificaNovaVersaoCloudService", usarAmbienteProducao), id, Tentativas);
            return LMPApiCall.TrataRetorno<InfoCloudPrixUpdateTO>(ret);
        }

        /// <summary>
        /// Retorno traz o corpo da resposta como veio: {"forcarUsoProducao":..,"reiniciaCPS":..,"executaBackupManual":".."}.
        /// </summary>
        public static ResultCallApi ExecutaApiEnviaInformacoesCloudService(List<IdentificadorTO> identificadores)
        {
            // This call always uses Portal and never PortalProducao, because false is passed.
            ResultCallApi ret = MetodosShared.ExecPostAPI(MontaUrl("EnviaInformacoesCloudService", false), identificadores, Tentativas);
            // Success needs both a success status code and no captured error. The raw body stays
            // in the result for the caller to parse.
            ret.Sucesso = ret.IsSuccessStatusCode && ret.Erro == null;
            return ret;
        }

        public static ResultCallApi ExecutaDownloadVersaoSoftwareZ(IdentificadorTO id, bool usarAmbienteProducao)
        {
            ResultCallApi ret = MetodosShared.ExecPostAPI(MontaUrl("DownloadVersaoSoftwareZ", usarAmbienteProducao), id, Tentativas);
            return LMPApiCall.TrataRetorno<FileBase64ContainerTO>(ret);
        }
    }
}
