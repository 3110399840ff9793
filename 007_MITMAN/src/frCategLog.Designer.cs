namespace MIT_MAN
{
    partial class frCategLog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.txtQtdeDias = new System.Windows.Forms.NumericUpDown();
            this.lbCodigo = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.txtDescricao = new System.Windows.Forms.TextBox();
            this.ckExibeNotif = new System.Windows.Forms.CheckBox();
            this.FCategoriaLog = new Alnolor.MIT.Comuns.CategoriaLog();
            this.pPrincipal.SuspendLayout();
            this.pPesquisa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQtdeDias)).BeginInit();
            this.SuspendLayout();
            // 
            // navegacao
            // 
            this.navegacao.Cadastro = this.FCategoriaLog;
            this.navegacao.Location = new System.Drawing.Point(390, 50);
            this.navegacao.Size = new System.Drawing.Size(91, 223);
            this.navegacao.AntesDeSalvar += new System.EventHandler(this.navegacao_AntesDeSalvar);
            // 
            // pPrincipal
            // 
            this.pPrincipal.Controls.Add(this.ckExibeNotif);
            this.pPrincipal.Controls.Add(this.txtDescricao);
            this.pPrincipal.Controls.Add(this.txtCodigo);
            this.pPrincipal.Controls.Add(this.label2);
            this.pPrincipal.Controls.Add(this.txtQtdeDias);
            this.pPrincipal.Controls.Add(this.lbCodigo);
            this.pPrincipal.Controls.Add(this.label1);
            this.pPrincipal.Size = new System.Drawing.Size(390, 223);
            // 
            // pPesquisa
            // 
            this.pPesquisa.Size = new System.Drawing.Size(481, 50);
            // 
            // btnProcurar
            // 
            this.btnProcurar.Click += new System.EventHandler(this.btnProcurar_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(340, 13);
            this.label2.TabIndex = 10107;
            this.label2.Tag = "115475";
            this.label2.Text = "Quantidade de dias que o Log deve ser mantido antes de ser apagado";
            // 
            // txtQtdeDias
            // 
            this.txtQtdeDias.Location = new System.Drawing.Point(15, 121);
            this.txtQtdeDias.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.txtQtdeDias.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtQtdeDias.Name = "txtQtdeDias";
            this.txtQtdeDias.Size = new System.Drawing.Size(76, 20);
            this.txtQtdeDias.TabIndex = 10104;
            this.txtQtdeDias.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtQtdeDias.ValueChanged += new System.EventHandler(this.txtQtdeDias_ValueChanged);
            this.txtQtdeDias.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQtdeDias_KeyPress);
            this.txtQtdeDias.Leave += new System.EventHandler(this.txtQtdeDias_Leave);
            // 
            // lbCodigo
            // 
            this.lbCodigo.AutoSize = true;
            this.lbCodigo.Location = new System.Drawing.Point(12, 15);
            this.lbCodigo.Name = "lbCodigo";
            this.lbCodigo.Size = new System.Drawing.Size(40, 13);
            this.lbCodigo.TabIndex = 10105;
            this.lbCodigo.Tag = "115472";
            this.lbCodigo.Text = "Código";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(85, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 10106;
            this.label1.Tag = "115473";
            this.label1.Text = "Descrição";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Location = new System.Drawing.Point(15, 31);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(50, 20);
            this.txtCodigo.TabIndex = 10108;
            // 
            // txtDescricao
            // 
            this.txtDescricao.Enabled = false;
            this.txtDescricao.Location = new System.Drawing.Point(88, 31);
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.Size = new System.Drawing.Size(278, 20);
            this.txtDescricao.TabIndex = 10109;
            // 
            // ckExibeNotif
            // 
            this.ckExibeNotif.AutoSize = true;
            this.ckExibeNotif.Location = new System.Drawing.Point(15, 74);
            this.ckExibeNotif.Name = "ckExibeNotif";
            this.ckExibeNotif.Size = new System.Drawing.Size(109, 17);
            this.ckExibeNotif.TabIndex = 10110;
            this.ckExibeNotif.Text = "Exibe Notificação";
            this.ckExibeNotif.UseVisualStyleBackColor = true;
            this.ckExibeNotif.CheckedChanged += new System.EventHandler(this.ckExibeNotif_CheckedChanged);
            // 
            // FCategoriaLog
            // 
            this.FCategoriaLog.CamposCadastro = "*";
            this.FCategoriaLog.CamposListaRegistro = "*";
            this.FCategoriaLog.Chave = "CLG_SEQUENCIAL";
            this.FCategoriaLog.Codigo = null;
            this.FCategoriaLog.Conexao = null;
            this.FCategoriaLog.ControleTransacionalViaSQLTransaction = true;
            this.FCategoriaLog.Filtro = null;
            this.FCategoriaLog.IndiceAtual = "";
            this.FCategoriaLog.MensagemErroCadastro = null;
            this.FCategoriaLog.NomeCampoSequencial = null;
            this.FCategoriaLog.NovoRegistro = false;
            this.FCategoriaLog.Ordem = "CLG_SEQUENCIAL";
            this.FCategoriaLog.RealizaAuditoria = false;
            this.FCategoriaLog.StringConexao = null;
            this.FCategoriaLog.Tabela = "tbCategoriaLog";
            this.FCategoriaLog.TrabalharDesconectado = true;
            this.FCategoriaLog.UltimaExcecao = null;
            this.FCategoriaLog.UtilizaSP = false;
            this.FCategoriaLog.ValorCampoSequencial = 0;
            this.FCategoriaLog.OnCadastroVazio += new System.EventHandler(this.FCategoriaLog_OnCadastroVazio);
            this.FCategoriaLog.OnDadoAtualizado += new System.EventHandler(this.FCategoriaLog_OnDadoAtualizado);
            this.FCategoriaLog.OnErroCadastro += new System.EventHandler(this.FCategoriaLog_OnErroCadastro);
            this.FCategoriaLog.OnErroConexao += new System.EventHandler(this.FCategoriaLog_OnErroConexao);
            // 
            // frCategLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CamposPesquisaAvancada = "CLG_SEQUENCIAL [Código], CLG_DESCRICAO [Descrição]";
            this.ClientSize = new System.Drawing.Size(481, 295);
            this.Name = "frCategLog";
            this.Text = "Cadastro de Categorias de LOG";
            this.Load += new System.EventHandler(this.frCategLog_Load);
            this.pPrincipal.ResumeLayout(false);
            this.pPrincipal.PerformLayout();
            this.pPesquisa.ResumeLayout(false);
            this.pPesquisa.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQtdeDias)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown txtQtdeDias;
        private System.Windows.Forms.Label lbCodigo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ckExibeNotif;
        private System.Windows.Forms.TextBox txtDescricao;
        private System.Windows.Forms.TextBox txtCodigo;
        private Alnolor.MIT.Comuns.CategoriaLog FCategoriaLog;
    }
}
