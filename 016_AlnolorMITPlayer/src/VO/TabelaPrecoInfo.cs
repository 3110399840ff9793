/*
 * Holds the presentation settings of one price table. It covers code and description, a background
 * image, the grid size as columns and lines, an ordering code, and promotion options with two
 * colors stored as ints. Every field is read and written through a property with no range checks,
 * so zero or negative column and line counts are stored as given.
 */
namespace Alnolor.MIT.Player.VO
{
    public class TabelaPrecoInfo
    {
        string codigo;
        string descricao;
        string imagemFundo;
        int numeroColunas;
        int ordenacao;
        /// <summary>
        /// Independent of exibePrecoPromocional. A table can highlight promotions without showing
        /// the promotional price, or show that price without highlighting.
        /// </summary>
        bool destacaPromocao;
        /// <summary>
        /// Colors are stored as plain ints, and this class applies no conversion. Unset, both are
        /// 0.
        /// </summary>
        int corDestaque;
        int corPadrao;
        bool exibePrecoPromocional;
        int numeroLinhas;

        public string Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }

        public string Descricao
        {
            get { return descricao; }
            set { descricao = value; }
        }

        public string ImagemFundo
        {
            get { return imagemFundo; }
            set { imagemFundo = value; }
        }

        public int NumeroColunas
        {
            get { return numeroColunas; }
            set { numeroColunas = value; }
        }

        public int Ordenacao
        {
            get { return ordenacao; }
            set { ordenacao = value; }
        }

        public bool DestacaPromocao
        {
            get { return destacaPromocao; }
            set { destacaPromocao = value; }
        }

        public int CorDestaque
        {
            get { return corDestaque; }
            set { corDestaque = value; }
        }

        public int CorPadrao
        {
            get { return corPadrao; }
            set { corPadrao = value; }
        }

        public bool ExibePrecoPromocional
        {
            get { return exibePrecoPromocional; }
            set { exibePrecoPromocional = value; }
        }

        public int NumeroLinhas
        {
            get { return numeroLinhas; }
            set { numeroLinhas = value; }
        }
    }
}
