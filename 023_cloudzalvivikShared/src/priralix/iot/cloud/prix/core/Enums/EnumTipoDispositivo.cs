/*
 * Device kinds carried in GeracaoDispositivoParams.TipoDispositivo. Outro is 0 and the rest follow
 * in declared order.
 */
namespace priralix.iot.cloud.prix.core.Enums
{
    public enum EnumTipoDispositivo
    {
        Outro,
        Balanca,
        SemForma,
        Antena,
        TomadaEnergia,
        Beacon,
        LeitorLMR,
        Indicador,
        LeitorAIAr24_LAN_WIFI,
        LeitorAIAr24_LAN,
        LeitorAIAr24_Z
    }
}
