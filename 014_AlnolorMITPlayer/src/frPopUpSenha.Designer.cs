namespace Alnolor.MIT.Player
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Form de PopUp de senha
    /// </summary>
    public partial class frPopUpSenha
    {
        /// <summary>
        /// quantidade de vezes que o label piscou
        /// </summary>
        private int qtdVezesPiscou;

        /// <summary>
        /// Componentes do form
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Componente</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.tmPisca = new System.Windows.Forms.Timer(this.components);
            this.lbSenha = new System.Windows.Forms.Label();
            this.lbBalanca = new System.Windows.Forms.Label();
            this.lbTextoBalanca = new System.Windows.Forms.Label();
            this.lbTextoSenha = new System.Windows.Forms.Label();
            this.pTitulo = new System.Windows.Forms.Panel();
            this.pnDigitos = new System.Windows.Forms.Panel();
            this.pnDepartamento = new System.Windows.Forms.Panel();
            this.lbDepartamento = new System.Windows.Forms.Label();
            this.pnBackGround = new System.Windows.Forms.Panel();
            this.pTitulo.SuspendLayout();
            this.pnDigitos.SuspendLayout();
            this.pnDepartamento.SuspendLayout();
            this.pnBackGround.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmPisca
            // 
            this.tmPisca.Interval = 800;
            this.tmPisca.Tag = "0";
            this.tmPisca.Tick += new System.EventHandler(this.TmPisca_Tick);
            // 
            // lbSenha
            // 
            this.lbSenha.BackColor = System.Drawing.Color.Black;
            this.lbSenha.Font = new System.Drawing.Font("LCDMono2", 165F, System.Drawing.FontStyle.Bold);
            this.lbSenha.ForeColor = System.Drawing.Color.Red;
            this.lbSenha.Location = new System.Drawing.Point(0, 0);
            this.lbSenha.Name = "lbSenha";
            this.lbSenha.Size = new System.Drawing.Size(615, 360);
            this.lbSenha.TabIndex = 4;
            this.lbSenha.Text = "0000";
            this.lbSenha.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbBalanca
            // 
            this.lbBalanca.BackColor = System.Drawing.Color.Black;
            this.lbBalanca.Font = new System.Drawing.Font("LCDMono2", 165F, System.Drawing.FontStyle.Bold);
            this.lbBalanca.ForeColor = System.Drawing.Color.Red;
            this.lbBalanca.Location = new System.Drawing.Point(615, 0);
            this.lbBalanca.Name = "lbBalanca";
            this.lbBalanca.Size = new System.Drawing.Size(415, 360);
            this.lbBalanca.TabIndex = 5;
            this.lbBalanca.Text = "00";
            this.lbBalanca.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbTextoBalanca
            // 
            this.lbTextoBalanca.BackColor = System.Drawing.Color.Black;
            this.lbTextoBalanca.Font = new System.Drawing.Font("Microsoft Sans Serif", 54F, System.Drawing.FontStyle.Bold);
            this.lbTextoBalanca.ForeColor = System.Drawing.Color.White;
            this.lbTextoBalanca.Location = new System.Drawing.Point(615, 0);
            this.lbTextoBalanca.Name = "lbTextoBalanca";
            this.lbTextoBalanca.Size = new System.Drawing.Size(415, 140);
            this.lbTextoBalanca.TabIndex = 6;
            this.lbTextoBalanca.Text = "TECLADO";
            this.lbTextoBalanca.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbTextoSenha
            // 
            this.lbTextoSenha.BackColor = System.Drawing.Color.Black;
            this.lbTextoSenha.Font = new System.Drawing.Font("Microsoft Sans Serif", 54F, System.Drawing.FontStyle.Bold);
            this.lbTextoSenha.ForeColor = System.Drawing.Color.White;
            this.lbTextoSenha.Location = new System.Drawing.Point(0, 0);
            this.lbTextoSenha.Name = "lbTextoSenha";
            this.lbTextoSenha.Size = new System.Drawing.Size(615, 140);
            this.lbTextoSenha.TabIndex = 7;
            this.lbTextoSenha.Text = "SENHA";
            this.lbTextoSenha.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pTitulo
            // 
            this.pTitulo.BackColor = System.Drawing.Color.Black;
            this.pTitulo.Controls.Add(this.lbTextoBalanca);
            this.pTitulo.Controls.Add(this.lbTextoSenha);
            this.pTitulo.Location = new System.Drawing.Point(0, 130);
            this.pTitulo.Name = "pTitulo";
            this.pTitulo.Size = new System.Drawing.Size(1030, 140);
            this.pTitulo.TabIndex = 7;
            // 
            // pnDigitos
            // 
            this.pnDigitos.Controls.Add(this.lbBalanca);
            this.pnDigitos.Controls.Add(this.lbSenha);
            this.pnDigitos.Location = new System.Drawing.Point(0, 270);
            this.pnDigitos.Name = "pnDigitos";
            this.pnDigitos.Size = new System.Drawing.Size(1030, 360);
            this.pnDigitos.TabIndex = 6;
            // 
            // pnDepartamento
            // 
            this.pnDepartamento.BackColor = System.Drawing.Color.Black;
            this.pnDepartamento.Controls.Add(this.lbDepartamento);
            this.pnDepartamento.Location = new System.Drawing.Point(0, 0);
            this.pnDepartamento.Name = "pnDepartamento";
            this.pnDepartamento.Size = new System.Drawing.Size(1060, 130);
            this.pnDepartamento.TabIndex = 8;
            // 
            // lbDepartamento
            // 
            this.lbDepartamento.BackColor = System.Drawing.Color.Black;
            this.lbDepartamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 52F, System.Drawing.FontStyle.Bold);
            this.lbDepartamento.Location = new System.Drawing.Point(0, 0);
            this.lbDepartamento.Name = "lbDepartamento";
            this.lbDepartamento.Size = new System.Drawing.Size(1030, 130);
            this.lbDepartamento.TabIndex = 8;
            this.lbDepartamento.Text = "DEPARTAMENTO ";
            this.lbDepartamento.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnBackGround
            // 
            this.pnBackGround.BackColor = System.Drawing.Color.Black;
            this.pnBackGround.Controls.Add(this.pnDepartamento);
            this.pnBackGround.Controls.Add(this.pnDigitos);
            this.pnBackGround.Controls.Add(this.pTitulo);
            this.pnBackGround.Font = new System.Drawing.Font("Microsoft Sans Serif", 80F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnBackGround.ForeColor = System.Drawing.Color.Yellow;
            this.pnBackGround.Location = new System.Drawing.Point(0, 0);
            this.pnBackGround.Name = "pnBackGround";
            this.pnBackGround.Size = new System.Drawing.Size(1030, 630);
            this.pnBackGround.TabIndex = 0;
            // 
            // frPopUpSenha
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1030, 630);
            this.ControlBox = false;
            this.Controls.Add(this.pnBackGround);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frPopUpSenha";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frPopUpSenha";
            this.Load += new System.EventHandler(this.FrPopUpSenha_Load);
            this.pTitulo.ResumeLayout(false);
            this.pnDigitos.ResumeLayout(false);
            this.pnDepartamento.ResumeLayout(false);
            this.pnBackGround.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Timer que faz piscar os labels
        /// </summary>
        private System.Windows.Forms.Timer tmPisca;

        /// <summary>
        /// Label que exibe os dados de senha
        /// </summary>
        private System.Windows.Forms.Label lbSenha;

        /// <summary>
        /// Label que exibe os dados do endereço da balança
        /// </summary>
        private System.Windows.Forms.Label lbBalanca;

        /// <summary>
        /// Label que exibe o texto do endereço da balança
        /// </summary>
        private System.Windows.Forms.Label lbTextoBalanca;

        /// <summary>
        /// Label que exibe o texto SENHA
        /// </summary>
        private System.Windows.Forms.Label lbTextoSenha;

        /// <summary>
        /// Painel de titulos dos digitos
        /// </summary>
        private System.Windows.Forms.Panel pTitulo;

        /// <summary>
        /// Painel dos digitos
        /// </summary>
        private System.Windows.Forms.Panel pnDigitos;

        /// <summary>
        /// Painel do departamento
        /// </summary>
        private System.Windows.Forms.Panel pnDepartamento;

        /// <summary>
        /// Painel de fundo
        /// </summary>
        private System.Windows.Forms.Panel pnBackGround;

        /// <summary>
        /// Label de departamento
        /// </summary>
        private System.Windows.Forms.Label lbDepartamento;
    }
}
