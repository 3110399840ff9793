namespace Alnolor.MIT.Comuns
{
    partial class frPopupPreviewCartaz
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
            this.webPreview = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webPreview
            // 
            this.webPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webPreview.Name = "webPreview";
            this.webPreview.ScriptErrorsSuppressed = true;
            this.webPreview.ScrollBarsEnabled = false;
            this.webPreview.TabIndex = 0;
            this.webPreview.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webPreview_PreviewKeyDown);
            // 
            // frPopupPreviewCartaz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webPreview);
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Text = "Visualização do cartaz";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frPopupPreviewCartaz_KeyDown);
            this.Name = "frPopupPreviewCartaz";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser webPreview;
    }
}
