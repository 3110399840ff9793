/*
 * Shows the licence-server (LMP) address, its port and the responsible computer's address, as
 * stored in the current store's configuration, and lets the user change them for that store or for
 * every store. On Load the edit group is disabled and CarregaDadosLojaAtual fills the fields, then
 * keeps a snapshot of them in DadosOriginais. HouveAlteracao compares the fields with that
 * snapshot. Both Salvar and the closing prompt use it to decide whether anything needs writing or
 * confirming. Saving goes through AtualizaLoja once per target store.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns.Telas;
using Alnolor.MGV6.Formularios.Controles;

namespace MIT_MAN
{
    public class frCfgServidor : frPadrao
    {
        /// <summary>
        /// Holds the IP, port and responsible address exactly as shown after loading. It stays null
        /// when no stores are registered, and then HouveAlteracao reports false.
        /// </summary>
        private Tuple<string, decimal, string> DadosOriginais;
        public Panel pBotoes;
        public Button btnSair;
        public Button btnSalvar;
        private Label label1;
        private CheckBox chkAplicarTodasLojas;
        private NumericUpDown txtPortaServidorLMP;
        private Label label9;
        private Button btnIPServidorLMP;
        private ValidacaoTextBox txtIPServidorLMP;
        private Label label3;
        private GroupBox grpEdicao;
        private CheckBox chkHabilitaEdicao;
        private PictureBox pictureBox1;
        private Label label2;
        private ValidacaoTextBox txtIpCompResponsavel;
        private Button btnCompResp;
        private IContainer components = null;

        private struct CONSTANTES
        {
            /// <summary>
            /// Matches the designer's initial Value for txtPortaServidorLMP, so the port shows 4000
            /// whether or not a stored value was read.
            /// </summary>
            public const int PORTA_DEFAULT = 4000;
        }

        public frCfgServidor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// btnSalvar starts disabled in the designer, so fields can only be edited and saved while
        /// this box is ticked.
        /// </summary>
        private void chkHabilitaEdicao_CheckedChanged(object sender, EventArgs e)
        {
            bool habilitado = chkHabilitaEdicao.Checked;
            grpEdicao.Enabled = habilitado;
            btnSalvar.Enabled = habilitado;
        }

        private void frCfgServidor_Load(object sender, EventArgs e)
        {
            grpEdicao.Enabled = false;
            CarregaDadosLojaAtual();
        }

        /// <summary>
        /// With no registered stores nothing is read: the fields keep their designer defaults and
        /// the title keeps its {0} placeholder. The connection string comes from the current
        /// store's Configuracao, and Entidade is read only after Primeiro().
        /// </summary>
        private void CarregaDadosLojaAtual()
        {
            Lojas lojasDefinidas = new Lojas();
            lojasDefinidas.CarregaArquivoCFGLojas();
            if (lojasDefinidas.LojasCadastradas.Count > 0)
            {
                using (CheckBanco ckbco = new CheckBanco())
                {
                    using (Configuracao cfg = new Configuracao())
                    {
                        int IndiceLojaAtual = Lojas.EncontraIndiceLojaAtual();
                        cfg.StringConexao = ckbco.CarregaStringViaConfiguracaoViaStream(lojasDefinidas.LojasCadastradas[IndiceLojaAtual].Configuracao);
                        cfg.Primeiro();
                        txtIPServidorLMP.Text = cfg.Entidade.IP_Servidor_LMP;
                        txtIpCompResponsavel.Text = cfg.Entidade.ComputadorResponsavelComunicacao;
                        // An empty, non-numeric or out-of-range stored port (outside the
                        // control's 1024–65000 range) falls back to 4000.
                        decimal portaArmazenada;
                        if (string.IsNullOrEmpty(cfg.Entidade.Porta_Servidor_LMP) ||
                            !decimal.TryParse(cfg.Entidade.Porta_Servidor_LMP, out portaArmazenada) ||
                            portaArmazenada < txtPortaServidorLMP.Minimum || portaArmazenada > txtPortaServidorLMP.Maximum)
                            txtPortaServidorLMP.Value = CONSTANTES.PORTA_DEFAULT;
                        else
                            txtPortaServidorLMP.Value = portaArmazenada;

                        // The snapshot is taken after the port fallback. A stored "80" shows as
                        // 4000 and is recorded as 4000, so the fallback alone does not count as a
                        // change.
                        DadosOriginais = new Tuple<string, decimal, string>(txtIPServidorLMP.Text, txtPortaServidorLMP.Value, txtIpCompResponsavel.Text);
                        string lojaArq = lojasDefinidas.LojasCadastradas[IndiceLojaAtual].Nome;
                        // The designer title contains a {0} placeholder that is replaced here with
                        // the store name. Formatting again would find no placeholder.
                        Text = string.Format(Text, lojaArq);
                    }
                }
            }
        }

        /// <summary>
        /// This picker fills the licence-server address, while btnCompResp fills the responsible
        /// computer's address.
        /// </summary>
        private void btnIPServidorLMP_Click(object sender, EventArgs e)
        {
            using (frConsultaIps consIps = new frConsultaIps())
            {
                consIps.ShowDialog();
                // An empty SelectedIp means nothing was chosen, and the field is left as it was.
                if (consIps.SelectedIp.Length > 0)
                    txtIPServidorLMP.Text = consIps.SelectedIp;
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // Setting OK closes the modal form and skips the unsaved-changes prompt. If validation
            // fails, the form stays open.
            if (CamposOk())
            {
                Salvar();
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Only checks that each field is non-empty and focuses the first empty one.
        /// Whitespace-only text passes here and is trimmed when saved.
        /// </summary>
        private bool CamposOk()
        {
            if (string.IsNullOrEmpty(txtIPServidorLMP.Text))
            {
                MessageBox.Show("O campo deve ser preenchido com um valor válido!!!", "Erro");
                txtIPServidorLMP.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(txtPortaServidorLMP.Text))
            {
                MessageBox.Show("O campo deve ser preenchido com um valor válido!!!", "Erro");
                txtPortaServidorLMP.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(txtIpCompResponsavel.Text))
            {
                MessageBox.Show("O campo deve ser preenchido com um valor válido!!!", "Erro");
                txtIpCompResponsavel.Focus();
                return false;
            }
            return true;
        }

        private bool HouveAlteracao
        {
            get
            {
                if (DadosOriginais == null)
                    return false;
                // The raw text is compared before trimming, so adding a trailing space counts as a
                // change.
                if (DadosOriginais.Item1 != txtIPServidorLMP.Text ||
                    DadosOriginais.Item2 != txtPortaServidorLMP.Value ||
                    DadosOriginais.Item3 != txtIpCompResponsavel.Text)
                    return true;
                else
                    return false;
            }
        }

        private void Salvar()
        {
            Lojas lojasDefinidas = new Lojas();
            lojasDefinidas.CarregaArquivoCFGLojas();
            // With only one store, the replicate tick is ignored and only a real change gets
            // written.
            bool AplicaEmTodasAsLojas = (chkAplicarTodasLojas.Checked && lojasDefinidas.LojasCadastradas.Count > 1);
            // Returns without writing, yet btnSalvar_Click still sets OK and closes the form.
            if (!HouveAlteracao && !AplicaEmTodasAsLojas)
                return;
            using (CheckBanco ckbco = new CheckBanco())
            {
                if (AplicaEmTodasAsLojas)
                {
                    // Every store, the current one included, receives the same three values.
                    for (int n = 0; n < lojasDefinidas.LojasCadastradas.Count; n++)
                    {
                        AtualizaLoja(ckbco, lojasDefinidas, n);
                    }
                }
                else
                {
                    int IndiceLojaAtual = Lojas.EncontraIndiceLojaAtual();
                    AtualizaLoja(ckbco, lojasDefinidas, IndiceLojaAtual);
                }
            }
        }

        /// <summary>
        /// The CheckBanco passed in is reused for each store. The port is stored as the decimal's
        /// text, for example "4000".
        /// </summary>
        private void AtualizaLoja(CheckBanco ckbco, Lojas lojas, int indiceLoja)
        {
            using (Configuracao cfg = new Configuracao())
            {
                cfg.StringConexao = ckbco.CarregaStringViaConfiguracaoViaStream(lojas.LojasCadastradas[indiceLoja].Configuracao);
                cfg.Primeiro();
                cfg.Entidade.IP_Servidor_LMP = txtIPServidorLMP.Text.Trim();
                cfg.Entidade.Porta_Servidor_LMP = txtPortaServidorLMP.Value.ToString();
                cfg.Entidade.ComputadorResponsavelComunicacao = txtIpCompResponsavel.Text.Trim();
                cfg.Salva();
            }
        }

        private void frCfgServidor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A successful save through btnSalvar sets DialogResult.OK, so it never reaches this prompt.
            if (this.DialogResult != DialogResult.OK)
            {
                // Prompts only while editing is enabled and something changed or replication is
                // ticked. Because No is the default button, pressing Enter keeps the form open.
                if (chkHabilitaEdicao.Checked && (HouveAlteracao || chkAplicarTodasLojas.Checked))
                {
                    DialogResult confirma =
                        MessageBox.Show("Deseja sair sem salvar as alterações?", "Confirme por favor",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                    if (confirma != DialogResult.Yes)
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Same pattern as btnIPServidorLMP_Click, but it fills the responsible computer's address.
        /// </summary>
        private void btnCompResp_Click(object sender, EventArgs e)
        {
            using (frConsultaIps consIps = new frConsultaIps())
            {
                consIps.ShowDialog();
                if (consIps.SelectedIp.Length > 0)
                    txtIpCompResponsavel.Text = consIps.SelectedIp;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Relevant settings: the port is limited to 1024–65000, the IP boxes accept at most 15
        /// characters, and btnSalvar has DialogResult.None so its handler decides. btnSair's Cancel
        /// result goes through the closing prompt.
        /// </summary>
        private void InitializeComponent()
        {
            this.pBotoes = new Panel();
            this.btnSair = new Button();
            this.btnSalvar = new Button();
            this.label1 = new Label();
            this.chkAplicarTodasLojas = new CheckBox();
            this.txtPortaServidorLMP = new NumericUpDown();
            this.label9 = new Label();
            this.btnIPServidorLMP = new Button();
            this.txtIPServidorLMP = new ValidacaoTextBox();
            this.label3 = new Label();
            this.grpEdicao = new GroupBox();
            this.label2 = new Label();
            this.txtIpCompResponsavel = new ValidacaoTextBox();
            this.btnCompResp = new Button();
            this.chkHabilitaEdicao = new CheckBox();
            this.pictureBox1 = new PictureBox();
            this.pBotoes.SuspendLayout();
            ((ISupportInitialize)(this.txtPortaServidorLMP)).BeginInit();
            this.grpEdicao.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pBotoes
            // 
            this.pBotoes.Controls.Add(this.btnSair);
            this.pBotoes.Controls.Add(this.btnSalvar);
            this.pBotoes.Dock = DockStyle.Bottom;
            this.pBotoes.Location = new Point(0, 257);
            this.pBotoes.Name = "pBotoes";
            this.pBotoes.Size = new Size(454, 34);
            this.pBotoes.TabIndex = 5;
            // 
            // btnSair
            // 
            this.btnSair.BackColor = SystemColors.ButtonFace;
            this.btnSair.DialogResult = DialogResult.Cancel;
            this.btnSair.Image = MIT_MAN.Properties.Resources.Sair;
            this.btnSair.Location = new Point(365, 3);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new Size(75, 25);
            this.btnSair.TabIndex = 1;
            this.btnSair.Tag = "0026";
            this.btnSair.Text = "Sair";
            this.btnSair.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSair.UseVisualStyleBackColor = false;
            // 
            // btnSalvar
            // 
            this.btnSalvar.BackColor = SystemColors.ButtonFace;
            this.btnSalvar.DialogResult = DialogResult.None;
            this.btnSalvar.Enabled = false;
            this.btnSalvar.Image = MIT_MAN.Properties.Resources.Salvar;
            this.btnSalvar.Location = new Point(12, 3);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(75, 25);
            this.btnSalvar.TabIndex = 0;
            this.btnSalvar.Tag = "0026";
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSalvar.UseVisualStyleBackColor = false;
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            // 
            // label1
            // 
            this.label1.Location = new Point(117, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(304, 66);
            this.label1.TabIndex = 6;
            this.label1.Text = "Você está vendo esta tela porque o MIT 7 não pode encontrar seu servidor de licenças (LMP) no endereço e portas abaixo configurados. Caso estes dados estejam corretos, contacte seu departamento de TI.";
            // 
            // chkAplicarTodasLojas
            // 
            this.chkAplicarTodasLojas.AutoSize = true;
            this.chkAplicarTodasLojas.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.chkAplicarTodasLojas.Location = new Point(41, 122);
            this.chkAplicarTodasLojas.Name = "chkAplicarTodasLojas";
            this.chkAplicarTodasLojas.Size = new Size(371, 17);
            this.chkAplicarTodasLojas.TabIndex = 7;
            this.chkAplicarTodasLojas.Text = "Replique a configuração acima para TODAS as minhas lojas!";
            this.chkAplicarTodasLojas.UseVisualStyleBackColor = true;
            // 
            // txtPortaServidorLMP
            // 
            this.txtPortaServidorLMP.Location = new Point(41, 92);
            this.txtPortaServidorLMP.Maximum = new decimal(new int[] { 65000, 0, 0, 0 });
            this.txtPortaServidorLMP.Minimum = new decimal(new int[] { 1024, 0, 0, 0 });
            this.txtPortaServidorLMP.Name = "txtPortaServidorLMP";
            this.txtPortaServidorLMP.Size = new Size(142, 20);
            this.txtPortaServidorLMP.TabIndex = 23;
            this.txtPortaServidorLMP.Value = new decimal(new int[] { 4000, 0, 0, 0 });
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(38, 75);
            this.label9.Name = "label9";
            this.label9.Size = new Size(185, 13);
            this.label9.TabIndex = 22;
            this.label9.Text = "Porta Servidor de LMP (default: 4000)";
            // 
            // btnIPServidorLMP
            // 
            this.btnIPServidorLMP.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnIPServidorLMP.Location = new Point(189, 45);
            this.btnIPServidorLMP.Name = "btnIPServidorLMP";
            this.btnIPServidorLMP.Size = new Size(27, 22);
            this.btnIPServidorLMP.TabIndex = 21;
            this.btnIPServidorLMP.Text = "...";
            this.btnIPServidorLMP.UseCompatibleTextRendering = true;
            this.btnIPServidorLMP.UseVisualStyleBackColor = false;
            this.btnIPServidorLMP.Click += new EventHandler(this.btnIPServidorLMP_Click);
            // 
            // txtIPServidorLMP
            // 
            this.txtIPServidorLMP.Location = new Point(41, 46);
            this.txtIPServidorLMP.MaxLength = 15;
            this.txtIPServidorLMP.Name = "txtIPServidorLMP";
            this.txtIPServidorLMP.Size = new Size(142, 20);
            this.txtIPServidorLMP.TabIndex = 20;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(38, 29);
            this.label3.Name = "label3";
            this.label3.Size = new Size(99, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "IP Servidor de LMP";
            // 
            // grpEdicao
            // 
            this.grpEdicao.Controls.Add(this.label2);
            this.grpEdicao.Controls.Add(this.txtIpCompResponsavel);
            this.grpEdicao.Controls.Add(this.btnCompResp);
            this.grpEdicao.Controls.Add(this.label3);
            this.grpEdicao.Controls.Add(this.txtPortaServidorLMP);
            this.grpEdicao.Controls.Add(this.chkAplicarTodasLojas);
            this.grpEdicao.Controls.Add(this.label9);
            this.grpEdicao.Controls.Add(this.txtIPServidorLMP);
            this.grpEdicao.Controls.Add(this.btnIPServidorLMP);
            this.grpEdicao.Location = new Point(14, 99);
            this.grpEdicao.Name = "grpEdicao";
            this.grpEdicao.Size = new Size(426, 152);
            this.grpEdicao.TabIndex = 24;
            this.grpEdicao.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(232, 30);
            this.label2.Name = "label2";
            this.label2.Size = new Size(152, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "IP do Computador responsável";
            // 
            // txtIpCompResponsavel
            // 
            this.txtIpCompResponsavel.Location = new Point(236, 47);
            this.txtIpCompResponsavel.MaxLength = 15;
            this.txtIpCompResponsavel.Name = "txtIpCompResponsavel";
            this.txtIpCompResponsavel.Size = new Size(142, 20);
            this.txtIpCompResponsavel.TabIndex = 25;
            // 
            // btnCompResp
            // 
            this.btnCompResp.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCompResp.Location = new Point(383, 46);
            this.btnCompResp.Name = "btnCompResp";
            this.btnCompResp.Size = new Size(27, 22);
            this.btnCompResp.TabIndex = 26;
            this.btnCompResp.Text = "...";
            this.btnCompResp.UseCompatibleTextRendering = true;
            this.btnCompResp.UseVisualStyleBackColor = false;
            this.btnCompResp.Click += new EventHandler(this.btnCompResp_Click);
            // 
            // chkHabilitaEdicao
            // 
            this.chkHabilitaEdicao.AutoSize = true;
            this.chkHabilitaEdicao.Location = new Point(27, 99);
            this.chkHabilitaEdicao.Name = "chkHabilitaEdicao";
            this.chkHabilitaEdicao.Size = new Size(322, 17);
            this.chkHabilitaEdicao.TabIndex = 25;
            this.chkHabilitaEdicao.Text = "Desejo modificar o endereço e/ou porta dos servidores abaixo:";
            this.chkHabilitaEdicao.UseVisualStyleBackColor = true;
            this.chkHabilitaEdicao.CheckedChanged += new EventHandler(this.chkHabilitaEdicao_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = MIT_MAN.Properties.Resources.procura_servidor;
            this.pictureBox1.Location = new Point(28, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(68, 70);
            this.pictureBox1.TabIndex = 26;
            this.pictureBox1.TabStop = false;
            // 
            // frCfgServidor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(454, 291);
            this.Controls.Add(this.chkHabilitaEdicao);
            this.Controls.Add(this.grpEdicao);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pBotoes);
            this.Controls.Add(this.pictureBox1);
            this.Margin = new Padding(4, 4, 4, 4);
            this.Name = "frCfgServidor";
            this.Text = "Servidor LMP configurado na loja [{0}] não foi encontrado!";
            this.FormClosing += new FormClosingEventHandler(this.frCfgServidor_FormClosing);
            this.Load += new EventHandler(this.frCfgServidor_Load);
            this.pBotoes.ResumeLayout(false);
            ((ISupportInitialize)(this.txtPortaServidorLMP)).EndInit();
            this.grpEdicao.ResumeLayout(false);
            this.grpEdicao.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
