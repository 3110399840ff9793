/*
 * Holds the mirroring settings as independent settable properties. Nothing here ties a flag to the
 * values it enables, so a value such as IntervaloEmMin keeps its number even while
 * IntervaloEmMinAtivo is false.
 */
using System;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Configuração de espelhamento com a loja principal. As listas marcadas são JSON; um registro novo começa sem
    /// nenhuma ("").
    /// </summary>
    public class CfgEspelhoLojaVO : PadraoVO
    {
        public string CadastrosParaEspelhamento { get; set; } = "";

        public string CamposParaIgnorar { get; set; } = "";

        public bool HabilitaAtualizacaoManual { get; set; }

        public bool HabilitaAtualizacaoPorIntervalo { get; set; }

        public bool HabilitaAtualizacaoSimultanea { get; set; }

        public bool HabilitaReplicacaoLojaPrincipal { get; set; }

        /// <summary>
        /// IntervaloEmMin is a bare int with no range check here, and a new record holds 0.
        /// </summary>
        public int IntervaloEmMin { get; set; }

        public bool IntervaloEmMinAtivo { get; set; }

        public bool IntervaloVariavelAtivo { get; set; }

        public int LojaPrincipal { get; set; }

        public string LojasGlobalSelecionadas { get; set; } = "";

        public int NumeroLojasAtualizacao { get; set; }

        /// <summary>
        /// The three interval times read DateTime.MinValue until assigned, and nothing here checks
        /// that they are in any order.
        /// </summary>
        public DateTime TempoPrimeiroIntervalo { get; set; }

        public DateTime TempoSegundoIntervalo { get; set; }

        public DateTime TempoTerceiroIntervalo { get; set; }
    }
}
