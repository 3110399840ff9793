/*
 * A data contract for a region's initial password settings. Every property is a DataMember, so
 * renaming one changes the member name receivers read. The assembly's ContractNamespace attributes
 * map this CLR namespace onto the Alnolor.MIT.Comuns.VO.Integracao contract namespace.
 */
using System.Runtime.Serialization;

namespace Alnolor.MIT.MobileLib.Integracao
{
    /// <summary>
    /// Dados iniciais de senha de uma região, enviados junto com o modelo de grade.
    /// </summary>
    [DataContract]
    public class DadosIniciaisModelos
    {
        /// <summary>
        /// DepartamentoAssociado, ExibeHistoricoSenha, OcultarTitulo, PrefixoTipoEspecificoSenha
        /// and ZonaUnicaSelecionada match IConteudoCustomizado members in name and type. The
        /// enabling flag here is named HabilitaTipoEspecificoSenha, not
        /// HabilitaExibicaoTipoEspecificoDeSenha.
        /// </summary>
        [DataMember]
        public int DepartamentoAssociado { get; set; }

        [DataMember]
        public bool ExibeHistoricoSenha { get; set; }

        [DataMember]
        public bool HabilitaTipoEspecificoSenha { get; set; }

        [DataMember]
        public bool OcultarTitulo { get; set; }

        [DataMember]
        public string PrefixoSenha { get; set; }

        [DataMember]
        public string PrefixoTipoEspecificoSenha { get; set; }

        [DataMember]
        public string Titulo { get; set; }

        [DataMember]
        public string UltimaSenha { get; set; }

        [DataMember]
        public string UltimoAtendimento { get; set; }

        [DataMember]
        public bool UtilizaPopUpSenhaZonaUnica { get; set; }

        [DataMember]
        public int ZonaUnicaSelecionada { get; set; }
    }
}
