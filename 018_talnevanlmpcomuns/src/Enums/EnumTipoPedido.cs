/*
 * Request kinds numbered from zero; Util.CriaPedidoRestartLMP writes RestartLMPService.
 */
namespace talnevan.lmp.comuns.Enums
{
    public enum EnumTipoPedido
    {
        Descriptografia = 0,
        RestartCPService,
        RestartLMPService
    }
}
