/*
 * Describes a grid and its content items as a data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor GradeVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class GradeVO : PadraoVO
    {
        /// <summary>
        /// The initializer gives new objects an empty list, but DataContractSerializer runs no
        /// initializers, so a deserialized grid whose stream lacks this element gets null.
        /// </summary>
        [DataMember]
        public List<ConteudoVO> Conteudo { get; set; } = new List<ConteudoVO>();

        [DataMember]
        public string Descricao { get; set; }

        [DataMember]
        public ModeloGrade Modelo { get; set; }

        /// <summary>
        /// Codigo has no DataMember, so it is left out of serialization and is null on a
        /// deserialized instance.
        /// </summary>
        public string Codigo { get; set; }
    }
}
