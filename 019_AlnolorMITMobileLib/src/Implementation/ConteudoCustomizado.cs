/*
 * Mutable holder for one customized content entry of a region. It has only auto-properties and no
 * behaviour. Its reference-typed members, DiasSemana and OpcoesAgendamento, stay null until a
 * caller sets them.
 */
using System.Collections.Generic;
using Alnolor.MIT.MobileLib.Interfaces;

namespace Alnolor.MIT.MobileLib.Implementation
{
    public class ConteudoCustomizado : IConteudoCustomizado
    {
        public int Ordem { get; set; }

        /// <summary>
        /// Descrição customizada do cliente;
        /// </summary>
        public string DescricaoConteudo { get; set; }

        /// <summary>
        /// Tipo de conteúdo daquela região;
        /// </summary>
        public int TipoConteudo { get; set; }

        public int SequencialConteudo { get; set; }

        public int Tempo { get; set; }

        /// <summary>
        /// Null by default; a caller must assign a list before adding days to it.
        /// </summary>
        public List<int> DiasSemana { get; set; }

        public int DepartamentoAssociado { get; set; }

        public bool ExibePopUp { get; set; }

        public bool OcultarTitulo { get; set; }

        public bool ExibeHistoricoSenha { get; set; }

        public OpcoesAgendamento OpcoesAgendamento { get; set; }

        public bool OcultarHorarioHistorico { get; set; }

        public int NrColunasHistorico { get; set; }

        public int CorFundo { get; set; }

        public int CorFundoAlternado { get; set; }

        public bool ExibePopupZonaUnica { get; set; }

        public int ZonaUnicaSelecionada { get; set; }

        /// <summary>
        /// Nothing in this class ties the prefix and type fields below to this flag; they are
        /// stored as given.
        /// </summary>
        public bool HabilitaExibicaoTipoEspecificoDeSenha { get; set; }

        public string PrefixoTipoEspecificoSenha { get; set; }

        public int TipoDeSenhaParaSerExibido { get; set; }
    }
}
