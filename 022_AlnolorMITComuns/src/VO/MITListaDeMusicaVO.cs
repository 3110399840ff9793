/*
 * Carries a music list entry with its CodigoLista and CodigoMITPlayer codes as a data contract
 * with all five properties serialized. MitVO keeps a list of these in ListaDeMusicasAssociadas.
 */
using System.Runtime.Serialization;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor MITListaDeMusicaVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class MITListaDeMusicaVO : PadraoVO
    {
        [DataMember]
        public int CodigoLista { get; set; }

        [DataMember]
        public int CodigoMITPlayer { get; set; }

        [DataMember]
        public string Descricao { get; set; }

        /// <summary>
        /// Duracao and Ordem default to 0 and are not checked here.
        /// </summary>
        [DataMember]
        public int Duracao { get; set; }

        [DataMember]
        public int Ordem { get; set; }
    }
}
