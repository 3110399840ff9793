/*
 * Geral is -1, below the real queues. The unmarked names are aliases: SENHA_NORMAL and NORMAL
 * equal Normal (0), Prioritaria equals Preferencial (1). Serialized data therefore carries only
 * the EnumMember names.
 */
using System.Runtime.Serialization;

namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Tipos de atendimento (fila) de uma senha.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum EnumTipoAtendimento
    {
        [EnumMember]
        Geral = -1,
        [EnumMember]
        Normal = 0,
        NORMAL = Normal,
        SENHA_NORMAL = Normal,
        [EnumMember]
        Preferencial = 1,
        PREFERENCIAL = Preferencial,
        SENHA_PREFERENCIAL = Preferencial,
        Prioritaria = Preferencial,
        [EnumMember]
        Preferencial_Mais = 2,
        SENHA_PREFERENCIAL_MAIS = Preferencial_Mais,
        SuperPrioritaria = Preferencial_Mais,
        [EnumMember]
        PREFERENCIAL_MOBILE = 3
    }
}
