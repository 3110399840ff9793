using System;

namespace Alnolor.MIT.MobileLib.TO
{
    /// <summary>
    /// Tabela de preço de uma grade do MIT Cast Pro: páginas e data da última alteração.
    /// </summary>
    public class MitCastTabela
    {
        public int Id { get; set; }
        public int NumeroPaginas { get; set; }
        public DateTime DataAtualizacao { get; set; }
    }
}
