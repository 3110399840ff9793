namespace LMPWizard
{
    partial class frWizardPrincipal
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
            this.pBoasVindas = new System.Windows.Forms.Panel();
            this.lblBoasVindas = new System.Windows.Forms.Label();
            this.lblAmbiente = new System.Windows.Forms.Label();
            this.pAssinaturas = new System.Windows.Forms.Panel();
            this.lblAssinaturas = new System.Windows.Forms.Label();
            this.lvLicencas = new System.Windows.Forms.ListView();
            this.clIdentificacao = new System.Windows.Forms.ColumnHeader();
            this.clProduto = new System.Windows.Forms.ColumnHeader();
            this.btnAdicionar = new System.Windows.Forms.Button();
            this.btnRemover = new System.Windows.Forms.Button();
            this.btnVoltar = new System.Windows.Forms.Button();
            this.btnAvancar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pLogo)).BeginInit();
            this.pBoasVindas.SuspendLayout();
            this.pAssinaturas.SuspendLayout();
            this.SuspendLayout();
            // 
            // pLogo
            // 
            this.pLogo.Image = global::LMPWizard.Properties.Resources.prix;
            this.pLogo.Location = new System.Drawing.Point(12, 12);
            this.pLogo.Name = "pLogo";
            this.pLogo.Size = new System.Drawing.Size(100, 230);
            this.pLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pLogo.TabIndex = 0;
            this.pLogo.TabStop = false;
            // 
            // pBoasVindas
            // 
            this.pBoasVindas.Controls.Add(this.lblBoasVindas);
            this.pBoasVindas.Controls.Add(this.lblAmbiente);
            this.pBoasVindas.Location = new System.Drawing.Point(118, 12);
            this.pBoasVindas.Name = "pBoasVindas";
            this.pBoasVindas.Size = new System.Drawing.Size(420, 230);
            this.pBoasVindas.TabIndex = 1;
            // 
            // lblBoasVindas
            // 
            this.lblBoasVindas.Location = new System.Drawing.Point(3, 10);
            this.lblBoasVindas.Name = "lblBoasVindas";
            this.lblBoasVindas.Size = new System.Drawing.Size(410, 60);
            this.lblBoasVindas.TabIndex = 0;
            this.lblBoasVindas.Tag = "228";
            this.lblBoasVindas.Text = "Bem-vindo! Entre com sua conta Cloud Prix para configurar o servidor de licenças.";
            // 
            // lblAmbiente
            // 
            this.lblAmbiente.AutoSize = true;
            this.lblAmbiente.Location = new System.Drawing.Point(3, 80);
            this.lblAmbiente.Name = "lblAmbiente";
            this.lblAmbiente.Size = new System.Drawing.Size(51, 13);
            this.lblAmbiente.TabIndex = 1;
            this.lblAmbiente.Text = "Ambiente";
            // 
            // pAssinaturas
            // 
            this.pAssinaturas.Controls.Add(this.lblAssinaturas);
            this.pAssinaturas.Controls.Add(this.lvLicencas);
            this.pAssinaturas.Controls.Add(this.btnAdicionar);
            this.pAssinaturas.Controls.Add(this.btnRemover);
            this.pAssinaturas.Location = new System.Drawing.Point(118, 12);
            this.pAssinaturas.Name = "pAssinaturas";
            this.pAssinaturas.Size = new System.Drawing.Size(420, 230);
            this.pAssinaturas.TabIndex = 2;
            // 
            // lblAssinaturas
            // 
            this.lblAssinaturas.AutoSize = true;
            this.lblAssinaturas.Location = new System.Drawing.Point(3, 10);
            this.lblAssinaturas.Name = "lblAssinaturas";
            this.lblAssinaturas.Size = new System.Drawing.Size(200, 13);
            this.lblAssinaturas.TabIndex = 0;
            this.lblAssinaturas.Tag = "232";
            this.lblAssinaturas.Text = "Assinaturas configuradas neste servidor";
            // 
            // lvLicencas
            // 
            this.lvLicencas.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.clIdentificacao, this.clProduto });
            this.lvLicencas.FullRowSelect = true;
            this.lvLicencas.HideSelection = false;
            this.lvLicencas.Location = new System.Drawing.Point(3, 30);
            this.lvLicencas.MultiSelect = false;
            this.lvLicencas.Name = "lvLicencas";
            this.lvLicencas.Size = new System.Drawing.Size(320, 190);
            this.lvLicencas.TabIndex = 1;
            this.lvLicencas.UseCompatibleStateImageBehavior = false;
            this.lvLicencas.View = System.Windows.Forms.View.Details;
            // 
            // clIdentificacao
            // 
            this.clIdentificacao.Tag = "19";
            this.clIdentificacao.Text = "Identificação";
            this.clIdentificacao.Width = 200;
            // 
            // clProduto
            // 
            this.clProduto.Tag = "43";
            this.clProduto.Text = "Produto";
            this.clProduto.Width = 100;
            // 
            // btnAdicionar
            // 
            this.btnAdicionar.Image = global::LMPWizard.Properties.Resources.listPlus;
            this.btnAdicionar.Location = new System.Drawing.Point(329, 30);
            this.btnAdicionar.Name = "btnAdicionar";
            this.btnAdicionar.Size = new System.Drawing.Size(88, 25);
            this.btnAdicionar.TabIndex = 2;
            this.btnAdicionar.Tag = "24";
            this.btnAdicionar.Text = "Adicionar";
            this.btnAdicionar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAdicionar.UseVisualStyleBackColor = true;
            this.btnAdicionar.Click += new System.EventHandler(this.btnAdicionar_Click);
            // 
            // btnRemover
            // 
            this.btnRemover.Image = global::LMPWizard.Properties.Resources._352442_circle_remove_icon;
            this.btnRemover.Location = new System.Drawing.Point(329, 61);
            this.btnRemover.Name = "btnRemover";
            this.btnRemover.Size = new System.Drawing.Size(88, 25);
            this.btnRemover.TabIndex = 3;
            this.btnRemover.Tag = "218";
            this.btnRemover.Text = "Remover";
            this.btnRemover.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemover.UseVisualStyleBackColor = true;
            this.btnRemover.Click += new System.EventHandler(this.btnRemover_Click);
            // 
            // btnVoltar
            // 
            this.btnVoltar.Image = global::LMPWizard.Properties.Resources.back_16;
            this.btnVoltar.Location = new System.Drawing.Point(290, 252);
            this.btnVoltar.Name = "btnVoltar";
            this.btnVoltar.Size = new System.Drawing.Size(80, 25);
            this.btnVoltar.TabIndex = 3;
            this.btnVoltar.Tag = "229";
            this.btnVoltar.Text = "Voltar";
            this.btnVoltar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnVoltar.UseVisualStyleBackColor = true;
            this.btnVoltar.Click += new System.EventHandler(this.btnVoltar_Click);
            // 
            // btnAvancar
            // 
            this.btnAvancar.Image = global::LMPWizard.Properties.Resources.next_16;
            this.btnAvancar.Location = new System.Drawing.Point(376, 252);
            this.btnAvancar.Name = "btnAvancar";
            this.btnAvancar.Size = new System.Drawing.Size(80, 25);
            this.btnAvancar.TabIndex = 4;
            this.btnAvancar.Text = "Avançar";
            this.btnAvancar.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnAvancar.UseVisualStyleBackColor = true;
            this.btnAvancar.Click += new System.EventHandler(this.btnAvancar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Image = global::LMPWizard.Properties.Resources.cancel_16;
            this.btnCancelar.Location = new System.Drawing.Point(462, 252);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(80, 25);
            this.btnCancelar.TabIndex = 5;
            this.btnCancelar.Tag = "35";
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // frWizardPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(554, 289);
            this.Controls.Add(this.pLogo);
            this.Controls.Add(this.pBoasVindas);
            this.Controls.Add(this.pAssinaturas);
            this.Controls.Add(this.btnVoltar);
            this.Controls.Add(this.btnAvancar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frWizardPrincipal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "227";
            this.Text = "Assistente de configuração do LMP";
            ((System.ComponentModel.ISupportInitialize)(this.pLogo)).EndInit();
            this.pBoasVindas.ResumeLayout(false);
            this.pBoasVindas.PerformLayout();
            this.pAssinaturas.ResumeLayout(false);
            this.pAssinaturas.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pLogo;
        private System.Windows.Forms.Panel pBoasVindas;
        private System.Windows.Forms.Label lblBoasVindas;
        private System.Windows.Forms.Label lblAmbiente;
        private System.Windows.Forms.Panel pAssinaturas;
        private System.Windows.Forms.Label lblAssinaturas;
        private System.Windows.Forms.ListView lvLicencas;
        private System.Windows.Forms.ColumnHeader clIdentificacao;
        private System.Windows.Forms.ColumnHeader clProduto;
        private System.Windows.Forms.Button btnAdicionar;
        private System.Windows.Forms.Button btnRemover;
        private System.Windows.Forms.Button btnVoltar;
        private System.Windows.Forms.Button btnAvancar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
