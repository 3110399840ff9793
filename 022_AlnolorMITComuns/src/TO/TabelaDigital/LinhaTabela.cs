using System.Drawing;

namespace Alnolor.MIT.Comuns.TO.TabelaDigital
{
    /// <summary>
    /// Uma linha da imagem da tabela de preços: o texto, a largura (fração da linha), o alinhamento
    /// e a marca de promoção de cada coluna.
    /// </summary>
    public class LinhaTabela
    {
        public string[] ConteudoColunas { get; set; }

        public float[] PercentualLargura { get; set; }

        public StringAlignment[] Alinhamento { get; set; }

        public bool?[] ColunaEmPromocao { get; set; }
    }
}
