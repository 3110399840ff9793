using System;
using System.Data;
using System.Collections;
using System.Threading;
using System.Diagnostics;

namespace Alnolor.Componentes.Logger
{
    /// <summary>
    /// Classe para a geração e controle sobre as informações de Log no módulo.
    /// </summary>
    public partial class Logger
    {
        /// <summary>
        /// Used when the current thread's name does not map to an entry in ListaLojas.
        /// </summary>
        private static String FStringConexao = String.Empty;
        public static bool TentaSalvarNoEventViewer { get { return FTentaSalvarNoEventViewer; } set { FTentaSalvarNoEventViewer = value; } }
        private static bool FGravaNoBD = true;
        private static String FLastException = String.Empty;

        public static String ArquivoLog { get { return FArquivoLog; } set { FArquivoLog = value; } }
        public static bool GravaNoBD { get { return FGravaNoBD; } set { FGravaNoBD = value; } }
        public static bool GravaApenasNoArqTxt { get { return FGravaApenasNoArqTxt; } set { FGravaApenasNoArqTxt = value; } }
        public static string StringConexao { get { return FStringConexao; } set { FStringConexao = value; } }
        private static bool FGravaApenasNoArqTxt = false;
        private static String FArquivoLog = "DEBUG.DBG";
        private static bool FTentaSalvarNoEventViewer = true;

        /// <summary>
        /// Keys are int loja codes parsed from thread names, and values are connection strings read
        /// through ToString().
        /// </summary>
        public static Hashtable ListaLojas = new Hashtable();

        private DateTime dataVerificacao;
        private DateTime dataVerificacaoLA;

        private long tmpUltimaVerificacao;
        private long tmpUltimaVerificacaoLA;

        private bool thrControleNotificacaoAtiva = false;
        private Thread thrControleNotificacao;
        private int tempVerificacaoLog = 2;
        private static Logger _ControleNotificacao;


        ///<summary>
        ///Propriedade para acesso ao objeto de controle de notificação
        ///</summary>
        public static Logger ControleNotificacao
        {
            get
            {
                // Created on first access and shared by every later caller.
                if (_ControleNotificacao == null)
                    _ControleNotificacao = new Logger();

                return _ControleNotificacao;
            }
        }

        /// <summary>
        /// Takes the loja code from after the first underscore of the thread name, e.g. "Loja_12"
        /// gives 12. Gives -1 if the thread has no name or no underscore, or if the suffix is not
        /// an integer ("a_b_c" gives "b_c", so -1).
        /// </summary>
        private static int CodigoLojaThRead()
        {
            int lojaAtual = -1;

            string threadName = Thread.CurrentThread.Name;
            if (threadName != null && threadName.Contains("_"))
            {
                try
                {
                    int posicaoSeparador = threadName.IndexOf("_");
                    lojaAtual = Convert.ToInt32(threadName.Substring(posicaoSeparador + 1, threadName.Length - posicaoSeparador - 1));
                }
                catch
                {
                }
            }
            return lojaAtual;
        }

        private static String PegaStringConexaoLoja()
        {
            int lojaAtual = CodigoLojaThRead();
            //Verifica se essa é uma loja atual
            if (lojaAtual >= 0  && ListaLojas.Contains(lojaAtual))
                return ListaLojas[lojaAtual].ToString();
            else
                return StringConexao;
        }

        /// <summary>
        /// Método que gera log, passando a categoria como parâmetro.
        /// </summary>
        /// <param name="mensagem">Mensagem a ser registrada na tabela de log de aplicação.</param>
        /// <param name="categoria">Categoria de log.</param>
        public static void GeraLog(string mensagem, CategoriaLogAplicacao categoria)
        {
            Logger.GeraLog(mensagem, categoria, null, null, null);
        }

        /// <summary>
        /// Método que gera log, passando a categoria e outros parâmetros que pareceram relevantes como parâmetro.
        /// </summary>
        /// <param name="TagErro">Tag da mensagem a ser registrada na tabela de log de aplicação.</param>
        /// <param name="categoria">Categoria de log.</param>
        /// <param name="periferico">Código do periférico envolvido.</param>
        /// <param name="referencia">Código de referência, como por exemplo código da venda, código do produto, etc.</param>
        /// <param name="usuario">Código do usuário responsável.</param>
        public static void GeraLog(int TagErro, CategoriaLogAplicacao categoria, int? periferico, String referencia, int? usuario)
        {
            Traducao traducao = new Traducao();
            // The message is translated into the default language, using the same loja connection
            // that the entry will be written to.
            traducao.StringConexao = PegaStringConexaoLoja();
            Idioma i = new Idioma();
            i.StringConexao = traducao.StringConexao;
            traducao.Idioma = i.IdiomaDefault();
            String mensagem = traducao.PegaMensagem(TagErro);
            GeraLog(mensagem, categoria, periferico, referencia, usuario);
        }
        
        /// <summary>
        /// Método que gera log, passando a categoria e outros parâmetros que pareceram relevantes como parâmetro.
        /// </summary>
        /// <param name="mensagem">Mensagem a ser registrada na tabela de log de aplicação.</param>
        /// <param name="categoria">Categoria de log.</param>
        /// <param name="periferico">Código do periférico envolvido.</param>
        /// <param name="referencia">Código de referência, como por exemplo código da venda, código do produto, etc.</param>
        /// <param name="usuario">Código do usuário responsável.</param>
        public static void GeraLog(String mensagem, CategoriaLogAplicacao categoria, int? periferico, String referencia, int? usuario)
        {
            try
            {
                // Destination order: the text file alone, then the Event Viewer alone when
                // GravaNoBD is false, otherwise the database.
                if (FGravaApenasNoArqTxt)
                {
                    TentaSalvarArquivoErro(mensagem, categoria, periferico, referencia, usuario);
                    return;
                }

                if (!GravaNoBD)
                {
                    TentaSalvarEventViewer(mensagem, categoria, periferico, referencia, usuario);
                    return;
                }

                NVSLogAplicacao cadastroLog = new NVSLogAplicacao(PegaStringConexaoLoja());

                cadastroLog.Novo();
                
                cadastroLog.Entidade.Categoria = (int)categoria;
                // Entries in the shared table carry the host name before the message.
                cadastroLog.Entidade.InfoLog = Metodos.CapturaHost() + ": " + mensagem;
                cadastroLog.Entidade.Periferico = periferico;
                cadastroLog.Entidade.Referencia = referencia;
                cadastroLog.Entidade.Usuario = usuario;

                // A false return or any exception sends the entry to the Event Viewer, or to the
                // text file when that is disabled.
                if (!cadastroLog.Salva())
                {
                    if(FTentaSalvarNoEventViewer)
                        TentaSalvarEventViewer(mensagem, categoria, periferico, referencia, usuario);
                    else
                        TentaSalvarArquivoErro(mensagem, categoria, periferico, referencia, usuario);
                }
            }
            catch
            {
                if (FTentaSalvarNoEventViewer)
                    TentaSalvarEventViewer(mensagem, categoria, periferico, referencia, usuario);
                else
                    TentaSalvarArquivoErro(mensagem, categoria, periferico, referencia, usuario);
            }
        }

        /// <summary>
        /// Método que gera log passando uma exception como parâmetro (erro General), passando classe e método de origem como parâmetro, ajuda a especificar local de
        /// origem do erro.
        /// </summary>
        /// <param name="categoria">Categoria de log.</param>
        /// <param name="err">System.Exception.</param>
        /// <param name="classe">Classe onde ocorreu o erro.</param>
        /// <param name="metodo">Método onde ocorreu o erro.</param>
        public static void GeraLog(CategoriaLogAplicacao categoria, Exception err, String classe, String metodo)
        {
            Logger.GeraLog(String.Format("Problemas no método {0}.{1}: {2}", classe, metodo, err.Message), categoria);
        }
        
        /// <summary>
        /// Método que gera log passando uma exception como parâmetro (erro General), passando classe e método de origem como parâmetro, ajuda a especificar local de
        /// origem do erro.
        /// </summary>
        /// <param name="categoria">Categoria de log.</param>
        /// <param name="err">System.Exception.</param>
        /// <param name="classe">Classe onde ocorreu o erro.</param>
        /// <param name="metodo">Método onde ocorreu o erro.</param>
        public static void GeraLog(CategoriaLogAplicacao categoria, Exception err, String classe, String metodo, int? usuario, String referencia)
        {
            Logger.GeraLog(String.Format("Problemas no método {0}.{1}: {2}", classe, metodo, err.Message), categoria, null, referencia, usuario);
        }
        
        private static void TentaSalvarEventViewer(String mensagem, CategoriaLogAplicacao categoria, int? periferico, String referencia, int? usuario)
        {
            try
            {
                // The source name is NomeAplicacao, or the product name when that is empty. Any
                // failure here, including failure to create the source, falls back to the text
                // file.
                String NomeProduto = String.IsNullOrEmpty(NomeAplicacao) ? InfoProduto.GetNomeProduto() : NomeAplicacao;

                if (!EventLog.SourceExists(NomeProduto))
                    EventLog.CreateEventSource(NomeProduto, "Application");

                String msg = String.Format("Categoria {0}: {1} - Periférico: {2} -  Referência: {3}  -  Usuário: {4}",
                                            (int)categoria,
                                            mensagem,
                                            Metodos.NullAsString(periferico),
                                            Metodos.NullAsString(referencia),
                                            Metodos.NullAsString(usuario));


                EventLog.WriteEntry(NomeProduto, msg);
            }
            catch
            {
                TentaSalvarArquivoErro(mensagem, categoria, periferico, referencia, usuario);
            }
        }
        
        /// <summary>
        /// Appends one line per entry and swallows every error, so logging never throws back to the
        /// caller. Optional fields are added only when not null.
        /// </summary>
        private static void TentaSalvarArquivoErro(String mensagem, CategoriaLogAplicacao categoria, int? periferico, String referencia, int? usuario)
        {
            try
            {
                String msg = String.Format("{0} - Categoria {1}: {2}", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), (int)categoria, mensagem);
                if (!String.IsNullOrEmpty(VersaoApp))
                    msg += " - Versão: " + VersaoApp;
                
                if (periferico != null)
                    msg += " - Periférico: " + Metodos.NullAsString(periferico);
                if (referencia != null)
                    msg += " - Referência: " + Metodos.NullAsString(referencia);
                if (usuario != null)
                    msg += " - Usuário: " + Metodos.NullAsString(usuario);

                string arquivoLog = ArquivoLog;
                // A path that begins with a backslash is placed under the common data area. The
                // default "DEBUG.DBG" resolves against the current directory.
                if (ArquivoLog.IndexOf("\\") == 0)
                    arquivoLog = InfoProduto.AreaSalvacaoDadosComum() + "\\" + ArquivoLog;

                System.IO.StreamWriter writer;

                // Makes sure the file exists before the optional cleanup and the append.
                if (!System.IO.File.Exists(arquivoLog))
                {
                    writer = System.IO.File.CreateText(arquivoLog);
                    writer.Close();
                }
                if (RealizaLimpezaLogsAoLogar)
                    ApagaArquivosLogAntigos(arquivoLog);
                writer = System.IO.File.AppendText(arquivoLog);
                writer.WriteLine(msg);

                writer.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Método que inicializa a thread de controle de notificação, que faz a verificação de novos logs a serem apresentados.
        /// </summary>
        public void InicializaControleNotificao(int TempVerificacaoLog)
        {
            this.tempVerificacaoLog = TempVerificacaoLog;
            thrControleNotificacaoAtiva = true;
            thrControleNotificacao = new Thread(new ThreadStart(MonitoraLog));
            // A background thread does not keep the process alive after the main threads end.
            thrControleNotificacao.IsBackground = true;
            thrControleNotificacao.Start();
            // Starting 10 seconds back lets entries written just before startup still raise a
            // notification.
            dataVerificacao = DateTime.Now.Subtract(new TimeSpan(0, 0, 10)); //Regride 10 segundos
            dataVerificacaoLA = DateTime.Now.Subtract(new TimeSpan(0, 0, 10)); //Regride 10 segundos
            tmpUltimaVerificacao = DateTime.Now.Ticks;
            tmpUltimaVerificacaoLA = DateTime.Now.Ticks;

            //Apaga os logs antigos
            NVSLogAplicacao cadLogAplic = new NVSLogAplicacao(PegaStringConexaoLoja());
            // Startup also deletes entries older than each category's retention days.
            cadLogAplic.ApagaLog();
        }

        /// <summary>
        /// Método que cancela a thread de controle de notificação, interrompe o monitoramento de novos logs.
        /// </summary>
        public void EncerraControleNotificao()
        {
            // Clearing the flag lets the loop exit by itself during its 800 ms sleep; the 1 s wait
            // gives it that chance first.
            this.thrControleNotificacaoAtiva = false;
            Thread.Sleep(1000);
            if (thrControleNotificacao != null)
                this.thrControleNotificacao.Abort();
        }

        /// <summary>
        /// Método que, executado na thread de controle de notificação, verifica periodicamente a existência de novos registros de log a serem exibidos.
        /// </summary>
        private void MonitoraLog()
        {
            while (thrControleNotificacaoAtiva)
            {
                try
                {  
                    if (NovoLogAplicacao())
                        AcionaMensagemLogAplicacao();
                }
                catch (Exception E)
                {
                    // Repeats of the same error message are logged only once; a different message
                    // is logged and becomes the new one to suppress.
                    if (!E.Message.Equals(FLastException))
                    {
                        FLastException = E.Message;
                        Logger.GeraLog("Problemas no monitoramento do log: " + E.Message, CategoriaLogAplicacao.ExceptionGenerico);
                    }
                }
                // The loop wakes every 800 ms, but the database is only queried once
                // tempVerificacaoLog seconds (default 2) have passed.
                Thread.Sleep(800);
            }
        }

        private bool NovoLogAplicacao()
        {
            bool retorno = false;
            // Elapsed time comes from ticks, e.g. 25,000,000 ticks is 2.5 s, which exceeds the
            // default 2, so a query runs.
            TimeSpan ts = new TimeSpan(DateTime.Now.Ticks - tmpUltimaVerificacaoLA);

            if (ts.TotalSeconds > tempVerificacaoLog)
            {
                NVSLogAplicacao cadastroLog = new NVSLogAplicacao(PegaStringConexaoLoja());

                DataTable tb = cadastroLog.PossuiLogParaExibicao(dataVerificacaoLA);
                retorno = tb.Rows.Count > 0;
                tmpUltimaVerificacaoLA = System.DateTime.Now.Ticks;
                // The newest matching LAP_DATA becomes the next lower bound, so the same entries
                // do not notify twice.
                if (retorno)
                    dataVerificacaoLA = ((DateTime)tb.Rows[0]["LAP_DATA"]);
            }

            return retorno;
        }

        /// <summary>
        /// Evento que indica novos logs a serem visualizados pelo operador.
        /// </summary>
        public event EventHandler OnNovaMensagemLogAplicacao;
        private void AcionaMensagemLogAplicacao()
        {
            // Raised on the monitoring thread, so handlers that touch controls must marshal to the
            // UI thread.
            if (OnNovaMensagemLogAplicacao != null)
                OnNovaMensagemLogAplicacao(this, new EventArgs());
        }
    }
}
