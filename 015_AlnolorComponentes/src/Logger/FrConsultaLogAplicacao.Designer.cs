using Alnolor.Componentes.Properties;
namespace Alnolor.Componentes.Logger
{
    partial class FrConsultaLogAplicacao
    {
            #region InitializeComponent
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

            #region Windows Form Designer generated code

            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
                this.panel1 = new System.Windows.Forms.Panel();
                this.lblLimiteRegDireita = new System.Windows.Forms.Label();
                this.lblLimiteRegEsquerda = new System.Windows.Forms.Label();
                this.edLimitador = new System.Windows.Forms.NumericUpDown();
                this.grpDetalhes = new System.Windows.Forms.GroupBox();
                this.lblInformacoes = new System.Windows.Forms.TextBox();
                this.lblPeriferico = new System.Windows.Forms.Label();
                this.lblDescPeriferico = new System.Windows.Forms.Label();
                this.lblReferencia = new System.Windows.Forms.Label();
                this.lblDescReferencia = new System.Windows.Forms.Label();
                this.lblUsuario = new System.Windows.Forms.Label();
                this.lblUsuarioDesc = new System.Windows.Forms.Label();
                this.lblCategoria = new System.Windows.Forms.Label();
                this.lblDescCategoria = new System.Windows.Forms.Label();
                this.lblDescInformacoes = new System.Windows.Forms.Label();
                this.lblData = new System.Windows.Forms.Label();
                this.lblDescData = new System.Windows.Forms.Label();
                this.lblCodigo = new System.Windows.Forms.Label();
                this.LblDescCodigo = new System.Windows.Forms.Label();
                this.grpData = new System.Windows.Forms.GroupBox();
                this.lblDataFinal = new System.Windows.Forms.Label();
                this.dtpDataFinal = new System.Windows.Forms.DateTimePicker();
                this.dtpDataInicial = new System.Windows.Forms.DateTimePicker();
                this.opDataIni = new System.Windows.Forms.RadioButton();
                this.opTodoPeriodo = new System.Windows.Forms.RadioButton();
                this.grpFiltroInfo = new System.Windows.Forms.GroupBox();
                this.txtConteudoLog = new System.Windows.Forms.TextBox();
                this.opFim = new System.Windows.Forms.RadioButton();
                this.opMeio = new System.Windows.Forms.RadioButton();
                this.opInicio = new System.Windows.Forms.RadioButton();
                this.groupBoxPeriferico = new System.Windows.Forms.GroupBox();
                this.cbPeriferico = new System.Windows.Forms.ComboBox();
                this.opSelectPeriferico = new System.Windows.Forms.RadioButton();
                this.opTodosPerifericos = new System.Windows.Forms.RadioButton();
                this.dataGridView1 = new System.Windows.Forms.DataGridView();
                this.panel2 = new System.Windows.Forms.Panel();
                this.btnConsultar = new System.Windows.Forms.Button();
                this.btnSair = new System.Windows.Forms.Button();
                this.colData = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.colCodigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.colCategoria = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.colInformacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.panel1.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.edLimitador)).BeginInit();
                this.grpDetalhes.SuspendLayout();
                this.grpData.SuspendLayout();
                this.grpFiltroInfo.SuspendLayout();
                this.groupBoxPeriferico.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
                this.panel2.SuspendLayout();
                this.SuspendLayout();
                // 
                // panel1
                // 
                this.panel1.Controls.Add(this.lblLimiteRegDireita);
                this.panel1.Controls.Add(this.lblLimiteRegEsquerda);
                this.panel1.Controls.Add(this.edLimitador);
                this.panel1.Controls.Add(this.grpDetalhes);
                this.panel1.Controls.Add(this.grpData);
                this.panel1.Controls.Add(this.grpFiltroInfo);
                this.panel1.Controls.Add(this.groupBoxPeriferico);
                this.panel1.Controls.Add(this.dataGridView1);
                this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.panel1.Location = new System.Drawing.Point(0, 0);
                this.panel1.Name = "panel1";
                this.panel1.Size = new System.Drawing.Size(781, 535);
                this.panel1.TabIndex = 0;
                // 
                // lblLimiteRegDireita
                // 
                this.lblLimiteRegDireita.AutoSize = true;
                this.lblLimiteRegDireita.Location = new System.Drawing.Point(161, 118);
                this.lblLimiteRegDireita.Name = "lblLimiteRegDireita";
                this.lblLimiteRegDireita.Size = new System.Drawing.Size(62, 13);
                this.lblLimiteRegDireita.TabIndex = 7;
                this.lblLimiteRegDireita.Text = "ocorrências";
                // 
                // lblLimiteRegEsquerda
                // 
                this.lblLimiteRegEsquerda.AutoSize = true;
                this.lblLimiteRegEsquerda.Location = new System.Drawing.Point(9, 118);
                this.lblLimiteRegEsquerda.Name = "lblLimiteRegEsquerda";
                this.lblLimiteRegEsquerda.Size = new System.Drawing.Size(81, 13);
                this.lblLimiteRegEsquerda.TabIndex = 6;
                this.lblLimiteRegEsquerda.Text = "Exibir as últimas";
                // 
                // edLimitador
                // 
                this.edLimitador.Location = new System.Drawing.Point(101, 114);
                this.edLimitador.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
                this.edLimitador.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
                this.edLimitador.Name = "edLimitador";
                this.edLimitador.Size = new System.Drawing.Size(56, 20);
                this.edLimitador.TabIndex = 0;
                this.edLimitador.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                this.edLimitador.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
                this.edLimitador.ValueChanged += new System.EventHandler(this.edLimitador_ValueChanged);
                this.edLimitador.Leave += new System.EventHandler(this.edLimitador_Leave);
                // 
                // grpDetalhes
                // 
                this.grpDetalhes.Controls.Add(this.lblInformacoes);
                this.grpDetalhes.Controls.Add(this.lblPeriferico);
                this.grpDetalhes.Controls.Add(this.lblDescPeriferico);
                this.grpDetalhes.Controls.Add(this.lblReferencia);
                this.grpDetalhes.Controls.Add(this.lblDescReferencia);
                this.grpDetalhes.Controls.Add(this.lblUsuario);
                this.grpDetalhes.Controls.Add(this.lblUsuarioDesc);
                this.grpDetalhes.Controls.Add(this.lblCategoria);
                this.grpDetalhes.Controls.Add(this.lblDescCategoria);
                this.grpDetalhes.Controls.Add(this.lblDescInformacoes);
                this.grpDetalhes.Controls.Add(this.lblData);
                this.grpDetalhes.Controls.Add(this.lblDescData);
                this.grpDetalhes.Controls.Add(this.lblCodigo);
                this.grpDetalhes.Controls.Add(this.LblDescCodigo);
                this.grpDetalhes.Location = new System.Drawing.Point(12, 357);
                this.grpDetalhes.Name = "grpDetalhes";
                this.grpDetalhes.Size = new System.Drawing.Size(668, 168);
                this.grpDetalhes.TabIndex = 4;
                this.grpDetalhes.TabStop = false;
                this.grpDetalhes.Text = "Detalhes do Log";
                // 
                // lblInformacoes
                // 
                this.lblInformacoes.BackColor = System.Drawing.SystemColors.Control;
                this.lblInformacoes.Location = new System.Drawing.Point(84, 107);
                this.lblInformacoes.Multiline = true;
                this.lblInformacoes.Name = "lblInformacoes";
                this.lblInformacoes.ReadOnly = true;
                this.lblInformacoes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                this.lblInformacoes.Size = new System.Drawing.Size(578, 52);
                this.lblInformacoes.TabIndex = 15;
                // 
                // lblPeriferico
                // 
                this.lblPeriferico.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.lblPeriferico.Location = new System.Drawing.Point(446, 33);
                this.lblPeriferico.Name = "lblPeriferico";
                this.lblPeriferico.Size = new System.Drawing.Size(217, 17);
                this.lblPeriferico.TabIndex = 14;
                this.lblPeriferico.Text = "label2";
                // 
                // lblDescPeriferico
                // 
                this.lblDescPeriferico.AutoSize = true;
                this.lblDescPeriferico.Location = new System.Drawing.Point(375, 36);
                this.lblDescPeriferico.Name = "lblDescPeriferico";
                this.lblDescPeriferico.Size = new System.Drawing.Size(51, 13);
                this.lblDescPeriferico.TabIndex = 13;
                this.lblDescPeriferico.Text = "Periférico";
                // 
                // lblReferencia
                // 
                this.lblReferencia.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.lblReferencia.Location = new System.Drawing.Point(445, 57);
                this.lblReferencia.Name = "lblReferencia";
                this.lblReferencia.Size = new System.Drawing.Size(217, 17);
                this.lblReferencia.TabIndex = 12;
                this.lblReferencia.Text = "label2";
                // 
                // lblDescReferencia
                // 
                this.lblDescReferencia.AutoSize = true;
                this.lblDescReferencia.Location = new System.Drawing.Point(375, 59);
                this.lblDescReferencia.Name = "lblDescReferencia";
                this.lblDescReferencia.Size = new System.Drawing.Size(59, 13);
                this.lblDescReferencia.TabIndex = 11;
                this.lblDescReferencia.Text = "Referência";
                // 
                // lblUsuario
                // 
                this.lblUsuario.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.lblUsuario.Location = new System.Drawing.Point(84, 57);
                this.lblUsuario.Name = "lblUsuario";
                this.lblUsuario.Size = new System.Drawing.Size(267, 17);
                this.lblUsuario.TabIndex = 10;
                this.lblUsuario.Text = "label2";
                // 
                // lblUsuarioDesc
                // 
                this.lblUsuarioDesc.AutoSize = true;
                this.lblUsuarioDesc.Location = new System.Drawing.Point(6, 59);
                this.lblUsuarioDesc.Name = "lblUsuarioDesc";
                this.lblUsuarioDesc.Size = new System.Drawing.Size(43, 13);
                this.lblUsuarioDesc.TabIndex = 9;
                this.lblUsuarioDesc.Text = "Usuário";
                // 
                // lblCategoria
                // 
                this.lblCategoria.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.lblCategoria.Location = new System.Drawing.Point(84, 82);
                this.lblCategoria.Name = "lblCategoria";
                this.lblCategoria.Size = new System.Drawing.Size(267, 17);
                this.lblCategoria.TabIndex = 8;
                this.lblCategoria.Text = "label2";
                // 
                // lblDescCategoria
                // 
                this.lblDescCategoria.AutoSize = true;
                this.lblDescCategoria.Location = new System.Drawing.Point(6, 84);
                this.lblDescCategoria.Name = "lblDescCategoria";
                this.lblDescCategoria.Size = new System.Drawing.Size(52, 13);
                this.lblDescCategoria.TabIndex = 7;
                this.lblDescCategoria.Text = "Categoria";
                // 
                // lblDescInformacoes
                // 
                this.lblDescInformacoes.Location = new System.Drawing.Point(6, 107);
                this.lblDescInformacoes.Name = "lblDescInformacoes";
                this.lblDescInformacoes.Size = new System.Drawing.Size(74, 52);
                this.lblDescInformacoes.TabIndex = 4;
                this.lblDescInformacoes.Text = "Informações";
                // 
                // lblData
                // 
                this.lblData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.lblData.Location = new System.Drawing.Point(212, 32);
                this.lblData.Name = "lblData";
                this.lblData.Size = new System.Drawing.Size(139, 17);
                this.lblData.TabIndex = 3;
                this.lblData.Text = "label1";
                // 
                // lblDescData
                // 
                this.lblDescData.AutoSize = true;
                this.lblDescData.Location = new System.Drawing.Point(164, 34);
                this.lblDescData.Name = "lblDescData";
                this.lblDescData.Size = new System.Drawing.Size(30, 13);
                this.lblDescData.TabIndex = 2;
                this.lblDescData.Text = "Data";
                // 
                // lblCodigo
                // 
                this.lblCodigo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.lblCodigo.Location = new System.Drawing.Point(84, 32);
                this.lblCodigo.Name = "lblCodigo";
                this.lblCodigo.Size = new System.Drawing.Size(62, 17);
                this.lblCodigo.TabIndex = 1;
                this.lblCodigo.Text = "label1";
                // 
                // LblDescCodigo
                // 
                this.LblDescCodigo.AutoSize = true;
                this.LblDescCodigo.Location = new System.Drawing.Point(6, 34);
                this.LblDescCodigo.Name = "LblDescCodigo";
                this.LblDescCodigo.Size = new System.Drawing.Size(40, 13);
                this.LblDescCodigo.TabIndex = 0;
                this.LblDescCodigo.Text = "Código";
                // 
                // grpData
                // 
                this.grpData.Controls.Add(this.lblDataFinal);
                this.grpData.Controls.Add(this.dtpDataFinal);
                this.grpData.Controls.Add(this.dtpDataInicial);
                this.grpData.Controls.Add(this.opDataIni);
                this.grpData.Controls.Add(this.opTodoPeriodo);
                this.grpData.Location = new System.Drawing.Point(240, 12);
                this.grpData.Name = "grpData";
                this.grpData.Size = new System.Drawing.Size(234, 93);
                this.grpData.TabIndex = 3;
                this.grpData.TabStop = false;
                this.grpData.Text = "Data";
                // 
                // lblDataFinal
                // 
                this.lblDataFinal.AutoSize = true;
                this.lblDataFinal.Location = new System.Drawing.Point(26, 71);
                this.lblDataFinal.Name = "lblDataFinal";
                this.lblDataFinal.Size = new System.Drawing.Size(55, 13);
                this.lblDataFinal.TabIndex = 4;
                this.lblDataFinal.Text = "Data Final";
                // 
                // dtpDataFinal
                // 
                this.dtpDataFinal.CustomFormat = "dd/MM/yyyy HH:mm";
                this.dtpDataFinal.Enabled = false;
                this.dtpDataFinal.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                this.dtpDataFinal.Location = new System.Drawing.Point(106, 67);
                this.dtpDataFinal.Name = "dtpDataFinal";
                this.dtpDataFinal.Size = new System.Drawing.Size(119, 20);
                this.dtpDataFinal.TabIndex = 3;
                // 
                // dtpDataInicial
                // 
                this.dtpDataInicial.CustomFormat = "dd/MM/yyyy HH:mm";
                this.dtpDataInicial.Enabled = false;
                this.dtpDataInicial.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                this.dtpDataInicial.Location = new System.Drawing.Point(106, 41);
                this.dtpDataInicial.Name = "dtpDataInicial";
                this.dtpDataInicial.Size = new System.Drawing.Size(119, 20);
                this.dtpDataInicial.TabIndex = 2;
                // 
                // opDataIni
                // 
                this.opDataIni.AutoSize = true;
                this.opDataIni.Location = new System.Drawing.Point(9, 43);
                this.opDataIni.Name = "opDataIni";
                this.opDataIni.Size = new System.Drawing.Size(78, 17);
                this.opDataIni.TabIndex = 1;
                this.opDataIni.Text = "Data Inicial";
                this.opDataIni.UseVisualStyleBackColor = true;
                this.opDataIni.CheckedChanged += new System.EventHandler(this.opTodoPeriodo_CheckedChanged);
                // 
                // opTodoPeriodo
                // 
                this.opTodoPeriodo.AutoSize = true;
                this.opTodoPeriodo.Checked = true;
                this.opTodoPeriodo.Location = new System.Drawing.Point(9, 20);
                this.opTodoPeriodo.Name = "opTodoPeriodo";
                this.opTodoPeriodo.Size = new System.Drawing.Size(100, 17);
                this.opTodoPeriodo.TabIndex = 0;
                this.opTodoPeriodo.TabStop = true;
                this.opTodoPeriodo.Text = "Todo o Período";
                this.opTodoPeriodo.UseVisualStyleBackColor = true;
                this.opTodoPeriodo.CheckedChanged += new System.EventHandler(this.opTodoPeriodo_CheckedChanged);
                // 
                // grpFiltroInfo
                // 
                this.grpFiltroInfo.Controls.Add(this.txtConteudoLog);
                this.grpFiltroInfo.Controls.Add(this.opFim);
                this.grpFiltroInfo.Controls.Add(this.opMeio);
                this.grpFiltroInfo.Controls.Add(this.opInicio);
                this.grpFiltroInfo.Location = new System.Drawing.Point(12, 12);
                this.grpFiltroInfo.Name = "grpFiltroInfo";
                this.grpFiltroInfo.Size = new System.Drawing.Size(215, 93);
                this.grpFiltroInfo.TabIndex = 2;
                this.grpFiltroInfo.TabStop = false;
                this.grpFiltroInfo.Text = "Conteúdo do Log";
                // 
                // txtConteudoLog
                // 
                this.txtConteudoLog.Location = new System.Drawing.Point(10, 64);
                this.txtConteudoLog.Name = "txtConteudoLog";
                this.txtConteudoLog.Size = new System.Drawing.Size(193, 20);
                this.txtConteudoLog.TabIndex = 3;
                // 
                // opFim
                // 
                this.opFim.AutoSize = true;
                this.opFim.Location = new System.Drawing.Point(152, 21);
                this.opFim.Name = "opFim";
                this.opFim.Size = new System.Drawing.Size(41, 17);
                this.opFim.TabIndex = 2;
                this.opFim.Text = "Fim";
                this.opFim.UseVisualStyleBackColor = true;
                // 
                // opMeio
                // 
                this.opMeio.AutoSize = true;
                this.opMeio.Location = new System.Drawing.Point(84, 20);
                this.opMeio.Name = "opMeio";
                this.opMeio.Size = new System.Drawing.Size(48, 17);
                this.opMeio.TabIndex = 1;
                this.opMeio.Text = "Meio";
                this.opMeio.UseVisualStyleBackColor = true;
                // 
                // opInicio
                // 
                this.opInicio.AutoSize = true;
                this.opInicio.Checked = true;
                this.opInicio.Location = new System.Drawing.Point(10, 20);
                this.opInicio.Name = "opInicio";
                this.opInicio.Size = new System.Drawing.Size(52, 17);
                this.opInicio.TabIndex = 0;
                this.opInicio.TabStop = true;
                this.opInicio.Text = "Início";
                this.opInicio.UseVisualStyleBackColor = true;
                // 
                // groupBoxPeriferico
                // 
                this.groupBoxPeriferico.Controls.Add(this.cbPeriferico);
                this.groupBoxPeriferico.Controls.Add(this.opSelectPeriferico);
                this.groupBoxPeriferico.Controls.Add(this.opTodosPerifericos);
                this.groupBoxPeriferico.Location = new System.Drawing.Point(486, 12);
                this.groupBoxPeriferico.Name = "groupBoxPeriferico";
                this.groupBoxPeriferico.Size = new System.Drawing.Size(194, 93);
                this.groupBoxPeriferico.TabIndex = 1;
                this.groupBoxPeriferico.TabStop = false;
                this.groupBoxPeriferico.Text = "Periférico";
                // 
                // cbPeriferico
                // 
                this.cbPeriferico.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cbPeriferico.Enabled = false;
                this.cbPeriferico.FormattingEnabled = true;
                this.cbPeriferico.Location = new System.Drawing.Point(28, 66);
                this.cbPeriferico.Name = "cbPeriferico";
                this.cbPeriferico.Size = new System.Drawing.Size(160, 21);
                this.cbPeriferico.TabIndex = 2;
                // 
                // opSelectPeriferico
                // 
                this.opSelectPeriferico.AutoSize = true;
                this.opSelectPeriferico.Location = new System.Drawing.Point(9, 43);
                this.opSelectPeriferico.Name = "opSelectPeriferico";
                this.opSelectPeriferico.Size = new System.Drawing.Size(72, 17);
                this.opSelectPeriferico.TabIndex = 1;
                this.opSelectPeriferico.Text = "Selecione";
                this.opSelectPeriferico.UseVisualStyleBackColor = true;
                this.opSelectPeriferico.CheckedChanged += new System.EventHandler(this.opTodosPerifericos_CheckedChanged);
                // 
                // opTodosPerifericos
                // 
                this.opTodosPerifericos.AutoSize = true;
                this.opTodosPerifericos.Checked = true;
                this.opTodosPerifericos.Location = new System.Drawing.Point(9, 20);
                this.opTodosPerifericos.Name = "opTodosPerifericos";
                this.opTodosPerifericos.Size = new System.Drawing.Size(55, 17);
                this.opTodosPerifericos.TabIndex = 0;
                this.opTodosPerifericos.TabStop = true;
                this.opTodosPerifericos.Text = "Todos";
                this.opTodosPerifericos.UseVisualStyleBackColor = true;
                this.opTodosPerifericos.CheckedChanged += new System.EventHandler(this.opTodosPerifericos_CheckedChanged);
                // 
                // dataGridView1
                // 
                this.dataGridView1.AllowUserToAddRows = false;
                this.dataGridView1.AllowUserToDeleteRows = false;
                dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
                this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colData,
            this.colCodigo,
            this.colCategoria,
            this.colInformacao});
                this.dataGridView1.Location = new System.Drawing.Point(12, 138);
                this.dataGridView1.MultiSelect = false;
                this.dataGridView1.Name = "dataGridView1";
                this.dataGridView1.ReadOnly = true;
                this.dataGridView1.RowHeadersVisible = false;
                this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                this.dataGridView1.Size = new System.Drawing.Size(668, 214);
                this.dataGridView1.TabIndex = 0;
                this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
                this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
                // 
                // panel2
                // 
                this.panel2.Controls.Add(this.btnConsultar);
                this.panel2.Controls.Add(this.btnSair);
                this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
                this.panel2.Location = new System.Drawing.Point(688, 0);
                this.panel2.Name = "panel2";
                this.panel2.Size = new System.Drawing.Size(93, 535);
                this.panel2.TabIndex = 1;
                // 
                // btnConsultar
                // 
                this.btnConsultar.Image = global::Alnolor.Componentes.Properties.Resources.search_16_h;
                this.btnConsultar.Location = new System.Drawing.Point(9, 12);
                this.btnConsultar.Name = "btnConsultar";
                this.btnConsultar.Size = new System.Drawing.Size(75, 24);
                this.btnConsultar.TabIndex = 52;
                this.btnConsultar.Tag = "18064";
                this.btnConsultar.Text = "Consultar";
                this.btnConsultar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                this.btnConsultar.UseVisualStyleBackColor = true;
                this.btnConsultar.Click += new System.EventHandler(this.btnConsultar_Click);
                // 
                // btnSair
                // 
                this.btnSair.Image = global::Alnolor.Componentes.Properties.Resources.stop_16_h;
                this.btnSair.Location = new System.Drawing.Point(9, 499);
                this.btnSair.Name = "btnSair";
                this.btnSair.Size = new System.Drawing.Size(75, 24);
                this.btnSair.TabIndex = 51;
                this.btnSair.Tag = "18064";
                this.btnSair.Text = "Sair";
                this.btnSair.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                this.btnSair.UseVisualStyleBackColor = true;
                this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
                // 
                // colData
                // 
                this.colData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                this.colData.HeaderText = "Data";
                this.colData.Name = "colData";
                this.colData.ReadOnly = true;
                // 
                // colCodigo
                // 
                this.colCodigo.HeaderText = "Código";
                this.colCodigo.Name = "colCodigo";
                this.colCodigo.ReadOnly = true;
                this.colCodigo.Visible = false;
                this.colCodigo.Width = 79;
                // 
                // colCategoria
                // 
                this.colCategoria.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                this.colCategoria.HeaderText = "Categoria";
                this.colCategoria.Name = "colCategoria";
                this.colCategoria.ReadOnly = true;
                this.colCategoria.Width = 140;
                // 
                // colInformacao
                // 
                this.colInformacao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                this.colInformacao.HeaderText = "Informação";
                this.colInformacao.Name = "colInformacao";
                this.colInformacao.ReadOnly = true;
                this.colInformacao.Width = 400;
                // 
                // FrConsultaLogAplicacao
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(781, 535);
                this.Controls.Add(this.panel2);
                this.Controls.Add(this.panel1);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                this.MaximizeBox = false;
                this.Name = "FrConsultaLogAplicacao";
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.Text = "Consultar Logs da Aplicação";
                this.panel1.ResumeLayout(false);
                this.panel1.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.edLimitador)).EndInit();
                this.grpDetalhes.ResumeLayout(false);
                this.grpDetalhes.PerformLayout();
                this.grpData.ResumeLayout(false);
                this.grpData.PerformLayout();
                this.grpFiltroInfo.ResumeLayout(false);
                this.grpFiltroInfo.PerformLayout();
                this.groupBoxPeriferico.ResumeLayout(false);
                this.groupBoxPeriferico.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
                this.panel2.ResumeLayout(false);
                this.ResumeLayout(false);
            }

            #endregion

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBoxPeriferico;
        private System.Windows.Forms.ComboBox cbPeriferico;
        private System.Windows.Forms.RadioButton opSelectPeriferico;
        private System.Windows.Forms.RadioButton opTodosPerifericos;
        private System.Windows.Forms.GroupBox grpFiltroInfo;
        private System.Windows.Forms.RadioButton opMeio;
        private System.Windows.Forms.RadioButton opInicio;
        private System.Windows.Forms.GroupBox grpData;
        private System.Windows.Forms.RadioButton opDataIni;
        private System.Windows.Forms.RadioButton opTodoPeriodo;
        private System.Windows.Forms.TextBox txtConteudoLog;
        private System.Windows.Forms.RadioButton opFim;
        private System.Windows.Forms.DateTimePicker dtpDataFinal;
        private System.Windows.Forms.DateTimePicker dtpDataInicial;
        private System.Windows.Forms.Label lblDataFinal;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnConsultar;
        private System.Windows.Forms.GroupBox grpDetalhes;
        private System.Windows.Forms.Label lblDescInformacoes;
        private System.Windows.Forms.Label lblData;
        private System.Windows.Forms.Label lblDescData;
        private System.Windows.Forms.Label lblCodigo;
        private System.Windows.Forms.Label LblDescCodigo;
        private System.Windows.Forms.Label lblCategoria;
        private System.Windows.Forms.Label lblDescCategoria;
        private System.Windows.Forms.Label lblUsuario;
        private System.Windows.Forms.Label lblUsuarioDesc;
        private System.Windows.Forms.Label lblDescReferencia;
        private System.Windows.Forms.Label lblReferencia;
        private System.Windows.Forms.Label lblPeriferico;
        private System.Windows.Forms.Label lblDescPeriferico;
        private System.Windows.Forms.Label lblLimiteRegDireita;
        private System.Windows.Forms.Label lblLimiteRegEsquerda;
        private System.Windows.Forms.NumericUpDown edLimitador;
        private System.Windows.Forms.TextBox lblInformacoes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colData;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCodigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCategoria;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInformacao;








    }
}
