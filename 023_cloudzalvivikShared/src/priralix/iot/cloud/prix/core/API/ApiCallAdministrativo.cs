/*
 * Calls two administrative portal methods and reports each call through OnGeraLog. Both public
 * methods go through ExecutaApi, which builds the URL from the static PortalAdministrativo and
 * posts with this instance's proxy. It then runs the reply through TrataRetorno with the expected
 * type, logs before and after the call, and copies the outcome into a DadosRetornoAPI.
 */
using System;
using System.Collections.Generic;
using cloud.zalvivik.comuns.portable.EventArgsShared;
using cloud.zalvivik.comuns.portable.Implementation;
using cloud.zalvivik.comuns.portable.Static;
using cloud.zalvivik.comuns.portable.TO;
using cloud.zalvivik.comuns.TO;
using cloud.zalvivik.LMP.Shared.API;
using priralix.iot.cloud.prix.core.TOs;

namespace priralix.iot.cloud.prix.core.API
{
    /// <summary>
    /// Consulta e download de versões de software no portal administrativo.
    /// </summary>
    public class ApiCallAdministrativo
    {
        public static string PortalAdministrativo { get; set; } = string.Empty;

        /// <summary>
        /// This field is per instance and goes with every post this instance makes.
        /// PortalAdministrativo, by contrast, is static and shared by all instances.
        /// </summary>
        private readonly ProxySettingsTO proxySettings;
        private readonly bool logDetalhado;

        public event EventHandler<LogEventArgs> OnGeraLog;

        /// <param name="logDetalhado">Com true, o log traz também o corpo das respostas.</param>
        public ApiCallAdministrativo(ProxySettingsTO proxySettings, bool logDetalhado)
        {
            this.proxySettings = proxySettings;
            this.logDetalhado = logDetalhado;
        }

        private DadosRetornoAPI ExecutaApi<T>(string metodo, object dados)
        {
            string url = PortalAdministrativo + "/api/" + metodo;
            GeraLog("Chamando " + url);

            ResultCallApi ret = LMPApiCall.TrataRetorno<T>(MetodosShared.ExecPostAPI(url, dados, 3, proxySettings: proxySettings));

            // When logDetalhado is true, the raw body is appended after a space, e.g. "Retorno
            // DownloadVersaoSoftwareZ: status <code> sucesso True <body>". Otherwise nothing
            // follows the success flag.
            GeraLog(string.Format("Retorno {0}: status {1} sucesso {2}{3}", metodo, ret.StatusCode, ret.Sucesso, logDetalhado ? " " + ret.Retorno : string.Empty));

            // Only these four fields are kept. The status code and raw body reach callers only
            // through the log.
            return new DadosRetornoAPI()
            {
                Sucesso = ret.Sucesso,
                MsgErro = ret.MsgErro,
                RetornoObj = ret.RetornoObj,
                Erro = ret.Erro
            };
        }

        private void GeraLog(string mensagem)
        {
            // Does nothing without subscribers. The source name is the runtime type name.
            OnGeraLog?.Invoke(this, new LogEventArgs(GetType().Name, mensagem));
        }

        public DadosRetornoAPI ExecutaConsultaVersaoSoftwareMaisNova(List<InfoVersaoSoftwareTO> softwares)
        {
            return ExecutaApi<List<InfoVersaoSoftwareTO>>("ConsultaVersaoSoftwareMaisNova", softwares);
        }

        public DadosRetornoAPI ExecutaDownloadVersaoSoftwareZ(int versaoSoftwareId, bool opcaoDownload)
        {
            // The anonymous object's property names are what gets posted, so renaming
            // IdVersaoSoftware or OpcaoDownload changes the request.
            return ExecutaApi<FileBase64ContainerTO>("DownloadVersaoSoftwareZ", new { IdVersaoSoftware = versaoSoftwareId, OpcaoDownload = opcaoDownload });
        }
    }
}
