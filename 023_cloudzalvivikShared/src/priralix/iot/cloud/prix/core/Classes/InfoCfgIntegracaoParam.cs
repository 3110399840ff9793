/*
 * Key and device id that ObtemOpcoesIntegracao sends to the IoT API.
 */
using System;

namespace priralix.iot.cloud.prix.core.Classes
{
    public class InfoCfgIntegracaoParam
    {
        public string Chave { get; set; }
        public string DeviceId { get; set; }
    }
}
