
/*
 * A plain property holder derived from PadraoVO. CodigoDepartamento is nullable, so it can stay
 * null instead of holding a department code, unlike CodigoLoja, which defaults to 0.
 */
namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Balança cadastrada na loja.
    /// </summary>
    public class BalancaVO : PadraoVO
    {
        public int? CodigoDepartamento { get; set; }

        public int CodigoLoja { get; set; }

        public string Descricao { get; set; }

        public string DescricaoParaListas { get; set; }

        public string IP { get; set; }
    }
}
