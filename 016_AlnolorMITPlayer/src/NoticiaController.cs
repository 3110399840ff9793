/*
 * Draws a news item onto a bitmap through its Graphics. GeraImagem renders the title in bold Arial
 * 24, then the body in regular Arial 24 starting where the title ended. Both go through
 * PassaInformacaoImagem, which word-wraps the text with ObtemTextoFinal against the bitmap width
 * minus a 35-pixel margin on each side, centres each line and returns the point below the block.
 */
using System;
using System.Drawing;
using Alnolor.MIT.Player.VO;

namespace Alnolor.MIT.Player
{
    public static class NoticiaController
    {
        private static Point LocalizacaoTitulo
        {
            get { return new Point(MargemLateral, 3); }
        }

        private static int MargemLateral
        {
            get { return 35; }
        }

        private static Font FonteTitulo
        {
            get { return new Font("Arial", 24, FontStyle.Bold); }
        }

        private static Font FonteNoticia
        {
            get { return new Font("Arial", 24, FontStyle.Regular); }
        }

        #region metodos privados
        /// <summary>
        /// Returns the text as lines that each end in \n. A line that fits is kept after removing
        /// \r and trimming. A longer one is split greedily at spaces, and a single word wider than
        /// the space stays alone on its line, unbroken.
        /// </summary>
        private static string ObtemTextoFinal(string texto, Font fonteUtilizada, int widthBMP, Graphics graphicImage, int margem)
        {
            //monta da imagem
            String textoFinal = string.Empty;
            foreach (string linha in texto.Split('\n'))
            {
                string linhaLimpa = linha.Replace("\r", "").Trim();
                
                //calcula quebras de linha
                int texLenghtPixels = (int)graphicImage.MeasureString(linhaLimpa, fonteUtilizada).Width;
                // Usable width is the bitmap width less both margins, e.g. 1280 - 2*35 = 1210
                // pixels.
                if (texLenghtPixels > widthBMP - (margem * 2))
                {
                    string[] palavras = linhaLimpa.Split(' ');
                    string retorno = String.Empty;
                    string textoRetorno = String.Empty;

                    for (int i = 0; i < palavras.Length; i++)
                    {
                        // If adding the next word would pass the limit, the current line is closed
                        // and the word starts a new one.
                        if ((int)graphicImage.MeasureString(textoRetorno + " " + palavras[i], fonteUtilizada).Width > widthBMP - (margem * 2))
                        {
                            retorno = retorno + textoRetorno + "\n";
                            textoRetorno = String.Empty;
                        }
                        textoRetorno = textoRetorno + " " + palavras[i];
                        textoRetorno = textoRetorno.Trim();
                    }
                    if (textoRetorno != String.Empty) retorno += textoRetorno; 
                    
                    // Trim drops the \n left at the start when the very first word was already too
                    // wide.
                    textoFinal = textoFinal + retorno.Trim() + "\n";
                }
                else textoFinal = textoFinal + linhaLimpa.Trim() + "\n";
            }

            return textoFinal;
        }

        #endregion

        public static void GeraImagem(NoticiasInfo noticia, Bitmap bmp, Graphics graphicImage)
        {
            Point proximaLocalizacao = PassaInformacaoImagem(noticia.Titulo, FonteTitulo, bmp.Width, graphicImage, LocalizacaoTitulo, Brushes.White);
            PassaInformacaoImagem(noticia.Valor, FonteNoticia, bmp.Width, graphicImage, proximaLocalizacao, Brushes.White);
        }

        private static Point PassaInformacaoImagem(string informacao, Font fonte, int larguraLimite, Graphics grafico, Point proximaLocalizacao, Brush cor)
        {
            string texto = ObtemTextoFinal(informacao, fonte, larguraLimite, grafico, MargemLateral);
            // Trim removes the final \n so no extra line is drawn, while blank lines in the middle
            // stay.
            string[] linhas = texto.Trim().Split('\n');

            Point localizacao = proximaLocalizacao;
            foreach (string linha in linhas)
            {
                SizeF tamanhoStrings;
                // A blank line is measured as a space so it still advances Y by one line height.
                if (linha != string.Empty)
                    tamanhoStrings = grafico.MeasureString(linha, fonte);
                else
                    tamanhoStrings = grafico.MeasureString(" ", fonte);

                // Lines are centred in the full width, e.g. a 600-pixel line on 1280 gets X = 340.
                // Only a line wider than the bitmap is pinned to the margin.
                if (tamanhoStrings.Width > larguraLimite)
                    localizacao.X = MargemLateral;
                else
                    localizacao.X = (int)((larguraLimite - tamanhoStrings.Width) / 2);
                
                grafico.DrawString(linha, fonte, cor, localizacao);
                localizacao.Y += (int)tamanhoStrings.Height + 4;
            }
            // The extra 6 pixels separate the title block from the body drawn at the returned
            // point.
            localizacao.Y += 6;

            return localizacao;
        }
    }
}
