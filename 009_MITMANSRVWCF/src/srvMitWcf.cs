/*
 * Runs a Windows service that keeps two WCF hosts for MIT_MAN_WCF.MitWcf open, one on
 * WSHttpBinding and one on NetTcpBinding, from a single background control thread. OnStart and
 * OnContinue start that thread, while OnStop and OnPause only clear threadAtiva; the thread's
 * finally block then closes both hosts. About every two seconds the loop rereads the ports and
 * recreates any host that is null or whose port changed. At most every two minutes it also starts
 * two companion services that are stopped and probes each host's port, nulling any host that does
 * not answer so the next pass rebuilds it.
 */
using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceProcess;
using System.Threading;
using Alnolor.Componentes;
using Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.Helpers;

namespace MIT_MAN_SRV_WCF
{
    public partial class srvMitWcf : ServiceBase
    {
        /// <summary>
        /// Loop flag for MetodoThread. The loop reads it only between passes, so a stop takes
        /// effect after the current pass and its sleep.
        /// </summary>
        private bool threadAtiva = false;

        /// <summary>
        /// <see cref="Thread"/> responsável pelo controle do serviço.
        /// </summary>
        private Thread threadControle;

        /// <summary>
        /// Objeto WCF que vai expor os servicos na porta definida.
        /// </summary>
        private ServiceHost host = null;

        /// <summary>
        /// Endereço utilizado para construir o service host.
        /// </summary>
        private Uri httpBaseAddress = null;


        /// <summary>
        /// Objeto WCF que vai expor os servicos na porta definida.
        /// </summary>
        private ServiceHost hostTcp = null;

        /// <summary>
        /// Ports the current hosts were opened on. InicializaWCF compares them with the configured
        /// ports, and the port probe connects to them. Each stays 0 until its host is first
        /// created.
        /// </summary>
        int lastPortaTCP;
        int lastPortaHttp;

        /// <summary>
        /// Inicializa as variáveis da classe.
        /// </summary>
        public srvMitWcf()
        {
            InitializeComponent();
            // Lets the operating system send Pause and Continue, which this class maps to ending
            // and restarting the control thread.
            this.CanPauseAndContinue = true;

            // Muda nome e diretorio do LOG 
            Logger.NomeAplicacao = "MitServiceWebHoster";
            Logger.VersaoApp = "7.0.97";
            Logger.GravaApenasNoArqTxt = true;
            // Logger settings are static, so they apply to every later log call in the process.
            Logger.ArquivoLog = Metodos.CompositeFullPath(FuncoesGerais.CaminhoPastaLog , "LOG_MITWCF.TXT");

            lastPortaTCP = lastPortaHttp = 0;

            // Starting the timer here means the first VerificaServicosEmExecucao check runs two
            // minutes after construction, not on the first loop pass.
            swVerificaServicos.Restart();
        }

        /// <summary>
        /// Inicializa as variáveis para controle do serviço.
        /// </summary>
        internal void InicializaServico()
        {

            // Each call creates a new thread, which is what lets OnContinue resume after OnPause
            // has let the previous thread end.
            threadControle = new Thread(MetodoThread);
            threadControle.Name = "threadControle - MIT_MAN_SRV_WCF";
            threadControle.IsBackground = true;
            threadAtiva = true;
            threadControle.Start();
        }

        /// <summary>
        /// Inicializa o WCF nas portas configuradas.
        /// </summary>
        private void InicializaWCF()
        {
            // Defaults that are kept when the configuration row cannot be read or lacks a column.
            // A failed load is logged below and the hosts still come up on these ports.
            int portaTCP = 6015;
            int portaHttp = 6010;

            try
            {
                DataRow drCfgMitManager = Lojas.CarregaConfigMitManager();

                // The column check keeps the default when the field is absent. A value that fails
                // to convert throws into the catch below, which leaves the ports not yet assigned
                // at their defaults.
                if (drCfgMitManager.Table.Columns.Contains("PORTA_WCF_TCP"))
                    portaTCP = Convert.ToInt32(drCfgMitManager["PORTA_WCF_TCP"]);

                if (drCfgMitManager.Table.Columns.Contains("PORTA_WCF_HTTP"))
                    portaHttp = Convert.ToInt32(drCfgMitManager["PORTA_WCF_HTTP"]);

            }
            catch (Exception ex)
            {
                Logger.GeraLog(CategoriaLogAplicacao.Erro, ex, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
            }

            // A host open on another port is closed and cleared so that CriaServerHttp rebuilds
            // it. For example, if lastPortaHttp is 6010 and the configuration now says 6020, the
            // old host closes and a new one opens on 6020.
            if ((host != null) && (lastPortaHttp != portaHttp))
            {
                Logger.GeraLog("Mudou a porta HTTP - Vai encerrar host", CategoriaLogAplicacao.Verbose);
                host.Close();
                host = null;
            }

            // This call also rebuilds a host that was never created or that
            // VerificaHostWcFEmExecucao has nulled.
            CriaServerHttp(portaHttp);

            if ((hostTcp != null) && (lastPortaTCP != portaTCP))
            {
                Logger.GeraLog("Mudou a porta TCP - Vai encerrar hostTcp", CategoriaLogAplicacao.Verbose);
                hostTcp.Close();
                hostTcp = null;
            }

            CriaServerTCP(portaTCP);

        }

        private void CriaServerTCP (int portaTCP)
        {
            // Guarded by null, so calls from every loop pass do nothing while the host exists.
            if (hostTcp == null)
            {
                Logger.GeraLog("Vai criar hostTcp", CategoriaLogAplicacao.Verbose);

                TimeSpan timeOut;

                // A missing timeOutMinutos key converts to 0, which gives zero timeouts. A
                // non-numeric value throws out to the catch in MetodoThread.
                int minutosTimeout = Convert.ToInt32(ConfigurationManager.AppSettings["timeOutMinutos"]);
                timeOut = new TimeSpan(0, minutosTimeout, 0);

                lastPortaTCP = portaTCP;

                // The baseAddressTcp setting is a format string: {0} receives the machine name and
                // {1} the port.
                string enderecoTcp = String.Format(ConfigurationManager.AppSettings["baseAddressTcp"], Environment.MachineName, portaTCP);
                Uri baseAddressTcp = new Uri(enderecoTcp);

                hostTcp = new ServiceHost(typeof(MIT_MAN_WCF.MitWcf), baseAddressTcp);

                NetTcpBinding _binding = new NetTcpBinding();

                // int.MaxValue, the largest message size the binding can accept.
                _binding.MaxReceivedMessageSize = 2147483647;
                _binding.SendTimeout = timeOut;
                _binding.ReceiveTimeout = timeOut;
                _binding.OpenTimeout = timeOut;
                _binding.Security = new NetTcpSecurity();
                _binding.Security.Mode = SecurityMode.None;

                //Necessário para evitar erro ao popular Metadados - Somente HTTP esta sendo usado para metadados
                hostTcp.Description.Behaviors.Add(new ServiceMetadataBehavior { HttpGetEnabled = false });

                // Must run before Open, because a host reads its behaviors when it opens.
                ConfiguraServiceDebugBehavior(hostTcp);

                //Este é o endpoint que a Biblioteca Atual expõe.
                hostTcp.AddServiceEndpoint(typeof(MIT_MAN_WCF.IMitWcf), _binding, baseAddressTcp);
                //MEX no mesmo listener do serviço: um MexTcpBinding abriria um segundo listener na mesma porta (no Mono: "address already in use")
                hostTcp.AddServiceEndpoint(typeof(IMetadataExchange), _binding, "mex");
                // If Open throws, for example because the port is in use, the exception travels up
                // through InicializaWCF to the catch in MetodoThread, which logs it.
                hostTcp.Open();

                Logger.GeraLog("Criou hostTcp", CategoriaLogAplicacao.Verbose);
            }
        }

        private void CriaServerHttp (int portaHttp)
        {
            // Same null guard as in CriaServerTCP.
            if (host == null)
            {
                Logger.GeraLog("Vai criar host", CategoriaLogAplicacao.Verbose);

                TimeSpan timeOut;

                int minutosTimeout = Convert.ToInt32(ConfigurationManager.AppSettings["timeOutMinutos"]);
                timeOut = new TimeSpan(0, minutosTimeout, 0);

                lastPortaHttp = portaHttp;

                // Built the same way as the TCP address, from the baseAddressHttp format string.
                string enderecoHttp = String.Format(ConfigurationManager.AppSettings["baseAddressHttp"], Environment.MachineName, portaHttp);
                httpBaseAddress = new Uri(enderecoHttp);

                host = new ServiceHost(typeof(MIT_MAN_WCF.MitWcf), httpBaseAddress);

                //Este é o Binding que o Servidor vai esperar, no caso é um WSHttpBinding.
                WSHttpBinding _binding = new WSHttpBinding();

                _binding.MaxReceivedMessageSize = 2147483647;
                _binding.SendTimeout = timeOut;
                _binding.ReceiveTimeout = timeOut;
                _binding.OpenTimeout = timeOut;
                _binding.Security.Mode = SecurityMode.None;

                //Aqui serão carregados os metadados.
                host.Description.Behaviors.Add(new ServiceMetadataBehavior { HttpGetEnabled = true });

                ConfiguraServiceDebugBehavior(host);

                //Este é o endpoint que a Biblioteca Atual expõe.
                host.AddServiceEndpoint(typeof(MIT_MAN_WCF.IMitWcf), _binding, httpBaseAddress);
                // Unlike the TCP host, metadata exchange here uses its own HTTP mex binding at the
                // relative address mex.
                host.AddServiceEndpoint(typeof(IMetadataExchange), MetadataExchangeBindings.CreateMexHttpBinding(), "mex");
                host.Open();

                Logger.GeraLog("Criou host", CategoriaLogAplicacao.Verbose);
            }
        }

        /// <summary>
        /// Makes the host return exception details in faults. It switches on an existing
        /// ServiceDebugBehavior, or adds a new one if none is present. It does nothing if the
        /// description or its behavior collection is null.
        /// </summary>
        private void ConfiguraServiceDebugBehavior(ServiceHost host)
        {
            if (host.Description == null) return;
            if (host.Description.Behaviors == null) return;

            foreach (IServiceBehavior behavior in host.Description.Behaviors)
            {
                if (behavior.GetType() == typeof(ServiceDebugBehavior))
                {
                    ((ServiceDebugBehavior)behavior).IncludeExceptionDetailInFaults = true;
                    // Returning here avoids changing the collection while it is being enumerated,
                    // and also avoids adding a second behavior of the same type, which the keyed
                    // collection rejects.
                    return;
                }
            }

            //O ServiceBug ainda não foi inserido, vamos criar um manualmente e inserir.
            host.Description.Behaviors.Add(new ServiceDebugBehavior { IncludeExceptionDetailInFaults = true });
        }

        /// <summary>
        /// Times the gap between service checks. It is restarted in the constructor and at each
        /// check.
        /// </summary>
        Stopwatch swVerificaServicos = new Stopwatch();

        /// <summary>
        /// Método executado na thread de controle.
        /// </summary>
        void MetodoThread()
        {
            // primeiraVez and swTempo only restart the ten-second timer in this loop; they control
            // no other work.
            bool primeiraVez = true;
            Stopwatch swTempo = new Stopwatch();
            swTempo.Start();

            // Precisa inicializar aqui - uma thread so atualiza na hora da inserção do HK - inserir hk na tela do solspac não atualiza na hora 
            HKController.Instancia.Inicializa(true);

            try
            {
                // Starts as Indefinida so the first value read gets logged. After that it holds
                // the last value seen, so only changes are logged.
                EnumHardkey hkinicial = EnumHardkey.Indefinida;

                while (threadAtiva)
                {
                    try
                    {
                        // força 1ª vez entrar no if e 1 vez a cada intervalo de tempo
                        if ((primeiraVez) || (swTempo.ElapsedMilliseconds >= 10000))
                        {
                            swTempo.Restart();
                            primeiraVez = false;
                        }

                        if (hkinicial != HKController.Instancia.ObtemDadosHK().HardkeyInserida)
                        {
                            Logger.GeraLog("Mudou tipo de licença - Licença Anterior: " + hkinicial.ToString() + " Licença Inserida: " + HKController.Instancia.ObtemDadosHK().HardkeyInserida.ToString(), CategoriaLogAplicacao.Verbose);
                            hkinicial = HKController.Instancia.ObtemDadosHK().HardkeyInserida;
                        }

                        // Runs on every pass; once the hosts are open, it only rebuilds those
                        // whose port changed or that were nulled.
                        InicializaWCF();
                        VerificaServicosEmExecucao();
                    }
                    catch (Exception ex)
                    {
                        // A failed pass is logged and the loop continues, so the same work is
                        // tried again after the sleep.
                        Logger.GeraLog(CategoriaLogAplicacao.Erro, ex, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
                    }

                    // Sets the loop's pace at roughly one pass every two seconds, plus the time
                    // the pass itself takes.
                    Thread.Sleep(2000);
                }
            }
            finally
            {
                HKController.Instancia.Encerra();

                // Hosts are closed here on the control thread, because EncerraServico never
                // touches them.
                if (!(host is null))
                {
                    host.Close();
                    host = null;
                }

                if (!(hostTcp is null))
                {
                    hostTcp.Close();
                    hostTcp = null;
                }
            }
        }

        void VerificaServicosEmExecucao()
        {
            // The timer is restarted before the checks run, so a check that fails still waits
            // another two minutes before it is tried again.
            if (swVerificaServicos.Elapsed.TotalMinutes >= 2)
            {
                swVerificaServicos.Restart();

                try
                {
                    // A service is started only if it is installed and Stopped. Other states, such
                    // as StartPending, are left alone.
                    if (FuncoesGerais.VerificaServicoInstalado("MitService7"))
                    {
                        using (ServiceController scMitService = new ServiceController("MitService7"))
                        {

                            if (scMitService.Status == ServiceControllerStatus.Stopped)
                            {
                                // While VerificarArquivoAtualizando returns true, the stopped
                                // service is not started, and the next attempt comes two minutes
                                // later.
                                if (!(FuncoesInstalador.VerificarArquivoAtualizando()))
                                {                       
                                    scMitService.Start();
                                    Logger.GeraLog("Serviço inicializado  MitService7" ,CategoriaLogAplicacao.Console );
                                }
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    Logger.GeraLog("Erro ao tentar subir serviço MitService7 - Erro: " + ex.ToString(), CategoriaLogAplicacao.Erro);
                }


                // A separate try block, so a failure with the first service does not skip the
                // second service or the port probes.
                try
                {
                    if (FuncoesGerais.VerificaServicoInstalado("MitServiceWebHoster"))
                    {
                        using (ServiceController scMitService = new ServiceController("MitServiceWebHoster"))
                        {

                            if (scMitService.Status == ServiceControllerStatus.Stopped)
                            {
                                if (!(FuncoesInstalador.VerificarArquivoAtualizando()))
                                { 
                                    scMitService.Start();
                                    Logger.GeraLog("Serviço inicializado  MitServiceWebHoster" ,CategoriaLogAplicacao.Console );
                                }
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    Logger.GeraLog("Erro ao tentar subir serviço MitServiceWebHoster - Erro: " + ex.ToString(), CategoriaLogAplicacao.Erro);
                }

                // Passed by ref so that a failed probe clears the field itself. The next
                // InicializaWCF call then sees null and builds a new host.
                VerificaHostWcFEmExecucao(lastPortaTCP, ref hostTcp);
                VerificaHostWcFEmExecucao(lastPortaHttp, ref host);

            }
        }

        /// <summary>
        /// Tries a TCP connection to the port. On any error it logs, closes the host and nulls the
        /// caller's field. For example, if port 6010 refuses the connection, host is closed and
        /// nulled, and the next loop pass reopens it on the configured port.
        /// </summary>
        private void VerificaHostWcFEmExecucao (int porta, ref ServiceHost servico)
        {
            using (TcpClient tcpClient = new TcpClient())
            {

                try
                {
                    tcpClient.ReceiveTimeout = tcpClient.SendTimeout = 3000;

                    // Uses localhost when enderecoServerWebHoster is missing or empty.
                    string enderecoServer = ConfigurationManager.AppSettings["enderecoServerWebHoster"];

                    if (String.IsNullOrEmpty(enderecoServer))
                        enderecoServer = "localhost";

                    tcpClient.Connect(enderecoServer, porta);

                    tcpClient.Close();

                }
                catch (Exception ex)
                {
                    Logger.GeraLog(string.Format("Porta {0} estava fechada. ", porta) + ex.Message, CategoriaLogAplicacao.Erro);

                    try
                    {
                        Logger.GeraLog(string.Format("ServiceHost será encerrado:  {0} ", porta), CategoriaLogAplicacao.Console);

                        if (!(servico is null))
                        {
                            try
                            {
                                servico.Close();
                            }
                            finally
                            {
                                // Set to null in finally so the field is cleared even when Close
                                // throws, which lets the next pass build a fresh host.
                                servico = null;
                            }
                        }
                    }
                    catch
                    {
                        // Não faz nada - se falhar vai tentar na proxima vez
                    }
                }
            }
        }

        /// <summary>
        /// Método responsável por encerrar o serviço.
        /// </summary>
        private void EncerraServico()
        {
            // Only signals the thread. The hosts stay open until the loop exits and its finally
            // block runs.
            threadAtiva = false;
        }

        #region Métodos chamados pelo Sistema Operacional

        /// <summary>
        /// Método usado para inicializar o serviço. Chamado pelo sistema operacional.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            InicializaServico();
        }

        /// <summary>
        /// Método usado para encerrar o serviço. Chamado pelo sistema operacional.
        /// </summary>
        protected override void OnStop()
        {
            EncerraServico();
        }

        /// <summary>
        /// Método usado para continuar o serviço depois de pausado. Chamado pelo sistema operacional.
        /// </summary>
        protected override void OnContinue()
        {
            // Starts a new control thread; the thread stopped by OnPause may still be finishing
            // its last pass.
            InicializaServico();
        }

        /// <summary>
        /// Método usado para pausar o serviço. Chamado pelo sistema operacional.
        /// </summary>
        protected override void OnPause()
        {
            EncerraServico();
        }

        #endregion
    }
}
