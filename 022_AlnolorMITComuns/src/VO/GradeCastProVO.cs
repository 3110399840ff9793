/*
 * Describes a grid as a data contract with all four properties serialized. Its layout data is a
 * single string, DadosConfiguracao, which this type neither parses nor checks, and Data defaults
 * to DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor GradeCastProVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class GradeCastProVO : PadraoVO
    {
        [DataMember]
        public string DadosConfiguracao { get; set; }

        [DataMember]
        public DateTime Data { get; set; }

        [DataMember]
        public string Descricao { get; set; }

        [DataMember]
        public ModeloGrade Modelo { get; set; }
    }
}
