namespace Alnolor.MIT.Player
{
    partial class ucDataHora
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
            this.pnlData = new System.Windows.Forms.Panel();
            this.lbAno = new System.Windows.Forms.Label();
            this.lbMes = new System.Windows.Forms.Label();
            this.lbDia = new System.Windows.Forms.Label();
            this.pnlLinha = new System.Windows.Forms.Panel();
            this.pnlHora = new System.Windows.Forms.Panel();
            this.lbHora = new System.Windows.Forms.Label();
            this.pnlData.SuspendLayout();
            this.pnlHora.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlData
            // 
            this.pnlData.BackColor = System.Drawing.Color.Black;
            this.pnlData.Controls.Add(this.lbAno);
            this.pnlData.Controls.Add(this.lbMes);
            this.pnlData.Controls.Add(this.lbDia);
            this.pnlData.Location = new System.Drawing.Point(0, 0);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(204, 180);
            this.pnlData.TabIndex = 0;
            // 
            // lbAno
            // 
            this.lbAno.AutoSize = true;
            this.lbAno.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAno.ForeColor = System.Drawing.Color.White;
            this.lbAno.Location = new System.Drawing.Point(50, 120);
            this.lbAno.Name = "lbAno";
            this.lbAno.Size = new System.Drawing.Size(97, 39);
            this.lbAno.TabIndex = 2;
            this.lbAno.Text = "2013";
            // 
            // lbMes
            // 
            this.lbMes.AutoSize = true;
            this.lbMes.Font = new System.Drawing.Font("Microsoft Sans Serif", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMes.ForeColor = System.Drawing.Color.White;
            this.lbMes.Location = new System.Drawing.Point(0, 84);
            this.lbMes.Name = "lbMes";
            this.lbMes.Size = new System.Drawing.Size(197, 36);
            this.lbMes.TabIndex = 1;
            this.lbMes.Text = "NOVEMBRO";
            this.lbMes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbDia
            // 
            this.lbDia.AutoSize = true;
            this.lbDia.BackColor = System.Drawing.Color.Transparent;
            this.lbDia.Font = new System.Drawing.Font("Microsoft Sans Serif", 37F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDia.ForeColor = System.Drawing.Color.White;
            this.lbDia.Location = new System.Drawing.Point(64, 15);
            this.lbDia.Name = "lbDia";
            this.lbDia.Size = new System.Drawing.Size(83, 58);
            this.lbDia.TabIndex = 0;
            this.lbDia.Text = "30";
            this.lbDia.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlLinha
            // 
            this.pnlLinha.BackColor = System.Drawing.Color.White;
            this.pnlLinha.Location = new System.Drawing.Point(204, 3);
            this.pnlLinha.Name = "pnlLinha";
            this.pnlLinha.Size = new System.Drawing.Size(6, 180);
            this.pnlLinha.TabIndex = 1;
            // 
            // pnlHora
            // 
            this.pnlHora.BackColor = System.Drawing.Color.Black;
            this.pnlHora.Controls.Add(this.lbHora);
            this.pnlHora.Location = new System.Drawing.Point(206, 0);
            this.pnlHora.Name = "pnlHora";
            this.pnlHora.Size = new System.Drawing.Size(324, 180);
            this.pnlHora.TabIndex = 1;
            // 
            // lbHora
            // 
            this.lbHora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbHora.Font = new System.Drawing.Font("Microsoft Sans Serif", 78F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHora.ForeColor = System.Drawing.SystemColors.Window;
            this.lbHora.Location = new System.Drawing.Point(0, 0);
            this.lbHora.Name = "lbHora";
            this.lbHora.Size = new System.Drawing.Size(324, 180);
            this.lbHora.TabIndex = 0;
            this.lbHora.Text = "15:30";
            this.lbHora.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucDataHora
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.pnlHora);
            this.Controls.Add(this.pnlData);
            this.Controls.Add(this.pnlLinha);
            this.Name = "ucDataHora";
            this.Size = new System.Drawing.Size(530, 180);
            this.pnlData.ResumeLayout(false);
            this.pnlData.PerformLayout();
            this.pnlHora.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlData;
        private System.Windows.Forms.Panel pnlHora;
        private System.Windows.Forms.Label lbHora;
        private System.Windows.Forms.Label lbAno;
        private System.Windows.Forms.Label lbMes;
        private System.Windows.Forms.Label lbDia;
        private System.Windows.Forms.Panel pnlLinha;
    }
}
