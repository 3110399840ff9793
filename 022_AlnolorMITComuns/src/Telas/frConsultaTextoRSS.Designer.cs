namespace Alnolor.MIT.Comuns
{
    partial class frConsultaTextoRSS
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
            this.lvNoticias = new System.Windows.Forms.ListView();
            this.clTitulo = new System.Windows.Forms.ColumnHeader();
            this.clData = new System.Windows.Forms.ColumnHeader();
            this.txtDescricao = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lvNoticias
            // 
            this.lvNoticias.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clTitulo,
            this.clData});
            this.lvNoticias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvNoticias.FullRowSelect = true;
            this.lvNoticias.HideSelection = false;
            this.lvNoticias.MultiSelect = false;
            this.lvNoticias.Name = "lvNoticias";
            this.lvNoticias.TabIndex = 0;
            this.lvNoticias.UseCompatibleStateImageBehavior = false;
            this.lvNoticias.View = System.Windows.Forms.View.Details;
            this.lvNoticias.SelectedIndexChanged += new System.EventHandler(this.lvNoticias_SelectedIndexChanged);
            // 
            // clTitulo
            // 
            this.clTitulo.Text = "Título";
            this.clTitulo.Width = 440;
            // 
            // clData
            // 
            this.clData.Text = "Data";
            this.clData.Width = 150;
            // 
            // txtDescricao
            // 
            this.txtDescricao.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtDescricao.Multiline = true;
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.ReadOnly = true;
            this.txtDescricao.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescricao.Size = new System.Drawing.Size(624, 100);
            this.txtDescricao.TabIndex = 1;
            // 
            // frConsultaTextoRSS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvNoticias);
            this.Controls.Add(this.txtDescricao);
            this.ClientSize = new System.Drawing.Size(624, 400);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Consulta de notícias RSS";
            this.Load += new System.EventHandler(this.frConsultaTextoRSS_Load);
            this.Name = "frConsultaTextoRSS";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView lvNoticias;
        private System.Windows.Forms.ColumnHeader clTitulo;
        private System.Windows.Forms.ColumnHeader clData;
        private System.Windows.Forms.TextBox txtDescricao;
    }
}
