/*
 * A grid region generic over its associated data T and that data's content items U, with layout
 * order, allowed content types, mirroring and animation state.
 */
using Alnolor.MIT.MobileLib.GradeLight;

namespace Alnolor.MIT.MobileLib.Interfaces
{
    /// <summary>
    /// Região (zona) de um modelo de grade.
    /// </summary>
    public interface IRegiao<T, U> where T : IDadosAssociadosRegiao<U> where U : IConteudoCustomizado
    {
        bool PreenchimentoObrigatorio { get; set; }
        int OrdemLinha { get; set; }
        int OrdemColuna { get; set; }
        string Descricao { get; set; }
        /// <summary>
        /// TipoConteudoLight has aliases that share one value, so two different names in this array
        /// can denote the same type.
        /// </summary>
        TipoConteudoLight[] ConteudosPermitidos { get; set; }
        int OrdemDesenho { get; set; }
        T DadosConteudoAssociado { get; set; }
        float FatorDeAnimacao { get; set; }
        bool EmAnimacao { get; set; }
        /// <summary>
        /// Unlike the other members, this is get-only.
        /// </summary>
        bool EditavelPeloUsuario { get; }
        bool Espelhada { get; set; }
    }
}
