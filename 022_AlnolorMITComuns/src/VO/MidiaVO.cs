/*
 * Describes a media entry as a data contract. Largura, Altura and Codigo lack DataMember, so only
 * the other seven properties are serialized and those three are null on a deserialized instance.
 */
using System.Runtime.Serialization;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor MidiaVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class MidiaVO : PadraoVO
    {
        /// <summary>
        /// The raw bytes are held inside the object, so a serialized MidiaVO grows with the size of
        /// the file.
        /// </summary>
        [DataMember]
        public byte[] ArquivoParaMitMobile { get; set; }

        [DataMember]
        public string Descricao { get; set; }

        [DataMember]
        public int Duracao { get; set; }

        [DataMember]
        public int IdArquivo { get; set; }

        [DataMember]
        public string Local { get; set; }

        [DataMember]
        public int Ordem { get; set; }

        [DataMember]
        public TipoMidia Tipo { get; set; }

        public int? Largura { get; set; }

        public int? Altura { get; set; }

        public string Codigo { get; set; }
    }
}
