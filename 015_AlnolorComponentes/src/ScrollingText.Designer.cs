namespace Alnolor.Componentes
{
    partial class ScrollingText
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
            this.infoScroll = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // infoScroll
            // 
            this.infoScroll.BackColor = System.Drawing.Color.Black;
            this.infoScroll.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.infoScroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoScroll.ForeColor = System.Drawing.Color.White;
            this.infoScroll.Location = new System.Drawing.Point(0, 0);
            this.infoScroll.Margin = new System.Windows.Forms.Padding(0);
            this.infoScroll.Multiline = false;
            this.infoScroll.Name = "infoScroll";
            this.infoScroll.ReadOnly = true;
            this.infoScroll.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.infoScroll.ShortcutsEnabled = false;
            this.infoScroll.Size = new System.Drawing.Size(930, 66);
            this.infoScroll.TabIndex = 0;
            this.infoScroll.Text = "";
            // 
            // ScrollingText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(30F, 59F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.infoScroll);
            this.Font = new System.Drawing.Font("Verdana", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ScrollingText";
            this.Size = new System.Drawing.Size(930, 66);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.RichTextBox infoScroll;
    }
}
