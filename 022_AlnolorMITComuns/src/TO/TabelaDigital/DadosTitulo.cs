/*
 * Title settings read by RenderizadorTabela, which draws the title only when AtivaTitulo is true
 * and places its text by AlinhamentoTitulo.
 */
using System.Drawing;
using Alnolor.MIT.Comuns.Enumerates;

namespace Alnolor.MIT.Comuns.TO.TabelaDigital
{
    /// <summary>
    /// Título da imagem da tabela de preços.
    /// </summary>
    public class DadosTitulo
    {
        public bool AtivaTitulo { get; set; }

        public string Descricao { get; set; }

        public EnumAlinhamentoTabela AlinhamentoTitulo { get; set; }

        public Color CorFundoTitulo { get; set; }

        /// <summary>
        /// DesenhaTitulo uses this as the colour of the title text, drawn over the band or image.
        /// </summary>
        public Color CorFundoTexto { get; set; }

        public bool AtivaDegradeTitulo { get; set; }
    }
}
