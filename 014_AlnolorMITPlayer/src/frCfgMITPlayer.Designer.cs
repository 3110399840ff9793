namespace Alnolor.MIT.Player
{
    partial class frCfgMITPlayer
    {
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
            this.lbIPServidorMITManager = new System.Windows.Forms.Label();
            this.txtIPServidorMITManager = new System.Windows.Forms.TextBox();
            this.chkValidaIPdoMITManager = new System.Windows.Forms.CheckBox();
            this.btSalvar = new System.Windows.Forms.Button();
            this.btCancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbIPServidorMITManager
            // 
            this.lbIPServidorMITManager.AutoSize = true;
            this.lbIPServidorMITManager.Location = new System.Drawing.Point(12, 15);
            this.lbIPServidorMITManager.Name = "lbIPServidorMITManager";
            this.lbIPServidorMITManager.Size = new System.Drawing.Size(108, 13);
            this.lbIPServidorMITManager.TabIndex = 0;
            this.lbIPServidorMITManager.Text = "IP do MIT Manager:";
            // 
            // txtIPServidorMITManager
            // 
            this.txtIPServidorMITManager.Location = new System.Drawing.Point(130, 12);
            this.txtIPServidorMITManager.MaxLength = 15;
            this.txtIPServidorMITManager.Name = "txtIPServidorMITManager";
            this.txtIPServidorMITManager.Size = new System.Drawing.Size(150, 20);
            this.txtIPServidorMITManager.TabIndex = 1;
            // 
            // chkValidaIPdoMITManager
            // 
            this.chkValidaIPdoMITManager.AutoSize = true;
            this.chkValidaIPdoMITManager.Location = new System.Drawing.Point(15, 45);
            this.chkValidaIPdoMITManager.Name = "chkValidaIPdoMITManager";
            this.chkValidaIPdoMITManager.Size = new System.Drawing.Size(250, 17);
            this.chkValidaIPdoMITManager.TabIndex = 2;
            this.chkValidaIPdoMITManager.Text = "Aceitar comunicação somente deste MIT Manager";
            this.chkValidaIPdoMITManager.UseVisualStyleBackColor = true;
            // 
            // btSalvar
            // 
            this.btSalvar.Location = new System.Drawing.Point(124, 78);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new System.Drawing.Size(75, 28);
            this.btSalvar.TabIndex = 3;
            this.btSalvar.Text = "Salvar";
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
            // 
            // btCancelar
            // 
            this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelar.Location = new System.Drawing.Point(205, 78);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 28);
            this.btCancelar.TabIndex = 4;
            this.btCancelar.Text = "Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            this.btCancelar.Click += new System.EventHandler(this.btCancelar_Click);
            // 
            // frCfgMITPlayer
            // 
            this.AcceptButton = this.btSalvar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(294, 118);
            this.Controls.Add(this.btCancelar);
            this.Controls.Add(this.btSalvar);
            this.Controls.Add(this.chkValidaIPdoMITManager);
            this.Controls.Add(this.txtIPServidorMITManager);
            this.Controls.Add(this.lbIPServidorMITManager);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frCfgMITPlayer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuração do MIT Player";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frCfgMITPlayer_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbIPServidorMITManager;
        private System.Windows.Forms.TextBox txtIPServidorMITManager;
        private System.Windows.Forms.CheckBox chkValidaIPdoMITManager;
        private System.Windows.Forms.Button btSalvar;
        private System.Windows.Forms.Button btCancelar;
    }
}
