/*
 * Navigation bar for a record-editing screen: nine buttons move through, add, save, discard and
 * delete records or close the form, each through a public Faz... method that calls the attached
 * Cadastro and then redraws the buttons. Button enabling follows four layouts (empty, navigation,
 * insert/edit, exit only) set by the Estado... methods; each sets a base pattern, then
 * ControlaEstadoBotoes may only switch buttons further off. After a move, ControlaPanel reads
 * Cadastro.IndiceAtual to pick the empty or navigation layout and to enable PanelControlado. The
 * host wires in Cadastro, Formulario, the panels, EditControlado and LabelStatus through
 * properties, and each step is skipped while its target is null.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using Alnolor.Componentes.Eventos;

namespace Alnolor.Componentes
{
    public partial class Navegacao : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Record source behind every move, insert, save, discard and delete; while it is null
        /// those Faz... methods do nothing beyond raising the Antes... events.
        /// </summary>
        Cadastro FCadastro;

        private Panel FPanelLocaliza;
        /// <summary>
        /// Current layout; written only through AlteraEstadoNavegacao so that
        /// OnAlteracaoEstadoNavegacao fires on each real change.
        /// </summary>
        private StatusNavegacao FStatusNavegacao;
        /// <summary>
        /// Latch set by EstadoSomenteSair; while true, EstadoNavegacao and EstadoVazio fall back to
        /// the exit-only layout instead of their own.
        /// </summary>
        private bool EstadoSair;

        /// <summary>
        /// Raised by the Sair button before the form closes; when Arg5 is false after the handlers
        /// return, the close is skipped.
        /// </summary>
        public event EventHandler<EventoPadrao> OnBotaoSairPressionado;
        public event EventHandler OnAlteracaoEstadoNavegacao;

        /// <summary>
        /// Raises the event only when the state really changes, so EstadoNavegacao running after
        /// every Proximo click fires it once, not once per click.
        /// </summary>
        private void AlteraEstadoNavegacao(StatusNavegacao novoStatus)
        {
            if (FStatusNavegacao != novoStatus)
            {
                FStatusNavegacao = novoStatus;
                if (OnAlteracaoEstadoNavegacao != null) OnAlteracaoEstadoNavegacao(this, new EventArgs());
            }
        }

        public StatusNavegacao StatusNavegacao
        {
            get
            {
                return FStatusNavegacao;
            }
        }

        /// <summary>
        /// Starts in the empty layout because no Cadastro is attached yet; with LabelStatus still
        /// null the count refresh inside EstadoVazio writes nothing.
        /// </summary>
        public Navegacao()
        {
            InitializeComponent();
            EstadoVazio();
            EstadoSair = false;
        }

        /// <summary>
        /// Optional search panel: enabled by the navigation layout and disabled by the empty,
        /// insert/edit and exit-only layouts.
        /// </summary>
        public Panel PanelLocaliza
        {
            set
            {
                FPanelLocaliza = value;
            }
            get
            {
                return FPanelLocaliza;
            }
        }

        /// <summary>
        /// Assigning only stores the reference; the buttons are not redrawn until a call such as
        /// FazPrimeiro moves the Cadastro and runs ControlaPanel.
        /// </summary>
        public Cadastro Cadastro
        {
            set
            {
                FCadastro = value;
            }
            get
            {
                return FCadastro;
            }
        }
        /// <summary>
        /// These Texto... properties read and write the button Text directly; the four arrow
        /// buttons start with no text and show only their images, while the others start with
        /// captions such as "Salvar".
        /// </summary>
        public string TextoAnterior
        {
            get
            {
                return btnAnterior.Text;
            }
            set
            {
                btnAnterior.Text = value;
            }
        }
        public string TextoPrimeiro
        {
            get
            {
                return btnPrimeiro.Text;
            }
            set
            {
                btnPrimeiro.Text = value;
            }
        }
        public string TextoProximo
        {
            get
            {
                return btnProximo.Text;
            }
            set
            {
                btnProximo.Text = value;
            }
        }
        public string TextoSalvar
        {
            get
            {
                return btnSalvar.Text;
            }
            set
            {
                btnSalvar.Text = value;
            }
        }
        public string TextoUltimo
        {
            get
            {
                return btnUltimo.Text;
            }
            set
            {
                btnUltimo.Text = value;
            }
        }
        /// <summary>
        /// Sender passed on is the button, not this control. With no subscribers the form closes at
        /// once; with subscribers the close depends on Arg5 of the EventoPadrao built with true.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            if (OnBotaoSairPressionado != null)
            {
                EventoPadrao args = new EventoPadrao(true);
                OnBotaoSairPressionado(sender, args);
                if (args.Arg5 == false) return;
            }
            FazSair();
        }
        /// <summary>
        /// Form closed by FazSair; while null the Sair button has no effect.
        /// </summary>
        private Form FFormulario;
        public Form Formulario
        {
            get
            {
                return FFormulario;
            }
            set
            {
                FFormulario = value;
            }
        }
        public string TextoExcluir
        {
            get
            {
                return btnExcluir.Text;
            }
            set
            {
                btnExcluir.Text = value;
            }
        }
        public string TextoIgnorar
        {
            get
            {
                return btnIgnorar.Text;
            }
            set
            {
                btnIgnorar.Text = value;
            }
        }
        public string TextoIncluir
        {
            get
            {
                return btnIncluir.Text;
            }
            set
            {
                btnIncluir.Text = value;
            }
        }
        public string TextoSair
        {
            get
            {
                return btnSair.Text;
            }
            set
            {
                btnSair.Text = value;
            }
        }
        /// <summary>
        /// Setting either value calls SetaPanelControlado(false), so the panel goes off at once;
        /// with false it comes back at the next SetaPanelControlado(true), as in FazNovo, FazSalvar
        /// or a move that lands on a record.
        /// </summary>
        private bool _DesabilitaPanelControlado;
        public bool DesabilitaPanelControlado
        {
            set
            {
                _DesabilitaPanelControlado = value;
                SetaPanelControlado(false);
            }
            get
            {
                return _DesabilitaPanelControlado;
            }
        }

        /// <summary>
        /// A true DesabilitaPanelControlado overrides estadoPanel, keeping the panel off even while
        /// inserting.
        /// </summary>
        private void SetaPanelControlado(bool estadoPanel)
        {
            if (PanelControlado != null)
            {
                if (this.DesabilitaPanelControlado == true)
                    PanelControlado.Enabled = false;
                else
                    PanelControlado.Enabled = estadoPanel;
            }
        }
        private void SetaPanelLocaliza(bool estadoPanel)
        {
            if (PanelLocaliza != null) PanelLocaliza.Enabled = estadoPanel;
        }
        /// <summary>
        /// Chooses the layout after the Cadastro has moved: when IndiceAtual equals the empty
        /// string, EstadoVazio runs and the panel goes off; otherwise EstadoNavegacao runs and the
        /// panel goes on unless DesabilitaPanelControlado holds it off.
        /// </summary>
        private void ControlaPanel()
        {
            if (Cadastro != null)
            {
                if (Cadastro.IndiceAtual == "")
                    EstadoVazio();
                else
                    EstadoNavegacao();
                SetaPanelControlado(Cadastro.IndiceAtual != "");
            }
        }

        /// <summary>
        /// Of the four moves, only this one refreshes the record count in LabelStatus.
        /// </summary>
        public void FazPrimeiro()
        {
            if (Cadastro != null)
            {
                Cadastro.Primeiro();
                ControlaPanel();

                VerificaQuantidadeRegistros();
            }
        }
        public void FazUltimo()
        {
            if (Cadastro != null)
            {
                Cadastro.Ultimo();
                ControlaPanel();
            }
        }
        private void btnPrimeiro_Click(object sender, EventArgs e)
        {
            FazPrimeiro();
        }
        private void btnUltimo_Click(object sender, EventArgs e)
        {
            FazUltimo();
        }
        private void btnAnterior_Click(object sender, EventArgs e)
        {
            FazAnterior();
        }
        private void btnProximo_Click(object sender, EventArgs e)
        {
            FazProximo();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            FazSalvar();
        }

        private void btnIncluir_Click(object sender, EventArgs e)
        {
            FazNovo();
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // A screen that handles the deletion itself (dependency checks) gets the click.
            if (OnBotaoExcluirPressionado != null)
            {
                OnBotaoExcluirPressionado(this, e);
                return;
            }
            // Only a Yes answer deletes; No leaves record and layout unchanged.
            if (MessageBox.Show(MensagemExcluir, CaptionExcluir, MessageBoxButtons.YesNo) == DialogResult.Yes)
                FazExcluir();
        }

        private void btnIgnorar_Click(object sender, EventArgs e)
        {
            FazIgnorar();
        }

        private Panel FPanelControlado;
        public Panel PanelControlado
        {
            set
            {
                FPanelControlado = value;
            }
            get
            {
                return FPanelControlado;
            }
        }
        /// <summary>
        /// Layout is rebuilt from IndiceAtual after the move, so it stays correct however the
        /// Cadastro treats the edge of its records.
        /// </summary>
        public void FazAnterior()
        {
            if (Cadastro != null)
            {
                Cadastro.Anterior();
                ControlaPanel();
            }
        }
        public void FazProximo()
        {
            if (Cadastro != null)
            {
                Cadastro.Proximo();
                ControlaPanel();
            }
        }
        /// <summary>
        /// AntesDeInserir runs first, even without a Cadastro; a handler that sets
        /// CancelaProximaAcao skips the insert, and the flag is reset so only this one call is
        /// vetoed. Otherwise the record is started, the panel and EditControlado are enabled and
        /// focused, the insert/edit layout is applied and AposIncluir fires.
        /// </summary>
        public void FazNovo()
        {
            if (AntesDeInserir != null) AntesDeInserir(this, new EventArgs());
            if (CancelaProximaAcao != true)
            {
                if (Cadastro != null)
                {
                    Cadastro.Novo();
                    SetaPanelControlado(true);
                    if (EditControlado != null)
                    {
                        EditControlado.Enabled = true;
                        EditControlado.Focus();
                    }
                    EstadoInsercaoEdicao();
                    if (AposIncluir != null) AposIncluir(this, new EventArgs());
                }
            }
            else CancelaProximaAcao = false;
        }
        /// <summary>
        /// Runs only after a successful Exclui: repositions to the first record, lets ControlaPanel
        /// choose empty or navigation layout, refreshes the count and raises AposExcluir. A false
        /// result leaves everything as it was.
        /// </summary>
        public void FazExcluir()
        {
            if (Cadastro != null)
            {
                if (Cadastro.Exclui() == true)
                {
                    Cadastro.Primeiro();
                    ControlaPanel();

                    VerificaQuantidadeRegistros();
                    if (AposExcluir != null) AposExcluir(this, new EventArgs());
                }
            }
        }
        /// <summary>
        /// Same one-shot veto as FazNovo, through AntesDeSalvar. Only when Salva returns true does
        /// the bar return to navigation, disable EditControlado, refresh the count and raise
        /// AposSalvar; on false the insert/edit layout stays so the user can correct and save again
        /// or press Ignorar.
        /// </summary>
        public void FazSalvar()
        {
            EventArgs et = new EventArgs();
            if (AntesDeSalvar != null) AntesDeSalvar(this, et);
            if (CancelaProximaAcao != true)
            {
                if (Cadastro != null)
                {
                    if (Cadastro.Salva() == true)
                    {
                        SetaPanelControlado(true);
                        EstadoNavegacao();
                        if (EditControlado != null)
                        {
                            EditControlado.Enabled = false;
                            EditControlado.Focus();
                        }

                        VerificaQuantidadeRegistros();
                        if (AposSalvar != null) AposSalvar(this, new EventArgs());
                    }
                }
            }
            else CancelaProximaAcao = false;
        }

        public void FazSair()
        {
            if (Formulario != null) Formulario.Close();
        }
        /// <summary>
        /// After Ignora, ControlaPanel rebuilds the layout from wherever the Cadastro now stands,
        /// then EditControlado is disabled and AposIgnorar fires; the count is not refreshed here.
        /// </summary>
        public void FazIgnorar()
        {
            if (Cadastro != null)
            {
                Cadastro.Ignora();
                ControlaPanel();

                if (EditControlado != null)
                {
                    EditControlado.Enabled = false;
                    EditControlado.Focus();
                }

                EventArgs et = new EventArgs();
                if (AposIgnorar != null) AposIgnorar(this, et);
            }
        }

        /// <summary>
        /// Text box opened for typing by FazNovo and disabled again by FazSalvar and FazIgnorar.
        /// </summary>
        private TextBoxBase FEditControlado;

        public TextBoxBase EditControlado
        {
            set { FEditControlado = value; }
            get { return FEditControlado; }
        }
        /// <summary>
        /// AntesDeSalvar and AntesDeInserir run before the action and may set CancelaProximaAcao;
        /// AposIncluir, AposIgnorar and AposSalvar run only after the action went through.
        /// </summary>
        public event EventHandler AntesDeSalvar;
        public event EventHandler AntesDeInserir;
        public event EventHandler AposIncluir;

        public event EventHandler AposIgnorar;
        public event EventHandler AposSalvar;

        /// <summary>
        /// Can only disable, which is why every Estado... method calls it after setting its base
        /// pattern. Example: with botaoExcluir false, Excluir stays off in navigation even though
        /// EstadoNavegacao just enabled it; with ModoReadOnly, the insert/edit layout is left with
        /// only Ignorar on.
        /// </summary>
        private void ControlaEstadoBotoes()
        {
            if (ConfigBotoesNavegacao != null)
            {
                if (ConfigBotoesNavegacao.botaoAnterior == false) btnAnterior.Enabled = false;
                if (ConfigBotoesNavegacao.botaoProximo == false) btnProximo.Enabled = false;
                if (ConfigBotoesNavegacao.botaoPrimeiro == false) btnPrimeiro.Enabled = false;
                if (ConfigBotoesNavegacao.botaoUltimo == false) btnUltimo.Enabled = false;
                if (ConfigBotoesNavegacao.botaoSalvar == false) btnSalvar.Enabled = false;
                if (ConfigBotoesNavegacao.botaoInclusao == false) btnIncluir.Enabled = false;
                if (ConfigBotoesNavegacao.botaoExcluir == false) btnExcluir.Enabled = false;
                if (ConfigBotoesNavegacao.botaoIgnorar == false) btnIgnorar.Enabled = false;
                if (ConfigBotoesNavegacao.botaoSair == false) btnSair.Enabled = false;
            }
            if (ModoReadOnly)
            {
                btnSalvar.Enabled = false;
                btnIncluir.Enabled = false;
                btnExcluir.Enabled = false;
            }
        }

        /// <summary>
        /// Shows QuantidadeRegistros from the Cadastro, or "0" without one; does nothing while
        /// LabelStatus is null.
        /// </summary>
        private void VerificaQuantidadeRegistros()
        {
            if (LabelStatus != null)
            {
                if (Cadastro != null) LabelStatus.Text = Cadastro.QuantidadeRegistros().ToString();
                else
                    LabelStatus.Text = "0";
            }
        }

        /// <summary>
        /// Salvar and Ignorar are off because no record is being edited here.
        /// </summary>
        public void EstadoNavegacao()
        {
            if (EstadoSair == false)
            {
                btnAnterior.Enabled = true;
                btnProximo.Enabled = true;
                btnPrimeiro.Enabled = true;
                btnUltimo.Enabled = true;
                btnSalvar.Enabled = false;
                btnIncluir.Enabled = true;
                btnExcluir.Enabled = true;
                btnIgnorar.Enabled = false;
                btnSair.Enabled = true;
                SetaPanelLocaliza(true);
                ControlaEstadoBotoes();
                AlteraEstadoNavegacao(StatusNavegacao.snNavegacao);
            }
            else EstadoSomenteSair();
        }

        /// <summary>
        /// Only Incluir and Sair stay on. The count refresh runs in both branches, including the
        /// fallback to the exit-only layout.
        /// </summary>
        public void EstadoVazio()
        {
            if (EstadoSair == false)
            {
                btnAnterior.Enabled = false;
                btnProximo.Enabled = false;
                btnPrimeiro.Enabled = false;
                btnUltimo.Enabled = false;
                btnSalvar.Enabled = false;
                btnIncluir.Enabled = true;
                btnExcluir.Enabled = false;
                btnIgnorar.Enabled = false;
                btnSair.Enabled = true;
                SetaPanelLocaliza(false);
                ControlaEstadoBotoes();
                AlteraEstadoNavegacao(StatusNavegacao.snVazio);
            }
            else EstadoSomenteSair();
            VerificaQuantidadeRegistros();
        }
        /// <summary>
        /// Not gated by EstadoSair. Moves, Incluir, Excluir and Sair are off so the edit must end
        /// through Salvar or Ignorar.
        /// </summary>
        public void EstadoInsercaoEdicao()
        {
            btnAnterior.Enabled = false;
            btnProximo.Enabled = false;
            btnPrimeiro.Enabled = false;
            btnUltimo.Enabled = false;
            btnSalvar.Enabled = true;
            btnIncluir.Enabled = false;
            btnExcluir.Enabled = false;
            btnIgnorar.Enabled = true;
            btnSair.Enabled = false;
            SetaPanelLocaliza(false);
            ControlaEstadoBotoes();
            AlteraEstadoNavegacao(StatusNavegacao.snInsercaoEdicao);
        }
        /// <summary>
        /// Sets EstadoSair, so later navigation or empty layouts keep showing this one.
        /// </summary>
        public void EstadoSomenteSair()
        {
            btnAnterior.Enabled = false;
            btnProximo.Enabled = false;
            btnPrimeiro.Enabled = false;
            btnUltimo.Enabled = false;
            btnSalvar.Enabled = false;
            btnIncluir.Enabled = false;
            btnExcluir.Enabled = false;
            btnIgnorar.Enabled = false;
            btnSair.Enabled = true;
            EstadoSair = true;
            SetaPanelLocaliza(false);
            ControlaEstadoBotoes();
            AlteraEstadoNavegacao(StatusNavegacao.snSair);
        }

        /// <summary>
        /// Text and caption of the confirmation box shown by the Excluir button when no
        /// OnBotaoExcluirPressionado handler is attached.
        /// </summary>
        private string FMensagemExcluir;
        public string MensagemExcluir
        {
            set { FMensagemExcluir = value; }
            get { return FMensagemExcluir; }
        }

        private string FCaptionExcluir;
        public string CaptionExcluir
        {
            set { FCaptionExcluir = value; }
            get { return FCaptionExcluir; }
        }

        /// <summary>
        /// One-shot veto read by FazNovo and FazSalvar right after their Antes... event; those
        /// methods reset it after skipping.
        /// </summary>
        private bool FCancelaProximaAcao = false;
        public bool CancelaProximaAcao
        {
            set { FCancelaProximaAcao = value; }
            get { return FCancelaProximaAcao; }
        }

        /// <summary>
        /// Per-button switches applied by ControlaEstadoBotoes; null leaves the base layouts
        /// untouched.
        /// </summary>
        private EstadoBotoesNavegacao FCfgBotoesNavegacao;
        public EstadoBotoesNavegacao ConfigBotoesNavegacao
        {
            set { FCfgBotoesNavegacao = value; }
            get { return FCfgBotoesNavegacao; }
        }

        /// <summary>
        /// Status bar label that shows the record count.
        /// </summary>
        private ToolStripStatusLabel FLabelStatus;
        public ToolStripStatusLabel LabelStatus
        {
            set { FLabelStatus = value; }
            get { return FLabelStatus; }
        }

        /// <summary>
        /// Owns imageList so that Dispose releases it with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Button btnAnterior;
        private Button btnProximo;
        private Button btnSalvar;
        private Button btnUltimo;
        private Button btnPrimeiro;
        private Button btnIncluir;
        private Button btnExcluir;
        private Button btnIgnorar;
        private Button btnSair;
        private ImageList imageList;

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the 91x256 layout: the four 35x25 arrow buttons in a 2x2 grid at the top
        /// (Primeiro and Ultimo, then Anterior and Proximo), then Salvar, Incluir, Excluir and
        /// Ignorar stacked at width 75, and Sair anchored bottom-left so it follows the bottom edge
        /// when resized. TabIndex runs 0 to 8 in that order, and each ImageIndex matches a key set
        /// here, e.g. 0 is "NAV_SALVAR.bmp" for btnSalvar; magenta pixels are drawn transparent.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Navegacao));
            this.btnAnterior = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnProximo = new System.Windows.Forms.Button();
            this.btnUltimo = new System.Windows.Forms.Button();
            this.btnPrimeiro = new System.Windows.Forms.Button();
            this.btnIgnorar = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnExcluir = new System.Windows.Forms.Button();
            this.btnIncluir = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnAnterior
            // 
            this.btnAnterior.ImageIndex = 6;
            this.btnAnterior.ImageList = this.imageList;
            this.btnAnterior.Location = new System.Drawing.Point(7, 38);
            this.btnAnterior.Margin = new System.Windows.Forms.Padding(0);
            this.btnAnterior.Name = "btnAnterior";
            this.btnAnterior.Size = new System.Drawing.Size(35, 25);
            this.btnAnterior.TabIndex = 2;
            this.btnAnterior.UseVisualStyleBackColor = true;
            this.btnAnterior.Click += new System.EventHandler(this.btnAnterior_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            // The image strip is not in the resources: the nine buttons get blank images.
            if (this.imageList.Images.Count == 0) for (int i = 0; i < 9; i++) this.imageList.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageList.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList.Images.SetKeyName(0, "NAV_SALVAR.bmp");
            this.imageList.Images.SetKeyName(1, "NAV_EXCLUIR.bmp");
            this.imageList.Images.SetKeyName(2, "NAV_INCLUIR.bmp");
            this.imageList.Images.SetKeyName(3, "NAV_IGNORAR.bmp");
            this.imageList.Images.SetKeyName(4, "NAV_SAIR.bmp");
            this.imageList.Images.SetKeyName(5, "NAV_ULTIMO.bmp");
            this.imageList.Images.SetKeyName(6, "NAV_ANTERIOR.bmp");
            this.imageList.Images.SetKeyName(7, "NAV_PRIMEIRO.bmp");
            this.imageList.Images.SetKeyName(8, "NAV_PROXIMO.bmp");
            // 
            // btnProximo
            // 
            this.btnProximo.ImageIndex = 8;
            this.btnProximo.ImageList = this.imageList;
            this.btnProximo.Location = new System.Drawing.Point(47, 38);
            this.btnProximo.Margin = new System.Windows.Forms.Padding(0);
            this.btnProximo.Name = "btnProximo";
            this.btnProximo.Size = new System.Drawing.Size(35, 25);
            this.btnProximo.TabIndex = 3;
            this.btnProximo.UseVisualStyleBackColor = true;
            this.btnProximo.Click += new System.EventHandler(this.btnProximo_Click);
            // 
            // btnUltimo
            // 
            this.btnUltimo.ImageIndex = 5;
            this.btnUltimo.ImageList = this.imageList;
            this.btnUltimo.Location = new System.Drawing.Point(47, 8);
            this.btnUltimo.Margin = new System.Windows.Forms.Padding(0);
            this.btnUltimo.Name = "btnUltimo";
            this.btnUltimo.Size = new System.Drawing.Size(35, 25);
            this.btnUltimo.TabIndex = 1;
            this.btnUltimo.UseVisualStyleBackColor = true;
            this.btnUltimo.Click += new System.EventHandler(this.btnUltimo_Click);
            // 
            // btnPrimeiro
            // 
            this.btnPrimeiro.ImageIndex = 7;
            this.btnPrimeiro.ImageList = this.imageList;
            this.btnPrimeiro.Location = new System.Drawing.Point(7, 8);
            this.btnPrimeiro.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrimeiro.Name = "btnPrimeiro";
            this.btnPrimeiro.Size = new System.Drawing.Size(35, 25);
            this.btnPrimeiro.TabIndex = 0;
            this.btnPrimeiro.UseVisualStyleBackColor = true;
            this.btnPrimeiro.Click += new System.EventHandler(this.btnPrimeiro_Click);
            // 
            // btnIgnorar
            // 
            this.btnIgnorar.ImageIndex = 3;
            this.btnIgnorar.ImageList = this.imageList;
            this.btnIgnorar.Location = new System.Drawing.Point(7, 156);
            this.btnIgnorar.Margin = new System.Windows.Forms.Padding(0);
            this.btnIgnorar.Name = "btnIgnorar";
            this.btnIgnorar.Size = new System.Drawing.Size(75, 25);
            this.btnIgnorar.TabIndex = 7;
            this.btnIgnorar.Text = "Ignorar";
            this.btnIgnorar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnIgnorar.UseVisualStyleBackColor = true;
            this.btnIgnorar.Click += new System.EventHandler(this.btnIgnorar_Click);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSair.ImageIndex = 4;
            this.btnSair.ImageList = this.imageList;
            this.btnSair.Location = new System.Drawing.Point(7, 221);
            this.btnSair.Margin = new System.Windows.Forms.Padding(0);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 25);
            this.btnSair.TabIndex = 8;
            this.btnSair.Text = "Sair";
            this.btnSair.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnExcluir
            // 
            this.btnExcluir.ImageIndex = 1;
            this.btnExcluir.ImageList = this.imageList;
            this.btnExcluir.Location = new System.Drawing.Point(7, 126);
            this.btnExcluir.Margin = new System.Windows.Forms.Padding(0);
            this.btnExcluir.Name = "btnExcluir";
            this.btnExcluir.Size = new System.Drawing.Size(75, 25);
            this.btnExcluir.TabIndex = 6;
            this.btnExcluir.Text = "Excluir";
            this.btnExcluir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExcluir.UseVisualStyleBackColor = true;
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnIncluir
            // 
            this.btnIncluir.ImageIndex = 2;
            this.btnIncluir.ImageList = this.imageList;
            this.btnIncluir.Location = new System.Drawing.Point(7, 97);
            this.btnIncluir.Margin = new System.Windows.Forms.Padding(0);
            this.btnIncluir.Name = "btnIncluir";
            this.btnIncluir.Size = new System.Drawing.Size(75, 25);
            this.btnIncluir.TabIndex = 5;
            this.btnIncluir.Text = "Incluir";
            this.btnIncluir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnIncluir.UseVisualStyleBackColor = true;
            this.btnIncluir.Click += new System.EventHandler(this.btnIncluir_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.ImageIndex = 0;
            this.btnSalvar.ImageList = this.imageList;
            this.btnSalvar.Location = new System.Drawing.Point(7, 68);
            this.btnSalvar.Margin = new System.Windows.Forms.Padding(0);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(75, 25);
            this.btnSalvar.TabIndex = 4;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // Navegacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnIgnorar);
            this.Controls.Add(this.btnExcluir);
            this.Controls.Add(this.btnIncluir);
            this.Controls.Add(this.btnUltimo);
            this.Controls.Add(this.btnPrimeiro);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.btnProximo);
            this.Controls.Add(this.btnAnterior);
            this.Name = "Navegacao";
            this.Size = new System.Drawing.Size(91, 256);
            this.ResumeLayout(false);
        }
    }
}
