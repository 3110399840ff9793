using System.Runtime.Serialization;

namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Alinhamento do texto da tabela de preços.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum EnumAlinhamentoTabela
    {
        [EnumMember]
        Centralizado = 1,
        [EnumMember]
        Esquerda = 2,
        [EnumMember]
        Direita = 3
    }
}
