/*
 * Renders a 400×400 price table to image bytes and decodes them back into a Bitmap. It then checks
 * for the expected colors by sampling rectangles in each 100-pixel band. Linha builds three-column
 * rows, and TemCorProxima decides whether a color is present.
 */
using System;
using System.Drawing;
using System.IO;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.TO.TabelaDigital;
using Xunit;

namespace Alnolor.MIT.Comuns.Tests
{
    public class RenderizadorTabelaTests
    {
        /// <summary>
        /// Columns take 25%, 50% and 25% of the width, and the promotion flag applies to all three
        /// columns of the row.
        /// </summary>
        private static LinhaTabela Linha(string codigo, string descricao, string preco, bool promocao)
        {
            return new LinhaTabela
            {
                ConteudoColunas = new[] { codigo, descricao, preco },
                PercentualLargura = new[] { 0.25f, 0.5f, 0.25f },
                Alinhamento = new[] { StringAlignment.Center, StringAlignment.Near, StringAlignment.Center },
                ColunaEmPromocao = new bool?[] { promocao, promocao, promocao }
            };
        }

        /// <summary>
        /// Counts a pixel as matching when each channel differs by less than 40, so smoothed text
        /// edges still count. For example, (230, 20, 10) matches red (255, 0, 0) because the
        /// differences are 25, 20 and 10. The scan stops at the first match.
        /// </summary>
        private static bool TemCorProxima(Bitmap imagem, Rectangle area, Color cor)
        {
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                {
                    Color p = imagem.GetPixel(x, y);
                    if (Math.Abs(p.R - cor.R) < 40 && Math.Abs(p.G - cor.G) < 40 && Math.Abs(p.B - cor.B) < 40)
                        return true;
                }
            return false;
        }

        [Fact]
        public void GeraTabelaDesenhaCabecalhoLinhasAlternadasEPrecoPromocionalNaCorDeDestaque()
        {
            // Como o TabelaDigitalController do 012 chama: 3 linhas, cabeçalho, sem título nem imagens.
            Color corPadrao = Color.Black, corDestaque = Color.Red;
            Color corFundoCabecalho = Color.Navy, corLinhaAlternada = Color.FromArgb(0, 160, 0);
            var renderizador = new RenderizadorTabela(corPadrao, corDestaque);
            // Only the third row is on promotion.
            LinhaTabela[] linhas = { Linha("1", "ARROZ 5KG", "22,90", false), Linha("2", "FEIJAO 1KG", "7,49", false), Linha("3", "CAFE 500G", "15,99", true) };
            var titulo = new DadosTitulo { AtivaTitulo = false, AlinhamentoTitulo = EnumAlinhamentoTabela.Centralizado };
            using (Font fonte = new Font(FontFamily.GenericSansSerif, 20f, FontStyle.Bold))
            {
                byte[] bytes = renderizador.GeraTabelaV2(400, 400, 3, Color.Gray, Color.White, linhas,
                    new[] { "Código", "Descrição", "Preço" }, corFundoCabecalho, corLinhaAlternada, false, false, titulo,
                    fonte, fonte, fonte, fonte, null, Color.White, Color.Black, false, true, false, false, null);

                using (var imagem = new Bitmap(new MemoryStream(bytes)))
                {
                    Assert.Equal(new Size(400, 400), imagem.Size);
                    // Quatro faixas de 100 px: cabeçalho, linha 1, linha 2 (alternada), linha 3 (promoção).
                    Assert.True(TemCorProxima(imagem, new Rectangle(0, 2, 5, 90), corFundoCabecalho));
                    // The same strip inside the second data row, which should have the alternate
                    // color.
                    Assert.True(TemCorProxima(imagem, new Rectangle(0, 205, 5, 90), corLinhaAlternada));
                    // The price column of the first row, which is not on promotion, must contain
                    // no highlight color.
                    Assert.False(TemCorProxima(imagem, new Rectangle(300, 100, 100, 100), corDestaque));
                    Assert.True(TemCorProxima(imagem, new Rectangle(300, 300, 100, 100), corDestaque));
                }
            }
        }
    }
}
