namespace Alnolor.MIT.Player
{
    partial class ucPrevisaoTempo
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
            this.lbLocal = new System.Windows.Forms.Label();
            this.tmCheckNewFile = new System.Windows.Forms.Timer(this.components);
            this.pnlLocal = new System.Windows.Forms.Panel();
            this.lbTemperaturaMax = new System.Windows.Forms.Label();
            this.lbTemperaturaMin = new System.Windows.Forms.Label();
            this.pnTemperatura = new System.Windows.Forms.Panel();
            this.lbCondicao = new System.Windows.Forms.Label();
            this.pnInfoCondicao = new System.Windows.Forms.Panel();
            this.pnlLocal.SuspendLayout();
            this.pnTemperatura.SuspendLayout();
            this.pnInfoCondicao.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbLocal
            // 
            this.lbLocal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(204)))));
            this.lbLocal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbLocal.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLocal.ForeColor = System.Drawing.Color.White;
            this.lbLocal.Location = new System.Drawing.Point(0, 0);
            this.lbLocal.Name = "lbLocal";
            this.lbLocal.Size = new System.Drawing.Size(530, 55);
            this.lbLocal.TabIndex = 0;
            this.lbLocal.Text = "Cidade";
            this.lbLocal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tmCheckNewFile
            // 
            this.tmCheckNewFile.Interval = 500;
            this.tmCheckNewFile.Tick += new System.EventHandler(this.tmCheckNewFilePrevisaoTempo_Tick);
            // 
            // pnlLocal
            // 
            this.pnlLocal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(204)))));
            this.pnlLocal.Controls.Add(this.lbLocal);
            this.pnlLocal.Location = new System.Drawing.Point(0, 0);
            this.pnlLocal.Name = "pnlLocal";
            this.pnlLocal.Size = new System.Drawing.Size(530, 55);
            this.pnlLocal.TabIndex = 8;
            // 
            // lbTemperaturaMax
            // 
            this.lbTemperaturaMax.BackColor = System.Drawing.Color.Transparent;
            this.lbTemperaturaMax.Font = new System.Drawing.Font("Arial", 48F);
            this.lbTemperaturaMax.ForeColor = System.Drawing.Color.White;
            this.lbTemperaturaMax.Location = new System.Drawing.Point(0, 0);
            this.lbTemperaturaMax.Name = "lbTemperaturaMax";
            this.lbTemperaturaMax.Size = new System.Drawing.Size(124, 83);
            this.lbTemperaturaMax.TabIndex = 5;
            this.lbTemperaturaMax.Text = "--";
            this.lbTemperaturaMax.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbTemperaturaMax.UseCompatibleTextRendering = true;
            // 
            // lbTemperaturaMin
            // 
            this.lbTemperaturaMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F);
            this.lbTemperaturaMin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(204)))));
            this.lbTemperaturaMin.Location = new System.Drawing.Point(0, 84);
            this.lbTemperaturaMin.Name = "lbTemperaturaMin";
            this.lbTemperaturaMin.Size = new System.Drawing.Size(124, 83);
            this.lbTemperaturaMin.TabIndex = 6;
            this.lbTemperaturaMin.Text = "--";
            this.lbTemperaturaMin.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lbTemperaturaMin.UseCompatibleTextRendering = true;
            // 
            // pnTemperatura
            // 
            this.pnTemperatura.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(75)))), ((int)(((byte)(153)))));
            this.pnTemperatura.Controls.Add(this.lbTemperaturaMin);
            this.pnTemperatura.Controls.Add(this.lbTemperaturaMax);
            this.pnTemperatura.Location = new System.Drawing.Point(404, 57);
            this.pnTemperatura.Name = "pnTemperatura";
            this.pnTemperatura.Size = new System.Drawing.Size(125, 166);
            this.pnTemperatura.TabIndex = 9;
            // 
            // lbCondicao
            // 
            this.lbCondicao.BackColor = System.Drawing.Color.Transparent;
            this.lbCondicao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbCondicao.Font = new System.Drawing.Font("Arial", 16F);
            this.lbCondicao.ForeColor = System.Drawing.Color.White;
            this.lbCondicao.Location = new System.Drawing.Point(0, 0);
            this.lbCondicao.Margin = new System.Windows.Forms.Padding(0);
            this.lbCondicao.Name = "lbCondicao";
            this.lbCondicao.Size = new System.Drawing.Size(405, 168);
            this.lbCondicao.TabIndex = 3;
            this.lbCondicao.Text = "Aguardando Previsão do Tempo...";
            this.lbCondicao.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbCondicao.UseCompatibleTextRendering = true;
            // 
            // pnInfoCondicao
            // 
            this.pnInfoCondicao.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(204)))));
            this.pnInfoCondicao.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnInfoCondicao.Controls.Add(this.lbCondicao);
            this.pnInfoCondicao.Location = new System.Drawing.Point(0, 55);
            this.pnInfoCondicao.Name = "pnInfoCondicao";
            this.pnInfoCondicao.Size = new System.Drawing.Size(405, 168);
            this.pnInfoCondicao.TabIndex = 10;
            // 
            // ucPrevisaoTempo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.pnTemperatura);
            this.Controls.Add(this.pnlLocal);
            this.Controls.Add(this.pnInfoCondicao);
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Name = "ucPrevisaoTempo";
            this.Size = new System.Drawing.Size(530, 225);
            this.pnlLocal.ResumeLayout(false);
            this.pnTemperatura.ResumeLayout(false);
            this.pnInfoCondicao.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbLocal;
        private System.Windows.Forms.Timer tmCheckNewFile;
        private System.Windows.Forms.Panel pnlLocal;
        private System.Windows.Forms.Label lbTemperaturaMax;
        private System.Windows.Forms.Label lbTemperaturaMin;
        private System.Windows.Forms.Panel pnTemperatura;
        private System.Windows.Forms.Label lbCondicao;
        private System.Windows.Forms.Panel pnInfoCondicao;
    }
}
