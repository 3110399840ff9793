namespace Alnolor.MIT.Comuns
{
    partial class frPopupEditaCampo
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
            this.lbCampo = new System.Windows.Forms.Label();
            this.txtTexto = new System.Windows.Forms.TextBox();
            this.btnLimpar = new System.Windows.Forms.Button();
            this.grpItem = new System.Windows.Forms.GroupBox();
            this.ckAssociarItem = new System.Windows.Forms.CheckBox();
            this.edCodigoItem = new System.Windows.Forms.NumericUpDown();
            this.ckAlterarCor = new System.Windows.Forms.CheckBox();
            this.btnCor = new System.Windows.Forms.Button();
            this.ckAlterarTamanho = new System.Windows.Forms.CheckBox();
            this.edTamanho = new System.Windows.Forms.NumericUpDown();
            this.ckAlterarEfeito = new System.Windows.Forms.CheckBox();
            this.cbEfeito = new System.Windows.Forms.ComboBox();
            this.lbDuracao = new System.Windows.Forms.Label();
            this.edDuracao = new System.Windows.Forms.NumericUpDown();
            this.lbDelay = new System.Windows.Forms.Label();
            this.edDelay = new System.Windows.Forms.NumericUpDown();
            this.lbRepeticoes = new System.Windows.Forms.Label();
            this.edRepeticoes = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.grpItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edCodigoItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edTamanho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edDuracao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edRepeticoes)).BeginInit();
            this.SuspendLayout();
            // 
            // lbCampo
            // 
            this.lbCampo.AutoSize = true;
            this.lbCampo.Location = new System.Drawing.Point(12, 9);
            this.lbCampo.Name = "lbCampo";
            this.lbCampo.Size = new System.Drawing.Size(360, 13);
            this.lbCampo.TabIndex = 0;
            this.lbCampo.Text = "Campo";
            // 
            // txtTexto
            // 
            this.txtTexto.Location = new System.Drawing.Point(12, 27);
            this.txtTexto.Name = "txtTexto";
            this.txtTexto.Size = new System.Drawing.Size(360, 60);
            this.txtTexto.TabIndex = 1;
            this.txtTexto.Multiline = true;
            this.txtTexto.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // btnLimpar
            // 
            this.btnLimpar.Location = new System.Drawing.Point(297, 90);
            this.btnLimpar.Name = "btnLimpar";
            this.btnLimpar.Size = new System.Drawing.Size(75, 23);
            this.btnLimpar.TabIndex = 2;
            this.btnLimpar.Text = "Limpar";
            this.btnLimpar.UseVisualStyleBackColor = true;
            this.btnLimpar.Click += new System.EventHandler(this.btnLimpar_Click);
            // 
            // grpItem
            // 
            this.grpItem.Location = new System.Drawing.Point(12, 116);
            this.grpItem.Name = "grpItem";
            this.grpItem.Size = new System.Drawing.Size(360, 48);
            this.grpItem.TabIndex = 3;
            this.grpItem.Controls.Add(this.ckAssociarItem);
            this.grpItem.Controls.Add(this.edCodigoItem);
            this.grpItem.TabStop = false;
            this.grpItem.Text = "Item";
            // 
            // ckAssociarItem
            // 
            this.ckAssociarItem.AutoSize = true;
            this.ckAssociarItem.Location = new System.Drawing.Point(10, 20);
            this.ckAssociarItem.Name = "ckAssociarItem";
            this.ckAssociarItem.Size = new System.Drawing.Size(150, 17);
            this.ckAssociarItem.TabIndex = 4;
            this.ckAssociarItem.Text = "Associar ao item código";
            this.ckAssociarItem.UseVisualStyleBackColor = true;
            this.ckAssociarItem.CheckedChanged += new System.EventHandler(this.ck_CheckedChanged);
            // 
            // edCodigoItem
            // 
            this.edCodigoItem.Location = new System.Drawing.Point(170, 18);
            this.edCodigoItem.Name = "edCodigoItem";
            this.edCodigoItem.Size = new System.Drawing.Size(90, 20);
            this.edCodigoItem.TabIndex = 5;
            this.edCodigoItem.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            // 
            // ckAlterarCor
            // 
            this.ckAlterarCor.AutoSize = true;
            this.ckAlterarCor.Location = new System.Drawing.Point(12, 176);
            this.ckAlterarCor.Name = "ckAlterarCor";
            this.ckAlterarCor.Size = new System.Drawing.Size(110, 17);
            this.ckAlterarCor.TabIndex = 6;
            this.ckAlterarCor.Text = "Alterar cor";
            this.ckAlterarCor.UseVisualStyleBackColor = true;
            this.ckAlterarCor.CheckedChanged += new System.EventHandler(this.ck_CheckedChanged);
            // 
            // btnCor
            // 
            this.btnCor.Location = new System.Drawing.Point(130, 172);
            this.btnCor.Name = "btnCor";
            this.btnCor.Size = new System.Drawing.Size(60, 23);
            this.btnCor.TabIndex = 7;
            this.btnCor.BackColor = System.Drawing.Color.Black;
            this.btnCor.Click += new System.EventHandler(this.btnCor_Click);
            // 
            // ckAlterarTamanho
            // 
            this.ckAlterarTamanho.AutoSize = true;
            this.ckAlterarTamanho.Location = new System.Drawing.Point(200, 176);
            this.ckAlterarTamanho.Name = "ckAlterarTamanho";
            this.ckAlterarTamanho.Size = new System.Drawing.Size(110, 17);
            this.ckAlterarTamanho.TabIndex = 8;
            this.ckAlterarTamanho.Text = "Alterar tamanho";
            this.ckAlterarTamanho.UseVisualStyleBackColor = true;
            this.ckAlterarTamanho.CheckedChanged += new System.EventHandler(this.ck_CheckedChanged);
            // 
            // edTamanho
            // 
            this.edTamanho.Location = new System.Drawing.Point(312, 174);
            this.edTamanho.Name = "edTamanho";
            this.edTamanho.Size = new System.Drawing.Size(60, 20);
            this.edTamanho.TabIndex = 9;
            this.edTamanho.DecimalPlaces = 1;
            this.edTamanho.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.edTamanho.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.edTamanho.Value = new decimal(new int[] { 12, 0, 0, 0 });
            // 
            // ckAlterarEfeito
            // 
            this.ckAlterarEfeito.AutoSize = true;
            this.ckAlterarEfeito.Location = new System.Drawing.Point(12, 208);
            this.ckAlterarEfeito.Name = "ckAlterarEfeito";
            this.ckAlterarEfeito.Size = new System.Drawing.Size(110, 17);
            this.ckAlterarEfeito.TabIndex = 10;
            this.ckAlterarEfeito.Text = "Alterar efeito";
            this.ckAlterarEfeito.UseVisualStyleBackColor = true;
            this.ckAlterarEfeito.CheckedChanged += new System.EventHandler(this.ck_CheckedChanged);
            // 
            // cbEfeito
            // 
            this.cbEfeito.Location = new System.Drawing.Point(130, 205);
            this.cbEfeito.Name = "cbEfeito";
            this.cbEfeito.Size = new System.Drawing.Size(242, 21);
            this.cbEfeito.TabIndex = 11;
            this.cbEfeito.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEfeito.Items.AddRange(new object[] { "bounce", "flash", "pulse", "rubberBand", "shake", "swing", "tada", "wobble" });
            // 
            // lbDuracao
            // 
            this.lbDuracao.AutoSize = true;
            this.lbDuracao.Location = new System.Drawing.Point(12, 238);
            this.lbDuracao.Name = "lbDuracao";
            this.lbDuracao.Size = new System.Drawing.Size(90, 13);
            this.lbDuracao.TabIndex = 12;
            this.lbDuracao.Text = "Duração (s)";
            // 
            // edDuracao
            // 
            this.edDuracao.Location = new System.Drawing.Point(12, 254);
            this.edDuracao.Name = "edDuracao";
            this.edDuracao.Size = new System.Drawing.Size(80, 20);
            this.edDuracao.TabIndex = 13;
            this.edDuracao.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // lbDelay
            // 
            this.lbDelay.AutoSize = true;
            this.lbDelay.Location = new System.Drawing.Point(130, 238);
            this.lbDelay.Name = "lbDelay";
            this.lbDelay.Size = new System.Drawing.Size(90, 13);
            this.lbDelay.TabIndex = 14;
            this.lbDelay.Text = "Atraso (s)";
            // 
            // edDelay
            // 
            this.edDelay.Location = new System.Drawing.Point(130, 254);
            this.edDelay.Name = "edDelay";
            this.edDelay.Size = new System.Drawing.Size(80, 20);
            this.edDelay.TabIndex = 15;
            // 
            // lbRepeticoes
            // 
            this.lbRepeticoes.AutoSize = true;
            this.lbRepeticoes.Location = new System.Drawing.Point(250, 238);
            this.lbRepeticoes.Name = "lbRepeticoes";
            this.lbRepeticoes.Size = new System.Drawing.Size(90, 13);
            this.lbRepeticoes.TabIndex = 16;
            this.lbRepeticoes.Text = "Repetições";
            // 
            // edRepeticoes
            // 
            this.edRepeticoes.Location = new System.Drawing.Point(250, 254);
            this.edRepeticoes.Name = "edRepeticoes";
            this.edRepeticoes.Size = new System.Drawing.Size(80, 20);
            this.edRepeticoes.TabIndex = 17;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(216, 290);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.TabIndex = 18;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(297, 290);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 25);
            this.btnCancelar.TabIndex = 19;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // frPopupEditaCampo
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(384, 327);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.edRepeticoes);
            this.Controls.Add(this.lbRepeticoes);
            this.Controls.Add(this.edDelay);
            this.Controls.Add(this.lbDelay);
            this.Controls.Add(this.edDuracao);
            this.Controls.Add(this.lbDuracao);
            this.Controls.Add(this.cbEfeito);
            this.Controls.Add(this.ckAlterarEfeito);
            this.Controls.Add(this.edTamanho);
            this.Controls.Add(this.ckAlterarTamanho);
            this.Controls.Add(this.btnCor);
            this.Controls.Add(this.ckAlterarCor);
            this.Controls.Add(this.grpItem);
            this.Controls.Add(this.btnLimpar);
            this.Controls.Add(this.txtTexto);
            this.Controls.Add(this.lbCampo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frPopupEditaCampo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edição do campo";
            this.Load += new System.EventHandler(this.frPopupEditaCampo_Load);
            this.Shown += new System.EventHandler(this.frPopupEditaCampo_Shown);
            this.grpItem.ResumeLayout(false);
            this.grpItem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edCodigoItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edTamanho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edDuracao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edRepeticoes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbCampo;
        private System.Windows.Forms.TextBox txtTexto;
        private System.Windows.Forms.Button btnLimpar;
        private System.Windows.Forms.GroupBox grpItem;
        private System.Windows.Forms.CheckBox ckAssociarItem;
        private System.Windows.Forms.NumericUpDown edCodigoItem;
        private System.Windows.Forms.CheckBox ckAlterarCor;
        private System.Windows.Forms.Button btnCor;
        private System.Windows.Forms.CheckBox ckAlterarTamanho;
        private System.Windows.Forms.NumericUpDown edTamanho;
        private System.Windows.Forms.CheckBox ckAlterarEfeito;
        private System.Windows.Forms.ComboBox cbEfeito;
        private System.Windows.Forms.Label lbDuracao;
        private System.Windows.Forms.NumericUpDown edDuracao;
        private System.Windows.Forms.Label lbDelay;
        private System.Windows.Forms.NumericUpDown edDelay;
        private System.Windows.Forms.Label lbRepeticoes;
        private System.Windows.Forms.NumericUpDown edRepeticoes;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancelar;
    }
}
