/*
 * Statuses 0 to 5 are numbered explicitly, and each carries EnumMember so DataContract
 * serialization writes and reads it by name under the fixed contract namespace.
 */
using System.Runtime.Serialization;

namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Situação de uma senha na fila de atendimento.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum EnumFilaAtendimentoMITStatus
    {
        [EnumMember]
        CriacaoSenha = 0,
        [EnumMember]
        AtualizacaoPosFila = 1,
        [EnumMember]
        Incerto = 2,
        [EnumMember]
        Desistencia = 3,
        [EnumMember]
        Atraso = 4,
        [EnumMember]
        Adiantado = 5
    }
}
