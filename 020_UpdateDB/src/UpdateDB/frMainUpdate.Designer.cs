namespace UpdateDB
{
    partial class frMainUpdate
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frMainUpdate));
            this.progressBarTotal = new System.Windows.Forms.ProgressBar();
            this.tmUpdate = new System.Windows.Forms.Timer(this.components);
            this.dgvProgresso = new System.Windows.Forms.DataGridView();
            this.lbVersao = new System.Windows.Forms.Label();
            this.dataGridViewProgressColumn1 = new Alnolor.UpdateDB.Controles.DataGridViewProgressColumn();
            this.clBalanca = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clTentativas = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clProgresso = new Alnolor.UpdateDB.Controles.DataGridViewProgressColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProgresso)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarTotal
            // 
            this.progressBarTotal.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBarTotal.Location = new System.Drawing.Point(0, 0);
            this.progressBarTotal.Name = "progressBarTotal";
            this.progressBarTotal.Size = new System.Drawing.Size(442, 23);
            this.progressBarTotal.TabIndex = 0;
            // 
            // tmUpdate
            // 
            this.tmUpdate.Interval = 500;
            this.tmUpdate.Tick += new System.EventHandler(this.tmUpdate_Tick);
            // 
            // dgvProgresso
            // 
            this.dgvProgresso.AllowUserToAddRows = false;
            this.dgvProgresso.AllowUserToDeleteRows = false;
            this.dgvProgresso.AllowUserToResizeRows = false;
            this.dgvProgresso.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvProgresso.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvProgresso.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvProgresso.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProgresso.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clBalanca,
            this.clTentativas,
            this.clProgresso});
            this.dgvProgresso.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvProgresso.Location = new System.Drawing.Point(0, 23);
            this.dgvProgresso.MinimumSize = new System.Drawing.Size(200, 22);
            this.dgvProgresso.MultiSelect = false;
            this.dgvProgresso.Name = "dgvProgresso";
            this.dgvProgresso.ReadOnly = true;
            this.dgvProgresso.RowHeadersVisible = false;
            this.dgvProgresso.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvProgresso.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProgresso.Size = new System.Drawing.Size(442, 350);
            this.dgvProgresso.TabIndex = 3;
            // 
            // lbVersao
            // 
            this.lbVersao.BackColor = System.Drawing.Color.Transparent;
            this.lbVersao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbVersao.ForeColor = System.Drawing.SystemColors.Window;
            this.lbVersao.Location = new System.Drawing.Point(0, 376);
            this.lbVersao.Name = "lbVersao";
            this.lbVersao.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbVersao.Size = new System.Drawing.Size(438, 13);
            this.lbVersao.TabIndex = 4;
            this.lbVersao.Text = "Versão 1.0.0";
            this.lbVersao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dataGridViewProgressColumn1
            // 
            this.dataGridViewProgressColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewProgressColumn1.DataPropertyName = "PercentualProgresso";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = resources.GetObject("dataGridViewCellStyle2.NullValue");
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewProgressColumn1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewProgressColumn1.HeaderText = "ProgressoXX";
            this.dataGridViewProgressColumn1.MinimumWidth = 80;
            this.dataGridViewProgressColumn1.Name = "dataGridViewProgressColumn1";
            // 
            // clBalanca
            // 
            this.clBalanca.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clBalanca.DataPropertyName = "LojaCodigo";
            this.clBalanca.HeaderText = "Loja";
            this.clBalanca.MinimumWidth = 70;
            this.clBalanca.Name = "clBalanca";
            this.clBalanca.ReadOnly = true;
            this.clBalanca.Width = 70;
            // 
            // clTentativas
            // 
            this.clTentativas.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clTentativas.DataPropertyName = "LojaDescricao";
            this.clTentativas.HeaderText = "Descrição";
            this.clTentativas.MinimumWidth = 150;
            this.clTentativas.Name = "clTentativas";
            this.clTentativas.ReadOnly = true;
            this.clTentativas.Width = 150;
            // 
            // clProgresso
            // 
            this.clProgresso.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clProgresso.DataPropertyName = "PercentualProgresso";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = resources.GetObject("dataGridViewCellStyle1.NullValue");
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.clProgresso.DefaultCellStyle = dataGridViewCellStyle1;
            this.clProgresso.HeaderText = "Processamento";
            this.clProgresso.MinimumWidth = 80;
            this.clProgresso.Name = "clProgresso";
            this.clProgresso.ReadOnly = true;
            // 
            // frMainUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 391);
            this.ControlBox = false;
            this.Controls.Add(this.lbVersao);
            this.Controls.Add(this.dgvProgresso);
            this.Controls.Add(this.progressBarTotal);
            this.Name = "frMainUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "";
            this.Text = "Aguarde atualização do(s) banco(s) de dados...";
            this.Load += new System.EventHandler(this.frMainUpdate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProgresso)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ProgressBar progressBarTotal;
        private System.Windows.Forms.Timer tmUpdate;
        public System.Windows.Forms.DataGridView dgvProgresso;
        private System.Windows.Forms.Label lbVersao;
        private Alnolor.UpdateDB.Controles.DataGridViewProgressColumn dataGridViewProgressColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn clBalanca;
        private System.Windows.Forms.DataGridViewTextBoxColumn clTentativas;
        private Alnolor.UpdateDB.Controles.DataGridViewProgressColumn clProgresso;
    }
}
