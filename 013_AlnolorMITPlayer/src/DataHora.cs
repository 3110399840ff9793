/*
 * User control that shows the current date and time in a label, refreshed each second by a timer
 * that Inicializa starts and Encerra stops.
 */
using System;
using System.Windows.Forms;


namespace Alnolor.MIT.Player
{
    public partial class DataHora : UserControl
    {
        public DataHora()
        {
            InitializeComponent();
        }

        public void Inicializa()
        {
            tmCheckDataHora.Enabled = true;
        }

        private void tmCheckDataHora_Tick(object sender, EventArgs e)
        {
            try
            {
                tmCheckDataHora.Stop();
                lbDataHora.Text = DateTime.Now.ToString("dd MMMM yyyy HH:mm");

            }
            finally
            {
                tmCheckDataHora.Start();
            }
        }

        public void Encerra()
        {
            tmCheckDataHora.Enabled = false;
        }

        private void DataHora_Resize(object sender, EventArgs e)
        {
            // Centers the label; with the designer widths of 1036 and 540 this gives 518 - 270 =
            // 248.
            lbDataHora.Left = (this.Width / 2) - (lbDataHora.Width / 2);
        }
    }
}
