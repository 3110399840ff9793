using System.Collections.Generic;

namespace Alnolor.MIT.MobileLib.Interfaces
{
    /// <summary>
    /// Dados do conteúdo associado a uma região.
    /// </summary>
    public interface IDadosAssociadosRegiao<T> where T : IConteudoCustomizado
    {
        int IdentificadorArea { get; set; }
        int TipoConteudo { get; set; }
        int SequencialConteudo { get; set; }
        string DescricaoConteudo { get; set; }
        List<T> ConteudoCustomizado { get; set; }
    }
}
