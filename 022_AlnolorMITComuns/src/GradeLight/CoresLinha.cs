using System.Drawing;

namespace Alnolor.MIT.Comuns.GradeLight
{
    /// <summary>
    /// Cores de fundo das linhas de um grupo de exibição (linha normal e alternada).
    /// Estrutura: a tela usa o campo sem criar instância.
    /// </summary>
    public struct CoresLinha
    {
        public Color CorFundo { get; set; }
        public Color CorFundoAlternado { get; set; }
    }
}
