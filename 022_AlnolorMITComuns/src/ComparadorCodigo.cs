using System;
using System.Collections.Generic;

using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Ordena itens pelo código na mesma ordem de OrderBy(o => o.Codigo) (comparação padrão de string).
    /// </summary>
    public class ComparadorCodigo : IComparer<ItemVO>
    {
        public int Compare(ItemVO x, ItemVO y)
        {
            return Comparer<String>.Default.Compare(x == null ? null : x.Codigo, y == null ? null : y.Codigo);
        }
    }
}
