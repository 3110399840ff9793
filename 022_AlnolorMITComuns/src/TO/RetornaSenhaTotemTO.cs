/*
 * Extends ListaSenhaVO with one more serialized member, UrlGerada, under the same fixed
 * data-contract namespace as the other totem replies.
 */
using System.Runtime.Serialization;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns.TO
{
    /// <summary>
    /// Classe de valor RetornaSenhaTotemTO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.TO")]
    public class RetornaSenhaTotemTO : ListaSenhaVO
    {
        [DataMember]
        public EnumUrlGerada UrlGerada { get; set; }
    }
}
