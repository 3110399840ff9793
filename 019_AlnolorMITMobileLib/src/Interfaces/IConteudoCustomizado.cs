/*
 * The settings of one custom content item placed in a region: order, type, display time, weekdays,
 * scheduling, and password or history display options. MitCastConteudo copies members with these
 * names from Implementation.ConteudoCustomizado.
 */
using System.Collections.Generic;

namespace Alnolor.MIT.MobileLib.Interfaces
{
    /// <summary>
    /// Conteúdo customizado associado a uma região.
    /// </summary>
    public interface IConteudoCustomizado
    {
        int Ordem { get; set; }
        string DescricaoConteudo { get; set; }
        /// <summary>
        /// This is an int, not the enum. Where MitCastConteudo reads a TipoConteudo of the same
        /// name, it casts it to TipoConteudoLight.
        /// </summary>
        int TipoConteudo { get; set; }
        int SequencialConteudo { get; set; }
        int Tempo { get; set; }
        /// <summary>
        /// Weekdays here are a list of ints, while ProgramacaoMITCastProVO keeps its DiasSemana as
        /// a string.
        /// </summary>
        List<int> DiasSemana { get; set; }
        int DepartamentoAssociado { get; set; }
        bool ExibePopUp { get; set; }
        bool OcultarTitulo { get; set; }
        bool ExibeHistoricoSenha { get; set; }
        OpcoesAgendamento OpcoesAgendamento { get; set; }
        bool OcultarHorarioHistorico { get; set; }
        int NrColunasHistorico { get; set; }
        int CorFundo { get; set; }
        int CorFundoAlternado { get; set; }
        bool ExibePopupZonaUnica { get; set; }
        int ZonaUnicaSelecionada { get; set; }
        bool HabilitaExibicaoTipoEspecificoDeSenha { get; set; }
        string PrefixoTipoEspecificoSenha { get; set; }
        int TipoDeSenhaParaSerExibido { get; set; }
    }
}
