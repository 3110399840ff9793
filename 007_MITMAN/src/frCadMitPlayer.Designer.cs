namespace MIT_MAN
{
    partial class frCadMitPlayer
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
            Alnolor.MIT.Comuns.VO.MitVO mitVO1 = new Alnolor.MIT.Comuns.VO.MitVO();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frCadMitPlayer));
            this.label1 = new System.Windows.Forms.Label();
            this.txtCodigoMIT = new System.Windows.Forms.TextBox();
            this.txtDataAlteracaoMIT = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDescricaoMIT = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtIPMIT = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.mit = new Alnolor.MIT.Comuns.MIT();
            this.dgProgramacao = new System.Windows.Forms.DataGridView();
            this.clGrade = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.clDataInicio = new Alnolor.MIT.Comuns.CalendarColumn();
            this.clHoraInicio = new Alnolor.MIT.Comuns.TimeColumn();
            this.clPossuiDataTermino = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clDataTermino = new Alnolor.MIT.Comuns.CalendarColumn();
            this.clHoraTermino = new Alnolor.MIT.Comuns.TimeColumn();
            this.Agenda = new System.Windows.Forms.DataGridViewButtonColumn();
            this.DiasSemana = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.btnRemover = new System.Windows.Forms.Button();
            this.btnAdicionar = new System.Windows.Forms.Button();
            this.btnAbaixo = new System.Windows.Forms.Button();
            this.btnAcima = new System.Windows.Forms.Button();
            this.cbDepto = new System.Windows.Forms.ComboBox();
            this.cbReiniciarProgramacaoPosTermino = new System.Windows.Forms.CheckBox();
            this.cbExecutarGradeSomenteUmaVez = new System.Windows.Forms.CheckBox();
            this.grpDepto = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.grpTecladoSenha = new System.Windows.Forms.GroupBox();
            this.edDispositivo = new System.Windows.Forms.NumericUpDown();
            this.lblIdentTeclado = new System.Windows.Forms.Label();
            this.ckNaoUtilizado = new System.Windows.Forms.CheckBox();
            this.grpAssociaBalancas = new System.Windows.Forms.GroupBox();
            this.txtListaBalancas = new System.Windows.Forms.TextBox();
            this.btnSelecionaBalanca = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.imgRotacao = new System.Windows.Forms.PictureBox();
            this.cbRotacao = new System.Windows.Forms.ComboBox();
            this.grpNomeDeptoMit = new System.Windows.Forms.GroupBox();
            this.txtNomeDepto = new System.Windows.Forms.TextBox();
            this.cbExibePopUpSenha = new System.Windows.Forms.CheckBox();
            this.cbPararExecucaoListaDeMusica = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btAssociarMusicas = new System.Windows.Forms.Button();
            this.pPrincipal.SuspendLayout();
            this.pPesquisa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgProgramacao)).BeginInit();
            this.grpDepto.SuspendLayout();
            this.grpTecladoSenha.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edDispositivo)).BeginInit();
            this.grpAssociaBalancas.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgRotacao)).BeginInit();
            this.grpNomeDeptoMit.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // navegacao
            // 
            this.navegacao.Cadastro = this.mit;
            this.navegacao.EditControlado = this.txtCodigoMIT;
            this.navegacao.Location = new System.Drawing.Point(700, 50);
            this.navegacao.Size = new System.Drawing.Size(91, 528);
            this.navegacao.TabIndex = 0;
            this.navegacao.OnAlteracaoEstadoNavegacao += new System.EventHandler(this.navegacao_OnAlteracaoEstadoNavegacao);
            this.navegacao.AntesDeSalvar += new System.EventHandler(this.navegacao_AntesDeSalvar);
            this.navegacao.AposSalvar += new System.EventHandler(this.navegacao_AposSalvar);
            // 
            // pPrincipal
            // 
            this.pPrincipal.Controls.Add(this.groupBox2);
            this.pPrincipal.Controls.Add(this.cbPararExecucaoListaDeMusica);
            this.pPrincipal.Controls.Add(this.cbExibePopUpSenha);
            this.pPrincipal.Controls.Add(this.grpNomeDeptoMit);
            this.pPrincipal.Controls.Add(this.grpTecladoSenha);
            this.pPrincipal.Controls.Add(this.groupBox1);
            this.pPrincipal.Controls.Add(this.grpAssociaBalancas);
            this.pPrincipal.Controls.Add(this.grpDepto);
            this.pPrincipal.Controls.Add(this.cbExecutarGradeSomenteUmaVez);
            this.pPrincipal.Controls.Add(this.cbReiniciarProgramacaoPosTermino);
            this.pPrincipal.Controls.Add(this.btnAcima);
            this.pPrincipal.Controls.Add(this.btnAbaixo);
            this.pPrincipal.Controls.Add(this.btnRemover);
            this.pPrincipal.Controls.Add(this.btnAdicionar);
            this.pPrincipal.Controls.Add(this.label5);
            this.pPrincipal.Controls.Add(this.dgProgramacao);
            this.pPrincipal.Controls.Add(this.txtIPMIT);
            this.pPrincipal.Controls.Add(this.label4);
            this.pPrincipal.Controls.Add(this.txtDescricaoMIT);
            this.pPrincipal.Controls.Add(this.label3);
            this.pPrincipal.Controls.Add(this.txtDataAlteracaoMIT);
            this.pPrincipal.Controls.Add(this.label2);
            this.pPrincipal.Controls.Add(this.txtCodigoMIT);
            this.pPrincipal.Controls.Add(this.label1);
            this.pPrincipal.Size = new System.Drawing.Size(700, 528);
            // 
            // pPesquisa
            // 
            this.pPesquisa.Size = new System.Drawing.Size(791, 50);
            // 
            // btnProcurar
            // 
            this.btnProcurar.TabIndex = 1;
            this.btnProcurar.Click += new System.EventHandler(this.btnProcurar_Click);
            // 
            // txtPesquisa
            // 
            this.txtPesquisa.MaxLength = 6;
            this.txtPesquisa.Size = new System.Drawing.Size(203, 20);
            this.txtPesquisa.TabIndex = 0;
            // 
            // btnBusca
            // 
            this.btnBusca.Location = new System.Drawing.Point(710, 13);
            this.btnBusca.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Código";
            // 
            // txtCodigoMIT
            // 
            this.txtCodigoMIT.Enabled = false;
            this.txtCodigoMIT.Location = new System.Drawing.Point(6, 25);
            this.txtCodigoMIT.MaxLength = 6;
            this.txtCodigoMIT.Name = "txtCodigoMIT";
            this.txtCodigoMIT.Size = new System.Drawing.Size(68, 20);
            this.txtCodigoMIT.TabIndex = 0;
            this.txtCodigoMIT.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodigoMIT_Validating);
            this.txtCodigoMIT.Validated += new System.EventHandler(this.txtCodigoMIT_Validated);
            // 
            // txtDataAlteracaoMIT
            // 
            this.txtDataAlteracaoMIT.BackColor = System.Drawing.SystemColors.Menu;
            this.txtDataAlteracaoMIT.Enabled = false;
            this.txtDataAlteracaoMIT.Location = new System.Drawing.Point(592, 25);
            this.txtDataAlteracaoMIT.Name = "txtDataAlteracaoMIT";
            this.txtDataAlteracaoMIT.Size = new System.Drawing.Size(101, 20);
            this.txtDataAlteracaoMIT.TabIndex = 5;
            this.txtDataAlteracaoMIT.Text = "24/06/2010 08:21";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(589, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Data de alteração";
            // 
            // txtDescricaoMIT
            // 
            this.txtDescricaoMIT.Location = new System.Drawing.Point(80, 25);
            this.txtDescricaoMIT.Name = "txtDescricaoMIT";
            this.txtDescricaoMIT.Size = new System.Drawing.Size(260, 20);
            this.txtDescricaoMIT.TabIndex = 1;
            this.txtDescricaoMIT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ModificacaoKeyDown);
            this.txtDescricaoMIT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ModificacaoKey);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(77, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Descrição";
            // 
            // txtIPMIT
            // 
            this.txtIPMIT.Location = new System.Drawing.Point(346, 25);
            this.txtIPMIT.Name = "txtIPMIT";
            this.txtIPMIT.Size = new System.Drawing.Size(240, 20);
            this.txtIPMIT.TabIndex = 2;
            this.txtIPMIT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ModificacaoKeyDown);
            this.txtIPMIT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ModificacaoKey);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(344, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Endereço IP";
            // 
            // mit
            // 
            this.mit.CamposCadastro = "*";
            this.mit.CamposListaRegistro = "*";
            this.mit.Chave = "MIT_CODIGO";
            this.mit.Codigo = null;
            this.mit.Conexao = null;
            this.mit.ControleTransacionalViaSQLTransaction = true;
            mitVO1.CfgAtualizada = false;
            mitVO1.Codigo = null;
            mitVO1.CodigoDepartamento = null;
            mitVO1.CodigoDispositivo = 0;
            mitVO1.CodigoLoja = 1;
            mitVO1.Data = new System.DateTime(((long)(0)));
            mitVO1.DesconsideraDatasProgramacao = false;
            mitVO1.Descricao = null;
            mitVO1.EnderecoIP = null;
            mitVO1.EnderecoMac = null;
            mitVO1.ListaBalancasAssociadas = null;
            mitVO1.NomeDeptoMitPlayer = null;
            mitVO1.PausaListaMusica = false;
            mitVO1.PosicaoDisplay = Alnolor.MIT.MobileLib.Enumerates.PosicaoDisplayEnum.Posicao1;
            mitVO1.Programacao = null;
            mitVO1.ReiniciarProgramacaoPosTermino = false;
            mitVO1.Sequencial = 0;
            mitVO1.Tipo = Alnolor.MIT.Comuns.Enumerates.TipoMITPlayer.TRANSPORTE;
            mitVO1.UltimaSenha = 0;
            mitVO1.UsoPopupSenha = false;
            mitVO1.UtilizaTeclado = false;
            mitVO1.ValidacaoDeSeguranca = null;
            this.mit.Entidade = mitVO1;
            this.mit.Filtro = null;
            this.mit.GroupBy = null;
            this.mit.IndiceAtual = "";
            this.mit.Join = null;
            this.mit.MensagemErroCadastro = null;
            this.mit.NomeCampoSequencial = null;
            this.mit.NovoRegistro = false;
            this.mit.Ordem = "MIT_CODIGO";
            this.mit.RealizaAuditoria = false;
            this.mit.StringConexao = null;
            this.mit.Tabela = "tbMIT";
            this.mit.TrabalharDesconectado = true;
            this.mit.UltimaExcecao = null;
            this.mit.UtilizaSP = false;
            this.mit.ValorCampoSequencial = 0;
            this.mit.OnCadastroVazio += new System.EventHandler(this.mit_OnCadastroVazio);
            this.mit.OnDadoAtualizado += new System.EventHandler(this.mit_OnDadoAtualizado);
            this.mit.OnErroConexao += new System.EventHandler(this.mit_OnErroConexao);
            // 
            // dgProgramacao
            // 
            this.dgProgramacao.AllowUserToAddRows = false;
            this.dgProgramacao.AllowUserToDeleteRows = false;
            this.dgProgramacao.AllowUserToResizeColumns = false;
            this.dgProgramacao.AllowUserToResizeRows = false;
            this.dgProgramacao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgProgramacao.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clGrade,
            this.clDataInicio,
            this.clHoraInicio,
            this.clPossuiDataTermino,
            this.clDataTermino,
            this.clHoraTermino,
            this.Agenda,
            this.DiasSemana});
            this.dgProgramacao.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgProgramacao.Location = new System.Drawing.Point(6, 81);
            this.dgProgramacao.Name = "dgProgramacao";
            this.dgProgramacao.RowHeadersVisible = false;
            this.dgProgramacao.Size = new System.Drawing.Size(687, 218);
            this.dgProgramacao.TabIndex = 3;
            this.dgProgramacao.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgProgramacao_CellClick);
            this.dgProgramacao.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgProgramacao_CellValidating);
            this.dgProgramacao.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgProgramacao_CellValueChanged);
            this.dgProgramacao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ModificacaoKeyDown);
            this.dgProgramacao.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ModificacaoKey);
            this.dgProgramacao.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgProgramacao_MouseDown);
            this.dgProgramacao.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgProgramacao_EditingControlShowing);
            this.dgProgramacao.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgProgramacao_CellFormatting);
            // 
            // clGrade
            // 
            this.clGrade.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clGrade.HeaderText = "Grade";
            this.clGrade.Name = "clGrade";
            this.clGrade.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // clDataInicio
            // 
            this.clDataInicio.HeaderText = "Data de início";
            this.clDataInicio.Name = "clDataInicio";
            this.clDataInicio.Width = 80;
            // 
            // clHoraInicio
            // 
            this.clHoraInicio.HeaderText = "Hora de início";
            this.clHoraInicio.Name = "clHoraInicio";
            this.clHoraInicio.Width = 80;
            // 
            // clPossuiDataTermino
            // 
            this.clPossuiDataTermino.HeaderText = "Possui data término";
            this.clPossuiDataTermino.Name = "clPossuiDataTermino";
            this.clPossuiDataTermino.Width = 120;
            // 
            // clDataTermino
            // 
            this.clDataTermino.HeaderText = "Data de término";
            this.clDataTermino.Name = "clDataTermino";
            // 
            // clHoraTermino
            // 
            this.clHoraTermino.HeaderText = "Hora de término";
            this.clHoraTermino.Name = "clHoraTermino";
            this.clHoraTermino.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Agenda
            // 
            this.Agenda.HeaderText = "Agenda";
            this.Agenda.Name = "Agenda";
            this.Agenda.Text = "Agenda";
            this.Agenda.UseColumnTextForButtonValue = true;
            // 
            // DiasSemana
            // 
            this.DiasSemana.HeaderText = "DiasSemana";
            this.DiasSemana.Name = "DiasSemana";
            this.DiasSemana.Visible = false;
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label5.Location = new System.Drawing.Point(6, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(687, 17);
            this.label5.TabIndex = 15;
            this.label5.Text = "Programação";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRemover
            // 
            this.btnRemover.Image = global::MIT_MAN.Properties.Resources.remover;
            this.btnRemover.Location = new System.Drawing.Point(613, 334);
            this.btnRemover.Name = "btnRemover";
            this.btnRemover.Size = new System.Drawing.Size(80, 25);
            this.btnRemover.TabIndex = 14;
            this.btnRemover.Text = "Remover";
            this.btnRemover.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemover.UseVisualStyleBackColor = true;
            this.btnRemover.Click += new System.EventHandler(this.btnRemover_Click);
            // 
            // btnAdicionar
            // 
            this.btnAdicionar.Image = global::MIT_MAN.Properties.Resources.icobtAssociar;
            this.btnAdicionar.Location = new System.Drawing.Point(613, 303);
            this.btnAdicionar.Name = "btnAdicionar";
            this.btnAdicionar.Size = new System.Drawing.Size(80, 25);
            this.btnAdicionar.TabIndex = 13;
            this.btnAdicionar.Text = "Adicionar";
            this.btnAdicionar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAdicionar.UseVisualStyleBackColor = true;
            this.btnAdicionar.Click += new System.EventHandler(this.btnAdicionar_Click);
            // 
            // btnAbaixo
            // 
            this.btnAbaixo.Image = global::MIT_MAN.Properties.Resources.icobtordemabaixo1;
            this.btnAbaixo.Location = new System.Drawing.Point(536, 334);
            this.btnAbaixo.Name = "btnAbaixo";
            this.btnAbaixo.Size = new System.Drawing.Size(75, 25);
            this.btnAbaixo.TabIndex = 12;
            this.btnAbaixo.Text = "Abaixo";
            this.btnAbaixo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAbaixo.UseVisualStyleBackColor = true;
            this.btnAbaixo.Click += new System.EventHandler(this.btnAbaixo_Click);
            // 
            // btnAcima
            // 
            this.btnAcima.Image = global::MIT_MAN.Properties.Resources.icobtordemacima;
            this.btnAcima.Location = new System.Drawing.Point(537, 303);
            this.btnAcima.Name = "btnAcima";
            this.btnAcima.Size = new System.Drawing.Size(74, 25);
            this.btnAcima.TabIndex = 11;
            this.btnAcima.Text = "Acima";
            this.btnAcima.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAcima.UseVisualStyleBackColor = true;
            this.btnAcima.Click += new System.EventHandler(this.btnAcima_Click);
            // 
            // cbDepto
            // 
            this.cbDepto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDepto.FormattingEnabled = true;
            this.cbDepto.Location = new System.Drawing.Point(7, 21);
            this.cbDepto.Name = "cbDepto";
            this.cbDepto.Size = new System.Drawing.Size(206, 21);
            this.cbDepto.TabIndex = 0;
            this.cbDepto.SelectedIndexChanged += new System.EventHandler(this.cbDepto_SelectedIndexChanged);
            // 
            // cbReiniciarProgramacaoPosTermino
            // 
            this.cbReiniciarProgramacaoPosTermino.AutoSize = true;
            this.cbReiniciarProgramacaoPosTermino.Location = new System.Drawing.Point(6, 492);
            this.cbReiniciarProgramacaoPosTermino.Name = "cbReiniciarProgramacaoPosTermino";
            this.cbReiniciarProgramacaoPosTermino.Size = new System.Drawing.Size(231, 17);
            this.cbReiniciarProgramacaoPosTermino.TabIndex = 9;
            this.cbReiniciarProgramacaoPosTermino.Text = "Reiniciar programação após sua finalização";
            this.cbReiniciarProgramacaoPosTermino.UseVisualStyleBackColor = true;
            this.cbReiniciarProgramacaoPosTermino.CheckedChanged += new System.EventHandler(this.cbReiniciarProgramacaoPosTermino_CheckedChanged);
            // 
            // cbExecutarGradeSomenteUmaVez
            // 
            this.cbExecutarGradeSomenteUmaVez.AutoSize = true;
            this.cbExecutarGradeSomenteUmaVez.Location = new System.Drawing.Point(6, 476);
            this.cbExecutarGradeSomenteUmaVez.Name = "cbExecutarGradeSomenteUmaVez";
            this.cbExecutarGradeSomenteUmaVez.Size = new System.Drawing.Size(446, 17);
            this.cbExecutarGradeSomenteUmaVez.TabIndex = 8;
            this.cbExecutarGradeSomenteUmaVez.Text = "Executar cada grade da programação somente uma vez, desconsiderando data de início";
            this.cbExecutarGradeSomenteUmaVez.UseVisualStyleBackColor = true;
            this.cbExecutarGradeSomenteUmaVez.CheckedChanged += new System.EventHandler(this.cbExecutarGradeSomenteUmaVez_CheckedChanged);
            // 
            // grpDepto
            // 
            this.grpDepto.Controls.Add(this.button1);
            this.grpDepto.Controls.Add(this.cbDepto);
            this.grpDepto.Location = new System.Drawing.Point(6, 303);
            this.grpDepto.Name = "grpDepto";
            this.grpDepto.Size = new System.Drawing.Size(219, 81);
            this.grpDepto.TabIndex = 4;
            this.grpDepto.TabStop = false;
            this.grpDepto.Text = "Departamento:";
            // 
            // button1
            // 
            this.button1.Image = global::MIT_MAN.Properties.Resources.Departamentos_16;
            this.button1.Location = new System.Drawing.Point(47, 47);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(127, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Departamentos...";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // grpTecladoSenha
            // 
            this.grpTecladoSenha.Controls.Add(this.edDispositivo);
            this.grpTecladoSenha.Controls.Add(this.lblIdentTeclado);
            this.grpTecladoSenha.Controls.Add(this.ckNaoUtilizado);
            this.grpTecladoSenha.Location = new System.Drawing.Point(6, 386);
            this.grpTecladoSenha.Name = "grpTecladoSenha";
            this.grpTecladoSenha.Size = new System.Drawing.Size(219, 66);
            this.grpTecladoSenha.TabIndex = 5;
            this.grpTecladoSenha.TabStop = false;
            this.grpTecladoSenha.Text = "Teclado para senha";
            // 
            // edDispositivo
            // 
            this.edDispositivo.Location = new System.Drawing.Point(12, 41);
            this.edDispositivo.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.edDispositivo.Name = "edDispositivo";
            this.edDispositivo.Size = new System.Drawing.Size(54, 20);
            this.edDispositivo.TabIndex = 1;
            this.edDispositivo.ValueChanged += new System.EventHandler(this.edDispositivo_ValueChanged);
            this.edDispositivo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ModificacaoKeyDown);
            this.edDispositivo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edDispositivo_KeyPress);
            this.edDispositivo.Leave += new System.EventHandler(this.edDispositivo_Leave);
            // 
            // lblIdentTeclado
            // 
            this.lblIdentTeclado.AutoSize = true;
            this.lblIdentTeclado.Location = new System.Drawing.Point(70, 45);
            this.lblIdentTeclado.Name = "lblIdentTeclado";
            this.lblIdentTeclado.Size = new System.Drawing.Size(118, 13);
            this.lblIdentTeclado.TabIndex = 2;
            this.lblIdentTeclado.Text = "Identificador do teclado";
            // 
            // ckNaoUtilizado
            // 
            this.ckNaoUtilizado.AutoSize = true;
            this.ckNaoUtilizado.Location = new System.Drawing.Point(12, 18);
            this.ckNaoUtilizado.Name = "ckNaoUtilizado";
            this.ckNaoUtilizado.Size = new System.Drawing.Size(87, 17);
            this.ckNaoUtilizado.TabIndex = 0;
            this.ckNaoUtilizado.Text = "Não utilizado";
            this.ckNaoUtilizado.UseVisualStyleBackColor = true;
            this.ckNaoUtilizado.CheckedChanged += new System.EventHandler(this.ckNaoUtilizado_CheckedChanged);
            // 
            // grpAssociaBalancas
            // 
            this.grpAssociaBalancas.Controls.Add(this.txtListaBalancas);
            this.grpAssociaBalancas.Controls.Add(this.btnSelecionaBalanca);
            this.grpAssociaBalancas.Location = new System.Drawing.Point(231, 303);
            this.grpAssociaBalancas.Name = "grpAssociaBalancas";
            this.grpAssociaBalancas.Size = new System.Drawing.Size(166, 81);
            this.grpAssociaBalancas.TabIndex = 6;
            this.grpAssociaBalancas.TabStop = false;
            this.grpAssociaBalancas.Text = "Balança para senha:";
            // 
            // txtListaBalancas
            // 
            this.txtListaBalancas.BackColor = System.Drawing.SystemColors.Menu;
            this.txtListaBalancas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtListaBalancas.Location = new System.Drawing.Point(6, 47);
            this.txtListaBalancas.Multiline = true;
            this.txtListaBalancas.Name = "txtListaBalancas";
            this.txtListaBalancas.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtListaBalancas.Size = new System.Drawing.Size(154, 29);
            this.txtListaBalancas.TabIndex = 1;
            this.txtListaBalancas.TabStop = false;
            this.txtListaBalancas.Text = "1,2,3\r\n4,5,6";
            // 
            // btnSelecionaBalanca
            // 
            this.btnSelecionaBalanca.Image = global::MIT_MAN.Properties.Resources.Balanças_16;
            this.btnSelecionaBalanca.Location = new System.Drawing.Point(6, 19);
            this.btnSelecionaBalanca.Name = "btnSelecionaBalanca";
            this.btnSelecionaBalanca.Size = new System.Drawing.Size(154, 23);
            this.btnSelecionaBalanca.TabIndex = 0;
            this.btnSelecionaBalanca.Text = "Selecionar balanças...";
            this.btnSelecionaBalanca.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSelecionaBalanca.UseVisualStyleBackColor = true;
            this.btnSelecionaBalanca.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.imgRotacao);
            this.groupBox1.Controls.Add(this.cbRotacao);
            this.groupBox1.Location = new System.Drawing.Point(404, 303);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(126, 149);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Posição do display:";
            // 
            // imgRotacao
            // 
            this.imgRotacao.Image = global::MIT_MAN.Properties.Resources.Posicao2;
            this.imgRotacao.Location = new System.Drawing.Point(10, 47);
            this.imgRotacao.Name = "imgRotacao";
            this.imgRotacao.Size = new System.Drawing.Size(110, 94);
            this.imgRotacao.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgRotacao.TabIndex = 1;
            this.imgRotacao.TabStop = false;
            // 
            // cbRotacao
            // 
            this.cbRotacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRotacao.FormattingEnabled = true;
            this.cbRotacao.Items.AddRange(new object[] {
            "Posição 1",
            "Posição 2",
            "Posição 3",
            "Posição 4"});
            this.cbRotacao.Location = new System.Drawing.Point(9, 20);
            this.cbRotacao.Name = "cbRotacao";
            this.cbRotacao.Size = new System.Drawing.Size(111, 21);
            this.cbRotacao.TabIndex = 0;
            this.cbRotacao.SelectedIndexChanged += new System.EventHandler(this.cbRotacao_SelectedIndexChanged);
            // 
            // grpNomeDeptoMit
            // 
            this.grpNomeDeptoMit.Controls.Add(this.txtNomeDepto);
            this.grpNomeDeptoMit.Location = new System.Drawing.Point(231, 386);
            this.grpNomeDeptoMit.Name = "grpNomeDeptoMit";
            this.grpNomeDeptoMit.Size = new System.Drawing.Size(166, 66);
            this.grpNomeDeptoMit.TabIndex = 7;
            this.grpNomeDeptoMit.TabStop = false;
            this.grpNomeDeptoMit.Text = "Legenda do departamento para exibição no MIT Player";
            // 
            // txtNomeDepto
            // 
            this.txtNomeDepto.Location = new System.Drawing.Point(6, 40);
            this.txtNomeDepto.MaxLength = 36;
            this.txtNomeDepto.Name = "txtNomeDepto";
            this.txtNomeDepto.Size = new System.Drawing.Size(154, 20);
            this.txtNomeDepto.TabIndex = 0;
            this.txtNomeDepto.TextChanged += new System.EventHandler(this.txtNomeDepto_TextChanged);
            // 
            // cbExibePopUpSenha
            // 
            this.cbExibePopUpSenha.AutoSize = true;
            this.cbExibePopUpSenha.Location = new System.Drawing.Point(6, 460);
            this.cbExibePopUpSenha.Name = "cbExibePopUpSenha";
            this.cbExibePopUpSenha.Size = new System.Drawing.Size(167, 17);
            this.cbExibePopUpSenha.TabIndex = 16;
            this.cbExibePopUpSenha.Text = "Utiliza pop up de senha digital";
            this.cbExibePopUpSenha.UseVisualStyleBackColor = true;
            this.cbExibePopUpSenha.CheckedChanged += new System.EventHandler(this.cbExibePopUpSenha_CheckedChanged);
            // 
            // cbPararExecucaoListaDeMusica
            // 
            this.cbPararExecucaoListaDeMusica.AutoSize = true;
            this.cbPararExecucaoListaDeMusica.Location = new System.Drawing.Point(6, 508);
            this.cbPararExecucaoListaDeMusica.Name = "cbPararExecucaoListaDeMusica";
            this.cbPararExecucaoListaDeMusica.Size = new System.Drawing.Size(313, 17);
            this.cbPararExecucaoListaDeMusica.TabIndex = 17;
            this.cbPararExecucaoListaDeMusica.Text = "Pausar lista de música quando um vídeo entrar em operação";
            this.cbPararExecucaoListaDeMusica.UseVisualStyleBackColor = true;
            this.cbPararExecucaoListaDeMusica.CheckedChanged += new System.EventHandler(this.cbPararExecucaoListaDeMusica_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btAssociarMusicas);
            this.groupBox2.Location = new System.Drawing.Point(537, 371);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(156, 81);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Lista de Música";
            // 
            // btAssociarMusicas
            // 
            this.btAssociarMusicas.Image = global::MIT_MAN.Properties.Resources.whiteboard_write_16;
            this.btAssociarMusicas.Location = new System.Drawing.Point(29, 33);
            this.btAssociarMusicas.Name = "btAssociarMusicas";
            this.btAssociarMusicas.Size = new System.Drawing.Size(100, 25);
            this.btAssociarMusicas.TabIndex = 1;
            this.btAssociarMusicas.Text = "Associar...";
            this.btAssociarMusicas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btAssociarMusicas.UseVisualStyleBackColor = true;
            this.btAssociarMusicas.Click += new System.EventHandler(this.btAssociarMusicas_Click);
            // 
            // frCadMitPlayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CamposPesquisaAvancada = "MIT_CODIGO [Código],MIT_DESCRICAO [Descrição], MIT_ENDERECO_IP [Endereço IP]";
            this.ClientSize = new System.Drawing.Size(791, 600);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frCadMitPlayer";
            this.Text = "Cadastro de MIT-Player";
            this.Load += new System.EventHandler(this.frCadMIT_Load);
            this.pPrincipal.ResumeLayout(false);
            this.pPrincipal.PerformLayout();
            this.pPesquisa.ResumeLayout(false);
            this.pPesquisa.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgProgramacao)).EndInit();
            this.grpDepto.ResumeLayout(false);
            this.grpTecladoSenha.ResumeLayout(false);
            this.grpTecladoSenha.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edDispositivo)).EndInit();
            this.grpAssociaBalancas.ResumeLayout(false);
            this.grpAssociaBalancas.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgRotacao)).EndInit();
            this.grpNomeDeptoMit.ResumeLayout(false);
            this.grpNomeDeptoMit.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDescricaoMIT;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDataAlteracaoMIT;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCodigoMIT;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtIPMIT;
        private Alnolor.MIT.Comuns.MIT mit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView dgProgramacao;
        private System.Windows.Forms.Button btnRemover;
        private System.Windows.Forms.Button btnAdicionar;
        private System.Windows.Forms.Button btnAbaixo;
        private System.Windows.Forms.Button btnAcima;
        private System.Windows.Forms.ComboBox cbDepto;
        private System.Windows.Forms.CheckBox cbReiniciarProgramacaoPosTermino;
        private System.Windows.Forms.CheckBox cbExecutarGradeSomenteUmaVez;
        private System.Windows.Forms.GroupBox grpDepto;
        private System.Windows.Forms.GroupBox grpAssociaBalancas;
        private System.Windows.Forms.Button btnSelecionaBalanca;
        private System.Windows.Forms.TextBox txtListaBalancas;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cbRotacao;
        private System.Windows.Forms.PictureBox imgRotacao;
        private System.Windows.Forms.GroupBox grpTecladoSenha;
        private System.Windows.Forms.CheckBox ckNaoUtilizado;
        private System.Windows.Forms.NumericUpDown edDispositivo;
        private System.Windows.Forms.Label lblIdentTeclado;
        private System.Windows.Forms.GroupBox grpNomeDeptoMit;
        private System.Windows.Forms.TextBox txtNomeDepto;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox cbExibePopUpSenha;
        private System.Windows.Forms.CheckBox cbPararExecucaoListaDeMusica;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btAssociarMusicas;
        private System.Windows.Forms.DataGridViewComboBoxColumn clGrade;
        private Alnolor.MIT.Comuns.CalendarColumn clDataInicio;
        private Alnolor.MIT.Comuns.TimeColumn clHoraInicio;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clPossuiDataTermino;
        private Alnolor.MIT.Comuns.CalendarColumn clDataTermino;
        private Alnolor.MIT.Comuns.TimeColumn clHoraTermino;
        private System.Windows.Forms.DataGridViewButtonColumn Agenda;
        private System.Windows.Forms.DataGridViewTextBoxColumn DiasSemana;
    }
}
