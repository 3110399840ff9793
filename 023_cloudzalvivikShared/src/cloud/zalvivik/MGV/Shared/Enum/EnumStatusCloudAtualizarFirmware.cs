/*
 * Has one member, Recebido, which is value 0 and so also the default of
 * ResultAttFirmwareTO.Status.
 */
namespace cloud.zalvivik.MGV.Shared.Enum
{
    public enum EnumStatusCloudAtualizarFirmware
    {
        Recebido
    }
}
