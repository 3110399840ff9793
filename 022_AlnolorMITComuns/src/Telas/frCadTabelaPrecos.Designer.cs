namespace Alnolor.MIT.Comuns
{
    partial class frCadTabelaPrecos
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
            this.lbCodigo = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.lbData = new System.Windows.Forms.Label();
            this.txtData = new System.Windows.Forms.TextBox();
            this.lbDescricao = new System.Windows.Forms.Label();
            this.txtDescricao = new System.Windows.Forms.TextBox();
            this.ckAtivaTitulo = new System.Windows.Forms.CheckBox();
            this.txtTitulo = new System.Windows.Forms.TextBox();
            this.lbNumeroLinhas = new System.Windows.Forms.Label();
            this.edNumeroLinhas = new System.Windows.Forms.NumericUpDown();
            this.ckOcultarCodigo = new System.Windows.Forms.CheckBox();
            this.ckExibePrecoPromocional = new System.Windows.Forms.CheckBox();
            this.tabelaPreco = new Alnolor.MIT.Comuns.TabelaPreco();
            this.pPrincipal.SuspendLayout();
            this.pPesquisa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edNumeroLinhas)).BeginInit();
            this.SuspendLayout();
            // 
            // navegacao
            // 
            this.navegacao.Cadastro = this.tabelaPreco;
            this.navegacao.EditControlado = this.txtCodigo;
            this.navegacao.AntesDeSalvar += new System.EventHandler(this.navegacao_AntesDeSalvar);
            this.navegacao.AposIgnorar += new System.EventHandler(this.navegacao_AposIgnorar);
            this.navegacao.AposSalvar += new System.EventHandler(this.navegacao_AposSalvar);
            // 
            // pPrincipal
            // 
            this.pPrincipal.Controls.Add(this.ckExibePrecoPromocional);
            this.pPrincipal.Controls.Add(this.ckOcultarCodigo);
            this.pPrincipal.Controls.Add(this.edNumeroLinhas);
            this.pPrincipal.Controls.Add(this.lbNumeroLinhas);
            this.pPrincipal.Controls.Add(this.txtTitulo);
            this.pPrincipal.Controls.Add(this.ckAtivaTitulo);
            this.pPrincipal.Controls.Add(this.txtDescricao);
            this.pPrincipal.Controls.Add(this.lbDescricao);
            this.pPrincipal.Controls.Add(this.txtData);
            this.pPrincipal.Controls.Add(this.lbData);
            this.pPrincipal.Controls.Add(this.txtCodigo);
            this.pPrincipal.Controls.Add(this.lbCodigo);
            // 
            // btnProcurar
            // 
            this.btnProcurar.Click += new System.EventHandler(this.btnProcurar_Click);
            // 
            // txtPesquisa
            // 
            this.txtPesquisa.MaxLength = 6;
            // 
            // lbCodigo
            // 
            this.lbCodigo.AutoSize = true;
            this.lbCodigo.Location = new System.Drawing.Point(12, 9);
            this.lbCodigo.Name = "lbCodigo";
            this.lbCodigo.Size = new System.Drawing.Size(40, 13);
            this.lbCodigo.TabIndex = 0;
            this.lbCodigo.Text = "Código";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Location = new System.Drawing.Point(12, 25);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(84, 20);
            this.txtCodigo.TabIndex = 1;
            this.txtCodigo.Enabled = false;
            this.txtCodigo.MaxLength = 6;
            this.txtCodigo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(FuncoesFormularios.txtCodigo_KeyPress);
            this.txtCodigo.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodigo_Validating);
            this.txtCodigo.Validated += new System.EventHandler(this.txtCodigo_Validated);
            // 
            // lbData
            // 
            this.lbData.AutoSize = true;
            this.lbData.Location = new System.Drawing.Point(263, 9);
            this.lbData.Name = "lbData";
            this.lbData.Size = new System.Drawing.Size(92, 13);
            this.lbData.TabIndex = 2;
            this.lbData.Text = "Data de alteração";
            // 
            // txtData
            // 
            this.txtData.Location = new System.Drawing.Point(266, 25);
            this.txtData.Name = "txtData";
            this.txtData.Size = new System.Drawing.Size(126, 20);
            this.txtData.TabIndex = 3;
            this.txtData.Enabled = false;
            // 
            // lbDescricao
            // 
            this.lbDescricao.AutoSize = true;
            this.lbDescricao.Location = new System.Drawing.Point(12, 52);
            this.lbDescricao.Name = "lbDescricao";
            this.lbDescricao.Size = new System.Drawing.Size(55, 13);
            this.lbDescricao.TabIndex = 4;
            this.lbDescricao.Text = "Descrição";
            // 
            // txtDescricao
            // 
            this.txtDescricao.Location = new System.Drawing.Point(12, 68);
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.Size = new System.Drawing.Size(380, 20);
            this.txtDescricao.TabIndex = 5;
            this.txtDescricao.MaxLength = 100;
            this.txtDescricao.TextChanged += new System.EventHandler(this.Campo_Alterado);
            // 
            // ckAtivaTitulo
            // 
            this.ckAtivaTitulo.AutoSize = true;
            this.ckAtivaTitulo.Location = new System.Drawing.Point(12, 100);
            this.ckAtivaTitulo.Name = "ckAtivaTitulo";
            this.ckAtivaTitulo.Size = new System.Drawing.Size(100, 17);
            this.ckAtivaTitulo.TabIndex = 6;
            this.ckAtivaTitulo.Text = "Exibir título";
            this.ckAtivaTitulo.UseVisualStyleBackColor = true;
            this.ckAtivaTitulo.CheckedChanged += new System.EventHandler(this.Campo_Alterado);
            // 
            // txtTitulo
            // 
            this.txtTitulo.Location = new System.Drawing.Point(12, 120);
            this.txtTitulo.Name = "txtTitulo";
            this.txtTitulo.Size = new System.Drawing.Size(380, 20);
            this.txtTitulo.TabIndex = 7;
            this.txtTitulo.MaxLength = 100;
            this.txtTitulo.TextChanged += new System.EventHandler(this.Campo_Alterado);
            // 
            // lbNumeroLinhas
            // 
            this.lbNumeroLinhas.AutoSize = true;
            this.lbNumeroLinhas.Location = new System.Drawing.Point(12, 152);
            this.lbNumeroLinhas.Name = "lbNumeroLinhas";
            this.lbNumeroLinhas.Size = new System.Drawing.Size(120, 13);
            this.lbNumeroLinhas.TabIndex = 8;
            this.lbNumeroLinhas.Text = "Linhas por página";
            // 
            // edNumeroLinhas
            // 
            this.edNumeroLinhas.Location = new System.Drawing.Point(12, 168);
            this.edNumeroLinhas.Name = "edNumeroLinhas";
            this.edNumeroLinhas.Size = new System.Drawing.Size(60, 20);
            this.edNumeroLinhas.TabIndex = 9;
            this.edNumeroLinhas.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.edNumeroLinhas.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.edNumeroLinhas.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.edNumeroLinhas.ValueChanged += new System.EventHandler(this.Campo_Alterado);
            // 
            // ckOcultarCodigo
            // 
            this.ckOcultarCodigo.AutoSize = true;
            this.ckOcultarCodigo.Location = new System.Drawing.Point(12, 200);
            this.ckOcultarCodigo.Name = "ckOcultarCodigo";
            this.ckOcultarCodigo.Size = new System.Drawing.Size(150, 17);
            this.ckOcultarCodigo.TabIndex = 10;
            this.ckOcultarCodigo.Text = "Ocultar código do item";
            this.ckOcultarCodigo.UseVisualStyleBackColor = true;
            this.ckOcultarCodigo.CheckedChanged += new System.EventHandler(this.Campo_Alterado);
            // 
            // ckExibePrecoPromocional
            // 
            this.ckExibePrecoPromocional.AutoSize = true;
            this.ckExibePrecoPromocional.Location = new System.Drawing.Point(12, 223);
            this.ckExibePrecoPromocional.Name = "ckExibePrecoPromocional";
            this.ckExibePrecoPromocional.Size = new System.Drawing.Size(170, 17);
            this.ckExibePrecoPromocional.TabIndex = 11;
            this.ckExibePrecoPromocional.Text = "Exibir preço promocional";
            this.ckExibePrecoPromocional.UseVisualStyleBackColor = true;
            this.ckExibePrecoPromocional.CheckedChanged += new System.EventHandler(this.Campo_Alterado);
            // 
            // tabelaPreco
            // 
            this.tabelaPreco.CamposCadastro = "*";
            this.tabelaPreco.CamposListaRegistro = "*";
            this.tabelaPreco.Chave = "TPR_CODIGO";
            this.tabelaPreco.Ordem = "TPR_CODIGO";
            this.tabelaPreco.Tabela = "tbTabelaPreco";
            this.tabelaPreco.TrabalharDesconectado = true;
            this.tabelaPreco.OnCadastroVazio += new System.EventHandler(this.tabelaPreco_OnCadastroVazio);
            this.tabelaPreco.OnDadoAtualizado += new System.EventHandler(this.tabelaPreco_OnDadoAtualizado);
            this.tabelaPreco.OnErroConexao += new System.EventHandler(this.tabelaPreco_OnErroConexao);
            // 
            // frCadTabelaPrecos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CamposPesquisaAvancada = "TPR_CODIGO [Código], TPR_DESCRICAO [Descrição]";
            this.ClientSize = new System.Drawing.Size(488, 388);
            this.Name = "frCadTabelaPrecos";
            this.Text = "Cadastro de Tabelas de Preço";
            this.pPrincipal.ResumeLayout(false);
            this.pPrincipal.PerformLayout();
            this.pPesquisa.ResumeLayout(false);
            this.pPesquisa.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edNumeroLinhas)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbCodigo;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Label lbData;
        private System.Windows.Forms.TextBox txtData;
        private System.Windows.Forms.Label lbDescricao;
        private System.Windows.Forms.TextBox txtDescricao;
        private System.Windows.Forms.CheckBox ckAtivaTitulo;
        private System.Windows.Forms.TextBox txtTitulo;
        private System.Windows.Forms.Label lbNumeroLinhas;
        private System.Windows.Forms.NumericUpDown edNumeroLinhas;
        private System.Windows.Forms.CheckBox ckOcultarCodigo;
        private System.Windows.Forms.CheckBox ckExibePrecoPromocional;
        private Alnolor.MIT.Comuns.TabelaPreco tabelaPreco;
    }
}
