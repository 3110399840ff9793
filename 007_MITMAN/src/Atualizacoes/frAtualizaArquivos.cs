/*
 * Runs one media synchronization in a Windows Forms window and shows its progress as it goes.
 * About one second after the window loads, AtualizaMidias is started, and it raises a store event
 * and several per-category file events. The handlers move progress bars, collect results into
 * Resultados and append colored lines to the rich text log, calling Application.DoEvents so the
 * window repaints between events. When the run ends, the log is saved as an RTF file and a
 * countdown button appears. The window then closes itself unless the user clicks that button to
 * keep it open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;

namespace MIT_MAN.Atualizacoes
{
    public class frAtualizaArquivos : Form
    {

        /// <summary>
        /// Holds each file result whose event reported a nonzero file total, in arrival order; only
        /// the error handler reads it, to describe the last file.
        /// </summary>
        private List<DadosAtualizacaoArquivo> Resultados;
        private AtualizaMidias atualizaMidias;
        private GroupBox groupBox1;
        private ProgressBar proMidias;
        private Timer timer1;
        /// <summary>
        /// Counts store events when more than one store is reported and is used directly as the
        /// proLojas value; it is never reset.
        /// </summary>
        private int qtdLojasAtualizadas = 0;
        //tela que mostra o passo a passo da sincronização de mídias.
        private GroupBox grpConteudoWeb;
        private ProgressBar proConteudoWeb;
        private GroupBox groupBox3;
        private ProgressBar proImagemTabelas;
        private StatusStrip statusStrip1;
        private Timer timerFecha;
        /// <summary>
        /// Lowered by one on every call to TextoBotaoFechar. Load shows [10] and leaves 9, the
        /// countdown ticks then show [09] down to [00], and the window closes once the value
        /// reaches -1.
        /// </summary>
        private int segundosParaFecharJanela = 10;
        private Button btnImpedirFechar;
        private Button btnCopiarLog;
        private RichTextBox ricResultado;
        private GroupBox groupBox2;
        private ProgressBar proLojas;
        private Timer timerAnimaCorBotao;
        /// <summary>
        /// Stepped on each timerAnimaCorBotao tick (16 ms) to pulse the countdown button's
        /// background between the two colors.
        /// </summary>
        private AnimaCor fadeBotaoFechar = new AnimaCor(SystemColors.Control, Color.DarkGray);
        private GroupBox groupBox4;
        private ProgressBar proImagemNoticias;
        private GroupBox groupBox5;
        private ProgressBar proCartaz;
        private IContainer components = null;

        public frAtualizaArquivos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starting timer1 here defers the synchronization by one second, so it begins only after
        /// the form is shown. Setting the button text already consumes one second of the countdown.
        /// </summary>
        private void frAtualizaArquivos_Load(object sender, EventArgs e)
        {
            timer1.Interval = 1000;
            timer1.Enabled = true;
            btnImpedirFechar.Text = TextoBotaoFechar();
        }

        /// <summary>
        /// Builds a new AtualizaMidias and subscribes every handler before calling Sincroniza, so
        /// no progress event is raised without a listener. Any exception is logged, shown in a
        /// message box, and not rethrown.
        /// </summary>
        private void Inicia()
        {
            try
            {

                Cursor = Cursors.WaitCursor;
                Resultados = new List<DadosAtualizacaoArquivo>();
                atualizaMidias = new AtualizaMidias();
                atualizaMidias.NaAtualizacaoDaLoja += AtualizaMidias_NaAtualizacaoDaLoja;
                atualizaMidias.NaAtualizacaoDeMidias += AtualizaMidias_NaAtualizacaoDeMidias;
                atualizaMidias.NaAtualizacaoDeImagemTabela += AtualizaMidias_NaAtualizacaoDeImagemTabela;
                atualizaMidias.NaAtualizacaoDeConteudoWeb += AtualizaMidias_NaAtualizacaoDeConteudoWeb;
                atualizaMidias.NaAtualizacaoDeImagemNoticia += AtualizaMidias_NaAtualizacaoDeImagemNoticia;
                atualizaMidias.NaAtualizacaoDeCartaz += AtualizaMidias_NaAtualizacaoDeCartaz;
                atualizaMidias.Sincroniza();

            }
            catch (Exception ex)
            {
                String msgErro = "Não foi possível sincronizar todas as mídias - " + ex.Message;

                // When no file result has arrived yet, only the general message is logged;
                // otherwise the last recorded file gives the action, path, duration and error.
                if (this.Resultados.Count == 0)
                {
                    LoggerApp.GeraLogTXT("Inicia", msgErro);
                }
                else
                {
                    DadosAtualizacaoArquivo ParaLog = this.Resultados.Last();
                    String msg = string.Format("Erro durante ou após a sincronização '{0}' do arquivo [{1}], durando {2}, erro =[{3}]", ParaLog.AcaoEfetuada, ParaLog.CaminhoArquivo, ParaLog.Tempo, ParaLog.Erro);
                    LoggerApp.GeraLogTXT("Inicia", msg);
                }

                MessageBox.Show(msgErro, "Erro ao sincronizar mídias", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            finally
            {
                // Restores the cursor whether or not synchronization threw.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A new store is starting, so the content web, table image, news image and media bars drop
        /// back to zero after the store bar advances.
        /// </summary>
        private void AtualizaMidias_NaAtualizacaoDaLoja(object sender, EventArgsAtualizaLoja e)
        {
            AtualizaProcessamentoLoja(e);

            proConteudoWeb.Value = 0;
            proImagemTabelas.Value = 0;
            proImagemNoticias.Value = 0;
            proMidias.Value = 0;

        }

        private void AtualizaProcessamentoLoja(EventArgsAtualizaLoja e)
        {
            // With zero or one store the bar is simply shown full and no header is written. With 3
            // stores, Maximum becomes 3 and successive events give Value 1, 2, 3.
            if (e.TotalDeLojas <= 1)
            {
                proLojas.Maximum = 1;
                proLojas.Value = 1;
            }
            else
            {
                qtdLojasAtualizadas++;
                proLojas.Maximum = e.TotalDeLojas;
                proLojas.Value = qtdLojasAtualizadas;

                // The length before appending marks where the new header starts, so only the
                // header is colored: green when the store is online, red otherwise.
                int posicaoAnteriorTexto = ricResultado.Text.Length;

                String Erro = e.Online ? String.Empty : " , Erro: " + e.Erro;
                // For a store named A this yields "*  Atualizando a loja A  *", framed above and
                // below by a run of asterisks of the same length.
                String cabecalho = $"*  Atualizando a loja {e.Loja.Nome}  *";
                ricResultado.AppendText(Environment.NewLine);
                ricResultado.AppendText(new String('*', cabecalho.Length));
                ricResultado.AppendText(Environment.NewLine);
                ricResultado.AppendText(cabecalho);
                ricResultado.AppendText(Environment.NewLine);
                ricResultado.AppendText(new String('*', cabecalho.Length));
                ricResultado.AppendText(Environment.NewLine);
                FormataNovoTexto(posicaoAnteriorTexto, e.Online);
            }
            Application.DoEvents();

        }

        private void AtualizaMidias_NaAtualizacaoDeConteudoWeb(object sender, EventArgsAtualizaArquivos e)
        {
            AtualizaEvolucaoProcessamento(proConteudoWeb, e, atualizaMidias.ResultadoAtualizacaoDeConteudoWeb);
        }

        private void AtualizaMidias_NaAtualizacaoDeImagemTabela(object sender, EventArgsAtualizaArquivos e)
        {
            AtualizaEvolucaoProcessamento(proImagemTabelas, e, atualizaMidias.ResultadoAtualizacaoDeImagemTabela);
        }

        private void AtualizaMidias_NaAtualizacaoDeMidias(object sender, EventArgsAtualizaArquivos e)
        {
            AtualizaEvolucaoProcessamento(proMidias, e, atualizaMidias.ResultadoAtualizacaoDeMidias);
        }

        private void AtualizaMidias_NaAtualizacaoDeImagemNoticia(object sender, EventArgsAtualizaArquivos e)
        {
            AtualizaEvolucaoProcessamento(proImagemNoticias, e, atualizaMidias.ResultadoAtualizacaoDeMidias);
        }

        private void AtualizaMidias_NaAtualizacaoDeCartaz(object sender, EventArgsAtualizaArquivos e)
        {
            AtualizaEvolucaoProcessamento(proCartaz, e, atualizaMidias.ResultadoAtualizacaoDeCartaz);
        }

        /// <summary>
        /// Shared by all file-category handlers. A total of zero shows the bar full and records
        /// nothing. Otherwise Maximum is set before Value, because ProgressBar throws when Value is
        /// outside Minimum..Maximum.
        /// </summary>
        private void AtualizaEvolucaoProcessamento(ProgressBar barraProgresso, EventArgsAtualizaArquivos e, List<DadosAtualizacaoArquivo> dadosProcessamento)
        {
            if (e.TotalArquivos == 0)
            {
                barraProgresso.Maximum = 1;
                barraProgresso.Value = 1;
            }
            else
            {
                barraProgresso.Maximum = e.TotalArquivos;
                barraProgresso.Value = e.TotalArquivosJaProcessados;
                Resultados.Add(e.Resultado);

                AtualizaLogNaTela(e);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Optional parts are added only when present: the path when non-empty, the database id
        /// when nonzero, and the error detail when non-empty. Each entry ends with a newline so
        /// entries stay one per line.
        /// </summary>
        private void AtualizaLogNaTela(EventArgsAtualizaArquivos e)
        {
            String erro = string.IsNullOrEmpty(e.Resultado.Erro) ? string.Empty : ", Detalhe do Erro: " + e.Resultado.Erro;
            String caminhoArquivo = string.IsNullOrEmpty(e.Resultado.CaminhoArquivo) ? string.Empty : ", Caminho do Arquivo: " + e.Resultado.CaminhoArquivo;
            String sequenciaDoArquivo = e.Resultado.SequencialArquivo == 0 ? string.Empty : ", Id do Arquivo no Banco: " + e.Resultado.SequencialArquivo;
            var log = $"{DateTime.Now} - [{(e.Resultado.Sucesso ? "Sucesso" : "Erro")}] - Tipo:[{e.Resultado.OrigemArquivo}], Ação:{e.Resultado.AcaoEfetuada}, Duração:[{e.Resultado.Tempo}]{caminhoArquivo}{sequenciaDoArquivo}{erro}{Environment.NewLine}";

            int posicaoAnteriorTexto = ricResultado.Text.Length;
            ricResultado.AppendText(log);
            FormataNovoTexto(posicaoAnteriorTexto, e.Resultado.Sucesso);

        }

        /// <summary>
        /// Selects everything appended since posicaoAnteriorTexto and colors it, then puts the
        /// caret at the end with an empty selection so the colored selection is released.
        /// </summary>
        private void FormataNovoTexto(int posicaoAnteriorTexto, bool ok)
        {
            ricResultado.SelectionStart = posicaoAnteriorTexto;
            ricResultado.SelectionLength = ricResultado.Text.Length - posicaoAnteriorTexto;
            ricResultado.SelectionColor = ok ? Color.Green : Color.Red;

            ricResultado.SelectionStart = ricResultado.Text.Length;
            ricResultado.SelectionLength = 0;
        }

        /// <summary>
        /// Disabling the timer first makes this tick run the synchronization only once. The error
        /// warning and the close sequence wait until Inicia returns.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Application.DoEvents();
            Inicia();

            
            if (atualizaMidias.HouveErro)
                    MessageBox.Show("Uma ou mais mídias não puderam ser sincronizadas,\nverifique o log.", "Sincronização de Mídias", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            FecharJanela();
        }

        /// <summary>
        /// The null-conditional covers a close before the first tick, when no AtualizaMidias has
        /// been created yet.
        /// </summary>
        private void frAtualizaArquivos_FormClosed(object sender, FormClosedEventArgs e)
        {
            atualizaMidias?.Dispose();
            timer1.Dispose();
            timerFecha.Dispose();
            timerAnimaCorBotao.Dispose();
        }

        /// <summary>
        /// Each tick updates the text and lowers the counter. The window closes on the tick that
        /// leaves the counter at -1, right after [00] was shown.
        /// </summary>
        private void timerFecha_Tick(object sender, EventArgs e)
        {
            btnImpedirFechar.Text = TextoBotaoFechar();
            if (segundosParaFecharJanela == -1)
            {
                timerFecha.Enabled = false;
                Close();
            }
        }

        /// <summary>
        /// Replaces any previous log file under the common data area's LOG folder, and any failure
        /// to save is silently ignored. Focusing the button lets Enter or Space act on it.
        /// </summary>
        private void FecharJanela()
        {
            String arquivoLog = InfoProduto.AreaSalvacaoDadosComum() + @"\LOG\LOG_SINCRONIZACAO_MIDIAS.RTF";

            try
            {
                if (File.Exists(arquivoLog))
                    File.Delete(arquivoLog);

                ricResultado.SaveFile(arquivoLog);
            }
            catch (Exception)
            { }


            btnImpedirFechar.Visible = true;
            timerFecha.Enabled = true;
            timerAnimaCorBotao.Enabled = true;
            btnImpedirFechar.Focus();

        }

        /// <summary>
        /// Post-decrement means every call shows the current value and lowers it, so calling this
        /// more than once per tick would shorten the countdown. The 00 format pads 9 to "[09]".
        /// </summary>
        private String TextoBotaoFechar()
        {
            return String.Format("Manter a janela aberta [{0:00}]", segundosParaFecharJanela--);
        }

        private void btnImpedirFechar_Click(object sender, EventArgs e)
        {
            ImpedeFechamentoAutomaticoTela();
        }

        /// <summary>
        /// The first click during the countdown stops the timers and turns the button into a plain
        /// "Fechar". Any later click closes the window. The button is hidden until the countdown
        /// starts.
        /// </summary>
        private void ImpedeFechamentoAutomaticoTela()
        {
            if (timerFecha.Enabled)
            {
                timerFecha.Enabled = false;
                timerAnimaCorBotao.Enabled = false;
                btnImpedirFechar.Text = "Fechar";
                btnImpedirFechar.BackColor = SystemColors.Control;
                btnImpedirFechar.UseVisualStyleBackColor = true;
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Copies the whole log to the clipboard and leaves all of it selected.
        /// </summary>
        private void btnCopiarLog_Click(object sender, EventArgs e)
        {
            ricResultado.SelectAll();
            ricResultado.Copy();
        }

        private void timerAnimaCorBotao_Tick(object sender, EventArgs e)
        {
            fadeBotaoFechar.Anima();
            btnImpedirFechar.BackColor = fadeBotaoFechar.CorAtual;
        }

        /// <summary>
        /// components owns the three timers, so they are disposed here as well as in FormClosed.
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
        /// Lays out the controls. ControlBox is false, so the title bar has no close button, and
        /// the window closes only through the countdown or btnImpedirFechar. The timers are created
        /// inside components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frAtualizaArquivos));
            this.groupBox1 = new GroupBox();
            this.proMidias = new ProgressBar();
            this.timer1 = new Timer(this.components);
            this.grpConteudoWeb = new GroupBox();
            this.proConteudoWeb = new ProgressBar();
            this.groupBox3 = new GroupBox();
            this.proImagemTabelas = new ProgressBar();
            this.statusStrip1 = new StatusStrip();
            this.timerFecha = new Timer(this.components);
            this.btnImpedirFechar = new Button();
            this.btnCopiarLog = new Button();
            this.ricResultado = new RichTextBox();
            this.groupBox2 = new GroupBox();
            this.groupBox4 = new GroupBox();
            this.proImagemNoticias = new ProgressBar();
            this.proLojas = new ProgressBar();
            this.timerAnimaCorBotao = new Timer(this.components);
            this.groupBox5 = new GroupBox();
            this.proCartaz = new ProgressBar();
            this.groupBox1.SuspendLayout();
            this.grpConteudoWeb.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.proMidias);
            this.groupBox1.Location = new Point(21, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(733, 34);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sincronizando Mídias...";
            // 
            // proMidias
            // 
            this.proMidias.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.proMidias.Location = new Point(7, 16);
            this.proMidias.Name = "proMidias";
            this.proMidias.Size = new Size(720, 10);
            this.proMidias.TabIndex = 0;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // grpConteudoWeb
            // 
            this.grpConteudoWeb.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.grpConteudoWeb.Controls.Add(this.proConteudoWeb);
            this.grpConteudoWeb.Location = new Point(21, 82);
            this.grpConteudoWeb.Name = "grpConteudoWeb";
            this.grpConteudoWeb.Size = new Size(733, 34);
            this.grpConteudoWeb.TabIndex = 1;
            this.grpConteudoWeb.TabStop = false;
            this.grpConteudoWeb.Text = "Sincronizando Conteúdo Web...";
            // 
            // proConteudoWeb
            // 
            this.proConteudoWeb.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.proConteudoWeb.Location = new Point(7, 16);
            this.proConteudoWeb.Name = "proConteudoWeb";
            this.proConteudoWeb.Size = new Size(720, 10);
            this.proConteudoWeb.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox3.Controls.Add(this.proImagemTabelas);
            this.groupBox3.Location = new Point(21, 122);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(733, 34);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Sincronizando Imagem de Fundo das Tabelas...";
            // 
            // proImagemTabelas
            // 
            this.proImagemTabelas.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.proImagemTabelas.Location = new Point(7, 16);
            this.proImagemTabelas.Name = "proImagemTabelas";
            this.proImagemTabelas.Size = new Size(720, 10);
            this.proImagemTabelas.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(784, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // timerFecha
            // 
            this.timerFecha.Interval = 1000;
            this.timerFecha.Tick += new EventHandler(this.timerFecha_Tick);
            // 
            // btnImpedirFechar
            // 
            this.btnImpedirFechar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnImpedirFechar.BackColor = SystemColors.Control;
            this.btnImpedirFechar.Location = new Point(623, 514);
            this.btnImpedirFechar.Name = "btnImpedirFechar";
            this.btnImpedirFechar.Size = new Size(149, 23);
            this.btnImpedirFechar.TabIndex = 3;
            this.btnImpedirFechar.Text = "Manter janela aberta";
            this.btnImpedirFechar.UseVisualStyleBackColor = false;
            this.btnImpedirFechar.Visible = false;
            this.btnImpedirFechar.Click += new EventHandler(this.btnImpedirFechar_Click);
            // 
            // btnCopiarLog
            // 
            this.btnCopiarLog.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnCopiarLog.Location = new Point(19, 514);
            this.btnCopiarLog.Name = "btnCopiarLog";
            this.btnCopiarLog.Size = new Size(149, 23);
            this.btnCopiarLog.TabIndex = 5;
            this.btnCopiarLog.Text = "Copiar Log";
            this.btnCopiarLog.UseVisualStyleBackColor = true;
            this.btnCopiarLog.Click += new EventHandler(this.btnCopiarLog_Click);
            // 
            // ricResultado
            // 
            this.ricResultado.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ricResultado.Font = new Font("Courier New", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ricResultado.Location = new Point(13, 272);
            this.ricResultado.Name = "ricResultado";
            this.ricResultado.ReadOnly = true;
            this.ricResultado.Size = new Size(759, 236);
            this.ricResultado.TabIndex = 6;
            this.ricResultado.Text = "";
            this.ricResultado.WordWrap = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.groupBox5);
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.proLojas);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.grpConteudoWeb);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Location = new Point(13, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(760, 254);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Lojas";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox4.Controls.Add(this.proImagemNoticias);
            this.groupBox4.Location = new Point(21, 165);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(733, 34);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Sincronizando Imagem de Fundo das Notícias...";
            // 
            // proImagemNoticias
            // 
            this.proImagemNoticias.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.proImagemNoticias.Location = new Point(7, 16);
            this.proImagemNoticias.Name = "proImagemNoticias";
            this.proImagemNoticias.Size = new Size(720, 10);
            this.proImagemNoticias.TabIndex = 0;
            // 
            // proLojas
            // 
            this.proLojas.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.proLojas.Location = new Point(7, 16);
            this.proLojas.Name = "proLojas";
            this.proLojas.Size = new Size(747, 10);
            this.proLojas.TabIndex = 0;
            // 
            // timerAnimaCorBotao
            // 
            this.timerAnimaCorBotao.Interval = 16;
            this.timerAnimaCorBotao.Tick += new EventHandler(this.timerAnimaCorBotao_Tick);
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox5.Controls.Add(this.proCartaz);
            this.groupBox5.Location = new Point(21, 205);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(733, 34);
            this.groupBox5.TabIndex = 3;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Sincronizando Cartazes...";
            // 
            // proCartaz
            // 
            this.proCartaz.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.proCartaz.Location = new Point(7, 16);
            this.proCartaz.Name = "proCartaz";
            this.proCartaz.Size = new Size(720, 10);
            this.proCartaz.TabIndex = 0;
            // 
            // frAtualizaArquivos
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 562);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.ricResultado);
            this.Controls.Add(this.btnCopiarLog);
            this.Controls.Add(this.btnImpedirFechar);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new Size(509, 381);
            this.Name = "frAtualizaArquivos";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Sincronizando Arquivos no Banco de Dados...";
            this.FormClosed += new FormClosedEventHandler(this.frAtualizaArquivos_FormClosed);
            this.Load += new EventHandler(this.frAtualizaArquivos_Load);
            this.groupBox1.ResumeLayout(false);
            this.grpConteudoWeb.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
