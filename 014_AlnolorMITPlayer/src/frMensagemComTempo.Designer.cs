namespace Alnolor.MIT.Player
{
    partial class frMensagemComTempo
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
            this.components = new System.ComponentModel.Container();
            this.lbMensagem = new System.Windows.Forms.Label();
            this.lbTempo = new System.Windows.Forms.Label();
            this.btOk = new System.Windows.Forms.Button();
            this.btAlternativo = new System.Windows.Forms.Button();
            this.tmTempo = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbMensagem
            // 
            this.lbMensagem.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.lbMensagem.Location = new System.Drawing.Point(12, 12);
            this.lbMensagem.Name = "lbMensagem";
            this.lbMensagem.Size = new System.Drawing.Size(410, 70);
            this.lbMensagem.TabIndex = 0;
            this.lbMensagem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbTempo
            // 
            this.lbTempo.Location = new System.Drawing.Point(12, 95);
            this.lbTempo.Name = "lbTempo";
            this.lbTempo.Size = new System.Drawing.Size(100, 23);
            this.lbTempo.TabIndex = 1;
            this.lbTempo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btOk
            // 
            this.btOk.Location = new System.Drawing.Point(266, 92);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 28);
            this.btOk.TabIndex = 2;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // btAlternativo
            // 
            this.btAlternativo.Location = new System.Drawing.Point(347, 92);
            this.btAlternativo.Name = "btAlternativo";
            this.btAlternativo.Size = new System.Drawing.Size(75, 28);
            this.btAlternativo.TabIndex = 3;
            this.btAlternativo.UseVisualStyleBackColor = true;
            this.btAlternativo.Click += new System.EventHandler(this.btAlternativo_Click);
            // 
            // tmTempo
            // 
            this.tmTempo.Enabled = true;
            this.tmTempo.Interval = 1000;
            this.tmTempo.Tick += new System.EventHandler(this.tmTempo_Tick);
            // 
            // frMensagemComTempo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 132);
            this.Controls.Add(this.btAlternativo);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.lbTempo);
            this.Controls.Add(this.lbMensagem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frMensagemComTempo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbMensagem;
        private System.Windows.Forms.Label lbTempo;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btAlternativo;
        private System.Windows.Forms.Timer tmTempo;
    }
}
