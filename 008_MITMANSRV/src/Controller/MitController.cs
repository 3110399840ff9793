/*
 * Runs a service core that accepts TCP connections from store devices such as players, scales and
 * totems, decodes their framed messages, and hands each request to the per-store LojaController
 * that serves it. Inicializa starts four threads: a control loop that loads settings, builds the
 * TCP server once a hardkey is present, manages TScan and restarts stopped sibling services; a
 * consumer that drains the received-message queue and dispatches by opcode; a backup scheduler;
 * and a cleaner for sequenced-message tracking. Incoming data goes from the TCP server to a
 * per-client PTOL, then to the valid-message event, the queue, DirecionaOpcodes, a device lookup
 * by IP or by codes, and finally a store priority queue. Replies return through AdicionaFilaMsgMIT
 * and ProcessaEnvioMensagemTCP. Clearing _threadAtiva ends every loop, and Encerra tears the parts
 * down in a fixed order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Controller;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.Helper;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.MobileLib.Enumerates;

namespace MIT_MAN_SRV.Controller
{
  /// <summary>
  /// Coordinator reached through Instancia. Its tables are shared by the threads Inicializa starts,
  /// so most are concurrent collections. _dicMITSCached is locked in ObtemLojaMITPlayer and
  /// FazRequisicaoSenhaParaMitWECast. _dicMitsParaValidarIP is used only from the receive thread.
  /// </summary>
  public class MitController
  {
    private static MitController _Instancia = null;
    public static MitController Instancia
    {
      get
      {
        // The instance is created lazily on the first read of Instancia and then reused by later
        // reads.
        if (_Instancia == null)
        {
          _Instancia = new MitController();
        }
        return _Instancia;
      }
    }

    public struct CONSTANTES
    {
      /// <summary>
      /// Constants grouped for the controller; only some of them are read in this class.
      /// </summary>
      public const int TIMEOUT_MONITOR_LOCK = 2500;
      public const string LOG_LOCK_MSG_TIME_OUT = "Erro de timeout ao acessar o objeto: {0}";
      public const int TEMPO_VIDA_OBJETOS_CACHE_EM_SEGUNDOS = 120;
      public const string NOME_TSCAN = "MitManager";
      public const string ARQUIVO_LOG_HOSTER_PLAYER_W = "LOG_WEB_HOSTER_PLAYER_W.TXT";
      public const int PORTA_TSCAN_PARA_MANAGER = 8890;
      /// <summary>
      /// 240000 ms is four minutes. It is passed as the first argument of
      /// TCPServerAlnolorBuilder.BuildTCPServer when the server is created.
      /// </summary>
      public const int TIMEOUT_PARA_DESCONECTAR_CLIENTES_NOVO_MIT = 240000;
      /// <summary>
      /// Measured in minutes. LimparMsgsNovoMit compares it against TotalMinutes, so sequenced
      /// entries live for 30 minutes after arrival.
      /// </summary>
      public const double TIME_KEEP_MESSAGE = 30.0;
      //Tempo para checagem de nao funcionamento do serviço
      public const int TIMEOUT_FUNCIONAMENTO_SERVICO = 2; //minutos
    }
    /// <summary>
    /// Loop flag read by all four worker threads and cleared first by Encerra. The backup and
    /// cleanup threads pass it by reference to their Wait helpers.
    /// </summary>
    private bool _threadAtiva;
    private Thread _threadControle;
    private Thread _threadRecebMsg;
    private Thread _threadBackup;
    private Thread _threadDiscarteMensagemNovoMit;

    //Usa ICMP no envio de msg pois por questões de segurança aumenta a velocidade das msg enviadas ao player
    public bool _usePing { get; private set; } = true;

    /// <summary>
    /// Becomes true when DEBUG.txt holds at least one non-empty line. Together with
    /// _listaMitsParaDebug it gates GeraMsgDebugPorPlayer.
    /// </summary>
    public static Boolean _debugModePorMIT { get; set; } = false;
    /// <summary>
    /// Trimmed device IPs read from DEBUG.txt, rebuilt on every VerificaModoDebugPorMiT call.
    /// </summary>
    public static List<String> _listaMitsParaDebug = new List<string>();

    /// <summary>
    /// Keyed by the sender address reported by the TCP server. One DadosTcpMIT is created per
    /// client on its first data and holds that client's protocol objects and send queue.
    /// </summary>
    private readonly ConcurrentDictionary<string, DadosTcpMIT> _tabelaTcpMit = new ConcurrentDictionary<string, DadosTcpMIT>();
    /// <summary>
    /// Store code mapped to its running LojaController. VerificaLojas fills it, and Encerra stops
    /// and clears it.
    /// </summary>
    private readonly ConcurrentDictionary<int, LojaController> _tabelaLojas = new ConcurrentDictionary<int, LojaController>();
    /// <summary>
    /// Filled by ProtocoloAlnolor_OnMensagemPTOLValida and drained only by ProcessaMsgsRecebidas,
    /// so handlers run in arrival order on one thread.
    /// </summary>
    private readonly ConcurrentQueue<DadosProntosPTOLEventArgs> _filaMsgRecebidas = new ConcurrentQueue<DadosProntosPTOLEventArgs>();

    /// <summary>
    /// Last time a DHCP IP-change notice from each sender was forwarded, used to throttle those
    /// notices to one per 30 seconds.
    /// </summary>
    private readonly Dictionary<string, DateTime> _dicMitsParaValidarIP = new Dictionary<string, DateTime>();

    //Controle de mensagens de acordo com o sequencial enviado pelo MIT, Ip do MIT(Player ou Balança) e sua mensagem;
    private readonly ConcurrentDictionary<string, ConcurrentDictionary<string, DadosTratamentoOPCodesNovoMit>> _tabelaDevicesSequencialMsgs
                               = new ConcurrentDictionary<string, ConcurrentDictionary<string, DadosTratamentoOPCodesNovoMit>>();
    //tabela com nodos em cache (armazena quais lojass e mits estão relacionados com cada IP)
    private readonly Dictionary<String, DadosLoja> _dicMITSCached = new Dictionary<String, DadosLoja>();
    /// <summary>
    /// Tracking entry for one (device IP, sequence) pair. AnalisarMensagemMitNovo creates it.
    /// RemoverMsgSequencial, the connect and disconnect handlers, and the 30-minute sweep in
    /// LimparMsgsNovoMit remove it.
    /// </summary>
    public class DadosTratamentoOPCodesNovoMit
    {
      public string dados { get; set; }
      public OpcodeBalanca OpCode { get; set; }
      /// <summary>
      /// Starts at zero on creation and is not changed anywhere in this class.
      /// </summary>
      public int numero_tentativas = 0;
      public string sequencial;
      public DateTime horarioChegada { get; set; }
      /// <summary>
      /// False on creation. Callers get the same entry back for a repeated sequence, so a value set
      /// by them stays visible on later arrivals.
      /// </summary>
      public bool atendida { get; set; }

      public string codDisp;
    }

    /// <summary>
    /// Shared PTOL built once by CriaProtocolo. Each server start refreshes its key, and Encerra
    /// stops it.
    /// </summary>
    private Alnolor.Componentes.PTOL _protocoloAlnolor;

    private Alnolor.Componentes.TCPServerAlnolor _tcpServer;
    /// <summary>
    /// Key read from CHAVE_CRIPTO by ControleThread before the server starts. Each per-client PTOL
    /// built in TcpServer_OnChegadaDadosTCP takes it.
    /// </summary>
    private string _chaveCripto;

    public MitController()
    {
    }

    /// <summary>
    /// Call once at service start. It refreshes the debug flags, writes a default manager
    /// configuration when none exists, then starts the four worker threads and log monitoring.
    /// </summary>
    public void Inicializa()
    {
      LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Inicializando MitController...", Alnolor.Componentes.Logger.CategoriaLogAplicacao.Geral);
      InformacoesMIT.VerificaModoDebug();
      this.VerificaModoDebugPorMiT();

      // With no stored configuration, a default is saved that uses the first local address short
      // enough to be IPv4 text.
      if (Lojas.CarregaConfigMitManager() == null)
      {
        var listaIpsServer = Alnolor.Componentes.Metodos.PegaEnderecoIP();
        const int tamanhoMaximoIPV4 = 15;
        string IPV4 = listaIpsServer.Count > 0 ?
                      listaIpsServer.First(x => x.Length <= tamanhoMaximoIPV4) : String.Empty;

        Lojas.SalvaCfgMitManagerToXml(IPV4,
                                      9050,
                                      "0000", false, 5000, 6015, 6010, false, true);
      }

      this._threadAtiva = true;
      this._threadControle = new Thread(ControleThread);
      this._threadControle.Name = "MIT-MANAGER-MIT-CONTROLLER-threadControle";
      // The control thread is foreground, so the process stays alive until Encerra clears
      // _threadAtiva and the loop ends.
      this._threadControle.IsBackground = false;
      this._threadControle.Start();

      this._threadRecebMsg = new Thread(ProcessaMsgsRecebidas);
      this._threadRecebMsg.Name = "MIT-MANAGER-MIT-CONTROLLER-threadRecebMsg";
      // The queue consumer is a background thread; Encerra still joins it for up to two seconds.
      this._threadRecebMsg.IsBackground = true;
      this._threadRecebMsg.Start();

      this._threadBackup = new Thread(GerenciamentoBackup);
      this._threadBackup.Name = "threadGerenciamentoBackup";
      this._threadBackup.IsBackground = true;
      // Backups run below normal priority so they do not compete with message handling.
      this._threadBackup.Priority = ThreadPriority.BelowNormal;
      this._threadBackup.Start();

      this._threadDiscarteMensagemNovoMit = new Thread(LimparMsgsNovoMit);
      this._threadDiscarteMensagemNovoMit.Name = "Thread para limpeza das mensagens com sequencial";
      this._threadDiscarteMensagemNovoMit.IsBackground = true;
      this._threadDiscarteMensagemNovoMit.Start();

      // Log monitoring starts after the threads and is stopped at the very end of Encerra.
      LoggerApp.InicializaMonitoramentoLogs();

    }

    /// <summary>
    /// Reads a 16-character device IP at indiceAtual and advances the caller's index by 16, so
    /// parsing continues at the next field. Returns null when that IP has no TCP client entry.
    /// Otherwise returns the tracking entry for (IP, sequencial), creating it on first arrival. A
    /// repeated sequence gets back the earlier entry with its original data and state, which lets
    /// the caller spot retransmissions.
    /// </summary>
    public DadosTratamentoOPCodesNovoMit AnalisarMensagemMitNovo(string codDispositivo, string sequencial, ref int indiceAtual, LojaController.DadosTratamentoOPCodes info)
    {
      string ipPlayer;
      try
      {
        // If fewer than 16 characters remain, Substring throws. The catch then falls back to the
        // sender address and leaves indiceAtual unchanged.
        ipPlayer = info.dados.Substring(indiceAtual, 16).Trim();
        indiceAtual += 16;
        ipPlayer = MetodosShared.TrataStringIPComZeros(ipPlayer);

      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Excecao);
        ipPlayer = info.EnderecoRemetente;
      }

      // A device that has never sent data through the TCP server has no entry, so nothing is
      // tracked for it.
      if (!_tabelaTcpMit.ContainsKey(ipPlayer))
      {
        return null;
      }
      else if (!_tabelaDevicesSequencialMsgs.ContainsKey(ipPlayer))
      {

        // TryAdd keeps whichever inner dictionary got in first if two threads race here.
        _tabelaDevicesSequencialMsgs.TryAdd(ipPlayer, new ConcurrentDictionary<string, DadosTratamentoOPCodesNovoMit>());
      }

      if (!_tabelaDevicesSequencialMsgs[ipPlayer].ContainsKey(sequencial))
      {
        // First arrival wins. A duplicate sequence keeps the original data, arrival time and
        // attempt count.
        _tabelaDevicesSequencialMsgs[ipPlayer].TryAdd(sequencial, 
                                                        new DadosTratamentoOPCodesNovoMit() 
                                                        { atendida = false, 
                                                            numero_tentativas = 0,
                                                            OpCode = info.OpCode,
                                                            horarioChegada = DateTime.Now,
                                                            dados = info.dados,
                                                            sequencial = sequencial,
                                                            codDisp = codDispositivo});
      }

      return _tabelaDevicesSequencialMsgs[ipPlayer][sequencial] ;
    }

    /// <summary>
    /// Looks the entry up by the sender address. Returns false when the device or sequence is
    /// absent or another thread removed it first, and true when this call removed it.
    /// </summary>
    public Boolean RemoverMsgSequencial(LojaController.DadosTratamentoOPCodes info, string sequencial)
    {
      DadosTratamentoOPCodesNovoMit dados = null;
      if (!_tabelaDevicesSequencialMsgs.ContainsKey(info.EnderecoRemetente))
      {
        return false;
      }

      if (!_tabelaDevicesSequencialMsgs[info.EnderecoRemetente].ContainsKey(sequencial))
      {
        return false;
      }

      return _tabelaDevicesSequencialMsgs[info.EnderecoRemetente].TryRemove(sequencial, out dados);
    }

    private void VerificaModoDebugPorMiT()
    {
      // The file lives in the common data area. Each non-empty trimmed line is one device IP to
      // trace. ControleThread calls this at startup and then every ten seconds.
      String arquivoDebug = InfoProduto.AreaSalvacaoDadosComum() + "\\DEBUG.txt";

      if (InformacoesMIT.LogDebug)
      {
        try
        {
          // The list is cleared before reading, so removed lines stop matching. A missing file
          // throws after the clear and leaves the list empty.
          _listaMitsParaDebug.Clear();
          foreach (string linha in File.ReadAllLines(arquivoDebug))
          {
            if (linha.Trim().Length > 0)
            {
              // The flag is only ever set true here. If the file empties while LogDebug stays on,
              // the flag remains true but the empty list matches no IP.
              _debugModePorMIT = true;
              _listaMitsParaDebug.Add(linha.Trim());
            }
          }

          if (_debugModePorMIT)
          {
            GeraMsgDebug("MIT Controller", MethodBase.GetCurrentMethod().Name + " - Modo Debug por MIT Ativado! MITS: " + string.Join(", ", _listaMitsParaDebug));
          }
        }
        catch (Exception Ex)
        {
          GeraMsgDebug("MIT Controller", MethodBase.GetCurrentMethod().Name + Ex.Message);
        }
      }
      else
      {
        // With general debug logging off, per-device tracing is switched off regardless of the
        // file.
        _debugModePorMIT = false;
      }
    }

    /// <summary>
    /// Shutdown order: clear the loop flag, notify stores, stop the TCP server to free the port,
    /// stop the shared protocol, close each client, stop TScan, join the control and receive
    /// threads, stop and clear stores, then the hardkey and sync controllers and log monitoring.
    /// Each stage has its own try so one failure does not skip the rest.
    /// </summary>
    public void Encerra()
    {
      try
      {
        // Cleared first so every worker loop exits at its next check.
        this._threadAtiva = false;

        //Notifica lojas do encerramento
        try
        {
          // Stores are told about the shutdown while the server and clients still exist.
          foreach (int key in _tabelaLojas.Keys)
          {
            _tabelaLojas[key].NotificaEncerramento();
          }
        }
        catch (Exception Ex)
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }

        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Notificou Encerramento das Lojas", Alnolor.Componentes.Logger.CategoriaLogAplicacao.Debug);

        //Encerra servidor para tirar bloqueio da porta.
        this.EncerraTCPServer();

        // The shared protocol is stopped only if CriaProtocolo ever ran, which needs a hardkey.
        if (this._protocoloAlnolor != null)
        {
          this._protocoloAlnolor.PararTratamento(true, true);
        }

        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Protocolo Alnolor Encerrado", Alnolor.Componentes.Logger.CategoriaLogAplicacao.Debug);

        //Encerra todos tcp MIT
        try
        {
          // Each client closes in its own try, so one failing client does not keep the others
          // open.
          foreach (KeyValuePair<string, DadosTcpMIT> item in _tabelaTcpMit)
          {
            try
            {
              item.Value.Encerra();
            }
            catch (Exception Ex)
            {
              LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
            }
          }
        }
        catch (Exception Ex)
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }

        //Encerra sub motores de processamento
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Lojas Encerradas", Alnolor.Componentes.Logger.CategoriaLogAplicacao.Debug);

        try
        {
          if (TScan.Instancia.Enabled)
          {
            TScan.Instancia.Stop();
          }
        }
        catch (Exception Ex)
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }

        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Parou TScan", Alnolor.Componentes.Logger.CategoriaLogAplicacao.Debug);

        //Finaliza threads
        try
        {
          if (this._threadControle != null)
          {
            // Allows 2000 ms for the control loop to notice the flag, since it sleeps 200 ms per
            // pass, then aborts it.
            if (!this._threadControle.Join(2000))
            {
              this._threadControle.Abort();
            }
          }
        }
        catch (Exception Ex)
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Encerrou threadControle", Alnolor.Componentes.Logger.CategoriaLogAplicacao.Debug);

        try
        {
          if (this._threadRecebMsg != null)
          {
            // The receive loop sleeps 1 ms when idle, so it usually ends well within the wait.
            if (!this._threadRecebMsg.Join(2000))
            {
              this._threadRecebMsg.Abort();
            }
          }
        }
        catch (Exception Ex)
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Encerrou threadRecebMsg", Alnolor.Componentes.Logger.CategoriaLogAplicacao.Debug);

        //Finaliza lojas.
        try
        {
          // Stores are stopped only after the receive thread, so DirecionaOpcodes no longer hands
          // them work. The table is then cleared.
          foreach (int key in _tabelaLojas.Keys)
          {
            _tabelaLojas[key].Encerra();
          }
          _tabelaLojas.Clear();
        }
        catch (Exception Ex)
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }

        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Encerrou tabelaLojas", Alnolor.Componentes.Logger.CategoriaLogAplicacao.Debug);

        // These controllers were initialized on the control thread, which has stopped by now.
        HKController.Instancia.Encerra();
        PedidoDeSincronizacaoController.Instancia.Encerra();

        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Encerrou HK", Alnolor.Componentes.Logger.CategoriaLogAplicacao.Debug);

        LoggerApp.EncerraMonitoramentoLogs();
      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// Builds or refreshes the shared protocol and the TCP server. Without a hardkey it tears the
    /// server down and returns, leaving _tcpServer null so ControleThread tries again on its next
    /// pass.
    /// </summary>
    private void FazInicializacaoServerAlnolor(int porta, String chave, int portaMitW, int portaMitWHTTP, int portaMitWTCP)
    {
      try
      {
        if ((HKController.Instancia.ObtemDadosHK().HardkeyInserida == EnumHardkey.NenhumaConectada))
        {
          this.EncerraTCPServer();
          return;
        }

        // The first call creates the protocol. Later calls only apply the current key.
        if (this._protocoloAlnolor == null)
        {
          this.CriaProtocolo(chave);
        }
        else
        {
          this._protocoloAlnolor.Chave = chave;
        }

        // A changed port forces the old server down so a new one binds the new port.
        if ((this._tcpServer != null) && (this._tcpServer.Porta != porta))
        {
          this.EncerraTCPServer();
        }

        if (this._tcpServer == null)
        {
          // Firewall rules go in before the server starts: the device port, SQL Server on 1433 TCP
          // and 1434 UDP, the web and WCF ports, and the three executables.
          FuncoesGerais.AdicionaPortaAoFirewall("Porta de comunicação com o MIT Player", porta, Metodos.TipoPortaComunicacaoEnum.TCP, true);
          FuncoesGerais.AdicionaPortaAoFirewall("Comunicação UDP 1434", 1434, Metodos.TipoPortaComunicacaoEnum.UDP, true);
          FuncoesGerais.AdicionaPortaAoFirewall("SQL Service 1433", 1433, Metodos.TipoPortaComunicacaoEnum.TCP, true);
          FuncoesGerais.AdicionaPortaAoFirewall("Porta de comunicação do servidor Web - MIT 7", portaMitW, Metodos.TipoPortaComunicacaoEnum.TCP, true);
          FuncoesGerais.AdicionaPortaAoFirewall("Comunicação do TCP Web Service do MIT Player W", portaMitWTCP, Metodos.TipoPortaComunicacaoEnum.TCP, true);
          FuncoesGerais.AdicionaPortaAoFirewall("Comunicação do HTTP Web Service do MIT Player W", portaMitWHTTP, Metodos.TipoPortaComunicacaoEnum.TCP, true);
          FuncoesGerais.AdicionaProgramaAoFirewall("MIT 7 - Serviço", Application.ExecutablePath);
          FuncoesGerais.AdicionaProgramaAoFirewall("MIT 7 - Gerenciador", Path.GetDirectoryName(Application.ExecutablePath) + "\\MIT_MAN.EXE");
          FuncoesGerais.AdicionaProgramaAoFirewall("MIT 7 - WCF", Path.GetDirectoryName(Application.ExecutablePath) + "\\MIT_MAN_SRV_WCF.EXE");
          this.CriaTCPServer(porta);
        }
      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// Unhooks the data and error handlers before stopping the server so late events do not reach
    /// this controller. Setting the field to null is what tells ControleThread to build a new
    /// server.
    /// </summary>
    private void EncerraTCPServer()
    {
      try
      {
        if (this._tcpServer != null)
        {
          this._tcpServer.OnChegadaDadosTCP -= this.TcpServer_OnChegadaDadosTCP;
          this._tcpServer.OnErroServer -= this.TcpServer_OnErroServer;
          this._tcpServer.Para();
          this._tcpServer = null;
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Encerrou tcpServer", Alnolor.Componentes.Logger.CategoriaLogAplicacao.Debug);
        }
      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Exceção ao encerrar o TCP Server: " + Ex.ToString(), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Aviso);
      }
    }

    /// <summary>
    /// Reads PermiteIpRepetido from the stored configuration and builds the server. Each -= before
    /// its += keeps exactly one subscription per event. The server starts listening only after the
    /// handlers are attached.
    /// </summary>
    private void CriaTCPServer(int porta)
    {
      ConfiguracaoComunicaoVO cfg = Lojas.CarregaConfigMitManagerTO();
      this._tcpServer = TCPServerAlnolorBuilder.BuildTCPServer(MitController.CONSTANTES.TIMEOUT_PARA_DESCONECTAR_CLIENTES_NOVO_MIT, true, cfg.PermiteIpRepetido);
      this._tcpServer.UsePing = this._usePing;
      this._tcpServer.OnChegadaDadosTCP -= this.TcpServer_OnChegadaDadosTCP;
      this._tcpServer.OnChegadaDadosTCP += this.TcpServer_OnChegadaDadosTCP;
      this._tcpServer.OnErroServer -= this.TcpServer_OnErroServer;
      this._tcpServer.OnErroServer += this.TcpServer_OnErroServer;
      this._tcpServer.OnDesconexaoClient -= this.TcpServer_OnDesconexaoClient;
      this._tcpServer.OnDesconexaoClient += this.TcpServer_OnDesconexaoClient;
      this._tcpServer.OnConexaoClient -= this.TcpServer_OnConexaoClient;
      this._tcpServer.OnConexaoClient += this.TcpServer_OnConexaoClient;
      this._tcpServer.Inicializa(porta);
    }

    /// <summary>
    /// When a known client connects, its sequence table is dropped so tracking starts fresh for the
    /// new session.
    /// </summary>
    private void TcpServer_OnConexaoClient(object sender, DadosConexaoEventArgs e)
    {
      if (_tabelaTcpMit.ContainsKey(e.EnderecoRemetente))
      {
        _tabelaDevicesSequencialMsgs.TryRemove(e.EnderecoRemetente, out var dic);
      }
    }

    /// <summary>
    /// On disconnect the same reset happens. The client's DadosTcpMIT stays in _tabelaTcpMit.
    /// </summary>
    private void TcpServer_OnDesconexaoClient(object sender, DadosConexaoEventArgs e)
    {
      if (_tabelaTcpMit.ContainsKey(e.EnderecoRemetente))
      {
        _tabelaDevicesSequencialMsgs.TryRemove(e.EnderecoRemetente, out var dic);
      }
    }

    /// <summary>
    /// Builds an encrypted PTOL with a two-byte opcode and binary payload, the same settings used
    /// for each per-client protocol, and wires its valid-message and error events.
    /// </summary>
    private void CriaProtocolo(String chave)
    {
      this._protocoloAlnolor = new Alnolor.Componentes.PTOL();
      this._protocoloAlnolor.Chave = chave;
      this._protocoloAlnolor.ComCriptografia = true;
      this._protocoloAlnolor.NumBytesOpCode = 2;
      this._protocoloAlnolor.PossuiDadosBinarios = true;
      this._protocoloAlnolor.OnMensagemPTOLValida -= this.ProtocoloAlnolor_OnMensagemPTOLValida;
      this._protocoloAlnolor.OnMensagemPTOLValida += this.ProtocoloAlnolor_OnMensagemPTOLValida;
      this._protocoloAlnolor.OnErroCheckSum -= this.ProtocoloAlnolor_OnErroCheckSum;
      this._protocoloAlnolor.OnErroCheckSum += this.ProtocoloAlnolor_OnErroCheckSum;
      this._protocoloAlnolor.OnErroTratamentoProtocolo -= this.ProtocoloAlnolor_OnErroTratamentoProtocolo;
      this._protocoloAlnolor.OnErroTratamentoProtocolo += this.ProtocoloAlnolor_OnErroTratamentoProtocolo;

    }

    /// <summary>
    /// Logs the sender's Remetente or ErroServer depending on its type. Senders of any other type
    /// are ignored.
    /// </summary>
    private void TcpServer_OnErroServer(Object sender, EventArgs e)
    {
      if (sender is Alnolor.Componentes.Protocolo)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Erro do servidor: " + Alnolor.Componentes.Metodos.NullAsString((sender as Alnolor.Componentes.Protocolo).Remetente), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        return;
      }
      else if (sender is Alnolor.Componentes.TCPServerAlnolor)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Erro do servidor: " + Alnolor.Componentes.Metodos.NullAsString((sender as Alnolor.Componentes.TCPServerAlnolor).ErroServer), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        return;
      }
    }

    /// <summary>
    /// Same logging as the server error handler. An unknown sender only produces a debug message.
    /// </summary>
    private void ProtocoloAlnolor_OnErroTratamentoProtocolo(object sender, EventArgs e)
    {
      if (sender is Alnolor.Componentes.Protocolo)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Erro do servidor: " + Alnolor.Componentes.Metodos.NullAsString((sender as Alnolor.Componentes.Protocolo).Remetente), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        return;
      }
      else if (sender is Alnolor.Componentes.TCPServerAlnolor)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Erro do servidor: " + Alnolor.Componentes.Metodos.NullAsString((sender as Alnolor.Componentes.TCPServerAlnolor).ErroServer), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        return;
      }
      else
      {
        GeraMsgDebug("MITController", MethodBase.GetCurrentMethod().Name + " - Erro do servidor (sender desconhecido): Exceção não identificada.");
      }
    }

    /// <summary>
    /// For an unknown sender, the exception text is included in the debug message when the event
    /// carries one.
    /// </summary>
    private void ProtocoloAlnolor_OnErroCheckSum(object sender, Alnolor.Componentes.ErroCheckSumEventArgs e)
    {
      if (sender is Alnolor.Componentes.Protocolo)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Erro do servidor: " + Alnolor.Componentes.Metodos.NullAsString((sender as Alnolor.Componentes.Protocolo).Remetente), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        return;
      }
      else if (sender is Alnolor.Componentes.TCPServerAlnolor)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Erro do servidor: " + Alnolor.Componentes.Metodos.NullAsString((sender as Alnolor.Componentes.TCPServerAlnolor).ErroServer), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        return;
      }
      else
      {
        if (e.Excecao != null)
        {
          GeraMsgDebug("MITController", MethodBase.GetCurrentMethod().Name + " - Erro do servidor (sender desconhecido): " + e.Excecao.ToString());
          return;
        }
        else
        {
          GeraMsgDebug("MITController", MethodBase.GetCurrentMethod().Name + " - Erro do servidor (sender desconhecido): Exceção não identificada.");
        }
      }
    }

    /// <summary>
    /// Runs on the TCP server's callback. On a sender's first data it builds a DadosTcpMIT with two
    /// PTOL objects keyed with _chaveCripto. Every chunk, including the first, then goes to that
    /// client's Protocolo_In, which assembles and validates frames.
    /// </summary>
    private void TcpServer_OnChegadaDadosTCP(object sender, Alnolor.Componentes.DadosProtocoloEventArgs e)
    {
      try
      {
        GeraMsgDebugPorPlayer(MethodBase.GetCurrentMethod().Name, "Dados TCP recebidos", e.EnderecoRemetente);
        if (!_tabelaTcpMit.ContainsKey(e.EnderecoRemetente))
        {
          //Monta protocolo envio
          var protocoloEnvio = new Alnolor.Componentes.PTOL();
          protocoloEnvio.Chave = this._chaveCripto;
          protocoloEnvio.ComCriptografia = true;
          protocoloEnvio.NumBytesOpCode = 2;
          protocoloEnvio.PossuiDadosBinarios = true;
          // Only protocoloEnvio gets the valid-message and error handlers; protocoloLeitura is
          // left without subscriptions here.
          protocoloEnvio.OnMensagemPTOLValida -= this.ProtocoloAlnolor_OnMensagemPTOLValida;
          protocoloEnvio.OnMensagemPTOLValida += this.ProtocoloAlnolor_OnMensagemPTOLValida;
          protocoloEnvio.OnErroCheckSum -= this.ProtocoloAlnolor_OnErroCheckSum;
          protocoloEnvio.OnErroCheckSum += this.ProtocoloAlnolor_OnErroCheckSum;
          protocoloEnvio.OnErroTratamentoProtocolo -= this.ProtocoloAlnolor_OnErroTratamentoProtocolo;
          protocoloEnvio.OnErroTratamentoProtocolo += this.ProtocoloAlnolor_OnErroTratamentoProtocolo;

          //Monta protocolo leitura de dados
          var protocoloLeitura = new Alnolor.Componentes.PTOL();
          protocoloLeitura.Chave = this._chaveCripto;
          protocoloLeitura.ComCriptografia = true;
          protocoloLeitura.NumBytesOpCode = 2;
          protocoloLeitura.PossuiDadosBinarios = true;

          //Instancia objeto que irá tratar as conexões não autenticadas do TCP
          var dados = new DadosTcpMIT();
          dados.Inicializa(protocoloEnvio, protocoloLeitura, e.EnderecoRemetente);

          // TryAdd keeps the existing entry if another callback for the same address added one
          // first. The indexer below then uses that entry.
          _tabelaTcpMit.TryAdd(e.EnderecoRemetente, dados);
        }

        _tabelaTcpMit[e.EnderecoRemetente].Protocolo_In.TrataDados(e.Dado, e.EnderecoRemetente);
      }
      catch (Exception Ex)
      {
        // Errors are logged together with the raw data and do not reach the TCP server.
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("{0} - DADOS {1}", Ex.Message, e.Dado), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// Queues each validated message for the receive thread, but only while a hardkey is connected.
    /// Otherwise the message is dropped with a debug note. The opcode arrives as text and is parsed
    /// to int, then cast to the enum.
    /// </summary>
    private void ProtocoloAlnolor_OnMensagemPTOLValida(object sender, DadosProntosPTOLEventArgs e)
    {
      if (HKController.Instancia.ObtemDadosHK().HardkeyInserida != EnumHardkey.NenhumaConectada)
      {
        OpcodeBalanca opcode = (OpcodeBalanca)Convert.ToInt32(e.Opcode);


        // For date-time requests and DHCP notices, at most two messages per (opcode, sender) may
        // wait in the queue. A third identical request from the same device is discarded. Count
        // enumerates a snapshot of the whole queue.
        if (opcode == OpcodeBalanca.ReceberDataHoraAtual || opcode == OpcodeBalanca.ReceberMitPlayerCommandSetIPFromDHCP)
        {
          if (_filaMsgRecebidas.Count((m) => m.Opcode == e.Opcode && m.EnderecoRemetente == e.EnderecoRemetente) < 2)
          {
            //Enfileira
            this._filaMsgRecebidas.Enqueue(e);
            // Inside this branch only ReceberDataHoraAtual passes this test, so DHCP notices are
            // never traced here.
            if (opcode != OpcodeBalanca.VerificarArquivosParaNecessidadeUpload && opcode != OpcodeBalanca.ReceberMitPlayerCommandSetIPFromDHCP)
            {
              GeraMsgDebugPorPlayer(MethodBase.GetCurrentMethod().Name, String.Format("Dados TCP tratados pelo protocolo. Fila tem {0}. OpCode: {1} + Dados:  ", this._filaMsgRecebidas.Count, opcode.ToString()) + Alnolor.Componentes.Metodos.NullAsString(e.ResultadoString), e.EnderecoRemetente);
            }
          }
          else
          {
            GeraMsgDebug("MITController", MethodBase.GetCurrentMethod().Name + " - Mensagem descartada da Fila:"+ e.Opcode.ToString() + " - Remetente: "+ e.EnderecoRemetente.ToString());
          }
        }
        else
        {
          //Enfileira
          this._filaMsgRecebidas.Enqueue(e);
          // Upload checks and DHCP notices are left out of the per-device trace.
          if (opcode != OpcodeBalanca.VerificarArquivosParaNecessidadeUpload && opcode != OpcodeBalanca.ReceberMitPlayerCommandSetIPFromDHCP)
          {
            GeraMsgDebugPorPlayer(MethodBase.GetCurrentMethod().Name, String.Format("Dados TCP tratados pelo protocolo. Fila tem {0}. OpCode: {1} + Dados:  ", this._filaMsgRecebidas.Count, opcode.ToString()) + Alnolor.Componentes.Metodos.NullAsString(e.ResultadoString), e.EnderecoRemetente);
          }
        }
      }
      else
      {
        GeraMsgDebug("MITController", MethodBase.GetCurrentMethod().Name + " - Hadkey não detectada!");
      }
    }

    /// <summary>
    /// Writes only when LogDebug is on. The message goes to LoggerApp's queue with a millisecond
    /// timestamp.
    /// </summary>
    public static void GeraMsgDebug(String classe, String msg)
    {
      if (InformacoesMIT.LogDebug)
      {
        LoggerApp.EnfileirarMsgLog(classe, msg, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"));
      }
    }

    /// <summary>
    /// Writes only for devices listed in DEBUG.txt, matched against the trimmed IP. Output goes to
    /// LogMonitoraMiTs.txt under the LogPlayer category.
    /// </summary>
    public static void GeraMsgDebugPorPlayer(String metodo, String msg, String ipMit)
    {
      if (_debugModePorMIT && _listaMitsParaDebug.Contains(ipMit.Trim()))
      {
        LoggerApp.GeraLogTXT(metodo, ipMit + " - " + msg, Alnolor.Componentes.Logger.CategoriaLogAplicacao.LogPlayer, "LogMonitoraMiTs.txt");
      }
    }

    /// <summary>
    /// Single consumer of _filaMsgRecebidas and the only caller of DirecionaOpcodes, so device
    /// lookups and store hand-offs happen one message at a time in arrival order.
    /// </summary>
    private void ProcessaMsgsRecebidas()
    {
      var mc = this;
      var e = new DadosProntosPTOLEventArgs();
      e.Opcode = String.Empty;
      var result = false;
      Stopwatch stopWatch = new Stopwatch();
      while (this._threadAtiva)
      {
        try
        {
          result = false;
          // Checking Count first avoids a failed TryDequeue. An empty queue falls to the 1 ms
          // sleep below.
          if (_filaMsgRecebidas.Count > 0)
          {
            GeraMsgDebug("MITController", MethodBase.GetCurrentMethod().Name + " - Total de mensagens na Fila: " + _filaMsgRecebidas.Count.ToString());
            result = _filaMsgRecebidas.TryDequeue(out e);
          }

          if (result)
          {
            stopWatch.Restart();
            OpcodeBalanca opCode = (OpcodeBalanca)Convert.ToInt32(e.Opcode);
            String dadosSTR = String.Empty;
            // Turns the first QtdBytes bytes into one character per byte; bytes 0x41 0x42 become
            // "AB".
            for (int x = 0; x < e.QtdBytes; x++)
            {
              dadosSTR += (char)e.DadoPronto[x];
            }

            // FuncoesGerais decides which opcodes are worth tracing per device.
            if (FuncoesGerais.ChecaSeGeraMsgDebugPorPlayer(opCode))
            {
              GeraMsgDebugPorPlayer(MethodBase.GetCurrentMethod().Name, String.Format("Atendendo fila de msg: Fila tem {0}. OpCode: {1} + Dados:  ", this._filaMsgRecebidas.Count, opCode.ToString()) + dadosSTR, e.EnderecoRemetente);
            }

            mc.DirecionaOpcodes(mc, dadosSTR, e, opCode);

            if (FuncoesGerais.ChecaSeGeraMsgDebugPorPlayer(opCode))
            {
              // Elapsed time covers the dispatch, mostly the device lookup and the store enqueue.
              GeraMsgDebugPorPlayer(MethodBase.GetCurrentMethod().Name, "OpCode; " + opCode.ToString() + "; Tempo percorrido; " + stopWatch.ElapsedMilliseconds.ToString(), e.EnderecoRemetente);
            }
          }
          else
          {
            Thread.Sleep(1);
          }
        }
        catch (Exception Ex)
        {
          // Any exception is logged and the loop continues with the next message.
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }
      }
    }

    /// <summary>
    /// Maps opcode families to handlers. Opcodes not listed fall through, and the message is
    /// dropped without a log. Ticket families with normal, no-button and preferential variants
    /// share one handler, which uses the opcode to choose lookup by sender IP or by codes in the
    /// payload.
    /// </summary>
    private void DirecionaOpcodes(MitController mc, String dado, DadosProntosPTOLEventArgs e, OpcodeBalanca opcode)
    {
      switch (opcode)
      {
        case OpcodeBalanca.SolicitacaoSenhaInicial:
        case OpcodeBalanca.SolicitarSenhaSemBotoes:
        case OpcodeBalanca.SolicitarSenhaPreferencial:
          mc.InformaSenhaInicial(dado, e, opcode);
          break;
        case OpcodeBalanca.SolicitarSenhaProximoHost:
        case OpcodeBalanca.SolicitarSenhaProximoHostSemBotoes:
        case OpcodeBalanca.SolicitarSenhaProximoHostPreferencial:
          mc.FazIncrementoSenha(dado, e, opcode);
          break;
        case OpcodeBalanca.SolicitacaoPedidoRepetirSenha:
        case OpcodeBalanca.SolicitacaoPedidoRepetirSenhaSemBotoes:
        case OpcodeBalanca.SolicitarPediddoRepetirSenhaPreferencial:
          mc.FazRepeteSenha(dado, e, opcode);
          break;
        case OpcodeBalanca.ReceberDisplayAtualDaBalanca:
          mc.RetornaDisplayBalanca(e);
          break;
        case OpcodeBalanca.ReceberDataHoraAtual:
          mc.RetornaDataHora(e);
          break;
        case OpcodeBalanca.ReceberArquivosNecessitadoAtualizar:
          mc.FazUploadArquivos(dado);
          break;
        case OpcodeBalanca.ReceberOpCodeRestart:
          mc.EnviaSinalRestartMitPlayer(dado, e);
          break;
        case OpcodeBalanca.VerificarArquivosParaNecessidadeUpload:
          mc.VerificaNecessidadeUpload(dado, e);
          break;
        case OpcodeBalanca.ReceberArquivoNovaVersaoPlayer:
          mc.FazUploadVersaoPlayer(dado);
          break;
        case OpcodeBalanca.ReceberMitPlayerCommandSetIPFromDHCP:
          mc.NotificaTrocaDeIpNoPlayer(dado, e);
          break;
        case OpcodeBalanca.EnviarSenhaPendenteParaMIT:
          mc.TrataOpCodeEnviaSenhaCloud(dado, e, opcode);
          break;
        case OpcodeBalanca.SolicitarSenhaPreferencialProximoHost:
        case OpcodeBalanca.SolicitarSenhaPreferencialProximoHostSemBotoes:
        case OpcodeBalanca.SolicitarSenhaPreferencialProximoHostPreferencial:
        case OpcodeBalanca.SolicitarRepetirSenhaPreferencial:
          mc.TrataOpCodeSenhaPreferencial(dado, e, opcode);
          break;
        case OpcodeBalanca.ReceberNovoOpCodeRestart:
          mc.TrataOpCodeEnviaNovoMit(dado, e, opcode);
          break;
        case OpcodeBalanca.EnviarDadosParaExibicaoTotemSenhaAtual:
          mc.ConsultarSenhaAtual(dado, e, opcode);
          break;
        case OpcodeBalanca.EnviaSinalApagaLogTotem:
          mc.EnviaSinalApagaLogTotem(dado, e);
          break;
      }
    }



    /// <summary>
    /// The payload is JSON for ListaSenhaVO. Only its CodigoLoja picks the store, and the whole
    /// JSON is forwarded as dados without dadosLoja. If the store code has no controller, nothing
    /// is queued.
    /// </summary>
    private void TrataOpCodeEnviaSenhaCloud(String dado, DadosProntosPTOLEventArgs e, OpcodeBalanca opcode)
    {
      try
      {
        LojaController.DadosTratamentoOPCodes info = new LojaController.DadosTratamentoOPCodes();
        ListaSenhaVO objeto = Newtonsoft.Json.JsonConvert.DeserializeObject<ListaSenhaVO>(dado);
        info.dados = dado;
        info.EnderecoRemetente = e.EnderecoRemetente;
        info.OpCode = opcode;

        LojaController mitController = ObtemLojaController(objeto.CodigoLoja);
        if (mitController != null)
        {
          mitController.AddMsgAltaPrioridade(info);
        }
      }
      catch (Exception ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }

    }

    /// <summary>
    /// Preferential ticket requests are resolved by sender IP and queued at high priority. An
    /// unknown IP is logged.
    /// </summary>
    private void TrataOpCodeSenhaPreferencial(String dado, DadosProntosPTOLEventArgs e, OpcodeBalanca opcode)
    {
      try
      {
        DadosLoja dispositivo = this.ObtemLojaMITPlayer(e.EnderecoRemetente);

        if (dispositivo != null)
        {
          LojaController.DadosTratamentoOPCodes info = new LojaController.DadosTratamentoOPCodes();
          info.dados = dado;
          info.dadosLoja = dispositivo;
          info.EnderecoRemetente = e.EnderecoRemetente;
          info.OpCode = opcode;

          this.ObtemLojaController(dispositivo.Loja.Codigo).AddMsgAltaPrioridade(info);
        }
        else
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Loja não encontrada através do IP: {0}", e.EnderecoRemetente), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }

      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }


    }

    /// <summary>
    /// Answered here without a store. The payload drops its first two characters, is trimmed, and
    /// gets the integer value of TipoSequencialOpcode.Resposta appended. For example "XY123"
    /// becomes "123" followed by that value. The result goes back to the sender with the same
    /// opcode.
    /// </summary>
    private void TrataOpCodeEnviaNovoMit(String dado, DadosProntosPTOLEventArgs e, OpcodeBalanca opCode)
    {
      String dadoEnviado = String.Format("{0}{1:0}", dado.Substring(2).Trim(), (int)TipoSequencialOpcode.Resposta);
      DadosEnvioMsgTCP info = new DadosEnvioMsgTCP();
      info.Msg = dadoEnviado;
      info.EnderecoIP = e.EnderecoRemetente;
      info.OpCode = opCode;

      MitController.Instancia.AdicionaFilaMsgMIT(info);

    }

    private void NotificaTrocaDeIpNoPlayer(String dado, DadosProntosPTOLEventArgs e)
    {
      bool inserirMsg = true;
      try
      {
        // Throttles per sender. A notice 12 s after the last forward is skipped, while one 31 s
        // after it goes through.
        if (_dicMitsParaValidarIP.ContainsKey(e.EnderecoRemetente))
        {
          inserirMsg = DateTime.Now.Subtract(_dicMitsParaValidarIP[e.EnderecoRemetente]).TotalSeconds > 30;
        }

        if (inserirMsg)
        {
          DadosLoja dispositivo = this.ObtemLojaMITPlayer(e.EnderecoRemetente);
          if (dispositivo != null)
          {
            LojaController.DadosTratamentoOPCodes info = new LojaController.DadosTratamentoOPCodes();
            info.dados = dado;
            info.dadosLoja = dispositivo;
            info.EnderecoRemetente = e.EnderecoRemetente;
            info.OpCode = OpcodeBalanca.ReceberMitPlayerCommandSetIPFromDHCP;

            // DHCP notices are low priority.
            this.ObtemLojaController(dispositivo.Loja.Codigo).AddMsgBaixaPrioridade(info);

            // The timestamp is recorded only after a successful hand-off, so an unresolved sender
            // is tried again on its next notice.
            _dicMitsParaValidarIP[e.EnderecoRemetente] = DateTime.Now;
          }
          else
          {
            LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Loja não encontrada através do IP: {0}", e.EnderecoRemetente), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
          }
        }
      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// Resolves the device's store by IP and passes the status text to that store's controller.
    /// Unknown IPs or stores are ignored.
    /// </summary>
    private void AtualizaStatusPlayers(string ip, string Status)
    {
      try
      {
        var dispositivo = this.ObtemLojaMITPlayer(ip);
        if (dispositivo != null)
        {
          var controller = this.ObtemLojaController(dispositivo.Loja.Codigo);
          if (controller != null)
          {
            controller.AtualizaStatusPlayers(ip, Status);
          }
        }
      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// Finds the device and store for an IP, trying each device kind, and caches the result under
    /// the CorrigeIP form of the address. Cache hits inside the refresh window skip the store
    /// queries.
    /// </summary>
    private DadosLoja ObtemLojaMITPlayer(string ip)
    {
      try
      {
        // The lock covers the store queries too, so concurrent callers wait for one another.
        lock (_dicMITSCached)
        {
        DadosLoja result;
        PadraoVO mitEncontrado = null;
        var ipCorrigido = FuncoesGerais.CorrigeIP(ip);

        //Em cache
        if (_dicMITSCached.ContainsKey(ipCorrigido))
        {
          var _inCached = _dicMITSCached[ipCorrigido];
          var agora = DateTime.Now;
          var dif = agora.Subtract(_inCached.DataUltimoAcessoRegistro);
          // Uses the Minutes component of the elapsed time: 3 min 5 s refreshes, while 2 min 50 s
          // returns the cached entry.
          if (dif.Minutes > 2)
          {
            // Search order is scale, player, player W, CastPro, totem; the first match wins.
            mitEncontrado = this.ObtemLojaController(_inCached.Loja.Codigo).EncontraBalancaPorIP(ip);

            if (mitEncontrado == null)
            {
              mitEncontrado = this.ObtemLojaController(_inCached.Loja.Codigo).EncontraMitPlayerPorIP(ip);
            }

            if (mitEncontrado == null)
            {
              mitEncontrado = this.ObtemLojaController(_inCached.Loja.Codigo).EncontraMitPlayerWPorIP(ip);
            }

            if (mitEncontrado == null)
            {
              mitEncontrado = this.ObtemLojaController(_inCached.Loja.Codigo).EncontraMitCastProPorIP(ip);
            }

            if (mitEncontrado == null)
            {
              mitEncontrado = this.ObtemLojaController(_inCached.Loja.Codigo).EncontraTotemPorIp(ip);
            }

            // If the refresh finds nothing, this block falls through to return null, and the old
            // entry stays cached so the next call tries again.
            if (mitEncontrado != null)
            {
              result = new DadosLoja();
              result.Dispositivo = mitEncontrado;
              // The store record is reloaded by code so changes to its configuration are picked
              // up.
              result.Loja = Lojas.SelecionaPorCodigo(_inCached.Loja.Codigo);
              result.DataUltimoAcessoRegistro = DateTime.Now;
              _dicMITSCached[ipCorrigido] = result; // atualiza tempo de cache
              return result;
            }

          }
          else
          {
            // Returns the cached object itself, so every caller shares the same DadosLoja
            // instance.
            return _dicMITSCached[ipCorrigido];
          }
        }
        else
        {
          // Cache miss: loads the store list and searches every store in the same device order.
          // Only a found device is cached, so unknown IPs are searched again on every call.
          var Lojas = new Alnolor.MIT.Comuns.Lojas();
          Lojas.CarregaArquivoCFGLojas();
          foreach (LojaVO loja in Lojas.LojasCadastradas)
          {
            mitEncontrado = this.ObtemLojaController(loja.Codigo).EncontraBalancaPorIP(ip);
            if (mitEncontrado == null)
            {
              mitEncontrado = this.ObtemLojaController(loja.Codigo).EncontraMitPlayerPorIP(ip);
            }

            if (mitEncontrado == null)
            {
              mitEncontrado = this.ObtemLojaController(loja.Codigo).EncontraMitPlayerWPorIP(ip);
            }

            if (mitEncontrado == null)
            {
              mitEncontrado = this.ObtemLojaController(loja.Codigo).EncontraMitCastProPorIP(ip);
            }

            if (mitEncontrado == null)
            {
              mitEncontrado = this.ObtemLojaController(loja.Codigo).EncontraTotemPorIp(ip);
            }

            if (mitEncontrado != null)
            {
              result = new DadosLoja();
              result.Dispositivo = mitEncontrado;
              result.Loja = loja;
              result.DataUltimoAcessoRegistro = DateTime.Now;
              // Add is used because the key was checked absent while holding the lock.
              _dicMITSCached.Add(ipCorrigido, result); // coloca em cache
              return result;
            }
          }
        }
        }
      }
      catch (Exception ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }

      return null;
    }

    /// <summary>
    /// Reads one player Light or CastPro by its sequential code from the store's own database. The
    /// connection string is decoded from the store configuration. Returns null when the device is
    /// not found or on any error, including a store code missing from the list.
    /// </summary>
    private DadosLoja ObtemDadosMitPlayerECast(int codigoMit, int codigoLoja, TipoMITPlayer tipoMit)
    {
      try
      {
        var Lojas = new Alnolor.MIT.Comuns.Lojas();
        Lojas.CarregaArquivoCFGLojas();
        DadosLoja result = new DadosLoja();
        result.Loja = Lojas.LojasCadastradas.Find(obj => obj.Codigo == codigoLoja);
        if (tipoMit == TipoMITPlayer.MITPlayerLight)
        {
          using (var mitPlayer = new MITPlayerLight())
          {
            var Acesso = new Alnolor.Componentes.CheckBanco();
            mitPlayer.StringConexao = Acesso.CarregaStringViaConfiguracaoViaStream(result.Loja.Configuracao);
            result.Dispositivo = mitPlayer.SelecionaPlayerPorSequencial(codigoMit);
          }
        }
        else
        {
          using (var mitCastPro = new MITCastPro())
          {
            var Acesso = new Alnolor.Componentes.CheckBanco();
            mitCastPro.StringConexao = Acesso.CarregaStringViaConfiguracaoViaStream(result.Loja.Configuracao);
            result.Dispositivo = mitCastPro.SelecionaCastProPorSequencial(codigoMit);
          }
        }
        return result.Dispositivo != null ? result : null;
      }
      catch (Exception ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        return null;
      }
    }

    /// <summary>
    /// Upload-need checks are low priority and resolved by sender IP.
    /// </summary>
    private void VerificaNecessidadeUpload(String dado, DadosProntosPTOLEventArgs e)
    {
      try
      {
        DadosLoja dispositivo = this.ObtemLojaMITPlayer(e.EnderecoRemetente);

        if (dispositivo != null)
        {
          LojaController.DadosTratamentoOPCodes info = new LojaController.DadosTratamentoOPCodes();
          info.dados = dado;
          info.dadosLoja = dispositivo;
          info.EnderecoRemetente = e.EnderecoRemetente;
          info.OpCode = OpcodeBalanca.VerificarArquivosParaNecessidadeUpload;

          this.ObtemLojaController(dispositivo.Loja.Codigo).AddMsgBaixaPrioridade(info);
        }
        else
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Loja não encontrada através do IP: {0}", e.EnderecoRemetente), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }

      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// The target device IP sits in characters 5 to 24 of the payload and is trimmed. The store is
    /// found from that target rather than the sender. The sender stays in EnderecoRemetente.
    /// </summary>
    private void EnviaSinalRestartMitPlayer(String dado, DadosProntosPTOLEventArgs e)
    {
      try
      {
        String ipPlayer = dado.Substring(5, 20).Trim();
        DadosLoja dispositivo = this.ObtemLojaMITPlayer(ipPlayer);
        if (dispositivo != null)
        {
          LojaController mitController = this.ObtemLojaController(dispositivo.Loja.Codigo);

          LojaController.DadosTratamentoOPCodes info = new LojaController.DadosTratamentoOPCodes();
          info.dados = dado;
          info.dadosLoja = dispositivo;
          info.OpCode = OpcodeBalanca.ReceberOpCodeRestart;
          info.EnderecoRemetente = e.EnderecoRemetente;
          mitController.AddMsgAltaPrioridade(info);
          info.IpMITPlayer = ipPlayer;
        }
        else
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Loja não encontrada através do IP: {0}", e.EnderecoRemetente), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }
      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// Same payload layout as the restart signal: a 20-character totem IP at offset 5 selects the
    /// store, and the request goes out at high priority.
    /// </summary>
    private void EnviaSinalApagaLogTotem(String dado, DadosProntosPTOLEventArgs e)
    {
      try
      {
        String ipTotem = dado.Substring(5, 20).Trim();
        DadosLoja dispositivo = this.ObtemLojaMITPlayer(ipTotem);
        if (dispositivo != null)
        {
          LojaController mitController = this.ObtemLojaController(dispositivo.Loja.Codigo);

          LojaController.DadosTratamentoOPCodes info = new LojaController.DadosTratamentoOPCodes();
          info.dados = dado;
          info.dadosLoja = dispositivo;
          info.OpCode = OpcodeBalanca.EnviaSinalApagaLogTotem;
          info.EnderecoRemetente = e.EnderecoRemetente;
          mitController.AddMsgAltaPrioridade(info);
          info.IpMITPlayer = ipTotem;
        }
        else
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Loja não encontrada através do IP: {0}", e.EnderecoRemetente), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }
      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// Initial and preferential requests are resolved by sender IP. SolicitarSenhaSemBotoes uses
    /// store and device codes in the payload, trying player Light first and then CastPro. If no
    /// path finds a store, the miss is logged.
    /// </summary>
    private void InformaSenhaInicial(String dado, DadosProntosPTOLEventArgs e, OpcodeBalanca opCode)
    {
      Boolean continuaBusca = true;
      try
      {
        if ((opCode == OpcodeBalanca.SolicitacaoSenhaInicial) || (opCode == OpcodeBalanca.SolicitarSenhaPreferencial))
        {
          DadosLoja dispositivo = this.ObtemLojaMITPlayer(e.EnderecoRemetente);

          if (dispositivo != null)
          {
            LojaController mitController = this.ObtemLojaController(dispositivo.Loja.Codigo);

            LojaController.DadosTratamentoOPCodes info = new LojaController.DadosTratamentoOPCodes();
            info.dados = dado;
            info.dadosLoja = dispositivo;
            info.OpCode = opCode;
            info.EnderecoRemetente = e.EnderecoRemetente;

            mitController.AddMsgAltaPrioridade(info);
            continuaBusca = false;
          }
        }
        else
        {
          continuaBusca = !this.FazRequisicaoSenhaParaMitWECast(dado, e, opCode, TipoMITPlayer.MITPlayerLight);

          if (continuaBusca)
          {
            continuaBusca = !this.FazRequisicaoSenhaParaMitWECast(dado, e, opCode, TipoMITPlayer.CastPro);
          }
        }

        if (continuaBusca)
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Loja não encontrada através do IP: {0}", e.EnderecoRemetente), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }

      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// Current-ticket requests for a totem display are resolved by sender IP and queued at high
    /// priority. The code-based fallback applies only to other opcodes.
    /// </summary>
    private void ConsultarSenhaAtual(String dado, DadosProntosPTOLEventArgs e, OpcodeBalanca opCode)
    {
      Boolean continuaBusca = true;
      try
      {
        if (opCode == OpcodeBalanca.EnviarDadosParaExibicaoTotemSenhaAtual)
        {
          DadosLoja dispositivo = this.ObtemLojaMITPlayer(e.EnderecoRemetente);

          if (dispositivo != null)
          {
            LojaController mitController = this.ObtemLojaController(dispositivo.Loja.Codigo);

            LojaController.DadosTratamentoOPCodes info = new LojaController.DadosTratamentoOPCodes();
            info.dados = dado;
            info.dadosLoja = dispositivo;
            info.OpCode = opCode;
            info.EnderecoRemetente = e.EnderecoRemetente;

            mitController.AddMsgAltaPrioridade(info);
            continuaBusca = false;
          }
        }
        else
        {
          continuaBusca = !this.FazRequisicaoSenhaParaMitWECast(dado, e, opCode, TipoMITPlayer.MITPlayerLight);

          if (continuaBusca)
          {
            continuaBusca = !this.FazRequisicaoSenhaParaMitWECast(dado, e, opCode, TipoMITPlayer.CastPro);
          }
        }

        if (continuaBusca)
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Loja não encontrada através do IP: {0}", e.EnderecoRemetente), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }

      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// Next-ticket requests follow the same split: the plain and preferential variants use the
    /// sender IP, while the no-button variant uses payload codes, trying Light then CastPro.
    /// </summary>
    private void FazIncrementoSenha(String dado, DadosProntosPTOLEventArgs e, OpcodeBalanca opCode)
    {
      Boolean continuaBusca = true;
      try
      {
        if ((opCode == OpcodeBalanca.SolicitarSenhaProximoHost) || (opCode == OpcodeBalanca.SolicitarSenhaProximoHostPreferencial))
        {
          //Verifica se a informação foi obtida de um MIT Player Light.
          DadosLoja dispositivo = this.ObtemLojaMITPlayer(e.EnderecoRemetente);

          if (dispositivo != null)
          {
            LojaController mitController = this.ObtemLojaController(dispositivo.Loja.Codigo);

            LojaController.DadosTratamentoOPCodes info = new LojaController.DadosTratamentoOPCodes();
            info.dados = dado;
            info.dadosLoja = dispositivo;
            info.OpCode = opCode;
            info.EnderecoRemetente = e.EnderecoRemetente;

            mitController.AddMsgAltaPrioridade(info);
            continuaBusca = false;
          }
        }
        else
        {
          continuaBusca = !this.FazRequisicaoSenhaParaMitWECast(dado, e, opCode, TipoMITPlayer.MITPlayerLight);

          if (continuaBusca)
          {
            continuaBusca = !this.FazRequisicaoSenhaParaMitWECast(dado, e, opCode, TipoMITPlayer.CastPro);
          }
        }

        if (continuaBusca)
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Dados Loja não encontrada: {0} {1}", dado, e.EnderecoRemetente), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }

      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// The payload starts with a 6-digit store code and a 7-digit device code. The CastPro lookup
    /// is cached under "L_{store}_MCP_{device}", and a found device has the request queued at high
    /// priority. Returns whether it was queued.
    /// </summary>
    private Boolean FazRequisicaoSenhaParaMitCastPro(String dado, DadosProntosPTOLEventArgs e, OpcodeBalanca opCode)
    {
      Boolean result = false;
      int codigoLoja = Convert.ToInt32(dado.Substring(0, 6));
      int codigoMit = Convert.ToInt32(dado.Substring(6, 7));
      DadosLoja dadosLojaMIT;
      String chaveCacheLojaMIT = "L_" + codigoLoja.ToString() + "_MCP_" + codigoMit.ToString();
      if (this._dicMITSCached.ContainsKey(chaveCacheLojaMIT))
      {
        dadosLojaMIT = this._dicMITSCached[chaveCacheLojaMIT];
        var agora = DateTime.Now;
        var dif = agora.Subtract(dadosLojaMIT.DataUltimoAcessoRegistro);
        if (dif.Minutes > 2)
        {
          dadosLojaMIT = this.ObtemDadosMitPlayerECast(codigoMit, codigoLoja, TipoMITPlayer.CastPro);
          dadosLojaMIT.DataUltimoAcessoRegistro = DateTime.Now;
          this._dicMITSCached[chaveCacheLojaMIT] = dadosLojaMIT; // atualiza tempo de cache
        }
      }
      else
      {
        dadosLojaMIT = this.ObtemDadosMitPlayerECast(codigoMit, codigoLoja, TipoMITPlayer.CastPro);
        if (dadosLojaMIT != null)
        {
          dadosLojaMIT.DataUltimoAcessoRegistro = DateTime.Now;
          this._dicMITSCached.Add(chaveCacheLojaMIT, dadosLojaMIT); //Coloca em cache
        }
      }

      if (dadosLojaMIT != null)
      {
        LojaController mitController = this.ObtemLojaController(dadosLojaMIT.Loja.Codigo);

        LojaController.DadosTratamentoOPCodes info = new LojaController.DadosTratamentoOPCodes();
        info.dados = dado;
        info.dadosLoja = dadosLojaMIT;
        info.OpCode = opCode;
        info.EnderecoRemetente = e.EnderecoRemetente;
        mitController.AddMsgAltaPrioridade(info);
        result = true;
      }
      return result;
    }

    /// <summary>
    /// Resolves a device from payload codes and queues the request at high priority on its store.
    /// Returns true when queued, so callers stop trying the other device type.
    /// </summary>
    private Boolean FazRequisicaoSenhaParaMitWECast(String dado, DadosProntosPTOLEventArgs e, OpcodeBalanca opCode, TipoMITPlayer tipoMit)
    {
      Boolean result = false;
      // A payload starting "0000120000034" gives store 12 and device 34. For CastPro the cache key
      // becomes "L_12_MW_CastPro_34", which cannot clash with the IP-keyed entries. Non-digit text
      // makes Convert throw, and the caller's catch logs it.
      int codigoLoja = Convert.ToInt32(dado.Substring(0, 6));
      int codigoMit = Convert.ToInt32(dado.Substring(6, 7));
      DadosLoja dadosLojaMIT;
      String chaveCacheLojaMIT = "L_" + codigoLoja.ToString() + "_MW_" + tipoMit.ToString() + "_" + codigoMit.ToString();
      // Only the cache check and update are locked. The store enqueue below runs outside the lock.
      lock (_dicMITSCached)
      {
      if (this._dicMITSCached.ContainsKey(chaveCacheLojaMIT))
      {
        dadosLojaMIT = this._dicMITSCached[chaveCacheLojaMIT];
        var agora = DateTime.Now;
        var dif = agora.Subtract(dadosLojaMIT.DataUltimoAcessoRegistro);
        // After the refresh window, a failed reload leaves the old entry cached but sets the local
        // to null, so this request is not queued.
        if (dif.Minutes > 2)
        {
          dadosLojaMIT = this.ObtemDadosMitPlayerECast(codigoMit, codigoLoja, tipoMit);
          if (dadosLojaMIT != null)
          {
            dadosLojaMIT.DataUltimoAcessoRegistro = DateTime.Now;
            this._dicMITSCached[chaveCacheLojaMIT] = dadosLojaMIT; // atualiza tempo de cache
          }
        }
      }
      else
      {
        dadosLojaMIT = this.ObtemDadosMitPlayerECast(codigoMit, codigoLoja, tipoMit);
        if (dadosLojaMIT != null)
        {
          dadosLojaMIT.DataUltimoAcessoRegistro = DateTime.Now;
          this._dicMITSCached.Add(chaveCacheLojaMIT, dadosLojaMIT); //Coloca em cache
        }
      }
      }
      if (dadosLojaMIT != null)
      {
        LojaController mitController = this.ObtemLojaController(dadosLojaMIT.Loja.Codigo);

        LojaController.DadosTratamentoOPCodes info = new LojaController.DadosTratamentoOPCodes();
        info.dados = dado;
        info.dadosLoja = dadosLojaMIT;
        info.OpCode = opCode;
        info.EnderecoRemetente = e.EnderecoRemetente;
        mitController.AddMsgAltaPrioridade(info);
        result = true;
      }

      return result;
    }

    /// <summary>
    /// Repeat-ticket requests: the plain and preferential variants use the sender IP, while the
    /// no-button variant uses payload codes, trying Light then CastPro.
    /// </summary>
    private void FazRepeteSenha(String dado, DadosProntosPTOLEventArgs e, OpcodeBalanca opCode)
    {
      Boolean continuaBusca = true;
      try
      {
        if ((opCode == OpcodeBalanca.SolicitacaoPedidoRepetirSenha) || (opCode == OpcodeBalanca.SolicitarPediddoRepetirSenhaPreferencial))
        {
          //Verifica se a informação foi obtida de um MIT Player Light.
          DadosLoja dispositivo = this.ObtemLojaMITPlayer(e.EnderecoRemetente);

          if (dispositivo != null)
          {
            LojaController mitController = this.ObtemLojaController(dispositivo.Loja.Codigo);

            LojaController.DadosTratamentoOPCodes info = new LojaController.DadosTratamentoOPCodes();
            info.dados = dado;
            info.dadosLoja = dispositivo;
            info.OpCode = opCode;
            info.EnderecoRemetente = e.EnderecoRemetente;

            mitController.AddMsgAltaPrioridade(info);
            continuaBusca = false;
          }
        }
        else
        {
          continuaBusca = !this.FazRequisicaoSenhaParaMitWECast(dado, e, opCode, TipoMITPlayer.MITPlayerLight);

          if (continuaBusca)
          {
            continuaBusca = !this.FazRequisicaoSenhaParaMitWECast(dado, e, opCode, TipoMITPlayer.CastPro);
          }
        }

        if (continuaBusca)
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Dados Loja não encontrada: {0} {1}", dado, e.EnderecoRemetente), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }

      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// Returns null for a store code with no running controller. Callers that call straight through
    /// the result then raise an exception inside their own try.
    /// </summary>
    private LojaController ObtemLojaController(int CodigoLoja)
    {
      //Não vai gerar caso base de dados esteja off-line
      try
      {
        return this._tabelaLojas[CodigoLoja];
      }
      catch
      {
        return null;
      }
    }

    //Métodos internos
    internal void AdicionaFilaMsgMIT(DadosEnvioMsgTCP msg)
    {
      // The address must match the TCP client key exactly. The message then joins that client's
      // own send queue; otherwise only a warning is logged.
      if (this._tabelaTcpMit.ContainsKey(msg.EnderecoIP))
      {
        this._tabelaTcpMit[msg.EnderecoIP].AdicionaMsg(msg);
      }
      else
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Protocolo do Ip: " + msg.EnderecoIP + " não encontrado.", Alnolor.Componentes.Logger.CategoriaLogAplicacao.Aviso);
      }
    }

    /// <summary>
    /// Frames one message with the given client's send PTOL and sends it through the TCP server.
    /// Failures and non-OK results are logged rather than thrown, and nothing is retried.
    /// </summary>
    public void ProcessaEnvioMensagemTCP(String msg, String IP, OpcodeBalanca opCode, Alnolor.Componentes.PTOL protocoloEnvio)
    {
      try
      {
        GeraMsgDebugPorPlayer(MethodBase.GetCurrentMethod().Name, String.Format("Início: Msg TCP enviada para player.Msg: {0}, opcode: {1}", msg, opCode), IP);


        // Normalizing the IP keeps it in the same form the server uses for its client addresses.
        IP = FuncoesGerais.CorrigeIP(IP.Trim());

        // The opcode goes out as two digits; 7 becomes "07".
        String opcode = String.Format("{0:00}", (Int32)opCode);



        // Each character is cast to a byte, keeping only its low 8 bits, matching the
        // one-byte-per-character decoding in ProcessaMsgsRecebidas.
        Byte[] dados = new byte[msg.Length];
        int x = 0;
        foreach (Char aux in msg.ToCharArray())
        {
          dados[x] = (Byte)aux;
          x++;
        }

        // The 1024-byte buffer is replaced by the out argument. qtd says how many bytes of it to
        // send.
        Byte[] temp = new Byte[1024];
        protocoloEnvio.OpCode = opcode;
        var qtd = protocoloEnvio.GeraMensagem(dados, out temp);
        // Any result other than RetornoOk is treated as a disconnected client and logged at debug
        // level.
        if (this._tcpServer.EnviaCliente(temp, qtd, IP.Trim()) != Alnolor.Componentes.Enum.RetornoTCPServer.RetornoOk)
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Não foi possível enviar a mensagem. Cliente estava desconectado. Msg: {0} OpCode: {1}  -  IP: {2}", msg, opCode, IP), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Debug);
        }

        GeraMsgDebugPorPlayer(MethodBase.GetCurrentMethod().Name, String.Format("Fim: Msg TCP enviada para player.Msg: {0}, opcode: {1}", msg, opCode), IP);
      }
      catch (Exception e)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Não foi possível enviar a mensagem. Cliente estava desconectado. Msg: {0} OpCode: {1}  -  IP: {2}", msg, opCode, IP) + " " + String.Format("Ocorreu um erro: {0}", e.Message), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Aviso);
      }
    }

    /// <summary>
    /// Display requests carry no payload. The store is resolved by sender IP and asked at high
    /// priority.
    /// </summary>
    private void RetornaDisplayBalanca(DadosProntosPTOLEventArgs e)
    {
      try
      {
        DadosLoja dispositivo = this.ObtemLojaMITPlayer(e.EnderecoRemetente);
        if (dispositivo != null)
        {
          LojaController mitController = this.ObtemLojaController(dispositivo.Loja.Codigo);
          LojaController.DadosTratamentoOPCodes info = new LojaController.DadosTratamentoOPCodes();
          info.OpCode = OpcodeBalanca.ReceberDisplayAtualDaBalanca;
          info.dadosLoja = dispositivo;
          info.EnderecoRemetente = e.EnderecoRemetente;
          mitController.AddMsgAltaPrioridade(info);
        }
        else
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Loja não encontrada através do IP: {0}", e.EnderecoRemetente), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }
      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// Date-time requests carry no payload either. The store is resolved by sender IP and queued at
    /// high priority.
    /// </summary>
    private void RetornaDataHora(DadosProntosPTOLEventArgs e)
    {
      try
      {
        DadosLoja dispositivo = this.ObtemLojaMITPlayer(e.EnderecoRemetente);
        if (dispositivo != null)
        {
          LojaController mitController = this.ObtemLojaController(dispositivo.Loja.Codigo);
          LojaController.DadosTratamentoOPCodes info = new LojaController.DadosTratamentoOPCodes();
          info.OpCode = OpcodeBalanca.ReceberDataHoraAtual;
          info.dadosLoja = dispositivo;
          info.EnderecoRemetente = e.EnderecoRemetente;
          mitController.AddMsgAltaPrioridade(info);
        }
        else
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Loja não encontrada através do IP: {0}", e.EnderecoRemetente), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }
      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// Payload layout: a 5-digit player code, then a 20-character player IP that is trimmed before
    /// lookup. The store is found from that IP and the upload is queued at low priority.
    /// </summary>
    private void FazUploadArquivos(String dados)
    {
      try
      {
        Int32 pos = 0;
        int CodigoMitPlayer = Convert.ToInt32(dados.Substring(pos, 5));
        pos = 5;
        String IpPlayer = dados.Substring(pos, 20).Trim();

        DadosLoja dispositivo = this.ObtemLojaMITPlayer(IpPlayer);
        if (dispositivo != null)
        {
          LojaController mitController = this.ObtemLojaController(dispositivo.Loja.Codigo);
          LojaController.DadosTratamentoOPCodes info = new LojaController.DadosTratamentoOPCodes();
          info.dados = dados;
          info.dadosLoja = dispositivo;
          info.OpCode = OpcodeBalanca.ReceberArquivosNecessitadoAtualizar;
          info.CodigoMitPlayer = CodigoMitPlayer;
          info.IpMITPlayer = IpPlayer;
          mitController.AddMsgBaixaPrioridade(info);
        }
        else
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Loja não encontrada através do IP: {0}", IpPlayer), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }
      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }
    /// <summary>
    /// Same layout as FazUploadArquivos, but the 20-character IP field is used as read, with its
    /// padding.
    /// </summary>
    private void FazUploadVersaoPlayer(String dados)
    {
      try
      {
        Int32 pos = 0;
        int CodigoMitPlayer = Convert.ToInt32(dados.Substring(pos, 5));
        pos = 5;
        String IpPlayer = dados.Substring(pos, 20);

        DadosLoja dispositivo = this.ObtemLojaMITPlayer(IpPlayer);
        if (dispositivo != null)
        {
          LojaController mitController = this.ObtemLojaController(dispositivo.Loja.Codigo);
          LojaController.DadosTratamentoOPCodes info = new LojaController.DadosTratamentoOPCodes();
          info.dados = dados;
          info.dadosLoja = dispositivo;
          info.OpCode = OpcodeBalanca.ReceberArquivoNovaVersaoPlayer;
          info.CodigoMitPlayer = CodigoMitPlayer;
          info.IpMITPlayer = IpPlayer;

          mitController.AddMsgBaixaPrioridade(info);
        }
        else
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Loja não encontrada através do IP: {0}", IpPlayer), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }
      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }
    /// <summary>
    /// Runs on each control pass. For every registered store it may purge logs and check database
    /// usage, both hourly. It then starts a controller for new stores, or restarts one whose
    /// connection string changed.
    /// </summary>
    private void VerificaLojas()
    {

      try
      {
        Boolean limpaLogTela;
        Boolean verificaUsoBD;

        this.ChecaManutencaoLojas(out limpaLogTela, out verificaUsoBD);

        using (var BD = new CheckBanco())
        {

          Alnolor.MIT.Comuns.Lojas Lojas = new Alnolor.MIT.Comuns.Lojas();
          Lojas.CarregaArquivoCFGLojas();
          foreach (LojaVO loja in Lojas.LojasCadastradas)
          {
            // The connection string is decoded on every pass and compared below to detect
            // configuration changes.
            String ConexaoBanco = BD.CarregaStringViaConfiguracaoViaStream(loja.Configuracao);
            // Alteração para mover metodo de controle de logs para o serivço permitindo que esse serviço seja executado mesmo quem nehum computador esteja executando o MiT Manager
            if (limpaLogTela && FuncoesGerais.ValidaConexaoBD(ConexaoBanco))
            {
              try
              {
                Alnolor.Componentes.Logger.Logger.ApagaLogs(ConexaoBanco, 300000);
              }
              catch
              {
                //Falha em apagar logs...  Vai tentar mais tarde...
              }
            }


            if (verificaUsoBD)
            {
              Alnolor.MIT.Comuns.VO.BDDadosVO uso = FuncoesGerais.ObtemDadosDeUsoBD(ConexaoBanco);
              // Usage of 9,500 out of 10,000 gives 95, which reaches the 90 threshold and writes a
              // warning to that store's database log.
              double usoEMPercentual = (Convert.ToDouble(uso.EspacoUtilizado) * 100) / Convert.ToDouble(uso.EspacoPadraoMaximo);
              if (usoEMPercentual >= 90)
              {
                try
                {
                  var msg = String.Format("O limite padrão do banco de dados é de {0} MB e o utilizado atualmente é de {1} MB ({2}% do Limite).", uso.EspacoPadraoMaximo, uso.EspacoUtilizado, Math.Round(usoEMPercentual,1));
                  LoggerApp.GeraLogBD(ConexaoBanco, loja.Codigo, MethodBase.GetCurrentMethod().Name, msg, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Geral);
                }
                catch(Exception ex)
                {
                  LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
                }

              }
            }



            // A new controller joins the table only if Inicializa returns true; otherwise the next
            // pass tries again. Players from ListaMits are marked "Inoperante" in either case,
            // after the TryAdd so AtualizaStatusPlayers can find the controller.
            if (!this._tabelaLojas.ContainsKey(loja.Codigo))
            {
              LojaController e = new LojaController();
              e.Loja = loja.Codigo;
              e.Conexao = ConexaoBanco;
              if (e.Inicializa())
              {
                _tabelaLojas.TryAdd(loja.Codigo, e);
              }

              this.CarregaMitPlayerLoja(e.ListaMits());
            }
            else
            {
              // A changed connection string restarts the existing controller in place rather than
              // replacing it.
              if (this._tabelaLojas[loja.Codigo].Conexao != ConexaoBanco)
              {
                this._tabelaLojas[loja.Codigo].Encerra();
                this._tabelaLojas[loja.Codigo].Conexao = ConexaoBanco;
                this._tabelaLojas[loja.Codigo].Inicializa();
              }
            }
          }
        }
      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.ToString(), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        // Errors are logged with the full stack and also shown through MsgAlnolor.
        Alnolor.Componentes.MsgAlnolor.Show(String.Format("Ocorreu um erro: {0}", Ex.Message));
      }
    }

    /// <summary>
    /// Both start at DateTime.MinValue, so the first ChecaManutencaoLojas call sets both flags.
    /// </summary>
    private DateTime _FLastManutencaoLog;
    private DateTime _FLastManutencaoBD;

    /// <summary>
    /// Each flag becomes true at most once per 60 minutes, and the timestamp is reset when it
    /// fires.
    /// </summary>
    private void ChecaManutencaoLojas(out bool limpaLogs, out bool verificaUsoBD)
    {
      limpaLogs = false;
      if (DateTime.Now.Subtract(this._FLastManutencaoLog).TotalMinutes >= 60)
      {
        this._FLastManutencaoLog = DateTime.Now;
        limpaLogs = true;
      }

      verificaUsoBD = false;
      if (DateTime.Now.Subtract(this._FLastManutencaoBD).TotalMinutes >= 60)
      {
        this._FLastManutencaoBD = DateTime.Now;
        verificaUsoBD = true;
      }
    }

    /// <summary>
    /// A null list is skipped.
    /// </summary>
    private void CarregaMitPlayerLoja(List<MitVO> lstMITPlayer)
    {
      if (lstMITPlayer != null)
      {
        foreach (var player in lstMITPlayer)
        {
          AtualizaStatusPlayers(player.EnderecoIP, "Inoperante");
        }
      }
    }

    /// <summary>
    /// Restarts stopped companion services. The WCF service is not started while
    /// VerificarArquivoAtualizando reports an update in progress. The web hoster is started
    /// whenever it is installed and stopped.
    /// </summary>
    private static void VerificaServicos()
    {
      try
      {
        using (ServiceController sc = new ServiceController("MitServiceWCF"))
        {
          // The && short-circuits, so Status is not read when the service is not installed.
          if ((FuncoesGerais.VerificaServicoInstalado("MitServiceWCF")) && (sc.Status == ServiceControllerStatus.Stopped))
          {
            if (!Alnolor.MIT.Comuns.Helpers.FuncoesInstalador.VerificarArquivoAtualizando())
            {
              sc.Start();
            }
          }
        }
      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
      try
      {
        if (FuncoesGerais.VerificaServicoInstalado("MitServiceWebHoster"))
        {
          using (ServiceController sc = new ServiceController("MitServiceWebHoster"))
          {
            if (sc.Status == ServiceControllerStatus.Stopped)
            {
              sc.Start();
            }
          }
        }
      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }



    /// <summary>
    /// Returns true as soon as any store with a reachable database names this computer as
    /// responsible for communication. Unreachable stores are skipped.
    /// </summary>
    private Boolean ComputadorResponsavelPelaComunicacao()
    {
      Alnolor.MIT.Comuns.Lojas Lojas = new Alnolor.MIT.Comuns.Lojas();
      Lojas.CarregaArquivoCFGLojas();
      var ConexaoBanco = String.Empty;
      var ConComunicacao = false;
      //Este controle é necessário pois caso exista mais de uma loja e o computador atual é responsavel apenas por uma delas não faz sentido o serviço no computador ficar ativo fazendo implorar a performance e estabilidade da maquina
      foreach (Alnolor.MIT.Comuns.VO.LojaVO loja in Lojas.LojasCadastradas)
      {
        using (var BD = new CheckBanco())
        {
          ConexaoBanco = BD.CarregaStringViaConfiguracaoViaStream(loja.Configuracao);
          if (FuncoesGerais.ValidaConexaoBD(ConexaoBanco))
          {
            ConComunicacao = FuncoesGerais.VerificaSeComputadorRespComunicacao(ConexaoBanco, loja.Codigo);
            if (ConComunicacao) break;
          }
        }
      }
      return ConComunicacao;
    }

    /// <summary>
    /// Main control loop. It initializes the hardkey and sync controllers first, then polls every
    /// 200 ms and does its work only during even seconds, or on the first pass.
    /// </summary>
    private void ControleThread()
    {
      var primeiraExecucao = true;
      HKController.Instancia.Inicializa(true);
      PedidoDeSincronizacaoController.Instancia.Inicializa();
      Stopwatch timeVerificacaoServicos = new Stopwatch();
      timeVerificacaoServicos.Restart();
      while (this._threadAtiva)
      {
        try
        {
          // With a 200 ms sleep the body runs several times within one even second; at second 14
          // it can run about five times.
          if ((DateTime.Now.Second % 2 == 0) || primeiraExecucao)
          {
            // Every tenth second, TScan ownership and both debug modes are re-evaluated.
            if ((DateTime.Now.Second % 10 == 0) || primeiraExecucao)
            {
              this.TrataInicializacaoTScan();

              InformacoesMIT.VerificaModoDebug();
              this.VerificaModoDebugPorMiT();

            }

            primeiraExecucao = false;
            //Verifica se os serviços estão ativos
            if (timeVerificacaoServicos.Elapsed.TotalMinutes >= MitController.CONSTANTES.TIMEOUT_FUNCIONAMENTO_SERVICO) // manter menor que o tempo minimo para deixar um serviço parado
            {
              timeVerificacaoServicos.Restart();
              // Services are checked at most once per TIMEOUT_FUNCIONAMENTO_SERVICO minutes,
              // measured by the stopwatch.
              VerificaServicos();
            }
            this.VerificaLojas();
            // The server is rebuilt whenever it is missing, for instance after no hardkey or an
            // error. Port and key defaults apply when no configuration row exists.
            if (this._tcpServer == null)
            {
              int portaTCP = 9050;
              int portaMitW = 5000;
              int portaMitHTTP = 6010;
              int portaMitTCPW = 6015;
              this._chaveCripto = "0000";
              this._usePing = false;
              System.Data.DataRow result = Lojas.CarregaConfigMitManager();
              if (result != null)
              {
                portaTCP = Convert.ToInt32(result["PORTA"]);
                this._chaveCripto = result["CHAVE_CRIPTO"].ToString();
                this._usePing = Convert.ToBoolean(result["UTILIZA_ICMP"]);

                portaMitW = FuncoesGerais.ObtemValorPortaMITW(result);
                portaMitTCPW = FuncoesGerais.ObtemValorPortaWCFTCP(result);
                portaMitHTTP = FuncoesGerais.ObtemValorPortaWCFHTTP(result);
              }
              this.FazInicializacaoServerAlnolor(portaTCP, this._chaveCripto, portaMitW, portaMitHTTP, portaMitTCPW);
            }
          }
          System.Threading.Thread.Sleep(200);
        }
        catch (Exception Ex)
        {
          LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }
      }
    }

    /// <summary>
    /// Starts TScan on PORTA_TSCAN_PARA_MANAGER when this computer is responsible for
    /// communication, and stops it otherwise. ControleThread calls this every ten seconds.
    /// </summary>
    private void TrataInicializacaoTScan()
    {
      if (this.ComputadorResponsavelPelaComunicacao())
      {
        if (!TScan.Instancia.Enabled)
        {
          Alnolor.Componentes.TScan.Instancia.Aplicacao = CONSTANTES.NOME_TSCAN;
          Alnolor.Componentes.TScan.Instancia.Versao = "7.0.97";
          Alnolor.Componentes.TScan.Instancia.Start(CONSTANTES.PORTA_TSCAN_PARA_MANAGER);
        }
      }
      else
      {
        if (TScan.Instancia.Enabled)
        {
          TScan.Instancia.Stop();
        }
      }
    }

    /// <summary>
    /// Backup scheduler. Except under a debugger it first waits 60 s. After that it checks the
    /// database backup every 10 s and the player W log size every 60 s, sleeping 500 ms between
    /// checks.
    /// </summary>
    private void GerenciamentoBackup()
    {
      try
      {
        Stopwatch controle = new Stopwatch();
        Stopwatch controleBackUpLog = new Stopwatch();

        if (!Debugger.IsAttached)
        {
          FuncoesGerais.Wait((60 * 1000), ref _threadAtiva);
        }

        controle.Restart();

        controleBackUpLog.Restart();
        while (this._threadAtiva)
        {
          if (controle.ElapsedMilliseconds > (10 * 1000))
          {
            this.VerificaInicioBackup();
            controle.Restart();
          }

          if (controleBackUpLog.ElapsedMilliseconds > (60 * 1000))
          {
            VerificaInicioBackupLogMitPlayerW();
            controleBackUpLog.Restart();
          }

          Thread.Sleep(500);
        }

        controle.Stop();
      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }

    /// <summary>
    /// Once a minute it sweeps all sequenced-message entries and drops those whose arrival is at
    /// least TIME_KEEP_MESSAGE minutes old. Removing during enumeration is allowed by
    /// ConcurrentDictionary.
    /// </summary>
    private void LimparMsgsNovoMit()
    {
      try
      {
        while (this._threadAtiva)
        {
          //limpa respostas antigas do mit
          foreach (var pair in _tabelaDevicesSequencialMsgs)
          {
            foreach (var _seq in pair.Value)
            {
              // An entry that arrived 31 minutes ago is removed, while one from 29 minutes ago
              // stays.
              if (DateTime.Now.Subtract(_seq.Value.horarioChegada).TotalMinutes >= CONSTANTES.TIME_KEEP_MESSAGE)
              {
                pair.Value.TryRemove(_seq.Key, out var dic);
              }
            }
          }
          MetodosShared.Wait(60 * 1000, ref _threadAtiva);
        }
      }
      catch (Exception Ex)
      {
        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
      }
    }
    /// <summary>
    /// Starts the daily backup once today's scheduled time has passed and no backup is recorded for
    /// today. It runs only if this computer is responsible for at least one store.
    /// </summary>
    private void VerificaInicioBackup()
    {
      var negocioBackup = new Alnolor.MIT.Comuns.Negocio.BackupNegocio();
      Alnolor.MIT.Comuns.VO.BackupVO dados = negocioBackup.Carrega();
      if (dados != null)
      {
        if (dados.Ativo)
        {
          bool iniciaBackup = false;
          String formatoData = "dd/MM/yyyy";
          // Dates are compared as dd/MM/yyyy text. With a 02:00 schedule and the last backup on
          // the previous day, 02:05 starts it while 01:30 waits.
          if (!dados.DataUltimoBkp.ToString(formatoData).Equals(DateTime.Now.ToString(formatoData)))
          {
            var agora = DateTime.Now.Date;
            var dataHoraBackup = agora.Add(dados.HorarioBackup.TimeOfDay);
            iniciaBackup = DateTime.Now > dataHoraBackup;
          }

          if (iniciaBackup)
          {
            iniciaBackup = false;
            Alnolor.MIT.Comuns.Lojas Lojas = new Alnolor.MIT.Comuns.Lojas();
            Lojas.CarregaArquivoCFGLojas();
            var Acesso = new Alnolor.Componentes.CheckBanco();

            foreach (Alnolor.MIT.Comuns.VO.LojaVO loja in Lojas.LojasCadastradas)
            {
              if (FuncoesGerais.VerificaSeComputadorRespComunicacao(Acesso.CarregaStringViaConfiguracaoViaStream(loja.Configuracao), loja.Codigo))
              {
                iniciaBackup = true;
                break;
              }
            }

            if (iniciaBackup)
            {
              // All registered stores are passed to the backup, not just the ones this computer is
              // responsible for.
              negocioBackup.EfetuaBackup(dados, true, Lojas.LojasCadastradas, null);
            }
          }
        }
      }
    }

    /// <summary>
    /// Passes the player W hoster log file and a 20,000,000-byte limit to the compress-and-delete
    /// helper. Failures are only logged at debug level.
    /// </summary>
    private static void VerificaInicioBackupLogMitPlayerW()
    {
      string ARQUIVO_LOG = System.IO.Path.Combine(InfoProduto.AreaSalvacaoDadosComum() + @"\LOG", CONSTANTES.ARQUIVO_LOG_HOSTER_PLAYER_W);

      try
      {
        long LIMITE_CONSUMO_BYTES = 20000000;
        FuncoesGerais.CompactaEExcluirArquivoOriginal(ARQUIVO_LOG, LIMITE_CONSUMO_BYTES);
      }
      catch (Exception ex)
      {
        Alnolor.Componentes.Logger.Logger.GeraLog($"Não foi possivel compactar o arquivo de log para dimunir espaço, caminho:{ARQUIVO_LOG}, erro:{ex.Message} ", Alnolor.Componentes.Logger.CategoriaLogAplicacao.Debug);
      }

    }
  }
}
