/*
 * Describes a web content entry as a data contract with all seven properties serialized. Link and
 * ArquivoPrincipal are plain strings that are not validated here.
 */
using System.Runtime.Serialization;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor ConteudoWebVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class ConteudoWebVO : PadraoVO
    {
        [DataMember]
        public string ArquivoPrincipal { get; set; }

        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descricao { get; set; }

        /// <summary>
        /// IdArquivo is a non-nullable int, so an unset value is serialized as 0.
        /// </summary>
        [DataMember]
        public int IdArquivo { get; set; }

        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public string Local { get; set; }

        [DataMember]
        public TipoConteudoWebEnum Tipo { get; set; }
    }
}
