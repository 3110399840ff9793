/*
 * Fixed values 0 to 2, each marked EnumMember, so the environment serializes by name under the
 * shared contract namespace.
 */
using System.Runtime.Serialization;

namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Ambiente da cloud em uso.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum EnumTipoUrlCloud
    {
        [EnumMember]
        Desenvolvimento = 0,
        [EnumMember]
        Homolog = 1,
        [EnumMember]
        Producao = 2
    }
}
