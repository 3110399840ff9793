/*
 * Displays weather forecast items for one zone, fetched from MitController and rotated on a timer.
 * Inicializa lays out the control and starts the timer. Each tick checks how long the current item
 * has been shown, and once its presentation time has passed, PlayFile marks the previous item as
 * played and fetches the next. PlayFile then parses the item's semicolon-separated text into
 * labels and a background image and rescales the layout. When no item arrives or parsing fails,
 * ReinicializaControle restores the placeholder texts.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using Alnolor.Componentes;

using Alnolor.MIT.Player.VO;
using Alnolor.MIT.Player.Enumerates;


namespace Alnolor.MIT.Player
{
    public partial class ucPrevisaoTempo : UserControl
    {

        public ucPrevisaoTempo()
        {
            InitializeComponent();
            // Replaces the 500 ms interval set by InitializeComponent, so the timer polls every
            // 800 ms.
            tmCheckNewFile.Interval = 800;
        }

        #region Propriedades

        /// <summary>
        /// How long the current item stays on screen, in milliseconds. A value of 0 makes the first
        /// tick fetch an item.
        /// </summary>
        private Int64 tmpProximaAtualizacaoZona = 0;
        public Int32 Zona { get; set; }
        /// <summary>
        /// Ticks of the last PlayFile attempt, used as the start point for the elapsed-time check.
        /// </summary>
        private Int64 ultimaAtualizacao = 0;
        /// <summary>
        /// Kept so that an item is reported as played only when the next one is requested.
        /// </summary>
        private MidiaInfo ultimaMidiaTocada = null;

        private static String CaminhoImagens
        {
            // Ends with a backslash so the image file name from the forecast text can be appended
            // directly.
            get { return String.Format("{0}\\{1}\\", InfoProduto.AreaSalvacaoDadosComum(), "PrevisaoDoTempo"); }
        }

        #endregion

        #region Funções Públicas

        public void ReinicializaControle()
        {
            lbLocal.Text = "CIDADE";


            lbTemperaturaMax.Text = "--";
            lbTemperaturaMin.Text = "--";


            lbCondicao.Text = "Aguardando Previsão do Tempo...";

            pnInfoCondicao.BackgroundImage = null;
            // Forgetting the last item means it will not be marked as played on the next PlayFile.
            ultimaMidiaTocada = null;

            tmCheckNewFile.Stop();
            tmCheckNewFile.Start();
        }

        #endregion

        #region Métodos e Funções Auxiliares

        internal void AjustaLayout()
        {
            Single tamFonte = 0.0f;
            this.BackColor = Color.FromArgb(0, 152, 204);

            pnlLocal.Width = FuncoesGerais.ObtemMedidaProporcional(100, this.Width);
            pnlLocal.Height = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(55, 223), this.Height);
            pnlLocal.Left = 0;
            pnlLocal.Top = 0;

            // Each font is scaled by comparing the panel's size with its design size and design
            // font, here 530 by 55 at 18 points.
            tamFonte = FuncoesGerais.CalcularTamanhoFonte(pnlLocal.Width, pnlLocal.Height, 530f, 55f, 18f);
            this.lbLocal.Font = new Font(lbLocal.Font.Name, tamFonte, lbLocal.Font.Style, System.Drawing.GraphicsUnit.Point);
            this.lbLocal.Refresh();

            pnInfoCondicao.Width = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(405, 530), this.Width);
            pnInfoCondicao.Height = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(168, 223), this.Height);
            pnInfoCondicao.Left = 0;
            pnInfoCondicao.Top = pnlLocal.Height;

            tamFonte = FuncoesGerais.CalcularTamanhoFonte(pnInfoCondicao.Width, pnInfoCondicao.Height, 405f, 168f, 16f);
            this.lbCondicao.Font = new Font(lbCondicao.Font.Name, tamFonte, lbCondicao.Font.Style, System.Drawing.GraphicsUnit.Point);
            this.lbCondicao.Refresh();

            pnTemperatura.Width = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(125, 530), this.Width);
            pnTemperatura.Height = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(167, 223), this.Height);

            // The temperature column starts at the right edge of the condition panel, so that
            // panel must be sized first.
            pnTemperatura.Left = pnInfoCondicao.Width;
            pnTemperatura.Top = pnlLocal.Height + 1;
            this.pnTemperatura.Refresh();

            // One size, computed from the 125 by 83 design half, is applied to both temperature
            // labels so they match.
            tamFonte = FuncoesGerais.CalcularTamanhoFonte(pnTemperatura.Width, pnTemperatura.Height, 125f, 83f, 48f);

            lbTemperaturaMax.Width = pnTemperatura.Width;
            lbTemperaturaMax.Height = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(83, 167), pnTemperatura.Height);
            lbTemperaturaMax.Left = 0;
            lbTemperaturaMax.Top = 0;

            this.lbTemperaturaMax.Font = new Font(lbTemperaturaMax.Font.Name, tamFonte, lbTemperaturaMax.Font.Style, System.Drawing.GraphicsUnit.Point);
            this.lbTemperaturaMax.Refresh();

            lbTemperaturaMin.Width = pnTemperatura.Width;
            lbTemperaturaMin.Height = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(83, 167), pnTemperatura.Height);
            lbTemperaturaMin.Left = 0;
            lbTemperaturaMin.Top = lbTemperaturaMax.Height;

            this.lbTemperaturaMin.Font = new Font(lbTemperaturaMin.Font.Name, tamFonte, lbTemperaturaMin.Font.Style, System.Drawing.GraphicsUnit.Point);
            this.lbTemperaturaMin.Refresh();


        }

        private void PlayFile()
        {
            try
            {
                // Stamped first so the next interval counts from this attempt, even if parsing
                // throws.
                ultimaAtualizacao = DateTime.Now.Ticks;

                if (ultimaMidiaTocada != null) MitController.MarcaComoTocada(ultimaMidiaTocada);

                var midia = MitController.Instancia.ObtemProximaMidia(this.Zona);

                if (midia != null)
                {
                    SinoticoController.Instancia.AdicionaNaFila("Exibindo Previsão do Tempo: {0}.", midia.Midia);

                    // Items of other content types are logged but leave the display,
                    // ultimaMidiaTocada and the interval unchanged.
                    if (midia.TipoConteudo == TipoConteudo.NoticiaPrevisaoTempo)
                    {
                        // Fields are read by position: 0 and 1 form the header, 4 is the condition
                        // text, 5 and 6 are the maximum and minimum with a degree sign, and 3 is
                        // the image name. A text with fewer than seven fields throws and ends in
                        // ReinicializaControle.
                        var strItens = midia.Midia.Split(';');

                        lbLocal.Text = String.Format("{0} - {1}", strItens[0].ToUpper().Trim(), strItens[1].ToUpper().Trim());

                        this.lbCondicao.Text = FuncoesGerais.FormatarTextoPrevisaoTempo(strItens[4]);

                        lbTemperaturaMax.Text = String.Format("{0}°", strItens[5].Trim());

                        lbTemperaturaMin.Text = String.Format("{0}°", strItens[6].Trim());

                        String caminhoImagem = String.Empty;

                        // The image is looked up as .jpg even when the field names a .gif. If no
                        // such file exists, the previous background stays.
                        caminhoImagem = String.Format("{0}{1}", CaminhoImagens, strItens[3].Trim().Replace(".gif", ".jpg"));

                        if (File.Exists(caminhoImagem))
                        {
                            pnInfoCondicao.BackgroundImage = System.Drawing.Image.FromFile(FuncoesGerais.CaminhoNativo(caminhoImagem));
                        }

                        ultimaMidiaTocada = midia;
                        // For example, TempoApresentacao 15 gives 15000 ms before a tick fetches
                        // the next item.
                        tmpProximaAtualizacaoZona = midia.TempoApresentacao * 1000;

                        AjustaLayout();
                    }
                }
                else
                    ReinicializaControle();
            }
            catch 
            {
                ReinicializaControle();
            }
        }

        #endregion
        #region Eventos

        private void tmCheckNewFilePrevisaoTempo_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopped during the work and restarted in finally, so each 800 ms wait begins
                // after the previous tick ends, even when it throws.
                tmCheckNewFile.Stop();

                var decorrido = new TimeSpan(DateTime.Now.Ticks - ultimaAtualizacao);

                // A negative elapsed time, as after the clock is set back, also forces the next
                // item, so the display does not stall.
                if (decorrido.TotalMilliseconds < 0 || decorrido.TotalMilliseconds > tmpProximaAtualizacaoZona)
                    PlayFile();

            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(System.Reflection.MethodBase.GetCurrentMethod().Name, String.Format("UC-{0}; Excetion Message: {1}, StackTrace {2}", this.Name, ex.Message, ex.StackTrace));
            }
            finally
            {
                tmCheckNewFile.Start();
            }


        }

        public void Inicializa()
        {
            AjustaLayout();
            tmpProximaAtualizacaoZona = 0;
            ultimaAtualizacao = DateTime.Now.Ticks;
            tmCheckNewFile.Start();
        }
        #endregion

        public void Encerra()
        {
            tmCheckNewFile.Stop();
        }
    }
}
