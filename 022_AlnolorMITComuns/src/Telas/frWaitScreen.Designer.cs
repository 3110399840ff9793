namespace Alnolor.MIT.Comuns
{
    partial class frWaitScreen
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lbMensagem = new System.Windows.Forms.Label();
            this.pbProgresso = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lbMensagem
            // 
            this.lbMensagem.Location = new System.Drawing.Point(12, 9);
            this.lbMensagem.Name = "lbMensagem";
            this.lbMensagem.Size = new System.Drawing.Size(360, 20);
            this.lbMensagem.TabIndex = 0;
            this.lbMensagem.Text = "Aguarde...";
            this.lbMensagem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbProgresso
            // 
            this.pbProgresso.Location = new System.Drawing.Point(12, 35);
            this.pbProgresso.MarqueeAnimationSpeed = 30;
            this.pbProgresso.Name = "pbProgresso";
            this.pbProgresso.Size = new System.Drawing.Size(360, 20);
            this.pbProgresso.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pbProgresso.TabIndex = 1;
            // 
            // frWaitScreen
            // 
            this.ClientSize = new System.Drawing.Size(384, 67);
            this.Controls.Add(this.pbProgresso);
            this.Controls.Add(this.lbMensagem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.Name = "frWaitScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aguarde";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbMensagem;
        private System.Windows.Forms.ProgressBar pbProgresso;
    }
}
