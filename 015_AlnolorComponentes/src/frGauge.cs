/*
 * Shows a small progress window with no control box. Prepara sets the caption and range and shows
 * it, then each Incrementa advances the bar one step. Both pump the message loop, so the window
 * repaints while the caller keeps working on the same thread.
 */
using System;
using System.Windows.Forms;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Janela de progresso usada na execução de scripts
    /// </summary>
    public class frGauge : Form
    {
        private Label lbMensagem;
        private ProgressBar pbProgresso;

        public frGauge()
        {
            this.lbMensagem = new Label();
            this.pbProgresso = new ProgressBar();
            this.SuspendLayout();
            this.lbMensagem.Location = new System.Drawing.Point(12, 9);
            this.lbMensagem.Size = new System.Drawing.Size(360, 20);
            this.pbProgresso.Location = new System.Drawing.Point(12, 35);
            this.pbProgresso.Size = new System.Drawing.Size(360, 20);
            this.ClientSize = new System.Drawing.Size(384, 67);
            this.Controls.Add(this.lbMensagem);
            this.Controls.Add(this.pbProgresso);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        public void Prepara(string mensagem, int quantidade)
        {
            this.Text = mensagem;
            this.lbMensagem.Text = mensagem;
            this.pbProgresso.Minimum = 0;
            // Math.Max keeps the range at least one step, so a count of 0 still gives a valid bar.
            this.pbProgresso.Maximum = Math.Max(quantidade, 1);
            this.pbProgresso.Value = 0;
            this.Show();
            Application.DoEvents();
        }

        public void Incrementa()
        {
            // Calls past Maximum are ignored instead of assigning a value the ProgressBar would
            // reject.
            if (this.pbProgresso.Value < this.pbProgresso.Maximum)
                this.pbProgresso.Value++;
            Application.DoEvents();
        }
    }
}
