/*
 * Only the three EnumMember values (0 to 2) serialize. The other names are aliases, e.g.
 * PelaBalanca and MIT_PLAYER both equal PorMitPlayer (1), so a switch cannot list two aliases of
 * one value as separate cases.
 */
using System.Runtime.Serialization;

namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Forma de envio das senhas aos equipamentos.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum TipoEnvioSenhaEnum
    {
        [EnumMember]
        PorDepto = 0,
        Departamento = PorDepto,
        DEPARTAMENTO = PorDepto,
        CONVENCIONAL = PorDepto,
        [EnumMember]
        PorMitPlayer = 1,
        UmaParaCadaMIT = PorMitPlayer,
        MIT = PorMitPlayer,
        MIT_PLAYER = PorMitPlayer,
        POREQUIPAMENTO = PorMitPlayer,
        PelaBalanca = PorMitPlayer,
        [EnumMember]
        Compartilhado = 2,
        CompartilhadaComTodos = Compartilhado,
        TTMultiDpto = Compartilhado
    }
}
