/*
 * Describes one content entry as a data contract. Every property carries DataMember, so all nine
 * are written when DataContractSerializer serializes it, and both ends must use the same contract
 * namespace.
 */
using System.Runtime.Serialization;
using Alnolor.MIT.MobileLib.GradeLight;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor ConteudoTotemVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class ConteudoTotemVO : PadraoVO
    {
        [DataMember]
        public string ConteudoCustomizado { get; set; }

        [DataMember]
        public GridTotemVO GridTotem { get; set; }

        [DataMember]
        public int IdGrid { get; set; }

        /// <summary>
        /// IdMidia is nullable, unlike IdGrid and IdZona, so an entry can be sent with no media id
        /// at all.
        /// </summary>
        [DataMember]
        public int? IdMidia { get; set; }

        [DataMember]
        public int IdZona { get; set; }

        [DataMember]
        public string NomeMidia { get; set; }

        [DataMember]
        public int Ordem { get; set; }

        [DataMember]
        public int TempoApresentacao { get; set; }

        [DataMember]
        public TipoConteudoLight TipoConteudo { get; set; }
    }
}
