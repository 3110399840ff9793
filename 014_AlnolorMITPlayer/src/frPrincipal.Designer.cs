namespace Alnolor.MIT.Player
{
    partial class frPrincipal
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frPrincipal));
            this.pSenha = new System.Windows.Forms.Panel();
            this.pDigitos = new System.Windows.Forms.Panel();
            this.lbSenha = new System.Windows.Forms.Label();
            this.lbBalanca = new System.Windows.Forms.Label();
            this.pTitulo = new System.Windows.Forms.Panel();
            this.lbTextoBalanca = new System.Windows.Forms.Label();
            this.lbTextoSenha = new System.Windows.Forms.Label();
            this.pDepto = new System.Windows.Forms.Panel();
            this.lblDepto = new System.Windows.Forms.Label();
            this.tmPisca = new System.Windows.Forms.Timer(this.components);
            this.tmComunicando = new System.Windows.Forms.Timer(this.components);
            this.pbComunicando = new System.Windows.Forms.PictureBox();
            this.pMitMsg = new System.Windows.Forms.PictureBox();
            this.lblVersãoMit = new System.Windows.Forms.Label();
            this.dataHoraCabecalho = new Alnolor.MIT.Player.DataHora();
            this.prevTempoPanel = new Alnolor.MIT.Player.ucPrevisaoTempo();
            this.dataHoraPanel = new Alnolor.MIT.Player.ucDataHora();
            this.noticia = new Alnolor.MIT.Player.Noticia();
            this.playerZ3 = new Alnolor.MIT.Player.Player();
            this.playerZ2 = new Alnolor.MIT.Player.Player();
            this.playerZ1 = new Alnolor.MIT.Player.Player();
            this.playerTocarSom = new Alnolor.MIT.Player.Player();
            this.tmScreen = new System.Windows.Forms.Timer(this.components);
            this.pSenha.SuspendLayout();
            this.pDigitos.SuspendLayout();
            this.pTitulo.SuspendLayout();
            this.pDepto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbComunicando)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMitMsg)).BeginInit();
            this.SuspendLayout();
            // 
            // pSenha
            // 
            this.pSenha.Controls.Add(this.pDigitos);
            this.pSenha.Controls.Add(this.pTitulo);
            this.pSenha.Controls.Add(this.pDepto);
            this.pSenha.Location = new System.Drawing.Point(0, 0);
            this.pSenha.Name = "pSenha";
            this.pSenha.Size = new System.Drawing.Size(530, 315);
            this.pSenha.TabIndex = 0;
            // 
            // pDigitos
            // 
            this.pDigitos.BackColor = System.Drawing.Color.Black;
            this.pDigitos.Controls.Add(this.lbSenha);
            this.pDigitos.Controls.Add(this.lbBalanca);
            this.pDigitos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pDigitos.Location = new System.Drawing.Point(0, 129);
            this.pDigitos.Name = "pDigitos";
            this.pDigitos.Size = new System.Drawing.Size(530, 186);
            this.pDigitos.TabIndex = 7;
            // 
            // lbSenha
            // 
            this.lbSenha.Font = new System.Drawing.Font("Microsoft Sans Serif", 75.74999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSenha.ForeColor = System.Drawing.Color.Red;
            this.lbSenha.Location = new System.Drawing.Point(0, 0);
            this.lbSenha.Margin = new System.Windows.Forms.Padding(0);
            this.lbSenha.Name = "lbSenha";
            this.lbSenha.Size = new System.Drawing.Size(319, 186);
            this.lbSenha.TabIndex = 0;
            this.lbSenha.Text = "0000";
            this.lbSenha.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbBalanca
            // 
            this.lbBalanca.Font = new System.Drawing.Font("Microsoft Sans Serif", 75.74999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBalanca.ForeColor = System.Drawing.Color.Red;
            this.lbBalanca.Location = new System.Drawing.Point(319, 0);
            this.lbBalanca.Margin = new System.Windows.Forms.Padding(0);
            this.lbBalanca.Name = "lbBalanca";
            this.lbBalanca.Size = new System.Drawing.Size(211, 186);
            this.lbBalanca.TabIndex = 1;
            this.lbBalanca.Text = "00";
            this.lbBalanca.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pTitulo
            // 
            this.pTitulo.BackColor = System.Drawing.Color.Black;
            this.pTitulo.Controls.Add(this.lbTextoBalanca);
            this.pTitulo.Controls.Add(this.lbTextoSenha);
            this.pTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTitulo.Location = new System.Drawing.Point(0, 49);
            this.pTitulo.Name = "pTitulo";
            this.pTitulo.Size = new System.Drawing.Size(530, 80);
            this.pTitulo.TabIndex = 6;
            // 
            // lbTextoBalanca
            // 
            this.lbTextoBalanca.BackColor = System.Drawing.Color.Black;
            this.lbTextoBalanca.Font = new System.Drawing.Font("Arial", 24F);
            this.lbTextoBalanca.ForeColor = System.Drawing.Color.White;
            this.lbTextoBalanca.Location = new System.Drawing.Point(319, 30);
            this.lbTextoBalanca.Margin = new System.Windows.Forms.Padding(0);
            this.lbTextoBalanca.Name = "lbTextoBalanca";
            this.lbTextoBalanca.Size = new System.Drawing.Size(211, 36);
            this.lbTextoBalanca.TabIndex = 2;
            this.lbTextoBalanca.Text = "BALANÇA";
            this.lbTextoBalanca.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lbTextoSenha
            // 
            this.lbTextoSenha.BackColor = System.Drawing.Color.Black;
            this.lbTextoSenha.Font = new System.Drawing.Font("Arial", 24F);
            this.lbTextoSenha.ForeColor = System.Drawing.Color.White;
            this.lbTextoSenha.Location = new System.Drawing.Point(0, 30);
            this.lbTextoSenha.Margin = new System.Windows.Forms.Padding(0);
            this.lbTextoSenha.Name = "lbTextoSenha";
            this.lbTextoSenha.Size = new System.Drawing.Size(319, 36);
            this.lbTextoSenha.TabIndex = 1;
            this.lbTextoSenha.Text = " SENHA";
            this.lbTextoSenha.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // pDepto
            // 
            this.pDepto.BackColor = System.Drawing.Color.Black;
            this.pDepto.Controls.Add(this.lblDepto);
            this.pDepto.Dock = System.Windows.Forms.DockStyle.Top;
            this.pDepto.Location = new System.Drawing.Point(0, 0);
            this.pDepto.Name = "pDepto";
            this.pDepto.Size = new System.Drawing.Size(530, 49);
            this.pDepto.TabIndex = 5;
            // 
            // lblDepto
            // 
            this.lblDepto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDepto.Font = new System.Drawing.Font("Arial", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDepto.ForeColor = System.Drawing.Color.Yellow;
            this.lblDepto.Location = new System.Drawing.Point(0, 0);
            this.lblDepto.Margin = new System.Windows.Forms.Padding(0);
            this.lblDepto.Name = "lblDepto";
            this.lblDepto.Size = new System.Drawing.Size(530, 49);
            this.lblDepto.TabIndex = 2;
            this.lblDepto.Text = "ROTISSERIA";
            this.lblDepto.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // tmPisca
            // 
            this.tmPisca.Interval = 400;
            this.tmPisca.Tick += new System.EventHandler(this.tmPisca_Tick);
            // 
            // tmComunicando
            // 
            this.tmComunicando.Enabled = true;
            this.tmComunicando.Interval = 400;
            this.tmComunicando.Tick += new System.EventHandler(this.tmComunicando_Tick);
            // 
            // pbComunicando
            // 
            this.pbComunicando.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbComunicando.BackColor = System.Drawing.Color.Transparent;
            this.pbComunicando.Image = ((System.Drawing.Image)(resources.GetObject("pbComunicando.Image")));
            this.pbComunicando.Location = new System.Drawing.Point(1006, 702);
            this.pbComunicando.Name = "pbComunicando";
            this.pbComunicando.Size = new System.Drawing.Size(25, 25);
            this.pbComunicando.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbComunicando.TabIndex = 16;
            this.pbComunicando.TabStop = false;
            this.pbComunicando.Visible = false;
            // 
            // pMitMsg
            // 
            this.pMitMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMitMsg.Image = ((System.Drawing.Image)(resources.GetObject("pMitMsg.Image")));
            this.pMitMsg.Location = new System.Drawing.Point(0, 0);
            this.pMitMsg.Name = "pMitMsg";
            this.pMitMsg.Size = new System.Drawing.Size(1036, 732);
            this.pMitMsg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pMitMsg.TabIndex = 15;
            this.pMitMsg.TabStop = false;
            // 
            // lblVersãoMit
            // 
            this.lblVersãoMit.BackColor = System.Drawing.Color.Black;
            this.lblVersãoMit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblVersãoMit.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersãoMit.ForeColor = System.Drawing.Color.Yellow;
            this.lblVersãoMit.Location = new System.Drawing.Point(0, 646);
            this.lblVersãoMit.Name = "lblVersãoMit";
            this.lblVersãoMit.Size = new System.Drawing.Size(1036, 36);
            this.lblVersãoMit.TabIndex = 17;
            this.lblVersãoMit.Text = "Versão 1.1.23";
            this.lblVersãoMit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVersãoMit.Visible = false;
            // 
            // dataHoraCabecalho
            // 
            this.dataHoraCabecalho.BackColor = System.Drawing.Color.Black;
            this.dataHoraCabecalho.Location = new System.Drawing.Point(0, 132);
            this.dataHoraCabecalho.Name = "dataHoraCabecalho";
            this.dataHoraCabecalho.Size = new System.Drawing.Size(1036, 50);
            this.dataHoraCabecalho.TabIndex = 23;
            this.dataHoraCabecalho.Visible = false;
            // 
            // prevTempoPanel
            // 
            this.prevTempoPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(204)))));
            this.prevTempoPanel.ForeColor = System.Drawing.Color.Transparent;
            this.prevTempoPanel.Location = new System.Drawing.Point(0, 507);
            this.prevTempoPanel.Name = "prevTempoPanel";
            this.prevTempoPanel.Size = new System.Drawing.Size(530, 233);
            this.prevTempoPanel.TabIndex = 19;
            this.prevTempoPanel.Visible = false;
            this.prevTempoPanel.Zona = 999;
            // 
            // dataHoraPanel
            // 
            this.dataHoraPanel.BackColor = System.Drawing.Color.Black;
            this.dataHoraPanel.Location = new System.Drawing.Point(0, 321);
            this.dataHoraPanel.Name = "dataHoraPanel";
            this.dataHoraPanel.Size = new System.Drawing.Size(530, 180);
            this.dataHoraPanel.TabIndex = 18;
            this.dataHoraPanel.Visible = false;
            // 
            // noticia
            // 
            this.noticia.BackColor = System.Drawing.SystemColors.Control;
            this.noticia.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.noticia.ForeColor = System.Drawing.Color.Black;
            this.noticia.Location = new System.Drawing.Point(0, 682);
            this.noticia.Name = "noticia";
            this.noticia.Size = new System.Drawing.Size(1036, 50);
            this.noticia.TabIndex = 1;
            this.noticia.Visible = false;
            // 
            // playerZ3
            // 
            this.playerZ3.BackColor = System.Drawing.Color.Black;
            this.playerZ3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.playerZ3.GradePausada = false;
            this.playerZ3.Location = new System.Drawing.Point(0, 0);
            this.playerZ3.Name = "playerZ3";
            this.playerZ3.Size = new System.Drawing.Size(1036, 732);
            this.playerZ3.TabIndex = 0;
            this.playerZ3.Visible = false;
            this.playerZ3.Zona = 3;
            // 
            // playerZ2
            // 
            this.playerZ2.BackColor = System.Drawing.Color.Black;
            this.playerZ2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.playerZ2.GradePausada = false;
            this.playerZ2.Location = new System.Drawing.Point(0, 0);
            this.playerZ2.Name = "playerZ2";
            this.playerZ2.Size = new System.Drawing.Size(1036, 732);
            this.playerZ2.TabIndex = 13;
            this.playerZ2.Visible = false;
            this.playerZ2.Zona = 2;
            // 
            // playerZ1
            // 
            this.playerZ1.BackColor = System.Drawing.Color.Black;
            this.playerZ1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.playerZ1.GradePausada = false;
            this.playerZ1.Location = new System.Drawing.Point(0, 0);
            this.playerZ1.Name = "playerZ1";
            this.playerZ1.Size = new System.Drawing.Size(1036, 732);
            this.playerZ1.TabIndex = 11;
            this.playerZ1.Visible = false;
            this.playerZ1.Zona = 1;
            // 
            // playerTocarSom
            // 
            this.playerTocarSom.GradePausada = false;
            this.playerTocarSom.Location = new System.Drawing.Point(973, 699);
            this.playerTocarSom.Name = "playerTocarSom";
            this.playerTocarSom.Size = new System.Drawing.Size(27, 28);
            this.playerTocarSom.TabIndex = 21;
            this.playerTocarSom.Visible = false;
            this.playerTocarSom.Zona = 0;
            // 
            // tmScreen
            // 
            this.tmScreen.Interval = 500;
            this.tmScreen.Tick += new System.EventHandler(this.tmScreen_Tick);
            // 
            // frPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1036, 732);
            this.ControlBox = false;
            this.Controls.Add(this.dataHoraCabecalho);
            this.Controls.Add(this.prevTempoPanel);
            this.Controls.Add(this.dataHoraPanel);
            this.Controls.Add(this.lblVersãoMit);
            this.Controls.Add(this.pbComunicando);
            this.Controls.Add(this.pSenha);
            this.Controls.Add(this.noticia);
            this.Controls.Add(this.playerZ3);
            this.Controls.Add(this.playerZ2);
            this.Controls.Add(this.playerZ1);
            this.Controls.Add(this.pMitMsg);
            this.Controls.Add(this.playerTocarSom);
            this.ForeColor = System.Drawing.Color.Transparent;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frPrincipal";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MIT - Player";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frPrincipal_FormClosing);
            this.Load += new System.EventHandler(this.frPrincipal_Load);
            this.pSenha.ResumeLayout(false);
            this.pDigitos.ResumeLayout(false);
            this.pTitulo.ResumeLayout(false);
            this.pDepto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbComunicando)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMitMsg)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Player playerZ1;
        private System.Windows.Forms.PictureBox pMitMsg;
        private Noticia noticia;
        private Player playerZ2;
        private Player playerZ3;
        private System.Windows.Forms.Panel pSenha;
        private System.Windows.Forms.Timer tmPisca;
        private System.Windows.Forms.Panel pDepto;
        private System.Windows.Forms.Panel pTitulo;
        private System.Windows.Forms.Label lbTextoBalanca;
        private System.Windows.Forms.Label lbTextoSenha;
        private System.Windows.Forms.Label lblDepto;
        private System.Windows.Forms.Panel pDigitos;
        private System.Windows.Forms.Label lbSenha;
        private System.Windows.Forms.Label lbBalanca;
        private System.Windows.Forms.PictureBox pbComunicando;
        private System.Windows.Forms.Timer tmComunicando;
        private System.Windows.Forms.Label lblVersãoMit;
        private ucDataHora dataHoraPanel;
        private ucPrevisaoTempo prevTempoPanel;
        private Player playerTocarSom;
        private DataHora dataHoraCabecalho;
        private System.Windows.Forms.Timer tmScreen;
    }
}
