namespace Alnolor.MIT.Comuns
{
    partial class frTesteVelocidadeTexto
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
            this.txtRolagem = new Alnolor.Componentes.ScrollingText();
            this.SuspendLayout();
            // 
            // txtRolagem
            // 
            this.txtRolagem.BackColor = System.Drawing.Color.Black;
            this.txtRolagem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRolagem.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold);
            this.txtRolagem.ForeColor = System.Drawing.Color.White;
            this.txtRolagem.Name = "txtRolagem";
            this.txtRolagem.TabIndex = 0;
            // 
            // frTesteVelocidadeTexto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtRolagem);
            this.ClientSize = new System.Drawing.Size(640, 60);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Teste de velocidade do texto";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frTesteVelocidadeTexto_FormClosing);
            this.Shown += new System.EventHandler(this.frTesteVelocidadeTexto_Shown);
            this.Name = "frTesteVelocidadeTexto";
            this.ResumeLayout(false);
        }

        private Alnolor.Componentes.ScrollingText txtRolagem;
    }
}
