/*
 * Download monitoring statuses numbered 1 to 10. Alias names share their base values, so
 * SemAtualizacao and Finalizado are both 9, and converting 9 back to a name may give either.
 * UltimaAtualizacao alone takes 10.
 */
namespace talnevan.lmp.comuns.Enums
{
    public enum EnumStatusMonitoramentoDonwloadSoftware
    {
        Solicitado = 1,
        EmAndamento = 2,
        VersaoVerificada = 3,
        Baixando = 4,
        SoftwareNoBancoOK = 5,
        Erro = 6,
        Cancelado = 7,
        SoftwareEmDiscoOK = 8,
        Finalizado = 9,
        // Names used by FirmwareUpdateMonitor, LMPService and MonitoramentoVersaoSoftwareNegocio.
        EmDownload = Baixando,
        VersaoEncontradaNaCloud = VersaoVerificada,
        Atualizado = SoftwareNoBancoOK,
        SemAtualizacao = Finalizado,
        UltimaAtualizacao = 10,
    }
}
