/*
 * Desconhecido is 0, the default of the enum, so an unset field or a value missing from serialized
 * data reads as Desconhecido.
 */
using System.Runtime.Serialization;

namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Sistema operacional do equipamento.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum EnumSistemaOperacional
    {
        [EnumMember]
        Desconhecido = 0,
        [EnumMember]
        Android = 1,
        [EnumMember]
        Windows = 2
    }
}
