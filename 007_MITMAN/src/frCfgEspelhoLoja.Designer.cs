namespace MIT_MAN
{
    partial class frCfgEspelhoLoja
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ImageList imageList;
        public System.Windows.Forms.Panel pCfgEspelhoLoja;
        public System.Windows.Forms.Panel pBotoes;
        public System.Windows.Forms.Button btnSair;
        public System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;

        private System.Windows.Forms.ImageList imageList_Large;

        private System.Windows.Forms.ImageList imgList_MitPlayer;
        private System.Windows.Forms.CheckBox chkAtualizacaoManual;
        private System.Windows.Forms.GroupBox gbLojasGlobal;
        private System.Windows.Forms.GroupBox gbLojaPrincipal;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkAtualizacaoSimultanea;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chkAtualizarPorIntervalo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox gbIntervaloFixo;
        private System.Windows.Forms.Label lbIntervaloEmMin;
        private System.Windows.Forms.Label lbIntervalo3;
        private System.Windows.Forms.Label lbIntervalo2;
        private System.Windows.Forms.Label lbIntervalo1;
        private System.Windows.Forms.CheckBox chkHabilitaReplicacaoPorLojaPrincipal;
        private System.Windows.Forms.ComboBox cbLojaPrincipal;
        private System.Windows.Forms.Button btnCfgCadastro;
        private System.Windows.Forms.Label lbNumeroLojas;
        private System.Windows.Forms.RadioButton chkIntervaloVariavel;
        private System.Windows.Forms.RadioButton chkIntervaloEmMinutos;
        private System.Windows.Forms.NumericUpDown numIntervaloMin;
        private System.Windows.Forms.NumericUpDown numLojas;
        private System.Windows.Forms.DateTimePicker dtIntervalo3;
        private System.Windows.Forms.DateTimePicker dtIntervalo2;
        private System.Windows.Forms.DateTimePicker dtIntervalo1;
        private System.Windows.Forms.CheckedListBox cbLojasGlobal;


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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frCfgEspelhoLoja));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.imageList_Large = new System.Windows.Forms.ImageList(this.components);
            this.imgList_MitPlayer = new System.Windows.Forms.ImageList(this.components);
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.pCfgEspelhoLoja = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.numLojas = new System.Windows.Forms.NumericUpDown();
            this.lbNumeroLojas = new System.Windows.Forms.Label();
            this.chkAtualizacaoSimultanea = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.dtIntervalo3 = new System.Windows.Forms.DateTimePicker();
            this.dtIntervalo2 = new System.Windows.Forms.DateTimePicker();
            this.dtIntervalo1 = new System.Windows.Forms.DateTimePicker();
            this.chkIntervaloVariavel = new System.Windows.Forms.RadioButton();
            this.lbIntervalo3 = new System.Windows.Forms.Label();
            this.lbIntervalo2 = new System.Windows.Forms.Label();
            this.lbIntervalo1 = new System.Windows.Forms.Label();
            this.gbIntervaloFixo = new System.Windows.Forms.GroupBox();
            this.numIntervaloMin = new System.Windows.Forms.NumericUpDown();
            this.chkIntervaloEmMinutos = new System.Windows.Forms.RadioButton();
            this.lbIntervaloEmMin = new System.Windows.Forms.Label();
            this.chkAtualizarPorIntervalo = new System.Windows.Forms.CheckBox();
            this.chkAtualizacaoManual = new System.Windows.Forms.CheckBox();
            this.gbLojasGlobal = new System.Windows.Forms.GroupBox();
            this.cbLojasGlobal = new System.Windows.Forms.CheckedListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbLojaPrincipal = new System.Windows.Forms.GroupBox();
            this.btnCfgCadastro = new System.Windows.Forms.Button();
            this.chkHabilitaReplicacaoPorLojaPrincipal = new System.Windows.Forms.CheckBox();
            this.cbLojaPrincipal = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pBotoes = new System.Windows.Forms.Panel();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.configuracao = new Alnolor.MIT.Comuns.CfgEspelhoLoja();
            this.pCfgEspelhoLoja.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLojas)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.gbIntervaloFixo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIntervaloMin)).BeginInit();
            this.gbLojasGlobal.SuspendLayout();
            this.gbLojaPrincipal.SuspendLayout();
            this.pBotoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList.Images.SetKeyName(0, "NAV_SALVAR.bmp");
            this.imageList.Images.SetKeyName(1, "NAV_EXCLUIR.bmp");
            this.imageList.Images.SetKeyName(2, "NAV_INCLUIR.bmp");
            this.imageList.Images.SetKeyName(3, "NAV_IGNORAR.bmp");
            this.imageList.Images.SetKeyName(4, "NAV_SAIR.bmp");
            this.imageList.Images.SetKeyName(5, "NAV_ULTIMO.bmp");
            this.imageList.Images.SetKeyName(6, "NAV_ANTERIOR.bmp");
            this.imageList.Images.SetKeyName(7, "NAV_PRIMEIRO.bmp");
            this.imageList.Images.SetKeyName(8, "NAV_PROXIMO.bmp");
            this.imageList.Images.SetKeyName(9, "users.png");
            this.imageList.Images.SetKeyName(10, "profiler.png");
            // 
            // imageList_Large
            // 
            this.imageList_Large.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_Large.ImageStream")));
            this.imageList_Large.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList_Large.Images.SetKeyName(0, "profiler.png");
            this.imageList_Large.Images.SetKeyName(1, "users.png");
            this.imageList_Large.Images.SetKeyName(2, "login_manager.png");
            this.imageList_Large.Images.SetKeyName(3, "backup.png");
            // 
            // imgList_MitPlayer
            // 
            this.imgList_MitPlayer.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList_MitPlayer.ImageStream")));
            this.imgList_MitPlayer.TransparentColor = System.Drawing.Color.Magenta;
            this.imgList_MitPlayer.Images.SetKeyName(0, "atualizacao.png");
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "Selecione a pasta para integração";
            // 
            // pCfgEspelhoLoja
            // 
            this.pCfgEspelhoLoja.Controls.Add(this.groupBox4);
            this.pCfgEspelhoLoja.Controls.Add(this.groupBox3);
            this.pCfgEspelhoLoja.Controls.Add(this.chkAtualizacaoManual);
            this.pCfgEspelhoLoja.Controls.Add(this.gbLojasGlobal);
            this.pCfgEspelhoLoja.Controls.Add(this.gbLojaPrincipal);
            this.pCfgEspelhoLoja.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pCfgEspelhoLoja.Location = new System.Drawing.Point(0, 0);
            this.pCfgEspelhoLoja.Margin = new System.Windows.Forms.Padding(4);
            this.pCfgEspelhoLoja.Name = "pCfgEspelhoLoja";
            this.pCfgEspelhoLoja.Size = new System.Drawing.Size(1524, 705);
            this.pCfgEspelhoLoja.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.numLojas);
            this.groupBox4.Controls.Add(this.lbNumeroLojas);
            this.groupBox4.Controls.Add(this.chkAtualizacaoSimultanea);
            this.groupBox4.Location = new System.Drawing.Point(382, 282);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox4.Size = new System.Drawing.Size(665, 83);
            this.groupBox4.TabIndex = 21;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Atualizar por intervalo";
            this.groupBox4.Visible = false;
            // 
            // numLojas
            // 
            this.numLojas.Location = new System.Drawing.Point(125, 37);
            this.numLojas.Margin = new System.Windows.Forms.Padding(4);
            this.numLojas.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numLojas.Name = "numLojas";
            this.numLojas.Size = new System.Drawing.Size(119, 22);
            this.numLojas.TabIndex = 25;
            this.numLojas.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lbNumeroLojas
            // 
            this.lbNumeroLojas.AutoSize = true;
            this.lbNumeroLojas.Location = new System.Drawing.Point(12, 37);
            this.lbNumeroLojas.Name = "lbNumeroLojas";
            this.lbNumeroLojas.Size = new System.Drawing.Size(106, 16);
            this.lbNumeroLojas.TabIndex = 2;
            this.lbNumeroLojas.Text = "Número de lojas";
            // 
            // chkAtualizacaoSimultanea
            // 
            this.chkAtualizacaoSimultanea.AutoSize = true;
            this.chkAtualizacaoSimultanea.Location = new System.Drawing.Point(7, -1);
            this.chkAtualizacaoSimultanea.Name = "chkAtualizacaoSimultanea";
            this.chkAtualizacaoSimultanea.Size = new System.Drawing.Size(167, 20);
            this.chkAtualizacaoSimultanea.TabIndex = 0;
            this.chkAtualizacaoSimultanea.Text = "Atualização simultânea";
            this.chkAtualizacaoSimultanea.UseVisualStyleBackColor = true;
            this.chkAtualizacaoSimultanea.CheckedChanged += new System.EventHandler(this.chkAtualizacaoSimultanea_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox6);
            this.groupBox3.Controls.Add(this.gbIntervaloFixo);
            this.groupBox3.Controls.Add(this.chkAtualizarPorIntervalo);
            this.groupBox3.Location = new System.Drawing.Point(382, 104);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox3.Size = new System.Drawing.Size(665, 154);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Atualizar por intervalo";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.dtIntervalo3);
            this.groupBox6.Controls.Add(this.dtIntervalo2);
            this.groupBox6.Controls.Add(this.dtIntervalo1);
            this.groupBox6.Controls.Add(this.chkIntervaloVariavel);
            this.groupBox6.Controls.Add(this.lbIntervalo3);
            this.groupBox6.Controls.Add(this.lbIntervalo2);
            this.groupBox6.Controls.Add(this.lbIntervalo1);
            this.groupBox6.Location = new System.Drawing.Point(279, 46);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox6.Size = new System.Drawing.Size(360, 87);
            this.groupBox6.TabIndex = 24;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Intervalo fixo";
            // 
            // dtIntervalo3
            // 
            this.dtIntervalo3.Enabled = false;
            this.dtIntervalo3.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtIntervalo3.Location = new System.Drawing.Point(239, 57);
            this.dtIntervalo3.Margin = new System.Windows.Forms.Padding(4);
            this.dtIntervalo3.Name = "dtIntervalo3";
            this.dtIntervalo3.ShowUpDown = true;
            this.dtIntervalo3.Size = new System.Drawing.Size(86, 22);
            this.dtIntervalo3.TabIndex = 53;
            this.dtIntervalo3.Value = new System.DateTime(2011, 11, 11, 0, 0, 0, 0);
            // 
            // dtIntervalo2
            // 
            this.dtIntervalo2.Enabled = false;
            this.dtIntervalo2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtIntervalo2.Location = new System.Drawing.Point(131, 54);
            this.dtIntervalo2.Margin = new System.Windows.Forms.Padding(4);
            this.dtIntervalo2.Name = "dtIntervalo2";
            this.dtIntervalo2.ShowUpDown = true;
            this.dtIntervalo2.Size = new System.Drawing.Size(86, 22);
            this.dtIntervalo2.TabIndex = 52;
            this.dtIntervalo2.Value = new System.DateTime(2011, 11, 11, 0, 0, 0, 0);
            // 
            // dtIntervalo1
            // 
            this.dtIntervalo1.Enabled = false;
            this.dtIntervalo1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtIntervalo1.Location = new System.Drawing.Point(8, 54);
            this.dtIntervalo1.Margin = new System.Windows.Forms.Padding(4);
            this.dtIntervalo1.Name = "dtIntervalo1";
            this.dtIntervalo1.ShowUpDown = true;
            this.dtIntervalo1.Size = new System.Drawing.Size(86, 22);
            this.dtIntervalo1.TabIndex = 51;
            this.dtIntervalo1.Value = new System.DateTime(2011, 11, 11, 0, 0, 0, 0);
            // 
            // chkIntervaloVariavel
            // 
            this.chkIntervaloVariavel.AutoSize = true;
            this.chkIntervaloVariavel.Location = new System.Drawing.Point(7, 0);
            this.chkIntervaloVariavel.Name = "chkIntervaloVariavel";
            this.chkIntervaloVariavel.Size = new System.Drawing.Size(130, 20);
            this.chkIntervaloVariavel.TabIndex = 24;
            this.chkIntervaloVariavel.TabStop = true;
            this.chkIntervaloVariavel.Text = "Intervalo variável";
            this.chkIntervaloVariavel.UseVisualStyleBackColor = true;
            this.chkIntervaloVariavel.CheckedChanged += new System.EventHandler(this.chkIntervaloVariavel_CheckedChanged);
            // 
            // lbIntervalo3
            // 
            this.lbIntervalo3.AutoSize = true;
            this.lbIntervalo3.Location = new System.Drawing.Point(236, 27);
            this.lbIntervalo3.Name = "lbIntervalo3";
            this.lbIntervalo3.Size = new System.Drawing.Size(71, 16);
            this.lbIntervalo3.TabIndex = 4;
            this.lbIntervalo3.Text = "Intervalo 3:";
            // 
            // lbIntervalo2
            // 
            this.lbIntervalo2.AutoSize = true;
            this.lbIntervalo2.Location = new System.Drawing.Point(128, 27);
            this.lbIntervalo2.Name = "lbIntervalo2";
            this.lbIntervalo2.Size = new System.Drawing.Size(74, 16);
            this.lbIntervalo2.TabIndex = 3;
            this.lbIntervalo2.Text = "Intervalo 2: ";
            // 
            // lbIntervalo1
            // 
            this.lbIntervalo1.AutoSize = true;
            this.lbIntervalo1.Location = new System.Drawing.Point(9, 27);
            this.lbIntervalo1.Name = "lbIntervalo1";
            this.lbIntervalo1.Size = new System.Drawing.Size(74, 16);
            this.lbIntervalo1.TabIndex = 2;
            this.lbIntervalo1.Text = "Intervalo 1: ";
            // 
            // gbIntervaloFixo
            // 
            this.gbIntervaloFixo.Controls.Add(this.numIntervaloMin);
            this.gbIntervaloFixo.Controls.Add(this.chkIntervaloEmMinutos);
            this.gbIntervaloFixo.Controls.Add(this.lbIntervaloEmMin);
            this.gbIntervaloFixo.Location = new System.Drawing.Point(8, 43);
            this.gbIntervaloFixo.Margin = new System.Windows.Forms.Padding(4);
            this.gbIntervaloFixo.Name = "gbIntervaloFixo";
            this.gbIntervaloFixo.Padding = new System.Windows.Forms.Padding(4);
            this.gbIntervaloFixo.Size = new System.Drawing.Size(253, 90);
            this.gbIntervaloFixo.TabIndex = 23;
            this.gbIntervaloFixo.TabStop = false;
            this.gbIntervaloFixo.Text = "Intervalo fixo";
            // 
            // numIntervaloMin
            // 
            this.numIntervaloMin.Location = new System.Drawing.Point(11, 60);
            this.numIntervaloMin.Margin = new System.Windows.Forms.Padding(4);
            this.numIntervaloMin.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numIntervaloMin.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numIntervaloMin.Name = "numIntervaloMin";
            this.numIntervaloMin.Size = new System.Drawing.Size(134, 22);
            this.numIntervaloMin.TabIndex = 24;
            this.numIntervaloMin.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // chkIntervaloEmMinutos
            // 
            this.chkIntervaloEmMinutos.AutoSize = true;
            this.chkIntervaloEmMinutos.Location = new System.Drawing.Point(7, 0);
            this.chkIntervaloEmMinutos.Name = "chkIntervaloEmMinutos";
            this.chkIntervaloEmMinutos.Size = new System.Drawing.Size(150, 20);
            this.chkIntervaloEmMinutos.TabIndex = 23;
            this.chkIntervaloEmMinutos.TabStop = true;
            this.chkIntervaloEmMinutos.Text = "Intervalo em minutos";
            this.chkIntervaloEmMinutos.UseVisualStyleBackColor = true;
            this.chkIntervaloEmMinutos.CheckedChanged += new System.EventHandler(this.chkIntervaloEmMinutos_CheckedChanged);
            // 
            // lbIntervaloEmMin
            // 
            this.lbIntervaloEmMin.AutoSize = true;
            this.lbIntervaloEmMin.Location = new System.Drawing.Point(8, 30);
            this.lbIntervaloEmMin.Name = "lbIntervaloEmMin";
            this.lbIntervaloEmMin.Size = new System.Drawing.Size(129, 16);
            this.lbIntervaloEmMin.TabIndex = 1;
            this.lbIntervaloEmMin.Text = "Intervalo em minutos";
            // 
            // chkAtualizarPorIntervalo
            // 
            this.chkAtualizarPorIntervalo.AutoSize = true;
            this.chkAtualizarPorIntervalo.Location = new System.Drawing.Point(7, -1);
            this.chkAtualizarPorIntervalo.Name = "chkAtualizarPorIntervalo";
            this.chkAtualizarPorIntervalo.Size = new System.Drawing.Size(157, 20);
            this.chkAtualizarPorIntervalo.TabIndex = 0;
            this.chkAtualizarPorIntervalo.Text = "Atualizar por intervalo";
            this.chkAtualizarPorIntervalo.UseVisualStyleBackColor = true;
            this.chkAtualizarPorIntervalo.CheckedChanged += new System.EventHandler(this.chkAtualizarPorIntervalo_CheckedChanged);
            // 
            // chkAtualizacaoManual
            // 
            this.chkAtualizacaoManual.AutoSize = true;
            this.chkAtualizacaoManual.Location = new System.Drawing.Point(389, 21);
            this.chkAtualizacaoManual.Name = "chkAtualizacaoManual";
            this.chkAtualizacaoManual.Size = new System.Drawing.Size(146, 20);
            this.chkAtualizacaoManual.TabIndex = 19;
            this.chkAtualizacaoManual.Text = "Atualização manual";
            this.chkAtualizacaoManual.UseVisualStyleBackColor = true;
            // 
            // gbLojasGlobal
            // 
            this.gbLojasGlobal.Controls.Add(this.cbLojasGlobal);
            this.gbLojasGlobal.Controls.Add(this.groupBox1);
            this.gbLojasGlobal.Location = new System.Drawing.Point(13, 189);
            this.gbLojasGlobal.Margin = new System.Windows.Forms.Padding(4);
            this.gbLojasGlobal.Name = "gbLojasGlobal";
            this.gbLojasGlobal.Padding = new System.Windows.Forms.Padding(4);
            this.gbLojasGlobal.Size = new System.Drawing.Size(338, 338);
            this.gbLojasGlobal.TabIndex = 18;
            this.gbLojasGlobal.TabStop = false;
            this.gbLojasGlobal.Text = "Lojas do global";
            // 
            // cbLojasGlobal
            // 
            this.cbLojasGlobal.FormattingEnabled = true;
            this.cbLojasGlobal.Location = new System.Drawing.Point(7, 34);
            this.cbLojasGlobal.Name = "cbLojasGlobal";
            this.cbLojasGlobal.Size = new System.Drawing.Size(308, 276);
            this.cbLojasGlobal.TabIndex = 20;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(369, -108);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(624, 244);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Lojas do global";
            // 
            // gbLojaPrincipal
            // 
            this.gbLojaPrincipal.Controls.Add(this.btnCfgCadastro);
            this.gbLojaPrincipal.Controls.Add(this.chkHabilitaReplicacaoPorLojaPrincipal);
            this.gbLojaPrincipal.Controls.Add(this.cbLojaPrincipal);
            this.gbLojaPrincipal.Controls.Add(this.groupBox2);
            this.gbLojaPrincipal.Location = new System.Drawing.Point(13, 15);
            this.gbLojaPrincipal.Margin = new System.Windows.Forms.Padding(4);
            this.gbLojaPrincipal.Name = "gbLojaPrincipal";
            this.gbLojaPrincipal.Padding = new System.Windows.Forms.Padding(4);
            this.gbLojaPrincipal.Size = new System.Drawing.Size(338, 155);
            this.gbLojaPrincipal.TabIndex = 17;
            this.gbLojaPrincipal.TabStop = false;
            this.gbLojaPrincipal.Text = "Loja principal";
            // 
            // btnCfgCadastro
            // 
            this.btnCfgCadastro.Location = new System.Drawing.Point(7, 109);
            this.btnCfgCadastro.Name = "btnCfgCadastro";
            this.btnCfgCadastro.Size = new System.Drawing.Size(307, 23);
            this.btnCfgCadastro.TabIndex = 24;
            this.btnCfgCadastro.Text = "Configuração de cadastros";
            this.btnCfgCadastro.UseVisualStyleBackColor = true;
            this.btnCfgCadastro.Click += new System.EventHandler(this.btnCfgCadastro_Click);
            // 
            // chkHabilitaReplicacaoPorLojaPrincipal
            // 
            this.chkHabilitaReplicacaoPorLojaPrincipal.AutoSize = true;
            this.chkHabilitaReplicacaoPorLojaPrincipal.Location = new System.Drawing.Point(7, 83);
            this.chkHabilitaReplicacaoPorLojaPrincipal.Name = "chkHabilitaReplicacaoPorLojaPrincipal";
            this.chkHabilitaReplicacaoPorLojaPrincipal.Size = new System.Drawing.Size(242, 20);
            this.chkHabilitaReplicacaoPorLojaPrincipal.TabIndex = 23;
            this.chkHabilitaReplicacaoPorLojaPrincipal.Text = "Habilita replicação via loja principal";
            this.chkHabilitaReplicacaoPorLojaPrincipal.UseVisualStyleBackColor = true;
            this.chkHabilitaReplicacaoPorLojaPrincipal.CheckedChanged += new System.EventHandler(this.chkHabilitaReplicacaoPorLojaPrincipal_CheckedChanged);
            // 
            // cbLojaPrincipal
            // 
            this.cbLojaPrincipal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLojaPrincipal.FormattingEnabled = true;
            this.cbLojaPrincipal.Location = new System.Drawing.Point(7, 33);
            this.cbLojaPrincipal.Name = "cbLojaPrincipal";
            this.cbLojaPrincipal.Size = new System.Drawing.Size(308, 24);
            this.cbLojaPrincipal.TabIndex = 19;
            this.cbLojaPrincipal.SelectedIndexChanged += new System.EventHandler(this.cbLojaPrincipal_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(0, 174);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(338, 278);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Loja principal";
            // 
            // pBotoes
            // 
            this.pBotoes.Controls.Add(this.btnSair);
            this.pBotoes.Controls.Add(this.btnSalvar);
            this.pBotoes.Dock = System.Windows.Forms.DockStyle.Right;
            this.pBotoes.Location = new System.Drawing.Point(1091, 0);
            this.pBotoes.Margin = new System.Windows.Forms.Padding(4);
            this.pBotoes.Name = "pBotoes";
            this.pBotoes.Size = new System.Drawing.Size(128, 564);
            this.pBotoes.TabIndex = 0;
            // 
            // btnSair
            // 
            this.btnSair.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnSair.Image = global::MIT_MAN.Properties.Resources.Sair;
            this.btnSair.Location = new System.Drawing.Point(15, 496);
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
            // btnSalvar
            // 
            this.btnSalvar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnSalvar.Image = global::MIT_MAN.Properties.Resources.Salvar;
            this.btnSalvar.Location = new System.Drawing.Point(15, 15);
            this.btnSalvar.Margin = new System.Windows.Forms.Padding(4);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(100, 31);
            this.btnSalvar.TabIndex = 0;
            this.btnSalvar.Tag = "0026";
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSalvar.UseVisualStyleBackColor = false;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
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
            this.configuracao.OnDadoAtualizado += new System.EventHandler(this.configuracao_OnDadoAtualizado);
            this.configuracao.OnCadastroVazio += new System.EventHandler(this.configuracao_OnCadastroVazio);
            // 
            // frCfgEspelhoLoja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1219, 564);
            this.ControlBox = false;
            this.Controls.Add(this.pBotoes);
            this.Controls.Add(this.pCfgEspelhoLoja);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "frCfgEspelhoLoja";
            this.Text = "Configuração do Espelho de Loja";
            this.Load += new System.EventHandler(this.frConfiguracao_Load);
            this.pCfgEspelhoLoja.ResumeLayout(false);
            this.pCfgEspelhoLoja.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLojas)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.gbIntervaloFixo.ResumeLayout(false);
            this.gbIntervaloFixo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIntervaloMin)).EndInit();
            this.gbLojasGlobal.ResumeLayout(false);
            this.gbLojaPrincipal.ResumeLayout(false);
            this.gbLojaPrincipal.PerformLayout();
            this.pBotoes.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
