/*
 * Runs and watches the MitPlayerW hoster executable as a child process. Inicializa reads settings,
 * starts the process through SobeProcesso, then starts a background thread running MonitoraHoster,
 * which probes the hoster every few seconds and relaunches it after three failed checks in a row.
 * SobeProcesso first kills any running hoster found by ObtemProcessosHoster, so a relaunch
 * replaces an instance rather than adding one. The rodando flag is shared between the caller's
 * thread and the monitor thread: Encerra clears it to end the loop and then kills the hoster. The
 * hoster's port comes from the manager config on every start and every check, falling back to
 * 5000.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Cache;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using System.Diagnostics;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.Helpers;

namespace MIT_MAN_SRV_WEB_HOSTER
{
    internal class ControleServico : IDisposable
    {
        #region Propriedades        
        /// <summary>
        /// Id of the most recently started hoster. It is static, so every instance shares it, and
        /// each launch or relaunch overwrites it.
        /// </summary>
        public static int IdProcessoHoster
        {
            get;
            set;
        }

        private bool exibirLogDNXNoConsole;
        private string enderecoWebHoster;

        /// <summary>
        /// Read from the realizaTesteHoster setting. When false, the monitor loop keeps running but
        /// never probes or restarts the hoster.
        /// </summary>
        private bool realizaTesteHoster;

        #endregion

        #region Constantes
        private struct CONSTANTES
        {
            public const string CAMPO_PORTA_MITW = "PORTAMITW";
            public const string NOME_PROCESSO = "MitPlayerW";
        }
        #endregion

        #region Variáveis
        /// <summary>
        /// Set true once the hoster has started. The monitor loop runs while it stays true, and
        /// Encerra clears it.
        /// </summary>
        private bool rodando = false;
        private bool disposed = false;
        #endregion

        #region Construtor e Destrutor
        public ControleServico()
        {

        }

        public void  Dispose()  
        {
                Dispose(true);
                GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Stops the hoster only on explicit disposal. The disposed flag makes every later call a
        /// no-op.
        /// </summary>
        protected  void Dispose(bool disposing)  
        {
                

            if(!disposed)  
            {  
                if(disposing)  
                {  
                    
                    this.Encerra();                                 
                }  
                disposed = true;  
            }  
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Must run once before the monitor can do anything. Any failure here ends the whole
        /// process, including a realizaTesteHoster value that Convert.ToBoolean cannot parse. A
        /// missing value parses as false.
        /// </summary>
        public void Inicializa()
        {
            try
            {
                this.enderecoWebHoster = ConfigurationManager.AppSettings["enderecoServerWebHoster"];
                this.realizaTesteHoster = Convert.ToBoolean(ConfigurationManager.AppSettings["realizaTesteHoster"]);

                SobeProcesso();

                this.rodando = true;

                // The thread is a background thread, so on its own it does not keep the process
                // alive once the service host exits.
                Thread processo = new Thread(this.MonitoraHoster);
                processo.IsBackground = true;
                processo.Name = "Thread monitoramento Servidor Web MIT 7";
                processo.Start();

            }
            catch (Exception ex)
            {
                this.LogEventViewer(ex.ToString());
                this.Log(ex.ToString());
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Also used for every relaunch from the monitor thread, so a failure while relaunching
        /// likewise ends the process through Environment.Exit.
        /// </summary>
        private void SobeProcesso()
        {
            try
            {
                Thread.Sleep(5000);
                int porta = this.ObtemPortaConfiguradaNoManager();

                Log("Procurando serviços anteriores...");
                // Runs before the new launch so only one hoster is bound to the port. This also
                // removes a hoster left over from a previous run.
                this.DerrubaExecutaveisOrfaos();

                string pastaHoster = Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), ConfigurationManager.AppSettings["pastaWebSite"]);

                Log("Hoster Iniciando...");

                var startInfo = new ProcessStartInfo();
                startInfo.FileName = Metodos.CompositeFullPath(pastaHoster, CONSTANTES.NOME_PROCESSO + ".exe");
                startInfo.UseShellExecute = false;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.CreateNoWindow = true;
                // Redirecting both streams requires UseShellExecute false. Each line arrives in
                // the DataReceived handlers and is written to the local log.
                startInfo.RedirectStandardError = true;
                startInfo.RedirectStandardOutput = true;
                startInfo.WorkingDirectory = pastaHoster;

                var processo = new Process();
                processo.EnableRaisingEvents = true;
                processo.StartInfo = startInfo;
                // Removing each handler before adding it keeps it attached exactly once.
                processo.Exited -= this.Processo_Exited;
                processo.Exited += this.Processo_Exited;
                processo.OutputDataReceived -= this.Processo_OutputDataReceived;
                processo.OutputDataReceived += this.Processo_OutputDataReceived;
                processo.ErrorDataReceived -= this.Processo_ErrorDataReceived;
                processo.ErrorDataReceived += this.Processo_ErrorDataReceived;
                // Set after StartInfo is assigned but before Start. The Process holds this same
                // ProcessStartInfo object, so the port still becomes the single command-line
                // argument.
                startInfo.Arguments = porta.ToString();

                Log("Caminho startInfo.FileName " + startInfo.FileName);

                Log("Porta configurada: " + porta.ToString());

                processo.Start();

                IdProcessoHoster = processo.Id;

                Log("Processo do Hoster criado com Id " + IdProcessoHoster.ToString());

                // The asynchronous reads can only begin after Start, and without them the handlers
                // never fire.
                processo.BeginOutputReadLine();
                processo.BeginErrorReadLine();
            }
            catch (Exception ex)
            {
                this.LogEventViewer(ex.ToString());
                this.Log(ex.ToString());
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Timing is a 5 s initial wait, then on each pass a probe followed by a 7 s wait. Example:
        /// probes fail, fail, fail give a counter of 1, 2, 3, which resets it to 0 and triggers a
        /// relaunch. Probes fail, fail, succeed return the counter to 0 with no relaunch.
        /// </summary>
        private void MonitoraHoster()
        {
            FuncoesGerais.Wait(5000, ref this.rodando);

            int contadorFalhasHoster = 0;

            while (this.rodando)
            {
                try
                {
                    if (this.realizaTesteHoster)
                    {

                        if (!HosterOk())
                        {
                            contadorFalhasHoster++;

                            if (contadorFalhasHoster >= 3)
                            {
                                contadorFalhasHoster = 0;

                                // The relaunch is skipped when
                                // FuncoesInstalador.VerificarArquivoAtualizando returns true. The
                                // counter is already reset, so three more failures are needed
                                // before the next attempt.
                                if (!FuncoesInstalador.VerificarArquivoAtualizando())
                                    this.ReiniciarHoster();
                            }
                        }
                        else
                            contadorFalhasHoster = 0;
                    }
                }
                catch (Exception excErroEmLoop)
                {
                    // Exceptions are logged and the loop continues, so one bad pass does not stop
                    // monitoring.
                    Log("MonitoraHoster - Erro no loop da thread: " + excErroEmLoop.Message);
                }

                FuncoesGerais.Wait(7000, ref this.rodando);
            }
        }

        private void ReiniciarHoster()
        {
            this.SobeProcesso();

            Log("Serviço foi reiniciado.");
        }

        /// <summary>
        /// Makes two passes over processes matching the hoster. The first only releases the Process
        /// handles from the first query. The second queries again and kills each match, waiting up
        /// to 5 s for it to exit. Matching is by name, so it kills any MitPlayerW process, not only
        /// the one this class started.
        /// </summary>
        private void DerrubaExecutaveisOrfaos()
        {
            Process[] processes = ObtemProcessosHoster();

            for (int i = 0; i < processes.Length; i++)
            {
                processes[i].Close();
                processes[i].Dispose();
            }

            processes = ObtemProcessosHoster();

            for (int i = 0; i < processes.Length; i++)
            {
                processes[i].Kill();
                processes[i].WaitForExit(5000);
                processes[i].Dispose();
            }
        }

        /// <summary>
        /// Under Mono the hoster runs as "mono-sgen MitPlayerW.exe", so its process name is the
        /// runtime's; there it is found by the executable named on its command line.
        /// </summary>
        private static Process[] ObtemProcessosHoster()
        {
            if (Type.GetType("Mono.Runtime") == null)
                return Process.GetProcessesByName(CONSTANTES.NOME_PROCESSO);

            // Example: a cmdline of "mono-sgen\0/app/MitPlayerW.exe\0" splits into ["mono-sgen",
            // "/app/MitPlayerW.exe", ""], and the file name of element 1 matches. Processes whose
            // cmdline cannot be read are treated as non-matches.
            return Process.GetProcesses().Where(p =>
            {
                try
                {
                    var argumentos = File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0');
                    return argumentos.Length > 1 && Path.GetFileName(argumentos[1]) == CONSTANTES.NOME_PROCESSO + ".exe";
                }
                catch
                {
                    return false;
                }
            }).ToArray();
        }

        /// <summary>
        /// Returns 5000 when the config has no PORTAMITW column, or when loading or converting the
        /// value throws, for example on a null or non-numeric value. The failure is logged and the
        /// caller still gets a port.
        /// </summary>
        private int ObtemPortaConfiguradaNoManager()
        {
            int portaDefault = 5000;
            try
            {
                var manager = Lojas.CarregaConfigMitManager();

                if (manager.Table.Columns.Contains("PORTAMITW"))
                    portaDefault = Convert.ToInt32(manager["PORTAMITW"]);
            }
            catch (Exception ex)
            {
                Log("ERRO AO LER PORTA CONFIGURADA: " + ex.Message);
                Log("Utilizando a porta default " + portaDefault.ToString());
            }

            return portaDefault;
        }
        /// <summary>
        /// Empty lines are skipped here, including the null that marks end of stream.
        /// </summary>
        private void Processo_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Data))
                this.Log("ERRO: " + e.Data);
        }

        private void Processo_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // At end of stream e.Data is null, which logs a bare "-".
            Log("-" + e.Data);
        }

        private void Log(string msg)
        {
            LogLocal.Log(msg);
        }

        private void LogEventViewer(string msg)
        {
            LogLocal.LogEventViewer(msg);
        }

        private void Processo_Exited(object sender, EventArgs e)
        {
            Log("Processo foi finalizado!");
        }

        /// <summary>
        /// Can run more than once. A later call finds the hoster processes already gone and kills
        /// nothing.
        /// </summary>
        public void Encerra()
        {
            this.rodando = false;
            this.DerrubaExecutaveisOrfaos();
        }

        /// <summary>
        /// Healthy only if both checks pass: an HTTP GET on ObtemURLServicoGrade returns a
        /// response, and then a TCP connection to the configured port opens. Any exception from
        /// either check is logged and counts as a failure. This includes the 10 s request timeout
        /// and a non-success status, which GetResponse throws as WebException.
        /// </summary>
        private bool HosterOk()
        {
            var urlTeste = ObtemURLServicoGrade();
            var requestTeste = (HttpWebRequest)WebRequest.Create(new Uri(urlTeste));

            var cacheRequest = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);//faz o get ser sempre um do servidor
            requestTeste.CachePolicy = cacheRequest;
            requestTeste.ContentType = "application/json";
            requestTeste.Method = "GET";
            requestTeste.Timeout = 10000;

            try
            {
                // Only the arrival of a response is checked. The body is opened and closed unread.
                using (WebResponse response = requestTeste.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {

                    }
                }

                using (var tcpClient = new TcpClient())
                {
                    try
                    {
                        tcpClient.ReceiveTimeout = tcpClient.SendTimeout = 3000;

                        var portaConfigurada = ObtemPortaConfiguradaNoManager();

                        // The address is re-read from configuration on each probe and falls back
                        // to localhost when empty. The result overwrites the field that
                        // ObtemURLServicoGrade also uses.
                        this.enderecoWebHoster = ConfigurationManager.AppSettings["enderecoServerWebHoster"];

                        if (string.IsNullOrEmpty(this.enderecoWebHoster))
                            this.enderecoWebHoster = "localhost";

                        tcpClient.Connect(this.enderecoWebHoster, portaConfigurada);
                        tcpClient.Close();

                        return true;
                    }
                    catch (Exception excPortaTcp)
                    {
                        Log("Porta TCP fechada. " + excPortaTcp.ToString());

                        return false;
                    }
                }
            }
            catch (Exception exTeste)
            {
                Log("Erro no teste do servidor web. " + exTeste.ToString());

                return false;
            }
        }
        public string ObtemURLServicoGrade()
        {
            var porta = this.ObtemPortaConfiguradaNoManager();

            if (string.IsNullOrEmpty(this.enderecoWebHoster))
                this.enderecoWebHoster = "localhost";

            var endereco = "http://" + this.enderecoWebHoster + ":" + porta.ToString();

            var urlServigoGrade = endereco + @"/Principal/VerificaServicoWCF/?";
            return urlServigoGrade;
        }
        #endregion
    }
}
