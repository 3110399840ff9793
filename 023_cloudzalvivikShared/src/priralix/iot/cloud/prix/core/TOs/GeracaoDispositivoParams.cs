/*
 * Request body of ObtemNovoDeviceViaAPI: environment, description, monitored flag, serial number,
 * subscription device id, device kind, subscription id and a product number kept as an int.
 */
using System;
using priralix.iot.cloud.prix.core.Enums;

namespace priralix.iot.cloud.prix.core.TOs
{
    public class GeracaoDispositivoParams
    {
        public string Ambiente { get; set; }
        public string Descricao { get; set; }
        public bool Monitorado { get; set; }
        public string NumeroSerie { get; set; }
        public string DeviceIdAssinatura { get; set; }
        public EnumTipoDispositivo TipoDispositivo { get; set; }
        public int IdAssinatura { get; set; }
        public int ProdutoTALNEVAN { get; set; }
    }
}
