/*
 * Holds a totem grid's model and its content entries as a data contract. Conteudos has no
 * initializer, so it stays null until it is assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor GridTotemVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class GridTotemVO : PadraoVO
    {
        [DataMember]
        public List<ConteudoTotemVO> Conteudos { get; set; }

        [DataMember]
        public ModeloGrade Modelo { get; set; }
    }
}
