/*
 * Carries one totem's identification and display settings as a WCF data contract; only the
 * [DataMember] properties below travel, under the contract namespace fixed on the class.
 */
using System.Runtime.Serialization;
using Alnolor.MIT.Comuns.Enumerates;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor TotemSenhaVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class TotemSenhaVO : PadraoVO
    {
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descricao { get; set; }

        [DataMember]
        public bool ExibeSeta { get; set; }

        [DataMember]
        public GridTotemVO GridTotem { get; set; }

        [DataMember]
        public string Guid { get; set; }

        /// <summary>
        /// Nullable int held alongside the GridTotem object; nothing here keeps the two in step.
        /// </summary>
        [DataMember]
        public int? IdGrid { get; set; }

        [DataMember]
        public string Ip { get; set; }

        [DataMember]
        public bool MultiDepartamento { get; set; }

        [DataMember]
        public EnumSistemaOperacional SistemaOperacional { get; set; }

        [DataMember]
        public string Versao { get; set; }
    }
}
