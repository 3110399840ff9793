/*
 * Builds weather forecast pictures as PNG byte arrays with GDI+. GeraPrevisao loads a condition
 * icon from images/previsao under the application base path and scales it into the lower-left of
 * the canvas. It then lays bands around the icon: city and state across the top, maximum and
 * minimum temperatures in a column on the right, and the description and data source over the
 * icon. Font sizes follow canvas width through CalculaFonte, and GetEncoder supplies the PNG
 * codec. GeraImagemVazia returns a blank PNG of a given size.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace MIT_MAN_WEB.Componentes
{
    public class RenderizadorPrevisaoTempo
    {
        private struct CONSTANTES
        {
            public const int LARGURA_BASE_PARA_FONTE = 700;
        }

        /// <summary>
        /// Encodes a freshly created bitmap of the requested size without drawing on it, so the PNG
        /// holds only the bitmap's initial pixels.
        /// </summary>
        public byte[] GeraImagemVazia(int largura, int altura)
        {
            System.Drawing.Image image = new System.Drawing.Bitmap(largura, altura);

            using (var stream = new MemoryStream())
            {
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return stream.ToArray();
            }
        }

        public byte[] GeraPrevisao(int largura, int altura, string nomeArquivo, string descricaoTempo, string cidade, string estado, string minima, string maxima, string provedor = "")
        {
            // Stays a single space when either city or state is blank after trimming, so the top
            // band then shows no place name.
            string cidadeReferencia = " ";

            // Only an exactly empty provedor is replaced by the default credit; any other value,
            // whitespace included, is drawn as given.
            provedor = provedor == "" ? "CPTEC/INPE" : provedor;

            if (cidade.Trim() != string.Empty && estado.Trim() != string.Empty)
                cidadeReferencia = cidade + " - " + estado;

            // Junta o caminho base com o caminho relativo da pasta "images"
            // Path.Combine: the image is opened by GDI+, which does not map backslashes under Mono.
            var basePath = Path.Combine(ConfiguracaoWebApp.ApplicationBasePath, "images", "previsao", nomeArquivo);

            Console.WriteLine("ADDRESS = "+ ConfiguracaoWebApp.ApplicationBasePath);

            byte[] imgData;

            // Tamanhos das letras
            System.Drawing.Font fontCidadeEstado = new System.Drawing.Font("Arial Black", CalculaFonte(largura, 24), System.Drawing.FontStyle.Bold);
            System.Drawing.Font fontTempMaxMin = new System.Drawing.Font("Arial", CalculaFonte(largura, 56), System.Drawing.FontStyle.Regular);
            System.Drawing.Font fontDescricaoTempo = new System.Drawing.Font("Arial", CalculaFonte(largura, 18), System.Drawing.FontStyle.Regular);
            System.Drawing.Font fontOrigemDados = new System.Drawing.Font("Arial", CalculaFonte(largura, 10), System.Drawing.FontStyle.Regular);

            // Alinhamentos dos textos
            System.Drawing.StringFormat textAlingCenter = new System.Drawing.StringFormat();
            textAlingCenter.Alignment = System.Drawing.StringAlignment.Center;
            textAlingCenter.LineAlignment = System.Drawing.StringAlignment.Center;

            System.Drawing.StringFormat textAlingLeft = new System.Drawing.StringFormat();
            textAlingLeft.Alignment = System.Drawing.StringAlignment.Near;
            textAlingLeft.LineAlignment = System.Drawing.StringAlignment.Center;

            System.Drawing.StringFormat textAlingRight = new System.Drawing.StringFormat();
            textAlingRight.Alignment = System.Drawing.StringAlignment.Far;
            textAlingRight.LineAlignment = System.Drawing.StringAlignment.Far;

            // Canvas for the forecast; the icon must exist at basePath, since Image.FromFile
            // throws otherwise and nothing is drawn.
            System.Drawing.Image image = new System.Drawing.Bitmap(largura, altura);
            using System.Drawing.Image imagemClimaPQSD = System.Drawing.Image.FromFile(basePath);
            // Width-to-height ratio of the icon, used to keep its shape when it is scaled to 75%
            // of the canvas width.
            var proporcoaImagemClimaPQSD = ((float)imagemClimaPQSD.Width / (float)imagemClimaPQSD.Height);

            // Cores
            System.Drawing.SolidBrush preenchimentoMaxima = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 0, 82, 148));
            System.Drawing.SolidBrush preenchimentoMinima = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 0, 153, 203));

            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(image))
            {
                GraphicsUtil.ConfiguraQualidadeMaxima(graphics);

                // Ajusta a imagem para 75% da largura da tela
                int imagemClimaW = (int)(0.75 * largura);
                // Example: largura 700, altura 400 and a 200x100 icon (ratio 2) give imagemClimaW
                // 525, imagemClimaH 262 and imagemClimaY 138, so the icon sits flush with the
                // bottom edge and the top 138 rows are left for the city band.
                int imagemClimaH = (int)(imagemClimaW / proporcoaImagemClimaPQSD);
                int imagemClimaY = (int)(altura - imagemClimaH);

                System.Drawing.Rectangle areaImagemClimaPQSD = new System.Drawing.Rectangle(0, imagemClimaY, imagemClimaW, imagemClimaH);
                graphics.DrawImage(imagemClimaPQSD, areaImagemClimaPQSD);

                // Escreve a descrição do tempo
                graphics.DrawString("   " + descricaoTempo, fontDescricaoTempo, System.Drawing.Brushes.White, areaImagemClimaPQSD, textAlingLeft);

                // The temperature column takes the remaining 25% of the width, starting where the
                // icon ends; in the example above it starts at x 525 and is 175 wide.
                int retanguloMaximaMinimaX = imagemClimaW;
                int retanguloMaximaMinimaLargura = largura - imagemClimaW;

                // Preenche o retangulo da maxima e minima
                System.Drawing.Rectangle areaFundoMaximaMinima = new System.Drawing.Rectangle(retanguloMaximaMinimaX, imagemClimaY, retanguloMaximaMinimaLargura, imagemClimaH + 1);
                graphics.FillRectangle(preenchimentoMaxima, areaFundoMaximaMinima);

                // Escreve a maxima
                System.Drawing.Rectangle areaMaxima = new System.Drawing.Rectangle(areaFundoMaximaMinima.X, areaFundoMaximaMinima.Y, areaFundoMaximaMinima.Width, (int)(areaFundoMaximaMinima.Height / 2.0F));
                graphics.DrawString(maxima + "º", fontTempMaxMin, System.Drawing.Brushes.White, areaMaxima, textAlingCenter);

                // Escreve a minima
                System.Drawing.Rectangle areaMinima = new System.Drawing.Rectangle(areaFundoMaximaMinima.X, areaFundoMaximaMinima.Y + areaMaxima.Height, areaFundoMaximaMinima.Width, (int)(areaFundoMaximaMinima.Height / 2.0F));
                graphics.DrawString(minima + "º", fontTempMaxMin, preenchimentoMinima, areaMinima, textAlingCenter);

                // Preenchimento da cidade e estado
                System.Drawing.Rectangle areaFundoCidadeEstado = new System.Drawing.Rectangle(0, 0, largura, imagemClimaY + 1);
                graphics.FillRectangle(preenchimentoMinima, areaFundoCidadeEstado);

                // Escreve a cidade e estado
                graphics.DrawString(cidadeReferencia, fontCidadeEstado, System.Drawing.Brushes.White, areaFundoCidadeEstado, textAlingCenter);

                // Escreve o provedor
                System.Drawing.Rectangle areaOrigemDados = new System.Drawing.Rectangle(areaImagemClimaPQSD.X, areaImagemClimaPQSD.Y, (int)(imagemClimaW * 0.97f), areaImagemClimaPQSD.Height - 5);
                graphics.DrawString(provedor, fontOrigemDados, System.Drawing.Brushes.White, areaOrigemDados, textAlingRight);

                // Gera o array de bytes da imagem
                using (var stream = new MemoryStream())
                {
                    System.Drawing.Imaging.ImageFormat outputFormat = System.Drawing.Imaging.ImageFormat.Png;

                    System.Drawing.Imaging.ImageCodecInfo imageCodecInfo = GetEncoder(outputFormat);
                    System.Drawing.Imaging.EncoderParameters encoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
                    encoderParameters.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                    image.Save(stream, imageCodecInfo, encoderParameters);

                    imgData = stream.ToArray();
                }

                // These objects are only released on success; an exception before here leaves them
                // and the canvas image undisposed.
                fontCidadeEstado.Dispose();
                fontTempMaxMin.Dispose();
                fontDescricaoTempo.Dispose();
                fontOrigemDados.Dispose();
                preenchimentoMaxima.Dispose();
                preenchimentoMinima.Dispose();
                textAlingCenter.Dispose();
                textAlingLeft.Dispose();
                textAlingRight.Dispose();
            }

            return imgData;
        }

        /// <summary>
        /// Returns the first installed codec whose FormatID matches the format's Guid; First throws
        /// InvalidOperationException when none matches, and that exception leaves GeraPrevisao.
        /// </summary>
        private static System.Drawing.Imaging.ImageCodecInfo GetEncoder(System.Drawing.Imaging.ImageFormat format)
        {
            var codecs = System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders();
            System.Drawing.Imaging.ImageCodecInfo codec = codecs.First(x => x.FormatID == format.Guid);
            return codec;
        }

        /// <summary>
        /// Scales a nominal font size linearly with canvas width against the 700-pixel reference
        /// and truncates: largura 350 turns 24 into 12, and largura 1400 turns 56 into 112.
        /// </summary>
        int CalculaFonte(int largura, int tamanhoFonte)
        {
            return (int)((((float)largura) / ((float)CONSTANTES.LARGURA_BASE_PARA_FONTE)) * tamanhoFonte);
        }
    }
}
