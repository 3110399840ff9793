/*
 * Carries one control record as a data contract with all six properties serialized. Tipo and
 * TipoAtendimento are plain ints rather than enums, so the type itself does not restrict their
 * values.
 */
using System.Runtime.Serialization;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor ControleSenhasVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class ControleSenhasVO : PadraoVO
    {
        [DataMember]
        public int CodigoMIT { get; set; }

        [DataMember]
        public string Mensagem { get; set; }

        [DataMember]
        public int SequencialBalanca { get; set; }

        [DataMember]
        public int SequencialDepartamento { get; set; }

        [DataMember]
        public int Tipo { get; set; }

        [DataMember]
        public int TipoAtendimento { get; set; }
    }
}
