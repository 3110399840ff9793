namespace Alnolor.MIT.Comuns
{
    partial class frImageViewer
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
            this.imgVisualizacao = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.imgVisualizacao)).BeginInit();
            this.SuspendLayout();
            // 
            // imgVisualizacao
            // 
            this.imgVisualizacao.BackColor = System.Drawing.Color.Black;
            this.imgVisualizacao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgVisualizacao.Name = "imgVisualizacao";
            this.imgVisualizacao.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgVisualizacao.TabIndex = 0;
            this.imgVisualizacao.TabStop = false;
            ((System.ComponentModel.ISupportInitialize)(this.imgVisualizacao)).EndInit();
            // 
            // frImageViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.imgVisualizacao);
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "frImageViewer";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox imgVisualizacao;
    }
}
