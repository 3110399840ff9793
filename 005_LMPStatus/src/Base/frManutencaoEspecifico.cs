/*
 * Maintenance dialog built on frBase with a docked layout: a fill panel holds a left panel and a
 * right button column with Save, Cancel and a bottom Exit button. Each click only forwards to the
 * matching public event (OnSalvar, OnCancelar, OnFechar), so the real action comes from
 * subscribers. An exception thrown by a subscriber is logged and passed to TrataException, which
 * closes forms on database-access failures and shows any other error. MostraErroCadastro shows
 * either the Cadastro's error message or a given string, and only when it is non-empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LMPStatus.Base.Argumentos;
using talnevan.lmp.comuns.Log;

namespace LMPStatus.Base
{
    public class frManutencaoEspecifico : frBase
    {
        private Alnolor.Componentes.Cadastro FCadastro;
        public Panel pPrincipal;
        public Panel pBotoes;
        public Button btnSalvar;
        public Button btnCancelar;
        public Button btnFechar;
        public Panel pTraducao;
        private IContainer components;
        public Panel pSair;

        public Alnolor.Componentes.Cadastro Cadastro { get { return FCadastro; } set { FCadastro = value; } }

        public event EventHandler OnSalvar;
        public event EventHandler OnCancelar;
        public event EventHandler OnFechar;

        /// <summary>
        /// Defaults to true.
        /// </summary>
        private bool _RealizaTraducaoNoOnLoad = true;
        public bool RealizaTraducaoNoOnLoad { get { return _RealizaTraducaoNoOnLoad; } set { _RealizaTraducaoNoOnLoad = value; } }

        private IContainer Fcomponents = null;

        public frManutencaoEspecifico()
        {
            InitializeComponent();
        }

        protected void MostraErroCadastro()
        {
            string msg = string.Empty;
            // With no Cadastro, msg stays empty and no message is shown.
            if (Cadastro != null)
                msg = Cadastro.MensagemErroCadastro;
            if (!string.IsNullOrEmpty(msg))
                talnevan.lmp.comuns.HelperLMP.MostrarMensagem(msg,
                                                  MessageBoxIcon.Error);
        }

        protected void MostraErroCadastro(string erro)
        {
            // Whitespace-only text is skipped; erro must not be null, since Trim is called on it.
            if (erro.Trim().Length > 0)
                talnevan.lmp.comuns.HelperLMP.MostrarMensagem(erro, MessageBoxIcon.Error);
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.OnSalvar != null)
                {
                    // Subscribers receive the clicked button as sender, not the form.
                    this.OnSalvar(sender, e);
                }
            }
            catch (Exception erro)
            {
                // The log records the runtime subclass name from GetType and the click handler's
                // method name.
                LoggerLMP.GeraLog(Alnolor.Componentes.Logger.CategoriaLogAplicacao.tlgErro, erro, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                this.TrataException(erro);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.OnCancelar != null)
                {
                    this.OnCancelar(sender, e);
                }
            }
            catch (Exception erro)
            {
                LoggerLMP.GeraLog(Alnolor.Componentes.Logger.CategoriaLogAplicacao.tlgErro, erro, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, 0);
                this.TrataException(erro);
            }
        }

        /// <summary>
        /// Besides raising OnFechar, this button has DialogResult.Cancel, so in a modal ShowDialog
        /// the form closes with Cancel after the click.
        /// </summary>
        private void btnFechar_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.OnFechar != null)
                {
                    this.OnFechar(sender, e);
                }
            }
            catch (Exception erro)
            {
                LoggerLMP.GeraLog(Alnolor.Componentes.Logger.CategoriaLogAplicacao.tlgErro, erro, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, 0);
                this.TrataException(erro);
            }
        }

        private void frManutencaoEspecifico_Load(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Fcomponents != null)
            {
                Fcomponents.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frManutencaoEspecifico));
            this.pPrincipal = new Panel();
            this.pTraducao = new Panel();
            this.pBotoes = new Panel();
            this.btnSalvar = new Button();
            this.btnCancelar = new Button();
            this.pSair = new Panel();
            this.btnFechar = new Button();
            this.pPrincipal.SuspendLayout();
            this.pBotoes.SuspendLayout();
            this.pSair.SuspendLayout();
            this.SuspendLayout();
            // 
            // pPrincipal
            // 
            this.pPrincipal.Controls.Add(this.pTraducao);
            this.pPrincipal.Controls.Add(this.pBotoes);
            this.pPrincipal.Dock = DockStyle.Fill;
            this.pPrincipal.Location = new Point(0, 0);
            this.pPrincipal.Name = "pPrincipal";
            this.pPrincipal.Size = new Size(598, 415);
            this.pPrincipal.TabIndex = 10001;
            // 
            // pTraducao
            // 
            this.pTraducao.Dock = DockStyle.Left;
            this.pTraducao.Location = new Point(0, 0);
            this.pTraducao.Name = "pTraducao";
            this.pTraducao.Size = new Size(484, 415);
            this.pTraducao.TabIndex = 1;
            // 
            // pBotoes
            // 
            this.pBotoes.Controls.Add(this.btnSalvar);
            this.pBotoes.Controls.Add(this.btnCancelar);
            this.pBotoes.Controls.Add(this.pSair);
            this.pBotoes.Dock = DockStyle.Right;
            this.pBotoes.Location = new Point(512, 0);
            this.pBotoes.Name = "pBotoes";
            this.pBotoes.Size = new Size(86, 415);
            this.pBotoes.TabIndex = 0;
            // 
            // btnSalvar
            // 
            this.btnSalvar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSalvar.Location = new Point(7, 9);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(75, 25);
            this.btnSalvar.TabIndex = 6;
            this.btnSalvar.Tag = "21";
            this.btnSalvar.Text = "SalvXX";
            this.btnSalvar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancelar.Location = new Point(7, 39);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.TabIndex = 7;
            this.btnCancelar.Tag = "35";
            this.btnCancelar.Text = "CanXX";
            this.btnCancelar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // pSair
            // 
            this.pSair.Controls.Add(this.btnFechar);
            this.pSair.Dock = DockStyle.Bottom;
            this.pSair.Location = new Point(0, 374);
            this.pSair.Name = "pSair";
            this.pSair.Size = new Size(86, 41);
            this.pSair.TabIndex = 9;
            // 
            // btnFechar
            // 
            this.btnFechar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnFechar.DialogResult = DialogResult.Cancel;
            this.btnFechar.Location = new Point(7, 5);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new Size(75, 25);
            this.btnFechar.TabIndex = 8;
            this.btnFechar.Tag = "25";
            this.btnFechar.Text = "SairXX";
            this.btnFechar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnFechar.UseVisualStyleBackColor = true;
            this.btnFechar.Click += new EventHandler(this.btnFechar_Click);
            // 
            // frManutencaoEspecifico
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ButtonFace;
            this.ClientSize = new Size(598, 415);
            this.ControlBox = false;
            this.Controls.Add(this.pPrincipal);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frManutencaoEspecifico";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "frManutencaoEspecifico";
            this.Load += new EventHandler(this.frManutencaoEspecifico_Load);
            this.pPrincipal.ResumeLayout(false);
            this.pBotoes.ResumeLayout(false);
            this.pSair.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
