/*
 * Runs a Windows service that licenses client programs over TCP, keeps an in-memory licence table
 * and runs background upkeep work. The licence table (FInfoLicencas) is filled at start from saved
 * cloud licences, then refreshed about once an hour, either from the cloud API or from locally
 * attached hardkeys; entries that stop appearing are dropped after several consecutive misses.
 * Bytes from a client reach server_OnChegadaDadosTCP, go through that connection's PTOL object and
 * arrive as decoded messages in protocolo_OnMensagemPTOLValida, whose opcode switch calls a Trata*
 * handler that builds a reply and sends it through RespondeMensagem. Other threads run a
 * three-stage backup pipeline (execute, upload, confirm) and an environment reset queue, both fed
 * partly by cloud update events. IniciaServico must run first, and EncerraServico clears the flags
 * that every loop polls.
 */
using cloud.zalvivik.comuns.portable.Enums;
using cloud.zalvivik.comuns.portable.Implementation;
using cloud.zalvivik.comuns.portable.Static;
using cloud.zalvivik.comuns.portable.TO;
using cloud.zalvivik.LMP.Shared;
using cloud.zalvivik.LMP.Shared.API;
using cloud.zalvivik.LMP.Shared.TO;
using LMPService.Controllers;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using priralix.iot.cloud.prix.core.API;
using priralix.iot.cloud.prix.core.Constantes;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.Backup;
using static talnevan.lmp.comuns.Constantes;
using Canais = priralix.iot.cloud.prix.core.Constantes.Canais;
using talnevan.lmp.comuns.Enums;
using talnevan.lmp.comuns.Erros;
using talnevan.lmp.comuns.IoT;
using talnevan.lmp.comuns.Log;
using talnevan.lmp.comuns.Negocio;
using talnevan.lmp.comuns.TOs;
using Alnolor.Componentes;
using Alnolor.Componentes.Enum;
using PRIRALIX.Componentes.Firewall;
using Alnolor.Componentes.Logger;
using priralix.iot.cloud.prix.core;


namespace LMPService
{
  public partial class ServidorLicenciamento : ServiceBase
  {
    /// <summary>
    /// MAC address read once at start and sent with every V2 cloud licence request.
    /// </summary>
    private string MacAddressServidorLicenciamento;

    /// <summary>
    /// Machine name, set before the verifier thread starts. Cloud licence containers are stamped
    /// with it when downloaded, and a saved container stamped by a different machine is discarded
    /// when loaded.
    /// </summary>
    private string ComputerNameServidorLicenciamento;

    /// <summary>
    /// Keyed by backup Id; each value holds when that backup last ran. An entry dated today blocks
    /// a second run on the same day, and an upload is tried only while its entry is still present.
    /// It is static, so all instances share it, and the upload loop clears it entirely on any
    /// exception.
    /// </summary>
    private static ConcurrentDictionary<int, ControleBackup> monitoramentoBackup = new ConcurrentDictionary<int, ControleBackup>();

    /// <summary>
    /// Miss counters for licence removal, keyed by InfoLicenca with boxed int values. The first
    /// miss stores 1, the next two raise it to 2 and 3, and the fourth consecutive miss (3 &gt; 2)
    /// removes the licence from FInfoLicencas.
    /// </summary>
    private System.Collections.Hashtable licencasADeletar = new System.Collections.Hashtable();
    /// <summary>
    /// Hardkey scan result; each hardkey refresh replaces the whole list.
    /// </summary>
    private List<InfoHK> ChavesDeLicenca;
    /// <summary>
    /// Master licence table read by the request handlers and changed by the verifier thread. Most
    /// handlers copy it into a new List before walking it, so that an insertion or removal during
    /// the walk does not break their enumeration.
    /// </summary>
    private List<talnevan.lmp.comuns.TOs.InfoLicenca> FInfoLicencas;
    /// <summary>
    /// Set once the "no hardkey" message is logged. Nothing here sets it back to false, so that
    /// message is written at most once per run.
    /// </summary>
    private bool FSemHardkeyLogGravado;
    /// <summary>
    /// Loop condition of IniciaServico and gate for VerificaLicencas, which only refreshes licences
    /// while it is true.
    /// </summary>
    bool ServicoIniciado = false;
    private TCPServerAlnolor server;
    private ConcurrentDictionary<string, PTOL> protocolos;
    private Thread threadVerificador;
    /// <summary>
    /// Loop flag of VerificaLicencas, passed by reference to MetodosShared.Wait during its pauses.
    /// EncerraServico clears it.
    /// </summary>
    private bool threadLicencasAtiva;
    private Thread threadBackup;
    private Thread threadEnvioBackup;
    private Thread threadExecucaoResetAmbiente;
    private Thread threadConsultaBackupSalvo;
    /// <summary>
    /// Set from the LIB entry of S9091.INI; when false, VerificaRemocaoLicencaOciosa does nothing.
    /// </summary>
    private bool liberarEstacaoSemConexaoServidor = false;
    /// <summary>
    /// Idle limit in minutes, from TMP_LIB. Values below 45 are replaced by 60 when read.
    /// </summary>
    private int tempoLiberacaoEstacaoSemConexaoServidor = 60;
    /// <summary>
    /// Loop flag of the three backup threads and the reset thread; also passed by reference to the
    /// backup upload call.
    /// </summary>
    private bool threadsAtivas = false;
    /// <summary>
    /// Licences waiting for a backup run. It is fed by VerificaExistBackup and by manual cloud
    /// requests, and drained by TrataFilaBackup.
    /// </summary>
    private ConcurrentQueue<talnevan.lmp.comuns.TOs.DadoLicencaLMP> filaLicencaParaExecucaoBackup = new ConcurrentQueue<talnevan.lmp.comuns.TOs.DadoLicencaLMP>();
    /// <summary>
    /// Finished backup files waiting for upload; each item is retried at most once a minute and
    /// kept for up to 12 hours from its creation.
    /// </summary>
    private ConcurrentQueue<ContainerEnvioBackup> filaEnvioBackup = new ConcurrentQueue<ContainerEnvioBackup>();
    /// <summary>
    /// Uploaded backups whose save is polled in the cloud until it is confirmed.
    /// </summary>
    private ConcurrentQueue<ContainerEnvioBackup> filaPedidosBackupRealizados = new ConcurrentQueue<ContainerEnvioBackup>();
    /// <summary>
    /// Licences whose environment reset was requested through the update controller;
    /// ExecucaoResetAmbiente drains it.
    /// </summary>
    private ConcurrentQueue<talnevan.lmp.comuns.TOs.DadoLicencaLMP> filaExecucaoResetAmbiente = new ConcurrentQueue<talnevan.lmp.comuns.TOs.DadoLicencaLMP>();
    /// <summary>
    /// Last cloud connection state per licence Id, written during each cloud refresh and reported
    /// by opcode 88.
    /// </summary>
    private ConcurrentDictionary<string, EnumEstadoConexaoCloud> estadoConexoes = new ConcurrentDictionary<string, EnumEstadoConexaoCloud>();
    /// <summary>
    /// Set to false while today's backup is still missing, and to true once a backup dated today is
    /// found.
    /// </summary>
    private bool backupDiarioExecutado = false;
    /// <summary>
    /// Time of the last licence refresh. Starting at MinValue makes the elapsed time huge, so the
    /// first verifier pass refreshes at once.
    /// </summary>
    private DateTime ultimaInteracao = DateTime.MinValue;

    /// <summary>
    /// Builds the collections that the handlers and threads use. InitializeComponent sets the
    /// service name and enables pause and continue.
    /// </summary>
    public ServidorLicenciamento()
    {
      InitializeComponent();

      this.protocolos = new ConcurrentDictionary<string, PTOL>();
      this.ChavesDeLicenca = new List<InfoHK>();
      this.FInfoLicencas = new List<talnevan.lmp.comuns.TOs.InfoLicenca>();
    }

    /// <summary>
    /// Runs the start sequence with background threads, so they do not keep the process alive once
    /// the service stops.
    /// </summary>
    protected override void OnStart(string[] args)
    {
      IniciaServico();
    }

    /// <summary>
    /// Stops everything, including the update controller.
    /// </summary>
    protected override void OnStop()
    {
      EncerraServico();
    }

    /// <summary>
    /// Starts config, threads, TCP server and cloud parts in order and returns whether start
    /// succeeded. The try sits outside the while, so any exception leaves the loop, and a pass that
    /// completes sets ServicoIniciado; the body therefore runs at most once. backGround affects
    /// only the verifier thread and the cloud connector; the backup and reset threads are always
    /// background threads. On failure everything started so far is stopped and false is returned.
    /// </summary>
    public bool IniciaServico(bool backGround = true)
    {
      this.ServicoIniciado = false;

      bool licencaIniciada = false;

      bool serverIniciado = false;

      bool iotIniciada = false;

      try
      {
        // The local started-flags keep each part from being set up twice within this loop.
        while (!this.ServicoIniciado)
        {
          // These must be set before the verifier thread starts, because InicializaLicenciamento
          // compares saved containers with the machine name.
          this.MacAddressServidorLicenciamento = HelperLMP.GetMacAddress();
          this.ComputerNameServidorLicenciamento = System.Environment.MachineName;

          // The API endpoints are static and depend on the configured IoT environment; they are
          // set before any thread can call the API.
          var cfg = new ConfiguracaoLMP();
          cfg.Le();
          LMPApiCall.PortalAdministrativo = Canais.CanalAdministrativo(cfg.AmbienteIoT);
          LMPApiCall.PortalCloudPrix = Canais.CanalCloudPrix(cfg.AmbienteIoT);
          LMPApiCall.PortalCloudPrixFunctions = CanaisAPI.PortalFunctionsBackup(cfg.AmbienteIoT);
          ApiCallAdministrativo.PortalAdministrativo = LMPApiCall.PortalAdministrativo;

          // The flag is set right before the test, so the block below always runs here.
          this.threadsAtivas = true;

          if (threadsAtivas)
          {
            // Backup and reset workers. Each backup worker first waits in WaitStart for up to 60
            // seconds before doing any work.
            threadBackup = new Thread(GerenciamentoBackup);
            threadBackup.Name = "threadExecucaoBackup";
            threadBackup.IsBackground = true;
            threadBackup.Start();

            threadEnvioBackup = new Thread(GerenciamentoFilaEnvioBKP);
            threadEnvioBackup.Name = "threadEnvioBackup";
            threadEnvioBackup.IsBackground = true;
            threadEnvioBackup.Start();

            threadConsultaBackupSalvo = new Thread(GerenciamentoConsultaBackupsSalvos);
            threadConsultaBackupSalvo.Name = "threadConsultaBackupSalvo";
            threadConsultaBackupSalvo.IsBackground = true;
            threadConsultaBackupSalvo.Start();

            threadExecucaoResetAmbiente = new Thread(ExecucaoResetAmbiente);
            threadExecucaoResetAmbiente.Name = "threadExecucaoResetAmbiente";
            threadExecucaoResetAmbiente.IsBackground = true;
            threadExecucaoResetAmbiente.Start();

            // Verifier thread, which loads saved licences and then refreshes them periodically.
            if (!licencaIniciada)
            {
              this.threadLicencasAtiva = true;

              this.threadVerificador = new Thread(new ThreadStart(VerificaLicencas));
              this.threadVerificador.Name = "Verifica HKs";
              this.threadVerificador.IsBackground = backGround;
              this.threadVerificador.Start();

              licencaIniciada = true;
            }

            if (!serverIniciado)
            {
              // Handlers are removed before they are added, so a repeated setup does not subscribe
              // the same method twice.
              this.server = TCPServerAlnolorBuilder.BuildTCPServer(5000, true, true);
              this.server.OnChegadaDadosTCP -= new DadosProtocoloEventHandler(this.server_OnChegadaDadosTCP);
              this.server.OnChegadaDadosTCP += new DadosProtocoloEventHandler(this.server_OnChegadaDadosTCP);
              this.server.OnDesconexaoClient -= new DadosConexaoEventHandler(this.server_OnDesconexaoClient);
              this.server.OnDesconexaoClient += new DadosConexaoEventHandler(this.server_OnDesconexaoClient);

              int port;

              // Executable folder, used for the firewall program rule.
              string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

              // Listening settings come from S9091.INI in the common data area. Missing keys
              // default to port 4000, idle release off and 60 minutes. A non-numeric value makes
              // Int32.Parse throw, which aborts the start through the outer catch.
              var intih = new INI(Metodos.CompositeFullPath(Alnolor.Componentes.InfoProduto.AreaSalvacaoDadosComum(), "S9091.INI"));
              port = Int32.Parse(intih.LeINI("SETUP", "PORT", "4000"));
              // LIB is parsed as an integer and then turned into a bool: 0 is false and any other
              // number is true.
              liberarEstacaoSemConexaoServidor = Convert.ToBoolean(Int32.Parse(intih.LeINI("SETUP", "LIB", "0")));
              tempoLiberacaoEstacaoSemConexaoServidor = Int32.Parse(intih.LeINI("SETUP", "TMP_LIB", "60"));
              // Worked example: TMP_LIB=30 becomes 60, while 45 and 90 stay as they are.
              if (tempoLiberacaoEstacaoSemConexaoServidor < 45)
                tempoLiberacaoEstacaoSemConexaoServidor = 60;

              // Opens the inbound port and allows the service executable before the listener
              // starts.
              FirewallSetup.AdicionaPortaFirewall("Porta TCP Serviço de Licenciamento Prix", port, Metodos.TipoPortaComunicacaoEnum.Entrada);
              FirewallSetup.AdicionaProgramaFirewall("Licenciamento e Monitoramento Prix", path + Path.DirectorySeparatorChar + "LMPService.EXE");

              // If binding the configured port throws, the error is logged and the parameterless
              // Inicializa is used. If that also throws, the outer catch stops the service.
              try
              {
                this.server.Inicializa(port);
              }
              catch (Exception ex)
              {
                LogHK.Objeto.GravaLog(string.Format("Erro: Não foi possível iniciar o Serviço na porta {0} {1}", port, ex.Message), EventLogEntryType.Error);
                this.server.Inicializa();
              }
              serverIniciado = true;
            }

            // Cloud parts are started only in cloud licence mode. The connector gets the licence
            // list before it starts, because per-licence logging also reads that list.
            if (!iotIniciada && cfg.LicencaCloud)
            {
              ConectorCloudPrix.Objeto.DadosLicencaLMP = cfg.DadosLicencaLMP;
              ConectorCloudPrix.Objeto.ResponsavelPorEnviarMensagensIoT = true;
              ConectorCloudPrix.Objeto.Inicializa(backGround);

              // The update controller raises update, manual backup, log and environment reset
              // events. Each handler is removed before it is added, so it is never subscribed
              // twice.
              UpdateServiceController.Instancia.Inicializa(EnumTipoServicoUpdt.ServicoLicenciamento, LMPApiCall.PortalAdministrativo);

              UpdateServiceController.Instancia.OnInicioUpdate -= Instancia_OnInicioUpdate;
              UpdateServiceController.Instancia.OnInicioUpdate += Instancia_OnInicioUpdate;
              UpdateServiceController.Instancia.OnPedidoBackupManual -= Instancia_OnPedidoBackupManual;
              UpdateServiceController.Instancia.OnPedidoBackupManual += Instancia_OnPedidoBackupManual;
              UpdateServiceController.Instancia.OnGeraLog -= Instancia_OnGeraLog;
              UpdateServiceController.Instancia.OnGeraLog += Instancia_OnGeraLog;
              UpdateServiceController.Instancia.OnExecutarResetAmbiente -= Instancia_OnExecutarResetAmbiente;
              UpdateServiceController.Instancia.OnExecutarResetAmbiente += Instancia_OnExecutarResetAmbiente;

              iotIniciada = true;
            }

            // Reached only when every step above succeeded.
            string texto = "Serviço: Iniciado";

            LogHK.Objeto.GravaLog(texto);

            GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Info, texto, "IniciaServiço", "ServidorLicenciamento");

            this.ServicoIniciado = true;
          }
        }
      }
      catch (Exception ex)
      {
        // Any start error rolls back through EncerraServico, which also stops the update
        // controller.
        this.ServicoIniciado = false;

        LogHK.Objeto.GravaLog("Erro: Não foi possível iniciar o Serviço. " + ex.Message, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, "Erro: Não foi possível iniciar o Serviço. " + ex.Message, "IniciaServiço", "ServidorLicenciamento", ex);

        EncerraServico();
      }

      // True only when the whole sequence ran without an exception.
      return this.ServicoIniciado;
    }


    #region EVENTOS IoT

    /// <summary>
    /// Copies the licences the cloud asked to back up into the backup queue, skipping a licence
    /// whose Id is already waiting. TrataFilaBackup picks them up on its next one-minute pass,
    /// where a backup already run today is still skipped.
    /// </summary>
    private void Instancia_OnPedidoBackupManual(object sender, EventArgs e)
    {
      foreach (var pedido in UpdateServiceController.Instancia.LicencasComPedidoBackupManualSolicitado)
      {
        // The lock makes the Any test and the Enqueue one step when this handler runs on several
        // threads at once.
        lock (filaLicencaParaExecucaoBackup)
        {
          //Insere apenas se ela já não existir na fila.
          if (!filaLicencaParaExecucaoBackup.Any(item => item.Id == pedido.Id))
          {
            filaLicencaParaExecucaoBackup.Enqueue(pedido);
          }
        }
      }
    }

    /// <summary>
    /// Queues licences for an environment reset. Duplicates are detected by the number
    /// ExtrairAssinatura takes from the Id, not by the full Id.
    /// </summary>
    private void Instancia_OnExecutarResetAmbiente(object sender, EventArgs e)
    {
      foreach (var licenca in UpdateServiceController.Instancia.LicencasParaRealizarReset)
      {
        if (!filaExecucaoResetAmbiente.Any(a => ExtrairAssinatura(a) == ExtrairAssinatura(licenca)))
          filaExecucaoResetAmbiente.Enqueue(licenca);
      }
    }
    /// <summary>
    /// Writes update log messages as Info entries for every loaded licence.
    /// </summary>
    private void Instancia_OnGeraLog(object sender, cloud.zalvivik.comuns.portable.EventArgsShared.ErroEventArgs e)
    {
      GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Info, e.ErroStr, "Update do LMP", "Update", e.Erro);
    }

    /// <summary>
    /// Hands the process over to the updater. The handler unsubscribes first so it is not entered
    /// again, stops the service while leaving the update controller running, kills the tray
    /// processes, launches UpdateLmpService.exe with "START" and a fixed version string, then stops
    /// the update controller. Each step has its own try, so a failure does not block the next, and
    /// the finally always ends the process with exit code 0.
    /// </summary>
    private void Instancia_OnInicioUpdate(object sender, EventArgs e)
    {
      try
      {
        UpdateServiceController.Instancia.OnInicioUpdate -= Instancia_OnInicioUpdate;
        UpdateServiceController.Instancia.OnGeraLog -= Instancia_OnGeraLog;

        System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();

        stopWatch.Restart();

        try
        {
          // false keeps the update controller running until the updater has been launched.
          EncerraServico(false);
          EncerraTrayIcon();
        }
        catch (Exception x)
        {
          GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, "Erro ao tentar encerrar todos os serviços (exceto o serviço de update)", "Instancia_OnInicioUpdate", "ServidorLicenciamento", x);
        }

        try
        {
          // The updater lives in the UPDATELMP folder of the common data area.
          string updateExe = System.IO.Path.Combine(Alnolor.Componentes.InfoProduto.AreaSalvacaoDadosComumInterop(), "UPDATELMP", "UpdateLmpService.exe");
          string parametros = "START " + "1.1.128";

          Alnolor.Componentes.Metodos.ExecutaPrograma(updateExe, parametros, false, true, false, System.Diagnostics.ProcessWindowStyle.Hidden);
        }
        catch (Exception x2)
        {
          GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Info, x2.Message, MethodBase.GetCurrentMethod().Name, this.GetType().Name, x2);
        }

        try
        {
          GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Info, "Serviço encerrado e pronto para update.", MethodBase.GetCurrentMethod().Name, this.GetType().Name);
          // The update controller is stopped only here, after the updater was launched; any error
          // is ignored.
          UpdateServiceController.Instancia.Encerra();
        }
        catch
        {

        }
      }
      finally
      {
        // Runs even when a step above threw, so the process always exits here.
        System.Environment.Exit(0);
      }
    }

    /// <summary>
    /// Kills every process named LMP, matched without regard to case, and waits for each to exit. A
    /// failure is logged and the loop goes on with the next process.
    /// </summary>
    private void EncerraTrayIcon()
    {
      var processosMisturadorLiberaPeso = Process.GetProcesses().Where(p => p.ProcessName.Equals("LMP", StringComparison.OrdinalIgnoreCase));

      foreach (var processo in processosMisturadorLiberaPeso)
      {
        try
        {
          processo.Kill();
          processo.WaitForExit();
          LogHK.Objeto.GravaLog("Processo " + processo.ProcessName + " foi finalizado.", EventLogEntryType.Information);
        }
        catch (Exception ex)
        {
          LogHK.Objeto.GravaLog("Erro ao finalizar o processo " + processo.ProcessName + ": " + ex.Message, EventLogEntryType.Error);
        }
      }
    }

    #endregion

    /// <summary>
    /// Disposes the PTOL of a disconnected client. The key must be built the same way as in
    /// server_OnChegadaDadosTCP, otherwise the connection's PTOL would not be found.
    /// </summary>
    void server_OnDesconexaoClient(object sender, DadosConexaoEventArgs e)
    {
      try
      {
        string enderecoRemetente = e.EnderecoRemetente;
        int HandleRemetente = e.HandleRemetente;

        // In hostname mode the address is turned into a short host name by reverse DNS; a lookup
        // failure lands in the catch and the PTOL stays in the map.
        if (INIReader.GetInstancia().PermitirHostname())
          enderecoRemetente = ObterHostname(e.EnderecoRemetente);

        // Worked example: host "PC01" with handle 33 gives the key "PC01_33".
        string chave = $"{enderecoRemetente}_{HandleRemetente}";

        if (this.protocolos.ContainsKey(chave))
        {
          this.protocolos.TryRemove(chave, out var protocoloRemovido);

          // TryRemove runs only after ContainsKey, so the removed object is disposed; the PTOL is
          // not used after this.
          protocoloRemovido.Dispose();
        }
      }
      catch (Exception ex)
      {
        LogHK.Objeto.GravaLog("Erro: Não foi possível apagar informações sobre o PTOL. " + ex.Message, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, "Erro: Não foi possível apagar informações sobre o PTOL. " + ex.Message, "server_OnDesconexaoClient", "ServidorLicenciamento", ex);
      }
    }

    /// <summary>
    /// Stops the listener and the cloud connector and clears the loop flags; worker threads end on
    /// their next flag check. It returns false only when an exception was thrown.
    /// encerraUpdate=false is used during a self-update so that the update controller keeps
    /// running.
    /// </summary>
    public bool EncerraServico(bool encerraUpdate = true)
    {
      bool retorno;

      try
      {
        // The backup and reset loops see this flag after their current sleep or item.
        this.threadsAtivas = false;

        if (this.server != null)
        {
          // Only the data handler is unhooked; the disconnect handler stays subscribed.
          this.server.OnChegadaDadosTCP -= new DadosProtocoloEventHandler(this.server_OnChegadaDadosTCP);
          this.server.Para();
        }

        // The verifier loop ends on its next check, or earlier if MetodosShared.Wait watches the
        // flag.
        this.threadLicencasAtiva = false;

        // The connector stops sending IoT messages before it is shut down.
        ConectorCloudPrix.Objeto.ResponsavelPorEnviarMensagensIoT = false;
        ConectorCloudPrix.Objeto.Encerra();

        this.ServicoIniciado = false;

        retorno = true;

        LogHK.Objeto.GravaLog("Serviço: Encerrado");
        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Info, "Serviço: Encerrado", "EncerraServico", "ServidorLicenciamento");

        // During an update this is skipped so that Instancia_OnInicioUpdate can stop the
        // controller itself later.
        if (encerraUpdate)
          UpdateServiceController.Instancia.Encerra();
      }
      catch (Exception ex)
      {
        // The error is logged; ServicoIniciado is not touched on this path.
        retorno = false;

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, "Erro ao encerrar serviço", "EncerraServico", "ServidorLicenciamento", ex);
      }

      return retorno;
    }

    /// <summary>
    /// Refresh interval in milliseconds: 3,600,000 ms is 60 minutes.
    /// </summary>
    public double TempoParaVerificarLicencas
    {
      get { return 3600000; }
    }
    /// <summary>
    /// Set by the opcode 83 handler. It forces the next verifier pass to refresh at once, whatever
    /// time has passed since the last refresh.
    /// </summary>
    public bool AtivaResetSolicitacaoSenha { get; private set; }
    /// <summary>
    /// Loop of the verifier thread. It first loads saved cloud licences, then checks about once a
    /// second whether an hourly or forced refresh is due, and runs the idle-release check on every
    /// pass. While the service is not started it polls every 10 seconds. Exceptions are logged and
    /// followed by a one-second pause, so the loop keeps running.
    /// </summary>
    private void VerificaLicencas()
    {
      // Saved licences are loaded before the first online refresh, so clients get answers at once.
      InicializaLicenciamento();

      while (this.threadLicencasAtiva)
      {
        try
        {
          if (ServicoIniciado)
          {
            // Worked example: last refresh at 09:00 and now 10:01 gives 61 minutes, over the
            // 60-minute limit, so a refresh runs.
            TimeSpan tempoSemVerificarSenha = DateTime.Now.Subtract(this.ultimaInteracao);

            // The refresh runs after more than an hour or when opcode 83 asked for one.
            if (tempoSemVerificarSenha.TotalMilliseconds > TempoParaVerificarLicencas || AtivaResetSolicitacaoSenha)
            {
              // The flag is cleared before the refresh, so a new request arriving during the
              // refresh starts another refresh on the next pass.
              AtivaResetSolicitacaoSenha = false;

              var cfg = new ConfiguracaoLMP();
              cfg.Le();
              cloud.zalvivik.LMP.Shared.API.LMPApiCall.PortalCloudPrix = Canais.CanalCloudPrix(cfg.AmbienteIoT);

              // Cloud mode refreshes from the API; otherwise locally attached hardkeys are read.
              if (cfg.LicencaCloud)
              {
                if (ObtemChavesDeLicencaViaCloud(cfg))
                {
                  //Atualiza o objeto estático que envia e recebe os comandos pelo IoT
                  ConectorCloudPrix.Objeto.DadosLicencaLMP = cfg.DadosLicencaLMP;
                  VerificaRemocaoLicencaCloud();
                }

                // In cloud mode the time is stored even when every request failed, so a failed
                // refresh is next tried about an hour later.
                this.ultimaInteracao = DateTime.Now;
              }
              else
              {
                // Hardkey mode: the scanned list replaces the old one, each key's licences are
                // merged into the table, and the removal counters are updated.
                this.ChavesDeLicenca = ObtemChavesDeLicencaViaHK();

                foreach (InfoHK info in this.ChavesDeLicenca)
                  AdicionaLicenca(info.Licencas);

                VerificaRemocaoLicenca();

                // With no hardkey found the time is not stored, so the scan repeats on every pass,
                // about once a second.
                if (this.ChavesDeLicenca.Count > 0)
                  this.ultimaInteracao = DateTime.Now;
              }
            }

            // Idle check runs on every pass, not only when the hourly refresh runs.
            VerificaRemocaoLicencaOciosa();

            // One-second pause between passes.
            MetodosShared.Wait(1000, ref this.threadLicencasAtiva);
          }
          else
            MetodosShared.Wait(10000, ref this.threadLicencasAtiva);
        }
        catch (Exception ex)
        {
          LogHK.Objeto.GravaLog("Erro: Não foi possível verificar e preencher as informações das Hardkeys instaladas. " + ex.Message, EventLogEntryType.Error);

          GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, "Erro: Não foi possível verificar e preencher as informações das Hardkeys instaladas. " + ex.Message, "VerificaLicencas", "ServidorLicenciamento", ex);

          Thread.Sleep(1000);
        }
      }
    }


    /// <summary>
    /// Maps each licence to the number ExtrairAssinatura takes from its Id, keeping the order. An
    /// empty input gives an empty list, and a malformed Id throws.
    /// </summary>
    private List<int> VerificaAssinaturasLicenca(List<talnevan.lmp.comuns.TOs.DadoLicencaLMP> dadosLicenca)
    {
      var listaAssinaturas = new List<int>();

      foreach (var item in dadosLicenca)
      {
        int assinatura = ExtrairAssinatura(item);

        listaAssinaturas.Add(assinatura);
      }

      return listaAssinaturas;
    }

    /// <summary>
    /// Cloud mode only: loads each saved licence container into the table and updates its database.
    /// A container stamped by another machine, or past its UTC validity, is replaced by null, which
    /// adds nothing to the table.
    /// </summary>
    private void InicializaLicenciamento()
    {
      var config = new ConfiguracaoLMP();
      config.Le();

      if (config.LicencaCloud)
      {
        foreach (var dado in config.DadosLicencaLMP)
        {
          // LicencasAtuais holds the container zipped and Base64 encoded, as written by
          // ObtemChavesDeLicencaViaCloud.
          var licencaCloud = dado.LicencasAtuais.UnzipObjFromBase64<ContainerLicencasLMP>();

          // Validity is compared in UTC. Worked example: Vigencia 12:00 UTC and now 12:01 UTC
          // means the container is discarded.
          if (licencaCloud.ServidorReferencia != ComputerNameServidorLicenciamento || DateTime.UtcNow > licencaCloud.Vigencia)
            licencaCloud = null;

          // A null container yields an empty list, so the table is left unchanged.
          AdicionaLicencasTALNEVAN(licencaCloud);

          // The licence's database is updated after its licences are loaded.
          AtualizaDB(dado.StringConexao);
        }
      }
    }

    /// <summary>
    /// Runs the device table update only when the table exists in the given database; the business
    /// object is disposed by using.
    /// </summary>
    private void AtualizaDB(string stringConexao)
    {
      using (DispositivoIoTNegocio dispositivoIoTNegocio = new DispositivoIoTNegocio())
      {
        dispositivoIoTNegocio.StringConexao = stringConexao;

        // Without this check a database that lacks the table would be sent the update.
        if (dispositivoIoTNegocio.TabelaExiste())
          dispositivoIoTNegocio.ExecutaUpdateTabela();
      }
    }

    /// <summary>
    /// Refreshes every configured cloud licence and merges the result into the table. It first
    /// clears the Utilizada mark on all entries, so any entry no container returns stays unmarked
    /// for VerificaRemocaoLicencaCloud. Each licence tries the V2 API, then the older API, then
    /// falls back to its saved container. The result is true when at least one licence downloaded
    /// and no exception was thrown; an exception returns false even after earlier successes.
    /// </summary>
    private bool ObtemChavesDeLicencaViaCloud(ConfiguracaoLMP cfg)
    {
      bool sucesso = false;

      try
      {
        // Marks are cleared first so this pass can show which licences are still delivered.
        MarcaLicencasComoNaoUtilizadas();

        foreach (var dado in cfg.DadosLicencaLMP)
        {
          InformaEstadoConexao(dado.Id, EnumEstadoConexaoCloud.EncontrandoCloud);

          // When the service is stopping, the method returns at once and the remaining licences
          // are not visited.
          if (!this.threadLicencasAtiva)
            return true;

          bool ultimaLicencaSalva = false;

          ContainerLicencasLMP licencaCloud = null;

          // Daremos preferência para o controller com token válido
          var proxy = HelperLMP.MontaProxySettingsLMP();

          // V2 request, which sends machine name, MAC address and proxy settings.
          var result = LMPApiCall.ExecutaApiGetLMPDataV2(dado.Id, dado.Chave, AtivaResetSolicitacaoSenha, ComputerNameServidorLicenciamento, MacAddressServidorLicenciamento, proxy, false);

          // A V2 failure is logged here only when debug logging is enabled.
          if (!result.IsSuccessStatusCode  && LMPIni.GeraLogDebug)
          {
            GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, $"ObtemChavesDeLicencaViaCloud: Não foi possível acessar a API v2/GetLMPData. StatusCode: {result.StatusCode}", MethodBase.GetCurrentMethod().Name, "ServidorLicenciamento");
          }

          // ultimaLicencaSalva means the V2 call succeeded. On a V2 failure the older endpoint is
          // tried with the same Id, key and proxy.
          if (result.IsSuccessStatusCode)
            ultimaLicencaSalva = true;
          else
            result = LMPApiCall.ExecutaApiGetLMPData(dado.Id, dado.Chave, proxy);

          // Success requires both a success status and no error object.
          if (result.IsSuccessStatusCode && result.Erro == null)
          {
            licencaCloud = (ContainerLicencasLMP)result.RetornoObj;

            // V2 results carry integration options in their extended data, and the version field
            // is set to the fixed version string; for the older API the connector fetches the
            // options itself.
            if (ultimaLicencaSalva)
            {
              dado.ConfiguracaoIntegracao = licencaCloud.DadosEstendidos.OpcoesIntegracao;
              licencaCloud.DadosEstendidos.VersaoLMP = "1.1.128";
            }
            else
              dado.ConfiguracaoIntegracao = ConectorCloudPrix.Objeto.ObtemOpcoesIntegracao(dado.Id, dado.Chave);

            // Stamping the machine name makes the saved copy valid only on this machine when it is
            // reloaded.
            licencaCloud.ServidorReferencia = this.ComputerNameServidorLicenciamento;

            // The zipped Base64 copy is stored in the licence entry and saved at once, so a later
            // failed refresh or restart can fall back to it.
            dado.LicencasAtuais = licencaCloud.ZipObjToBase64();

            //Salva licença.
            cfg.Salva(false);

            // Extended data is recorded only for V2 results.
            if (ultimaLicencaSalva)
              cfg.RegistraDadosEstendidos(dado, licencaCloud, dado.LicencasAtuais);

            // Connectivity state read by opcode 88.
            InformaEstadoConexao(dado.Id, EnumEstadoConexaoCloud.ConectadoCloud);

            sucesso = true;
          }
          else
          {
            //Registra que houve falha de conexão.
            cfg.RegistraFalhaConexaoCloud(dado);

            LogHK.Objeto.GravaLog($"Erro: Exceção no método ObtemChavesDeLicencaViaCloud => {result.Erro?.ToString() ?? result.StatusCode.ToString()}", EventLogEntryType.Error);
            LoggerLMP.Instancia.GeraLogLocal(CategoriaLogAplicacao.Excecao, $"Erro: Exceção no método ObtemChavesDeLicencaViaCloud => {result.Erro?.ToString() ?? result.StatusCode.ToString()}", "ObtemChavesDeLicencaViaCloud", "ServidorLicenciamento", ExtrairAssinatura(dado));

            // After a failed download the licence uses the copy saved earlier, under the same
            // machine and validity rules used at start.
            InformaEstadoConexao(dado.Id, EnumEstadoConexaoCloud.FalhaCloudUsandoLicencaSalva);

            // Decodes the last container saved for this licence.
            licencaCloud = dado.LicencasAtuais.UnzipObjFromBase64<ContainerLicencasLMP>();

            // Worked example: a copy stamped "PC02" loaded on "PC01" is discarded, which leaves
            // the licence out of this pass.
            if (licencaCloud.ServidorReferencia != ComputerNameServidorLicenciamento || DateTime.UtcNow > licencaCloud.Vigencia)
              licencaCloud = null;
          }

          // A null container adds nothing, so this licence's entries stay unmarked and start
          // counting toward removal.
          AdicionaLicencasTALNEVAN(licencaCloud);
        }
      }
      catch (Exception ex)
      {
        // An exception stops the remaining licences and logs the full exception text.
        LogHK.Objeto.GravaLog($"Erro: Exceção no método ObtemChavesDeLicencaViaCloud => {ex.ToString()}", EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, $"Erro: Exceção no método ObtemChavesDeLicencaViaCloud => {ex.ToString()}", "ObtemChavesDeLicencaViaCloud", "ServidorLicenciamento", ex);

        sucesso = false;
      }

      // The result tells the caller whether to run the cloud removal check and refresh the
      // connector's licence list.
      return sucesso;
    }

    /// <summary>
    /// Stores the newest state per licence Id, adding the entry the first time.
    /// </summary>
    private void InformaEstadoConexao(string id, EnumEstadoConexaoCloud novoEstado)
    {
      if (estadoConexoes.ContainsKey(id))
        estadoConexoes[id] = novoEstado;
      else
        estadoConexoes.TryAdd(id, novoEstado);
    }

    /// <summary>
    /// Marks are set again by AdicionaLicenca for every licence delivered in this pass.
    /// </summary>
    private void MarcaLicencasComoNaoUtilizadas()
    {
      foreach (var item in this.FInfoLicencas)
        item.Utilizada = false;
    }

    /// <summary>
    /// Converts a cloud container into LicencaAlnolor records and merges them into the table. A
    /// null container gives an empty list, so nothing is marked as used.
    /// </summary>
    private void AdicionaLicencasTALNEVAN(ContainerLicencasLMP containerLicencas)
    {
      var lst = new List<LicencaAlnolor>();

      if (containerLicencas != null)
      {
        foreach (var licencaLMP in containerLicencas.Licencas)
        {
          var lic = new LicencaAlnolor();
          lic.Software = licencaLMP.Software.ToCharArray();
          lic.Codigo = licencaLMP.Versao.ToCharArray();
          lic.Funcionalidades = licencaLMP.Funcionalidades.ToCharArray();

          lic.NSerie = new NSerie();
          lic.NSerie.Serie = licencaLMP.NumeroSerie.ToCharArray();
          lic.NSerie.Planta = licencaLMP.Planta.ToCharArray();
          // The station count is stored as one char whose code is the number: 5 stations become
          // the char with code 5, not '5'.
          lic.NumLicencas = new char[] { (char)licencaLMP.Estacoes };


          // The cloud Id is taken from the extended data, or "-" when there is none.
          if (containerLicencas.DadosEstendidos == null)
            lic.IdLicencaCloud = "-";
          else
            lic.IdLicencaCloud = containerLicencas.DadosEstendidos.Id;

          lst.Add(lic);
        }
      }

      // AdicionaLicenca sets the Utilizada mark for each record.
      AdicionaLicenca(lst);
    }

    /// <summary>
    /// Scans attached hardkeys through a new ControleHK on each call.
    /// </summary>
    private static List<InfoHK> ObtemChavesDeLicencaViaHK()
    {
      ControleHK hk = new ControleHK();
      return hk.InicializaHardKey();
    }

    /// <summary>
    /// Remove a licenca e libera acesso para outros usuário caso a aba antiga fique ociosa por algum tempo no HX
    /// </summary>
    private void VerificaRemocaoLicencaOciosa()
    {
      try
      {
        // Runs only when idle release is enabled. For each client of each licence the deadline is
        // last access plus TMP_LIB minutes; once that deadline has passed, the terminal is
        // released so another user can take the seat. It runs on every verifier pass.
        if (liberarEstacaoSemConexaoServidor)
        {
          // Copy taken because the verifier thread can change the table.
          var tmpInfoLicencas = new List<talnevan.lmp.comuns.TOs.InfoLicenca>(this.FInfoLicencas);

          foreach (var lic in tmpInfoLicencas)

          {
            string software = new string(lic.LicencaAlnolor.Software);
            foreach (var cliente in lic.Clientes.Values)
            {
              // Worked example: last access 10:00 with a 60-minute limit gives 11:00, so from
              // 11:00:01 the terminal is released.
              DateTime dataHoraMaximaOciosidade = cliente.DataUltimoAcesso.AddMinutes(this.tempoLiberacaoEstacaoSemConexaoServidor);
              if (dataHoraMaximaOciosidade < DateTime.Now)
              {
                // Release request built from the client's stored data; Codigo is left empty.
                talnevan.lmp.comuns.TOs.PedidoAcessoTerminal pedido = new talnevan.lmp.comuns.TOs.PedidoAcessoTerminal();

                pedido.Terminal = cliente.Terminal;
                pedido.Software = software;
                pedido.Codigo = string.Empty;
                pedido.IpCliente = cliente.IPDoCliente;

                // LicencasHK performs the release against this licence entry.
                LicencasHK.Singleton().LiberaAcessoTerminalOcioso(pedido, lic);

                string msg = $"Licença liberada por ociosidade. Terminal :{cliente.Terminal.ToString()} Software :{software} IP :{cliente.IPDoCliente} Hora Limite : {dataHoraMaximaOciosidade.ToString("dd/MM/yyyy HH:mm:ss")}";
                LogHK.Objeto.GravaLog(msg, EventLogEntryType.Information);

                LoggerLMP.Instancia.GeraLogLocal(CategoriaLogAplicacao.Info, msg, "VerificaRemocaoLicencaOciosa", "ServidorLicenciamento", ExtrairAssinaturaInfoLicenca(lic));
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        string msg = $"Erro durante a verificação de ociosidade. {ex.Message}";
        LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, msg, "VerificaRemocaoLicencaOciosa", "ServidorLicenciamento", ex);
      }
    }

    /// <summary>
    /// Merges licence records into the table, matching entries on Software plus Codigo compared as
    /// strings. A matching entry gets the new record and is marked used; a new one is appended. An
    /// empty list changes nothing. Errors are logged, and records already merged stay.
    /// </summary>
    private void AdicionaLicenca(IList<LicencaAlnolor> lstLicAlnolor)
    {
      try
      {
        foreach (LicencaAlnolor licAlnolor in lstLicAlnolor)
        {
          // Worked example: software "ABCD" code "01" matches an entry with the same pair even
          // when the number of stations differs, so the entry is updated, not duplicated.
          InfoLicenca infLic = this.FInfoLicencas.FirstOrDefault(info => new string(info.LicencaAlnolor.Software) == new string(licAlnolor.Software) && new string(info.LicencaAlnolor.Codigo) == new string(licAlnolor.Codigo));

          if (infLic == null)
          {
            infLic = new InfoLicenca();
            infLic.LicencaAlnolor = licAlnolor;
            infLic.Utilizada = true;
            // A record seen for the first time gets "-" as its cloud Id; when a later refresh
            // updates the entry, the record's own Id takes its place.
            infLic.LicencaAlnolor.IdLicencaCloud = "-";

            this.FInfoLicencas.Add(infLic);
          }
          else
          {
            // The new record replaces the old one, so counts and features follow the latest
            // source.
            infLic.LicencaAlnolor = licAlnolor;
            infLic.Utilizada = true;
          }
        }
      }
      catch (Exception ex)
      {
        string msg = "Erro: Não foi possível adicionar licença. " + ex.Message;
        LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, msg, "AdicionaLicenca", "ServidorLicenciamento", ex);
      }
    }

    /// <summary>
    /// Hardkey removal check. It collects every licence on the scanned keys and counts misses for
    /// table entries that are not among them. The counters are evaluated only when the table size
    /// differs from the scanned total; when the sizes are equal all counters are cleared.
    /// </summary>
    private void VerificaRemocaoLicenca()
    {
      var lstLicTolado = new List<LicencaAlnolor>();
      try
      {
        // Contains below uses the record's Equals. AdicionaLicenca stores these very record
        // objects, so entries still on a key match.
        foreach (InfoHK info in this.ChavesDeLicenca)
        {
          lstLicTolado.AddRange(info.Licencas);
        }

        // Logged once per run when no hardkey licences were found.
        if (lstLicTolado.Count == 0 && !this.FSemHardkeyLogGravado)
        {
          string msg = "Nenhuma Hardkey conectada.";
          LogHK.Objeto.GravaLog(msg);
          GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Info, msg, "VerificaRemocaoLicenca", "ServidorLicenciamento");

          this.FSemHardkeyLogGravado = true;
        }

        // Equal sizes are taken to mean nothing is missing, and any pending counters are reset.
        if (this.FInfoLicencas.Count == lstLicTolado.Count)
        {
          licencasADeletar.Clear();
        }
        else
        {
          // Walks backward so that removing an entry does not shift entries still to be visited.
          for (int i = this.FInfoLicencas.Count - 1; i >= 0; i--)
          {

            // Only entries missing from the scan count toward removal.
            if (!lstLicTolado.Contains(this.FInfoLicencas[i].LicencaAlnolor))
            {
              // Worked example: misses store 1, then 2, then 3; the fourth miss finds 3 > 2 and
              // removes both the counter and the entry.
              if (licencasADeletar.ContainsKey(this.FInfoLicencas[i]))
              {
                if ((int)licencasADeletar[this.FInfoLicencas[i]] > 2)
                {
                  licencasADeletar.Remove(this.FInfoLicencas[i]);
                  this.FInfoLicencas.Remove(this.FInfoLicencas[i]);
                }
                else
                  licencasADeletar[this.FInfoLicencas[i]] = (int)licencasADeletar[this.FInfoLicencas[i]] + 1;
              }
              else
              {
                // First miss starts the counter at 1.
                licencasADeletar.Add(this.FInfoLicencas[i], 1);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        string msg = "Erro: Não foi possível remover licença. " + ex.Message;
        LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, msg, "VerificaRemocaoLicenca", "ServidorLicenciamento", ex);
      }
    }

    /// <summary>
    /// Cloud removal check. It works like VerificaRemocaoLicenca, but the kept set is the entries
    /// marked used during the last cloud refresh.
    /// </summary>
    private void VerificaRemocaoLicencaCloud()
    {
      var lstLicTolado = new List<LicencaAlnolor>();
      try
      {
        //Guarda exclusivamente as licenças que ficaram marcadas como utilizadas.
        foreach (InfoLicenca info in this.FInfoLicencas)
        {
          // Unmarked entries were not delivered by any container in this pass.
          if (info.Utilizada)
            lstLicTolado.Add(info.LicencaAlnolor);
        }

        if (lstLicTolado.Count == 0 && !this.FSemHardkeyLogGravado)
        {
          string msg = "Nenhuma Hardkey conectada.";
          LogHK.Objeto.GravaLog(msg);
          GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Info, msg, "VerificaRemocaoLicencaCloud", "ServidorLicenciamento");

          this.FSemHardkeyLogGravado = true;
        }

        // The same four-miss rule applies; since the cloud refresh runs hourly, an entry usually
        // goes about four refreshes after it stopped being delivered.
        if (this.FInfoLicencas.Count == lstLicTolado.Count)
        {
          licencasADeletar.Clear();
        }
        else
        {
          for (int i = this.FInfoLicencas.Count - 1; i >= 0; i--)
          {

            if (!lstLicTolado.Contains(this.FInfoLicencas[i].LicencaAlnolor))
            {
              if (licencasADeletar.ContainsKey(this.FInfoLicencas[i]))
              {
                if ((int)licencasADeletar[this.FInfoLicencas[i]] > 2)
                {
                  licencasADeletar.Remove(this.FInfoLicencas[i]);
                  this.FInfoLicencas.Remove(this.FInfoLicencas[i]);
                }
                else
                  licencasADeletar[this.FInfoLicencas[i]] = (int)licencasADeletar[this.FInfoLicencas[i]] + 1;
              }
              else
              {
                licencasADeletar.Add(this.FInfoLicencas[i], 1);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        string msg = "Erro: Não foi possível remover licença. " + ex.Message;
        LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, msg, "VerificaRemocaoLicencaCloud", "ServidorLicenciamento", ex);
      }
    }

    /// <summary>
    /// Answers opcode 60 with the licence list. Each licence is written as the encoded bytes of
    /// station count, software, code, features, serial and plant, one field after another. A fixed
    /// trailer follows at offset 780: two '1' bytes and the request's control byte, giving a reply
    /// 783 bytes long.
    /// </summary>
    private void TrataLicencasDisponiveis(byte controle, string ipRemetente, int handleRemetente, DateTime tmInicio)
    {
      // Work buffer; the final size is set by Array.Resize below.
      var arrMensagem = new byte[4098];

      int i = 0;

      try
      {
        //Um clone lógico da lista de licenças disponíveis.
        var tmpInfoLicencas = new List<talnevan.lmp.comuns.TOs.InfoLicenca>(this.FInfoLicencas);

        // Fields are encoded with the platform default encoding, so each char maps to one byte
        // under a single-byte code page.
        Encoding encoding = Encoding.Default;

        // The loop runs over a copy of the table, so a change by the verifier thread does not
        // affect this pass.
        for (int j = 0; j < tmpInfoLicencas.Count; j++)
        {
          Byte[] temp = encoding.GetBytes(tmpInfoLicencas[j].LicencaAlnolor.NumLicencas);
          Buffer.BlockCopy(temp, 0, arrMensagem, i, temp.Length);
          i += temp.Length;

          temp = encoding.GetBytes(tmpInfoLicencas[j].LicencaAlnolor.Software);
          Buffer.BlockCopy(temp, 0, arrMensagem, i, temp.Length);
          i += temp.Length;

          temp = encoding.GetBytes(tmpInfoLicencas[j].LicencaAlnolor.Codigo);
          Buffer.BlockCopy(temp, 0, arrMensagem, i, temp.Length);
          i += temp.Length;

          temp = encoding.GetBytes(tmpInfoLicencas[j].LicencaAlnolor.Funcionalidades);
          Buffer.BlockCopy(temp, 0, arrMensagem, i, temp.Length);
          i += temp.Length;

          temp = encoding.GetBytes(tmpInfoLicencas[j].LicencaAlnolor.NSerie.Serie);
          Buffer.BlockCopy(temp, 0, arrMensagem, i, temp.Length);
          i += temp.Length;

          temp = encoding.GetBytes(tmpInfoLicencas[j].LicencaAlnolor.NSerie.Planta);
          Buffer.BlockCopy(temp, 0, arrMensagem, i, temp.Length);
          i += temp.Length;

        }

        // The trailer sits at a fixed offset regardless of how many record bytes were written, so
        // the records must fit in the first 780 bytes.
        i = 780;

        arrMensagem[i++] = 0x31; //1
        arrMensagem[i++] = 0x31; //1

        arrMensagem[i++] = controle;

        // Worked example: offset 780 plus three trailer bytes gives a 783-byte reply.
        Array.Resize<byte>(ref arrMensagem, i);

        // The reply uses the same opcode as the request.
        RespondeMensagem(arrMensagem, "60", ipRemetente, handleRemetente, tmInicio);
      }
      catch (Exception ex)
      {
        string msg = "Erro:  Não foi possível fazer o tratamento das licenças disponíveis. " + ex.Message;
        LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, msg, "TrataLicencasDisponiveis", "ServidorLicenciamento", ex);
      }
    }

    /// <summary>
    /// Answers opcode 84 like opcode 60, but each licence also carries its cloud Id in a 33-byte
    /// slot, and the trailer moves to offset 1440, giving a 1443-byte reply.
    /// </summary>
    private void TrataLicencasDisponiveisV2(byte controle, string ipRemetente, int handleRemetente, DateTime tmInicio)
    {
      var arrMensagem = new byte[4098];

      int i = 0;

      try
      {
        //Um clone lógico da lista de licenças disponíveis.
        var tmpInfoLicencas = new List<talnevan.lmp.comuns.TOs.InfoLicenca>(this.FInfoLicencas);

        Encoding encoding = Encoding.Default;

        for (int j = 0; j < tmpInfoLicencas.Count; j++)
        {
          Byte[] temp = encoding.GetBytes(tmpInfoLicencas[j].LicencaAlnolor.NumLicencas);
          Buffer.BlockCopy(temp, 0, arrMensagem, i, temp.Length);
          i += temp.Length;

          temp = encoding.GetBytes(tmpInfoLicencas[j].LicencaAlnolor.Software);
          Buffer.BlockCopy(temp, 0, arrMensagem, i, temp.Length);
          i += temp.Length;

          temp = encoding.GetBytes(tmpInfoLicencas[j].LicencaAlnolor.Codigo);
          Buffer.BlockCopy(temp, 0, arrMensagem, i, temp.Length);
          i += temp.Length;

          temp = encoding.GetBytes(tmpInfoLicencas[j].LicencaAlnolor.Funcionalidades);
          Buffer.BlockCopy(temp, 0, arrMensagem, i, temp.Length);
          i += temp.Length;

          temp = encoding.GetBytes(tmpInfoLicencas[j].LicencaAlnolor.NSerie.Serie);
          Buffer.BlockCopy(temp, 0, arrMensagem, i, temp.Length);
          i += temp.Length;

          temp = encoding.GetBytes(tmpInfoLicencas[j].LicencaAlnolor.NSerie.Planta);
          Buffer.BlockCopy(temp, 0, arrMensagem, i, temp.Length);
          i += temp.Length;

          // The Id's bytes are copied at the slot start, and the offset then moves by 33 whatever
          // the Id's length.
          temp = tmpInfoLicencas[j].LicencaAlnolor.IdLicencaCloud.ConvertStringToByteList();
          Buffer.BlockCopy(temp, 0, arrMensagem, i, temp.Length);
          // Worked example: a licence starting at offset 100 with 40 field bytes puts its Id at
          // 140, and the next licence starts at 173.
          i += 33;
        }

        // Fixed trailer position for V2; the records must end before it.
        i = 1440;

        arrMensagem[i++] = 0x31; //1
        arrMensagem[i++] = 0x31; //1

        arrMensagem[i++] = controle;

        Array.Resize<byte>(ref arrMensagem, i);

        // The reply uses the same opcode as the request.
        RespondeMensagem(arrMensagem, "84", ipRemetente, handleRemetente, tmInicio);
      }
      catch (Exception ex)
      {
        string msg = "Erro:  Não foi possível fazer o tratamento das licenças disponíveis. " + ex.Message;
        LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, msg, "TrataLicencasDisponiveis", "ServidorLicenciamento", ex);
      }
    }

    /// <summary>
    /// Answers opcode 61 with one line per scale connection across all licences, in the form
    /// "software;IP;client address;". Each line is sent as its own reply by RespondeListaMensagens.
    /// </summary>
    private void TrataConexoesBalancas(byte[] mensagem, string ipRemetente, int handleRemetente, DateTime tmInicio)
    {
      try
      {
        IList<string> lst = new List<string>();

        var tmpInfoLicencas = new List<talnevan.lmp.comuns.TOs.InfoLicenca>(this.FInfoLicencas);

        foreach (InfoLicenca info in tmpInfoLicencas)
        {
          foreach (DadosConexao dadosCon in info.Conexoes.DadosConexao)
          {
            string software = new string(info.LicencaAlnolor.Software);
            string msg = String.Format("{0};{1};{2};", software, dadosCon.IP, dadosCon.EnderecoCliente);
            lst.Add(msg);
          }
        }
        // Byte 49 of the request is the control byte, echoed in every reply.
        byte controle = mensagem[49];
        RespondeListaMensagens(lst, controle, "61", ipRemetente, handleRemetente, tmInicio);
      }
      catch (Exception ex)
      {
        string msg = "Erro durante o tratamento conexões de balança. " + ex.Message;
        LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, msg, "TrataConexoesBalancas", "ServidorLicenciamento", ex);
      }
    }

    /// <summary>
    /// Answers opcode 62 with one line per client terminal in the form "software;terminal;ip;last
    /// access;", sent as a list.
    /// </summary>
    private void TrataConexoesSistemas(byte[] mensagem, string ipRemetente, int handleRemetente, DateTime tmInicio)
    {
      try
      {
        IList<String> lst = new List<String>();

        var tmpInfoLicencas = new List<talnevan.lmp.comuns.TOs.InfoLicenca>(this.FInfoLicencas);

        foreach (InfoLicenca info in tmpInfoLicencas)
        {
          foreach (Cliente cliente in info.Clientes.Values)
          {
            string software = new string(info.LicencaAlnolor.Software);
            string data = cliente.DataUltimoAcesso.ToString("dd/MM/yyyy HH:mm:ss");
            string ip = cliente.IPDoCliente;

            // IPs are cut to 15 characters, the length of the longest dotted IPv4 text such as
            // 255.255.255.255.
            if (!String.IsNullOrEmpty(ip) && ip.Length > 15)
              ip = ip.Substring(0, 15);

            // The terminal is zero-padded to six digits: terminal 42 becomes "000042".
            string msg = string.Format("{0};{1};{2};{3};", software, string.Format("{0:000000}", cliente.Terminal), ip, data);

            lst.Add(msg);
          }
        }
        // Control byte echoed from request offset 49.
        byte controle = mensagem[49];
        RespondeListaMensagens(lst, controle, "62", ipRemetente, handleRemetente, tmInicio);
      }
      catch (Exception ex)
      {
        string msg = "Erro durante o tratamento conexões de sistemas. " + ex.Message;
        LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Debug, msg, "TrataConexoesSistemas", "ServidorLicenciamento", ex);
      }
    }

    /// <summary>
    /// Answers opcode 90, a scale asking to be used. The scale IP is read from bytes 8 to 22 of the
    /// request and checked by LicencasHK against a copy of the table. The reply is 23 bytes: "01"
    /// or "-1", the two request bytes at offset 2, the result char, '0', the control byte and 16
    /// zero bytes.
    /// </summary>
    private void TrataPedidoUtilizacaoBalancas(byte[] mensagem, string ipRemetente, int handleRemetente, DateTime tmInicio)
    {
      using (MemoryStream mSPacoteOut = new MemoryStream())
      {
        try
        {
          // Fifteen bytes hold the IP text; NUL padding becomes spaces, which Trim then removes.
          string ipCliente = Encoding.Default.GetString(mensagem, 8, 15).Replace('\0', ' ').Trim();

          string species = "Vai tentar verificar o IP" + ipCliente;
          LogHK.Objeto.GravaLog(species, EventLogEntryType.Information);

          GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Info, species, "TrataPedidoUtilizacaoBalancas", "ServidorLicenciamento");

          char resposta;

          char[] arrRetorno;

          var tmpInfoLicencas = new List<talnevan.lmp.comuns.TOs.InfoLicenca>(this.FInfoLicencas);

          // InsereBalanca decides whether the scale may be used.
          if (LicencasHK.Singleton().InsereBalanca(ipCliente, ipRemetente, tmpInfoLicencas))
          {
            arrRetorno = new char[] { '0', '1' };
            resposta = RespostaRetorno.Sucesso;
          }
          else
          {
            arrRetorno = new char[] { '-', '1' };
            resposta = RespostaRetorno.FalhaVerificarIP;
          }

          // Two-char status ("01" on success, "-1" on failure), followed by the request's bytes 2
          // and 3 echoed back.
          mSPacoteOut.Write(Encoding.Default.GetBytes(arrRetorno), 0, 2);
          mSPacoteOut.Write(mensagem, 2, 2);
          mSPacoteOut.WriteByte((byte)resposta);
          mSPacoteOut.WriteByte(0x30);//0
          mSPacoteOut.Write(mensagem, 49, 1);
          // Sixteen zero bytes pad the reply.
          mSPacoteOut.Write(new byte[16], 0, 16);

          // Reply opcode 91 answers request opcode 90.
          RespondeMensagem(mSPacoteOut.ToArray(), "91", ipRemetente, handleRemetente, tmInicio);
        }
        catch (Exception ex)
        {
          string msg = "Erro durante o tratamento do pedido de utilização de balança. " + ex.Message;
          LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

          GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, msg, "TrataPedidoUtilizacaoBalancas", "ServidorLicenciamento", ex);
        }
        finally
        {
          mSPacoteOut.Close();
        }
      }
    }

    /// <summary>
    /// Answers opcode 96, a terminal asking to use a program. The request must be at least 50 bytes
    /// long because byte 49 is read. LicencasHK decides using a copy of the table, and the result
    /// char is sent back with opcode 98.
    /// </summary>
    private void TrataPedidoUtilizacaoSistema(byte[] mensagem, string ipRemetente, int handleRemetente, DateTime tmInicio)
    {
      try
      {
        // A short request is logged and gets no reply.
        if (mensagem.Length < 50)
        {
          string msg = "Tamanho da mensagem inválido para o método TrataPedidoUtilizacaoSistema";
          LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

          GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Info, msg, "TrataPedidoUtilizacaoSistema", "ServidorLicenciamento");
        }
        else
        {

          // Request layout: terminal in bytes 39 to 42, software in 43 to 46, code in 47 and 48,
          // control byte at 49.
          PedidoAcessoTerminal pedido = new PedidoAcessoTerminal();

          //Obtem o terminal
          int terminal = BitConverter.ToInt32(new byte[] { mensagem[39], mensagem[40], mensagem[41], mensagem[42] }, 0);
          pedido.Terminal = terminal;

          //Obtem o software
          pedido.Software = Encoding.Default.GetString(mensagem, 43, 4).Trim();

          //Obtem o código
          pedido.Codigo = Encoding.Default.GetString(mensagem, 47, 2).Trim();

          //Obtém o IP que o pedido foi feito
          pedido.IpCliente = ipRemetente;

          // Adiciona a lista de licenças
          if (this.FInfoLicencas != null)
            pedido.InfoLicencas = new List<talnevan.lmp.comuns.TOs.InfoLicenca>(this.FInfoLicencas);
          else
            pedido.InfoLicencas = new List<talnevan.lmp.comuns.TOs.InfoLicenca>();

          //Valida se o sotware pode ser utilizado através das informações enviadas pelo sistema.
          char liberadoOuNao = LicencasHK.Singleton().ValidaPedidoAcessoTerminal(pedido);

          //Gera o pacote de resposta
          byte[] pacoteOut = new byte[1024];

          // Reply layout: bytes 0 and 1 stay zero, bytes 2 and 3 echo the request, then the
          // result, '0' and the control byte.
          int posicao = 2;

          // The two request bytes at offset 2 are echoed into the same position.
          System.Buffer.BlockCopy(mensagem, 2, pacoteOut, posicao, 2);
          posicao += 2;

          // Result char returned by ValidaPedidoAcessoTerminal.
          pacoteOut[posicao++] = (byte)liberadoOuNao;    // Existencia de licença
          pacoteOut[posicao++] = 0x30;    //0 desconhecido

          // The control byte goes to offset 6.
          System.Buffer.BlockCopy(mensagem, 49, pacoteOut, posicao, 1);
          // Skipping 16 from offset 6 leaves zero padding in bytes 7 to 21, so the reply is 22
          // bytes long after the resize.
          posicao += 16;

          //Redimenciona o vetor
          Array.Resize<byte>(ref pacoteOut, posicao);

          // Software and code are passed only so that a failed send can be logged with them.
          RespondeMensagem(pacoteOut, "98", ipRemetente, handleRemetente, tmInicio, pedido.Software, pedido.Codigo);
        }
      }
      catch (Exception ex)
      {
        string msg = "Erro durante o tratamento do pedido de utilização do sistema. " + ex.Message;
        LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, msg, "TrataPedidoUtilizacaoSistema", "ServidorLicenciamento", ex);
      }
    }

    /// <summary>
    /// Answers opcode 97, a terminal giving its program licence back. The request layout and the
    /// 22-byte reply match opcode 96, but the seat is freed through LiberaAcessoTerminal and byte 5
    /// is '1'.
    /// </summary>
    private void TrataPedidoLiberacaoSistema(byte[] mensagem, string ipRemetente, int handleRemetente, DateTime tmInicio)
    {
      try
      {
        if (mensagem.Length < 50)
        {
          string msg = "Tamanho da mensagem inválido para o método TrataPedidoLiberacaoSistema";
          LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

          GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Info, msg, "TrataPedidoLiberacaoSistema", "ServidorLicenciamento");
        }
        else
        {

          PedidoAcessoTerminal pedido = new PedidoAcessoTerminal();

          //Obtem o terminal
          int terminal = BitConverter.ToInt32(new byte[] { mensagem[39], mensagem[40], mensagem[41], mensagem[42] }, 0);
          pedido.Terminal = terminal;

          //Obtem o software
          pedido.Software = Encoding.Default.GetString(mensagem, 43, 4).Trim();

          //Obtem o código
          pedido.Codigo = Encoding.Default.GetString(mensagem, 47, 2).Trim();

          //Obtém o IP que o pedido foi feito
          pedido.IpCliente = ipRemetente;

          // Adiciona a lista de licenças
          if (this.FInfoLicencas != null)
            pedido.InfoLicencas = new List<talnevan.lmp.comuns.TOs.InfoLicenca>(this.FInfoLicencas);
          else
            pedido.InfoLicencas = new List<talnevan.lmp.comuns.TOs.InfoLicenca>();


          //Valida se o sotware pode ser utilizado através das informações enviadas pelo sistema.
          char liberadoOuNao = LicencasHK.Singleton().LiberaAcessoTerminal(pedido);

          //Gera o pacote de resposta
          byte[] pacoteOut = new byte[1024];

          int posicao = 2;

          // The two request bytes at offset 2 are echoed to the same position.
          System.Buffer.BlockCopy(mensagem, 2, pacoteOut, posicao, 2);
          posicao += 2;

          pacoteOut[posicao++] = (byte)liberadoOuNao;    // Liberação bem sucedida
          // Byte 5 is '1' here, against '0' in the use reply.
          pacoteOut[posicao++] = 0x31;    //1 tipo de pedido, ignorado pelo sistema.

          System.Buffer.BlockCopy(mensagem, 49, pacoteOut, posicao, 1);
          // Skipping 16 from offset 6 gives a 22-byte reply after the resize.
          posicao += 16;

          //Redimenciona o vetor
          Array.Resize<byte>(ref pacoteOut, posicao);

          RespondeMensagem(pacoteOut, "98", ipRemetente, handleRemetente, tmInicio, pedido.Software, pedido.Codigo);
        }
      }
      catch (Exception ex)
      {
        string msg = "Erro durante o tratamento do pedido de liberação do sistema. " + ex.Message;
        LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, msg, "TrataPedidoLiberacaoSistema", "ServidorLicenciamento", ex);
      }
    }

    /// <summary>
    /// Answers opcode 89 with a fixed 23-byte reply: two zero bytes, the echoed request bytes 2 and
    /// 3, '1','1', the control byte from offset 49 and 16 zero bytes.
    /// </summary>
    private void TrataPedidoVersaoServidor(byte[] mensagem, string ipRemetente, int handleRemetente, DateTime tmInicio)
    {
      using (MemoryStream mSPacoteOut = new MemoryStream())
      {
        try
        {
          // Two leading zero bytes.
          mSPacoteOut.Write(new byte[2], 0, 2);
          mSPacoteOut.Write(mensagem, 2, 2);
          mSPacoteOut.WriteByte(0x31);//1
          mSPacoteOut.WriteByte(0x31);//1
          mSPacoteOut.Write(mensagem, 49, 1);
          mSPacoteOut.Write(new byte[16], 0, 16);

          // The reply uses the same opcode as the request.
          RespondeMensagem(mSPacoteOut.ToArray(), "89", ipRemetente, handleRemetente, tmInicio);
        }
        catch (Exception ex)
        {
          string msg = "Erro durante o tratamento do pedido de versão do servidor. " + ex.Message;
          LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

          GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, msg, "TrataPedidoVersaoServidor", "ServidorLicenciamento", ex);
        }
        finally
        {
          mSPacoteOut.Close();
        }
      }
    }

    /// <summary>
    /// Answers opcode 47 with a terminal's feature flags. It parses the request like opcode 96 but
    /// hands LicencasHK the live table rather than a copy. ObtemFuncionalidadesTerminal fills a
    /// 16-char array by ref and returns the result char. The reply is two zero bytes, the echoed
    /// bytes 2 and 3, the result, '0', the control byte and the encoded features.
    /// </summary>
    private void TrataPedidoFuncionalidadeSistema(byte[] mensagem, string ipRemetente, int handleRemetente, DateTime tmInicio)
    {
      using (MemoryStream mSPacoteOut = new MemoryStream())
      {
        try
        {
          PedidoAcessoTerminal pedido = new PedidoAcessoTerminal();

          //Obtem o terminal
          int terminal = BitConverter.ToInt32(new byte[] { mensagem[39], mensagem[40], mensagem[41], mensagem[42] }, 0);

          pedido.Terminal = terminal;

          //Obtém o software
          pedido.Software = Encoding.Default.GetString(mensagem, 43, 4).Trim();

          //Obtém o código
          pedido.Codigo = Encoding.Default.GetString(mensagem, 47, 2).Trim();

          //Obtém o IP que o pedido foi feito
          pedido.IpCliente = ipRemetente;

          // Adiciona a lista de licenças
          pedido.InfoLicencas = this.FInfoLicencas;

          //Funcionalidades a serem retornadas
          char[] funcionalidades = new char[16];

          //Valida se o sotware pode ser utilizado através das informações enviadas pelo sistema.
          char liberadoOuNao = LicencasHK.Singleton().ObtemFuncionalidadesTerminal(pedido, ref funcionalidades);

          // Two leading zero bytes, as in the version reply.
          mSPacoteOut.Write(new byte[2], 0, 2);
          mSPacoteOut.Write(mensagem, 2, 2);
          mSPacoteOut.WriteByte((byte)liberadoOuNao);
          mSPacoteOut.WriteByte(0x30);//0
          mSPacoteOut.Write(mensagem, 49, 1);
          // The number of bytes written is the array's char count, which matches its encoded size
          // under a single-byte code page.
          mSPacoteOut.Write(Encoding.Default.GetBytes(funcionalidades), 0, funcionalidades.Length);

          // The reply uses the same opcode as the request.
          RespondeMensagem(mSPacoteOut.ToArray(), "47", ipRemetente, handleRemetente, tmInicio, pedido.Software, pedido.Codigo);
        }
        catch (Exception ex)
        {
          string msg = "Erro durante o tratamento do pedido de versão do servidor. " + ex.Message;
          LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

          GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, msg, "TrataPedidoFuncionalidadeSistema", "ServidorLicenciamento", ex);
        }
        finally
        {
          mSPacoteOut.Close();
        }
      }
    }

    /// <summary>
    /// Handles opcode 94, a scale reporting it is no longer in use. It reads the scale address from
    /// bytes 8 to 22 and removes it from the first licence whose software is "ELWB" with code "00".
    /// No reply is sent.
    /// </summary>
    private void TrataInformacaoBalancaLiberada(byte[] mensagem, string ipRemetente)
    {
      try
      {
        //Obtem o ip que faz a solicitação
        string enderecoRemetente = Encoding.Default.GetString(mensagem, 8, 15).Replace('\0', ' ').Trim();

        // Copy taken because the verifier thread can change the table.
        IList<InfoLicenca> tmpInfoLicencas = new List<InfoLicenca>(this.FInfoLicencas);

        //Varre todas as informações sobre as licenças.
        foreach (InfoLicenca info in tmpInfoLicencas)
        {
          //Código da licença
          string codigo = new string(info.LicencaAlnolor.Codigo);

          // Software
          string software = new string(info.LicencaAlnolor.Software);

          //Verifica se é uma licença relacionada a Webtoledo e o código da licença solicitada.
          if (software == "ELWB" && codigo == "00")
          {
            // RemoveBalanca gets both the address read from the message and the sender's address.
            LicencasHK.Singleton().RemoveBalanca(info, enderecoRemetente, ipRemetente);

            // Only the first matching licence is changed.
            break;
          }
        }
      }
      catch (Exception ex)
      {
        string msg = "Erro durante o tratamento da informação de balança liberada. " + ex.Message;
        LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, msg, "TrataInformacaoBalancaLiberada", "ServidorLicenciamento", ex);
      }
    }

    /// <summary>
    /// Sends one reply on the sender's connection. The connection's PTOL takes the opcode and turns
    /// the payload into the output bytes, which the TCP server sends. When the send result is not
    /// OK, T1 (time spent sending) and T2 (time since the request was handled) are logged, with NUL
    /// bytes in software and code shown as spaces.
    /// </summary>
    private void RespondeMensagem(byte[] pacoteRetorno, string opCode, string ipRemetente, int handleRemetente, DateTime tmInicio, string software = "", string codigo = "")
    {
      try
      {
        RetornoTCPServer retorno = RetornoTCPServer.OK;

        Stopwatch cron = new Stopwatch();
        cron.Start();

        byte[] Saida;

        // ipRemetente is the same address part used when the PTOL was created, so the lookup finds
        // the connection's existing PTOL.
        PTOL protocolo = InstanciaProtocolo(ipRemetente, handleRemetente);

        // The opcode is set on the shared PTOL just before the message is built.
        protocolo.OpCode = opCode;

        // GeraMensagem returns the number of bytes of Saida to send.
        int i = protocolo.GeraMensagem(pacoteRetorno, out Saida);

        // In hostname mode the address is a host name, not an IP, so the client is addressed by
        // handle alone.
        if (INIReader.GetInstancia().PermitirHostname())
          retorno = this.server.EnviaCliente(Saida, i, handleRemetente);
        else
          retorno = this.server.EnviaCliente(Saida, i, ipRemetente, handleRemetente);

        cron.Stop();

        // Only failed sends are logged.
        if (retorno != RetornoTCPServer.OK)
        {
          // Worked example: a request handled at 10:00:00.0 and a failure reported at 10:00:02.5
          // gives T2 = 2.5 seconds.
          double t2 = DateTime.Now.Subtract(tmInicio).TotalSeconds;
          string s = string.Format("Não foi possível enviar resposta para o cliente: {0}; Erro: {1}; T1: {2}; T2: {3}; Opcode {4}; Software: {5}; Código : {6}", ipRemetente, retorno, cron.Elapsed.TotalSeconds, t2, opCode, software.Replace('\0', ' '), codigo.Replace('\0', ' '));
          LogHK.Objeto.GravaLog(s, EventLogEntryType.Warning);
          GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Debug, s, "RespondeMensagem", "ServidorLicenciamento");
        }
      }
      catch (Exception ex)
      {
        string s = "Erro ao enviar resposta para o cliente: " + ipRemetente;
        LogHK.Objeto.GravaLog(s, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Debug, s, "RespondeMensagem", "ServidorLicenciamento", ex);
      }
    }

    /// <summary>
    /// Sends a list as separate replies, one per entry. Each is the entry padded with '0' to 48
    /// chars, then '1', then '6' when more entries follow or '1' on the last, then the control
    /// byte. An empty list sends one reply of 48 spaces, '1', '1' and the control byte.
    /// </summary>
    private void RespondeListaMensagens(IList<string> mensagens, byte controle, string opCode, string ipRemetente, int handleRemetente, DateTime tmInicio)
    {
      byte[] mensagem = null;
      try
      {
        // The more-follows flag lets the client tell the last reply from the rest.
        if (mensagens.Count > 0)
        {
          for (int i = 0; i < mensagens.Count; i++)
          {
            // PadRight only lengthens, so an entry longer than 48 chars is sent whole.
            mensagem = System.Text.Encoding.Default.GetBytes(mensagens[i].PadRight(48, '0'));
            System.Array.Resize<byte>(ref mensagem, mensagem.Length + 1);
            mensagem[mensagem.Length - 1] = 0x31; //1

            System.Array.Resize<byte>(ref mensagem, mensagem.Length + 1);
            // Worked example: three entries carry the flags '6', '6', '1'.
            if (i == mensagens.Count - 1)
              mensagem[mensagem.Length - 1] = 0x31; //1
            else
              mensagem[mensagem.Length - 1] = 0x36; //6

            System.Array.Resize<byte>(ref mensagem, mensagem.Length + 1);
            mensagem[mensagem.Length - 1] = controle;

            RespondeMensagem(mensagem, opCode, ipRemetente, handleRemetente, tmInicio);
          }
        }
        else
        {
          // The empty reply is padded with spaces, while list entries are padded with '0'.
          mensagem = System.Text.Encoding.Default.GetBytes(String.Empty.PadRight(48, ' '));
          System.Array.Resize<byte>(ref mensagem, mensagem.Length + 1);
          mensagem[mensagem.Length - 1] = 0x31; //1

          System.Array.Resize<byte>(ref mensagem, mensagem.Length + 1);
          mensagem[mensagem.Length - 1] = 0x31; //1

          System.Array.Resize<byte>(ref mensagem, mensagem.Length + 1);
          mensagem[mensagem.Length - 1] = controle;

          RespondeMensagem(mensagem, opCode, ipRemetente, handleRemetente, tmInicio);
        }
      }
      catch (Exception ex)
      {
        string msg = "Erro ao enviar lista resposta para o cliente. " + ex.Message;
        LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Debug, msg, "RespondeListaMensagens", "ServidorLicenciamento", ex);
      }
    }

    /// <summary>
    /// Retorna o protocolo responsável por comunicar-se com o cliente.
    /// </summary>
    private PTOL InstanciaProtocolo(string endereco, int handle)
    {
      // Gets or creates the PTOL for a connection key. A new PTOL uses 2-byte opcodes, encryption
      // and binary data, is given the protocol key and reports complete messages to
      // protocolo_OnMensagemPTOLValida. When both TryAdd calls fail, the failure is logged as a
      // Denuncia entry.
      PTOL protocolo = null;

      try
      {
        string chave = $"{endereco}_{handle}";

        // An existing PTOL is reused, so data split across several TCP reads lands in the same
        // object.
        if (this.protocolos.ContainsKey(chave))
        {
          protocolo = this.protocolos[chave];
        }
        else
        {
          // A new PTOL is created for the first message on a connection.
          protocolo = new PTOL();

          protocolo.OnMensagemPTOLValida -= new DadosProntosPTOLEventHandler(protocolo_OnMensagemPTOLValida);
          protocolo.OnMensagemPTOLValida += new DadosProntosPTOLEventHandler(protocolo_OnMensagemPTOLValida);

          // Opcodes such as "60" or "96" take two bytes, matching the switch in
          // protocolo_OnMensagemPTOLValida.
          protocolo.NumBytesOpCode = 2;
          // Com Criptografia
          protocolo.ComCriptografia = true;
          // Informa que o protocolo possui dados binários
          protocolo.PossuiDadosBinarios = true;

          protocolo.Remetente = endereco;
          protocolo.HandleRemetente = handle;

          // Key used by the protocol's encryption.
          protocolo.Chave = "<CHAVE_PROTOCOLO>";

          // A second TryAdd is made after the first fails.
          if (!this.protocolos.TryAdd(chave, protocolo))
            if (!this.protocolos.TryAdd(chave, protocolo))
            {
              string msg = $"Erro ao adicionar o protocolo. ";
              LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

              GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Denuncia, msg, "InstanciaProtocolo", "ServidorLicenciamento");
            }
        }
      }
      catch (Exception ex)
      {
        string msg = "Erro ao verificar o protocolo. " + ex.Message;
        LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, msg, "InstanciaProtocolo", "ServidorLicenciamento", ex);
      }

      return protocolo;
    }

    /// <summary>
    /// Entry point for raw TCP data. It maps the sender to its connection key and feeds the bytes
    /// to that connection's PTOL. The PTOL's valid-message event, wired in InstanciaProtocolo, then
    /// calls protocolo_OnMensagemPTOLValida.
    /// </summary>
    private void server_OnChegadaDadosTCP(object sender, DadosProtocoloEventArgs e)
    {
      try
      {
        string enderecoRemetente = e.EnderecoRemetente;
        int HandleRemetente = e.HandleRemetente;

        // Must match the key rule in server_OnDesconexaoClient, so that the PTOL created here is
        // the one disposed there.
        if (INIReader.GetInstancia().PermitirHostname())
          enderecoRemetente = ObterHostname(e.EnderecoRemetente);

        // Gets the PTOL for this connection, creating it on the first message.
        var protocolo = InstanciaProtocolo(enderecoRemetente, HandleRemetente);

        //Trata as informações de cada mensagem individualmente.
        protocolo.TrataDados(e.Dado);
      }
      catch (Exception ex)
      {
        string msg = "Erro ao receber dados do servidor. " + ex.Message;
        LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Debug, msg, "server_OnChegadaDadosTCP", "ServidorLicenciamento", ex);
      }
    }

    /// <summary>
    /// Reverse DNS lookup of an IP text, cut down to the short host name. A value that is not an IP
    /// makes IPAddress.Parse throw; callers catch and log it.
    /// </summary>
    private string ObterHostname(string enderecoRemetente)
    {
      // Parse throws on text that is not an IP address.
      var ipAddress = IPAddress.Parse(enderecoRemetente);

      // Reverse DNS query for the IP address.
      var hostEntry = Dns.GetHostEntry(ipAddress);

      string hostName = LimpaHostname(hostEntry.HostName);

      return hostName;
    }

    /// <summary>
    /// Keeps the text before the first dot: "PC01.corp.local" becomes "PC01", and a name without a
    /// dot is returned unchanged.
    /// </summary>
    private string LimpaHostname(string hostName)
    {
      // O HostName é retornado como COMPUTADOR.DOMINIO
      // Criamos uma variável apenas com o COMPUTADOR
      string hostNameForInternalUse = hostName;

      // Only the part before the first dot is kept.
      if (hostName.Contains("."))
        hostNameForInternalUse = hostName.Substring(0, hostName.IndexOf('.'));

      return hostNameForInternalUse;
    }

    /// <summary>
    /// Dispatches each decoded message by its two-character opcode to its handler. Replies use the
    /// same opcode, except that 90 is answered with 91 and both 96 and 97 are answered with 98;
    /// opcode 94 gets no reply. Unknown opcodes are logged as Denuncia entries.
    /// </summary>
    private void protocolo_OnMensagemPTOLValida(object sender, DadosProntosPTOLEventArgs e)
    {
      try
      {
        // Start time used by RespondeMensagem to log how long a failed reply took.
        DateTime tmInicio = DateTime.Now;

        switch (e.Opcode)
        {
          case "60":
            // For opcodes 60 and 84 the control byte at offset 49 is read here, and only that byte
            // is passed on.
            byte controle = e.DadoPronto[49];
            TrataLicencasDisponiveis(controle, e.EnderecoRemetente, e.HandleRemetente, tmInicio);
            break;
          case "84":
            byte controleV2 = e.DadoPronto[49];
            TrataLicencasDisponiveisV2(controleV2, e.EnderecoRemetente, e.HandleRemetente, tmInicio);
            break;
          case "61":
            TrataConexoesBalancas(e.DadoPronto, e.EnderecoRemetente, e.HandleRemetente, tmInicio);
            break;
          case "62":
            TrataConexoesSistemas(e.DadoPronto, e.EnderecoRemetente, e.HandleRemetente, tmInicio);
            break;
          case "90":
            TrataPedidoUtilizacaoBalancas(e.DadoPronto, e.EnderecoRemetente, e.HandleRemetente, tmInicio);
            break;
          // The scale release needs no handle because no reply is sent.
          case "94":
            TrataInformacaoBalancaLiberada(e.DadoPronto, e.EnderecoRemetente);
            break;
          case "96":
            TrataPedidoUtilizacaoSistema(e.DadoPronto, e.EnderecoRemetente, e.HandleRemetente, tmInicio);
            break;
          case "97":
            TrataPedidoLiberacaoSistema(e.DadoPronto, e.EnderecoRemetente, e.HandleRemetente, tmInicio);
            break;
          case "89":
            TrataPedidoVersaoServidor(e.DadoPronto, e.EnderecoRemetente, e.HandleRemetente, tmInicio);
            break;
          case "47":
            TrataPedidoFuncionalidadeSistema(e.DadoPronto, e.EnderecoRemetente, e.HandleRemetente, tmInicio);
            break;
          case "88":
            TrataPedidoEstadoConectividade(e.DadoPronto, e.EnderecoRemetente, e.HandleRemetente, tmInicio);
            break;
          case "83":
            TrataSolicitacaoResetLicenca(e.DadoPronto, e.EnderecoRemetente, e.HandleRemetente, tmInicio);
            break;
          // Unknown opcodes get no reply.
          default:
            string msg = "Erro ao tratar mensagem hardkey sem opcode valido. Opcode " + e.Opcode;
            LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

            GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Denuncia, msg, "protocolo_OnMensagemPTOLValida", "ServidorLicenciamento");
            break;
        }
      }
      catch (Exception ex)
      {
        string msg = "Erro ao tratar pedido do servidor. " + ex.Message;
        LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Debug, msg, "protocolo_OnMensagemPTOLValida", "ServidorLicenciamento", ex);
      }
    }

    /// <summary>
    /// Answers opcode 83. It resets the proxy settings, requests a forced licence refresh on the
    /// verifier's next pass and replies with three bytes: '1', '1' and the control byte.
    /// </summary>
    private void TrataSolicitacaoResetLicenca(byte[] mensagem, string ipRemetente, int handleRemetente, DateTime tmInicio)
    {
      using (MemoryStream mSPacoteOut = new MemoryStream())
      {
        try
        {
          // Proxy settings are reset before the forced refresh runs.
          HelperLMP.ResetProxySettings();

          // VerificaLicencas sees this within about a second and refreshes at once.
          this.AtivaResetSolicitacaoSenha = true;

          // The reply is sent before the refresh takes place.
          mSPacoteOut.WriteByte(0x31);//1
          mSPacoteOut.WriteByte(0x31);//1
          mSPacoteOut.Write(mensagem, 49, 1);

          // The reply uses the same opcode as the request.
          RespondeMensagem(mSPacoteOut.ToArray(), "83", ipRemetente, handleRemetente, tmInicio);
        }
        catch (Exception ex)
        {
          string msg = "Erro durante o tratamento do pedido de versão do servidor. " + ex.Message;
          LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

          GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, msg, "TrataSolicitacaoResetLicenca", "ServidorLicenciamento", ex);
        }
        finally
        {
          mSPacoteOut.Close();
        }
      }
    }

    /// <summary>
    /// Answers opcode 88 with '1', '1', the control byte and a fixed 256-byte connectivity report.
    /// </summary>
    private void TrataPedidoEstadoConectividade(byte[] mensagem, string ipRemetente, int handleRemetente, DateTime tmInicio)
    {
      using (MemoryStream mSPacoteOut = new MemoryStream())
      {
        try
        {
          // The report is built first, so an error there means no reply is sent.
          var relatorio = ObtemEstadoConectividade();

          mSPacoteOut.WriteByte(0x31);//1
          mSPacoteOut.WriteByte(0x31);//1
          mSPacoteOut.Write(mensagem, 49, 1);
          // The report is always 256 bytes after ObtemEstadoConectividade resizes it.
          mSPacoteOut.Write(relatorio, 0, relatorio.Length);

          RespondeMensagem(mSPacoteOut.ToArray(), "88", ipRemetente, handleRemetente, tmInicio);
        }
        catch (Exception ex)
        {
          string msg = "Erro durante o tratamento do pedido de versão do servidor. " + ex.Message;
          LogHK.Objeto.GravaLog(msg, EventLogEntryType.Error);

          GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, msg, "TrataPedidoEstadoConectividade", "ServidorLicenciamento", ex);
        }
        finally
        {
          mSPacoteOut.Close();
        }
      }
    }

    /// <summary>
    /// Builds the connectivity report from a fresh config read. In cloud mode it adds one
    /// "state|validity date - time. Ambiente env - Id;" entry for each licence that has a saved
    /// container; otherwise the text is "?;Sem informação" followed by a line break. The bytes are
    /// cut or zero-padded to 256.
    /// </summary>
    private byte[] ObtemEstadoConectividade()
    {
      var sb = new StringBuilder();

      ConfiguracaoLMP config = new ConfiguracaoLMP();
      config.Le();

      // With cloud mode on but an empty licence list, the "no information" text is used.
      if (config.LicencaCloud && config.DadosLicencaLMP.Count > 0)
      {
        foreach (var dado in config.DadosLicencaLMP)
        {
          if (!string.IsNullOrEmpty(dado.LicencasAtuais))
          {
            // Licences with no state recorded yet report EncontrandoCloud.
            EnumEstadoConexaoCloud estado = EnumEstadoConexaoCloud.EncontrandoCloud;

            if (estadoConexoes.ContainsKey(dado.Id))
              estado = estadoConexoes[dado.Id];

            var licencasConfig = dado.LicencasAtuais.UnzipObjFromBase64<ContainerLicencasLMP>();

            // The state is written as its integer value, and validity is shown in local time.
            sb.Append(string.Format("{0}|{1} - {2}. Ambiente {3} - {4}", (int)estado, licencasConfig.Vigencia.ToLocalTime().ToLongDateString(), licencasConfig.Vigencia.ToLocalTime().ToLongTimeString(), config.AmbienteIoT, dado.Id));
            sb.Append(";");
          }
        }
      }
      else
        sb.AppendLine("?;Sem informação");

      // In cloud mode where no licence has a saved container, the text stays empty and the report
      // becomes 256 zero bytes.
      var bytes = sb.ToString().ConvertStringToByteList();

      // Worked example: a 300-byte text is cut to 256 bytes, and a 40-byte text is padded with 216
      // zeros.
      Array.Resize<byte>(ref bytes, 256);

      return bytes;
    }

    /// <summary>
    /// Reset worker. About once a second it drains the reset queue, runs FazReset for each licence
    /// and then reports the Ids of successful resets to the API. A failed reset is logged but not
    /// queued again. An exception stops the current drain and its report, and items still queued
    /// are handled on the next second.
    /// </summary>
    private void ExecucaoResetAmbiente()
    {
      try
      {
        while (threadsAtivas)
        {
          try
          {
            // The API report is sent only after a drain that found the queue non-empty.
            if (!filaExecucaoResetAmbiente.IsEmpty)
            {
              List<int> assinaturasComResetFeitoSucesso = new List<int>();
              // Drains everything queued, including items added during the drain.
              while (!filaExecucaoResetAmbiente.IsEmpty)
              {
                talnevan.lmp.comuns.TOs.DadoLicencaLMP licenca;
                if (filaExecucaoResetAmbiente.TryDequeue(out licenca))
                {
                  // Only resets that returned true are reported.
                  if (FazReset(licenca))
                  {
                    int assinatura = ExtrairAssinatura(licenca);

                    assinaturasComResetFeitoSucesso.Add(assinatura);
                    string msg = $"Foi realizado o reset de ambiente na assinatura: {assinatura}";
                    LogHK.Objeto.GravaLog(msg, EventLogEntryType.Information);

                    LoggerLMP.Instancia.GeraLogLocal(CategoriaLogAplicacao.Info, msg, "ExecucaoResetAmbiente", "ServidorLicenciamento", assinatura);
                  }
                }
                else
                {
                  // A failed dequeue ends this drain; the remaining items wait for the next pass.
                  GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Info, "Erro ao tentar tirar elemento da fila de reset de ambiente. Outra tentativa será realizada.", "ExecucaoResetAmbiente", "ServidorLicenciamento");
                  break;
                }
              }

              // The report is sent even when no reset in this drain succeeded, in which case the
              // list is empty.
              var proxy = HelperLMP.MontaProxySettingsLMP();
              LMPApiCall.ExecutaApiEncerraResetAmbienteLMP(assinaturasComResetFeitoSucesso, proxy);
            }
          }
          catch (Exception ex)
          {
            LogHK.Objeto.GravaLog(ex.Message, EventLogEntryType.Error);
            GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, "Erro ao tentar executar o reset de ambiente", "ExecucaoResetAmbiente", "ServidorLicenciamento", ex);
          }

          // One-second pause between passes.
          Thread.Sleep(1000);
        }
      }
      catch (Exception ex)
      {
        LogHK.Objeto.GravaLog(ex.Message, EventLogEntryType.Error);
        GeraLogLocalPorAssinatura(CategoriaLogAplicacao.Erro, "Erro ao tentar executar o reset de ambiente", "ExecucaoResetAmbiente", "ServidorLicenciamento", ex);
      }
    }

    /// <summary>
    /// Deletes every tbDispositivo row with DIP_ID_PRINCIPAL = 0 from the licence's database. It
    /// returns false only for a SqlException; any other exception reaches the caller.
    /// </summary>
    private bool FazReset(talnevan.lmp.comuns.TOs.DadoLicencaLMP dadoLicenca)
    {
      try
      {
        var stringconexao = dadoLicenca.StringConexao;
        using (var connection = new SqlConnection(stringconexao))
        {
          try
          {
            connection.Open();

            // Fixed SQL statement with no parameters.
            var cmd =
              "DELETE FROM [dbo].[tbDispositivo] where [DIP_ID_PRINCIPAL] = 0";

            using (var command = new SqlCommand(cmd, connection))
            {
              // Allows the delete up to 1800 seconds, or 30 minutes.
              command.CommandTimeout = 1800;
              // Starts the command asynchronously and polls every 10 ms until it completes;
              // EndExecuteNonQuery then rethrows any SQL error.
              var result = command.BeginExecuteNonQuery();
              while (!result.IsCompleted) Thread.Sleep(10);
              command.EndExecuteNonQuery(result);
            }
          }
          finally
          {
            connection.Close();
          }
        }
      }
      catch (SqlException ex)
      {
        // A SQL failure is logged with the licence's number and reported as false.
        LogHK.Objeto.GravaLog(ex.Message, EventLogEntryType.Error);
        LoggerLMP.Instancia.GeraLogLocal(CategoriaLogAplicacao.Erro, "Erro ao tentar executar comando sql para o reset de ambiente", "FazReset", "ServidorLicenciamento", ExtrairAssinatura(dadoLicenca), 0, ex);

        return false;
      }

      return true;
    }

    /// <summary>
    /// Takes the eight characters at positions 4 to 11 of the licence Id as an integer. Worked
    /// example: "ABCD00001234XYZ" gives "00001234", which is 1234. A shorter Id or non-digits
    /// throw.
    /// </summary>
    private int ExtrairAssinatura(talnevan.lmp.comuns.TOs.DadoLicencaLMP dadoLicenca)
    {
      return Convert.ToInt32(dadoLicenca.Id.Substring(4, 8));
    }

    /// <summary>
    /// Same extraction, taken from the entry's cloud Id.
    /// </summary>
    private int ExtrairAssinaturaInfoLicenca(talnevan.lmp.comuns.TOs.InfoLicenca infoLicenca)
    {
      return Convert.ToInt32(infoLicenca.LicencaAlnolor.IdLicencaCloud.Substring(4, 8));
    }

    /// <summary>
    /// Writes one log entry per licence loaded in the cloud connector, each tagged with that
    /// licence's number. With no licences loaded, a single entry is written tagged 0.
    /// </summary>
    private void GeraLogLocalPorAssinatura(CategoriaLogAplicacao categoria, string msg, string metodo, string classe, Exception exception = null)
    {
      if (ConectorCloudPrix.Objeto != null && ConectorCloudPrix.Objeto.DadosLicencaLMP != null && ConectorCloudPrix.Objeto.DadosLicencaLMP.Count > 0)
      {
        foreach (var dado in ConectorCloudPrix.Objeto.DadosLicencaLMP)
        {
          LoggerLMP.Instancia.GeraLogLocal(categoria, msg, metodo, classe, ExtrairAssinatura(dado), 0, exception);
        }
      }
      else
      {
        // Without loaded licences the entry is tagged 0.
        LoggerLMP.Instancia.GeraLogLocal(categoria, msg, metodo, classe, 0, 0, exception);
      }
    }

    /// <summary>
    /// Same fan-out as GeraLogLocalPorAssinatura, writing to the backup event log.
    /// </summary>
    private void GeraEventoPorAssinatura(string msg, string metodo, string classe, CategoriaLogAplicacao categoria)
    {
      if (ConectorCloudPrix.Objeto != null && ConectorCloudPrix.Objeto.DadosLicencaLMP != null && ConectorCloudPrix.Objeto.DadosLicencaLMP.Count > 0)
      {
        foreach (var dado in ConectorCloudPrix.Objeto.DadosLicencaLMP)
        {
          LoggerEventoBackup.GeraEvento(msg, metodo, classe, ExtrairAssinatura(dado), categoria);
        }
      }
      else
      {
        LoggerEventoBackup.GeraEvento(msg, metodo, classe, 0, categoria);
      }
    }

    #region BACKUP
    /// <summary>
    /// Backup execution worker. After the start-up wait it checks about once a minute for backups
    /// due today and runs the queued ones on this same thread. Errors are logged and the loop keeps
    /// going until threadsAtivas is cleared.
    /// </summary>
    private void GerenciamentoBackup()
    {
      try
      {
        // Waits up to 60 seconds before the first check.
        WaitStart();

        Stopwatch sw = new Stopwatch();
        sw.Restart();

        while (threadsAtivas)
        {
          try
          {
            // The stopwatch makes the check run once per 60 seconds while the loop itself wakes
            // every second.
            if (sw.ElapsedMilliseconds > 60000)
            {
              VerificaExistBackup();
              TrataFilaBackup();
              sw.Restart();
            }
          }
          catch (Exception ex)
          {
            GeraEventoPorAssinatura(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, this.GetType().Name, CategoriaLogAplicacao.Erro);
          }

          // One-second pause between passes.
          Thread.Sleep(1000);
        }

        sw.Stop();
      }
      catch (Exception ex)
      {
        GeraEventoPorAssinatura(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, this.GetType().Name, CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// Runs queued backups one after another. A backup whose Id already has an entry dated today is
    /// skipped. A successful run records its time under the file's Id and queues the file for
    /// upload; when the run returns null nothing is recorded, so VerificaExistBackup can queue the
    /// licence again on a later pass.
    /// </summary>
    private void TrataFilaBackup()
    {
      try
      {
        // Stops between items when the service is stopping.
        while (filaLicencaParaExecucaoBackup.Count > 0 && threadsAtivas)
        {
          if (filaLicencaParaExecucaoBackup.TryDequeue(out talnevan.lmp.comuns.TOs.DadoLicencaLMP dadoLicenca))
          {
            // The backup settings come from the licence's saved container.
            var licConfig = dadoLicenca.LicencasAtuais.UnzipObjFromBase64<ContainerLicencasLMP>();

            var backupConfig = licConfig.ConfigBackups;

            //Dupla checagem está implementada pensando em execução de update
            //lock é inserido para evitar condição de corrida
            lock (monitoramentoBackup)
            {
              // An entry dated today means this backup already ran and is skipped.
              if (monitoramentoBackup.ContainsKey(backupConfig.Id) && monitoramentoBackup[backupConfig.Id].DataHoraExecucaoBackup.Date == DateTime.Now.Date)
              {
                LoggerEventoBackup.GeraEvento($"Backup com ID {backupConfig.Id} já foi executado hoje. Ignorando duplicidade.", MethodBase.GetCurrentMethod().Name, this.GetType().Name, 0, CategoriaLogAplicacao.Info);
                continue;
              }
            }

            // Runs the backup synchronously; a null result means there is no file to upload.
            var arquivoParaEnvioCloud = MetodosBackup.ExecutaBackup(dadoLicenca);
            // Only a non-null result is recorded and queued for upload.
            if (arquivoParaEnvioCloud != null)
            {
              ControleBackup ctrBkp = new ControleBackup();
              ctrBkp.DataHoraExecucaoBackup = DateTime.Now;

              lock (monitoramentoBackup)
              {
                // A new Id is added with the current time.
                if (monitoramentoBackup.TryAdd(arquivoParaEnvioCloud.Id, ctrBkp))
                {
                  LoggerEventoBackup.GeraEvento($"O Arquivo {arquivoParaEnvioCloud.ArquivoFinalBackup} com id {arquivoParaEnvioCloud.Id}, foi adicionado ao monitoramento", MethodBase.GetCurrentMethod().Name, this.GetType().Name, arquivoParaEnvioCloud.IdAssinatura, CategoriaLogAplicacao.Info);
                }
                else
                {
                  // An existing Id gets today's time, which also blocks a repeat today.
                  monitoramentoBackup[arquivoParaEnvioCloud.Id].DataHoraExecucaoBackup = DateTime.Now;
                  LoggerEventoBackup.GeraEvento($"O Arquivo {arquivoParaEnvioCloud.ArquivoFinalBackup} com id {arquivoParaEnvioCloud.Id}, já estava no monitoramento. Data atualizada.", MethodBase.GetCurrentMethod().Name, this.GetType().Name, arquivoParaEnvioCloud.IdAssinatura, CategoriaLogAplicacao.Info);
                }
              }

              // The upload thread picks the file up within about 10 seconds.
              filaEnvioBackup.Enqueue(arquivoParaEnvioCloud);
              LoggerEventoBackup.GeraEvento("Arquivo " + arquivoParaEnvioCloud.ArquivoFinalBackup + " foi adicionado a fila de envio", MethodBase.GetCurrentMethod().Name, this.GetType().Name, arquivoParaEnvioCloud.IdAssinatura, CategoriaLogAplicacao.Info);
            }
          }
        }
      }
      catch (Exception ex)
      {
        GeraEventoPorAssinatura(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, this.GetType().Name, CategoriaLogAplicacao.Erro);
      }
    }


    /// <summary>
    /// Sleeps in 200 ms steps until 60 seconds have passed or threadsAtivas is cleared, so each
    /// worker starts only after that delay.
    /// </summary>
    private void WaitStart()
    {
      int maxWaitTimeInSeconds = 60;
      var wtStartup = new Stopwatch();
      wtStartup.Start();
      do
      {
        // Short steps let a stop request end the wait within about 200 ms.
        Thread.Sleep(200);
      } while (wtStartup.Elapsed.TotalSeconds <= maxWaitTimeInSeconds && threadsAtivas);
    }

    /// <summary>
    /// Queues backups that are due. For each licence with backup settings it checks the stored
    /// last-backup date; if that is not today and the current time is past HoraExecucao, the
    /// licence is queued unless its backup already has an entry dated today. Because
    /// TrataFilaBackup runs right after this on the same thread, the queue is empty again before
    /// the next check.
    /// </summary>
    private void VerificaExistBackup()
    {
      try
      {
        // The config is read fresh on each check, so backup settings changes take effect on the
        // next minute.
        ConfiguracaoLMP setup = new ConfiguracaoLMP();
        setup.Le();
        foreach (var dado in setup.DadosLicencaLMP)
        {
          var licConfig = dado.LicencasAtuais.UnzipObjFromBase64<ContainerLicencasLMP>();

          var backupConfig = licConfig.ConfigBackups;
          // Licences without backup settings are skipped.
          if (backupConfig != null)
          {
            // Last completed backup, as stored by SalvaUltimoBackupRealizado after an upload.
            var infoBackupRealizado = MetodosBackup.VerificaUltimoBackupRealizado(backupConfig.Id);

            bool jaFoiExecutado = false; //Verifica primeiro se a data salva no cache é a de hoje
            // A stored date of today means today's backup is already done.
            if (infoBackupRealizado.DataHoraUltimoBackup.Date == DateTime.Now.Date)
              jaFoiExecutado = true;

            if (!jaFoiExecutado)
            {
              // Worked example: HoraExecucao 02:00 and now 01:30 queues nothing; at 02:01 the
              // licence is queued.
              backupDiarioExecutado = false;
              //Verifica se acabou de iniciar ou se já passou do horário de exucação
              if (DateTime.Now.TimeOfDay > backupConfig.HoraExecucao)
              {
                //Dupla checagem está implementada pensando em execução de update
                //lock é inserido para evitar condição de corrida
                lock (monitoramentoBackup)
                {
                  // A backup that ran today but has not finished uploading is not queued again.
                  if (monitoramentoBackup.ContainsKey(backupConfig.Id) && monitoramentoBackup[backupConfig.Id].DataHoraExecucaoBackup.Date == DateTime.Now.Date)
                  {
                    continue;
                  }
                }

                LoggerEventoBackup.GeraEvento($"Configuração do backup {backupConfig.Id} ainda não executado! Iniciando...", MethodBase.GetCurrentMethod().Name, this.GetType().Name, backupConfig.IdAssinatura, CategoriaLogAplicacao.Info);
                // TrataFilaBackup runs this backup right after this check.
                filaLicencaParaExecucaoBackup.Enqueue(dado);
              }
            }
            else
            {
              // Recorded once when a backup dated today is found.
              if (!backupDiarioExecutado)
              {
                //Se chegar até aqui, é porque o serviço acabou de iniciar e um backup já foi executado no passado.
                //Marca que o backup do dia já foi executado!
                backupDiarioExecutado = true;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        GeraEventoPorAssinatura(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, this.GetType().Name, CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// Upload worker. About every 10 seconds it drains the upload queue. Files still tracked in
    /// monitoramentoBackup are uploaded at most once a minute. A success moves the file to the
    /// confirmation queue, stops tracking it and stores it as the last backup. A failure is retried
    /// for up to 12 hours from the file's creation and then dropped. Any exception clears the whole
    /// tracking map.
    /// </summary>
    private void GerenciamentoFilaEnvioBKP()
    {
      try
      {
        WaitStart();

        Stopwatch sw = new Stopwatch();
        sw.Restart();

        while (threadsAtivas)
        {
          try
          {
            // The stopwatch runs the drain about every 10 seconds while the loop wakes every
            // second.
            if (sw.ElapsedMilliseconds > 10000)
            {
              // Keeps draining while items remain, including items put back.
              while (filaEnvioBackup.Count > 0 && threadsAtivas)
              {
                ConfiguracaoLMP setup = new ConfiguracaoLMP();
                setup.Le();

                // Retry timing is kept on each item, in ControleUltimaTentativaEnvio.
                if (filaEnvioBackup.TryDequeue(out ContainerEnvioBackup arquivoFilaEnvio))
                {
                  //Faz nova tentativa de envio caso falhe a cada 1 minuto
                  if (monitoramentoBackup.ContainsKey(arquivoFilaEnvio.Id) && (!arquivoFilaEnvio.ControleUltimaTentativaEnvio.IsRunning || arquivoFilaEnvio.ControleUltimaTentativaEnvio.Elapsed.TotalMinutes > 1))
                  {
                    // Restarting the stopwatch marks this attempt, so the next try waits over a
                    // minute.
                    arquivoFilaEnvio.ControleUltimaTentativaEnvio.Restart();
                    // The flag is passed by reference to the upload call.
                    var resultadoEnvioCloud = MetodosBackup.EnviaArquivoBackupParaCloud(arquivoFilaEnvio, ref threadsAtivas);
                    arquivoFilaEnvio.EnviadoComSucesso = resultadoEnvioCloud.Sucesso;

                    // Only a confirmed upload moves on to confirmation.
                    if (arquivoFilaEnvio.EnviadoComSucesso)
                    {
                      // The return value is the cloud task Id, later used to check that the backup
                      // was saved.
                      arquivoFilaEnvio.IdSolicitacaoTarefa = Convert.ToInt64(resultadoEnvioCloud.Retorno);
                      filaPedidosBackupRealizados.Enqueue(arquivoFilaEnvio);

                      // Removing the entry means a later copy of this file in the queue is not
                      // uploaded again.
                      monitoramentoBackup.TryRemove(arquivoFilaEnvio.Id, out ControleBackup _);
                      MetodosBackup.SalvaUltimoBackupRealizado(arquivoFilaEnvio.Id);
                      LoggerEventoBackup.GeraEvento($"Backup {arquivoFilaEnvio.Id} removido da fila de envio! Adicionado na fila de salvamento.", MethodBase.GetCurrentMethod().Name, this.GetType().Name, arquivoFilaEnvio.IdAssinatura, CategoriaLogAplicacao.Info);
                    }
                    else
                    {
                      // Worked example: a file created 11 hours ago is put back for another try,
                      // while one created 13 hours ago is dropped.
                      if (arquivoFilaEnvio.ControleCriacaoObjeto.Elapsed.TotalHours < 12)
                        filaEnvioBackup.Enqueue(arquivoFilaEnvio);
                    }
                  }
                  else
                  {
                    // Not yet due for a retry, or no longer tracked, so the item goes back to the
                    // end of the queue.
                    filaEnvioBackup.Enqueue(arquivoFilaEnvio);
                  }
                }
              }

              sw.Restart();
            }
          }
          catch (Exception ex)
          {
            // Clearing all tracking also lifts the same-day block, so VerificaExistBackup can
            // queue these backups again.
            monitoramentoBackup.Clear();
            GeraEventoPorAssinatura(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, this.GetType().Name, CategoriaLogAplicacao.Erro);
          }

          Thread.Sleep(1000);
        }

        sw.Stop();
      }
      catch (Exception ex)
      {
        GeraEventoPorAssinatura(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, this.GetType().Name, CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// Confirmation worker. About once a second it asks the cloud whether each uploaded backup was
    /// saved, and puts back any that are not confirmed yet; the shown code sets no retry limit.
    /// </summary>
    private void GerenciamentoConsultaBackupsSalvos()
    {
      try
      {
        WaitStart();

        Stopwatch sw = new Stopwatch();
        sw.Restart();

        while (threadsAtivas)
        {
          try
          {
            // The stopwatch drains the queue about once a second.
            if (sw.ElapsedMilliseconds > 1000)
            {
              while (filaPedidosBackupRealizados.Count > 0 && threadsAtivas)
              {
                ConfiguracaoLMP setup = new ConfiguracaoLMP();
                setup.Le();

                if (filaPedidosBackupRealizados.TryDequeue(out ContainerEnvioBackup arquivoConsultarCloud))
                {
                  // A stop request ends the drain; the dequeued item is not put back.
                  if (!threadsAtivas)
                  {
                    break;
                  }

                  // An unconfirmed backup goes to the end of the queue and is checked again in the
                  // same drain.
                  bool backupSalvo = MetodosBackup.ConsultaBackupSalvo(arquivoConsultarCloud);

                  //Se o backup não foi salvo, o salva novamente na fila.
                  if (!backupSalvo)
                    filaPedidosBackupRealizados.Enqueue(arquivoConsultarCloud);
                }
              }

              sw.Restart();
            }
          }
          catch (Exception ex)
          {
            GeraEventoPorAssinatura(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, this.GetType().Name, CategoriaLogAplicacao.Erro);
          }

          Thread.Sleep(1000);
        }

        sw.Stop();
      }
      catch (Exception ex)
      {
        GeraEventoPorAssinatura(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, this.GetType().Name, CategoriaLogAplicacao.Erro);
      }
    }
    #endregion
  }
}
