namespace Alnolor.MIT.Player
{
    partial class Noticia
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

        #region Component Designer generated code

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

        #endregion

        private Alnolor.Componentes.ScrollingText scrollingText;
        private System.Windows.Forms.Timer tmCheckNewFileNoticias;
    }
}
