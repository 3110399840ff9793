/*
 * Posts device requests to the IoT API at UrlIotAPI, normally through one shared instance. Both
 * public methods use ExecutaApi, which passes the reply to LMPApiCall.TrataRetorno with the
 * expected type. On failure it raises OnIoTDeviceException, and the public methods then return
 * null.
 */
using System;
using cloud.zalvivik.comuns.portable.Implementation;
using cloud.zalvivik.comuns.portable.Static;
using cloud.zalvivik.LMP.Shared.API;
using priralix.iot.cloud.prix.core.Classes;
using priralix.iot.cloud.prix.core.Registration;
using priralix.iot.cloud.prix.core.TOs;

namespace priralix.iot.cloud.prix.core
{
    /// <summary>
    /// Cadastro de dispositivos e opções de integração na API de IoT da cloud.
    /// </summary>
    public class IoTDevicesController
    {
        private static IoTDevicesController _Objeto;

        /// <summary>
        /// Created on first read and reused afterwards, so UrlIotAPI and event subscribers carry
        /// over for the rest of the process.
        /// </summary>
        public static IoTDevicesController Objeto
        {
            get
            {
                if (_Objeto == null)
                {
                    _Objeto = new IoTDevicesController();
                }

                return _Objeto;
            }
        }

        /// <summary>
        /// While empty, requests go to the relative path /api/method.
        /// </summary>
        public string UrlIotAPI { get; set; } = string.Empty;

        /// <summary>
        /// Falhas das chamadas; os métodos então devolvem null.
        /// </summary>
        public event UnhandledExceptionEventHandler OnIoTDeviceException;

        private ResultCallApi ExecutaApi<T>(string metodo, object dados)
        {
            ResultCallApi ret = LMPApiCall.TrataRetorno<T>(MetodosShared.ExecPostAPI(UrlIotAPI + "/api/" + metodo, dados, 3));
            if (!ret.Sucesso)
            {
                // When no error was captured, one is built, e.g. "Falha na API ObtemNovoDevice:
                // <status> <msg>". It is raised with IsTerminating false, and the failed result is
                // still returned.
                Exception erro = ret.Erro ?? new Exception(string.Format("Falha na API {0}: {1} {2}", metodo, ret.StatusCode, ret.MsgErro));
                OnIoTDeviceException?.Invoke(this, new UnhandledExceptionEventArgs(erro, false));
            }

            return ret;
        }

        /// <summary>
        /// Opções de integração (JSON) do dispositivo, ou null.
        /// </summary>
        public string ObtemOpcoesIntegracao(InfoCfgIntegracaoParam parametros, string ambiente)
        {
            ResultCallApi ret = ExecutaApi<string>("ObtemOpcoesIntegracao", new { parametros.DeviceId, parametros.Chave, Ambiente = ambiente });
            // Also returns null when the call succeeded but RetornoObj is not a string, because of
            // the as cast. A null parametros throws before any request is made.
            return ret.Sucesso ? ret.RetornoObj as string : null;
        }

        public DeviceRegistryData ObtemNovoDeviceViaAPI(GeracaoDispositivoParams parametros)
        {
            ResultCallApi ret = ExecutaApi<DeviceRegistryData>("ObtemNovoDevice", parametros);
            return ret.Sucesso ? ret.RetornoObj as DeviceRegistryData : null;
        }
    }
}
