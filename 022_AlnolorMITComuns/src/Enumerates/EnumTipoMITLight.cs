using System.Runtime.Serialization;

namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Variante do MIT Player W.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum EnumTipoMITLight
    {
        [EnumMember]
        PlayerW = 0,
        [EnumMember]
        CastEasy = 1
    }
}
