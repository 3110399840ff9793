namespace MIT_MAN
{
    partial class frCfgLojas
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
            System.Windows.Forms.DataGridViewCellStyle estiloCodigo = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frCfgLojas));
            this.dgLojas = new System.Windows.Forms.DataGridView();
            this.clCodigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clLoja = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clConexao = new System.Windows.Forms.DataGridViewButtonColumn();
            this.clStringConexao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pBotoes = new System.Windows.Forms.Panel();
            this.btnSair = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnSalvar = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbQtd = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnConfigMitMan = new System.Windows.Forms.Button();
            this.btnRemover = new System.Windows.Forms.Button();
            this.btnAdicionar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgLojas)).BeginInit();
            this.pBotoes.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgLojas
            // 
            this.dgLojas.AllowUserToAddRows = false;
            this.dgLojas.AllowUserToDeleteRows = false;
            this.dgLojas.AllowUserToResizeColumns = false;
            this.dgLojas.AllowUserToResizeRows = false;
            this.dgLojas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgLojas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clCodigo,
            this.clLoja,
            this.clConexao,
            this.clStringConexao});
            this.dgLojas.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgLojas.Location = new System.Drawing.Point(12, 12);
            this.dgLojas.Name = "dgLojas";
            this.dgLojas.RowHeadersVisible = false;
            this.dgLojas.Size = new System.Drawing.Size(330, 230);
            this.dgLojas.TabIndex = 0;
            this.dgLojas.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgProgramacao_CellClick);
            this.dgLojas.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgLojas_CellValidated);
            this.dgLojas.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgLojas_CellValidating);
            // 
            // clCodigo
            // 
            estiloCodigo.Format = "N0";
            this.clCodigo.DefaultCellStyle = estiloCodigo;
            this.clCodigo.HeaderText = "Código";
            this.clCodigo.MaxInputLength = 4;
            this.clCodigo.Name = "clCodigo";
            this.clCodigo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clCodigo.ToolTipText = "Código da Loja";
            // 
            // clLoja
            // 
            this.clLoja.HeaderText = "Loja";
            this.clLoja.MaxInputLength = 200;
            this.clLoja.Name = "clLoja";
            this.clLoja.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clLoja.ToolTipText = "Nome da Loja";
            // 
            // clConexao
            // 
            this.clConexao.HeaderText = "Conexão";
            this.clConexao.Name = "clConexao";
            // 
            // clStringConexao
            // 
            this.clStringConexao.HeaderText = "StringConexao";
            this.clStringConexao.Name = "clStringConexao";
            this.clStringConexao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clStringConexao.Visible = false;
            // 
            // pBotoes
            // 
            this.pBotoes.Controls.Add(this.btnSair);
            this.pBotoes.Controls.Add(this.btnSalvar);
            this.pBotoes.Dock = System.Windows.Forms.DockStyle.Right;
            this.pBotoes.Location = new System.Drawing.Point(349, 0);
            this.pBotoes.Name = "pBotoes";
            this.pBotoes.Size = new System.Drawing.Size(96, 287);
            this.pBotoes.TabIndex = 4;
            // 
            // btnSair
            // 
            this.btnSair.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnSair.Image = global::MIT_MAN.Properties.Resources.Sair;
            this.btnSair.Location = new System.Drawing.Point(9, 248);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 25);
            this.btnSair.TabIndex = 1;
            this.btnSair.Tag = "0026";
            this.btnSair.Text = "Sair";
            this.btnSair.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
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
            // 
            // btnSalvar
            // 
            this.btnSalvar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnSalvar.Image = global::MIT_MAN.Properties.Resources.Salvar;
            this.btnSalvar.Location = new System.Drawing.Point(9, 12);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(75, 25);
            this.btnSalvar.TabIndex = 0;
            this.btnSalvar.Tag = "0026";
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSalvar.UseVisualStyleBackColor = false;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Código";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Loja";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "StringConexao";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Visible = false;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.lbQtd});
            this.statusStrip.Location = new System.Drawing.Point(0, 287);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(445, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 3;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(180, 17);
            this.toolStripStatusLabel1.Text = "Quantidade de lojas cadastradas:";
            // 
            // lbQtd
            // 
            this.lbQtd.Name = "lbQtd";
            this.lbQtd.Size = new System.Drawing.Size(13, 17);
            this.lbQtd.Text = "0";
            // 
            // btnConfigMitMan
            // 
            this.btnConfigMitMan.Image = global::MIT_MAN.Properties.Resources.server;
            this.btnConfigMitMan.Location = new System.Drawing.Point(12, 248);
            this.btnConfigMitMan.Name = "btnConfigMitMan";
            this.btnConfigMitMan.Size = new System.Drawing.Size(118, 25);
            this.btnConfigMitMan.TabIndex = 5;
            this.btnConfigMitMan.Text = "MIT 7";
            this.btnConfigMitMan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConfigMitMan.UseVisualStyleBackColor = true;
            this.btnConfigMitMan.Click += new System.EventHandler(this.btnConfigMitMan_Click);
            // 
            // btnRemover
            // 
            this.btnRemover.Image = global::MIT_MAN.Properties.Resources.icobtDesassociar;
            this.btnRemover.Location = new System.Drawing.Point(242, 248);
            this.btnRemover.Name = "btnRemover";
            this.btnRemover.Size = new System.Drawing.Size(100, 25);
            this.btnRemover.TabIndex = 2;
            this.btnRemover.Text = "Remover";
            this.btnRemover.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemover.UseVisualStyleBackColor = true;
            this.btnRemover.Click += new System.EventHandler(this.btnRemover_Click);
            // 
            // btnAdicionar
            // 
            this.btnAdicionar.Image = global::MIT_MAN.Properties.Resources.icobtAssociar;
            this.btnAdicionar.Location = new System.Drawing.Point(136, 248);
            this.btnAdicionar.Name = "btnAdicionar";
            this.btnAdicionar.Size = new System.Drawing.Size(100, 25);
            this.btnAdicionar.TabIndex = 1;
            this.btnAdicionar.Text = "Adicionar...";
            this.btnAdicionar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAdicionar.UseVisualStyleBackColor = true;
            this.btnAdicionar.Click += new System.EventHandler(this.btnAdicionar_Click);
            // 
            // frCfgLojas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 309);
            this.ControlBox = false;
            this.Controls.Add(this.btnConfigMitMan);
            this.Controls.Add(this.pBotoes);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.dgLojas);
            this.Controls.Add(this.btnRemover);
            this.Controls.Add(this.btnAdicionar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frCfgLojas";
            this.Text = "Configuração de lojas do MIT 7";
            this.Load += new System.EventHandler(this.frPrincipalCfg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgLojas)).EndInit();
            this.pBotoes.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnRemover;
        private System.Windows.Forms.Button btnAdicionar;
        private System.Windows.Forms.DataGridView dgLojas;
        public System.Windows.Forms.Panel pBotoes;
        public System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.ImageList imageList;
        public System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel lbQtd;
        private System.Windows.Forms.Button btnConfigMitMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn clCodigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clLoja;
        private System.Windows.Forms.DataGridViewButtonColumn clConexao;
        private System.Windows.Forms.DataGridViewTextBoxColumn clStringConexao;
    }
}
