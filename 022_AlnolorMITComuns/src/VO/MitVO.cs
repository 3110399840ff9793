/*
 * Describes a player device as a data contract in which every property is serialized. It carries
 * the associated scale codes, the music lists as MITListaDeMusicaVO entries and the schedule as
 * ProgramacaoVO entries, together with the display, keypad and pop-up flags.
 * DataContractSerializer runs no initializers, so the Programacao list is null after
 * deserialization if its element is absent.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.Enumerates;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor MitVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class MitVO : PadraoVO
    {
        /// <summary>
        /// CfgAtualizada is a plain flag that nothing in this type sets or clears.
        /// </summary>
        [DataMember]
        public bool CfgAtualizada { get; set; }

        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public int? CodigoDepartamento { get; set; }

        /// <summary>
        /// CodigoDispositivo and CodigoLoja are ints that default to 0, while CodigoDepartamento is
        /// nullable.
        /// </summary>
        [DataMember]
        public int CodigoDispositivo { get; set; }

        [DataMember]
        public int CodigoLoja { get; set; }

        [DataMember]
        public bool DesconsideraDatasProgramacao { get; set; }

        [DataMember]
        public string Descricao { get; set; }

        [DataMember]
        public string EnderecoIP { get; set; }

        [DataMember]
        public string EnderecoMac { get; set; }

        /// <summary>
        /// ListaBalancasAssociadas and ListaDeMusicasAssociadas have no initializer and stay null
        /// until assigned, unlike Programacao.
        /// </summary>
        [DataMember]
        public List<int> ListaBalancasAssociadas { get; set; }

        [DataMember]
        public List<MITListaDeMusicaVO> ListaDeMusicasAssociadas { get; set; }

        [DataMember]
        public string NomeDeptoMitPlayer { get; set; }

        [DataMember]
        public bool PausaListaMusica { get; set; }

        [DataMember]
        public PosicaoDisplayEnum PosicaoDisplay { get; set; }

        /// <summary>
        /// Programação do player; começa vazia (a tela a refaz a cada gravação)
        /// </summary>
        [DataMember]
        public List<ProgramacaoVO> Programacao { get; set; } = new List<ProgramacaoVO>();

        [DataMember]
        public bool ReiniciarProgramacaoPosTermino { get; set; }

        [DataMember]
        public TipoMITPlayer Tipo { get; set; }

        /// <summary>
        /// UltimaSenha is an int here, unlike the string form in MitCastProVO and MitPlayerLightVO,
        /// so it cannot keep leading zeros: 0042 is held as 42.
        /// </summary>
        [DataMember]
        public int UltimaSenha { get; set; }

        [DataMember]
        public bool UsoPopupSenha { get; set; }

        [DataMember]
        public bool UtilizaTeclado { get; set; }

        /// <summary>
        /// ValidacaoDeSeguranca is carried as an opaque string that this type neither computes nor
        /// checks.
        /// </summary>
        [DataMember]
        public string ValidacaoDeSeguranca { get; set; }
    }
}
