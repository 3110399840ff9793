namespace Alnolor.MIT.Comuns
{
    partial class frAgendamentoAvancado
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
            this.ckInicio = new System.Windows.Forms.CheckBox();
            this.dtInicio = new System.Windows.Forms.DateTimePicker();
            this.ckTermino = new System.Windows.Forms.CheckBox();
            this.dtTermino = new System.Windows.Forms.DateTimePicker();
            this.grpAoTerminar = new System.Windows.Forms.GroupBox();
            this.rbMantem = new System.Windows.Forms.RadioButton();
            this.rbDesassocia = new System.Windows.Forms.RadioButton();
            this.rbExclui = new System.Windows.Forms.RadioButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.grpAoTerminar.SuspendLayout();
            this.SuspendLayout();
            // 
            // ckInicio
            // 
            this.ckInicio.AutoSize = true;
            this.ckInicio.Location = new System.Drawing.Point(12, 15);
            this.ckInicio.Name = "ckInicio";
            this.ckInicio.Size = new System.Drawing.Size(110, 17);
            this.ckInicio.TabIndex = 0;
            this.ckInicio.Text = "Iniciar exibição em";
            this.ckInicio.UseVisualStyleBackColor = true;
            this.ckInicio.CheckedChanged += new System.EventHandler(this.ck_CheckedChanged);
            // 
            // dtInicio
            // 
            this.dtInicio.CustomFormat = "dd/MM/yyyy HH:mm";
            this.dtInicio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtInicio.Location = new System.Drawing.Point(150, 12);
            this.dtInicio.Name = "dtInicio";
            this.dtInicio.Size = new System.Drawing.Size(130, 20);
            this.dtInicio.TabIndex = 1;
            // 
            // ckTermino
            // 
            this.ckTermino.AutoSize = true;
            this.ckTermino.Location = new System.Drawing.Point(12, 44);
            this.ckTermino.Name = "ckTermino";
            this.ckTermino.Size = new System.Drawing.Size(120, 17);
            this.ckTermino.TabIndex = 2;
            this.ckTermino.Text = "Encerrar exibição em";
            this.ckTermino.UseVisualStyleBackColor = true;
            this.ckTermino.CheckedChanged += new System.EventHandler(this.ck_CheckedChanged);
            // 
            // dtTermino
            // 
            this.dtTermino.CustomFormat = "dd/MM/yyyy HH:mm";
            this.dtTermino.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTermino.Location = new System.Drawing.Point(150, 41);
            this.dtTermino.Name = "dtTermino";
            this.dtTermino.Size = new System.Drawing.Size(130, 20);
            this.dtTermino.TabIndex = 3;
            // 
            // grpAoTerminar
            // 
            this.grpAoTerminar.Controls.Add(this.rbMantem);
            this.grpAoTerminar.Controls.Add(this.rbDesassocia);
            this.grpAoTerminar.Controls.Add(this.rbExclui);
            this.grpAoTerminar.Location = new System.Drawing.Point(12, 72);
            this.grpAoTerminar.Name = "grpAoTerminar";
            this.grpAoTerminar.Size = new System.Drawing.Size(268, 90);
            this.grpAoTerminar.TabIndex = 4;
            this.grpAoTerminar.TabStop = false;
            this.grpAoTerminar.Text = "Ao encerrar";
            // 
            // rbMantem
            // 
            this.rbMantem.AutoSize = true;
            this.rbMantem.Checked = true;
            this.rbMantem.Location = new System.Drawing.Point(12, 19);
            this.rbMantem.Name = "rbMantem";
            this.rbMantem.Size = new System.Drawing.Size(170, 17);
            this.rbMantem.TabIndex = 0;
            this.rbMantem.TabStop = true;
            this.rbMantem.Text = "Apenas deixar de exibir";
            this.rbMantem.UseVisualStyleBackColor = true;
            // 
            // rbDesassocia
            // 
            this.rbDesassocia.AutoSize = true;
            this.rbDesassocia.Location = new System.Drawing.Point(12, 42);
            this.rbDesassocia.Name = "rbDesassocia";
            this.rbDesassocia.Size = new System.Drawing.Size(170, 17);
            this.rbDesassocia.TabIndex = 1;
            this.rbDesassocia.Text = "Desassociar o conteúdo";
            this.rbDesassocia.UseVisualStyleBackColor = true;
            // 
            // rbExclui
            // 
            this.rbExclui.AutoSize = true;
            this.rbExclui.Location = new System.Drawing.Point(12, 65);
            this.rbExclui.Name = "rbExclui";
            this.rbExclui.Size = new System.Drawing.Size(170, 17);
            this.rbExclui.TabIndex = 2;
            this.rbExclui.Text = "Excluir o conteúdo";
            this.rbExclui.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(124, 172);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(205, 172);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 25);
            this.btnCancelar.TabIndex = 6;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // frAgendamentoAvancado
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(292, 209);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpAoTerminar);
            this.Controls.Add(this.dtTermino);
            this.Controls.Add(this.ckTermino);
            this.Controls.Add(this.dtInicio);
            this.Controls.Add(this.ckInicio);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frAgendamentoAvancado";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Agendamento avançado";
            this.Load += new System.EventHandler(this.frAgendamentoAvancado_Load);
            this.grpAoTerminar.ResumeLayout(false);
            this.grpAoTerminar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox ckInicio;
        private System.Windows.Forms.DateTimePicker dtInicio;
        private System.Windows.Forms.CheckBox ckTermino;
        private System.Windows.Forms.DateTimePicker dtTermino;
        private System.Windows.Forms.GroupBox grpAoTerminar;
        private System.Windows.Forms.RadioButton rbMantem;
        private System.Windows.Forms.RadioButton rbDesassocia;
        private System.Windows.Forms.RadioButton rbExclui;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancelar;
    }
}
