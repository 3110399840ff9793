
/*
 * A plain property holder derived from PadraoVO, with no attributes. IdArquivo is a non-nullable
 * int, so an unset value reads as 0.
 */
namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Cartaz de oferta.
    /// </summary>
    public class CartazVO : PadraoVO
    {
        public string Codigo { get; set; }

        public string Descricao { get; set; }

        public int IdArquivo { get; set; }

        public string Local { get; set; }

        public string NomeModeloBase { get; set; }
    }
}
