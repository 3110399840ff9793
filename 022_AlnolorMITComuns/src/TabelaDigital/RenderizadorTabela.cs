/*
 * Renders one price-table page into a bitmap with GDI+ and returns the encoded bytes. GeraTabelaV2
 * lays out bands from top to bottom: optional title, optional header, then one band per row. Each
 * band gets fonts from AjustaFonte, text from DesenhaCelulas and optional dividers. The only
 * instance state is the two colours from the constructor.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

using Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.TO.TabelaDigital;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Desenha uma página da tabela de preços do MIT Player W: fundo (imagem ou branco), título
    /// opcional (faixa colorida ou imagem, com o texto alinhado), cabeçalho opcional e as linhas.
    /// A altura que sobra do título é dividida em (qtdLinhas + cabeçalho) faixas iguais. Cada
    /// coluna ocupa a fração PercentualLargura da largura. Linhas ímpares têm o fundo alternado;
    /// as pares, com o efeito degradê, um degradê da cor de degradê. Itens em promoção ficam na
    /// cor de destaque (preços na fonte de promoção); os outros preços na cor da linha de preço.
    /// Retorna a imagem em JPEG.
    /// </summary>
    public class RenderizadorTabela
    {
        /// <summary>
        /// Fração da altura usada pelo título.
        /// </summary>
        private const float PROPORCAO_TITULO = 0.15f;

        /// <summary>
        /// Fração da altura da faixa que o texto pode ocupar.
        /// </summary>
        private const float PROPORCAO_TEXTO_LINHA = 0.6f;

        /// <summary>
        /// Matches the whole trimmed text when it is "-" or digits and dots followed by a comma and
        /// exactly two digits. "1.234,56" matches; "12,5" and "R$ 1,00" do not.
        /// </summary>
        private static readonly Regex ExpressaoPreco = new Regex(@"^(-|[\d\.]+,\d{2})$");

        /// <summary>
        /// Text colour of non-alternated rows; DesenhaDivisoriasColunas also uses it at alpha 96
        /// for the divider lines.
        /// </summary>
        private readonly Color corPadrao;
        /// <summary>
        /// Colour of every cell marked in promotion, whatever its text.
        /// </summary>
        private readonly Color corDestaque;

        public RenderizadorTabela(Color corPadrao, Color corDestaque)
        {
            this.corPadrao = corPadrao;
            this.corDestaque = corDestaque;
        }

        /// <summary>
        /// Imagem PNG transparente do tamanho pedido (página sem itens).
        /// </summary>
        public byte[] GeraImagemTabelaVazia(int largura, int altura)
        {
            // A new Bitmap starts fully transparent, and PNG keeps the alpha, so the page comes
            // out empty and see-through. Zero or negative sizes make the Bitmap constructor throw.
            using (Bitmap imagem = new Bitmap(largura, altura))
            using (MemoryStream stream = new MemoryStream())
            {
                imagem.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Draws the whole page. Any of the four fonts may be null, and then AjustaFonte falls back
        /// to a bold sans-serif face. dadosTabela must not be null, because its Length is read
        /// before any check.
        /// </summary>
        public byte[] GeraTabelaV2(int largura, int altura, int qtdLinhas,
                                   Color corLinhaDegrade, Color corCabecalho,
                                   LinhaTabela[] dadosTabela, string[] dadosCabecalho,
                                   Color corFundoCabecalho, Color corLinhaAlternada,
                                   bool ativaEfeitoDegrade, bool tabelaComposta,
                                   DadosTitulo dadosTitulo, Font fontePrincipal, Font fonteCabecalho,
                                   Font fontePromocao, Font fonteTitulo, string imagemTitulo,
                                   Color corFonteLinhaAlternada, Color corFonteLinhaPreco, bool ativaEfeitoFadeIn,
                                   bool habilitaCabecalho, bool imagemFundoAtiva, bool imagemTituloAtiva, string imagemFundo)
        {
            using (Bitmap imagem = new Bitmap(largura, altura))
            {
                using (Graphics graphics = Graphics.FromImage(imagem))
                {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

                    // JPEG has no alpha channel, so the page starts white, and that white shows
                    // wherever no background image gets drawn.
                    graphics.Clear(Color.White);
                    // If the image is missing or unreadable, DesenhaImagem returns false and the
                    // white background stays.
                    if (imagemFundoAtiva)
                        DesenhaImagem(graphics, imagemFundo, new Rectangle(0, 0, largura, altura));

                    float topo = 0;
                    if (dadosTitulo != null && dadosTitulo.AtivaTitulo)
                    {
                        // The title takes 15% of the height, e.g. 162 px of a 1080 px page, and
                        // the rows start below it.
                        RectangleF areaTitulo = new RectangleF(0, 0, largura, altura * PROPORCAO_TITULO);
                        // Passing null when the title image is off makes DesenhaTitulo draw the
                        // coloured band instead.
                        DesenhaTitulo(graphics, areaTitulo, dadosTitulo, fonteTitulo, imagemTituloAtiva ? imagemTitulo : null);
                        topo = areaTitulo.Bottom;
                    }

                    bool comCabecalho = habilitaCabecalho && dadosCabecalho != null && dadosCabecalho.Length > 0;
                    // Bands are counted from the larger of qtdLinhas and the real row count, plus
                    // one for the header. With 918 px left, qtdLinhas 10, 8 rows and a header,
                    // there are 11 bands of about 83.45 px. When there are fewer rows than
                    // qtdLinhas, the bottom stays empty.
                    int qtdFaixas = Math.Max(qtdLinhas, dadosTabela.Length) + (comCabecalho ? 1 : 0);
                    // The Max(…,1) avoids a division by zero when there are no rows, no header and
                    // qtdLinhas is 0.
                    float alturaFaixa = (altura - topo) / Math.Max(qtdFaixas, 1);
                    // The header reuses the first row's column widths, so its columns line up with
                    // the rows.
                    float[] larguras = dadosTabela.Length > 0 ? dadosTabela[0].PercentualLargura : null;

                    if (comCabecalho)
                    {
                        RectangleF areaCabecalho = new RectangleF(0, topo, largura, alturaFaixa);
                        using (SolidBrush fundo = new SolidBrush(corFundoCabecalho))
                            graphics.FillRectangle(fundo, areaCabecalho);
                        using (Font fonte = AjustaFonte(fonteCabecalho, alturaFaixa))
                        {
                            // Those widths are used only when their count equals the header's
                            // column count; otherwise each header column gets an equal share.
                            float[] largurasCabecalho = larguras != null && larguras.Length == dadosCabecalho.Length
                                ? larguras : LargurasIguais(dadosCabecalho.Length);
                            // A null alignment array makes DesenhaCelulas centre every header
                            // cell.
                            DesenhaCelulas(graphics, areaCabecalho, dadosCabecalho, largurasCabecalho, null,
                                i => corCabecalho, i => fonte);
                        }
                        topo += alturaFaixa;
                    }

                    // Both fonts are built once for the page, sized from the common band height,
                    // and disposed after the last row.
                    using (Font fonteLinha = AjustaFonte(fontePrincipal, alturaFaixa))
                    using (Font fonteLinhaPromocao = AjustaFonte(fontePromocao, alturaFaixa))
                    {
                        for (int i = 0; i < dadosTabela.Length; i++)
                        {
                            LinhaTabela linha = dadosTabela[i];
                            RectangleF areaLinha = new RectangleF(0, topo + (i * alturaFaixa), largura, alturaFaixa);
                            // The zero-based index marks the second, fourth, … rows as alternated.
                            bool alternada = (i % 2) == 1;

                            if (alternada)
                            {
                                using (SolidBrush fundo = new SolidBrush(corLinhaAlternada))
                                    graphics.FillRectangle(fundo, areaLinha);
                            }
                            else if (ativaEfeitoDegrade)
                            {
                                // The vertical gradient goes from the opaque colour at the top to
                                // the same colour at alpha 0 at the bottom. The fill is inset 0.5
                                // px top and bottom so it stays within the gradient's span.
                                using (LinearGradientBrush fundo = new LinearGradientBrush(areaLinha, corLinhaDegrade,
                                           Color.FromArgb(0, corLinhaDegrade), LinearGradientMode.Vertical))
                                    graphics.FillRectangle(fundo, RectangleF.Inflate(areaLinha, 0, -0.5f));
                            }

                            Color corTexto = alternada ? corFonteLinhaAlternada : corPadrao;
                            // Colour and font are chosen per column. The promotion font applies
                            // only to cells that are both promoted and look like a price, so
                            // promoted non-price text keeps fonteLinha but is drawn in
                            // corDestaque.
                            DesenhaCelulas(graphics, areaLinha, linha.ConteudoColunas, linha.PercentualLargura, linha.Alinhamento,
                                c => CorCelula(linha, c, corTexto, corFonteLinhaPreco),
                                c => EmPromocao(linha, c) && EhPreco(linha.ConteudoColunas[c]) ? fonteLinhaPromocao : fonteLinha);

                            // Dividers are drawn after the text, so they lie over it.
                            if (tabelaComposta)
                                DesenhaDivisoriasColunas(graphics, areaLinha, linha.PercentualLargura);
                        }
                    }
                }

                // This runs after the Graphics is disposed, so every drawing call has reached the
                // bitmap before it is encoded.
                using (MemoryStream stream = new MemoryStream())
                {
                    imagem.Save(stream, ImageFormat.Jpeg);
                    return stream.ToArray();
                }
            }
        }

        /// <summary>
        /// Promotion wins over the price check. For example, a non-promoted "12,90" gets
        /// corFonteLinhaPreco and "Arroz" gets the row colour.
        /// </summary>
        private Color CorCelula(LinhaTabela linha, int coluna, Color corTexto, Color corFonteLinhaPreco)
        {
            if (EmPromocao(linha, coluna))
                return corDestaque;
            return EhPreco(linha.ConteudoColunas[coluna]) ? corFonteLinhaPreco : corTexto;
        }

        private static bool EmPromocao(LinhaTabela linha, int coluna)
        {
            // A missing flag array, an array shorter than the column index, or a null entry all
            // count as not in promotion.
            return linha.ColunaEmPromocao != null && coluna < linha.ColunaEmPromocao.Length
                && linha.ColunaEmPromocao[coluna] == true;
        }

        private static bool EhPreco(string texto)
        {
            // The text is trimmed first, so " 5,00 " counts as a price; null never does.
            return texto != null && ExpressaoPreco.IsMatch(texto.Trim());
        }

        private static float[] LargurasIguais(int quantidade)
        {
            // With 4 columns, each gets 0.25. A count of 0 gives an empty array, and the header
            // check above keeps it from being 0 here.
            float[] larguras = new float[quantidade];
            for (int i = 0; i < quantidade; i++)
                larguras[i] = 1f / quantidade;
            return larguras;
        }

        /// <summary>
        /// Fonte da configuração (nome e estilo) no tamanho dela em pixels, limitada ao que cabe na
        /// faixa. Sem fonte (tabela legada): fonte sem serifa em negrito do tamanho da faixa.
        /// </summary>
        private static Font AjustaFonte(Font fonte, float alturaFaixa)
        {
            // The text may use at most 60% of the band, and never less than 1 px. An 83.45 px band
            // caps text at about 50 px.
            float tamanhoMaximo = Math.Max(alturaFaixa * PROPORCAO_TEXTO_LINHA, 1f);
            // Points become pixels at 96 dpi, so 24 pt gives 32 px, kept below the cap. With no
            // font, it uses 75% of the cap, about 37.5 px in that band. The caller must dispose
            // the returned Font.
            float tamanho = fonte == null ? tamanhoMaximo * 0.75f : Math.Min(fonte.SizeInPoints * 96f / 72f, tamanhoMaximo);
            return new Font(fonte == null ? FontFamily.GenericSansSerif.Name : fonte.FontFamily.Name, Math.Max(tamanho, 1f),
                fonte == null ? FontStyle.Bold : fonte.Style, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Cells are laid left to right, each starting at the previous cell's right edge. Fractions
        /// are not normalized, so widths adding up to more than 1 run past the area and less than 1
        /// leaves a gap on the right.
        /// </summary>
        private static void DesenhaCelulas(Graphics graphics, RectangleF area, string[] conteudo, float[] larguras,
                                           StringAlignment[] alinhamentos, Func<int, Color> corDaCelula, Func<int, Font> fonteDaCelula)
        {
            if (conteudo == null)
                return;
            float esquerda = area.Left;
            for (int c = 0; c < conteudo.Length; c++)
            {
                // A column without its own width gets 1/n. With 3 columns and widths {0.5}, the
                // cells are 0.5, 0.333 and 0.333.
                float fracao = (larguras != null && c < larguras.Length) ? larguras[c] : 1f / conteudo.Length;
                RectangleF celula = new RectangleF(esquerda, area.Top, area.Width * fracao, area.Height);
                esquerda = celula.Right;

                // Text stays on one line and is cut with an ellipsis when it does not fit. A
                // column without an alignment is centred.
                using (StringFormat formato = new StringFormat(StringFormatFlags.NoWrap))
                using (SolidBrush pincel = new SolidBrush(corDaCelula(c)))
                {
                    formato.Alignment = (alinhamentos != null && c < alinhamentos.Length) ? alinhamentos[c] : StringAlignment.Center;
                    formato.LineAlignment = StringAlignment.Center;
                    formato.Trimming = StringTrimming.EllipsisCharacter;
                    // Each side is padded by 10% of the cell height, about 8.3 px in an 83.45 px
                    // band.
                    RectangleF areaTexto = RectangleF.Inflate(celula, -celula.Height * 0.1f, 0);
                    graphics.DrawString(conteudo[c] ?? String.Empty, fonteDaCelula(c), pincel, areaTexto, formato);
                }
            }
        }

        private void DesenhaDivisoriasColunas(Graphics graphics, RectangleF area, float[] larguras)
        {
            if (larguras == null)
                return;
            using (Pen caneta = new Pen(Color.FromArgb(96, corPadrao)))
            {
                float x = area.Left;
                // Lines go between columns only, so n widths give n−1 lines, none at the outer
                // edges.
                for (int c = 0; c < larguras.Length - 1; c++)
                {
                    x += area.Width * larguras[c];
                    graphics.DrawLine(caneta, x, area.Top, x, area.Bottom);
                }
            }
        }

        private static void DesenhaTitulo(Graphics graphics, RectangleF area, DadosTitulo dadosTitulo, Font fonteTitulo, string imagemTitulo)
        {
            // A title image, when it loads, replaces the band; otherwise the band is filled with a
            // gradient or a solid colour. The text is drawn on top in both cases.
            if (!DesenhaImagem(graphics, imagemTitulo, Rectangle.Round(area)))
            {
                if (dadosTitulo.AtivaDegradeTitulo)
                {
                    // The gradient runs from the title colour at the top to Clareia's lighter
                    // shade at the bottom.
                    using (LinearGradientBrush fundo = new LinearGradientBrush(area, dadosTitulo.CorFundoTitulo,
                               Clareia(dadosTitulo.CorFundoTitulo), LinearGradientMode.Vertical))
                        graphics.FillRectangle(fundo, area);
                }
                else
                {
                    using (SolidBrush fundo = new SolidBrush(dadosTitulo.CorFundoTitulo))
                        graphics.FillRectangle(fundo, area);
                }
            }

            // The title font is sized against the title area's height, not the row bands.
            using (Font fonte = AjustaFonte(fonteTitulo, area.Height))
            using (SolidBrush pincel = new SolidBrush(dadosTitulo.CorFundoTexto))
            using (StringFormat formato = new StringFormat(StringFormatFlags.NoWrap))
            {
                switch (dadosTitulo.AlinhamentoTitulo)
                {
                    // Esquerda maps to Near and Direita to Far; any other value centres the text.
                    case EnumAlinhamentoTabela.Esquerda:
                        formato.Alignment = StringAlignment.Near;
                        break;
                    case EnumAlinhamentoTabela.Direita:
                        formato.Alignment = StringAlignment.Far;
                        break;
                    default:
                        formato.Alignment = StringAlignment.Center;
                        break;
                }
                formato.LineAlignment = StringAlignment.Center;
                formato.Trimming = StringTrimming.EllipsisCharacter;
                // Each side is padded by 20% of the title height, e.g. 32.4 px for a 162 px title.
                graphics.DrawString(dadosTitulo.Descricao ?? String.Empty, fonte, pincel,
                    RectangleF.Inflate(area, -area.Height * 0.2f, 0), formato);
            }
        }

        private static Color Clareia(Color cor)
        {
            // Moves each channel halfway to 255 using integer division and keeps the alpha. For
            // example, R 100 becomes 100 + 155/2 = 177.
            return Color.FromArgb(cor.A, cor.R + ((255 - cor.R) / 2), cor.G + ((255 - cor.G) / 2), cor.B + ((255 - cor.B) / 2));
        }

        /// <summary>
        /// Desenha a imagem gravada na pasta das imagens das tabelas (caminho relativo a ela) esticada
        /// na área. Falso quando não há imagem ou ela não pode ser lida.
        /// </summary>
        private static bool DesenhaImagem(Graphics graphics, string caminhoRelativo, Rectangle area)
        {
            // Null or empty means no image, and nothing is logged.
            if (String.IsNullOrEmpty(caminhoRelativo))
                return false;
            try
            {
                string pasta = Path.GetFullPath(FuncoesGerais.CaminhoPastaImagemFundoMITPW);
                // Backslashes become the platform separator, and GetFullPath resolves ".."
                // segments before the prefix check below.
                string caminho = Path.GetFullPath(Path.Combine(pasta, caminhoRelativo.Replace('\\', Path.DirectorySeparatorChar)));
                // A path that resolves outside the image folder, or a file that does not exist,
                // returns false without logging.
                if (!caminho.StartsWith(pasta, StringComparison.OrdinalIgnoreCase) || !File.Exists(caminho))
                    return false;
                // Disposing the Image right after drawing releases the file, which Image.FromFile
                // keeps open while the Image lives.
                using (Image imagem = Image.FromFile(caminho))
                    graphics.DrawImage(imagem, area);
                return true;
            }
            catch (Exception ex)
            {
                // Any read or draw error is logged under this method's name, and the false return
                // lets callers fall back.
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.Erro);
                return false;
            }
        }
    }
}
