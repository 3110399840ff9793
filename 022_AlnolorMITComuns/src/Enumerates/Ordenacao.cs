/*
 * Alfabetica and Manual are aliases of Descricao (1) and Livre (3) and have no EnumMember, so
 * serialized data only ever carries the marked names.
 */
using System.Runtime.Serialization;

namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Ordenação dos itens da tabela de preços.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum Ordenacao
    {
        [EnumMember]
        Codigo = 0,
        [EnumMember]
        Descricao = 1,
        Alfabetica = Descricao,
        [EnumMember]
        Preco = 2,
        [EnumMember]
        Livre = 3,
        Manual = Livre
    }
}
