namespace Alnolor.MIT.Comuns
{
    partial class frWebBrowser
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
            this.webNavegador = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webNavegador
            // 
            this.webNavegador.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webNavegador.Name = "webNavegador";
            this.webNavegador.ScriptErrorsSuppressed = true;
            this.webNavegador.TabIndex = 0;
            // 
            // frWebBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webNavegador);
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Visualização do conteúdo web";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Name = "frWebBrowser";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser webNavegador;
    }
}
