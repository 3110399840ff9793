namespace Alnolor.MIT.Comuns
{
    partial class frMidiasNativas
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
            this.lvMidias = new System.Windows.Forms.ListView();
            this.clDescricao = new System.Windows.Forms.ColumnHeader();
            this.clData = new System.Windows.Forms.ColumnHeader();
            this.imgPreview = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.imgPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // lvMidias
            // 
            this.lvMidias.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clDescricao,
            this.clData});
            this.lvMidias.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvMidias.FullRowSelect = true;
            this.lvMidias.HideSelection = false;
            this.lvMidias.MultiSelect = false;
            this.lvMidias.Name = "lvMidias";
            this.lvMidias.Size = new System.Drawing.Size(300, 360);
            this.lvMidias.TabIndex = 0;
            this.lvMidias.UseCompatibleStateImageBehavior = false;
            this.lvMidias.View = System.Windows.Forms.View.Details;
            this.lvMidias.SelectedIndexChanged += new System.EventHandler(this.lvMidias_SelectedIndexChanged);
            // 
            // clDescricao
            // 
            this.clDescricao.Text = "Descrição";
            this.clDescricao.Width = 170;
            // 
            // clData
            // 
            this.clData.Text = "Data";
            this.clData.Width = 120;
            // 
            // imgPreview
            // 
            this.imgPreview.BackColor = System.Drawing.Color.Black;
            this.imgPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgPreview.Name = "imgPreview";
            this.imgPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgPreview.TabIndex = 1;
            this.imgPreview.TabStop = false;
            ((System.ComponentModel.ISupportInitialize)(this.imgPreview)).EndInit();
            // 
            // frMidiasNativas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.imgPreview);
            this.Controls.Add(this.lvMidias);
            this.ClientSize = new System.Drawing.Size(700, 360);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mídias nativas";
            this.Load += new System.EventHandler(this.frMidiasNativas_Load);
            this.Name = "frMidiasNativas";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView lvMidias;
        private System.Windows.Forms.ColumnHeader clDescricao;
        private System.Windows.Forms.ColumnHeader clData;
        private System.Windows.Forms.PictureBox imgPreview;
    }
}
