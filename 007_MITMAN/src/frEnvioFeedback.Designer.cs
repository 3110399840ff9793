namespace MIT_MAN
{
    partial class frEnvioFeedback
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ProgressBar prgSolicitando;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer tmVerificacaoMensagem;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frEnvioFeedback));
            this.prgSolicitando = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.tmVerificacaoMensagem = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // prgSolicitando
            // 
            this.prgSolicitando.Location = new System.Drawing.Point(12, 83);
            this.prgSolicitando.Name = "prgSolicitando";
            this.prgSolicitando.Size = new System.Drawing.Size(366, 23);
            this.prgSolicitando.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(67, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(262, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Enviando informações configuradas para a Cloud Prix.";
            // 
            // tmVerificacaoMensagem
            // 
            this.tmVerificacaoMensagem.Interval = 3000;
            // 
            // frEnvioFeedback
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 118);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.prgSolicitando);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frEnvioFeedback";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frEnvioFeedback_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
