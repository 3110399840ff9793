/*
 * Updates the global database and every registered store database by running SQL scripts, showing
 * per-database and overall progress. Load sets the working folder, ensures the global database
 * exists, reads the scripts and builds one DadosLoja per database; that list is the grid's data
 * source and each entry carries its own BackgroundWorker. The timer tick runs once: it updates the
 * global database synchronously, then launches workers up to a processor-based limit and pumps
 * messages until every worker has reported completion. Workers report progress by sending to the
 * UI SynchronizationContext, so all grid and progress bar changes happen on the UI thread.
 */
using Alnolor.Componentes;
using Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Helpers;
using Alnolor.MIT.Comuns.TO;
using Alnolor.MIT.Comuns.VO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace UpdateDB
{
    public partial class frMainUpdate : Form
    {
        private const String STR_PASTA_SCRIPT = "Scripts";
        private const String STR_ARQUIVO_SCRIPT = "MITMANAGER.SQL";
        private const String STR_ARQUIVO_SCRIPT_GLOBAL = "MITMANAGER_GLOBAL.SQL";
        private const String STR_ARQUIVO_SCRIPT_UPDATE = "ATUALIZAR.SQL";
        private const String STR_ARQUIVO_SCRIPT_UPDATE_GLOBAL = "ATUALIZAR_GLOBAL.SQL";
        /// <summary>
        /// Starts with a separator so it can be appended directly to a folder path, as done when
        /// copying the MATC.EXE file.
        /// </summary>
        private static String STR_MATC = Path.DirectorySeparatorChar + "MATC.EXE";
        /// <summary>
        /// These three counters drive the scheduling loop in tmUpdate_Tick and are written through
        /// the locked properties below.
        /// </summary>
        private int totalRunning;
        private int parallelRunning;
        private int lastAdded;

        public Boolean InsereBinarios { get; set; }
        public Boolean ForcaAtualizacaoMesmoEmLojasAtualizadas { get; set; }
        public Boolean AtualizarApenas1Loja { get; set; }
        public LojaTO LojaParaAtualizar { get; set; }
        private string MainDir = String.Empty;
        /// <summary>
        /// One entry per database to process; bound to the grid and looked up by store code when
        /// progress arrives.
        /// </summary>
        private List<DadosLoja> ListaLojasParaAtualiacao = new List<DadosLoja>();
        private string _VersaoScript;
        private String bancoCentral = "Banco Global";
        private String msgErroUpdt = "Nem todas as lojas foram processadas com êxito. O log com o(s) problema(s) encontrado(s) foi gerado em {0}.";
        private DateTime dataUltimaAtualizacaoPBar = DateTime.MinValue;

        public frMainUpdate()
        {
            InitializeComponent();
            lbVersao.Text = String.Format("Versão {0}", "7.0.97");

            this.Top = 0;
            // Places the window at the top of the primary screen, centred horizontally.
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
        }

        private void frMainUpdate_Load(object sender, EventArgs e)
        {
            Lojas lojas = new Lojas();
            lojas.CarregaArquivoCFGLojas();

            dgvProgresso.Rows.Clear();

            // sempre que roda este programa, deve ser atualizado o diretório dele que também é o do sistema
            // então voltando para o pai e refazendo
            String pathAtualizacao = System.Environment.CurrentDirectory;
            // "\UPDATE" is searched in any case, keeping the path's own case (a case-sensitive file
            // system would not find the upper-cased folder). Example: "C:\Sistema\Update\" becomes
            // "C:\Sistema\Update", then "C:\Sistema\", with the trailing separator kept.
            if (pathAtualizacao.EndsWith(Path.DirectorySeparatorChar.ToString()))
                pathAtualizacao = pathAtualizacao.Remove(pathAtualizacao.Length - 1, 1);

            int pos = pathAtualizacao.ToUpper().IndexOf(Path.DirectorySeparatorChar + "UPDATE");

            if (pos >= 0)
                pathAtualizacao = pathAtualizacao.Remove(pos + 1, 6);

            Environment.CurrentDirectory = pathAtualizacao;
            MainDir = pathAtualizacao;

            // preparando dois scripts um global e um loja - GLOBAL se é atualização usa outro script mais curto
            String nomeArquivoUpdt = Path.Combine(Environment.CurrentDirectory, STR_PASTA_SCRIPT, STR_ARQUIVO_SCRIPT_UPDATE_GLOBAL);
            String nomeArquivoUpdtLoja = Path.Combine(Environment.CurrentDirectory, STR_PASTA_SCRIPT, STR_ARQUIVO_SCRIPT_UPDATE);
            String nomeArquivoCompl = Path.Combine(Environment.CurrentDirectory, STR_PASTA_SCRIPT, STR_ARQUIVO_SCRIPT_GLOBAL);

            // se não houver Database Global cria antes de popular ele
            if (lojas.LojaGlobal == null)
            {
                // If creation fails, LojaGlobal stays null and no global row is added; on success
                // the config is reloaded so LojaGlobal is populated.
                if (FuncoesBanco.CriaBancoGlobal(lojas, nomeArquivoCompl))
                {
                    lojas.CarregaArquivoCFGLojas();
                    dgvProgresso.Rows.Add(-1, lojas.LojaGlobal.Nome, 0);
                }
            }
            else
            {
                FuncoesBanco.AdicionaBancoGlobalArquivoBD(lojas);
                dgvProgresso.Rows.Add(-1, lojas.LojaGlobal.Nome, 0);
            }

            foreach (LojaVO item in lojas.LojasCadastradas)
            {
                dgvProgresso.Rows.Add(item.Codigo, item.Nome, 0);
            }

            String[] aScriptLoja = null;
            String[] aScriptUpdatePrgGlobal = null;

            // The store script is read only when store databases will run; when updating just the
            // global database (code -1) it stays null, which is not used because only the global
            // entry is then queued.
            if ((!AtualizarApenas1Loja) || (AtualizarApenas1Loja && !(LojaParaAtualizar.CodigoInt == -1)))
                aScriptLoja = File.ReadAllLines(nomeArquivoUpdtLoja);
            aScriptUpdatePrgGlobal = File.ReadAllLines(nomeArquivoUpdt);

            // The version comes from the store update script; an empty result disables the
            // skip-if-already-current check in Processa.
            _VersaoScript = FuncoesGerais.EncontraVersaoNoScript(nomeArquivoUpdtLoja);

            // saber se arquivo MATC.EXE foi copiado com sucesso
            try
            {
                // Path.Combine gives the UPDATE subfolder and STR_MATC appends the file name; an
                // existing copy in the main folder is overwritten, and any failure is only logged
                // so the update continues.
                string matcDir = Path.Combine(MainDir, "UPDATE") + STR_MATC;
                string matcDest = MainDir + STR_MATC;

                if (File.Exists(matcDir))
                    File.Copy(matcDir, matcDest, true);
            }
            catch (Exception err)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, err.Message, CategoriaLogAplicacao.Erro);
            }

            if (lojas != null)
            {
                foreach (LojaTO loja in lojas.ObtemLojasCadastradasTO())
                {
                    // In single-store mode every other store is skipped, so the list holds just
                    // that one entry.
                    if (AtualizarApenas1Loja && loja.CodigoInt != LojaParaAtualizar.CodigoInt)
                        continue;

                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

                    DadosLoja dadosLoja = new DadosLoja();
                    // Captured here on the UI thread so workers can later marshal progress updates
                    // back to it.
                    dadosLoja.Contexto = SynchronizationContext.Current;
                    dadosLoja.Loja = loja;
                    dadosLoja.Worker = worker;
                    dadosLoja.PercentualProgresso = 0;

                    // Code -1 marks the global database, which gets the global update script and a
                    // fixed description instead of the store's code and name.
                    if (loja.CodigoInt == -1)
                    {
                        dadosLoja.LojaCodigo = String.Empty;
                        dadosLoja.LojaDescricao = bancoCentral;
                        dadosLoja.Sql = aScriptUpdatePrgGlobal;
                    }
                    else
                    {
                        dadosLoja.LojaCodigo = loja.Codigo;
                        dadosLoja.LojaDescricao = loja.DescricaoTO;
                        dadosLoja.Sql = aScriptLoja;
                    }

                    ListaLojasParaAtualiacao.Add(dadosLoja);
                }
            }

            dgvProgresso.AutoGenerateColumns = false;
            // Columns are not generated; the designer columns bind by DataPropertyName to
            // LojaCodigo, LojaDescricao and PercentualProgresso.
            dgvProgresso.DataSource = ListaLojasParaAtualiacao;

            // incluído mais uma célula por causa do banco GLOBAL
            progressBarTotal.Maximum = lojas.LojasCadastradas.Count + 1;

            // calcular o tamanho da janela para mostrar todas linhas quando está em monitor maior
            int totalRowsGrid = lojas.LojasCadastradas.Count + 1;
            int pbH = progressBarTotal.Height;
            int padding = 3;

            // If all rows plus the top bar don't fit the working area, the form takes the full
            // height; otherwise the client area fits rows plus one extra row for the header.
            // Example: 5 stores give 6 rows; with 22-pixel rows, 7*22 + 23 + 3 = 180 pixels.
            if (totalRowsGrid * dgvProgresso.RowTemplate.Height + pbH > Screen.PrimaryScreen.WorkingArea.Height)
            {
                this.Height = Screen.PrimaryScreen.WorkingArea.Height;
            }
            else
            {
                int height = (totalRowsGrid + 1) * dgvProgresso.RowTemplate.Height;
                this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, height + pbH + padding);
            }

            tmUpdate.Enabled = true;
            this.Text = this.Text + "      v" + "7.0.97";
        }

        private void tmUpdate_Tick(object sender, EventArgs e)
        {
            // Disabled first so the tick body runs only once; the form is closed at its end.
            tmUpdate.Enabled = false;

            if (ListaLojasParaAtualiacao.Count != 0)
            {
                bool ehPraAtualizarlGlobal = true;

                if (AtualizarApenas1Loja == true)
                {
                    if (LojaParaAtualizar.CodigoInt != -1)
                        ehPraAtualizarlGlobal = false;
                }

                // quando é global se atualiza antes fora do loop
                if (ehPraAtualizarlGlobal)
                {
                    // The global database is updated here, before any worker starts, and the total
                    // bar is advanced one step for it.
                    LojaTO loja = ListaLojasParaAtualiacao.Find(obj => obj.Loja.CodigoInt == -1).Loja;

                    FuncoesBanco.AtualizaBancoGlobal(loja.StringConexaoSenhaDesmascarada, Environment.CurrentDirectory, false);
                }

                progressBarTotal.Value = progressBarTotal.Value + 1;
                progressBarTotal.Refresh();

                // faz a contagem total baseando na lista de lojas que sabidamente existem (aumentando num número baseado na máquina)
                TotalRunning = ListaLojasParaAtualiacao.Count;
                LastAdded = -1;
                ParallelRunning = 0;

                // Concurrency limit: 4 processors give 4*2+2 = 10 workers; 12 processors give 26,
                // capped to 20.
                int countMaxThreads = System.Environment.ProcessorCount * 2 + 2;
                if (countMaxThreads > 20)
                    countMaxThreads = 20;

                // RunWorkerCompleted and the workers' Send calls are handled on the UI thread, so
                // Application.DoEvents is what lets them run; without it TotalRunning would never
                // reach zero. At most one worker is started per half-second pass.
                while (TotalRunning > 0)
                {
                    if (ParallelRunning < countMaxThreads)
                    {
                        if (lastAdded < ListaLojasParaAtualiacao.Count - 1)
                        {
                            LastAdded++;
                            ParallelRunning++;
                            DadosLoja dl = ListaLojasParaAtualiacao[LastAdded];
                            dl.Worker.RunWorkerAsync(dl);
                        }
                    }

                    Application.DoEvents();
                    Thread.Sleep(500);
                }

                // Entries whose script run returned false are collected; a store skipped as
                // already current is set to true in Processa.
                List<DadosLoja> listaComErro = ListaLojasParaAtualiacao.FindAll(obj => obj.Resultado == false);

                // mandando alerta se alguma processou com erro
                if (listaComErro.Count > 0)
                {
                    MessageBox.Show(String.Format(msgErroUpdt, ObtemPastaLog()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            Close();
        }

        private String ObtemPastaLog()
        {
            return Path.Combine(MainDir, "LOG");
        }

        /// <summary>
        /// Raised on the UI thread that started the worker, so the counter changes in WorkComplete
        /// happen between DoEvents calls in the loop.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            WorkComplete();
        }

        /// <summary>
        /// Writes to these counters are serialized by the static locker; reads take no lock.
        /// </summary>
        public int TotalRunning
        {
            get { return totalRunning; }
            set { lock (locker) { totalRunning = value; } }
        }

        public int ParallelRunning
        {
            get { return parallelRunning; }
            set { lock (locker) { parallelRunning = value; } }
        }

        public int LastAdded
        {
            get { return lastAdded; }
            set { lock (locker) { lastAdded = value; } }
        }

        private static object locker = new object();

        private void WorkComplete()
        {
            ParallelRunning--;
            TotalRunning--;
        }

        /// <summary>
        /// Runs on a thread-pool thread; the DadosLoja passed to RunWorkerAsync carries the script,
        /// the store and the UI context.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            DadosLoja dadosLoja = (DadosLoja)e.Argument;

            Processa(dadosLoja, dadosLoja.Sql, dadosLoja.Contexto);
        }

        /// <summary>
        /// Runs one database's script unless the database already reports the script's version;
        /// either way success results in a 100% update sent to the UI thread.
        /// </summary>
        private void Processa(DadosLoja dadosLoja, String[] sql, SynchronizationContext contexto)
        {
            LojaTO loja = dadosLoja.Loja;
            CheckBanco check = new CheckBanco();

            string connectionString = check.CarregaStringViaConfiguracao(loja.StringConexaoSenhaDesmascarada);
            Boolean processa = true;

            // ao forçar a atualização de uma loja atualizada, ignora essa checagem de versão do arquivo
            if (!this.ForcaAtualizacaoMesmoEmLojasAtualizadas)
            {
                // se tiver versão no script fazer check antes de rodar o comando
                if (!String.IsNullOrEmpty(_VersaoScript))
                {
                    String versao = FuncoesBanco.VersaoBanco(connectionString);
                    // Basta a versão ser DIFERENTE
                    if (versao == _VersaoScript)
                        processa = false;
                }
            }

            if (processa)
            {
                ScriptExec QueryProcessar = new ScriptExec();

                // The script lines are rejoined into one text, since each entry holds the file as
                // an array of lines.
                QueryProcessar.ConteudoScript = String.Join(Environment.NewLine, sql);
                QueryProcessar.ShowProgress = false;
                QueryProcessar.UtilizaEncodingUTF8 = true;
                QueryProcessar.onProgresso += new ScriptExec.ProgressoEventHandler(scriptExec_onProgresso);
                QueryProcessar.StrConexao = connectionString;
                // The store is stored in Tag so scriptExec_onProgresso can tell which grid row a
                // progress event belongs to.
                QueryProcessar.Tag = loja;
                QueryProcessar.Passo = 50; // disparando evento de progresso na execução do topo contado de cada vez
                QueryProcessar.ContextoUI = contexto;
                // Each database has its own error log in the LOG folder; store 7 writes
                // LOG_ERRO_MAT_LOJA_0007.TXT and the global database, code -1, writes
                // LOG_ERRO_MAT_LOJA_-0001.TXT.
                QueryProcessar.ArquivoLog = Metodos.CompositeFullPath(this.ObtemPastaLog(), "LOG_ERRO_MAT_LOJA_" + loja.CodigoInt.ToString("0000") + ".TXT");

                dadosLoja.Resultado = QueryProcessar.Run();

                // Binary file cleanup is done only for store databases, not the global one, and
                // runs whether or not the script succeeded.
                if (!(loja.CodigoInt == -1))
                {
                    FuncoesBanco.ApagaArquivosBinarios(connectionString);
                }

                // On failure no 100% update is sent, so the row keeps its last percentage and the
                // total bar does not advance for it.
                if (dadosLoja.Resultado)
                    contexto.Send(e =>
                    {
                        AtualizaProgressBar(loja, 100);
                    }, null);
            }
            else
            {
                dadosLoja.Resultado = true;
                // A skipped database still counts as completed for the grid and the total bar.
                contexto.Send(e =>
                {
                    AtualizaProgressBar(loja, 100);
                }, null);
            }
        }

        /// <summary>
        /// Called from the worker thread; only even percentages pass, and since
        /// dataUltimaAtualizacaoPBar is one field shared by all workers, at most one update per
        /// second is sent across all databases.
        /// </summary>
        void scriptExec_onProgresso(object sender, ref int porcentagemAtual)
        {
            if ((porcentagemAtual % 2) == 0)
            {
                if (DateTime.Now.Subtract(dataUltimaAtualizacaoPBar).TotalSeconds > 1)
                {
                    dataUltimaAtualizacaoPBar = DateTime.Now;
                    ScriptExec scriptExec = (ScriptExec)sender;
                    LojaTO loja = scriptExec.Tag as LojaTO;
                    // Copied to a local because a ref parameter cannot be captured by the lambda;
                    // Send blocks the worker until the UI thread has applied it.
                    Int32 percentual = porcentagemAtual;

                    scriptExec.ContextoUI.Send(e =>
                    {
                        AtualizaProgressBar(loja, percentual);
                    }, null);
                }
            }
        }

        /// <summary>
        /// Finds the row by store code, stores the percentage in the bound object and refreshes the
        /// grid so it re-reads the value; a 100% update also advances the total bar, capped at its
        /// Maximum.
        /// </summary>
        private void AtualizaProgressBar(LojaTO loja, int progresso)
        {
            DadosLoja dl = ListaLojasParaAtualiacao.Find(obj => obj.Loja.CodigoInt == loja.CodigoInt);

            if (dl != null)
            {
                dl.PercentualProgresso = progresso;
                dgvProgresso.Refresh();

                if (progresso == 100)
                {
                    if (progressBarTotal.Value < progressBarTotal.Maximum)
                        progressBarTotal.Value = progressBarTotal.Value + 1;
                    progressBarTotal.Refresh();
                }
            }
        }

        /// <summary>
        /// Holds per-database state: its public properties feed the grid columns, and the same
        /// instance is the worker argument and records the run's result.
        /// </summary>
        private class DadosLoja
        {
            public LojaTO Loja { get; set; }
            public String LojaDescricao { get; set; }
            public String LojaCodigo { get; set; }
            public SynchronizationContext Contexto { get; set; }
            public String[] Sql { get; set; }
            public BackgroundWorker Worker { get; set; }
            public Int32 PercentualProgresso { get; set; }
            public Boolean Resultado { get; set; }
        }
    }
}
