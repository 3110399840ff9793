namespace LMPWizard
{
    partial class frTelaInicialMGV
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
            this.pLogo = new System.Windows.Forms.PictureBox();
            this.btnLicencaGratuita = new System.Windows.Forms.Button();
            this.btnJaTenhoAssinatura = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pLogo
            // 
            this.pLogo.Image = global::LMPWizard.Properties.Resources.prix;
            this.pLogo.Location = new System.Drawing.Point(12, 12);
            this.pLogo.Name = "pLogo";
            this.pLogo.Size = new System.Drawing.Size(100, 100);
            this.pLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pLogo.TabIndex = 0;
            this.pLogo.TabStop = false;
            // 
            // btnLicencaGratuita
            // 
            this.btnLicencaGratuita.Image = global::LMPWizard.Properties.Resources.email_16;
            this.btnLicencaGratuita.Location = new System.Drawing.Point(124, 22);
            this.btnLicencaGratuita.Name = "btnLicencaGratuita";
            this.btnLicencaGratuita.Size = new System.Drawing.Size(220, 30);
            this.btnLicencaGratuita.TabIndex = 1;
            this.btnLicencaGratuita.Tag = "48";
            this.btnLicencaGratuita.Text = "Solicitar Licença Gratuita";
            this.btnLicencaGratuita.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLicencaGratuita.UseVisualStyleBackColor = true;
            this.btnLicencaGratuita.Click += new System.EventHandler(this.btnLicencaGratuita_Click);
            // 
            // btnJaTenhoAssinatura
            // 
            this.btnJaTenhoAssinatura.Image = global::LMPWizard.Properties.Resources.listOk;
            this.btnJaTenhoAssinatura.Location = new System.Drawing.Point(124, 62);
            this.btnJaTenhoAssinatura.Name = "btnJaTenhoAssinatura";
            this.btnJaTenhoAssinatura.Size = new System.Drawing.Size(220, 30);
            this.btnJaTenhoAssinatura.TabIndex = 2;
            this.btnJaTenhoAssinatura.Tag = "234";
            this.btnJaTenhoAssinatura.Text = "Já tenho uma assinatura";
            this.btnJaTenhoAssinatura.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnJaTenhoAssinatura.UseVisualStyleBackColor = true;
            this.btnJaTenhoAssinatura.Click += new System.EventHandler(this.btnJaTenhoAssinatura_Click);
            // 
            // btnSair
            // 
            this.btnSair.Image = global::LMPWizard.Properties.Resources.cancel_16;
            this.btnSair.Location = new System.Drawing.Point(269, 122);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 25);
            this.btnSair.TabIndex = 3;
            this.btnSair.Tag = "25";
            this.btnSair.Text = "Sair";
            this.btnSair.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // frTelaInicialMGV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 159);
            this.Controls.Add(this.pLogo);
            this.Controls.Add(this.btnLicencaGratuita);
            this.Controls.Add(this.btnJaTenhoAssinatura);
            this.Controls.Add(this.btnSair);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frTelaInicialMGV";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "235";
            this.Text = "MGV - licença do servidor";
            ((System.ComponentModel.ISupportInitialize)(this.pLogo)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pLogo;
        private System.Windows.Forms.Button btnLicencaGratuita;
        private System.Windows.Forms.Button btnJaTenhoAssinatura;
        private System.Windows.Forms.Button btnSair;
    }
}
