using System.Runtime.Serialization;

namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Origem da url gerada para o player.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum EnumUrlGerada
    {
        [EnumMember]
        Local = 0,
        [EnumMember]
        CloudPrix = 1
    }
}
