/*
 * Pairs a product with an action from the two enums. A new instance holds the value 0 of each enum
 * until the members are set.
 */
using System.Diagnostics;
using priralix.iot.cloud.prix.core.Enums;
using talnevan.lmp.comuns.Enums;

namespace talnevan.lmp.comuns.TOs
{
    public class MonitoramentoVersaoSoftwareTO
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EnumProdutoTALNEVAN _produto;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EnumAcao _acao;

        public EnumProdutoTALNEVAN Produto { get => _produto; set => _produto = value; }
        public EnumAcao Acao { get => _acao; set => _acao = value; }
    }
}
