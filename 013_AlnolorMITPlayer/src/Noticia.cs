/*
 * Shows a one-line news ticker and draws news items into bitmaps. The Noticia control wraps a
 * ScrollingText. Once Inicializa enables its timer, the control polls MitController every second
 * for the ticker text and scroll speed. It pushes only changed values into the scroller and queues
 * a message to SinoticoController when the text changes. Encerra stops the polling.
 * NoticiaController is separate and static: GeraImagem wraps a NoticiasInfo's title and body to
 * the bitmap width minus side margins, centres each line, and stacks the body under the title on
 * the given Graphics.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Player.VO;
using Timer = System.Windows.Forms.Timer;

namespace Alnolor.MIT.Player
{
    public class Noticia : UserControl
    {
        /// <summary>
        /// Last scroll speed applied to the scroller. It starts at 0, so the first tick applies the
        /// controller's value unless that value is also 0, in which case the designer's 200 stays.
        /// </summary>
        private int ultimoIntervaloLido;

        private ScrollingText scrollingText;
        private Timer tmCheckNewFileNoticias;

        private string ultimaMensagemLida = String.Empty;

        private IContainer components = null;

        public Noticia()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The timer is created disabled in InitializeComponent, so the ticker does not update
        /// until this runs. The scroller is started first so the first tick already has a running
        /// target.
        /// </summary>
        public void Inicializa()
        {
            scrollingText.Inicializa();
            tmCheckNewFileNoticias.Enabled = true;
        }

        /// <summary>
        /// Polling stops before the scroller shuts down, so no tick can push text into a scroller
        /// that is being closed.
        /// </summary>
        public void Encerra()
        {
            tmCheckNewFileNoticias.Enabled = false;
            scrollingText.Encerra();
        }

        private void tmCheckNewFileNoticias_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping the timer here and restarting it in finally puts each poll a full
                // second after the previous one finishes. It also keeps polling alive after an
                // exception, including the NullReferenceException that Replace raises when the
                // controller returns null.
                tmCheckNewFileNoticias.Stop();

                string novaMensagem = MitController.Instancia.ObtemTextoScroll();
                // The scroller shows a single row, so CR and LF are both turned into spaces. For
                // example, "A\r\nB" becomes "A  B", with two spaces.
                novaMensagem = novaMensagem.Replace("\n", " ");
                novaMensagem = novaMensagem.Replace("\r", " ");

                // The comparison uses the flattened text, so a change that only differs in line
                // breaks does not reset the scroller or queue a new message.
                if (novaMensagem != ultimaMensagemLida)
                {
                    // Atualiza a noticia no Scroll
                    ultimaMensagemLida = novaMensagem;
                    scrollingText.TextToScroll = ultimaMensagemLida;

                    // Envia dados par Sinotico
                    SinoticoController.Instancia.AdicionaNaFila("Agora exibindo notícia : {0}.", novaMensagem);
                }

                // Like the text, the speed is written to the scroller only when it differs from
                // the last value applied.
                int novoIntervalo = MitController.Instancia.ObtemVelocidadeTextoScroll();
                if (ultimoIntervaloLido != novoIntervalo)
                {
                    ultimoIntervaloLido = novoIntervalo;
                    scrollingText.IntervaloRefresh = ultimoIntervaloLido;
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, with the control's Name, and the finally block still
                // restarts polling.
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                      String.Format("UC-{0}; Excetion Message: {1}, StackTrace {2}", Name,
                                                    ex.Message, ex.StackTrace));
            }
            finally
            {
                tmCheckNewFileNoticias.Start(); //restart the clock  
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmCheckNewFileNoticias = new System.Windows.Forms.Timer(this.components);
            this.scrollingText = new Alnolor.Componentes.ScrollingText();
            this.SuspendLayout();
            // 
            // tmCheckNewFileNoticias
            // 
            this.tmCheckNewFileNoticias.Interval = 1000;
            this.tmCheckNewFileNoticias.Tick += new System.EventHandler(this.tmCheckNewFileNoticias_Tick);
            // 
            // scrollingText
            // 
            this.scrollingText.BackColor = System.Drawing.Color.Black;
            this.scrollingText.Cursor = System.Windows.Forms.Cursors.No;
            this.scrollingText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollingText.Font = new System.Drawing.Font("Arial", 24F);
            this.scrollingText.ForeColor = System.Drawing.Color.White;
            this.scrollingText.IntervaloRefresh = 200;
            this.scrollingText.Location = new System.Drawing.Point(0, 0);
            this.scrollingText.Margin = new System.Windows.Forms.Padding(0);
            this.scrollingText.Name = "scrollingText";
            this.scrollingText.Size = new System.Drawing.Size(716, 45);
            this.scrollingText.TabIndex = 11;
            this.scrollingText.TextToScroll = "";
            // 
            // Noticia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scrollingText);
            this.Name = "Noticia";
            this.Size = new System.Drawing.Size(716, 45);
            this.ResumeLayout(false);
        }
    }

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

        /// <summary>
        /// Word-wraps text to the usable width widthBMP - 2*margem and returns it with each output
        /// line ending in "\n". Each input line is stripped of CR and trimmed, and kept whole if it
        /// fits. For example, an 800-pixel bitmap with margin 35 leaves 730 pixels. A line
        /// measuring 900 pixels is re-split at spaces, while a line measuring 600 pixels is
        /// appended as is. Empty input gives "\n".
        /// </summary>
        private static string ObtemTextoFinal(string texto, Font fonteUtilizada, int widthBMP, Graphics graphicImage,
                                              int margem)
        {
            string txtFinal = string.Empty;
            string[] texts = texto.Split('\n');
            foreach (string t in texts)
            {
                string c = t.Replace("\r", "").Trim();
                //Separa Cada linha do textoNoticia, tirando as quebras de linha

                int tamanhoTexto = (int) graphicImage.MeasureString(c, fonteUtilizada).Width;
                //Verifica o tamanho da frase, se ela for menor que o BMP inteiro adciona, se for maior, quebra a frase caso ultrapasse seu limite
                if (tamanhoTexto > (widthBMP - (margem*2)))
                {
                    // Words are added one at a time. When adding the next word would pass the
                    // limit, the current partial line is flushed with "\n" and the word starts a
                    // new line. A single word wider than the limit is still placed alone on its
                    // own line and overflows.
                    string[] texts2 = c.Split(' ');
                    string txtAux = string.Empty;
                    string txtParcial = string.Empty;

                    for (int j = 0; j < texts2.Length; j++)
                    {
                        // When txtParcial is empty, the string measured is the word with a leading
                        // space. For a too-wide first word this flushes an empty line, which the
                        // Trim at the end removes.
                        if ((int) graphicImage.MeasureString(string.Format("{0} {1}", txtParcial, texts2[j]), fonteUtilizada).
                                                   Width > (widthBMP - (margem*2)))
                        {
                            txtAux = txtAux + txtParcial + "\n";
                            txtParcial = string.Empty;
                        }
                        txtParcial = txtParcial + " " + texts2[j];
                        txtParcial = txtParcial.Trim();
                    }

                    if (txtParcial != string.Empty)
                        txtAux = txtAux + txtParcial;

                    // Trim drops any leading or trailing newline left by the flushes before the
                    // wrapped block is closed with its own "\n".
                    txtFinal = txtFinal + txtAux.Trim() + "\n";
                }
                else
                {
                    txtFinal = txtFinal + c.Trim() + "\n";
                }
            }
            return txtFinal;
        }

        /// <summary>
        /// The title is drawn in bold starting at (35, 3). Its returned position, which is the
        /// point below the last title line, becomes the start point for the regular-weight body.
        /// </summary>
        public static void GeraImagem(NoticiasInfo noticia, Bitmap bmp, Graphics graphicImage)
        {
            //Gera a Imagem com o titulo + noticia
            Point posicaoAuxiliar = PassaInformacaoImagem(noticia.Titulo, FonteTitulo, bmp.Width, graphicImage, LocalizacaoTitulo,
                                    Brushes.White);

            PassaInformacaoImagem(noticia.Valor, FonteNoticia, bmp.Width, graphicImage, posicaoAuxiliar, Brushes.White);
        }

		/// <summary>
		/// Responsável por colocar o texto na imagem
		/// </summary>
		/// <param name="informacao">Texto que será adicionado na imagem</param>
		/// <param name="fonte">Fonte que será utilizada</param>
		/// <param name="larguraLimite">Largura máxima da imagem</param>
		/// <param name="grafico">instância da bitmap que gera a imagem</param>
		/// <param name="proximaLocalizacao">Ponto de origem da impressão da imagem</param>
		/// <returns>Próximo ponto a ser impresso a nova imagem</returns>
        private static Point PassaInformacaoImagem(string informacao, Font fonte, int larguraLimite, Graphics grafico,
                                                   Point proximaLocalizacao, Brush cor)
        {
            // The wrapped text comes back with a trailing "\n". Trim removes it so Split does not
            // yield an empty last line, although empty lines inside the text remain.
            string textoFinal = ObtemTextoFinal(informacao, fonte, larguraLimite, grafico, MargemLateral);

            string[] linhasTitulo = textoFinal.Trim().Split('\n');
            Point posicaoPalavra = proximaLocalizacao;
            foreach (string linha in linhasTitulo)
            {
                // An empty line is measured as a single space so that it still takes up one line
                // of height.
                SizeF tamanhoTitulo;
                if (linha != string.Empty)
                    tamanhoTitulo = grafico.MeasureString(linha, fonte);
                else
                    tamanhoTitulo = grafico.MeasureString(" ", fonte);

                // Each line is centred on the full bitmap width rather than the margin-reduced
                // width. For example, a 500-pixel line on an 800-pixel bitmap starts at X = 150. A
                // line wider than the bitmap starts at the side margin.
                if (tamanhoTitulo.Width > larguraLimite)
                    posicaoPalavra.X = NoticiaController.MargemLateral;
                else
                    posicaoPalavra.X = (int) ((larguraLimite - tamanhoTitulo.Width)/2);
                
                grafico.DrawString(linha, fonte, cor, posicaoPalavra);

                // The next line starts 4 pixels below the measured height of this one.
                posicaoPalavra.Y = posicaoPalavra.Y + (int)tamanhoTitulo.Height + 4;
            }
            // An extra 6 pixels separate this block from whatever the caller draws next at the
            // returned point.
            posicaoPalavra.Y = posicaoPalavra.Y + 6;
            return posicaoPalavra;
            }
        }
}
