namespace MIT_MAN
{
    partial class frCadMidias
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
            this.components = new System.ComponentModel.Container();
            Alnolor.MIT.Comuns.VO.MidiaVO midiaVO1 = new Alnolor.MIT.Comuns.VO.MidiaVO();
            Alnolor.MIT.Comuns.VO.ArquivoMidiaVO arquivoMidiaVO1 = new Alnolor.MIT.Comuns.VO.ArquivoMidiaVO();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frCadMidias));
            this.label1 = new System.Windows.Forms.Label();
            this.txtCodigoMidia = new System.Windows.Forms.TextBox();
            this.txtDataAlteracaoMidia = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDescricaoMidia = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbTipoMidia = new System.Windows.Forms.ComboBox();
            this.midia = new Alnolor.MIT.Comuns.Midia();
            this.btLocaliza = new System.Windows.Forms.Button();
            this.btAssociarMusicas = new System.Windows.Forms.Button();
            this.btnAjuda = new System.Windows.Forms.Button();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.videoPreview = new LibVLCSharp.WinForms.VideoView();
            this.flLayoutBotoes = new System.Windows.Forms.FlowLayoutPanel();
            this.txtURL = new System.Windows.Forms.TextBox();
            this.lblPreview = new System.Windows.Forms.Label();
            this.pnlPreview = new System.Windows.Forms.Panel();
            this.lblResolucao = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblDimensoes = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.arquivoMidia1 = new Alnolor.MIT.Comuns.ArquivoMidia();
            this.lbURL = new System.Windows.Forms.Label();
            this.btnImportar = new System.Windows.Forms.Button();
            this.BtnExportar = new System.Windows.Forms.Button();
            this.pPrincipal.SuspendLayout();
            this.pPesquisa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.videoPreview)).BeginInit();
            this.flLayoutBotoes.SuspendLayout();
            this.pnlPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // navegacao
            // 
            this.navegacao.Cadastro = this.midia;
            this.navegacao.EditControlado = this.txtCodigoMidia;
            this.navegacao.Location = new System.Drawing.Point(398, 50);
            this.navegacao.Size = new System.Drawing.Size(85, 326);
            this.navegacao.TabIndex = 1;
            this.navegacao.OnBotaoSairPressionado += new System.EventHandler<Alnolor.Componentes.Eventos.EventoPadrao>(this.navegacao_OnBotaoSairPressionado);
            this.navegacao.OnBotaoExcluirPressionado += new System.EventHandler(this.navegacao_OnBotaoExcluirPressionado);
            this.navegacao.AntesDeSalvar += new System.EventHandler(this.navegacao_AntesDeSalvar);
            this.navegacao.AposIncluir += new System.EventHandler(this.navegacao_AposIncluir);
            this.navegacao.AposIgnorar += new System.EventHandler(this.navegacao_AposIgnorar);
            this.navegacao.AposExcluir += new System.EventHandler(this.navegacao_AposExcluir);
            this.navegacao.AposSalvar += new System.EventHandler(this.navegacao_AposSalvar);
            // 
            // pPrincipal
            // 
            this.pPrincipal.Controls.Add(this.lbURL);
            this.pPrincipal.Controls.Add(this.flLayoutBotoes);
            this.pPrincipal.Controls.Add(this.pnlPreview);
            this.pPrincipal.Controls.Add(this.cbTipoMidia);
            this.pPrincipal.Controls.Add(this.label4);
            this.pPrincipal.Controls.Add(this.txtDescricaoMidia);
            this.pPrincipal.Controls.Add(this.label3);
            this.pPrincipal.Controls.Add(this.txtDataAlteracaoMidia);
            this.pPrincipal.Controls.Add(this.label2);
            this.pPrincipal.Controls.Add(this.txtCodigoMidia);
            this.pPrincipal.Controls.Add(this.label1);
            this.pPrincipal.Size = new System.Drawing.Size(398, 326);
            // 
            // pPesquisa
            // 
            this.pPesquisa.Size = new System.Drawing.Size(483, 50);
            this.pPesquisa.TabIndex = 2;
            // 
            // btnProcurar
            // 
            this.btnProcurar.Click += new System.EventHandler(this.btnProcurar_Click);
            // 
            // txtPesquisa
            // 
            this.txtPesquisa.MaxLength = 6;
            // 
            // btnBusca
            // 
            this.btnBusca.Location = new System.Drawing.Point(404, 13);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Código";
            // 
            // txtCodigoMidia
            // 
            this.txtCodigoMidia.Enabled = false;
            this.txtCodigoMidia.Location = new System.Drawing.Point(9, 24);
            this.txtCodigoMidia.MaxLength = 6;
            this.txtCodigoMidia.Name = "txtCodigoMidia";
            this.txtCodigoMidia.Size = new System.Drawing.Size(130, 20);
            this.txtCodigoMidia.TabIndex = 1;
            this.txtCodigoMidia.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodigoMidia_Validating);
            this.txtCodigoMidia.Validated += new System.EventHandler(this.txtCodigoMidia_Validated);
            // 
            // txtDataAlteracaoMidia
            // 
            this.txtDataAlteracaoMidia.Enabled = false;
            this.txtDataAlteracaoMidia.Location = new System.Drawing.Point(264, 24);
            this.txtDataAlteracaoMidia.Name = "txtDataAlteracaoMidia";
            this.txtDataAlteracaoMidia.Size = new System.Drawing.Size(127, 20);
            this.txtDataAlteracaoMidia.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(261, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Data de alteração";
            // 
            // txtDescricaoMidia
            // 
            this.txtDescricaoMidia.Location = new System.Drawing.Point(9, 64);
            this.txtDescricaoMidia.MaxLength = 1024;
            this.txtDescricaoMidia.Name = "txtDescricaoMidia";
            this.txtDescricaoMidia.Size = new System.Drawing.Size(305, 20);
            this.txtDescricaoMidia.TabIndex = 5;
            this.txtDescricaoMidia.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ModificacaoKeyDown);
            this.txtDescricaoMidia.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ModificacaoKey);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Descrição";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Tipo";
            // 
            // cbTipoMidia
            // 
            this.cbTipoMidia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTipoMidia.Enabled = false;
            this.cbTipoMidia.FormattingEnabled = true;
            this.cbTipoMidia.Items.AddRange(new object[] {
            "Imagem",
            "Video",
            "Música",
            "Lista de Música",
            "Imagem URL",
            "Vídeo URL"});
            this.cbTipoMidia.Location = new System.Drawing.Point(9, 105);
            this.cbTipoMidia.Name = "cbTipoMidia";
            this.cbTipoMidia.Size = new System.Drawing.Size(130, 21);
            this.cbTipoMidia.TabIndex = 7;
            this.cbTipoMidia.SelectedIndexChanged += new System.EventHandler(this.cbTipoMidia_SelectedIndexChanged);
            this.cbTipoMidia.Click += new System.EventHandler(this.ModificacaoClick);
            this.cbTipoMidia.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ModificacaoKey);
            // 
            // midia
            // 
            this.midia.CaminhoDeOrigemArquivoMidia = null;
            this.midia.CamposCadastro = "*";
            this.midia.CamposListaRegistro = "*";
            this.midia.Chave = "MID_CODIGO";
            this.midia.Codigo = null;
            this.midia.Conexao = null;
            this.midia.ControleTransacionalViaSQLTransaction = true;
            midiaVO1.Altura = null;
            midiaVO1.ArquivoParaMitMobile = null;
            midiaVO1.Data = new System.DateTime(((long)(0)));
            midiaVO1.Descricao = null;
            midiaVO1.Duracao = 0;
            midiaVO1.IdArquivo = 0;
            midiaVO1.Largura = null;
            midiaVO1.Local = null;
            midiaVO1.Ordem = 0;
            midiaVO1.Sequencial = 0;
            midiaVO1.Tipo = Alnolor.MIT.MobileLib.Enumerates.TipoMidia.Imagem;
            this.midia.Entidade = midiaVO1;
            this.midia.Filtro = null;
            this.midia.GroupBy = null;
            this.midia.IndiceAtual = "";
            this.midia.Join = null;
            this.midia.ListaDeMusica = null;
            this.midia.MensagemErroCadastro = null;
            this.midia.NomeCampoSequencial = null;
            this.midia.NovoRegistro = false;
            this.midia.Ordem = "MID_CODIGO";
            this.midia.RealizaAuditoria = false;
            this.midia.StringConexao = null;
            this.midia.Tabela = "tbMidia";
            this.midia.TrabalharDesconectado = true;
            this.midia.UltimaExcecao = null;
            this.midia.UtilizaSP = false;
            this.midia.ValorCampoSequencial = 0;
            this.midia.OnCadastroVazio += new System.EventHandler(this.midia_OnCadastroVazio);
            this.midia.OnDadoAtualizado += new System.EventHandler(this.midia_OnDadoAtualizado);
            this.midia.OnErroConexao += new System.EventHandler(this.midia_OnErroConexao);
            // 
            // btLocaliza
            // 
            this.btLocaliza.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btLocaliza.Location = new System.Drawing.Point(3, 34);
            this.btLocaliza.Name = "btLocaliza";
            this.btLocaliza.Size = new System.Drawing.Size(165, 25);
            this.btLocaliza.TabIndex = 10;
            this.btLocaliza.Text = "Selecionar Arquivo";
            this.btLocaliza.UseVisualStyleBackColor = true;
            this.btLocaliza.Visible = false;
            this.btLocaliza.Click += new System.EventHandler(this.btLocaliza_Click);
            this.btLocaliza.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ModificacaoKey);
            // 
            // btAssociarMusicas
            // 
            this.btAssociarMusicas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btAssociarMusicas.Image = global::MIT_MAN.Properties.Resources.whiteboard_write_16;
            this.btAssociarMusicas.Location = new System.Drawing.Point(3, 3);
            this.btAssociarMusicas.Name = "btAssociarMusicas";
            this.btAssociarMusicas.Size = new System.Drawing.Size(165, 25);
            this.btAssociarMusicas.TabIndex = 0;
            this.btAssociarMusicas.Text = "Associar Músicas a Lista...";
            this.btAssociarMusicas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btAssociarMusicas.UseVisualStyleBackColor = true;
            this.btAssociarMusicas.Visible = false;
            this.btAssociarMusicas.Click += new System.EventHandler(this.btAssociarMusicas_Click);
            // 
            // btnAjuda
            // 
            this.btnAjuda.Image = global::MIT_MAN.Properties.Resources.Ajuda;
            this.btnAjuda.Location = new System.Drawing.Point(405, 236);
            this.btnAjuda.Name = "btnAjuda";
            this.btnAjuda.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnAjuda.Size = new System.Drawing.Size(75, 25);
            this.btnAjuda.TabIndex = 4;
            this.btnAjuda.Text = "Ajuda";
            this.btnAjuda.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAjuda.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAjuda.UseVisualStyleBackColor = true;
            this.btnAjuda.Click += new System.EventHandler(this.btnAjuda_Click);
            // 
            // picPreview
            // 
            this.picPreview.BackColor = System.Drawing.Color.White;
            this.picPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPreview.Cursor = System.Windows.Forms.Cursors.Default;
            this.picPreview.Location = new System.Drawing.Point(109, 3);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(276, 124);
            this.picPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPreview.TabIndex = 17;
            this.picPreview.TabStop = false;
            // 
            // videoPreview
            // 
            this.videoPreview.BackColor = System.Drawing.Color.White;
            this.videoPreview.Cursor = System.Windows.Forms.Cursors.Default;
            this.videoPreview.Location = new System.Drawing.Point(109, 3);
            this.videoPreview.MediaPlayer = null;
            this.videoPreview.Name = "videoPreview";
            this.videoPreview.Size = new System.Drawing.Size(276, 124);
            this.videoPreview.TabIndex = 17;
            this.videoPreview.TabStop = false;
            // 
            // flLayoutBotoes
            // 
            this.flLayoutBotoes.AutoSize = true;
            this.flLayoutBotoes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flLayoutBotoes.Controls.Add(this.btAssociarMusicas);
            this.flLayoutBotoes.Controls.Add(this.btLocaliza);
            this.flLayoutBotoes.Controls.Add(this.txtURL);
            this.flLayoutBotoes.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flLayoutBotoes.Location = new System.Drawing.Point(146, 101);
            this.flLayoutBotoes.Name = "flLayoutBotoes";
            this.flLayoutBotoes.Size = new System.Drawing.Size(171, 88);
            this.flLayoutBotoes.TabIndex = 18;
            // 
            // txtURL
            // 
            this.txtURL.Location = new System.Drawing.Point(3, 65);
            this.txtURL.Name = "txtURL";
            this.txtURL.Size = new System.Drawing.Size(165, 20);
            this.txtURL.TabIndex = 11;
            this.txtURL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ModificacaoKeyDown);
            this.txtURL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ModificacaoKey);
            this.txtURL.Leave += new System.EventHandler(this.txtURL_Leave);
            // 
            // lblPreview
            // 
            this.lblPreview.AutoSize = true;
            this.lblPreview.Location = new System.Drawing.Point(3, 6);
            this.lblPreview.Name = "lblPreview";
            this.lblPreview.Size = new System.Drawing.Size(100, 13);
            this.lblPreview.TabIndex = 19;
            this.lblPreview.Text = "Preview da Imagem";
            // 
            // pnlPreview
            // 
            this.pnlPreview.Controls.Add(this.picPreview);
            this.pnlPreview.Controls.Add(this.videoPreview);
            this.pnlPreview.Controls.Add(this.lblResolucao);
            this.pnlPreview.Controls.Add(this.label7);
            this.pnlPreview.Controls.Add(this.lblDimensoes);
            this.pnlPreview.Controls.Add(this.label5);
            this.pnlPreview.Controls.Add(this.lblPreview);
            this.pnlPreview.Location = new System.Drawing.Point(3, 158);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new System.Drawing.Size(388, 129);
            this.pnlPreview.TabIndex = 20;
            // 
            // lblResolucao
            // 
            this.lblResolucao.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblResolucao.Location = new System.Drawing.Point(3, 112);
            this.lblResolucao.Name = "lblResolucao";
            this.lblResolucao.Size = new System.Drawing.Size(93, 15);
            this.lblResolucao.TabIndex = 23;
            this.lblResolucao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 97);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 15);
            this.label7.TabIndex = 22;
            this.label7.Text = "Resolução:";
            // 
            // lblDimensoes
            // 
            this.lblDimensoes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDimensoes.Location = new System.Drawing.Point(3, 82);
            this.lblDimensoes.Name = "lblDimensoes";
            this.lblDimensoes.Size = new System.Drawing.Size(93, 15);
            this.lblDimensoes.TabIndex = 21;
            this.lblDimensoes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 15);
            this.label5.TabIndex = 20;
            this.label5.Text = "Dimensões:";
            // 
            // arquivoMidia1
            // 
            this.arquivoMidia1.CamposCadastro = "*";
            this.arquivoMidia1.CamposListaRegistro = "*";
            this.arquivoMidia1.Chave = "ARQ_SEQUENCIAL";
            this.arquivoMidia1.Codigo = null;
            this.arquivoMidia1.Conexao = null;
            this.arquivoMidia1.ControleTransacionalViaSQLTransaction = true;
            arquivoMidiaVO1.Arquivo = null;
            arquivoMidiaVO1.Data = new System.DateTime(((long)(0)));
            arquivoMidiaVO1.NomeDoArquivo = null;
            arquivoMidiaVO1.Sequencial = 0;
            this.arquivoMidia1.Entidade = arquivoMidiaVO1;
            this.arquivoMidia1.Filtro = null;
            this.arquivoMidia1.GroupBy = null;
            this.arquivoMidia1.IndiceAtual = "";
            this.arquivoMidia1.Join = null;
            this.arquivoMidia1.MensagemErroCadastro = null;
            this.arquivoMidia1.NomeCampoSequencial = null;
            this.arquivoMidia1.NovoRegistro = false;
            this.arquivoMidia1.Ordem = "ARQ_SEQUENCIAL";
            this.arquivoMidia1.RealizaAuditoria = false;
            this.arquivoMidia1.StringConexao = null;
            this.arquivoMidia1.Tabela = "tbArquivoMidia";
            this.arquivoMidia1.TrabalharDesconectado = true;
            this.arquivoMidia1.UltimaExcecao = null;
            this.arquivoMidia1.UtilizaSP = false;
            this.arquivoMidia1.ValorCampoSequencial = 0;
            // 
            // lbURL
            // 
            this.lbURL.AutoSize = true;
            this.lbURL.Location = new System.Drawing.Point(146, 89);
            this.lbURL.Name = "lbURL";
            this.lbURL.Size = new System.Drawing.Size(29, 13);
            this.lbURL.TabIndex = 21;
            this.lbURL.Text = "URL";
            // 
            // btnImportar
            // 
            this.btnImportar.Image = global::MIT_MAN.Properties.Resources.import;
            this.btnImportar.Location = new System.Drawing.Point(405, 294);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(75, 25);
            this.btnImportar.TabIndex = 9;
            this.btnImportar.Text = "Importar";
            this.btnImportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // BtnExportar
            // 
            this.BtnExportar.Image = global::MIT_MAN.Properties.Resources.export;
            this.BtnExportar.Location = new System.Drawing.Point(405, 265);
            this.BtnExportar.Name = "BtnExportar";
            this.BtnExportar.Size = new System.Drawing.Size(75, 25);
            this.BtnExportar.TabIndex = 8;
            this.BtnExportar.Text = "Exportar";
            this.BtnExportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnExportar.UseVisualStyleBackColor = true;
            this.BtnExportar.Click += new System.EventHandler(this.BtnExportar_Click);
            // 
            // frCadMidias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(483, 398);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.BtnExportar);
            this.Controls.Add(this.btnAjuda);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frCadMidias";
            this.Text = "Cadastro de mídias";
            this.Load += new System.EventHandler(this.frCadMidias_Load);
            this.Controls.SetChildIndex(this.pPesquisa, 0);
            this.Controls.SetChildIndex(this.navegacao, 0);
            this.Controls.SetChildIndex(this.pPrincipal, 0);
            this.Controls.SetChildIndex(this.btnAjuda, 0);
            this.Controls.SetChildIndex(this.BtnExportar, 0);
            this.Controls.SetChildIndex(this.btnImportar, 0);
            this.pPrincipal.ResumeLayout(false);
            this.pPrincipal.PerformLayout();
            this.pPesquisa.ResumeLayout(false);
            this.pPesquisa.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.videoPreview)).EndInit();
            this.flLayoutBotoes.ResumeLayout(false);
            this.flLayoutBotoes.PerformLayout();
            this.pnlPreview.ResumeLayout(false);
            this.pnlPreview.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbTipoMidia;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDescricaoMidia;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDataAlteracaoMidia;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCodigoMidia;
        private System.Windows.Forms.Label label1;
        private Alnolor.MIT.Comuns.Midia midia;
        private System.Windows.Forms.Button btLocaliza;
        private System.Windows.Forms.Button btAssociarMusicas;
        private System.Windows.Forms.Button btnAjuda;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.FlowLayoutPanel flLayoutBotoes;
        private System.Windows.Forms.Label lblPreview;
        private System.Windows.Forms.Panel pnlPreview;
        private System.Windows.Forms.Label lblDimensoes;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblResolucao;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ToolTip toolTip1;
        private LibVLCSharp.WinForms.VideoView videoPreview;
        private Alnolor.MIT.Comuns.ArquivoMidia arquivoMidia1;
        private System.Windows.Forms.TextBox txtURL;
        private System.Windows.Forms.Label lbURL;
        private System.Windows.Forms.Button btnImportar;
        private System.Windows.Forms.Button BtnExportar;
    }
}
