namespace talnevan.lmp.forms
{
    partial class frConfiguracaoLMP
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
            this.lblPorta = new System.Windows.Forms.Label();
            this.edPorta = new System.Windows.Forms.NumericUpDown();
            this.lblIntervalo = new System.Windows.Forms.Label();
            this.edIntervalo = new System.Windows.Forms.NumericUpDown();
            this.lblAmbiente = new System.Windows.Forms.Label();
            this.cbAmbiente = new System.Windows.Forms.ComboBox();
            this.ckLicencaCloud = new System.Windows.Forms.CheckBox();
            this.ckGeraLogIoT = new System.Windows.Forms.CheckBox();
            this.lvLicencas = new System.Windows.Forms.ListView();
            this.clIdentificacao = new System.Windows.Forms.ColumnHeader();
            this.clProduto = new System.Windows.Forms.ColumnHeader();
            this.btnRemover = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.edPorta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edIntervalo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPorta
            // 
            this.lblPorta.AutoSize = true;
            this.lblPorta.Location = new System.Drawing.Point(12, 15);
            this.lblPorta.Name = "lblPorta";
            this.lblPorta.Size = new System.Drawing.Size(32, 13);
            this.lblPorta.TabIndex = 0;
            this.lblPorta.Tag = "214";
            this.lblPorta.Text = "Porta";
            // 
            // edPorta
            // 
            this.edPorta.Location = new System.Drawing.Point(160, 12);
            this.edPorta.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.edPorta.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.edPorta.Name = "edPorta";
            this.edPorta.Size = new System.Drawing.Size(80, 20);
            this.edPorta.TabIndex = 1;
            this.edPorta.Value = new decimal(new int[] { 4000, 0, 0, 0 });
            // 
            // lblIntervalo
            // 
            this.lblIntervalo.AutoSize = true;
            this.lblIntervalo.Location = new System.Drawing.Point(12, 41);
            this.lblIntervalo.Name = "lblIntervalo";
            this.lblIntervalo.Size = new System.Drawing.Size(130, 13);
            this.lblIntervalo.TabIndex = 2;
            this.lblIntervalo.Tag = "215";
            this.lblIntervalo.Text = "Intervalo de consulta (ms)";
            // 
            // edIntervalo
            // 
            this.edIntervalo.Increment = new decimal(new int[] { 1000, 0, 0, 0 });
            this.edIntervalo.Location = new System.Drawing.Point(160, 38);
            this.edIntervalo.Maximum = new decimal(new int[] { 3600000, 0, 0, 0 });
            this.edIntervalo.Minimum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.edIntervalo.Name = "edIntervalo";
            this.edIntervalo.Size = new System.Drawing.Size(80, 20);
            this.edIntervalo.TabIndex = 3;
            this.edIntervalo.Value = new decimal(new int[] { 10000, 0, 0, 0 });
            // 
            // lblAmbiente
            // 
            this.lblAmbiente.AutoSize = true;
            this.lblAmbiente.Location = new System.Drawing.Point(12, 67);
            this.lblAmbiente.Name = "lblAmbiente";
            this.lblAmbiente.Size = new System.Drawing.Size(51, 13);
            this.lblAmbiente.TabIndex = 4;
            this.lblAmbiente.Tag = "205";
            this.lblAmbiente.Text = "Ambiente";
            // 
            // cbAmbiente
            // 
            this.cbAmbiente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAmbiente.Location = new System.Drawing.Point(160, 64);
            this.cbAmbiente.Name = "cbAmbiente";
            this.cbAmbiente.Size = new System.Drawing.Size(160, 21);
            this.cbAmbiente.TabIndex = 5;
            // 
            // ckLicencaCloud
            // 
            this.ckLicencaCloud.AutoSize = true;
            this.ckLicencaCloud.Location = new System.Drawing.Point(15, 93);
            this.ckLicencaCloud.Name = "ckLicencaCloud";
            this.ckLicencaCloud.Size = new System.Drawing.Size(120, 17);
            this.ckLicencaCloud.TabIndex = 6;
            this.ckLicencaCloud.Tag = "216";
            this.ckLicencaCloud.Text = "Usar licença cloud";
            this.ckLicencaCloud.UseVisualStyleBackColor = true;
            // 
            // ckGeraLogIoT
            // 
            this.ckGeraLogIoT.AutoSize = true;
            this.ckGeraLogIoT.Location = new System.Drawing.Point(160, 93);
            this.ckGeraLogIoT.Name = "ckGeraLogIoT";
            this.ckGeraLogIoT.Size = new System.Drawing.Size(90, 17);
            this.ckGeraLogIoT.TabIndex = 7;
            this.ckGeraLogIoT.Tag = "217";
            this.ckGeraLogIoT.Text = "Gerar log IoT";
            this.ckGeraLogIoT.UseVisualStyleBackColor = true;
            // 
            // lvLicencas
            // 
            this.lvLicencas.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.clIdentificacao, this.clProduto });
            this.lvLicencas.FullRowSelect = true;
            this.lvLicencas.HideSelection = false;
            this.lvLicencas.Location = new System.Drawing.Point(12, 118);
            this.lvLicencas.MultiSelect = false;
            this.lvLicencas.Name = "lvLicencas";
            this.lvLicencas.Size = new System.Drawing.Size(400, 120);
            this.lvLicencas.TabIndex = 8;
            this.lvLicencas.UseCompatibleStateImageBehavior = false;
            this.lvLicencas.View = System.Windows.Forms.View.Details;
            // 
            // clIdentificacao
            // 
            this.clIdentificacao.Tag = "19";
            this.clIdentificacao.Text = "Identificação";
            this.clIdentificacao.Width = 260;
            // 
            // clProduto
            // 
            this.clProduto.Tag = "43";
            this.clProduto.Text = "Produto";
            this.clProduto.Width = 120;
            // 
            // btnRemover
            // 
            this.btnRemover.Location = new System.Drawing.Point(418, 118);
            this.btnRemover.Name = "btnRemover";
            this.btnRemover.Size = new System.Drawing.Size(75, 25);
            this.btnRemover.TabIndex = 9;
            this.btnRemover.Tag = "218";
            this.btnRemover.Text = "Remover";
            this.btnRemover.UseVisualStyleBackColor = true;
            this.btnRemover.Click += new System.EventHandler(this.btnRemover_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(337, 248);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(75, 25);
            this.btnSalvar.TabIndex = 10;
            this.btnSalvar.Tag = "21";
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(418, 248);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 25);
            this.btnCancelar.TabIndex = 11;
            this.btnCancelar.Tag = "35";
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // frConfiguracaoLMP
            // 
            this.AcceptButton = this.btnSalvar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(505, 285);
            this.Controls.Add(this.lblPorta);
            this.Controls.Add(this.edPorta);
            this.Controls.Add(this.lblIntervalo);
            this.Controls.Add(this.edIntervalo);
            this.Controls.Add(this.lblAmbiente);
            this.Controls.Add(this.cbAmbiente);
            this.Controls.Add(this.ckLicencaCloud);
            this.Controls.Add(this.ckGeraLogIoT);
            this.Controls.Add(this.lvLicencas);
            this.Controls.Add(this.btnRemover);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frConfiguracaoLMP";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "213";
            this.Text = "Configuração do LMP";
            this.Load += new System.EventHandler(this.frConfiguracaoLMP_Load);
            ((System.ComponentModel.ISupportInitialize)(this.edPorta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edIntervalo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblPorta;
        private System.Windows.Forms.NumericUpDown edPorta;
        private System.Windows.Forms.Label lblIntervalo;
        private System.Windows.Forms.NumericUpDown edIntervalo;
        private System.Windows.Forms.Label lblAmbiente;
        private System.Windows.Forms.ComboBox cbAmbiente;
        private System.Windows.Forms.CheckBox ckLicencaCloud;
        private System.Windows.Forms.CheckBox ckGeraLogIoT;
        private System.Windows.Forms.ListView lvLicencas;
        private System.Windows.Forms.ColumnHeader clIdentificacao;
        private System.Windows.Forms.ColumnHeader clProduto;
        private System.Windows.Forms.Button btnRemover;
        private System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
