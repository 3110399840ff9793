/*
 * Joins an automatic firmware update request with the download monitoring record that goes with
 * it. Both start as null.
 */
using cloud.zalvivik.comuns.TO;
using System.Diagnostics;

namespace talnevan.lmp.comuns.TOs
{
    public class SolicitacaoAttFirmwareTO
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RequisicaoAttAutomaticaFirmwareTO _requisicao;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MonitoramentoDownloadTO _pedidoMonitoramento;

        public RequisicaoAttAutomaticaFirmwareTO Requisicao { get => _requisicao; set => _requisicao = value; }
        public MonitoramentoDownloadTO PedidoMonitoramento { get => _pedidoMonitoramento; set => _pedidoMonitoramento = value; }
    }
}
