using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace Alnolor.Componentes
{
    public partial class ScrollingText : UserControl
    {

        private bool ScrollAtivo;
        private string _TextToScroll;

        protected string sScrollText = null;

        private int _IntervaloRefresh = 150;

        private Thread threadUpdade;

        private delegate void SetTextCallback(string text);

        public ScrollingText()
        {
            InitializeComponent();
        }

        #region propriedades do componente

        public string TextToScroll
        {
            get { return _TextToScroll; }
            set
            {
                _TextToScroll = value;
                sScrollText = null;
            }
        }

        public int IntervaloRefresh
        {
            get { return _IntervaloRefresh; }
            set { _IntervaloRefresh = value; }
        }

        /// <summary>
        /// atualizar o label de forma segura
        /// </summary>
        /// <param name="texto"></param>
        private void SetText(string texto)
        {
            if (this.InvokeRequired)
            {
                // Without a parent the update is dropped, so no Invoke goes to a control that is
                // being removed.
                if (this.Parent != null)
                {
                    SetTextCallback d = new SetTextCallback(SetText);
                    this.Invoke(d, new object[] { texto });
                }
            }
            else
            {
                infoScroll.Text = texto;
                infoScroll.Refresh();
            }
        }

        /// <summary>
        /// loop para deslocar o texto
        /// </summary>
        private void Animate()
        {
            this.DoubleBuffered = true;

            while (ScrollAtivo)
            {
                if (sScrollText == null)
                {
                    // Built once per text. Setting TextToScroll resets it to null so the next tick
                    // rebuilds it. A null TextToScroll throws here.
                    sScrollText = "   " + TextToScroll.Replace("\n", " ");

                    // Measured in pixels so the width can be compared with the control's Width.
                    Font mFont = new Font(this.Font.Name, this.Font.Size, this.Font.Style, GraphicsUnit.Pixel);

                    // Text shorter than the control is padded with spaces up to full width, so it
                    // leaves one edge before showing again. Longer text gets a three-space gap.
                    // The padding is measured with a closing "|", since a measure may leave out
                    // trailing spaces (Mono's does) and the loop would never end.
                    if (TextRenderer.MeasureText(sScrollText, mFont).Width >= this.Width)
                        sScrollText += "   ";
                    else
                        while (TextRenderer.MeasureText(sScrollText + "|", mFont).Width < this.Width)
                            sScrollText += " ";
                }
                sScrollText = sScrollText.Substring(1, sScrollText.Length - 1) + sScrollText.Substring(0, 1);
                this.SetText(sScrollText);

                Thread.Sleep(this.IntervaloRefresh);
            }
        }

        /// <summary>
        /// Inicia o scrolling do texto
        /// </summary>
        public void Inicializa()
        {
            // Stops any running loop first, so only one animation thread writes to the label at a
            // time.
            if (ScrollAtivo)
            {
                Encerra();
            }
            this.ScrollAtivo = true;
            threadUpdade = new Thread(Animate);
            threadUpdade.IsBackground = true;
            threadUpdade.Start();
        }

        /// <summary>
        /// aborta o scrolling do texto
        /// </summary>
        public void Encerra()
        {
            ScrollAtivo = false;
            // Gives the loop one tick to see the flag before Abort. An IntervaloRefresh longer
            // than 200 ms usually ends by Abort.
            Thread.Sleep(200);
            if (threadUpdade != null)
                threadUpdade.Abort();
            threadUpdade = null;
        }

        #endregion

        #region propercidades herdades por este componente


        /// <summary>
        /// cor do Background 
        /// </summary>
        public override Color BackColor
        {
            set
            {
                base.BackColor = value;
                this.infoScroll.BackColor = value;
            }
            get
            {
                return base.BackColor;
            }
        }

        /// <summary>
        /// cor do texto
        /// </summary>
        public override Color ForeColor
        {
            set
            {
                base.ForeColor = value;
                this.infoScroll.ForeColor = value;
            }
            get
            {
                return base.ForeColor;
            }
        }

        /// <summary>
        /// fonte do texto
        /// </summary>
        public override Font Font
        {
            set
            {
                base.Font = value;
                this.infoScroll.Font = value;
            }
            get
            {
                return base.Font;
            }
        }

        #endregion
    }
}
