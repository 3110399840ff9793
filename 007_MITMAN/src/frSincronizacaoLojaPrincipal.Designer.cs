namespace MIT_MAN
{
    partial class frSincronizacaoLojaPrincipal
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pBotoes = new System.Windows.Forms.Panel();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnAtualizar = new System.Windows.Forms.Button();
            this.lblLojaPrincipal = new System.Windows.Forms.Label();
            this.txtLojaPrincipal = new System.Windows.Forms.TextBox();
            this.lblLojasPrincipal = new System.Windows.Forms.Label();
            this.cbLojasPrincipal = new System.Windows.Forms.CheckedListBox();
            this.chkMarcarTodos = new System.Windows.Forms.CheckBox();
            this.chkDesmarcarTodos = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.configuracao = new Alnolor.MIT.Comuns.CfgEspelhoLoja();
            this.pBotoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBotoes
            // 
            this.pBotoes.Controls.Add(this.btnSair);
            this.pBotoes.Controls.Add(this.btnAtualizar);
            this.pBotoes.Dock = System.Windows.Forms.DockStyle.Right;
            this.pBotoes.Location = new System.Drawing.Point(548, 0);
            this.pBotoes.Margin = new System.Windows.Forms.Padding(4);
            this.pBotoes.Name = "pBotoes";
            this.pBotoes.Size = new System.Drawing.Size(128, 372);
            this.pBotoes.TabIndex = 1;
            // 
            // btnSair
            // 
            this.btnSair.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnSair.Image = global::MIT_MAN.Properties.Resources.Sair;
            this.btnSair.Location = new System.Drawing.Point(15, 321);
            this.btnSair.Margin = new System.Windows.Forms.Padding(4);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(100, 31);
            this.btnSair.TabIndex = 1;
            this.btnSair.Tag = "0026";
            this.btnSair.Text = "Sair";
            this.btnSair.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnAtualizar
            // 
            this.btnAtualizar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnAtualizar.Image = global::MIT_MAN.Properties.Resources.Salvar;
            this.btnAtualizar.Location = new System.Drawing.Point(15, 15);
            this.btnAtualizar.Margin = new System.Windows.Forms.Padding(4);
            this.btnAtualizar.Name = "btnAtualizar";
            this.btnAtualizar.Size = new System.Drawing.Size(100, 31);
            this.btnAtualizar.TabIndex = 0;
            this.btnAtualizar.Tag = "0026";
            this.btnAtualizar.Text = "Atualizar";
            this.btnAtualizar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAtualizar.UseVisualStyleBackColor = false;
            this.btnAtualizar.Click += new System.EventHandler(this.btnAtualizar_Click);
            // 
            // lblLojaPrincipal
            // 
            this.lblLojaPrincipal.AutoSize = true;
            this.lblLojaPrincipal.Location = new System.Drawing.Point(24, 33);
            this.lblLojaPrincipal.Name = "lblLojaPrincipal";
            this.lblLojaPrincipal.Size = new System.Drawing.Size(87, 16);
            this.lblLojaPrincipal.TabIndex = 2;
            this.lblLojaPrincipal.Text = "Loja principal";
            // 
            // txtLojaPrincipal
            // 
            this.txtLojaPrincipal.Enabled = false;
            this.txtLojaPrincipal.Location = new System.Drawing.Point(117, 30);
            this.txtLojaPrincipal.Name = "txtLojaPrincipal";
            this.txtLojaPrincipal.Size = new System.Drawing.Size(168, 22);
            this.txtLojaPrincipal.TabIndex = 3;
            // 
            // lblLojasPrincipal
            // 
            this.lblLojasPrincipal.AutoSize = true;
            this.lblLojasPrincipal.Location = new System.Drawing.Point(24, 69);
            this.lblLojasPrincipal.Name = "lblLojasPrincipal";
            this.lblLojasPrincipal.Size = new System.Drawing.Size(114, 16);
            this.lblLojasPrincipal.TabIndex = 4;
            this.lblLojasPrincipal.Text = "Lojas do Principal";
            // 
            // cbLojasPrincipal
            // 
            this.cbLojasPrincipal.FormattingEnabled = true;
            this.cbLojasPrincipal.Location = new System.Drawing.Point(27, 100);
            this.cbLojasPrincipal.Name = "cbLojasPrincipal";
            this.cbLojasPrincipal.Size = new System.Drawing.Size(493, 191);
            this.cbLojasPrincipal.TabIndex = 5;
            // 
            // chkMarcarTodos
            // 
            this.chkMarcarTodos.AutoSize = true;
            this.chkMarcarTodos.Location = new System.Drawing.Point(29, 332);
            this.chkMarcarTodos.Name = "chkMarcarTodos";
            this.chkMarcarTodos.Size = new System.Drawing.Size(108, 20);
            this.chkMarcarTodos.TabIndex = 6;
            this.chkMarcarTodos.Text = "Marcar todos";
            this.chkMarcarTodos.UseVisualStyleBackColor = true;
            this.chkMarcarTodos.CheckedChanged += new System.EventHandler(this.ChkMarcarTodos_CheckedChanged);
            // 
            // chkDesmarcarTodos
            // 
            this.chkDesmarcarTodos.AutoSize = true;
            this.chkDesmarcarTodos.Location = new System.Drawing.Point(179, 332);
            this.chkDesmarcarTodos.Name = "chkDesmarcarTodos";
            this.chkDesmarcarTodos.Size = new System.Drawing.Size(136, 20);
            this.chkDesmarcarTodos.TabIndex = 7;
            this.chkDesmarcarTodos.Text = "DesmarcarTodos";
            this.chkDesmarcarTodos.UseVisualStyleBackColor = true;
            this.chkDesmarcarTodos.CheckedChanged += new System.EventHandler(this.ChkDesmarcarTodos_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 306);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(220, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "Listando apenas lojas configuradas";
            // 
            // configuracao
            // 
            this.configuracao.CamposCadastro = "*";
            this.configuracao.CamposListaRegistro = "*";
            this.configuracao.Chave = "CEL_SEQUENCIAL";
            this.configuracao.Codigo = null;
            this.configuracao.Conexao = null;
            this.configuracao.ControleTransacionalViaSQLTransaction = true;
            this.configuracao.Filtro = null;
            this.configuracao.GroupBy = null;
            this.configuracao.IndiceAtual = "";
            this.configuracao.Join = null;
            this.configuracao.MensagemErroCadastro = null;
            this.configuracao.NomeCampoSequencial = null;
            this.configuracao.NovoRegistro = false;
            this.configuracao.Ordem = "CEL_SEQUENCIAL";
            this.configuracao.RealizaAuditoria = false;
            this.configuracao.StringConexao = null;
            this.configuracao.Tabela = "tbCfgEspelhoLoja";
            this.configuracao.TrabalharDesconectado = true;
            this.configuracao.UltimaExcecao = null;
            this.configuracao.UtilizaSP = false;
            this.configuracao.ValorCampoSequencial = 0;
            // 
            // frSincronizacaoLojaPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.ClientSize = new System.Drawing.Size(676, 372);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkDesmarcarTodos);
            this.Controls.Add(this.chkMarcarTodos);
            this.Controls.Add(this.cbLojasPrincipal);
            this.Controls.Add(this.lblLojasPrincipal);
            this.Controls.Add(this.txtLojaPrincipal);
            this.Controls.Add(this.lblLojaPrincipal);
            this.Controls.Add(this.pBotoes);
            this.Name = "frSincronizacaoLojaPrincipal";
            this.Text = "Espelhamento do cadastro entre as lojas do MIT 7";
            this.Load += new System.EventHandler(this.frConfiguracao_Load);
            this.pBotoes.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Panel pBotoes;
        public System.Windows.Forms.Button btnSair;
        public System.Windows.Forms.Button btnAtualizar;
        private System.Windows.Forms.Label lblLojaPrincipal;
        private System.Windows.Forms.TextBox txtLojaPrincipal;
        private System.Windows.Forms.Label lblLojasPrincipal;
        private System.Windows.Forms.CheckedListBox cbLojasPrincipal;
        private System.Windows.Forms.CheckBox chkMarcarTodos;
        private System.Windows.Forms.CheckBox chkDesmarcarTodos;
        private System.Windows.Forms.Label label1;
    }
}
