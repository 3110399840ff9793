/*
 * Carries one news item's settings as a WCF data contract: DataContractSerializer writes only the
 * members marked [DataMember], under the contract namespace fixed on the class, so renaming that
 * namespace or a marked property changes the wire format.
 */
using System.Runtime.Serialization;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor NoticiaVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class NoticiaVO : PadraoVO
    {
        [DataMember]
        public string EnderecoRSS { get; set; }

        [DataMember]
        public string Filtro { get; set; }

        [DataMember]
        public int? IdArquivo { get; set; }

        [DataMember]
        public string ImagemFundo { get; set; }

        [DataMember]
        public int IntervaloAtualizacaoRSS { get; set; }

        [DataMember]
        public string PaginaCodigo { get; set; }

        [DataMember]
        public string Texto { get; set; }

        [DataMember]
        public TipoNoticia TipoNoticia { get; set; }

        [DataMember]
        public string Titulo { get; set; }

        [DataMember]
        public VelocidadeNoticiaEnum Velocidade { get; set; }

        /// <summary>
        /// Has no [DataMember], so data contract serialization leaves it out and it comes out null
        /// after deserialization.
        /// </summary>
        public string Codigo { get; set; }
    }
}
