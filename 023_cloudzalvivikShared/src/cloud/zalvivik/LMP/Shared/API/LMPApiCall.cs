/*
 * Wraps the LMP calls to the cloud: each method builds a URL from one of the static portal bases,
 * posts its payload through MetodosShared.ExecPostAPI passing Tentativas, and most pass the result
 * to TrataRetorno, which reads the JSON envelope in the body into Sucesso, MsgErro and a typed
 * RetornoObj. The portal bases are process-wide static state and start empty, so they must be set
 * before any call or the URLs start with "/api/". The pack and feedback calls skip the envelope
 * step and return the body untouched.
 */
using System;
using System.Collections.Generic;
using cloud.zalvivik.comuns.portable.Implementation;
using cloud.zalvivik.comuns.portable.Static;
using cloud.zalvivik.comuns.portable.TO;
using cloud.zalvivik.LMP.Shared.TO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using priralix.iot.cloud.prix.core.TOs;

namespace cloud.zalvivik.LMP.Shared.API
{
    /// <summary>
    /// Chamadas do LMP à cloud. Os portais são definidos por quem chama (Canais).
    /// </summary>
    public static class LMPApiCall
    {
        public static string PortalAdministrativo { get; set; } = string.Empty;

        public static string PortalCloudPrix { get; set; } = string.Empty;

        public static string PortalCloudPrixFunctions { get; set; } = string.Empty;

        /// <summary>
        /// Passed as the third argument to every ExecPostAPI call in this class.
        /// </summary>
        private const int Tentativas = 3;

        /// <summary>
        /// Lê o corpo {"Sucesso":..,"MsgErro":..,"RetornoString":..,"RetornoObj":..} da resposta:
        /// Sucesso e MsgErro vêm dele e RetornoObj é convertido para T.
        /// </summary>
        internal static ResultCallApi TrataRetorno<T>(ResultCallApi ret)
        {
            // A failed status or an empty body leaves ret exactly as ExecPostAPI returned it, so
            // Sucesso and MsgErro are not touched.
            if (ret.IsSuccessStatusCode && !string.IsNullOrEmpty(ret.Retorno))
            {
                try
                {
                    DadosRetornoAPI dados = JsonConvert.DeserializeObject<DadosRetornoAPI>(ret.Retorno);
                    ret.Sucesso = dados.Sucesso;
                    ret.MsgErro = dados.MsgErro;
                    if (dados.RetornoObj != null)
                    {
                        // Round-tripping RetornoObj through JToken converts whatever shape it was
                        // read into to T, e.g. a JSON array of numbers to List<int>; when it is
                        // null, RetornoObj on ret is left as is.
                        ret.RetornoObj = JToken.FromObject(dados.RetornoObj).ToObject<T>();
                    }
                }
                catch (Exception ex)
                {
                    // Bad JSON or a RetornoObj that does not fit T marks the call failed and keeps
                    // the exception in Erro, while Retorno still holds the raw body.
                    ret.Sucesso = false;
                    ret.Erro = ex;
                }
            }

            return ret;
        }

        private static string MontaUrlFunction(string metodo, string codigo)
        {
            // Escapes the code for the query string, e.g. metodo "PostaPedidoSalvarBackup" and
            // codigo "a+b" give base + "/api/PostaPedidoSalvarBackup?code=a%2Bb"; a null codigo
            // throws ArgumentNullException.
            return PortalCloudPrixFunctions + "/api/" + metodo + "?code=" + Uri.EscapeDataString(codigo);
        }

        public static ResultCallApi ExecutaApiGetLMPData(string id, string chave, ProxySettingsTO proxySettings)
        {
            ResultCallApi ret = MetodosShared.ExecPostAPI(PortalCloudPrix + "/api/GetLMPData", new { Id = id, Chave = chave }, Tentativas, proxySettings: proxySettings);
            return TrataRetorno<ContainerLicencasLMP>(ret);
        }

        public static ResultCallApi ExecutaApiGetLMPDataV2(string id, string chave, bool resetSolicitacaoSenha, string nomeComputador, string macAddress, ProxySettingsTO proxySettings, bool anonimo)
        {
            var dados = new { Id = id, Chave = chave, ResetSolicitacaoSenha = resetSolicitacaoSenha, NomeComputador = nomeComputador, MacAddress = macAddress };
            // Passes every ExecPostAPI argument positionally, including anonimo, where the other
            // calls name only proxySettings.
            ResultCallApi ret = MetodosShared.ExecPostAPI(PortalCloudPrix + "/api/v2/GetLMPData", dados, Tentativas, 100, anonimo, false, string.Empty, proxySettings);
            return TrataRetorno<ContainerLicencasLMP>(ret);
        }

        public static ResultCallApi ExecutaApiVerificaResetAmbienteLMP(List<int> assinaturas, ProxySettingsTO proxySettings)
        {
            ResultCallApi ret = MetodosShared.ExecPostAPI(PortalCloudPrix + "/api/VerificaResetAmbienteLMP", assinaturas, Tentativas, proxySettings: proxySettings);
            // The body's RetornoObj is converted to List<int>.
            return TrataRetorno<List<int>>(ret);
        }

        public static ResultCallApi ExecutaApiEncerraResetAmbienteLMP(List<int> assinaturas, ProxySettingsTO proxySettings)
        {
            ResultCallApi ret = MetodosShared.ExecPostAPI(PortalCloudPrix + "/api/EncerraResetAmbienteLMP", assinaturas, Tentativas, proxySettings: proxySettings);
            // Only Sucesso and MsgErro from the body matter here; T is object.
            return TrataRetorno<object>(ret);
        }

        /// <summary>
        /// Retorno traz o corpo da resposta como veio (um DadosRetornoAPI).
        /// </summary>
        public static ResultCallApi ExecutaApiGetLMPFeedback(string id, string chave, ProxySettingsTO proxySettings)
        {
            // Sucesso and MsgErro are not read from the body here; the caller has to parse Retorno
            // itself.
            return MetodosShared.ExecPostAPI(PortalCloudPrix + "/api/GetLMPFeedback", new { Id = id, Chave = chave }, Tentativas, proxySettings: proxySettings);
        }

        public static ResultCallApi ExecutaApiInformaIotData(string deviceId, string chave, string mensagem, ProxySettingsTO proxySettings)
        {
            MensagemIoTTO dados = new MensagemIoTTO() { deviceId = deviceId, chave = chave, mensagem = mensagem };
            ResultCallApi ret = MetodosShared.ExecPostAPI(PortalCloudPrix + "/api/InformaIotData", dados, Tentativas, proxySettings: proxySettings);
            return TrataRetorno<object>(ret);
        }

        /// <summary>
        /// Retorno traz o corpo da resposta como veio: uma lista de DadosRetornoAPI, uma por mensagem.
        /// </summary>
        public static ResultCallApi ExecutaApiInformaPackIotData(string deviceId, List<MensagemIoTTO> mensagens, bool compactado, ProxySettingsTO proxySettings)
        {
            // Uncompressed, the list itself is posted and deviceId is not sent; compressed, it
            // goes as a Base64 string from ZipObjToBase64 next to DeviceId.
            object dados = mensagens;
            if (compactado)
            {
                dados = new { DeviceId = deviceId, Dados = mensagens.ZipObjToBase64() };
            }

            return MetodosShared.ExecPostAPI(PortalCloudPrix + "/api/InformaPackIotData", dados, Tentativas, proxySettings: proxySettings);
        }

        /// <summary>
        /// Retorno traz o corpo da resposta como veio: uma lista de DadosRetornoAPI, uma por mensagem.
        /// </summary>
        public static ResultCallApi ExecutaApiInformaPackFileData(string deviceId, List<MensagemIoTTO> mensagens, ProxySettingsTO proxySettings)
        {
            // Always sends the compressed form, with DeviceId beside the Base64 data.
            var dados = new { DeviceId = deviceId, Dados = mensagens.ZipObjToBase64() };
            return MetodosShared.ExecPostAPI(PortalCloudPrix + "/api/InformaPackFileData", dados, Tentativas, proxySettings: proxySettings);
        }

        /// <summary>
        /// Como TrataRetorno, e com sucesso deixa em Retorno o RetornoString da resposta.
        /// </summary>
        private static ResultCallApi TrataRetornoString(ResultCallApi ret)
        {
            // Fills Sucesso first; only then is the body parsed a second time for RetornoString,
            // which replaces Retorno, so the raw body is gone afterwards.
            TrataRetorno<object>(ret);
            if (ret.Sucesso)
            {
                ret.Retorno = JsonConvert.DeserializeObject<DadosRetornoAPI>(ret.Retorno).RetornoString;
            }

            return ret;
        }

        /// <summary>
        /// Envia um frame do backup; em Retorno fica o id do frame gravado.
        /// </summary>
        public static ResultCallApi ExecutaApiRecebeArquivoIntermediario(string codigo, ContainerEnvioBackup containerEnvioBackup, ProxySettingsTO proxySettings)
        {
            // Goes to the functions portal, with codigo sent as the code query value, not to
            // PortalCloudPrix.
            return TrataRetornoString(MetodosShared.ExecPostAPI(MontaUrlFunction("RecebeArquivoIntermediario", codigo), containerEnvioBackup, Tentativas, proxySettings: proxySettings));
        }

        /// <summary>
        /// Pede que a cloud junte os frames; em Retorno fica o id (número) da tarefa.
        /// </summary>
        public static ResultCallApi ExecutaApiPostaPedidoSalvarBackup(string codigo, ContainerEnvioBackup containerEnvioBackup, ProxySettingsTO proxySettings)
        {
            // Same URL scheme as the frame upload; the task id comes back as text in Retorno, so
            // parsing it as a number is left to the caller.
            return TrataRetornoString(MetodosShared.ExecPostAPI(MontaUrlFunction("PostaPedidoSalvarBackup", codigo), containerEnvioBackup, Tentativas, proxySettings: proxySettings));
        }

        public static ResultCallApi ExecutaApiConsultaHistoricoBackupSalvo(string codigo, ContainerEnvioBackup pedidoBackup, ProxySettingsTO proxySettings)
        {
            // Uses the envelope step without a string result, so the history arrives in RetornoObj
            // as T object, not converted to a specific type.
            return TrataRetorno<object>(MetodosShared.ExecPostAPI(MontaUrlFunction("ConsultaHistoricoBackupSalvo", codigo), pedidoBackup, Tentativas, proxySettings: proxySettings));
        }
    }
}
