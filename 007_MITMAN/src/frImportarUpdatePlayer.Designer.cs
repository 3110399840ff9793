namespace MIT_MAN
{
    partial class frImportarUpdatePlayer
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frImportarUpdatePlayer));
            this.txtArquivo = new System.Windows.Forms.TextBox();
            this.lblVersao = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.lblStatusImportacao = new System.Windows.Forms.Label();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnImportar = new System.Windows.Forms.Button();
            this.btnPesquisar = new System.Windows.Forms.Button();
            this.lblVersaoW = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblVersaoCE = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblVersaoCP = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtArquivo
            // 
            this.txtArquivo.Location = new System.Drawing.Point(16, 94);
            this.txtArquivo.Name = "txtArquivo";
            this.txtArquivo.Size = new System.Drawing.Size(373, 20);
            this.txtArquivo.TabIndex = 1;
            // 
            // lblVersao
            // 
            this.lblVersao.AutoSize = true;
            this.lblVersao.Location = new System.Drawing.Point(134, 25);
            this.lblVersao.Name = "lblVersao";
            this.lblVersao.Size = new System.Drawing.Size(50, 13);
            this.lblVersao.TabIndex = 3;
            this.lblVersao.Text = "lblVersao";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Versão Atual MIT Player:";
            // 
            // progressBar
            // 
            this.progressBar.ForeColor = System.Drawing.Color.White;
            this.progressBar.Location = new System.Drawing.Point(16, 141);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(373, 18);
            this.progressBar.TabIndex = 4;
            this.progressBar.Value = 50;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(155, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Selecione o arquivo de update:";
            // 
            // lblStatusImportacao
            // 
            this.lblStatusImportacao.AutoSize = true;
            this.lblStatusImportacao.Location = new System.Drawing.Point(13, 125);
            this.lblStatusImportacao.Name = "lblStatusImportacao";
            this.lblStatusImportacao.Size = new System.Drawing.Size(100, 13);
            this.lblStatusImportacao.TabIndex = 6;
            this.lblStatusImportacao.Text = "lblStatusImportacao";
            this.lblStatusImportacao.UseWaitCursor = true;
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Image = global::MIT_MAN.Properties.Resources.Sair;
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancelar.Location = new System.Drawing.Point(455, 136);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 23);
            this.btnCancelar.TabIndex = 9;
            this.btnCancelar.Text = "Sair";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnImportar
            // 
            this.btnImportar.Enabled = false;
            this.btnImportar.Image = global::MIT_MAN.Properties.Resources.icobtAssociar;
            this.btnImportar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImportar.Location = new System.Drawing.Point(455, 13);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(75, 23);
            this.btnImportar.TabIndex = 8;
            this.btnImportar.Text = "Importar";
            this.btnImportar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Image = global::MIT_MAN.Properties.Resources.lupa;
            this.btnPesquisar.Location = new System.Drawing.Point(396, 90);
            this.btnPesquisar.Name = "btnPesquisar";
            this.btnPesquisar.Size = new System.Drawing.Size(30, 24);
            this.btnPesquisar.TabIndex = 7;
            this.btnPesquisar.UseVisualStyleBackColor = true;
            this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
            // 
            // lblVersaoW
            // 
            this.lblVersaoW.AutoSize = true;
            this.lblVersaoW.Location = new System.Drawing.Point(353, 25);
            this.lblVersaoW.Name = "lblVersaoW";
            this.lblVersaoW.Size = new System.Drawing.Size(61, 13);
            this.lblVersaoW.TabIndex = 11;
            this.lblVersaoW.Text = "lblVersaoW";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(218, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(138, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Versão Atual MIT Player W:";
            // 
            // lblVersaoCE
            // 
            this.lblVersaoCE.AutoSize = true;
            this.lblVersaoCE.Location = new System.Drawing.Point(153, 48);
            this.lblVersaoCE.Name = "lblVersaoCE";
            this.lblVersaoCE.Size = new System.Drawing.Size(64, 13);
            this.lblVersaoCE.TabIndex = 13;
            this.lblVersaoCE.Text = "lblVersaoCE";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(142, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Versão Atual MIT Cast Easy:";
            // 
            // lblVersaoCP
            // 
            this.lblVersaoCP.AutoSize = true;
            this.lblVersaoCP.Location = new System.Drawing.Point(358, 48);
            this.lblVersaoCP.Name = "lblVersaoCP";
            this.lblVersaoCP.Size = new System.Drawing.Size(64, 13);
            this.lblVersaoCP.TabIndex = 15;
            this.lblVersaoCP.Text = "lblVersaoCP";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(218, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(135, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "Versão Atual MIT Cast Pro:";
            // 
            // frImportarUpdatePlayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 171);
            this.ControlBox = false;
            this.Controls.Add(this.lblVersaoCP);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblVersaoCE);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblVersaoW);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.btnPesquisar);
            this.Controls.Add(this.lblStatusImportacao);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblVersao);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtArquivo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frImportarUpdatePlayer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update MIT-Player";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtArquivo;
        private System.Windows.Forms.Label lblVersao;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblStatusImportacao;
        private System.Windows.Forms.Button btnPesquisar;
        private System.Windows.Forms.Button btnImportar;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Label lblVersaoW;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblVersaoCE;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblVersaoCP;
        private System.Windows.Forms.Label label6;
    }
}
