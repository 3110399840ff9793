namespace MIT_MAN
{
    partial class frAssociarListasDeMusicas
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frAssociarListasDeMusicas));
            this.gbFiltroItem = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.grpTipoExibicao = new System.Windows.Forms.GroupBox();
            this.rbNaoAssociados = new System.Windows.Forms.RadioButton();
            this.tbTodosItens = new System.Windows.Forms.RadioButton();
            this.btnFiltrar = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFiltroLista = new System.Windows.Forms.TextBox();
            this.btSair = new System.Windows.Forms.Button();
            this.gbAAssociar = new System.Windows.Forms.GroupBox();
            this.lvListaNaoAssociadas = new System.Windows.Forms.ListView();
            this.chCodigo = new System.Windows.Forms.ColumnHeader();
            this.chDescricao = new System.Windows.Forms.ColumnHeader();
            this.chDuracao = new System.Windows.Forms.ColumnHeader();
            this.panTool = new System.Windows.Forms.Panel();
            this.panCentralizaBtnAssocia = new System.Windows.Forms.Panel();
            this.btAssociarItens = new System.Windows.Forms.Button();
            this.btDesassociarItens = new System.Windows.Forms.Button();
            this.gbAssociados = new System.Windows.Forms.GroupBox();
            this.lvListaAssociadas = new System.Windows.Forms.ListView();
            this.chCodigoAssociado = new System.Windows.Forms.ColumnHeader();
            this.chDescricaoAssociado = new System.Windows.Forms.ColumnHeader();
            this.chDuracaoAssociado = new System.Windows.Forms.ColumnHeader();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblDuracaoTotalListaValue = new System.Windows.Forms.Label();
            this.lblDuracaoTotalLista = new System.Windows.Forms.Label();
            this.pnlCentralizaBtnOrdem = new System.Windows.Forms.Panel();
            this.btnAcima = new System.Windows.Forms.Button();
            this.btnAbaixo = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSair = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbFiltroItem.SuspendLayout();
            this.grpTipoExibicao.SuspendLayout();
            this.gbAAssociar.SuspendLayout();
            this.panTool.SuspendLayout();
            this.panCentralizaBtnAssocia.SuspendLayout();
            this.gbAssociados.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlCentralizaBtnOrdem.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFiltroItem
            // 
            this.gbFiltroItem.Controls.Add(this.panel4);
            this.gbFiltroItem.Controls.Add(this.grpTipoExibicao);
            this.gbFiltroItem.Controls.Add(this.btnFiltrar);
            this.gbFiltroItem.Controls.Add(this.label2);
            this.gbFiltroItem.Controls.Add(this.txtFiltroLista);
            this.gbFiltroItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbFiltroItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbFiltroItem.Location = new System.Drawing.Point(0, 0);
            this.gbFiltroItem.Name = "gbFiltroItem";
            this.gbFiltroItem.Size = new System.Drawing.Size(641, 78);
            this.gbFiltroItem.TabIndex = 20;
            this.gbFiltroItem.TabStop = false;
            this.gbFiltroItem.Text = "Filtro:";
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(539, 32);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(200, 100);
            this.panel4.TabIndex = 13;
            // 
            // grpTipoExibicao
            // 
            this.grpTipoExibicao.Controls.Add(this.rbNaoAssociados);
            this.grpTipoExibicao.Controls.Add(this.tbTodosItens);
            this.grpTipoExibicao.Location = new System.Drawing.Point(202, 16);
            this.grpTipoExibicao.Name = "grpTipoExibicao";
            this.grpTipoExibicao.Size = new System.Drawing.Size(173, 55);
            this.grpTipoExibicao.TabIndex = 11;
            this.grpTipoExibicao.TabStop = false;
            this.grpTipoExibicao.Text = "Exibir:";
            // 
            // rbNaoAssociados
            // 
            this.rbNaoAssociados.AutoSize = true;
            this.rbNaoAssociados.Checked = true;
            this.rbNaoAssociados.Location = new System.Drawing.Point(6, 32);
            this.rbNaoAssociados.Name = "rbNaoAssociados";
            this.rbNaoAssociados.Size = new System.Drawing.Size(129, 17);
            this.rbNaoAssociados.TabIndex = 1;
            this.rbNaoAssociados.TabStop = true;
            this.rbNaoAssociados.Text = "Listas não associadas";
            this.rbNaoAssociados.UseVisualStyleBackColor = true;
            // 
            // tbTodosItens
            // 
            this.tbTodosItens.AutoSize = true;
            this.tbTodosItens.Location = new System.Drawing.Point(6, 14);
            this.tbTodosItens.Name = "tbTodosItens";
            this.tbTodosItens.Size = new System.Drawing.Size(99, 17);
            this.tbTodosItens.TabIndex = 0;
            this.tbTodosItens.TabStop = true;
            this.tbTodosItens.Text = "Todos as Listas";
            this.tbTodosItens.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tbTodosItens.UseVisualStyleBackColor = true;
            // 
            // btnFiltrar
            // 
            this.btnFiltrar.Image = global::MIT_MAN.Properties.Resources.refresh_window_16;
            this.btnFiltrar.Location = new System.Drawing.Point(381, 22);
            this.btnFiltrar.Name = "btnFiltrar";
            this.btnFiltrar.Size = new System.Drawing.Size(75, 25);
            this.btnFiltrar.TabIndex = 12;
            this.btnFiltrar.Text = "Filtrar";
            this.btnFiltrar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFiltrar.UseVisualStyleBackColor = true;
            this.btnFiltrar.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(172, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Listas que contenham a descrição:";
            // 
            // txtFiltroLista
            // 
            this.txtFiltroLista.Location = new System.Drawing.Point(15, 32);
            this.txtFiltroLista.Name = "txtFiltroLista";
            this.txtFiltroLista.Size = new System.Drawing.Size(154, 20);
            this.txtFiltroLista.TabIndex = 8;
            // 
            // btSair
            // 
            this.btSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSair.ImageIndex = 4;
            this.btSair.Location = new System.Drawing.Point(749, 266);
            this.btSair.Name = "btSair";
            this.btSair.Size = new System.Drawing.Size(74, 25);
            this.btSair.TabIndex = 22;
            this.btSair.Text = "Sair";
            this.btSair.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btSair.UseVisualStyleBackColor = true;
            // 
            // gbAAssociar
            // 
            this.gbAAssociar.Controls.Add(this.lvListaNaoAssociadas);
            this.gbAAssociar.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbAAssociar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAAssociar.Location = new System.Drawing.Point(0, 78);
            this.gbAAssociar.Name = "gbAAssociar";
            this.gbAAssociar.Size = new System.Drawing.Size(641, 211);
            this.gbAAssociar.TabIndex = 23;
            this.gbAAssociar.TabStop = false;
            this.gbAAssociar.Text = "Lista de Músicas a Associar";
            // 
            // lvListaNaoAssociadas
            // 
            this.lvListaNaoAssociadas.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chCodigo,
            this.chDescricao,
            this.chDuracao});
            this.lvListaNaoAssociadas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvListaNaoAssociadas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvListaNaoAssociadas.FullRowSelect = true;
            this.lvListaNaoAssociadas.HideSelection = false;
            this.lvListaNaoAssociadas.Location = new System.Drawing.Point(3, 16);
            this.lvListaNaoAssociadas.Name = "lvListaNaoAssociadas";
            this.lvListaNaoAssociadas.Size = new System.Drawing.Size(635, 192);
            this.lvListaNaoAssociadas.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvListaNaoAssociadas.TabIndex = 2;
            this.lvListaNaoAssociadas.UseCompatibleStateImageBehavior = false;
            this.lvListaNaoAssociadas.View = System.Windows.Forms.View.Details;
            this.lvListaNaoAssociadas.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvItens_ColumnClick);
            // 
            // chCodigo
            // 
            this.chCodigo.Text = "Código";
            // 
            // chDescricao
            // 
            this.chDescricao.Text = "Descrição";
            this.chDescricao.Width = 380;
            // 
            // chDuracao
            // 
            this.chDuracao.Text = "Duração";
            this.chDuracao.Width = 250;
            // 
            // panTool
            // 
            this.panTool.Controls.Add(this.panCentralizaBtnAssocia);
            this.panTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTool.Location = new System.Drawing.Point(0, 289);
            this.panTool.Name = "panTool";
            this.panTool.Size = new System.Drawing.Size(641, 39);
            this.panTool.TabIndex = 24;
            // 
            // panCentralizaBtnAssocia
            // 
            this.panCentralizaBtnAssocia.Controls.Add(this.btAssociarItens);
            this.panCentralizaBtnAssocia.Controls.Add(this.btDesassociarItens);
            this.panCentralizaBtnAssocia.Location = new System.Drawing.Point(157, 4);
            this.panCentralizaBtnAssocia.Name = "panCentralizaBtnAssocia";
            this.panCentralizaBtnAssocia.Size = new System.Drawing.Size(337, 30);
            this.panCentralizaBtnAssocia.TabIndex = 7;
            // 
            // btAssociarItens
            // 
            this.btAssociarItens.Image = global::MIT_MAN.Properties.Resources.arrow_down;
            this.btAssociarItens.Location = new System.Drawing.Point(15, 3);
            this.btAssociarItens.Name = "btAssociarItens";
            this.btAssociarItens.Size = new System.Drawing.Size(147, 25);
            this.btAssociarItens.TabIndex = 5;
            this.btAssociarItens.Text = "Associar";
            this.btAssociarItens.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btAssociarItens.UseVisualStyleBackColor = true;
            this.btAssociarItens.Click += new System.EventHandler(this.btAssociarItens_Click);
            // 
            // btDesassociarItens
            // 
            this.btDesassociarItens.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btDesassociarItens.Image = global::MIT_MAN.Properties.Resources.arrow_up;
            this.btDesassociarItens.Location = new System.Drawing.Point(175, 3);
            this.btDesassociarItens.Name = "btDesassociarItens";
            this.btDesassociarItens.Size = new System.Drawing.Size(147, 25);
            this.btDesassociarItens.TabIndex = 6;
            this.btDesassociarItens.Text = "Desassociar";
            this.btDesassociarItens.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDesassociarItens.UseVisualStyleBackColor = true;
            this.btDesassociarItens.Click += new System.EventHandler(this.btDesassociarItens_Click);
            // 
            // gbAssociados
            // 
            this.gbAssociados.Controls.Add(this.lvListaAssociadas);
            this.gbAssociados.Controls.Add(this.panel3);
            this.gbAssociados.Controls.Add(this.panel2);
            this.gbAssociados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAssociados.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAssociados.Location = new System.Drawing.Point(0, 328);
            this.gbAssociados.Name = "gbAssociados";
            this.gbAssociados.Size = new System.Drawing.Size(641, 207);
            this.gbAssociados.TabIndex = 26;
            this.gbAssociados.TabStop = false;
            this.gbAssociados.Text = "Lista de Músicas Associadas";
            // 
            // lvListaAssociadas
            // 
            this.lvListaAssociadas.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chCodigoAssociado,
            this.chDescricaoAssociado,
            this.chDuracaoAssociado});
            this.lvListaAssociadas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvListaAssociadas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvListaAssociadas.FullRowSelect = true;
            this.lvListaAssociadas.HideSelection = false;
            this.lvListaAssociadas.Location = new System.Drawing.Point(3, 16);
            this.lvListaAssociadas.Name = "lvListaAssociadas";
            this.lvListaAssociadas.Size = new System.Drawing.Size(635, 91);
            this.lvListaAssociadas.TabIndex = 11;
            this.lvListaAssociadas.UseCompatibleStateImageBehavior = false;
            this.lvListaAssociadas.View = System.Windows.Forms.View.Details;
            // 
            // chCodigoAssociado
            // 
            this.chCodigoAssociado.Text = "Código";
            // 
            // chDescricaoAssociado
            // 
            this.chDescricaoAssociado.Text = "Descrição";
            this.chDescricaoAssociado.Width = 380;
            // 
            // chDuracaoAssociado
            // 
            this.chDuracaoAssociado.Text = "Duração";
            this.chDuracaoAssociado.Width = 250;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblDuracaoTotalListaValue);
            this.panel3.Controls.Add(this.lblDuracaoTotalLista);
            this.panel3.Controls.Add(this.pnlCentralizaBtnOrdem);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel3.Location = new System.Drawing.Point(3, 107);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(635, 58);
            this.panel3.TabIndex = 10;
            // 
            // lblDuracaoTotalListaValue
            // 
            this.lblDuracaoTotalListaValue.AutoSize = true;
            this.lblDuracaoTotalListaValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDuracaoTotalListaValue.Location = new System.Drawing.Point(571, 3);
            this.lblDuracaoTotalListaValue.Name = "lblDuracaoTotalListaValue";
            this.lblDuracaoTotalListaValue.Size = new System.Drawing.Size(57, 13);
            this.lblDuracaoTotalListaValue.TabIndex = 12;
            this.lblDuracaoTotalListaValue.Text = "00:00:00";
            // 
            // lblDuracaoTotalLista
            // 
            this.lblDuracaoTotalLista.AutoSize = true;
            this.lblDuracaoTotalLista.Location = new System.Drawing.Point(487, 3);
            this.lblDuracaoTotalLista.Name = "lblDuracaoTotalLista";
            this.lblDuracaoTotalLista.Size = new System.Drawing.Size(78, 13);
            this.lblDuracaoTotalLista.TabIndex = 11;
            this.lblDuracaoTotalLista.Text = "Duração Total:";
            // 
            // pnlCentralizaBtnOrdem
            // 
            this.pnlCentralizaBtnOrdem.Controls.Add(this.btnAcima);
            this.pnlCentralizaBtnOrdem.Controls.Add(this.btnAbaixo);
            this.pnlCentralizaBtnOrdem.Location = new System.Drawing.Point(149, 25);
            this.pnlCentralizaBtnOrdem.Name = "pnlCentralizaBtnOrdem";
            this.pnlCentralizaBtnOrdem.Size = new System.Drawing.Size(337, 30);
            this.pnlCentralizaBtnOrdem.TabIndex = 8;
            // 
            // btnAcima
            // 
            this.btnAcima.Image = global::MIT_MAN.Properties.Resources.icobtordemacima;
            this.btnAcima.Location = new System.Drawing.Point(93, 3);
            this.btnAcima.Name = "btnAcima";
            this.btnAcima.Size = new System.Drawing.Size(69, 25);
            this.btnAcima.TabIndex = 5;
            this.btnAcima.Text = "Acima";
            this.btnAcima.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAcima.UseVisualStyleBackColor = true;
            this.btnAcima.Click += new System.EventHandler(this.btnAcima_Click);
            // 
            // btnAbaixo
            // 
            this.btnAbaixo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbaixo.Image = global::MIT_MAN.Properties.Resources.icobtordemabaixo;
            this.btnAbaixo.Location = new System.Drawing.Point(175, 3);
            this.btnAbaixo.Name = "btnAbaixo";
            this.btnAbaixo.Size = new System.Drawing.Size(72, 25);
            this.btnAbaixo.TabIndex = 6;
            this.btnAbaixo.Text = "Abaixo";
            this.btnAbaixo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAbaixo.UseVisualStyleBackColor = true;
            this.btnAbaixo.Click += new System.EventHandler(this.btnAbaixo_Click);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new System.Drawing.Point(3, 165);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(635, 39);
            this.panel2.TabIndex = 9;
            // 
            // btnSair
            // 
            this.btnSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSair.Image = global::MIT_MAN.Properties.Resources.Sair;
            this.btnSair.Location = new System.Drawing.Point(555, 6);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(74, 25);
            this.btnSair.TabIndex = 8;
            this.btnSair.Text = "Sair";
            this.btnSair.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSair);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 501);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(641, 34);
            this.panel1.TabIndex = 25;
            // 
            // frAssociarListasDeMusicas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(641, 535);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gbAssociados);
            this.Controls.Add(this.panTool);
            this.Controls.Add(this.gbAAssociar);
            this.Controls.Add(this.gbFiltroItem);
            this.Controls.Add(this.btSair);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frAssociarListasDeMusicas";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Associar Lista de Música";
            this.Load += new System.EventHandler(this.frAssociarListasDeMusicas_Load);
            this.SizeChanged += new System.EventHandler(this.frAssociarListasDeMusicas_SizeChanged);
            this.gbFiltroItem.ResumeLayout(false);
            this.gbFiltroItem.PerformLayout();
            this.grpTipoExibicao.ResumeLayout(false);
            this.grpTipoExibicao.PerformLayout();
            this.gbAAssociar.ResumeLayout(false);
            this.panTool.ResumeLayout(false);
            this.panCentralizaBtnAssocia.ResumeLayout(false);
            this.gbAssociados.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnlCentralizaBtnOrdem.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbFiltroItem;
        private System.Windows.Forms.GroupBox grpTipoExibicao;
        private System.Windows.Forms.RadioButton rbNaoAssociados;
        private System.Windows.Forms.RadioButton tbTodosItens;
        private System.Windows.Forms.Button btnFiltrar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFiltroLista;
        private System.Windows.Forms.Button btSair;
        private System.Windows.Forms.GroupBox gbAAssociar;
        public System.Windows.Forms.ListView lvListaNaoAssociadas;
        private System.Windows.Forms.ColumnHeader chCodigo;
        private System.Windows.Forms.ColumnHeader chDescricao;
        private System.Windows.Forms.Panel panTool;
        private System.Windows.Forms.Panel panCentralizaBtnAssocia;
        private System.Windows.Forms.Button btAssociarItens;
        private System.Windows.Forms.Button btDesassociarItens;
        private System.Windows.Forms.GroupBox gbAssociados;
        private System.Windows.Forms.Panel pnlCentralizaBtnOrdem;
        private System.Windows.Forms.Button btnAcima;
        private System.Windows.Forms.Button btnAbaixo;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.ListView lvListaAssociadas;
        private System.Windows.Forms.ColumnHeader chCodigoAssociado;
        private System.Windows.Forms.ColumnHeader chDescricaoAssociado;
        private System.Windows.Forms.ColumnHeader chDuracao;
        private System.Windows.Forms.ColumnHeader chDuracaoAssociado;
        private System.Windows.Forms.Label lblDuracaoTotalListaValue;
        private System.Windows.Forms.Label lblDuracaoTotalLista;
        private System.Windows.Forms.Panel panel4;
    }
}
