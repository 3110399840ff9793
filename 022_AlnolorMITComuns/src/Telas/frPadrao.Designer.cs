namespace Alnolor.MIT.Comuns.Telas
{
    partial class frPadrao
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
            this.SuspendLayout();
            // 
            // frPadrao
            // 
            this.ClientSize = new System.Drawing.Size(488, 388);
            this.MaximizeBox = false;
            this.Name = "frPadrao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
