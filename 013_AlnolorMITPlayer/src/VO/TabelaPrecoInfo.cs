/*
 * Groups a table's code, description, background image, column and row counts, ordering and
 * promotion display options; both colours are plain ints.
 */
namespace Alnolor.MIT.Player.VO
{
    public class TabelaPrecoInfo
    {
        public string Codigo { get; set; }

        public string Descricao { get; set; }

        public string ImagemFundo { get; set; }

        public int NumeroColunas { get; set; }

        public int Ordenacao { get; set; }

        public bool DestacaPromocao { get; set; }

        public int CorDestaque { get; set; }

        public int CorPadrao { get; set; }

        public bool ExibePrecoPromocional { get; set; }

        public int NumeroLinhas { get; set; }
    }
}
