namespace Alnolor.MIT.Comuns.Telas
{
    partial class frCadastroPadrao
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
            this.components = new System.ComponentModel.Container();
            this.navegacao = new Alnolor.Componentes.Navegacao();
            this.pPrincipal = new System.Windows.Forms.Panel();
            this.pPesquisa = new System.Windows.Forms.Panel();
            this.lbPesquisa = new System.Windows.Forms.Label();
            this.txtPesquisa = new System.Windows.Forms.TextBox();
            this.btnProcurar = new System.Windows.Forms.Button();
            this.btnBusca = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.pPesquisa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // navegacao
            // 
            this.navegacao.Formulario = this;
            this.navegacao.Location = new System.Drawing.Point(397, 50);
            this.navegacao.Name = "navegacao";
            this.navegacao.PanelControlado = this.pPrincipal;
            this.navegacao.PanelLocaliza = this.pPesquisa;
            this.navegacao.Size = new System.Drawing.Size(91, 338);
            this.navegacao.TabIndex = 2;
            // 
            // pPrincipal
            // 
            this.pPrincipal.Location = new System.Drawing.Point(0, 50);
            this.pPrincipal.Name = "pPrincipal";
            this.pPrincipal.Size = new System.Drawing.Size(397, 338);
            this.pPrincipal.TabIndex = 1;
            // 
            // pPesquisa
            // 
            this.pPesquisa.Controls.Add(this.lbPesquisa);
            this.pPesquisa.Controls.Add(this.txtPesquisa);
            this.pPesquisa.Controls.Add(this.btnProcurar);
            this.pPesquisa.Controls.Add(this.btnBusca);
            this.pPesquisa.Location = new System.Drawing.Point(0, 0);
            this.pPesquisa.Name = "pPesquisa";
            this.pPesquisa.Size = new System.Drawing.Size(488, 50);
            this.pPesquisa.TabIndex = 0;
            // 
            // lbPesquisa
            // 
            this.lbPesquisa.AutoSize = true;
            this.lbPesquisa.Location = new System.Drawing.Point(12, 18);
            this.lbPesquisa.Name = "lbPesquisa";
            this.lbPesquisa.Size = new System.Drawing.Size(40, 13);
            this.lbPesquisa.TabIndex = 3;
            this.lbPesquisa.Text = "Código";
            // 
            // txtPesquisa
            // 
            this.txtPesquisa.Location = new System.Drawing.Point(58, 15);
            this.txtPesquisa.Name = "txtPesquisa";
            this.txtPesquisa.Size = new System.Drawing.Size(100, 20);
            this.txtPesquisa.TabIndex = 0;
            // 
            // btnProcurar
            // 
            this.btnProcurar.Location = new System.Drawing.Point(164, 13);
            this.btnProcurar.Name = "btnProcurar";
            this.btnProcurar.Size = new System.Drawing.Size(75, 25);
            this.btnProcurar.TabIndex = 1;
            this.btnProcurar.Text = "Procurar";
            this.btnProcurar.UseVisualStyleBackColor = true;
            // 
            // btnBusca
            // 
            this.btnBusca.Location = new System.Drawing.Point(405, 13);
            this.btnBusca.Name = "btnBusca";
            this.btnBusca.Size = new System.Drawing.Size(75, 25);
            this.btnBusca.TabIndex = 2;
            this.btnBusca.Text = "Busca";
            this.btnBusca.UseVisualStyleBackColor = true;
            this.btnBusca.Click += new System.EventHandler(this.btnBusca_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // frCadastroPadrao
            // 
            this.ClientSize = new System.Drawing.Size(488, 388);
            this.Controls.Add(this.pPesquisa);
            this.Controls.Add(this.pPrincipal);
            this.Controls.Add(this.navegacao);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frCadastroPadrao";
            this.pPesquisa.ResumeLayout(false);
            this.pPesquisa.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        protected Alnolor.Componentes.Navegacao navegacao;
        protected System.Windows.Forms.Panel pPrincipal;
        protected System.Windows.Forms.Panel pPesquisa;
        private System.Windows.Forms.Label lbPesquisa;
        protected System.Windows.Forms.TextBox txtPesquisa;
        protected System.Windows.Forms.Button btnProcurar;
        protected System.Windows.Forms.Button btnBusca;
        protected System.Windows.Forms.ErrorProvider errorProvider;
    }
}
