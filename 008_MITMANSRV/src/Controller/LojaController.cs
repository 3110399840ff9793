/*
 * Coordinates one store's players, scales and ticket numbers from two background threads started
 * by Inicializa. The control thread waits for the database, seeds configuration, then every 50 ms
 * runs timed jobs: imports, status sweeps, FTP uploads of programming files and draining of the
 * low-priority list. The priority thread dequeues ticket and display opcodes one at a time. Those
 * opcodes go through IncrementaSenha and AtualizaSenha, which keep per-key numbers in listaSenhas,
 * and are delivered as TCP messages through MitController or as database rows. Both threads act
 * only while bancoDeDadosValido and compResponsavelPelaComunicacao hold, and Loja and Conexao must
 * be set before Inicializa.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Alnolor.Componentes;
using Alnolor.Componentes.Eventos;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.GradeLight;
using Alnolor.MIT.MobileLib.GradeLight;
using Alnolor.MIT.Comuns.Helper;
using Alnolor.MIT.Comuns.Negocio;
using Alnolor.MIT.Comuns.VO;
using Balanca = Alnolor.MIT.Comuns.Balanca;
using Logger = Alnolor.Componentes.Logger;
using Alnolor.MIT.MobileLib.Enumerates;

namespace MIT_MAN_SRV.Controller
{
    /// <summary>
    /// One instance serves one store. Every repository object it creates receives Conexao, and logs
    /// and integration folders use Loja, so both properties must be assigned before Inicializa
    /// starts the threads.
    /// </summary>
    public class LojaController
    {
        /// <summary>
        /// Serializes uploads and the upload-time table. GeraUploadParaMIT,
        /// VerificaNecessidadeUpArquivos and AtualizaListaMitsAtualizados all lock it.
        /// VerificaNecessidadeUpArquivos calls GeraUploadParaMIT while holding it, and
        /// TransmitirProgramacao reaches AtualizaListaMitsAtualizados inside that same lock. This
        /// works because Monitor locks are reentrant on the owning thread.
        /// </summary>
        private readonly object locker = new object();

        #region Atributos
        /// <summary>
        /// Configuration row returned by RetornaConfiguracao. It is reused while swCfgCached shows
        /// at most 10 000 ms since the last load, so a configuration change reaches this controller
        /// within about 10 s.
        /// </summary>
        private ConfiguracaoVO cfgCached = null;
        private readonly Stopwatch swCfgCached = new Stopwatch();
        /// <summary>
        /// Held by EnviaMsgParaMitServer around building and sending one message on the shared
        /// static TCP client, followed by a 500 ms pause. This keeps two sends from mixing their
        /// bytes.
        /// </summary>
        private object _lock = new object();

        /// <summary>
        /// True for the whole of GeraUploadParaMIT. New upload requests, MonitoraMITs,
        /// TrataOPcodeDataAtualizacaoMP and part of AtualizaStatusPlayers read it and skip their
        /// work while a transfer is running.
        /// </summary>
        public bool EfetuandoFTP { get; set; }
        /// <summary>
        /// Last ticket number per key. Traditional players use M_&lt;sequencial&gt;, light and
        /// cast-pro players W_&lt;sequencial&gt;, and the department modes D_&lt;departamento&gt;.
        /// IncrementaSenha empties it whenever the configured TipoEnvioSenha changes.
        /// </summary>
        private readonly ConcurrentDictionary<String, int> listaSenhas = new ConcurrentDictionary<String, int>();
        /// <summary>
        /// Player sequencial mapped to the time of its last fully successful programming upload. It
        /// is written only by AtualizaListaMitsAtualizados, under locker.
        /// </summary>
        private readonly Hashtable listaUltimaAtualizaoMIT = new Hashtable();
        /// <summary>
        /// Loop condition for both worker threads. It is also passed by ref to FuncoesGerais.Wait
        /// during the database wait, so a shutdown can interrupt the 5 s pauses there.
        /// </summary>
        private bool threadAtiva;
        private Thread threadControle;
        private Thread threadMsgsAltaPrioridade;
        /// <summary>
        /// A single FTP client shared by every transfer. While GeraUploadParaMIT runs, its Tag
        /// holds the sequencial of the player being served, so the event handlers can report
        /// against that player. Tag is reset to null in the finally.
        /// </summary>
        private FTPClient clientFTP;
        /// <summary>
        /// Static, so every LojaController in the process shares one connection to the server and
        /// one PTOL message builder. EnviaMsgParaMitServer rebuilds both whenever the connection is
        /// missing or not connected.
        /// </summary>
        private static TCPClientAlnolor _clientTol;
        private static PTOL _ptol;
        /// <summary>
        /// Mode last seen by IncrementaSenha. When configuration returns a different mode, the
        /// cache is cleared so numbers kept under the old mode's keys do not seed the new one.
        /// </summary>
        private TipoEnvioSenhaEnum FUltipoTipoEnvioSenha = TipoEnvioSenhaEnum.UmaParaCadaMIT;
        /// <summary>
        /// FIFO of slow work: status-date checks, forced uploads, version updates and IP changes.
        /// AddMsgBaixaPrioridade appends to it and the control thread drains it. Every access locks
        /// the list object itself.
        /// </summary>
        private readonly List<DadosTratamentoOPCodes> listaOpcodesPrioridadeBaixa = new List<DadosTratamentoOPCodes>();
        /// <summary>
        /// Concurrent queue of ticket, display, clock, restart and preferential-ticket opcodes.
        /// threadMsgsAltaPrioridade dequeues one item per pass.
        /// </summary>
        private readonly ConcurrentQueue<DadosTratamentoOPCodes> filaOpCodesPrioridadeAlta = new ConcurrentQueue<DadosTratamentoOPCodes>();
        //
        private Stopwatch swLogFalhaUltimaSenha = new Stopwatch();

        //
        private readonly ConcurrentDictionary<string, MITStatusVO> tabelaStatusPlayer = new ConcurrentDictionary<string, MITStatusVO>();

        /// <summary>
        /// Traditional players keyed by IP after trimming and FuncoesGerais.CorrigeIP.
        /// TrataReinicioTabelaMitPlayer rebuilds it from the database at most every 360 s. The
        /// status cache tabelaStatusPlayer declared just above is also keyed by player IP and
        /// mirrors rows saved through MITStatus.Salva.
        /// </summary>
        private readonly ConcurrentDictionary<string, MitVO> tabelaPlayer = new ConcurrentDictionary<string, MitVO>();
        /// <summary>
        /// Not started until the first lookup. TrataReinicioTabelaMitPlayer therefore loads the
        /// table on its first call and then only after 360 s.
        /// </summary>
        private readonly Stopwatch swtabelaPlayer = new Stopwatch();
        /// <summary>
        /// Ticks of the last VerificaStatusPlayers sweep. It starts at 0, so the first sweep runs
        /// at once and compares against a gap of thousands of years. That means no player is marked
        /// 'Inoperante' on the first sweep.
        /// </summary>
        private long TempoUltimaVerificacaoStatusPlayer;
        /// <summary>
        /// Per-sender counter of status-date messages, used by TrataOPcodeDataAtualizacaoMP to
        /// allow the application version check on every 20th message from an IP. Access goes
        /// through Monitor.TryEnter with a 2500 ms limit.
        /// </summary>
        private readonly Hashtable tabelaSolicitaAtualizacao = new Hashtable();
        /// <summary>
        /// Offset where ObterDataUltimaSenha reads four HHmm characters from a stored ticket
        /// message.
        /// </summary>
        public int INDICE_INICIO_TIME = 71;


        /// <summary>
        /// Created in Inicializa after both threads start. The preferential-ticket, cloud-ticket,
        /// delay and dropout handlers and the 10 s feedback pass in the control loop all use it.
        /// </summary>
        private Alnolor.MIT.Comuns.Negocio.SenhaPreferencialNegocio _senhaPreferencialNegocio;
        
        /// <summary>
        /// Result of FuncoesGerais.VersaoBancoValida, refreshed every 10 s by the control thread.
        /// The priority thread processes nothing while it is false.
        /// </summary>
        private bool bancoDeDadosValido;
        /// <summary>
        /// True only when the database is valid and VerificaSeComputadorRespComunicacao confirms
        /// this computer. Both flags must be true for either thread to do its main work and for
        /// most replies to be queued to MitController. A computer that is not the one in charge
        /// therefore stays silent.
        /// </summary>
        private bool compResponsavelPelaComunicacao;

        #endregion

        #region Propriedades

        /// <summary>
        /// Store number, used in log entries, repository calls, the four-digit integration folder
        /// name and the cast-pro and external API calls.
        /// </summary>
        public int Loja { get; set; }

        /// <summary>
        /// Database connection string handed to every repository object created here.
        /// </summary>
        public string Conexao { get; set; }

        #endregion

        /// <summary>
        /// Evento disparado ao enviar um determinado arquivo para o mit player
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Dados"></param>
        private void onArquivoEnviadoFTP(Object sender, EventoPadrao Dados)
        {
            // Arg2 and Arg3 carry the current position and the total count. For example, 3 and 12
            // set the served player's status to 'Enviando arquivo 3 de 12'.
            int posicaoAtualProcessando = Convert.ToInt32(Dados.Arg2);
            int quantidadeTotalArquivos = Convert.ToInt32(Dados.Arg3);
            // Tag is null outside GeraUploadParaMIT, for example during
            // FazUploadArquivoConfigMitManager, so progress of those transfers is not written to
            // any status row.
            if ((sender as FTPClient).Tag != null)
            {
                this.AtualizaStatus((sender as FTPClient).Servidor,
                                    (Int32)((sender as FTPClient).Tag),
                                    String.Format("Enviando arquivo {0} de {1}", posicaoAtualProcessando, quantidadeTotalArquivos));
            }
        }

        /// <summary>
        /// Evento disparado em caso de erro no upload
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Dados"></param>
        private void onErroFTPClient(Object sender, EventoPadrao Dados)
        {
            string mensagemErro = Dados.Arg1;
            string processo = Dados.Arg2;
            string arquivo = Dados.Arg3;
            // When Tag is set, the log text starts with the player sequencial, so the entry shows
            // which player failed. Otherwise the prefix is empty.
            string mitPlayer = (sender as FTPClient).Tag != null ? String.Format("MIT-PLAYER = {0}:", (sender as FTPClient).Tag) : String.Empty;

            // Failures during directory listing are not logged. Every other failure is written
            // with the process name, the message and the file name.
            if (!processo.ToUpper().Contains("LISTFILES")) // Possível overhead para identificar quando tal processamento se trata de pesquisa de arquivos em diretórios específicos
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, processo, mitPlayer + mensagemErro + " - " + String.Format("Arquivo : {0}", arquivo), Logger.CategoriaLogAplicacao.admin);
            }
        }

        /// <summary>
        /// Recarrega a tabela de MIT Players em memória a cada 6 minutos
        /// </summary>
        private void TrataReinicioTabelaMitPlayer()
        {
            // Runs on the first call and then each time 360 s have passed. The finally restarts
            // the clock even if loading throws, so a failing database is tried again only after
            // another 6 minutes.
            if (!swtabelaPlayer.IsRunning || swtabelaPlayer.Elapsed.TotalSeconds >= 360)
            {
                try
                {
                    // ListaMits returns null after logging on error. In that case the table is
                    // left empty until the next reload.
                    tabelaPlayer.Clear();
                    List<MitVO> listaMits = ListaMits();
                    if (listaMits != null)
                    {
                        foreach (MitVO mit in listaMits)
                        {
                            // Addresses are trimmed and normalized before use as keys, so lookups
                            // match whatever formatting was stored. TryAdd keeps the first player
                            // when two rows share an address.
                            string ip = FuncoesGerais.CorrigeIP(mit.EnderecoIP.Trim());
                            tabelaPlayer.TryAdd(ip, mit);
                        }
                    }
                }
                finally
                {
                    swtabelaPlayer.Restart();
                }
            }
        }

        /// <summary>
        /// Rotina de inicialização da thread que controla os MITs
        /// </summary>
        public bool Inicializa()
        {
            // Returns true only when the FTP client, both threads and the preferential-ticket
            // object were all created. Any exception is logged, shown in a message box and turned
            // into false. A thread started before the failure keeps running.
            bool inicializadoComSucesso = false;

            try
            {
                // instancia e inicializa o controlador de ftp 
                clientFTP = new FTPClient();
                // Unsubscribing first guarantees a single subscription per handler. On the
                // brand-new client the removal has no effect.
                clientFTP.onEnvioArquivo -= new EventHandler<EventoPadrao>(this.onArquivoEnviadoFTP);
                clientFTP.onEnvioArquivo += new EventHandler<EventoPadrao>(this.onArquivoEnviadoFTP);

                clientFTP.onErro -= new EventHandler<EventoPadrao>(this.onErroFTPClient);
                clientFTP.onErro += new EventHandler<EventoPadrao>(this.onErroFTPClient);

                // Subindo a thread
                threadAtiva = true;
                // Both threads are background threads, so they do not keep the process alive. They
                // leave their loops when threadAtiva turns false.
                threadControle = new Thread(ControleThread);
                threadControle.Name = "MIT 7 - LojaController - threadControle";
                threadControle.IsBackground = true;
                threadControle.Start();

                threadMsgsAltaPrioridade = new Thread(ControlethreadMsgsAltaPrioridade);
                threadMsgsAltaPrioridade.Name = "MIT 7 - LojaController - threadMsgsAltaPrioridade";
                threadMsgsAltaPrioridade.IsBackground = true;
                threadMsgsAltaPrioridade.Start();

                // Built after the threads start. The control thread first uses it 10 s into its
                // main loop, after the database wait. The priority thread acts only once
                // bancoDeDadosValido has been set by that loop.
                _senhaPreferencialNegocio = new SenhaPreferencialNegocio(this.Conexao, ref this.threadAtiva);

                inicializadoComSucesso = true;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                inicializadoComSucesso = false;
                MsgAlnolor.Show(MethodBase.GetCurrentMethod().Name + " : " + ex.Message);
            }
            return inicializadoComSucesso;
        }

        /// <summary>
        /// Finalização da thread LojaController
        /// </summary>
        public void Encerra()
        {
            // Clears the loop flag, then gives the control thread 500 ms and the priority thread
            // 100 ms to finish before Abort is called on each. An exception from Join or Abort is
            // swallowed, so Encerra never throws.
            threadAtiva = false;
            try
            {
                if (!threadControle.Join(500))
                {
                    threadControle.Abort();
                }
                if (!threadMsgsAltaPrioridade.Join(100))
                {
                    threadMsgsAltaPrioridade.Abort();
                }
            }
            catch { } // Se caiu uma exceção teve erro de thread abortada
        }

        /// <summary>
        /// Notificar apenas para a thread iniciar seu encerramento
        /// </summary>
        public void NotificaEncerramento()
        {
            // Only clears the flag. Each thread finishes its current pass and exits on its own,
            // without the joins and aborts of Encerra.
            threadAtiva = false;
        }

        /// <summary>
        /// Método responsável por adicionar alguns opcodes a fila de processamento de prioridade baixa
        /// </summary>
        /// <param name="info"></param>
        public void AddMsgBaixaPrioridade(DadosTratamentoOPCodes info)
        {
            // Locks the list, the same object TrataFilaBaixaPrioridade locks when it reads and
            // removes the head.
            lock (listaOpcodesPrioridadeBaixa)
            {
                bool tratarInsercao = true;

                // Status-date and IP-change messages are collapsed per sender. While one with the
                // same EnderecoRemetente and opcode is still waiting, a new one is discarded. For
                // example, three ATUALIZATIPODEATUALIZACAO messages from one IP before the next
                // drain leave a single entry. Every other opcode is appended.
                if (info.OpCode == OpcodeBalanca.ATUALIZATIPODEATUALIZACAO) // Se for mensagem de data de atualização do player
                {
                    tratarInsercao = !listaOpcodesPrioridadeBaixa.Exists(obj => obj.EnderecoRemetente == info.EnderecoRemetente &&
                                                                                obj.OpCode == OpcodeBalanca.ATUALIZATIPODEATUALIZACAO);
                }
                else if (info.OpCode == OpcodeBalanca.IPDESTNOVO) // Se for mensagem de troca de IP
                {
                    tratarInsercao = !listaOpcodesPrioridadeBaixa.Exists(obj => obj.EnderecoRemetente == info.EnderecoRemetente &&
                                                                                obj.OpCode == OpcodeBalanca.IPDESTNOVO);
                }

                if (tratarInsercao)
                {
                    listaOpcodesPrioridadeBaixa.Add(info);
                }
            }
        }

        /// <summary>
        /// Método responsável por adicionar alguns opcodes a fila de processamento de prioridade alta
        /// </summary>
        /// <param name="info"></param>
        public void AddMsgAltaPrioridade(DadosTratamentoOPCodes info)
        {
            // No de-duplication: every message is queued and handled in arrival order by the
            // priority thread.
            this.filaOpCodesPrioridadeAlta.Enqueue(info);
        }

        /// <summary>
        /// Gera o pedido para um MIT Player
        /// </summary>
        /// <param name="mit">instância de mit player</param>
        /// <param name="tipoAtualizacao">Tipo de atualização a ser realizada</param>
        /// <param name="AtualizarAplicacao"></param>
        /// <param name="AtualizaArquivos"></param>
        private void GeraUploadParaMIT(MIT mit, int tipoAtualizacao, bool AtualizarAplicacao = false, bool AtualizaArquivos = true)
        {
            // Returns at once while another transfer is marked as running. The request is dropped,
            // not queued, and the next status-date message from the player can trigger it again.
            if (EfetuandoFTP)
            {
                return;
            }

            // Inside locker, only the computer registered as responsible for communication goes
            // on. Any other computer returns without contacting the player.
            lock (this.locker)
            {
                if (!VerificaSeComputadorRespComunicacao())
                {
                    return;
                }

                try
                {
                    string error;
                    bool NovoLayout;
                    // Set inside the outer try, so its finally clears the flag on every path:
                    // success, failed connection test or exception.
                    EfetuandoFTP = true;
                    // Besides testing the connection, TestaConexaoFTP reports through out
                    // parameters whether the player uses the new layout and an error text. Both
                    // values are passed on to PreparaProgramacao.
                    if (FuncoesGerais.TestaConexaoFTP(clientFTP, mit.Entidade.EnderecoIP, out NovoLayout, out error, this.Conexao))
                    {
                        try
                        {
                            List<String> programacao = new List<String>();
                            String arqUpdateStatus = string.Empty;
                            String arqStatus = string.Empty;

                            // Registra em que MIT esta processando
                            clientFTP.Tag = mit.Entidade.Sequencial;

                            this.AtualizaStatus(mit.Entidade.EnderecoIP, mit.Entidade.Sequencial, "Apagando arquivos...");

                            // AtualizaArquivos is false only for the version-only path from
                            // EfetuaUploadVersao. In that case nothing on the player is deleted
                            // and programacao starts empty.
                            if (AtualizaArquivos)
                            {
                                // Deletion happens before the file list is built, so files that
                                // the new programming no longer includes do not remain on the
                                // player.
                                ExcluirArquivosDoFTP(tipoAtualizacao);

                                // Gera programacao dos arquivos que serao salvos
                                this.AtualizaStatus(mit.Entidade.EnderecoIP, mit.Entidade.Sequencial, "Preparando lista de arquivos...");

                                // Returns local paths of the files to send, built for this store,
                                // the layout flag, the error text and the update type.
                                programacao = mit.PreparaProgramacao(Loja, NovoLayout, error, tipoAtualizacao);

                                // Obtendo o arquivo de status  separado
                                foreach (String arq in programacao)
                                {
                                    // STATUS.STS is taken out of the batch and kept in arqStatus,
                                    // so TransmitirProgramacao sends it last and only after every
                                    // other file went up. Removing from the list inside foreach is
                                    // safe only because break follows right away.
                                    if (arq.IndexOf("STATUS.STS") >= 0)
                                    {
                                        arqStatus = arq;
                                        programacao.Remove(arq);
                                        break;
                                    }
                                }
                            }

                            // When ARQ_UPDT_OK.txt already appears in clientFTP.ListaArquivos, no
                            // package is prepared. AtualizarAplicacao is then cleared so
                            // TransmitirProgramacao does not send the marker again.
                            if (AtualizarAplicacao)
                            {
                                // Verificando se o arquivo de atualização já não existe 
                                if (!clientFTP.ListaArquivos.Contains("ARQ_UPDT_OK.txt"))
                                {
                                    #region Utilizado para atualizar o MIT player que dispara a solicitação na porta 01121
                                    // Preparando o arquivo de atualização do player
                                    arqUpdateStatus = PreparaArquivosParaUpdateMITPlayer(programacao, arqUpdateStatus);
                                    #endregion
                                }
                                else
                                {
                                    AtualizarAplicacao = false;
                                }
                            }

                            #region Transmitir Programação
                            // An exception raised while preparing or sending marks the player
                            // 'Não' and is logged. The finally then clears Tag and sets the status
                            // back to 'Operante'.
                            TransmitirProgramacao(mit, AtualizarAplicacao, AtualizaArquivos, programacao, arqUpdateStatus, arqStatus);
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // Atualizando a tabela de programação
                            AtualizaCampoAtualizado(mit.Entidade.Sequencial, mit.Entidade.EnderecoIP, "Não");

                            LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                        }
                        finally
                        {
                            // Runs whether or not the transfer succeeded, so after any upload
                            // attempt that passed the connection test the status text reads
                            // 'Operante'.
                            clientFTP.Tag = null;
                            AtualizaStatus(mit.Entidade.EnderecoIP, mit.Entidade.Sequencial, "Operante");
                        }
                    }
                    else
                    {
                        // Registrando falha do ftp
                        AtualizaCampoAtualizado(mit.Entidade.Sequencial, mit.Entidade.EnderecoIP, "Não");
                        // A failed connection test is recorded as 'Não' in the Atualizado field
                        // and logged at admin level. There is no retry inside this call.
                        LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name,
                                                "Conexão com o MIT Player " + mit.Entidade.EnderecoIP + " não foi bem sucedida.", Logger.CategoriaLogAplicacao.admin);
                    }
                }
                finally
                {
                    // Cleared even after exceptions, so later uploads and MonitoraMITs are not
                    // held back by a stale flag.
                    EfetuandoFTP = false;
                }
            }

        }

        /// <summary>
        /// Prepara o arquivo de update 
        /// </summary>
        /// <param name="programacao"></param>
        /// <param name="arqUpdateStatus"></param>
        /// <returns></returns>
        private static string PreparaArquivosParaUpdateMITPlayer(List<string> programacao, string arqUpdateStatus)
        {
            // Looks for the package UPDT.MIT under MITPLAYER_UPDT in the common data area. If it
            // exists, the path of ARQ_UPDT_OK.txt in the same folder is returned, with the file
            // created empty when missing, and the package is appended to programacao. If not, the
            // incoming arqUpdateStatus is returned unchanged, which is empty when called from
            // GeraUploadParaMIT.
            String arqUpdate = (InfoProduto.AreaSalvacaoDadosComum() + "\\MITPLAYER_UPDT\\UPDT.MIT");
            if (File.Exists(arqUpdate))
            {
                arqUpdateStatus = (InfoProduto.AreaSalvacaoDadosComum() + "\\MITPLAYER_UPDT\\ARQ_UPDT_OK.txt");
                if (!File.Exists(arqUpdateStatus))
                {
                    File.CreateText(arqUpdateStatus);
                }
                // Appending to the caller's list makes the package travel in the same first batch
                // as the programming files.
                programacao.Add(arqUpdate);
            }

            return arqUpdateStatus;
        }

        /// <summary>
        /// Trata a transmissão da programação que terá que ir para o player 
        /// </summary>
        /// <param name="mit">Objeto de mit player</param>
        /// <param name="AtualizarAplicacao">Realizar a atualização da aplicação?</param>
        /// <param name="AtualizaArquivos">Atualizar os arquivos de programação?</param>
        /// <param name="programacao">Listagem de arquivos para programação</param>
        /// <param name="arqUpdateStatus">Existe solicitação de atualização da versão? Se sim este parâmetro possuirá o path do arquivo</param>
        /// <param name="arqStatus">Existe solicitação para atualização do STATUS? Se sim este parâmetro possuirá o path do arquivo</param>
        private void TransmitirProgramacao(MIT mit, bool AtualizarAplicacao, bool AtualizaArquivos, List<string> programacao, string arqUpdateStatus, string arqStatus)
        {
            /* Primeiro Upload */
            bool retupload = clientFTP.Upload(programacao);

            // Each upload step gets one retry. Only the main batch waits 100 ms before retrying.
            if (!retupload)
            {
                Thread.Sleep(100);
                retupload = clientFTP.Upload(programacao);
            }

            // The order is fixed: programming batch first, then the update marker, then STATUS.STS
            // alone. If the main batch fails after its retry, neither of the other two is sent.
            if (retupload)
            {
                // Atualizar arquivo de atualização caso exista
                if (AtualizarAplicacao)
                {
                    // The marker is recreated locally if it was removed since
                    // PreparaArquivosParaUpdateMITPlayer, so the single-file upload has something
                    // to send.
                    if (!File.Exists(arqUpdateStatus))
                    {
                        File.CreateText(arqUpdateStatus);
                    }

                    // The marker's result is stored in retupload. On the version-only path, where
                    // AtualizaArquivos is false, it alone decides whether the player is marked
                    // 'Sim'. On the full path, the status-file result overwrites it.
                    retupload = clientFTP.Upload(arqUpdateStatus, false);

                    if (!retupload)
                    {
                        retupload = clientFTP.Upload(arqUpdateStatus, false);
                    }
                }

                // Atualizar arquivo de status
                if (AtualizaArquivos)
                {
                    this.AtualizaStatus(mit.Entidade.EnderecoIP, mit.Entidade.Sequencial, "Enviando arquivo de status...");
                    // The status file goes as a one-item list after all other files.
                    List<string> arquivos = new List<string> { arqStatus };
                    retupload = clientFTP.Upload(arquivos);
                    if (!retupload)
                    {
                        retupload = clientFTP.Upload(arquivos);
                    }
                }

                // Only a fully successful chain marks 'Sim', stores the date from
                // MIT.GetDataStatus for this player and stamps listaUltimaAtualizaoMIT. A failure
                // after the main batch leaves those fields untouched instead of writing 'Não'.
                if (retupload)
                {
                    AtualizaCampoAtualizado(mit.Entidade.Sequencial, mit.Entidade.EnderecoIP, "Sim");
                    AtualizaInfomacaoMITPlayer(mit.Entidade.EnderecoIP, mit.Entidade.Sequencial, string.Empty, MIT.GetDataStatus(mit.Codigo, this.Loja));
                    this.AtualizaListaMitsAtualizados(mit.Entidade.Sequencial);
                }
            }
            else
            {
                // Registrando falha de upload
                AtualizaCampoAtualizado(mit.Entidade.Sequencial, mit.Entidade.EnderecoIP, "Não");
                // Reached only when the main batch failed twice. The player is marked 'Não' and
                // the IP is logged as an error.
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, String.Format("Não foi possível transmitir a programação para o MIT no IP: {0}", mit.Entidade.EnderecoIP), Logger.CategoriaLogAplicacao.erro);
            }
        }

        /// <summary>
        /// Removes files on the player before a new upload, based on tipoAtualizacao. STATUS.STS is
        /// always removed; 2 or 3 also remove news; 1 or 3 remove the three table files; 3 also
        /// removes configuration, media and programming lists plus every .jpg file. For example, -1
        /// (version-only) removes STATUS.STS alone, and 1 removes STATUS.STS, CONF_TABELA.CONF,
        /// ITENS_TABELA.TAB and ITENS_TABELA.DAT.
        /// </summary>
        private void ExcluirArquivosDoFTP(int tipoAtualizacao)
        {
            clientFTP.Delete("STATUS.STS", true);

            if (tipoAtualizacao == 2 || tipoAtualizacao == 3) // Apagando noticias
            {
                clientFTP.Delete("NOTICIAS.DAT", true);
            }

            if (tipoAtualizacao == 1 || tipoAtualizacao == 3) // Apagando Tabela
            {
                clientFTP.Delete("CONF_TABELA.CONF", true);
                clientFTP.Delete("ITENS_TABELA.TAB", true);
                clientFTP.Delete("ITENS_TABELA.DAT", true);
            }

            if (tipoAtualizacao == 3) // Apagando CFG
            {
                clientFTP.Delete("CFG_COM_MIT_MAN.DAT", true);
                clientFTP.Delete("MIDIAS_MUSICA.DAT", true);
                clientFTP.Delete("MIDIAS_MUSICA.LST", true);
                clientFTP.Delete("PROGRAMACAO.LST", true);
                clientFTP.Delete("PROGRAMACAO.DAT", true);
                clientFTP.Delete("MIDIAS.LST", true);
                clientFTP.Delete("MIDIAS.DAT", true);
                clientFTP.Delete("MIDIAS_ORI.LST", true);

                ManutencaoArquivosJpg();
            }
        }

        private void ManutencaoArquivosJpg()
        {
            // Uses the listing held by the FTP client. Entries whose extension is exactly '.jpg'
            // are deleted; the comparison is case-sensitive, so '.JPG' names are kept.
            List<string> listaArquivosCompleta = clientFTP.ListaArquivos;
            foreach (string item in listaArquivosCompleta)
            {
                // An empty entry would make the FileInfo constructor throw, so it is skipped.
                if (string.IsNullOrEmpty(item))
                {
                    continue;
                }
                if (new FileInfo(item).Extension == ".jpg")
                {
                    clientFTP.Delete(item, true);
                }
            }
        }

        /// <summary>
        /// Atualiza o status da comunicação com o MIT
        /// </summary>
        /// <param name="ip">Endereço IP do MIT</param>
        /// <param name="mitCodigo">Código sequencial do MIT na base de dados</param>
        /// <param name="msg">Mensagem a ser atualizada no campo</param>
        private void AtualizaStatus(String ip, Int32 mitCodigo, String msg)
        {
            // Takes the cached entry for the IP, or a blank MITStatusVO when none exists, and sets
            // sequencial and description before saving. Only the exact text 'Operante' refreshes
            // DataUltimaComunicacao, which VerificaStatusPlayers uses to judge staleness. Errors
            // are logged, not thrown.
            try
            {
                using (MITStatus mitStatus = new MITStatus() { StringConexao = this.Conexao })
                {
                    MITStatusVO status;

                    if (tabelaStatusPlayer.ContainsKey(ip))
                    {
                        status = tabelaStatusPlayer[ip];
                    }
                    else
                    {
                        // An uncached player gets a new object carrying only sequencial,
                        // description and possibly the contact time, not the stored row's other
                        // fields. AtualizaCampoAtualizado instead loads the row from the database.
                        status = new MITStatusVO();
                    }
                    status.Sequencial = mitCodigo;
                    status.Descricao = msg;

                    if (msg == "Operante")
                    {
                        status.DataUltimaComunicacao = DateTime.Now;

                    }

                    tabelaStatusPlayer[ip] = status;
                    mitStatus.Salva(status);
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
            }
        }

        public void AtualizaStatus(MitVO mit, String msg)
        {
            try
            {
                // An exception reaching this catch comes from reading mit itself, for example a
                // null argument. The inner overload already catches and logs its own errors.
                this.AtualizaStatus(mit.EnderecoIP, mit.Sequencial, msg);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
            }
        }

        /// <summary>
        /// Marca em qual ponto o MIT ficou atualizado por último
        /// </summary>
        /// <param name="mitCodigo"></param>
        /// <param name="ip"></param>
        /// <param name="texto"></param>
        private void AtualizaCampoAtualizado(int mitCodigo, String ip, String texto)
        {
            try
            {
                // Unlike AtualizaStatus, the address is trimmed and normalized first. Calls with
                // differently formatted IPs therefore land on the same cache entry.
                ip = FuncoesGerais.CorrigeIP(ip.Trim());

                using (MITStatus mitStatus = new MITStatus() { StringConexao = this.Conexao })
                {
                    MITStatusVO status;
                    if (tabelaStatusPlayer.ContainsKey(ip))
                    {
                        status = tabelaStatusPlayer[ip];
                    }
                    else
                    {
                        // When the player is not cached, its stored row is loaded by sequencial,
                        // so saving the Atualizado text keeps the other persisted fields.
                        status = mitStatus.GetMitStatus(mitCodigo);
                    }

                    status.Sequencial = mitCodigo;
                    status.Atualizado = texto;
                    tabelaStatusPlayer[ip] = status;
                    mitStatus.Salva(status);

                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
            }
        }

        /// <summary>
        /// Rotina interna que atualizará as informações
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="mitSequencial"></param>
        /// <param name="mitVersao"></param>
        /// <param name="data"></param>
        private void AtualizaInfomacaoMITPlayer(String ip, int mitSequencial, string mitVersao, DateTime data)
        {
            // Saves only when the date or the version differs from the cached entry, so repeated
            // identical status messages cost no database write. An empty version never overwrites
            // a stored one, but it still counts as different from a non-empty cached version. In
            // that case the call rewrites only the date.
            try
            {
                // Registrar o status na tabela de STATUS

                using (MITStatus mitStatus = new MITStatus() { StringConexao = this.Conexao })
                {
                    MITStatusVO status;
                    if (tabelaStatusPlayer.ContainsKey(ip))
                    {
                        status = tabelaStatusPlayer[ip];
                    }
                    else
                    {
                        status = new MITStatusVO();
                    }

                    if ((Metodos.ComparaDatas(data, status.Data) != 0) || (String.Compare(mitVersao, status.Versao) != 0))
                    {
                        status.Sequencial = mitSequencial;
                        status.Data = data;
                        if (!string.IsNullOrEmpty(mitVersao))
                        {
                            status.Versao = mitVersao;
                        }

                        tabelaStatusPlayer[ip] = status;
                        mitStatus.Salva(status);
                    }
                }
            }
            catch (Exception ex)
            {
                // The received date is included in the log text so a failing value can be seen.
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, string.Format("Erro {0} - Data recebida por parâmetro: {1}", ex.Message, data), Logger.CategoriaLogAplicacao.erro);
            }
        }

        public void VerificaNecessidadeUpArquivos(DateTime DataRecebidaArqStatus, String VersaoRecebida, MitVO mit, bool VerificaAtualizacaPlayer)
        {
            // Placeholder required by the ref parameter of UltimaAlteracaoMIT. Its value is not
            // read afterwards in this method.
            DateTime LastAlter = DateTime.Now;
            // -1 means no file change; UltimaAlteracaoMIT replaces it with an update type when the
            // player's content changed after the reported date.
            int tipoAtualizacao = -1;

            lock (this.locker)
            {
                try
                {
                    // Atualizar tabela com sequencial, ip e flag de atualizado. 
                    AtualizaInfomacaoMITPlayer(mit.EnderecoIP, mit.Sequencial, VersaoRecebida, DataRecebidaArqStatus);

                    // Verificando se exista atualização de arquivos
                    using (MIT aux = new MIT() { StringConexao = this.Conexao })
                    {
                        // Positions the MIT repository on the player's row; GeraUploadParaMIT
                        // later reads mit.Entidade from it.
                        aux.Posiciona(mit.Sequencial);

                        Boolean atualizarAplicacao = false;
                        // The version check runs only when the caller allows it (every 20th status
                        // message per IP) and the player sent a version. atualizarAplicacao
                        // becomes true when ComparaVersoesApp of the version stored in the
                        // database against the reported one is positive.
                        if (VerificaAtualizacaPlayer && !String.IsNullOrEmpty(VersaoRecebida))
                        {
                            using (VersaoMitPlayerNegocio versaoMitNegocio = new VersaoMitPlayerNegocio() { StringConexao = this.Conexao })
                            {
                                if (Metodos.ComparaVersoesApp(versaoMitNegocio.SelecionaVersaoMitPlayer().VersaoMitPlayer, VersaoRecebida) > 0)
                                {
                                    atualizarAplicacao = true;
                                }
                            }
                        }

                        // UltimaAlteracaoMIT fills tipoAtualizacao by reference from the player's
                        // changes since DataRecebidaArqStatus. The -1 set above is the value the
                        // test below treats as nothing to send.
                        aux.UltimaAlteracaoMIT(DataRecebidaArqStatus, ref LastAlter, ref tipoAtualizacao);

                        MitController.GeraMsgDebug(MethodBase.GetCurrentMethod().Name, "Tipo de atualização: " + tipoAtualizacao.ToString());

                        // Example: type -1 with a pending version starts an upload of type -1 with
                        // the application update. That upload deletes only STATUS.STS before
                        // resending. Type -1 without a pending version marks the player 'Sim'.
                        if (tipoAtualizacao != -1 || atualizarAplicacao)
                        {
                            try
                            {
                                MitController.GeraMsgDebug(MethodBase.GetCurrentMethod().Name, "Gerando pedido de carga para MIT " + mit.EnderecoIP + ".  Tipo de carga: " + tipoAtualizacao);
                                // Already inside locker. GeraUploadParaMIT takes it again on this
                                // same thread, which Monitor allows.
                                GeraUploadParaMIT(aux, tipoAtualizacao, atualizarAplicacao);
                            }
                            catch (Exception ex)
                            {
                                AtualizaCampoAtualizado(mit.Sequencial, mit.EnderecoIP, "Não");
                                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                            }
                        }
                        else
                        {
                            if (!atualizarAplicacao)
                            {
                                AtualizaCampoAtualizado(mit.Sequencial, mit.EnderecoIP, "Sim");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                }
            }
        }

        private void AtualizaListaMitsAtualizados(int mitCodigo)
        {
            // Takes locker. When reached from TransmitirProgramacao the thread already holds it
            // through GeraUploadParaMIT.
            lock (this.locker)
            {
                if (listaUltimaAtualizaoMIT.ContainsKey(mitCodigo))
                {
                    listaUltimaAtualizaoMIT[mitCodigo] = DateTime.Now;
                }
                else
                {
                    listaUltimaAtualizaoMIT.Add(mitCodigo, DateTime.Now);
                }
            }
        }

        private bool FazUploadArquivoConfigMitManager(String ip)
        {
            // Returns true only after a successful upload of the local file named by
            // Lojas.CaminhoArqConfigMitManager. The player's copy is deleted first and the upload
            // gets one retry after 100 ms. Connection failures and exceptions return false and are
            // logged only when InformacoesMIT.LogDebug is set.
            bool retorno = false;
            try
            {
                bool NovoLayout;
                String error;

                if (FuncoesGerais.TestaConexaoFTP(clientFTP, ip, out NovoLayout, out error, this.Conexao))
                {
                    String Arquivo = Lojas.CaminhoArqConfigMitManager();
                    clientFTP.Delete(Path.GetFileName(Arquivo), true);
                    retorno = clientFTP.Upload(Arquivo, false);
                    if (!retorno)
                    {
                        Thread.Sleep(100);
                        retorno = clientFTP.Upload(Arquivo, false);
                    }
                }
                else if (InformacoesMIT.LogDebug)
                {
                    LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name,
                                            "Conexão com o MIT Player " + ip + " não foi bem sucedida.", Logger.CategoriaLogAplicacao.admin);
                }
            }
            catch (Exception ex)
            {
                if (InformacoesMIT.LogDebug)
                {
                    LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                }
            }
            return retorno;
        }

        /// <summary>
        /// Verifica o status dos MITs, se um MIT ficou muito tempo ligado deve ser reiniciado
        /// </summary>
        private void MonitoraMITs()
        {
            try
            {
                // For each player row, MonitoraReinicioProgramacao runs first. Then, for players
                // whose CfgAtualizada is false, the configuration file is uploaded. CfgAtualizada
                // is set only when the upload succeeds, so a failed player is tried again on the
                // next 4 s pass.
                using (MIT mit = new MIT() { StringConexao = this.Conexao })
                {
                    using (DataSet tabela = mit.ListaRegistros(false))
                    {
                        if (tabela.Tables != null && tabela.Tables.Count > 0)
                        {
                            foreach (DataRow linha in tabela.Tables[0].Rows)
                            {
                                mit.GetData(linha);

                                mit.MonitoraReinicioProgramacao();

                                // Atualizar arquivo de configuração de troca de senha 
                                if (!mit.Entidade.CfgAtualizada && this.FazUploadArquivoConfigMitManager(mit.Entidade.EnderecoIP))
                                {
                                    // Stores the flag by sequencial, so the next pass skips this
                                    // player until something clears CfgAtualizada again.
                                    MIT.AtualizaStatusCfgMIT(true, this.Conexao, mit.Entidade.Sequencial);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
            }
        }

        /// <summary>
        /// Retorna a pasta de integração da loja logada
        /// </summary>
        /// <returns></returns>
        private string PastaIntegracaoLoja()
        {
            // Builds the integration folder, with a trailing backslash, from configuration. Nao
            // returns an empty string, which callers read as integration switched off. Server
            // appends MIT\<store as four digits>\. IntegracaoSmart uses the folder as configured.
            // For example, store 7 in Server mode gives <folder>\MIT\0007\. Errors are logged and
            // rethrown.
            String pastaIntegracao;
            try
            {
                ConfiguracaoVO configMIT = this.RetornaConfiguracao();
                pastaIntegracao = configMIT.PastaIntegracao + "\\";

                switch (configMIT.Integracao)
                {
                    case TipoIntegracao.Nao:
                        pastaIntegracao = "";
                        break;
                    case TipoIntegracao.Server:
                        pastaIntegracao += @"MIT\" + this.Loja.ToString("0000") + @"\";
                        break;
                    case TipoIntegracao.IntegracaoSmart:
                        break;
                }

                return pastaIntegracao;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                throw ex;
            }
        }

        private void ImportaArquivoItens()
        {
            try
            {
                #region Integracao
                // Can throw, because PastaIntegracaoLoja rethrows. The catch below logs it, and
                // the control loop carries on with scale import.
                String PastaIntegracao = PastaIntegracaoLoja();
                using (Item item = new Item() { StringConexao = this.Conexao })
                {
                    ConfiguracaoVO Config = RetornaConfiguracao();

                    string OKArq, LeArq, VerArq, GeraArq;
                    // An empty folder means integration is off, and nothing is created or read.
                    if (PastaIntegracao == "") // Integração desativada
                    {
                        return;
                    }

                    if (!Directory.Exists(PastaIntegracao))
                        Directory.CreateDirectory(PastaIntegracao);

                    OKArq = PastaIntegracao + @"ITENS.OK";
                    LeArq = String.Empty;
                    VerArq = String.Empty;
                    GeraArq = PastaIntegracao + @"ITENS.GERA";

                    // Common integration uses a flag-file handshake. When ITENS.OK is present,
                    // ITENS.GERA is removed, ITENS.MIT is imported and ITENS.OK is deleted.
                    // ITENS.GERA is then recreated whenever it is absent.
                    if (Config.Integracao != TipoIntegracao.IntegracaoSmart) // Integração comum
                    {
                        if (File.Exists(OKArq))
                        {
                            if (File.Exists(GeraArq))
                                File.Delete(GeraArq);
                            LeArq = PastaIntegracao + @"ITENS.MIT";
                            item.ImportaArquivo(LeArq);
                            // Deleted only after ImportaArquivo returns. If the import throws,
                            // ITENS.OK stays and the same file is imported again on the next 4 s
                            // pass.
                            File.Delete(OKArq);
                        }


                        if (!File.Exists(GeraArq))
                        {
                            FileStream newFile = new FileStream(GeraArq, FileMode.Create);
                            newFile.Close();
                        }
                    }
                    else
                    {
                        /* Integração Smart */
                        if (File.Exists(GeraArq))
                            File.Delete(GeraArq);
                        // Smart integration needs both configured files. When both exist, they are
                        // imported together, then each is copied over its .BAK and deleted. Only
                        // the last imported pair is kept as backup.
                        LeArq = PastaIntegracao + Config.ArqItensSmart;
                        VerArq = PastaIntegracao + Config.ArqSetoresSmart;
                        if (File.Exists(LeArq) && File.Exists(VerArq))
                        {
                            item.ImportaArquivoSMART(LeArq, VerArq);
                            File.Copy(LeArq, LeArq + ".BAK", true);
                            File.Delete(LeArq);

                            File.Copy(VerArq, VerArq + ".BAK", true);
                            File.Delete(VerArq);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
            }
        }

        /// <summary>
        /// Efetua importação dos dados do arquivo de balança
        /// </summary>
        private void ImportaArquivoBalancas()
        {
            // Imports BALANCAS.MIT from the integration folder when present. This method leaves
            // the file in place after a successful import.
            String PastaIntegracao = PastaIntegracaoLoja();

            #region Conformidade fiscal
            if (File.Exists(PastaIntegracao + "BALANCAS.MIT"))
            {
                string balanca = PastaIntegracao + "BALANCAS.MIT";
                try
                {
                    Balanca.ImportaArquivo(balanca, this.Loja, this.Conexao);
                }
                catch (Exception ex)
                {
                    // On failure the file is copied over LOG\BALANCAS.ERROR in the common data
                    // area and deleted. A bad file is therefore kept for inspection and not
                    // retried every 4 s.
                    if (File.Exists(balanca))
                    {
                        string pathLog = Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), "LOG", "BALANCAS.ERROR");
                        File.Copy(balanca, pathLog, true);
                        File.Delete(balanca);
                    }
                    LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                }
            }
            #endregion
        }

        /// <summary>
        /// Verifica se existem RSS a serem atualizados
        /// </summary>
        private void VerificaAtualizacoesRSS()
        {
            try
            {
                // For news of the three refreshable kinds tested below, calls Salva once Data plus
                // IntervaloAtualizacaoRSS seconds is in the past. For example, Data at 10:00:00
                // with an interval of 600 saves from 10:10:00 onward. Other kinds are never
                // touched, and errors are logged.
                using (Noticia manutNoticia = new Noticia() { StringConexao = this.Conexao })
                {
                    using (DataSet tabela = manutNoticia.ListaRegistros(false))
                    {
                        if (tabela.Tables != null && tabela.Tables.Count > 0)
                        {
                            foreach (DataRow linha in tabela.Tables[0].Rows)
                            {
                                manutNoticia.GetData(linha);

                                if ((manutNoticia.Entidade.TipoNoticia == TipoNoticia.Atualizacao) || (manutNoticia.Entidade.TipoNoticia == TipoNoticia.RSS) || (manutNoticia.Entidade.TipoNoticia == TipoNoticia.ClimaTempoRSS))
                                {
                                    if (DateTime.Now > manutNoticia.Entidade.Data.AddSeconds(manutNoticia.Entidade.IntervaloAtualizacaoRSS))
                                    {
                                        manutNoticia.Salva();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
            }
        }

        #region Métodos de consultas

        /// <summary>
        /// Método responsável por retornar a lista de balanças cadastradas na base de dados
        /// </summary>
        /// <returns></returns>
        public List<BalancaVO> ListaBalancas()
        {
            // Like the other query helpers in this region, this returns null after logging when
            // the repository throws, so callers must check for null.
            try
            {
                using (Balanca rep = new Balanca() { StringConexao = this.Conexao })
                {
                    return rep.SelecionaBalancas();
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return null;
            }
        }

        /// <summary>
        /// Método responsável por retornar a lista de Mits cadastrados na base de dados
        /// </summary>
        /// <returns></returns>
        public List<MitVO> ListaMits()
        {
            // Feeds TrataReinicioTabelaMitPlayer and EnviaSenhaCompartilhada. A null result leaves
            // the player table empty and skips traditional players in the shared send.
            try
            {
                using (MIT rep = new MIT() { StringConexao = this.Conexao })

                {
                    return rep.SelecionaMits();
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return null;
            }
        }

        /// <summary>
        /// Método responsável por retornar a lista de Mits Players cadastrados na base de dados
        /// </summary>
        /// <returns></returns>
        public List<MitPlayerLightVO> ListaMitsW()
        {
            // Light players, read on every call; EncontraMitPlayerWPorIP scans the whole result.
            try
            {
                using (MITPlayerLight rep = new MITPlayerLight() { StringConexao = this.Conexao })
                {
                    return rep.SelecionaMitsPlayerLight();
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return null;
            }
        }

        public List<MitCastProVO> ListaMitsCastPro()
        {
            try
            {
                // Cast-pro players, read on every call; EncontraMitPlayerCastProPorIP scans the
                // whole result.
                using (MITCastPro rep = new MITCastPro() { StringConexao = this.Conexao })
                {
                    return rep.SelecionaMits();
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return null;
            }
        }

        public List<TotemSenhaVO> ListaTotem()
        {
            try
            {
                // Ticket kiosks, read on every call; EncontraTotemPorIp scans the whole result.
                using (TotemSenha rep = new TotemSenha() { StringConexao = this.Conexao })

                {
                    return rep.SelecionaTodosTotens();
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return null;
            }
        }

        public BalancaVO EncontraBalancaPorIP(String ip)
        {
            try
            {
                // Loads every scale on each call and compares trimmed, normalized addresses. The
                // first match wins, and null means none matched or an error was logged.
                Balanca rep = new Balanca() { StringConexao = this.Conexao };
                List<BalancaVO> listaBalancas = rep.SelecionaBalancas();
                if (listaBalancas != null)
                {
                    foreach (BalancaVO mit in listaBalancas)
                    {
                        if (FuncoesGerais.CorrigeIP(mit.IP.Trim()).Equals(FuncoesGerais.CorrigeIP(ip.Trim())))
                        {
                            return mit;
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return null;
            }
        }

        public MitVO EncontraMitPlayerPorIP(String ip)
        {
            // Reloads the cached table first if 360 s have passed, then looks the address up.
            this.TrataReinicioTabelaMitPlayer();
            try
            {
                if (tabelaPlayer.ContainsKey(FuncoesGerais.CorrigeIP(ip)))
                {
                    return tabelaPlayer[FuncoesGerais.CorrigeIP(ip)];
                }
                else
                {
                    // Called again on a miss, but it reloads only if the 360 s interval expired
                    // between the two calls. A newly registered player can therefore stay unknown
                    // for up to 6 minutes.
                    TrataReinicioTabelaMitPlayer();
                    if (tabelaPlayer.ContainsKey(FuncoesGerais.CorrigeIP(ip)))
                    {
                        return tabelaPlayer[FuncoesGerais.CorrigeIP(ip)];
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return null;
            }
        }

        public MitPlayerLightVO EncontraMitPlayerWPorIP(String ip)
        {
            try
            {
                // Reads every light player from the database on each call and returns the first
                // whose normalized address matches, or null.
                List<MitPlayerLightVO> listaMitsW = ListaMitsW();
                if (listaMitsW != null)
                {
                    foreach (MitPlayerLightVO mit in listaMitsW)
                    {
                        if (FuncoesGerais.CorrigeIP(mit.EnderecoIP.Trim()).Equals(FuncoesGerais.CorrigeIP(ip.Trim())))
                        {
                            return mit;
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return null;
            }
        }

        public MitCastProVO EncontraMitCastProPorIP(String ip)
        {
            try
            {
                // Same scan over cast-pro players: a full read per call, first normalized match or
                // null.
                List<MitCastProVO> listaMitsCastPro = ListaMitsCastPro();
                if (listaMitsCastPro != null)
                {
                    foreach (MitCastProVO mit in listaMitsCastPro)
                    {
                        if (FuncoesGerais.CorrigeIP(mit.EnderecoIP.Trim()).Equals(FuncoesGerais.CorrigeIP(ip.Trim())))
                        {
                            return mit;
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return null;
            }
        }

        public TotemSenhaVO EncontraTotemPorIp(String ip)
        {
            try
            {
                List<TotemSenhaVO> listaMitsTotem = ListaTotem();
                if (listaMitsTotem != null)
                {
                    foreach (TotemSenhaVO mit in listaMitsTotem)
                    {
                        // Kiosks without an address are skipped, since trimming a null Ip would
                        // throw and end the search.
                        if (!String.IsNullOrEmpty(mit.Ip) && FuncoesGerais.CorrigeIP(mit.Ip.Trim()).Equals(FuncoesGerais.CorrigeIP(ip.Trim())))
                        {
                            return mit;
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return null;
            }
        }

        /// <summary>
        /// Obtém a configuração exibir senha na tela do consumidor para o dispositivo especificado
        /// </summary>
        /// <param name="dispositivo"></param>
        /// <returns></returns>
        private bool ObtemConfigExibirSenhaDisplayConsumidor(PadraoVO dispositivo)
        {
            bool exibeSenha = false;
            // -1 means the device has no department; ObtemCodigoDepartamentoAssociadoAoDispositivo
            // has already logged that case.
            int CodigoDepto = this.ObtemCodigoDepartamentoAssociadoAoDispositivo(dispositivo);

            if (CodigoDepto != -1)
            {
                using (Departamento departamento = new Departamento() { StringConexao = this.Conexao })
                {
                    // A department that cannot be found also answers false, the same as a device
                    // without a department.
                    if (departamento.Localiza(CodigoDepto))
                    {
                        exibeSenha = departamento.Entidade.ExibeSenhaDisplayConsumidor;
                    }
                }

                return exibeSenha;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region Rotinas de senha

        private string ObtemUltimaSenha(DadosLoja dadosLoja)
        {
            // Returns the last ticket as text, or "-1" when it cannot be resolved.
            TipoEnvioSenhaEnum tipoEnvio = this.TipoEnvioSenha();
            String retorno = "-1";

            switch (tipoEnvio)
            {
                case TipoEnvioSenhaEnum.Departamento:
                case TipoEnvioSenhaEnum.CompartilhadaComTodos:
                    {
                        // Department and shared modes read UltimaSenhaGerada from the department
                        // linked to the device.
                        int CodigoDepto = this.ObtemCodigoDepartamentoAssociadoAoDispositivo(dadosLoja.Dispositivo);
                        if (CodigoDepto != -1)
                        {
                            using (Departamento dep = new Departamento() { StringConexao = this.Conexao })
                            {
                                if (dep.Localiza(CodigoDepto))
                                {
                                    retorno = dep.Entidade.UltimaSenhaGerada.ToString();
                                }
                            }
                        }
                        break;
                    }
                case TipoEnvioSenhaEnum.UmaParaCadaMIT:
                    {
                        PadraoVO mitPlayer = null;
                        int sequencial = -1;

                        switch (dadosLoja.Dispositivo)
                        {
                            // Per-player mode uses the device itself when it is a player. A scale
                            // is resolved to its first linked traditional player, or else its
                            // first light player.
                            case MitVO _:
                                sequencial = (dadosLoja.Dispositivo as MitVO).Sequencial;
                                mitPlayer = dadosLoja.Dispositivo as MitVO;
                                break;

                            case MitPlayerLightVO _:
                                sequencial = (dadosLoja.Dispositivo as MitPlayerLightVO).Sequencial;
                                mitPlayer = dadosLoja.Dispositivo as MitPlayerLightVO;
                                break;

                            case MitCastProVO _:
                                sequencial = (dadosLoja.Dispositivo as MitCastProVO).Sequencial;
                                mitPlayer = dadosLoja.Dispositivo as MitCastProVO;
                                break;

                            case BalancaVO _:
                                mitPlayer = ObtemMITPlayerAssociadoABalanca(dadosLoja.Dispositivo as BalancaVO);
                                if (mitPlayer == null)
                                {
                                    mitPlayer = ObtemMITPlayerWAssociadoABalanca(dadosLoja.Dispositivo as BalancaVO);
                                }
                                if (mitPlayer != null)
                                {
                                    sequencial = mitPlayer.Sequencial;
                                }
                                break;
                        }

                        // The sequencial must be positive. When nothing resolved it stays -1 and
                        // the result stays "-1".
                        if (sequencial > 0)
                        {
                            retorno = this.ObtemUltimaSenhaPorMIT(mitPlayer).ToString();
                        }
                        break;
                    }
            }

            return retorno;
        }

        private string ObtemUltimaSenhaPorMIT(PadraoVO mit)
        {
            // Traditional players return their numeric UltimaSenha. Light players return
            // PrefixoSenha followed by UltimaSenha, for example prefix 'P' and '0042' give
            // 'P0042', or "-1" when UltimaSenha is empty. Any other type, cast-pro included,
            // returns "-1".
            string senha = "-1";
            if (mit is MitVO) // Se o dispositivo conectado na balança for um MIT-Player Tradicional 
            {
                using (MIT manutMit = new MIT() { StringConexao = this.Conexao })
                {
                    if (manutMit.Localiza("MIT_SEQUENCIAL", mit.Sequencial.ToString(), true))
                    {
                        senha = manutMit.Entidade.UltimaSenha.ToString();
                    }
                }
            }
            else if (mit is MitPlayerLightVO)
            {
                // Se o dispositivo conectado na balança for um MIT-Player W.

                using (MITPlayerLight manutMitW = new MITPlayerLight() { StringConexao = this.Conexao })
                {
                    if (manutMitW.Localiza("MPL_SEQUENCIAL", mit.Sequencial.ToString(), true))
                    {
                        if (!string.IsNullOrEmpty(manutMitW.Entidade.UltimaSenha))
                        {
                            senha = manutMitW.Entidade.PrefixoSenha + manutMitW.Entidade.UltimaSenha;
                        }
                    }
                }
            }
            return senha;
        }
        
        /// <summary>
        /// Efetua a composição da senha 
        /// </summary>
        /// <param name="senha">Inteiro contendo o número da última senha enviada pela balança</param>
        /// <param name="dadosLoja">Dados do dispositivo que enviou a senha</param>
        /// <returns>Última senha a ser exibida pelo consumidor</returns>
        private string IncrementaSenha(int senha, DadosLoja dadosLoja, bool senhaInicial)
        {
            // Resolves a cache key, an identifier and a code for the device, then lets
            // AtualizaSenha produce the ticket. Exceptions are logged and rethrown to the opcode
            // handler.
            string chave = string.Empty;
            int codigoMit = 0;
            try
            {
                TipoEnvioSenhaEnum tipoEnvio = this.TipoEnvioSenha(); // Verificar se é modalidade por MIT Player ou por departamento ou por departamento compartilhado

                // A mode change empties the cache, so keys written under the old mode do not feed
                // the new one.
                if (tipoEnvio != FUltipoTipoEnvioSenha)
                {
                    FUltipoTipoEnvioSenha = tipoEnvio;
                    listaSenhas.Clear();
                }

                // The number received from the device, or -1 when a new number is requested,
                // passes through FormataSenha with the configured digit count before use.
                senha = FuncoesGerais.FormataSenha(senha, this.QuantidadeDeDigitosSenha());
                int idDispositivo = -1;

                // Per-player mode keys traditional players M_<sequencial> and light or cast-pro
                // players W_<sequencial>, with codigoMit taken from the device's Codigo.
                if (tipoEnvio == TipoEnvioSenhaEnum.UmaParaCadaMIT) // Se o dispositivo que enviar a senha for do tipo MIT-Player
                {
                    PadraoVO mit = null;
                    switch (dadosLoja.Dispositivo)
                    {
                        case MitVO _:
                            codigoMit = Convert.ToInt32((dadosLoja.Dispositivo as MitVO).Codigo);
                            idDispositivo = (dadosLoja.Dispositivo as MitVO).Sequencial;
                            chave = String.Format("M_{0}", idDispositivo);
                            break;

                        case MitPlayerLightVO _:
                            codigoMit = Convert.ToInt32((dadosLoja.Dispositivo as MitPlayerLightVO).Codigo);
                            idDispositivo = (dadosLoja.Dispositivo as MitPlayerLightVO).Sequencial;
                            chave = String.Format("W_{0}", idDispositivo);
                            break;

                        case MitCastProVO _:
                            codigoMit = Convert.ToInt32((dadosLoja.Dispositivo as MitCastProVO).Codigo);
                            idDispositivo = (dadosLoja.Dispositivo as MitCastProVO).Sequencial;
                            chave = String.Format("W_{0}", idDispositivo);
                            break;

                        // A scale, or any other device type, is resolved to its first linked
                        // traditional player, else its first light player, else its first cast-pro
                        // player. Each break leaves the switch as soon as one is found. With none,
                        // idDispositivo stays -1.
                        default:
                            mit = ObtemMITPlayerAssociadoABalanca(dadosLoja.Dispositivo as BalancaVO);
                            if (mit != null)
                            {
                                codigoMit = Convert.ToInt32((mit as MitVO).Codigo);
                                idDispositivo = (mit as MitVO).Sequencial;
                                chave = String.Format("M_{0}", idDispositivo);
                                break;
                            }
                            mit = ObtemMITPlayerWAssociadoABalanca(dadosLoja.Dispositivo as BalancaVO);
                            if (mit != null)
                            {
                                codigoMit = Convert.ToInt32((mit as MitPlayerLightVO).Codigo);
                                idDispositivo = (mit as MitPlayerLightVO).Sequencial;
                                chave = String.Format("W_{0}", idDispositivo);
                                break;
                            }
                            mit = ObtemMITCastProAssociadoABalanca(dadosLoja.Dispositivo as BalancaVO);
                            if (mit != null)
                            {
                                codigoMit = Convert.ToInt32((mit as MitCastProVO).Codigo);
                                idDispositivo = (mit as MitCastProVO).Sequencial;
                                chave = String.Format("W_{0}", idDispositivo);
                                break;
                            }
                            break;
                    }
                }
                else
                {
                    // Department modes key the cache D_<department> and take codigoMit from the
                    // department's Codigo. A device without a department arrives here as -1, which
                    // makes the method return "-1" below.
                    int? CodigoDepto = this.ObtemCodigoDepartamentoAssociadoAoDispositivo(dadosLoja.Dispositivo);
                    if (CodigoDepto.HasValue)
                    {
                        idDispositivo = CodigoDepto.Value;
                        chave = String.Format("D_{0}", idDispositivo);

                        using (Departamento dep = new Departamento() { StringConexao = this.Conexao })
                        {
                            dep.CarregaDepartamento(CodigoDepto.Value);
                            codigoMit = Convert.ToInt32(dep.Entidade.Codigo);
                        }
                    }
                }

                if (idDispositivo > -1)
                {
                    // codigoMit is passed to AtualizaSenha, which forwards it to the external API
                    // when that provider is configured.
                    return this.AtualizaSenha(senha, senhaInicial, idDispositivo, tipoEnvio, dadosLoja, chave, codigoMit);
                }
                else
                {
                    // Returns "-1", the value the initial-ticket handlers treat as a failed
                    // increment.
                    return idDispositivo.ToString();
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                throw ex;
            }
        }

        private int ObtemCodigoDepartamentoAssociadoAoDispositivo(PadraoVO dispositivo)
        {
            string dispositivoTratado = string.Empty;
            int? CodigoDepto = null;
            // Reads CodigoDepartamento from a scale or any of the three player kinds.
            switch (dispositivo)
            {
                case BalancaVO _:
                    dispositivoTratado = @"Balança: " + (dispositivo as BalancaVO).Sequencial.ToString();
                    CodigoDepto = (dispositivo as BalancaVO).CodigoDepartamento;
                    break;
                case MitVO _:
                    dispositivoTratado = @"MIT Player: " + (dispositivo as MitVO).Sequencial.ToString();
                    CodigoDepto = (dispositivo as MitVO).CodigoDepartamento;
                    break;
                case MitPlayerLightVO _:
                    dispositivoTratado = @"MIT Player W: " + (dispositivo as MitPlayerLightVO).Sequencial.ToString();
                    CodigoDepto = (dispositivo as MitPlayerLightVO).CodigoDepartamento;
                    break;
                case MitCastProVO _:
                    dispositivoTratado = @"MIT Cast Pro: " + (dispositivo as MitCastProVO).Sequencial.ToString();
                    CodigoDepto = (dispositivo as MitCastProVO).CodigoDepartamento;
                    break;
            }

            // A null department, or a device of another type, is logged with the device
            // description and returned as -1. Every caller treats -1 as no department.
            if (!CodigoDepto.HasValue)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name,
                                    string.Format  ("Não é possível informar a senha pois o departamento não foi relacionado a(o) {0} ", dispositivoTratado), Logger.CategoriaLogAplicacao.erro);
                CodigoDepto = -1;
            }
            return CodigoDepto.Value;
        }

        private string AtualizaSenha(int senha, bool senhaInicial, int idDispositivo, TipoEnvioSenhaEnum tipo, DadosLoja dadosLoja, string chave, int codigoParaSEAT)
        {
            // Three paths. An initial ticket stores the device's number for the key, or for every
            // key in shared mode. The API provider takes its number from PegaSenhaSEAT. Otherwise
            // the cached number is advanced with wraparound. The number is then saved to the
            // player or department row, and the return value is the preferential text when one was
            // produced, else the number.
            ConfiguracaoVO configuracao = FuncoesGerais.ObtemConfiguracao(this.Conexao);
            String prefixoSenha = string.Empty;
            EnumProvedorSenha metodoSenha = this.MetodoGeracaoSenha();
            if (senhaInicial)
            {
                if (tipo == TipoEnvioSenhaEnum.CompartilhadaComTodos)
                {
                    AtualizaTodoCacheSenhas(senha, chave);
                }
                else
                {
                    if (listaSenhas.ContainsKey(chave))
                    {
                        listaSenhas[chave] = senha;
                    }
                    else
                    {
                        listaSenhas.TryAdd(chave, senha);
                    }
                }
            }
            else
            {
                // With the API provider configured, a result of -1 or less is logged and the last
                // ticket from ObtemUltimaSenha is returned. Nothing is cached or saved in that
                // case.
                if (metodoSenha == EnumProvedorSenha.APISEAT)
                {
                    senha = this.PegaSenhaSEAT(dadosLoja, codigoParaSEAT);
                    if (senha <= -1)
                    {
                        LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, "Sistema SEAT indisponível ou não há senhas disponíveis.", Logger.CategoriaLogAplicacao.atendimento);
                        return this.ObtemUltimaSenha(dadosLoja).ToString();
                    }
                    
                    if (tipo == TipoEnvioSenhaEnum.CompartilhadaComTodos)
                    {
                        AtualizaTodoCacheSenhas(senha, chave);
                    }
                    else
                    {
                        if (listaSenhas.ContainsKey(chave))
                        {
                            listaSenhas[chave] = senha;
                        }
                        else
                        {
                            listaSenhas.TryAdd(chave, senha);
                        }
                    }
                }
                else
                {
                    int QuantidadeDeDigitosSenha = this.QuantidadeDeDigitosSenha();
                    // The upper limit follows the configured digits: 2 gives 99, 3 gives 999,
                    // anything else 9999.
                    int nuSenhaMaxima = 9999;
                    switch (QuantidadeDeDigitosSenha)
                    {
                        case 2:
                            nuSenhaMaxima = 99;
                            break;
                        case 3:
                            nuSenhaMaxima = 999;
                            break;
                        default:
                            nuSenhaMaxima = 9999;
                            break;
                    }

                    if (listaSenhas.ContainsKey(chave))
                    {
                        senha = listaSenhas[chave];
                        // With preferential tickets off, the cached number advances by one and
                        // wraps past the limit; with 3 digits, 999 becomes 1. With them on, the
                        // number stays as it was and the next preferential text from
                        // _senhaPreferencialNegocio becomes the ticket.
                        if (configuracao.AtivaSenhaPreferencial == false)
                        {
                            senha += 1;

                            if (senha > nuSenhaMaxima)
                            {
                                senha = 1;
                            }
                        }
                        else
                        {
                            prefixoSenha = this._senhaPreferencialNegocio.ObtemProximaSenhaPreferencial(configuracao, idDispositivo, this.Conexao);
                        }
                        listaSenhas[chave] = senha;
                    }
                    else
                    {
                        // First use of a key. Shared mode continues from whichever key the
                        // dictionary enumerates first plus one; for example, a cache of {D_2: 57}
                        // and a new key D_5 gives 58. A result outside 1..limit, or any other
                        // mode, starts at 1.
                        if (configuracao.AtivaSenhaPreferencial)
                        {
                            prefixoSenha = this._senhaPreferencialNegocio.ObtemProximaSenhaPreferencial(configuracao, idDispositivo, this.Conexao);
                        }
                        else if (tipo == TipoEnvioSenhaEnum.CompartilhadaComTodos)
                        {
                            if (listaSenhas.Count > 0)
                            {
                                senha = listaSenhas[listaSenhas.Keys.FirstOrDefault()] + 1;
                            }
                            if (senha < 1 || senha > nuSenhaMaxima)
                            {
                                senha = 1;
                            }
                        }
                        else
                        {
                            senha = 1;
                        }
                        listaSenhas.TryAdd(chave, senha);
                    }

                    // Shared mode copies the number to every cached key, so all departments
                    // continue from the same value.
                    if (tipo == TipoEnvioSenhaEnum.CompartilhadaComTodos)
                    {
                        AtualizaTodoCacheSenhas(senha, chave);
                    }
                }
            }

            // Per-player mode with an M_ key saves the number on the traditional player row. W_
            // keys and both department modes go to Departamento.GravaSenha with the displayed
            // text.
            if (tipo == TipoEnvioSenhaEnum.UmaParaCadaMIT && chave.Contains("M"))
            {
                using (MIT mit = new MIT() { StringConexao = this.Conexao })
                {
                    mit.GravaSenha(idDispositivo, senha);
                }
            }
            else
            {
                using (Departamento dep = new Departamento() { StringConexao = this.Conexao })
                {
                    dep.GravaSenha(tipo, idDispositivo, ObtemSenha(prefixoSenha, senha));
                }
            }

            return ObtemSenha(prefixoSenha, senha);
        }

        private string ObtemSenha(string senhaComPrefixo, int senha)
        {
            // A non-empty prefix text wins over the number. For example, ("", 42) gives "42" and
            // ("P07", 42) gives "P07".
            return (senhaComPrefixo != string.Empty) ? senhaComPrefixo : senha.ToString();
        }

        private void AtualizaTodoCacheSenhas(int senha, string chave)
        {
            // Adds the key if missing, then overwrites every entry with the same number. For
            // example, {D_1: 5, D_2: 9} with 12 for D_3 becomes 12 under all three keys.
            if (!listaSenhas.ContainsKey(chave))
            {
                listaSenhas.TryAdd(chave, senha);
            }

            foreach (string key in listaSenhas.Keys)
            {
                listaSenhas[key] = senha;
            }
        }

        private TipoEnvioSenhaEnum TipoEnvioSenha()
        {
            try
            {
                // Read through the 10 s configuration cache. Errors are logged and rethrown, so
                // the calling handler's catch decides the outcome.
                return this.RetornaConfiguracao().TipoEnvioSenha;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                throw ex;
            }
        }

        private EnumProvedorSenha MetodoGeracaoSenha()
        {
            try
            {
                // Chooses between the external API and local counting in AtualizaSenha. Errors are
                // logged and rethrown.
                return this.RetornaConfiguracao().ProvedorSenha;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                throw ex;
            }
        }

        private List<PadraoVO> ListaMitPlayersDepto(PadraoVO dispositivo, out int codigoDepto)
        {
            // Collects, in order, the traditional, light and cast-pro players linked to the
            // device's department, which is also returned through codigoDepto. On error it returns
            // null, and codigoDepto keeps whatever had been set before the failure.
            codigoDepto = 0;
            List<PadraoVO> listaPadraoVO = new List<PadraoVO>();

            try
            {
                codigoDepto = this.ObtemCodigoDepartamentoAssociadoAoDispositivo(dispositivo);

                using (MIT mit = new MIT() { StringConexao = this.Conexao })
                {
                    List<MitVO> lista = mit.SelecionaMits(codigoDepto);
                    if (lista != null && lista.Count > 0)
                    {
                        listaPadraoVO = lista.ConvertAll(o => { return (PadraoVO)o; });
                    }
                }
                using (MITPlayerLight mitW = new MITPlayerLight() { StringConexao = this.Conexao })
                {
                    List<MitPlayerLightVO> lista = mitW.ListaMitPlayersLightPorDepartamentoAssociado(codigoDepto);
                    if (lista != null && lista.Count > 0)
                    {
                        listaPadraoVO.AddRange(lista.ConvertAll(o => { return (PadraoVO)o; }));
                    }
                }
                using (MITCastPro mitcp = new MITCastPro() { StringConexao = this.Conexao })
                {
                    List<MitCastProVO> lista = mitcp.ListaMitCastProPorDepartamentoAssociado(codigoDepto);
                    if (lista != null && lista.Count > 0)
                    {
                        listaPadraoVO.AddRange(lista.ConvertAll(o => { return (PadraoVO)o; }));
                    }
                }

                return listaPadraoVO;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return null;
            }
        }

        private MitVO ObtemMITPlayerAssociadoABalanca(BalancaVO balanca)
        {
            try
            {
                // Only the first linked traditional player is returned, or null when the scale has
                // none or the query failed.
                MitVO mitPlayer = null;
                using (MIT mit = new MIT() { StringConexao = this.Conexao })
                {
                    List<MitVO> lMits = mit.ListaMitPlayersPorBalanca(balanca.Sequencial);
                    if (lMits.Count > 0)
                    {
                        mitPlayer = lMits[0];
                    }
                }
                return mitPlayer;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return null;
            }
        }

        private MitPlayerLightVO ObtemMITPlayerWAssociadoABalanca(BalancaVO balanca)
        {
            try
            {
                // First linked light player, or null when the scale has none or the query failed.
                MitPlayerLightVO mitPlayerLight = null;
                using (MITPlayerLight mw = new MITPlayerLight() { StringConexao = this.Conexao })
                {
                    List<MitPlayerLightVO> lMitPlayerLight = mw.ListaMitPlayersLightPorBalanca(balanca.Sequencial);
                    if (lMitPlayerLight.Count > 0)
                    {
                        mitPlayerLight = lMitPlayerLight[0];
                    }
                }
                return mitPlayerLight;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return null;
            }
        }

        private MitCastProVO ObtemMITCastProAssociadoABalanca(BalancaVO balanca)
        {
            try
            {
                // First linked cast-pro player, or null when the scale has none or the query
                // failed.
                MitCastProVO mitCastPro = null;
                using (MITCastPro mcp = new MITCastPro() { StringConexao = this.Conexao })
                {
                    List<MitCastProVO> lCastPro = mcp.ListaMitCastProPorBalanca(balanca.Sequencial);
                    if (lCastPro.Count > 0)
                    {
                        mitCastPro = lCastPro[0];
                    }
                }
                return mitCastPro;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return null;
            }
        }

        private List<MitPlayerLightVO> ListaMitPlayersLightAssociadosABalanca(BalancaVO balanca)
        {
            try
            {
                // Every light player linked to the scale, or null after logging on error.
                using (MITPlayerLight mw = new MITPlayerLight() { StringConexao = this.Conexao })
                {
                    return mw.ListaMitPlayersLightPorBalanca(balanca.Sequencial);
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return null;
            }
        }

        private String DescricaoDispositivo(DadosLoja dadosLoja)
        {
            try
            {
                // Builds the device description. The type letter is 'B' for scales and 'T' for
                // every other device.
                int? CodigoDepto = -1;
                char TipoDispositivo = 'T';

                if (dadosLoja.Dispositivo is BalancaVO)
                {
                    TipoDispositivo = 'B';
                }

                using (Departamento depManut = new Departamento() { StringConexao = this.Conexao })
                {
                    TipoEnvioSenhaEnum tipoEnvio = this.RetornaConfiguracao().TipoEnvioSenha;

                    // Per-player mode uses the first registered department, and logs when none
                    // exists. The other modes use the device's own department.
                    if (tipoEnvio == TipoEnvioSenhaEnum.UmaParaCadaMIT)
                    {
                        if (depManut.QuantidadeRegistros() > 0)
                        {
                            depManut.Primeiro();
                            CodigoDepto = Convert.ToInt32(depManut.Entidade.Sequencial);
                        }
                        else
                        {
                            LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name,
                            "Para esta modalidade de gerenciamento de senha, deve have 1 departamento cadastrado.", Logger.CategoriaLogAplicacao.erro);
                        }
                    }
                    else
                    {
                        CodigoDepto = ObtemCodigoDepartamentoAssociadoAoDispositivo(dadosLoja.Dispositivo);
                    }

                    // Returns the department's description for that type letter. Without a
                    // department, or on error, it returns the blank from CompletaStr padded to
                    // width 7, the width of the description field in ticket messages.
                    if (CodigoDepto.HasValue && CodigoDepto != -1)
                    {
                        return depManut.SelecionaDescricaoDispositivo(CodigoDepto.Value, TipoDispositivo);
                    }
                    else
                    {
                        return Metodos.CompletaStr("", ' ', 7);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return Metodos.CompletaStr("", ' ', 7);
            }
        }

        private String DescricaoDepartamento(DadosLoja dadosLoja)
        {
            try
            {
                // Department and shared modes return the linked department's name. Per-player mode
                // returns the legend stored on the player row.
                String nomeDepartamento = string.Empty;
                int? CodigoDepto;
                TipoEnvioSenhaEnum tipoEnvio = this.TipoEnvioSenha();

                switch (tipoEnvio)
                {
                    case TipoEnvioSenhaEnum.Departamento:
                    case TipoEnvioSenhaEnum.CompartilhadaComTodos:
                        CodigoDepto = this.ObtemCodigoDepartamentoAssociadoAoDispositivo(dadosLoja.Dispositivo);
                        if (CodigoDepto.HasValue)
                        {
                            using (Departamento depManut = new Departamento() { StringConexao = this.Conexao })
                            {
                                nomeDepartamento = depManut.SelecionaNomeDepartamento(CodigoDepto.Value);
                            }
                        }
                        break;
                    case TipoEnvioSenhaEnum.UmaParaCadaMIT:
                        {
                            PadraoVO mitPlayer = new PadraoVO();
                            switch (dadosLoja.Dispositivo)
                            {
                                // A scale is resolved to its first linked traditional, light, then
                                // cast-pro player. Any device type not listed is treated as a
                                // light player.
                                case BalancaVO _:
                                    mitPlayer = ObtemMITPlayerAssociadoABalanca(dadosLoja.Dispositivo as BalancaVO);
                                    if (mitPlayer == null)
                                    {
                                        mitPlayer = ObtemMITPlayerWAssociadoABalanca(dadosLoja.Dispositivo as BalancaVO);
                                    }
                                    if (mitPlayer == null)
                                    {
                                        mitPlayer = ObtemMITCastProAssociadoABalanca(dadosLoja.Dispositivo as BalancaVO);
                                    }
                                    break;
                                case MitVO _:
                                    mitPlayer = dadosLoja.Dispositivo as MitVO;
                                    break;
                                case MitCastProVO _:
                                    mitPlayer = dadosLoja.Dispositivo as MitCastProVO;
                                    break;
                                default:
                                    mitPlayer = dadosLoja.Dispositivo as MitPlayerLightVO;
                                    break;
                            }
                            nomeDepartamento = this.ObtemLegendaDepartamentoSenhaPorMIT(mitPlayer);
                            break;
                        }
                }
                return nomeDepartamento;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                // The error result is padded to width 50, the width of the name field in ticket
                // messages.
                return Metodos.CompletaStr("", ' ', 50);
            }
        }

        private string ObtemLegendaDepartamentoSenhaPorMIT(PadraoVO mit)
        {
            // Looks the player up by its sequencial column. Any type other than traditional or
            // light is looked up as cast-pro.
            String nomeDepartamento = string.Empty;
            if (mit is MitVO)
            {
                using (MIT mitPlayer = new MIT() { StringConexao = this.Conexao })
                {
                    if (mitPlayer.Localiza("MIT_SEQUENCIAL", mit.Sequencial.ToString(), true))
                    {
                        nomeDepartamento = mitPlayer.Entidade.NomeDeptoMitPlayer;
                    }
                }
            }
            else if (mit is MitPlayerLightVO)
            {
                using (MITPlayerLight mitPlayerLight = new MITPlayerLight() { StringConexao = this.Conexao })
                {
                    if (mitPlayerLight.Localiza("MPL_SEQUENCIAL", mit.Sequencial.ToString(), true))
                    {
                        nomeDepartamento = mitPlayerLight.Entidade.NomeDeptoMitPlayer;
                    }
                }
            }
            else
            {
                using (MITCastPro mitCastPro = new MITCastPro() { StringConexao = this.Conexao })
                {
                    if (mitCastPro.Localiza("MCP_SEQUENCIAL", mit.Sequencial.ToString(), true))
                    {
                        nomeDepartamento = mitCastPro.Entidade.NomeDepartamento;
                    }
                }
            }
            return nomeDepartamento;
        }

        private String InformaSePisca(DadosLoja dadosLoja, char tipo)
        {
            try
            {
                // Uses the same department choice as DescricaoDispositivo. tipo is passed to
                // SelecionaSePisca; callers send 'D' for the department flag and 'S' for the
                // ticket flag. Without a department the answer is "S", and on error "N".
                int? CodigoDepto = -1;

                using (Departamento depManut = new Departamento() { StringConexao = this.Conexao })
                {
                    TipoEnvioSenhaEnum tipoEnvio = this.RetornaConfiguracao().TipoEnvioSenha;

                    if (tipoEnvio == TipoEnvioSenhaEnum.UmaParaCadaMIT)
                    {
                        if (depManut.QuantidadeRegistros() > 0)
                        {
                            depManut.Primeiro();
                            CodigoDepto = Convert.ToInt32(depManut.Entidade.Sequencial);
                        }
                        else
                        {
                            LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name,
                            "Para esta modalidade de gerenciamento de senha, deve have 1 departamento cadastrado.", Logger.CategoriaLogAplicacao.erro);
                        }
                    }
                    else
                    {
                        CodigoDepto = this.ObtemCodigoDepartamentoAssociadoAoDispositivo(dadosLoja.Dispositivo);
                    }

                    if (CodigoDepto.HasValue && CodigoDepto != -1)
                    {
                        if (depManut.SelecionaSePisca(CodigoDepto.Value, tipo))
                        {
                            return "S";
                        }
                        else
                        {
                            return "N";
                        }
                    }
                    else
                    {
                        return "S";
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return "N";
            }
        }

        /// <summary>
        /// Obtém tempo em milissegundos que a senha deve ser exibida piscando na tela do mit player
        /// </summary>
        /// <param name="dadosLoja"></param>
        /// <returns></returns>
        private Int32 TempoParaPiscar(DadosLoja dadosLoja)
        {
            // Uses the same department choice as the methods above. The value goes into the
            // two-digit field {6:00} of the ticket message, so 5 is sent as '05'.
            Int32 retorno = 0;

            try
            {
                int? CodigoDepto = -1;

                using (Departamento depManut = new Departamento() { StringConexao = this.Conexao })
                {
                    TipoEnvioSenhaEnum tipoEnvio = this.RetornaConfiguracao().TipoEnvioSenha;

                    if (tipoEnvio == TipoEnvioSenhaEnum.UmaParaCadaMIT)
                    {
                        if (depManut.QuantidadeRegistros() > 0)
                        {
                            depManut.Primeiro();
                            CodigoDepto = Convert.ToInt32(depManut.Entidade.Sequencial);
                        }
                        else
                        {
                            LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name,
                            "Para esta modalidade de gerenciamento de senha, deve have 1 departamento cadastrado.", Logger.CategoriaLogAplicacao.erro);
                        }
                    }
                    else
                    {
                        CodigoDepto = this.ObtemCodigoDepartamentoAssociadoAoDispositivo(dadosLoja.Dispositivo);
                    }
                    if (CodigoDepto.HasValue && CodigoDepto != -1)
                    {
                        retorno = depManut.SelecionaTempoPiscando(CodigoDepto.Value);
                    }
                    else // A senha será exibida normalmente (vulgo: piscando) 
                    {
                        retorno = 5;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                retorno = 5; // A senha será exibida normalmente (vulgo: piscando)
            }

            return retorno;
        }

        private ConfiguracaoVO RetornaConfiguracao()
        {
            try
            {
                // Both worker threads call this. While the cached row is at most 10 000 ms old it
                // is returned without a query; otherwise the first Configuracao record is loaded
                // and the clock restarts. Errors are logged and rethrown.
                if (this.swCfgCached.IsRunning && this.swCfgCached.ElapsedMilliseconds <= 10000)
                {
                    return this.cfgCached;
                }

                using (Configuracao manutConfiguracao = new Configuracao() { StringConexao = this.Conexao })
                {
                    manutConfiguracao.Primeiro();
                    this.cfgCached = manutConfiguracao.Entidade;

                    this.swCfgCached.Restart();

                    return this.cfgCached;
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                throw ex;
            }
        }

        #endregion

        /// <summary>
        /// Realiza o envio compulsório dos arquivos de configuração para um terminal específico
        /// </summary>
        /// <param name="mitCodigo">Código do MIT player que receberá os arquivos</param>
        private void EfetuaUploads(int mitCodigo)
        {
            try
            {
                // Forces an upload of type 3, which runs every deletion in ExcluirArquivosDoFTP,
                // without an application update. The same in-progress and responsible-computer
                // checks of GeraUploadParaMIT still apply.
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, String.Format("Solicitação de upload para Mit: {0}", mitCodigo), Logger.CategoriaLogAplicacao.debug);

                using (MIT mitAtual = new MIT() { StringConexao = this.Conexao })
                {
                    mitAtual.Posiciona(mitCodigo);
                    this.GeraUploadParaMIT(mitAtual, 3, false, true);
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
            }
        }

        /// <summary>
        /// Realiza o envio compulsório dos arquivos de configuração de atualização para um terminal específico
        /// </summary>
        /// <param name="mitCodigo">Código do MIT player que receberá o arquivo de atualização</param>
        public void EfetuaUploadVersao(int mitCodigo)
        {
            try
            {
                // Forces a version-only upload: type -1 and AtualizaArquivos false. Only the
                // package and its marker are sent, and the player's programming files are neither
                // deleted nor resent.
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, String.Format("Solicitação de atualização para Mit: {0}", mitCodigo), Logger.CategoriaLogAplicacao.debug);

                MIT mitAtual = new MIT();
                mitAtual.StringConexao = this.Conexao;
                mitAtual.Posiciona(mitCodigo);

                GeraUploadParaMIT(mitAtual, -1, true, false);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
            }
        }

        private void ControleThread()
        {
            try
            {
                // A dedicated connection, used to wait for the database, to read and seed the
                // configuration row, and every 10 s to check the schema version.
                AcessoBanco connection = new AcessoBanco();
                connection.StringConexao = this.Conexao;
                bool executarStartupLoja = false;
                int contErrorBD = 0;
                // Startup waits in this loop until the database opens, 5 s between tries while the
                // service runs. A log entry is written every fifth failure, about once every 25 s.
                while (!executarStartupLoja)
                {
                    try
                    {
                        connection.AbreConexao(); // Apenas abrindo a conexão para verificar se o banco de dados está operante

                        executarStartupLoja = true;
                    }
                    catch (Exception ex)
                    {
                        if (contErrorBD % 5 == 0 && contErrorBD > 0)
                        {
                            LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Aguardando banco de dados ficar operante. Loja: {0}  \n\nErro: \n\n{1}", this.Loja, ex.Message), Logger.CategoriaLogAplicacao.erro, "");
                        }
                        FuncoesGerais.Wait(5000, ref threadAtiva);
                        contErrorBD++;
                    }
                }

                // Makes sure a configuration row exists and that ComputadorResponsavelComunicacao
                // is filled. When it is empty, this computer's first address from
                // RetornaEnderecosComputador is stored. A failure there is logged and startup
                // continues.
                using (Configuracao cfg = new Configuracao() { Conexao = connection.Conexao })
                {
                    cfg.Primeiro(); // Buscando pelo primeiro registro

                    if (cfg.QuantidadeRegistros() == 0) // Se não existe nenhum registro no banco de dados referente ao cadastro de configuração, então o sistema faz a insert inicial.
                    {
                        cfg.Novo();
                        cfg.Salva();
                    }

                    if (cfg.Entidade.ComputadorResponsavelComunicacao.Length == 0) // Se a variável que guarda o nome do IP do computador for vazia, então o sistema irá populá-la.
                    {
                        try
                        {
                            cfg.Entidade.ComputadorResponsavelComunicacao = FuncoesGerais.RetornaEnderecosComputador()[0];
                            cfg.Salva();
                        }
                        catch
                        {
                            LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, "Não foi encontrado computador responsável pela comunicação com Player", Logger.CategoriaLogAplicacao.erro);
                        }
                    }
                }

                //  Realiza o processamento inicial de zerar todas as senhas 
                FuncoesGerais.LimpasSenhasBancoDeDados(this.Conexao);

                // Independent clocks for the loop's timed jobs. swtControl1 drives the 10 s
                // database and role check and is started on first use, so the first pass checks at
                // once. The other three drive the 4 s maintenance, the 10 s preferential feedback
                // and the 60 s cleanup.
                Stopwatch swtControl1 = new Stopwatch();
                Stopwatch swtControl2 = new Stopwatch();
                Stopwatch swtControlFeedbackDesistencia = new Stopwatch();
                Stopwatch swtRegistersCleaning = new Stopwatch();

                swtControl2.Start();
                swtControlFeedbackDesistencia.Start();
                swtRegistersCleaning.Start();

                // Enquanto a thread estiver ativa, trafegar dados
                while (threadAtiva)
                {
                    // Nothing inside runs unless HardkeyInserida differs from
                    // EnumHardkey.SemHardkey. The loop still sleeps 50 ms on each pass.
                    if (HKController.Instancia.ObtemDadosHK().HardkeyInserida != EnumHardkey.SemHardkey)
                    {
                        if (!swtControl1.IsRunning || swtControl1.ElapsedMilliseconds >= 10000)
                        {
                            swtControl1.Restart();
                            // When the schema check fails, the role check is skipped and the role
                            // flag is set to false as well. The priority thread reads both flags.
                            this.bancoDeDadosValido = FuncoesGerais.VersaoBancoValida(connection.Conexao);
                            this.compResponsavelPelaComunicacao = (this.bancoDeDadosValido ? VerificaSeComputadorRespComunicacao() : false);
                        }

                        if (this.bancoDeDadosValido && this.compResponsavelPelaComunicacao)
                        {
                            #region Evento de 4s

                            // First fires 4 s after startup, not at once. Import errors are caught
                            // here, so MonitoraMITs and VerificaStatusPlayers still run on that
                            // pass.
                            if (swtControl2.ElapsedMilliseconds >= 4000)
                            {
                                // Verifica se existem RSS a serem atualizados
                                VerificaAtualizacoesRSS();

                                // Importando arquivo 
                                try
                                {
                                    ImportaArquivoItens();

                                    ImportaArquivoBalancas();
                                }
                                catch (Exception ex)
                                {
                                    LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, String.Format("Problema na importação: {0}", ex.Message), Logger.CategoriaLogAplicacao.erro);
                                }

                                // MonitoraMITs uses the shared FTP client, so it is skipped while
                                // an upload is marked in progress.
                                if (!EfetuandoFTP)
                                {
                                    MonitoraMITs();
                                }

                                VerificaStatusPlayers();
                                swtControl2.Restart();
                            }
                            #endregion

                            // tratar fila de baixa prioridade 
                            this.TrataFilaBaixaPrioridade();

                            // The low-priority list is drained completely on every pass before the
                            // automatic reset check. Both run only while the database and role
                            // flags hold.
                            this.ZerarFilaAutomaticamente();
                        }

                        #region Atrasos e desistências de senha preferencial

                        // Runs every 10 s whenever the hardkey condition holds, even when this
                        // computer is not the one in charge of communication.
                        if (swtControlFeedbackDesistencia.ElapsedMilliseconds >= 10000)
                        {
                            swtControlFeedbackDesistencia.Restart();

                            _senhaPreferencialNegocio.TrataAtrasoEDesistencia(FuncoesGerais.ObtemFeedbackAtrasosEDesistenciasMIT(this.Conexao), this.Conexao);
                        }

                        #endregion

                        // History and advertising cleanup runs every 60 s, also outside the
                        // database and role check.
                        if (swtRegistersCleaning.ElapsedMilliseconds >= 60000)
                        {
                            swtRegistersCleaning.Restart();
                            FuncoesGerais.LimpaHistoricoSenhasAtendidas(this.Conexao);
                            FuncoesGerais.LimpaInformacoesPublicitarias(this.Conexao);
                        }
                    }
                    System.Threading.Thread.Sleep(50);
                }
                // Reached only on a normal shutdown. An exception anywhere in startup or the loop
                // is logged and ends the thread, and nothing restarts it.
                connection.FechaConexao();
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
            }
        }

        /// <summary>
        /// Responsável por tratar os protocolos PTOL de alta prioridade assim que inseridos na fila
        /// </summary>
        private void ControlethreadMsgsAltaPrioridade()
        {
            while (threadAtiva)
            {
                // Handles at most one message per pass. While either flag is false, queued items
                // stay in the queue.
                if (this.bancoDeDadosValido && this.compResponsavelPelaComunicacao)
                {
                    try
                    {
                        DadosTratamentoOPCodes dado = null;

                        // The Count test avoids a TryDequeue call on an empty queue; TryDequeue
                        // still decides which item, if any, is taken.
                        if (this.filaOpCodesPrioridadeAlta.Count != 0)
                        {
                            this.filaOpCodesPrioridadeAlta.TryDequeue(out dado);
                        }

                        if (dado != null)
                        {
                            // Legacy and V7 variants share a handler, and each handler parses
                            // dados according to the opcode. Unlisted opcodes are dequeued and
                            // dropped.
                            switch (dado.OpCode)
                            {
                                case OpcodeBalanca.SENHAINCREMENTAV7:
                                case OpcodeBalanca.SENHAINCREMENTA:
                                    TrataOpCodeIncrementaSenha(dado);
                                    break;
                                case OpcodeBalanca.SENHAINICIALV7:
                                case OpcodeBalanca.SENHAINICIAL:
                                    TrataOpCodeSenhaInicial(dado);
                                    break;
                                case OpcodeBalanca.SENHAREPETE:
                                case OpcodeBalanca.SENHREPETEV7:
                                    TrataOpCodeRepetirSenha(dado);
                                    break;
                                case OpcodeBalanca.DISPLAYBALANCA:
                                    TrataOPCodeDisplayBalanca(dado);
                                    break;
                                case OpcodeBalanca.DATAHORA:
                                    TrataOpcodeDataHora(dado);
                                    break;
                                case OpcodeBalanca.REINICIAMP:
                                    TrataOPcodeRestartMP(dado);
                                    break;
                                case OpcodeBalanca.SENHAINICIALNOVOMIT:
                                    TrataOpCodeSenhaInicialNovoMit(dado);
                                    break;
                                case OpcodeBalanca.SENHAINCREMENTANOVOMIT:
                                    TrataOpCodeIncrementaSenhaNovoMit(dado);
                                    break;
                                case OpcodeBalanca.REPETESENHANOVOMIT:
                                    TrataOpCodeRepetirNovoMit(dado);
                                    break;
                                case OpcodeBalanca.CONSULTASENHANOVOMIT:
                                    TrataOpCodeConsultarSenhaNovoMit(dado);
                                    break;
                                case OpcodeBalanca.ENVIASENHACLOUD:
                                    TrataOpCodeEnviaSenhaCloud(dado);
                                    break;
                                case OpcodeBalanca.OBTEMSENHALOCAL:
                                    TrataOpCodeObtemSenhaLocal(dado);
                                    break;
                                case OpcodeBalanca.ATRASASENHALOCAL:
                                    TrataOpcodeAtrasaSenhaLocal(dado);
                                    break;
                                case OpcodeBalanca.DESISTESENHALOCAL:
                                    TrataOpcodeDesisteSenhaLocal(dado);
                                    break;
                                case OpcodeBalanca.ZERARFILAPREFERENCIAL:
                                    TrataOpcodeZerarFilaPreferencial(dado);
                                    break;
                                case OpcodeBalanca.APAGARLOGTOTEM:
                                    TrataOPcodeApagaLogTotem(dado);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                    }
                }

                // Sleeps 5 ms only when the queue is empty. With items waiting, the loop continues
                // without a pause.
                if (this.filaOpCodesPrioridadeAlta.Count == 0)
                {
                    System.Threading.Thread.Sleep(5);
                }
            }
        }

        private void ZerarFilaAutomaticamente()
        {
            // Fires while the local time of day is within 10 s of HorarioZerarFila's time. The
            // check is not latched, so each control-loop pass inside that 20 s window repeats the
            // reset and the send. Each send also holds the thread for 500 ms in
            // EnviaMsgParaMitServer.
            var config = this.RetornaConfiguracao();
            if (config.ZerarFilaAutomaticamente)
            {
                DateTime horaTela = config.HorarioZerarFila;
                var horadeZerarFila = DateTime.Now.TimeOfDay;
                var horaCompararComTela = horaTela.TimeOfDay;
                if (Math.Abs((horadeZerarFila - horaCompararComTela).TotalSeconds) < 10)
                {
                    // Uses InformacoesMIT.LojaLogadaConnectionString, not this controller's
                    // Conexao, to zero tickets and last positions.
                    using (ListaSenha listaSenha = new ListaSenha { StringConexao = InformacoesMIT.LojaLogadaConnectionString })
                    {
                        listaSenha.ZeraSenhas();
                        listaSenha.ZeraUltimasPosicoes();
                    }

                    // The store number as text is the payload sent with ZERARFILAPREFERENCIAL.
                    // Only a successful send is logged.
                    if (this.EnviaMsgParaMitServer(InformacoesMIT.LojaLogada.ToString(), OpcodeBalanca.ZERARFILAPREFERENCIAL))
                    {
                        LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name,
                                               "Fila zerada com sucesso!", Logger.CategoriaLogAplicacao.debug);
                    }
                }
            }
        }

        private void TrataOPcodeRestartMP(DadosTratamentoOPCodes info)
        {
            // Forwards dados unchanged to the address in IpMITPlayer, not to the sender, through
            // MitController's outgoing queue, and only while both flags hold.
            DadosEnvioMsgTCP msg = new DadosEnvioMsgTCP();
            msg.Msg = info.dados;
            msg.EnderecoIP = info.IpMITPlayer;
            msg.OpCode = info.OpCode;

            if (this.bancoDeDadosValido && this.compResponsavelPelaComunicacao)
            {
                MitController.Instancia.AdicionaFilaMsgMIT(msg);
            }
        }

        private void TrataOPcodeApagaLogTotem(DadosTratamentoOPCodes info)
        {
            // Same forwarding as the restart opcode: the payload goes unchanged to IpMITPlayer.
            DadosEnvioMsgTCP msg = new DadosEnvioMsgTCP();
            msg.Msg = info.dados;
            msg.EnderecoIP = info.IpMITPlayer;
            msg.OpCode = info.OpCode;

            if (this.bancoDeDadosValido && this.compResponsavelPelaComunicacao)
            {
                MitController.Instancia.AdicionaFilaMsgMIT(msg);
            }
        }

        private void TrataOpcodeDataHora(DadosTratamentoOPCodes info)
        {
            // Replies only to senders found among traditional players. The reply is the current
            // local time as ten digits: day, month, two-digit year, hour and minute.
            MitVO mit = EncontraMitPlayerPorIP(info.EnderecoRemetente);
            if (mit != null)
            {
                string msg = DateTime.Now.ToString("ddMMyyHHmm");
                DadosEnvioMsgTCP dadosEnvioData = new DadosEnvioMsgTCP();
                dadosEnvioData.Msg = msg;
                dadosEnvioData.EnderecoIP = info.EnderecoRemetente;
                dadosEnvioData.OpCode = info.OpCode;
                if (this.bancoDeDadosValido && this.compResponsavelPelaComunicacao)
                {
                    MitController.Instancia.AdicionaFilaMsgMIT(dadosEnvioData);
                }
            }
            else
            {
                LoggerApp.GeraLogBD(this.Conexao, Loja, MethodBase.GetCurrentMethod().Name, "MIT não encontrado. IP: " + info.EnderecoRemetente, Logger.CategoriaLogAplicacao.debug);
            }
        }

        /// <summary>
        /// Trata o envio do display da balança
        /// </summary>
        /// <param name="info"></param>
        private void TrataOPCodeDisplayBalanca(DadosTratamentoOPCodes info)
        {
            // Replies to a known traditional player with DescricaoDispositivo for the device in
            // dadosLoja. Unknown senders are logged at debug level.
            MitVO mit = EncontraMitPlayerPorIP(info.EnderecoRemetente);
            if (mit != null)
            {
                string msg = DescricaoDispositivo(info.dadosLoja);
                DadosEnvioMsgTCP dadosEnvioData = new DadosEnvioMsgTCP();
                dadosEnvioData.Msg = msg;
                dadosEnvioData.EnderecoIP = info.EnderecoRemetente;
                dadosEnvioData.OpCode = info.OpCode;
                if (this.bancoDeDadosValido && this.compResponsavelPelaComunicacao)
                {
                    MitController.Instancia.AdicionaFilaMsgMIT(dadosEnvioData);
                }
            }
            else
            {
                LoggerApp.GeraLogBD(this.Conexao, Loja, MethodBase.GetCurrentMethod().Name, @"MIT não encontrado. IP: " + info.EnderecoRemetente, Logger.CategoriaLogAplicacao.debug);
            }
        }

        /// <summary>
        /// Trata a fila de baixa prioridade realizando o envio paulatino para os módulos
        /// </summary>
        private void TrataFilaBaixaPrioridade()
        {
            try
            {
                // Items added during the drain are handled in the same call. The finally removes
                // the head whatever happened, so a failing item is dropped instead of blocking the
                // list. An exception escaping a handler ends this drain, and the rest waits for
                // the next pass.
                while (this.listaOpcodesPrioridadeBaixa.Count != 0 && threadAtiva)
                {
                    DadosTratamentoOPCodes dadosComunicacaoSaida = null;
                    try
                    {
                        #region Atribuindo dados a variável dadosComunicacaoSaida
                        lock (listaOpcodesPrioridadeBaixa)
                        {
                            // The head is read, not removed, under the lock. AddMsgBaixaPrioridade
                            // only appends and only this thread removes, so index 0 is still the
                            // same item when the finally removes it.
                            dadosComunicacaoSaida = this.listaOpcodesPrioridadeBaixa[0];
                        }
                        #endregion
                        if (dadosComunicacaoSaida != null)
                        {
                            switch (dadosComunicacaoSaida.OpCode)
                            {
                                #region Opcodes de Ações
                                case OpcodeBalanca.ATUALIZATIPODEATUALIZACAO:
                                    TrataOPcodeDataAtualizacaoMP(dadosComunicacaoSaida);
                                    break;
                                case OpcodeBalanca.FAZUPLOADARQUIVOS:
                                    TrataOPCodeFazUploadArquivos(dadosComunicacaoSaida);
                                    break;
                                case OpcodeBalanca.VERSAOMITPLAYER:
                                    TrataOPcodeUpdateVersapP(dadosComunicacaoSaida);
                                    break;

                                case OpcodeBalanca.IPDESTNOVO:
                                    TrataOPcodeTrocaIP(dadosComunicacaoSaida);
                                    break;
                                #endregion
                            }
                        }
                    }
                    finally
                    {
                        lock (this.listaOpcodesPrioridadeBaixa)
                        {
                            this.listaOpcodesPrioridadeBaixa.RemoveAt(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, Loja, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
            }
        }

        private static string LocalIPAddress()
        {
            // First IPv4 address that DNS returns for this host, or an empty string when there is
            // none.
            var host = Dns.GetHostEntry(Dns.GetHostName());
            string IP = "";

            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    IP = ip.ToString();
                    break;
                }
            }
            return IP;
        }

        /// <summary>
        /// Realiza os trâmites da alteração do IP do MIT Player ouvindo o mesmo 
        /// </summary>
        /// <param name="info"></param>
        private void TrataOPcodeTrocaIP(DadosTratamentoOPCodes info)
        {
            try
            {
                string StatusTrocaIp = string.Empty;
                // dados has the form newIP;oldIP;flag, and fewer than three parts throw and are
                // logged. An empty new IP, or a flag that does not parse as true, gives
                // 'Desativada'. A new IP equal to this host's first IPv4 gives 'Ativada'. Anything
                // else gives 'Alterada para o IP' followed by the new IP.
                var dadosSeparados = info.dados.Split(';');
                var ipNovo = dadosSeparados[0];
                var ipAntigo = dadosSeparados[1];

                bool ipv6 = false;

                //lendo o valor de   IPv6 enviado na mensagem
                bool.TryParse(dadosSeparados[2], out ipv6);

                if (string.IsNullOrEmpty(ipNovo) || !ipv6)
                {
                    StatusTrocaIp = "Desativada";
                }
                else
                {
                    var ip = LocalIPAddress();

                    if (ipNovo == ip)
                    {
                        StatusTrocaIp = "Ativada";
                    }
                    else
                    {
                        StatusTrocaIp = string.Format("Alterada para o IP {0}", dadosSeparados[0]);
                    }
                }

                //salvando no banco o novo status do IP
                using (MIT rep = new MIT() { StringConexao = this.Conexao })
                {
                    // The status text is saved on the player found by the old address.
                    rep.AtualizaStatusDoPlayer(StatusTrocaIp, ipAntigo);
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
            }
        }

        /// <summary>
        /// Trata a atualização de versão do programa MitPlayerClient
        /// </summary>
        /// <param name="info"></param>
        private void TrataOPcodeUpdateVersapP(DadosTratamentoOPCodes info)
        {
            // Uses the CodigoMitPlayer carried by the queued item; GeraUploadParaMIT still
            // enforces its in-progress and responsible-computer checks.
            EfetuaUploadVersao(info.CodigoMitPlayer);
        }

        /// <summary>
        /// Verifica o código de solicitação para realizar a atualização ou upload imediato para um intervalo de MIT Players
        /// </summary>
        /// <param name="info"></param>
        private void TrataOPCodeFazUploadArquivos(DadosTratamentoOPCodes info)
        {
            // Forced full upload of type 3 for the player in CodigoMitPlayer.
            EfetuaUploads(info.CodigoMitPlayer);
        }

        private void TrataOPcodeDataAtualizacaoMP(DadosTratamentoOPCodes info)
        {
            // Marks the sender 'Operante' first, which refreshes its last-contact time even when
            // no upload check follows.
            AtualizaStatusPlayers(info.EnderecoRemetente, "Operante");

            DateTime dtUltimaModifArqStatus = new DateTime();
            string versaoMitPlayer = String.Empty;
            // dados is either <date> or <date>;V<version>. The first 19 characters of the date
            // part go through ConvertParaDateTimeBR, and every 'V' is removed from the version, so
            // 'Vn.n' becomes 'n.n'. Shorter date text throws out of this handler.
            if (info.dados.IndexOf(';') > -1)
            {
                var dadosSeparados = info.dados.Split(';');
                
                dtUltimaModifArqStatus = FuncoesGerais.ConvertParaDateTimeBR(dadosSeparados[0].Trim().Substring(0, 19)); 
                versaoMitPlayer = dadosSeparados[1].Trim().Replace("V", "");
            }
            else
            {
                dtUltimaModifArqStatus = FuncoesGerais.ConvertParaDateTimeBR(info.dados.Trim().Substring(0, 19));
            }

            // While a transfer is running, nothing beyond the status update is done for this
            // message.
            if (!this.EfetuandoFTP)
            {
                MitVO mitPlayer = EncontraMitPlayerPorIP(info.EnderecoRemetente);
                bool geraAtualizacao = false;

                // The first message from an IP stores 0, and each later one adds 1. When the count
                // reaches 20, the version check is allowed for that call and the counter resets to
                // 0, so it happens on the 21st, 41st and following messages. If the lock cannot be
                // taken within 2500 ms, the event is logged and the check stays off.
                if (Monitor.TryEnter(this.tabelaSolicitaAtualizacao, 2500))
                {
                    try
                    {
                        if (this.tabelaSolicitaAtualizacao.ContainsKey(info.EnderecoRemetente))
                        {
                            this.tabelaSolicitaAtualizacao[info.EnderecoRemetente] = (int)this.tabelaSolicitaAtualizacao[info.EnderecoRemetente] + 1;
                            geraAtualizacao = ((int)this.tabelaSolicitaAtualizacao[info.EnderecoRemetente] % 20 == 0);

                            if (geraAtualizacao)
                            {
                                this.tabelaSolicitaAtualizacao[info.EnderecoRemetente] = 0;
                            }
                        }
                        else
                        {
                            this.tabelaSolicitaAtualizacao[info.EnderecoRemetente] = 0;
                        }
                    }
                    finally
                    {
                        Monitor.Exit(this.tabelaSolicitaAtualizacao);
                    }
                }
                else
                {
                    LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, String.Format("Erro de timeout ao acessar o objeto: {0}", "tabelaSolicitaAtualizacao"), Logger.CategoriaLogAplicacao.debug);
                }

                // Only senders found among traditional players go on to the update check.
                if (mitPlayer != null)
                {
                    VerificaNecessidadeUpArquivos(dtUltimaModifArqStatus, versaoMitPlayer, mitPlayer, geraAtualizacao);
                }
            }
        }

        /// <summary>
        /// Atualiza a tabela de status do player
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="Status"></param>
        public void AtualizaStatusPlayers(String ip, String Status)
        {
            try
            {
                // For a known IP the description is set, and 'Operante' refreshes the last-contact
                // time. When no transfer is running and the player is known, the change is also
                // saved through AtualizaStatus.
                if (tabelaStatusPlayer.ContainsKey(ip))
                {
                    MITStatusVO status = tabelaStatusPlayer[ip];
                    status.Descricao = Status;
                    if (Status == "Operante")
                    {
                        status.DataUltimaComunicacao = DateTime.Now;
                    }
                    tabelaStatusPlayer[ip] = status;
                    if (!this.EfetuandoFTP)
                    {
                        var mit = EncontraMitPlayerPorIP(ip);
                        if (mit != null)
                        {
                            AtualizaStatus(mit, status.Descricao);
                        }
                    }

                }
                else
                {
                    // An IP seen for the first time is cached as 'Inoperante' with both dates set
                    // to now, whatever status was passed in.
                    MITStatusVO status = new MITStatusVO();
                    status.Descricao = "Inoperante";
                    status.Data = DateTime.Now;
                    status.DataUltimaComunicacao = DateTime.Now;
                    tabelaStatusPlayer.TryAdd(ip, status);
                    MITStatusVO player = tabelaStatusPlayer[ip];
                    if (this.EfetuandoFTP)
                    {
                        var mit = EncontraMitPlayerPorIP(ip);
                        if (mit != null)
                        {
                            AtualizaStatus(mit, player.Descricao);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
            }
        }

        /// <summary>
        /// Verifica o status do player na tabela de MitStatus 
        /// </summary>
        private void VerificaStatusPlayers()
        {
            try
            {
                // Called about every 4 s but sweeps only when more than 20 s have passed, so
                // sweeps come roughly 24 s apart. A player is marked 'Inoperante' when its last
                // contact is older than the gap since the previous sweep; with a 24 s gap, a
                // player silent for 25 s is marked.
                TimeSpan diferenca = new TimeSpan(DateTime.Now.Ticks - this.TempoUltimaVerificacaoStatusPlayer);
                if (diferenca.TotalSeconds > 20)
                {
                    // Iterates a copy, because AtualizaStatusPlayers writes to the live table
                    // during the loop.
                    var tabelaPlayerStatus = new ConcurrentDictionary<string, MITStatusVO>(this.tabelaStatusPlayer);
                    foreach (string ip in tabelaPlayerStatus.Keys)
                    {
                        var player = tabelaPlayerStatus[ip];
                        var tempo = new TimeSpan(DateTime.Now.Ticks - player.DataUltimaComunicacao.Ticks);
                        if (tempo.TotalSeconds > diferenca.TotalSeconds)
                        {
                            AtualizaStatusPlayers(ip, "Inoperante");
                        }
                    }
                    this.TempoUltimaVerificacaoStatusPlayer = DateTime.Now.Ticks;
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.debug);
            }
        }

        private bool VerificaSeComputadorRespComunicacao()
        {
            // Asks FuncoesGerais whether this computer is the one configured for communication
            // with the store's players.
            return FuncoesGerais.VerificaSeComputadorRespComunicacao(this.Conexao, this.Loja);
        }

        private int QuantidadeDeDigitosSenha()
        {
            try
            {
                // Configured digit count. It sets the wraparound limit in AtualizaSenha, the
                // padding in TrataStringSenha and the digit field of ticket messages.
                return this.RetornaConfiguracao().QtdDigitosSenha;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                throw ex;
            }
        }

        private int TempoDeDelaySomSenha()
        {
            try
            {
                // Value placed unpadded in the DelaySom field of light and cast-pro ticket rows.
                return this.RetornaConfiguracao().DelaySenha;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                throw ex;
            }
        }

        /// <summary>
        ///  Informa ao Mit-Player se exibi a o endereço da senha 
        /// </summary>
        /// <param name="dadosLoja"></param>
        /// <returns></returns>
        internal String InformaSeExibeEnderecoSenha(DadosLoja dadosLoja)
        {
            try
            {
                // Uses the same department choice as InformaSePisca. The flag comes from
                // SelecionaExibicaoEndereco, with "S" when no department is known and "N" on
                // error.
                int? CodigoDepto = -1;

                using (Departamento depManut = new Departamento() { StringConexao = this.Conexao })
                {
                    TipoEnvioSenhaEnum tipoEnvio = this.RetornaConfiguracao().TipoEnvioSenha;

                    if (tipoEnvio == TipoEnvioSenhaEnum.UmaParaCadaMIT)
                    {
                        if (depManut.QuantidadeRegistros() > 0)
                        {
                            depManut.Primeiro();
                            CodigoDepto = Convert.ToInt32(depManut.Entidade.Sequencial);
                        }
                        else
                        {
                            LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name,
                            "Para esta modalidade de gerenciamento de senha, deve have 1 departamento cadastrado.", Logger.CategoriaLogAplicacao.erro);
                        }
                    }
                    else
                    {
                        CodigoDepto = this.ObtemCodigoDepartamentoAssociadoAoDispositivo(dadosLoja.Dispositivo);
                    }

                    if (CodigoDepto.HasValue && CodigoDepto != -1)
                    {
                        if (depManut.SelecionaExibicaoEndereco(CodigoDepto.Value))
                        {
                            return "S";
                        }
                        else
                        {
                            return "N";
                        }
                    }
                    else
                    {
                        return "S";
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return "N";
            }
        }

        /// <summary>
        /// Realiza processamento de envio do retorno sucesso \ falha do processo de solicitação de incremento ou repetição de senha
        /// </summary>
        /// <param name="sequencial">Sequencial transmitido na mensagem que a MP enviou para a balança.</param>
        /// <param name="endereco">IP do Mit que fez a transmissão da senha inicial</param>
        private void EnviarSucessoFalhaNovoMit(string sequencial, string endereco, OpcodeBalanca opcode, EnumRetornoMitNovo statusRetorno, string senha = null)
        {
            // The reply is the order number, then the numeric status code, and, when a ticket is
            // given, the ticket formatted by TrataStringSenha. For example, order '0012' and
            // ticket '7' with 3 digits give '0012', the code, then '007 '.
            string dados = string.Empty;

            if (senha == null)
            {
                dados = string.Format(@"{0}{1:0}", sequencial, (int)statusRetorno);
            }
            else
            {
                dados = string.Format(@"{0}{1:0}{2}", sequencial, (int)statusRetorno, TrataStringSenha(senha));
            }

            DadosEnvioMsgTCP msg = new DadosEnvioMsgTCP();
            msg.Msg = dados;
            msg.EnderecoIP = endereco;
            msg.OpCode = opcode;

            // Non-success replies are logged under the TCP send category. All replies are queued
            // only while both flags hold.
            if(statusRetorno != EnumRetornoMitNovo.Sucesso)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name,
                "Envio de falha, opcode: " + opcode.ToString() + ", sequencial: " + sequencial + ", endereço: " + endereco, Logger.CategoriaLogAplicacao.enviodadostcp);
            }

            if (this.bancoDeDadosValido && this.compResponsavelPelaComunicacao)
            {
                MitController.Instancia.AdicionaFilaMsgMIT(msg);
            }
        }

        private string TrataStringSenha(string old)
        {
            // Produces the four-character ticket field. Numeric text is zero-padded to the
            // configured digits, then space-padded to four: 42 with 3 digits gives '042 '. A
            // numeric result longer than four is returned as it is.
            string str = old.Trim();
            int number = -1;

            if(int.TryParse(str, out number))
            {
                string senha = number.ToString().PadLeft(this.QuantidadeDeDigitosSenha(), '0');
                if ((4 - senha.Length) < 0)
                {
                    return senha;
                }
                return PreencherComEspaco(senha);
            }

            // Non-numeric text of exactly four characters is kept as given.
            int key = 4 - str.Length;
            if (key == 0)
            {
                return str;
            }
            else if (key < 0)
            {
                // Longer non-numeric text is split at the first digit into letters and a number,
                // dropping the number's leading zeros. 'AB00012' gives 'AB12'. If the result is
                // still longer than four, the number is cut: 'AB12345' gives 'AB12'. Text longer
                // than four with no digit throws FormatException.
                int count = 0;
                for (int index = 0; index < str.Length; index++)
                {
                    if (str[index] >= '0' && str[index] <= '9')
                    {
                        break;
                    }
                    count++;
                }
                var letra = str.Substring(0, count);

                var num = Convert.ToInt32(str.Substring(count));
                var tmp = (letra+num.ToString()).Length;

                if ( tmp == 4)
                {
                    return letra + num.ToString();
                }
                else if(tmp<4)
                {
                    // Short results get the number zero-padded to the configured digits. For
                    // example, 'P00005' with 3 digits gives 'P005'.
                    return PreencherComEspaco(letra + num.ToString().PadLeft(this.QuantidadeDeDigitosSenha(), '0'));
                }else
                    return letra + num.ToString().Substring(0, 4 - letra.Length);
                
            }
            return PreencherComEspaco(str);
        }
        private string PreencherComEspaco(string old)
        {
            // Right-pads with spaces to four characters; four or more are returned unchanged. For
            // example, 'P1' becomes 'P1  '.
            int key = 4 - old.Length;
            if (key == 0)
            {
                return old;
            }
            else if (key < 0)
            {
                return old;
            }

            var complemento202 = "";
            for (var s = 0; s < key; s++)
            {
                complemento202 += " ";
            }
            return old + complemento202;
        }
        /// <summary>
        /// Realiza processamento de envio do retorno sucesso \ falha do processo de consulta de senha
        /// </summary>
        /// <param name="sequencial">Sequencial transmitido na mensagem que a MP enviou para a balança.</param>
        /// <param name="endereco">IP do Mit que fez a transmissão da senha inicial</param>
        private void EnviarSucessoConsultarSenhaFalhaNovoMit(string sequencial, string endereco, string senha, OpcodeBalanca opcode, bool sucesso = false, bool mostrarConsumidor = true)
        {
            // The message is the order number, '1' or '0' for success, the four-character ticket,
            // and '1' or '0' for showing it to the consumer. The numeric formats have no effect on
            // string arguments, so the order number and flags are inserted exactly as given.
            string dados = string.Format(@"{0:0000}{1:0}{2:0000}{3:0}", 
                sequencial, !sucesso ? "0" : "1", TrataStringSenha(senha), !mostrarConsumidor ? "0" : "1");

            DadosEnvioMsgTCP msg = new DadosEnvioMsgTCP();
            msg.Msg = dados;
            msg.EnderecoIP = endereco;
            msg.OpCode = opcode;

            if(!sucesso)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name,
                "Envio de falha, opcode: " + opcode.ToString() + ", sequencial: " + sequencial + ", endereço: " + endereco, Logger.CategoriaLogAplicacao.enviodadostcp);
            }

            if (this.bancoDeDadosValido && this.compResponsavelPelaComunicacao)
            {
                MitController.Instancia.AdicionaFilaMsgMIT(msg);
            }
        }

        private void TrataOpCodeIncrementaSenhaNovoMit(DadosTratamentoOPCodes info)
        {
            try
            {
                // dados starts with a two-character device code and a four-character order number.
                // AnalisarMensagemMitNovo reads the rest from index 6 and returns the tracking
                // record for this order, or null, which is answered with ProblemaParse.
                int index = 0;
                string thirdDigit = info.dados.Substring(index, 2).Trim();
                index += 2;
                string orderNumber = info.dados.Substring(index, 4).Trim();
                index += 4;

                MitController.DadosTratamentoOPCodesNovoMit control = MitController.Instancia.AnalisarMensagemMitNovo(thirdDigit, orderNumber, ref index, info);

                if (control == null)
                {
                    EnviarSucessoFalhaNovoMit(orderNumber, info.EnderecoRemetente, info.OpCode, EnumRetornoMitNovo.ProblemaParse, "0000");
                    return;
                }

                // Only a record not yet served and with no attempts is processed. Otherwise the
                // message gets no reply.
                if (!control.atendida && control.numero_tentativas <= 0)
                {
                    // -1 with senhaInicial false asks for the next ticket. SeparaSenhaString
                    // splits the text into prefix and number, and a negative number is answered
                    // with FalhaNoBalcao.
                    string senha = this.IncrementaSenha(-1, info.dadosLoja, false);

                    MetodosShared.SeparaSenhaString(senha, this.Loja, this.Conexao, out string prefSenha, out int numSenha);

                    if (numSenha >= 0)
                    {
                        DadosSenha dadosSenha = new DadosSenha();

                        dadosSenha.CodigoDisp = Convert.ToInt32(thirdDigit);
                        dadosSenha.NomeDepto = this.DescricaoDepartamento(info.dadosLoja);
                        dadosSenha.DescricaoDisp = this.DescricaoDispositivo(info.dadosLoja);
                        dadosSenha.DeptoPisca = this.InformaSePisca(info.dadosLoja, 'D');
                        dadosSenha.SenhaPisca = this.InformaSePisca(info.dadosLoja, 'S');
                        dadosSenha.ExibeDepartamento = this.InformaSeExibeEnderecoSenha(info.dadosLoja);
                        dadosSenha.TempoPiscando = Convert.ToInt32(this.TempoParaPiscar(info.dadosLoja));
                        dadosSenha.QtdDigitosSenha = this.QuantidadeDeDigitosSenha();
                        dadosSenha.SenhaAtualDoDisp = numSenha;
                        dadosSenha.DelaySom = this.TempoDeDelaySomSenha();
                        dadosSenha.DataRequisicao = DateTime.UtcNow;
                        dadosSenha.PrefixoSenha = prefSenha;

                        // Delivery uses the V7 increment opcode whatever opcode arrived. The last
                        // argument is true, since attempts were zero when checked above.
                        this.PreparaEnvioSenha(info.dadosLoja, dadosSenha, OpcodeBalanca.SENHAINCREMENTAV7, info.EnderecoRemetente, control.numero_tentativas <= 0);
                        EnviarSucessoFalhaNovoMit(orderNumber, info.EnderecoRemetente, info.OpCode, EnumRetornoMitNovo.Sucesso, senha);


                        // Marking the record served and counting the attempt stops a repeat of the
                        // same order from producing a second ticket.
                        control.atendida = true;
                        control.numero_tentativas++;
                    }
                    else
                    {
                        EnviarSucessoFalhaNovoMit(orderNumber, info.EnderecoRemetente, info.OpCode, EnumRetornoMitNovo.FalhaNoBalcao, "0000");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
            }
        }

        private void TrataOpCodeRepetirNovoMit(DadosTratamentoOPCodes info)
        {
            try
            {
                int index = 0;
                string thirdDigit = info.dados.Substring(index, 2).Trim();
                index += 2;
                string orderNumber = info.dados.Substring(index, 4).Trim();
                index += 4;

                MitController.DadosTratamentoOPCodesNovoMit control = MitController.Instancia.AnalisarMensagemMitNovo(thirdDigit, orderNumber, ref index, info);

                if (control == null)
                {
                    EnviarSucessoFalhaNovoMit(orderNumber, info.EnderecoRemetente, info.OpCode, EnumRetornoMitNovo.ProblemaParse, "0000");
                    return;
                }

                // Repeats the last ticket instead of generating one. A number of 0 or less,
                // including the '-1' not-found text, is answered with FalhaNoBalcao.
                if (!control.atendida && control.numero_tentativas <= 0)
                {
                    var senha = this.ObtemUltimaSenha(info.dadosLoja);

                    MetodosShared.SeparaSenhaString(senha.Trim(), this.Loja, this.Conexao, out string prefSenha, out int numSenha);

                    if (numSenha > 0)
                    {
                        DadosSenha dadosSenha = new DadosSenha();

                        dadosSenha.CodigoDisp = Convert.ToInt32(thirdDigit);
                        dadosSenha.NomeDepto = this.DescricaoDepartamento(info.dadosLoja);
                        dadosSenha.DescricaoDisp = this.DescricaoDispositivo(info.dadosLoja);
                        dadosSenha.DeptoPisca = this.InformaSePisca(info.dadosLoja, 'D');
                        dadosSenha.SenhaPisca = this.InformaSePisca(info.dadosLoja, 'S');
                        dadosSenha.ExibeDepartamento = this.InformaSeExibeEnderecoSenha(info.dadosLoja);
                        dadosSenha.TempoPiscando = Convert.ToInt32(this.TempoParaPiscar(info.dadosLoja));
                        dadosSenha.QtdDigitosSenha = this.QuantidadeDeDigitosSenha();
                        dadosSenha.SenhaAtualDoDisp = numSenha;
                        dadosSenha.DelaySom = this.TempoDeDelaySomSenha();
                        dadosSenha.DataRequisicao = DateTime.UtcNow;
                        dadosSenha.PrefixoSenha = prefSenha;

                        // A repeated ticket is delivered with the initial-ticket opcode, not an
                        // increment.
                        this.PreparaEnvioSenha(info.dadosLoja, dadosSenha, OpcodeBalanca.SENHAINICIALV7, info.EnderecoRemetente, control.numero_tentativas <= 0);
                        EnviarSucessoFalhaNovoMit(orderNumber, info.EnderecoRemetente, info.OpCode, EnumRetornoMitNovo.Sucesso, senha);

                        control.atendida = true;
                        control.numero_tentativas++;
                    }
                    else
                    {
                        EnviarSucessoFalhaNovoMit(orderNumber, info.EnderecoRemetente, info.OpCode, EnumRetornoMitNovo.FalhaNoBalcao, "0000");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
            }
        }

        private void TrataOpCodeConsultarSenhaNovoMit(DadosTratamentoOPCodes info)
        {
            bool exibirSenhaDisplayConsumidor = false;
            
            try
            {
                string thirdDigit;
                string orderNumber;

                int index = 0;
                thirdDigit = info.dados.Substring(index, 2).Trim();
                index += 2;
                orderNumber = info.dados.Substring(index, 4).Trim();
                index += 4;

                MitController.DadosTratamentoOPCodesNovoMit control = MitController.Instancia.AnalisarMensagemMitNovo(thirdDigit, orderNumber, ref index, info);

                // On a parse failure the display flag is still false, so the failure reply also
                // says not to show the ticket.
                if (control == null)
                {
                    EnviarSucessoConsultarSenhaFalhaNovoMit(orderNumber, info.EnderecoRemetente, "0", info.OpCode, false, exibirSenhaDisplayConsumidor);
                    return;
                }

                if (!control.atendida && control.numero_tentativas <= 0)
                {
                    exibirSenhaDisplayConsumidor = this.ObtemConfigExibirSenhaDisplayConsumidor(info.dadosLoja.Dispositivo);

                    // A found ticket is answered with success and the department's display
                    // setting. When none is found the first time, the stopwatch only starts and no
                    // reply is sent. Later misses stay silent until 60 s have passed, then one
                    // failure reply goes out and the clock restarts. The stopwatch is shared by
                    // every player.
                    var senha = this.ObtemUltimaSenha(info.dadosLoja);
                    if (senha != "-1")
                    {
                        EnviarSucessoConsultarSenhaFalhaNovoMit(orderNumber, info.EnderecoRemetente, senha, info.OpCode, true, exibirSenhaDisplayConsumidor);
                        control.atendida = true;
                        control.numero_tentativas++;
                    }
                    else if (!this.swLogFalhaUltimaSenha.IsRunning)
                    {
                        this.swLogFalhaUltimaSenha.Start();
                    }
                    else if (this.swLogFalhaUltimaSenha.ElapsedMilliseconds >= 60000)
                    {
                        EnviarSucessoConsultarSenhaFalhaNovoMit(orderNumber, info.EnderecoRemetente, "0", info.OpCode, false, exibirSenhaDisplayConsumidor);
                        this.swLogFalhaUltimaSenha.Restart();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
            }
        }

        private void TrataOpCodeSenhaInicialNovoMit(DadosTratamentoOPCodes info)
        {
            try
            {
                int index = 0;
                string thirdDigit, orderNumber, senhaBalanca;
                thirdDigit = info.dados.Substring(index, 2).Trim();
                index += 2;
                orderNumber = info.dados.Substring(index, 4).Trim();
                index += 4;

                MitController.DadosTratamentoOPCodesNovoMit control = MitController.Instancia.AnalisarMensagemMitNovo(thirdDigit, orderNumber, ref index, info);

                // The scale's current ticket is read from the position AnalisarMensagemMitNovo
                // left in index. A message too short for it throws and is only logged.
                senhaBalanca = info.dados.Substring(index, 4).Trim();

                if (control == null)
                {
                    EnviarSucessoFalhaNovoMit(orderNumber, info.EnderecoRemetente, info.OpCode, EnumRetornoMitNovo.ProblemaParse, "0000");
                    return;
                }

                if (!control.atendida && control.numero_tentativas <= 0)
                {
                    // In initial mode IncrementaSenha stores the scale's number for the key and
                    // returns it. "-1" (no device or department) is answered with
                    // FalhaDeIncremento, and 0 with FalhaNoBalcao.
                    int senha = Convert.ToInt32(this.IncrementaSenha(Convert.ToInt32(senhaBalanca), info.dadosLoja, true));
                    if (senha == -1)
                    {
                        EnviarSucessoFalhaNovoMit(orderNumber, info.EnderecoRemetente, info.OpCode, EnumRetornoMitNovo.FalhaDeIncremento, "0000");
                        return;
                    }
                    else if (senha != 0 && !control.atendida)
                    {
                        // Counted before delivery, so numero_tentativas is 1 and the history flag
                        // numero_tentativas <= 1 is true on this first delivery.
                        control.numero_tentativas++;

                        DadosSenha dadosSenha = new DadosSenha();

                        dadosSenha.CodigoDisp = Convert.ToInt32(thirdDigit);
                        dadosSenha.NomeDepto = this.DescricaoDepartamento(info.dadosLoja);
                        dadosSenha.DescricaoDisp = this.DescricaoDispositivo(info.dadosLoja);
                        dadosSenha.DeptoPisca = this.InformaSePisca(info.dadosLoja, 'D');
                        dadosSenha.SenhaPisca = this.InformaSePisca(info.dadosLoja, 'S');
                        dadosSenha.ExibeDepartamento = this.InformaSeExibeEnderecoSenha(info.dadosLoja);
                        dadosSenha.TempoPiscando = Convert.ToInt32(this.TempoParaPiscar(info.dadosLoja));
                        dadosSenha.QtdDigitosSenha = this.QuantidadeDeDigitosSenha();
                        dadosSenha.SenhaAtualDoDisp = senha;
                        dadosSenha.DelaySom = this.TempoDeDelaySomSenha();
                        dadosSenha.DataRequisicao = DateTime.UtcNow;

                        this.PreparaEnvioSenha(info.dadosLoja, dadosSenha, OpcodeBalanca.SENHAINICIALV7, info.EnderecoRemetente, control.numero_tentativas <= 1);
                        EnviarSucessoFalhaNovoMit(orderNumber, info.EnderecoRemetente, info.OpCode, EnumRetornoMitNovo.Sucesso, senha.ToString());

                        control.atendida = true;

                        // After a successful delivery the order is removed from MitController's
                        // tracking.
                        MitController.Instancia.RemoverMsgSequencial(info, orderNumber);
                    }
                    else
                    {
                        EnviarSucessoFalhaNovoMit(orderNumber, info.EnderecoRemetente, info.OpCode, EnumRetornoMitNovo.FalhaNoBalcao, "0000");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
            }
        }

        /// <summary>
        /// Tratamento da senha inicial proveniente da Balança, Player, Player Light
        /// </summary>
        /// <param name="info">Dados de processamento do Opcode</param>
        private void TrataOpCodeSenhaInicial(DadosTratamentoOPCodes info)
        {

            try
            {
                // V7 messages put the first two characters of dados in orderNumber and the next
                // four in thirdDigit. Other variants take orderNumber from the light player's
                // CodigoDispositivo and thirdDigit from six characters at offset 13; a device that
                // is not a light player throws there and is logged.
                string thirdDigit, orderNumber;
                if (info.OpCode == OpcodeBalanca.SENHAINICIALV7)
                {
                    int index = 0;
                    orderNumber = info.dados.Substring(index, 2).Trim();
                    index += 2;
                    thirdDigit = info.dados.Substring(index, 4).Trim();
                }
                else
                {
                    orderNumber = (info.dadosLoja.Dispositivo as MitPlayerLightVO).CodigoDispositivo.ToString();
                    thirdDigit = info.dados.Substring(13, 6).Trim();
                }

                // thirdDigit is the number the device reports. "-1" (no device or department) and
                // 0 stop without sending; any other number is delivered with the initial-ticket
                // opcode.
                int senha = Convert.ToInt32(this.IncrementaSenha(Convert.ToInt32(thirdDigit), info.dadosLoja, true));
                if (senha == -1)
                {
                    return;
                }
                if (senha != 0)
                {
                    DadosSenha dadosSenha = new DadosSenha();

                    dadosSenha.CodigoDisp = Convert.ToInt32(orderNumber);
                    dadosSenha.NomeDepto = this.DescricaoDepartamento(info.dadosLoja);
                    dadosSenha.DescricaoDisp = this.DescricaoDispositivo(info.dadosLoja);
                    dadosSenha.DeptoPisca = this.InformaSePisca(info.dadosLoja, 'D');
                    dadosSenha.SenhaPisca = this.InformaSePisca(info.dadosLoja, 'S');
                    dadosSenha.ExibeDepartamento = this.InformaSeExibeEnderecoSenha(info.dadosLoja);
                    dadosSenha.TempoPiscando = Convert.ToInt32(this.TempoParaPiscar(info.dadosLoja));
                    dadosSenha.QtdDigitosSenha = this.QuantidadeDeDigitosSenha();
                    dadosSenha.SenhaAtualDoDisp = senha;
                    dadosSenha.DelaySom = this.TempoDeDelaySomSenha();
                    dadosSenha.DataRequisicao = DateTime.UtcNow;

                    this.PreparaEnvioSenha(info.dadosLoja, dadosSenha, OpcodeBalanca.SENHAINICIALV7, info.EnderecoRemetente);
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
            }
        }

        /// <summary>
        /// Tratamento para a repetição da senha
        /// </summary>
        /// <param name="info"></param>
        private void TrataOpCodeRepetirSenha(DadosTratamentoOPCodes info)
        {
            try
            {
                string orderNumber;
                // orderNumber is the first two characters for V7. Other variants use the light
                // player's CodigoDispositivo.
                if (info.OpCode == OpcodeBalanca.SENHREPETEV7)
                {
                    int index = 0;
                    orderNumber = info.dados.Substring(index, 2).Trim();
                }
                else
                {
                    orderNumber = (info.dadosLoja.Dispositivo as MitPlayerLightVO).CodigoDispositivo.ToString();
                }

                // Repeats the stored last ticket and then increments its repetition count in the
                // history. -1 and 0 send nothing. Errors are logged at debug level.
                MetodosShared.SeparaSenhaString(this.ObtemUltimaSenha(info.dadosLoja).Trim(), this.Loja, this.Conexao, out string prefSenha, out int numSenha);

                if (numSenha == -1) { return; }

                if (numSenha != 0)
                {
                    DadosSenha dadosSenha = new DadosSenha();

                    dadosSenha.CodigoDisp = Convert.ToInt32(orderNumber);
                    dadosSenha.NomeDepto = this.DescricaoDepartamento(info.dadosLoja);
                    dadosSenha.DescricaoDisp = this.DescricaoDispositivo(info.dadosLoja);
                    dadosSenha.DeptoPisca = this.InformaSePisca(info.dadosLoja, 'D');
                    dadosSenha.SenhaPisca = this.InformaSePisca(info.dadosLoja, 'S');
                    dadosSenha.ExibeDepartamento = this.InformaSeExibeEnderecoSenha(info.dadosLoja);
                    dadosSenha.TempoPiscando = Convert.ToInt32(this.TempoParaPiscar(info.dadosLoja));
                    dadosSenha.QtdDigitosSenha = this.QuantidadeDeDigitosSenha();
                    dadosSenha.SenhaAtualDoDisp = numSenha;
                    dadosSenha.DelaySom = this.TempoDeDelaySomSenha();
                    dadosSenha.DataRequisicao = DateTime.UtcNow;
                    dadosSenha.PrefixoSenha = prefSenha;

                    this.PreparaEnvioSenha(info.dadosLoja, dadosSenha, OpcodeBalanca.SENHAINICIALV7, info.EnderecoRemetente);
                    FuncoesGerais.IncrementaRepeticaoHistorico(this.Conexao, numSenha, this.QuantidadeDeDigitosSenha(), prefSenha);
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.debug);
            }
        }

        /// <summary>
        /// Tratamento da opção de incremento de senha
        /// </summary>
        /// <param name="info">objeto de dados para ser tratado no método</param>
        private void TrataOpCodeIncrementaSenha(DadosTratamentoOPCodes info)
        {
            try
            {
                int codDisp;
                // The device code is the first two characters for V7. Otherwise it is the light
                // player's CodigoDispositivo, or the cast-pro Codigo converted to Int16; a
                // traditional player or scale on that path throws and is logged.
                if (info.OpCode == OpcodeBalanca.SENHAINCREMENTAV7)
                {
                    codDisp = Convert.ToInt32(info.dados.Substring(0, 2).Trim());
                }
                else
                {
                    if (info.dadosLoja.Dispositivo is MitPlayerLightVO)
                    {
                        codDisp = (info.dadosLoja.Dispositivo as MitPlayerLightVO).CodigoDispositivo;
                    }
                    else
                    {
                        codDisp = Convert.ToInt16((info.dadosLoja.Dispositivo as MitCastProVO).Codigo);
                    }
                }

                // Requests the next ticket and delivers any non-negative number, including 0.
                MetodosShared.SeparaSenhaString(this.IncrementaSenha(-1, info.dadosLoja, false), this.Loja, this.Conexao, out string prefSenha, out int numSenha);

                if (numSenha >= 0)
                {
                    DadosSenha dadosSenha = new DadosSenha();

                    dadosSenha.CodigoDisp = codDisp;
                    dadosSenha.NomeDepto = this.DescricaoDepartamento(info.dadosLoja);
                    dadosSenha.DescricaoDisp = this.DescricaoDispositivo(info.dadosLoja);
                    dadosSenha.DeptoPisca = this.InformaSePisca(info.dadosLoja, 'D');
                    dadosSenha.SenhaPisca = this.InformaSePisca(info.dadosLoja, 'S');
                    dadosSenha.ExibeDepartamento = this.InformaSeExibeEnderecoSenha(info.dadosLoja);
                    dadosSenha.TempoPiscando = Convert.ToInt32(this.TempoParaPiscar(info.dadosLoja));
                    dadosSenha.QtdDigitosSenha = this.QuantidadeDeDigitosSenha();
                    dadosSenha.SenhaAtualDoDisp = numSenha;
                    dadosSenha.DelaySom = this.TempoDeDelaySomSenha();
                    dadosSenha.DataRequisicao = DateTime.UtcNow;
                    dadosSenha.PrefixoSenha = prefSenha;

                    this.PreparaEnvioSenha(info.dadosLoja, dadosSenha, OpcodeBalanca.SENHAINCREMENTAV7, info.EnderecoRemetente);
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.debug);
            }
        }

        private char ObtemPrefixoSenha()
        {
            // Returns the first character of CodigoParaSenhaPreferencial when preferential tickets
            // are on, otherwise a space.
            using (Configuracao configuracao = new Configuracao())
            {
                configuracao.Primeiro();

                return configuracao.Entidade.AtivaSenhaPreferencial ? configuracao.Entidade.CodigoParaSenhaPreferencial[0] : ' ';
            }
        }

        private int PegaSenhaSEAT(DadosLoja dadosLoja, int codigoDisp)
        {
            // Calls the external API with the configured client credentials and provider, the code
            // passed by AtualizaSenha and the store number. AtualizaSenha treats a result of -1 or
            // less as no ticket available.
            var configurações = this.RetornaConfiguracao();

            return Alnolor.MIT.Comuns.APIs.ApisSeat.ExecutaApiProxima(configurações.ClientID, configurações.ClientSecret, configurações.ProvedorSenhaAPI, codigoDisp, this.Loja);
        }

        private void PreparaEnvioSenha(DadosLoja dadosLoja, DadosSenha dadosSenha, OpcodeBalanca Opcode, String enderecoIP, bool atualizaHistorico = true)
        {
            try
            {
                // Routes delivery by mode: department sends to the players of the device's
                // department, shared sends to every player, per-player sends to the device's own
                // player. Traditional players always get the TCP message, while atualizaHistorico
                // can skip the history and rows of light and cast-pro players. Errors are logged
                // at debug level.
                switch (TipoEnvioSenha())
                {
                    case TipoEnvioSenhaEnum.Departamento:
                        EnviaSenhaPorDepartamento(dadosLoja, dadosSenha, Opcode, atualizaHistorico);
                        break;
                    case TipoEnvioSenhaEnum.CompartilhadaComTodos:
                        EnviaSenhaCompartilhada(dadosLoja, dadosSenha, Opcode, atualizaHistorico);
                        break;
                    case TipoEnvioSenhaEnum.UmaParaCadaMIT:
                        EnviaSenhaPorMITPlayer(dadosLoja, dadosSenha, Opcode, enderecoIP, atualizaHistorico);
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.debug);
            }
        }

        private void EnviaSenhaCompartilhada(DadosLoja dadosLoja, DadosSenha dadosSenha, OpcodeBalanca Opcode, bool atualizaHistorico = true)
        {
            // Every player of each kind receives the ticket, with the requesting device's
            // department passed as deptoSolicitante for history and grid filtering.
            int CodigoDepto = this.ObtemCodigoDepartamentoAssociadoAoDispositivo(dadosLoja.Dispositivo);

            // Enviando para mits
            #region Enviando para Players
            List<MitVO> lMits = ListaMits();
            if (lMits != null)
            {
                List<PadraoVO> lPadraoVO = lMits.ConvertAll(o => { return (PadraoVO)o; });
                EnviaSenhaParaClientes(dadosSenha, Opcode, lPadraoVO, TipoEnvioSenhaEnum.CompartilhadaComTodos, CodigoDepto, atualizaHistorico);
            }
            #endregion

            // Enviando para MIT-PlayerW
            #region Enviando para Players
            using (MITPlayerLight mw = new MITPlayerLight() { StringConexao = this.Conexao })
            {
                List<MitPlayerLightVO> lMitsPlayerLight = mw.SelecionaMitsPlayerLight();
                if (lMitsPlayerLight != null && lMitsPlayerLight.Count > 0)
                {
                    List<PadraoVO> lPadraoVO = lMitsPlayerLight.ConvertAll(o => { return (PadraoVO)o; });
                    if (lPadraoVO != null)
                    {
                        EnviaSenhaParaClientes(dadosSenha, Opcode, lPadraoVO, TipoEnvioSenhaEnum.CompartilhadaComTodos, CodigoDepto, atualizaHistorico);
                    }
                }
            }
            #endregion

            // Enviando para MIT-CASTAdPro
            #region Enviando para CastPro
            using (MITCastPro mcp = new MITCastPro() { StringConexao = this.Conexao })
            {
                List<MitCastProVO> lMitsCastPro = mcp.SelecionaMits();
                if (lMitsCastPro != null && lMitsCastPro.Count > 0)
                {
                    List<PadraoVO> lPadraoVO = lMitsCastPro.ConvertAll(o => { return (PadraoVO)o; });
                    if (lPadraoVO != null)
                    {
                        EnviaSenhaParaClientes(dadosSenha, Opcode, lPadraoVO, TipoEnvioSenhaEnum.CompartilhadaComTodos, CodigoDepto, atualizaHistorico);
                    }
                }
            }
            #endregion
        }

        private void EnviaSenhaPorDepartamento(DadosLoja dadosLoja, DadosSenha dadosSenha, OpcodeBalanca Opcode, bool atualizaHistorico = true)
        {
            int deptoSolicitante = 0;
            // Sends to the traditional, light and cast-pro players of the device's department. A
            // null list from an error sends nothing.
            List<PadraoVO> listaPadraoVO = ListaMitPlayersDepto(dadosLoja.Dispositivo, out deptoSolicitante);
            // Enviando para mits
            #region Enviando para Mits
            if (listaPadraoVO != null)
            {
                EnviaSenhaParaClientes(dadosSenha, Opcode, listaPadraoVO, TipoEnvioSenhaEnum.Departamento, deptoSolicitante, atualizaHistorico);
            }
            #endregion
        }

        private void EnviaSenhaPorMITPlayer(DadosLoja dadosLoja, DadosSenha dadosSenha, OpcodeBalanca Opcode, String enderecoIP, bool atualizaHistorico = true)
        {
            switch (dadosLoja.Dispositivo)
            {
                case MitVO _: // Rotina para MIT Player tradicional
                    {
                        // A traditional player is looked up again by the sender's address in the
                        // cached table, not taken from dadosLoja, and is skipped when not found.
                        MitVO mitPlayer = EncontraMitPlayerPorIP(enderecoIP);
                        if (mitPlayer != null)
                        {
                            MitController.GeraMsgDebug(this.GetType().Name, String.Format("Senha {0} enviada para {1}", dadosSenha.CodigoDisp, mitPlayer.EnderecoIP));
                            EnviaSenhaParaCliente(dadosSenha, Opcode, mitPlayer);
                        }
                        break;
                    }

                case MitPlayerLightVO _: // Rotina para MIT Player W
                    {
                        MitPlayerLightVO mw = dadosLoja.Dispositivo as MitPlayerLightVO;

                        // Light and cast-pro devices get their history updated in memory and rows
                        // saved with deptoSolicitante 0, which SalvaSenhaNaTabela treats as
                        // matching every grid. On these two paths atualizaHistorico is not
                        // consulted.
                        mw.HistoricoSenha = this.InsereSenhaNoHistoricoERemoveAUltima(mw, TipoEnvioSenhaEnum.UmaParaCadaMIT);
                        this.SalvaSenhaNaTabela(dadosSenha, mw, TipoEnvioSenhaEnum.UmaParaCadaMIT, 0);
                    }
                    break;

                case MitCastProVO _:
                    {
                        MitCastProVO mw = dadosLoja.Dispositivo as MitCastProVO;

                        mw.HistoricoSenha = this.InsereSenhaNoHistoricoERemoveAUltima(mw, TipoEnvioSenhaEnum.UmaParaCadaMIT);
                        this.SalvaSenhaNaTabela(dadosSenha, mw, TipoEnvioSenhaEnum.UmaParaCadaMIT, 0);
                    }
                    break;

                default: // Rotina para MIT Player W e Tradicional associado ao mesmo número de balanças
                    {
                        MitVO mitPlayerT = null;
                        MitPlayerLightVO mitPlayerW = null;
                        MitCastProVO mitCastPro = null;

                        mitPlayerT = ObtemMITPlayerAssociadoABalanca(dadosLoja.Dispositivo as BalancaVO);
                        mitPlayerW = ObtemMITPlayerWAssociadoABalanca(dadosLoja.Dispositivo as BalancaVO);
                        mitCastPro = ObtemMITCastProAssociadoABalanca(dadosLoja.Dispositivo as BalancaVO);

                        // For a scale, a linked traditional player wins: when one exists, light
                        // and cast-pro players of the same scale get nothing. Otherwise light
                        // comes before cast-pro, and both need atualizaHistorico.
                        if (mitPlayerT == null && mitPlayerW == null && mitCastPro == null)
                        {
                            LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name,
                                "Senha " + dadosSenha.SenhaAtualDoDisp + " não enviada pois não há mit players associados " +
                                "à balança: " + dadosLoja.Dispositivo.Sequencial, Logger.CategoriaLogAplicacao.debug);
                            return;
                        }

                        if (mitPlayerT != null) // Enviando senha para MIT-PLAYERT
                        {
                            MitController.GeraMsgDebug(
                                this.GetType().Name,
                                String.Format("{0} - Senha {1} enviada para {2}", MethodBase.GetCurrentMethod().Name, dadosSenha.SenhaAtualDoDisp, mitPlayerT.EnderecoIP));

                            EnviaSenhaParaCliente(dadosSenha, Opcode, mitPlayerT);

                            Thread.Sleep(30); // Utilizado para não misturar as mensagens a serem enviadas no TCP Client
                        }
                        else if (mitPlayerW != null & atualizaHistorico) // Enviando senha para MIT-PLAYERW
                        {
                            mitPlayerW.HistoricoSenha = this.InsereSenhaNoHistoricoERemoveAUltima(mitPlayerW, TipoEnvioSenhaEnum.UmaParaCadaMIT);
                            this.SalvaSenhaNaTabela(dadosSenha, mitPlayerW, TipoEnvioSenhaEnum.UmaParaCadaMIT, 0);
                        }
                        else if (mitCastPro != null & atualizaHistorico) // Enviando senha para MIT-CASTPRO
                        {
                            mitCastPro.HistoricoSenha = this.InsereSenhaNoHistoricoERemoveAUltima(mitCastPro, TipoEnvioSenhaEnum.UmaParaCadaMIT);
                            this.SalvaSenhaNaTabela(dadosSenha, mitCastPro, TipoEnvioSenhaEnum.UmaParaCadaMIT, 0);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Atualiza o histórico da ultima senha informada por dispositivo
        /// </summary>
        private String InsereSenhaNoHistoricoERemoveAUltima(MitPlayerLightVO mitPlayerLight, TipoEnvioSenhaEnum _tipoEnvio, int deptSolicitante = 0)
        {
            // Returns the updated history as JSON, newest entry first. Department mode reads the
            // department's last message: scale code in characters 0 to 1, ticket in 2 to 5, prefix
            // in 81 to 82, and, for messages longer than 80, the time. Other modes reload the
            // player row, adopt its stored history and message, and take the ticket from
            // UltimaSenha. Errors return the previous history.
            try
            {
                List<HistoricoSenhaVO> listaHistorico = null;
                DateTime data = new DateTime();
                String balanca = string.Empty;
                String senha = string.Empty;
                String prefixoSenha = string.Empty;

                if (_tipoEnvio == TipoEnvioSenhaEnum.Departamento)
                {
                    if (deptSolicitante > 0)
                    {
                        string ultimaMensagemSenha = String.Empty;
                        using (Departamento departamento = new Departamento() { StringConexao = this.Conexao })
                        {
                            ultimaMensagemSenha = departamento.SelecionaUltimaMsgSenhaDepto(deptSolicitante);
                        }

                        if ((!String.IsNullOrEmpty(ultimaMensagemSenha)) && (!String.IsNullOrEmpty(ultimaMensagemSenha.Trim())))
                        {
                            balanca = ultimaMensagemSenha.Substring(0, 2);
                            senha = ultimaMensagemSenha.Substring(2, 4);
                            prefixoSenha = ultimaMensagemSenha.Substring(81, 2);

                            if (ultimaMensagemSenha.Length > 80)
                            {
                                data = this.ObterDataUltimaSenha(ultimaMensagemSenha);
                            }
                        }
                    }
                }
                else
                {
                    using (MITPlayerLight manut = new MITPlayerLight())
                    {
                        MitPlayerLightVO player = manut.SelecionaPlayerPorSequencial(mitPlayerLight.Sequencial);
                        if (player != null && !String.IsNullOrEmpty(player.UltimaMsgSenha))
                        {
                            balanca = player.UltimaMsgSenha.Substring(0, 2);

                            // Date and prefix are read only from messages longer than 80
                            // characters; shorter ones leave the default date and an empty prefix.
                            if (player.UltimaMsgSenha.Length > 80)
                            {
                                data = this.ObterDataUltimaSenha(player.UltimaMsgSenha);
                                prefixoSenha = player.UltimaMsgSenha.Substring(81, 2);
                            }

                            mitPlayerLight.AtualizarMsgSenha(player.UltimaMsgSenha);

                            if (mitPlayerLight.HistoricoSenha != player.HistoricoSenha)
                            {
                                mitPlayerLight.HistoricoSenha = player.HistoricoSenha; // Atualiza o histórico com o foi registrado na SenhaBalanca.aspx
                            }
                        }
                    }
                    senha = mitPlayerLight.UltimaSenha;
                }

                if (String.IsNullOrEmpty(mitPlayerLight.HistoricoSenha))
                {
                    listaHistorico = new List<HistoricoSenhaVO>();
                }
                else
                {
                    listaHistorico = FuncoesGerais.DeserializaDeJSON(mitPlayerLight.HistoricoSenha, typeof(System.Collections.Generic.List<HistoricoSenhaVO>)) as List<HistoricoSenhaVO>;
                }

                // Without a ticket, the history is returned re-serialized but without a new entry.
                if (String.IsNullOrEmpty(senha))
                {
                    return FuncoesGerais.SerializaEmJSON(listaHistorico);
                }

                HistoricoSenhaVO lastItem = new HistoricoSenhaVO()
                {
                    data = data,
                    balanca = balanca,
                    senha = FuncoesGerais.FormataSenhaInicial(senha, this.Conexao),
                    prefixoSenha = prefixoSenha,
                    deptoSolicitante = deptSolicitante.ToString()
                };

                if (listaHistorico == null)
                {
                    listaHistorico = new System.Collections.Generic.List<HistoricoSenhaVO>()
                    {
                        lastItem
                    };
                }
                else
                {
                    // With 20 or more entries the last one is removed before the new one goes to
                    // index 0. A list of 20 stays at 20.
                    if (listaHistorico.Count >= 20)
                    {
                        listaHistorico.RemoveAt(listaHistorico.Count - 1);
                    }
                    listaHistorico.Insert(0, lastItem);
                }

                return FuncoesGerais.SerializaEmJSON(listaHistorico);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return mitPlayerLight.HistoricoSenha;
            }
        }
        /// <summary>
        /// Atualiza o histórico da ultima senha informada por dispositivo
        /// </summary>
        private String InsereSenhaNoHistoricoERemoveAUltima(MitCastProVO mitPlayerLight, TipoEnvioSenhaEnum _tipoEnvio, int deptSolicitante = 0)
        {
            // Same steps as the light-player overload, reading the cast-pro row by sequencial and
            // keeping at most 20 entries.
            try
            {
                List<HistoricoSenhaVO> listaHistorico = null;
                DateTime data = new DateTime();
                String balanca = string.Empty;
                String senha = string.Empty;
                String prefixoSenha = string.Empty;

                if (_tipoEnvio == TipoEnvioSenhaEnum.Departamento)
                {
                    if (deptSolicitante > 0)
                    {
                        string ultimaMensagemSenha = String.Empty;
                        using (Departamento departamento = new Departamento() { StringConexao = this.Conexao })
                        {
                            ultimaMensagemSenha = departamento.SelecionaUltimaMsgSenhaDepto(deptSolicitante);
                        }

                        if ((!String.IsNullOrEmpty(ultimaMensagemSenha)) && (!String.IsNullOrEmpty(ultimaMensagemSenha.Trim())))
                        {
                            balanca = ultimaMensagemSenha.Substring(0, 2);
                            senha = ultimaMensagemSenha.Substring(2, 4);
                            prefixoSenha = ultimaMensagemSenha.Substring(81, 2);

                            if (ultimaMensagemSenha.Length > 80)
                            {
                                data = this.ObterDataUltimaSenha(ultimaMensagemSenha);
                            }
                        }
                    }
                }
                else
                {
                    using (MITCastPro manut = new MITCastPro())
                    {
                        MitCastProVO player = manut.SelecionaCastProPorSequencial(mitPlayerLight.Sequencial);
                        if (player != null && !String.IsNullOrEmpty(player.UltimaMsgSenha))
                        {
                            balanca = player.UltimaMsgSenha.Substring(0, 2);

                            if (player.UltimaMsgSenha.Length > 80)
                            {
                                data = this.ObterDataUltimaSenha(player.UltimaMsgSenha);
                                prefixoSenha = player.UltimaMsgSenha.Substring(81, 2);
                            }

                            mitPlayerLight.AtualizarMsgSenha(player.UltimaMsgSenha);

                            if (mitPlayerLight.HistoricoSenha != player.HistoricoSenha)
                            {
                                mitPlayerLight.HistoricoSenha = player.HistoricoSenha; // Atualiza o histórico com o foi registrado na SenhaBalanca.aspx
                            }
                        }
                    }
                    senha = mitPlayerLight.UltimaSenha;
                }

                if (String.IsNullOrEmpty(mitPlayerLight.HistoricoSenha))
                {
                    listaHistorico = new List<HistoricoSenhaVO>();
                }
                else
                {
                    listaHistorico = FuncoesGerais.DeserializaDeJSON(mitPlayerLight.HistoricoSenha, typeof(System.Collections.Generic.List<HistoricoSenhaVO>)) as List<HistoricoSenhaVO>;
                }

                if (String.IsNullOrEmpty(senha))
                {
                    return FuncoesGerais.SerializaEmJSON(listaHistorico);
                }

                HistoricoSenhaVO lastItem = new HistoricoSenhaVO()
                {
                    data = data,
                    balanca = balanca,
                    senha = FuncoesGerais.FormataSenhaInicial(senha, this.Conexao),
                    prefixoSenha = prefixoSenha,
                    deptoSolicitante = deptSolicitante.ToString()
                };

                if (listaHistorico == null)
                {
                    listaHistorico = new System.Collections.Generic.List<HistoricoSenhaVO>()
                    {
                        lastItem
                    };
                }
                else
                {
                    if (listaHistorico.Count >= 20)
                    {
                        listaHistorico.RemoveAt(listaHistorico.Count - 1);
                    }
                    listaHistorico.Insert(0, lastItem);
                }

                return FuncoesGerais.SerializaEmJSON(listaHistorico);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.erro);
                return mitPlayerLight.HistoricoSenha;
            }
        }

        private DateTime ObterDataUltimaSenha(string msg)
        {
            // Reads four characters at INDICE_INICIO_TIME as HHmm and returns that time added to
            // default(DateTime). For example, '1437' gives 14:37 with no meaningful date part.
            // Non-numeric or out-of-range text throws from TimeSpan.Parse.
            string hora = msg.Substring(INDICE_INICIO_TIME, 4);
            string hh = hora.Substring(0, 2);
            string mm = hora.Substring(2, 2);
            TimeSpan ts = TimeSpan.Parse(hh + ":" + mm);
            return default(DateTime) + ts;
        }

        private void GravaNoBancoDeDados(int sequencialMit, int sequencialDepartamento, int sequencialBalanca, string mensagem, TipoMITPlayer tipoMit, TipoEnvioSenhaEnum _tipoEnvio, string historicoSenha)
        {
            try
            {

                using (ControleSenhas manutControleSenhas = new ControleSenhas() { StringConexao = this.Conexao })
                {
                    // Department 0 is replaced by the first registered department before the row
                    // is written.
                    int CodigoDepto = sequencialDepartamento;
                    if (sequencialDepartamento == 0)
                    {
                        using (Departamento deptoManut = new Departamento() { StringConexao = this.Conexao })
                        {
                            deptoManut.Primeiro();
                            CodigoDepto = deptoManut.Entidade.Sequencial;
                        }
                    }

                    manutControleSenhas.NovoRegistro = true;
                    ControleSenhasVO mitFila = new ControleSenhasVO();
                    mitFila.Tipo = (int)tipoMit;
                    mitFila.CodigoMIT = sequencialMit;
                    mitFila.SequencialBalanca = sequencialBalanca;
                    mitFila.SequencialDepartamento = CodigoDepto;
                    mitFila.Mensagem = mensagem;
                    mitFila.Data = DateTime.Now;
                    // The row stores the message, the player kind, the scale code, the time and
                    // the attendance type taken from the message text.
                    mitFila.TipoAtendimento = (int)ObtemTipoAtendimentoDaSenha(mensagem);
                    manutControleSenhas.Entidade = mitFila;

                    // A failed insert is only logged. After a successful one, department mode
                    // updates the department's last ticket and the player's history, while the
                    // other modes update the player's last ticket and history.
                    if (!manutControleSenhas.Salva())
                    {
                        LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name,
                            "As informações de senha [" + mensagem + "] não podem ser gravadas na fila do MIT Player W devido [" + manutControleSenhas.MensagemErroCadastro + "]", Logger.CategoriaLogAplicacao.debug);
                    }
                    else
                    {
                        if (_tipoEnvio == TipoEnvioSenhaEnum.Departamento)
                        {
                            manutControleSenhas.AtualizaUltimaSenhaPorDepto(CodigoDepto, mensagem, historicoSenha);
                            manutControleSenhas.AtualizaHistoricoSenha(sequencialMit, historicoSenha);
                        }
                        else
                        {
                            manutControleSenhas.AtualizaUltimaSenhaPorMIT(sequencialMit, mensagem, historicoSenha, tipoMit);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name,
                    "As informações de senha [" + mensagem + "] não podem ser gravadas no banco de dados, devido ao erro [" + ex.Message + "]", Logger.CategoriaLogAplicacao.debug);
            }
        }

        private Alnolor.MIT.Comuns.Enumerates.EnumTipoAtendimento ObtemTipoAtendimentoDaSenha(string mensagem)
        {
            // Classifies by the single character four from the end of the message. When the last
            // field is one character, that is the first character of the prefix field. The normal
            // code maps to NORMAL, the preferential code to PREFERENCIAL, and '+' to
            // PREFERENCIAL_MOBILE; anything else returns -1 cast to the enum. Equal normal and
            // preferential codes make Dictionary.Add throw.
            ConfiguracaoVO configuracao = FuncoesGerais.ObtemConfiguracao(this.Conexao);
            var tipoAtendimento = new Dictionary<string, Alnolor.MIT.Comuns.Enumerates.EnumTipoAtendimento>();
            tipoAtendimento.Add(configuracao.CodigoParaSenhaNormal, Alnolor.MIT.Comuns.Enumerates.EnumTipoAtendimento.NORMAL);
            tipoAtendimento.Add(configuracao.CodigoParaSenhaPreferencial, Alnolor.MIT.Comuns.Enumerates.EnumTipoAtendimento.PREFERENCIAL);
            tipoAtendimento.Add(configuracao.CodigoParaSenhaPreferencial + "+", Alnolor.MIT.Comuns.Enumerates.EnumTipoAtendimento.PREFERENCIAL_MOBILE);

            var tipoSenha = mensagem.Substring((mensagem.Length - 4), 1);
            if (tipoSenha == "+")
            {
                tipoSenha = configuracao.CodigoParaSenhaPreferencial + "+";
            }

            Alnolor.MIT.Comuns.Enumerates.EnumTipoAtendimento tipo;
            var existe = tipoAtendimento.TryGetValue(tipoSenha, out tipo);

            return existe == true ? tipo : (Alnolor.MIT.Comuns.Enumerates.EnumTipoAtendimento)(-1);
        }

        /// <summary>
        /// Prepara envio de senha para a lista de MITPlayers informada.
        /// </summary>
        /// <param name="Opcode"></param>
        /// <param name="lista"></param>
        private void EnviaSenhaParaClientes(DadosSenha dadosSenha, OpcodeBalanca Opcode, List<PadraoVO> lista, TipoEnvioSenhaEnum tipoEnvio, int deptoSolicitante, bool atualizaHistorico = true)
        {
            try
            {
                // Traditional players get the TCP message. Light and cast-pro players get history
                // and table rows only when atualizaHistorico is true. Players without a department
                // are skipped with a debug log, and any type other than traditional or light is
                // handled as cast-pro.
                if (lista != null)
                {
                    foreach (PadraoVO mit in lista)
                    {
                        switch (mit)
                        {
                            case MitVO _:
                                MitVO mitPlayer = mit as MitVO;
                                if (mitPlayer.CodigoDepartamento != null)
                                {
                                    MitController.GeraMsgDebug(this.GetType().Name, String.Format("PreparaEnvioSenha - Senha {0} enviada para {1}", dadosSenha.SenhaAtualDoDisp, mitPlayer.EnderecoIP));
                                    EnviaSenhaParaCliente(dadosSenha, Opcode, mitPlayer);
                                }
                                else
                                {
                                    LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name,
                                        "Código de departamento não definido para MIT-Player W: " + mitPlayer.EnderecoIP,
                                        Logger.CategoriaLogAplicacao.debug);
                                }
                                break;

                            case MitPlayerLightVO _:
                                MitPlayerLightVO mitPlayerW = mit as MitPlayerLightVO;
                                if (mitPlayerW.CodigoDepartamento != null && atualizaHistorico)
                                {
                                    mitPlayerW.HistoricoSenha = this.InsereSenhaNoHistoricoERemoveAUltima(mitPlayerW, tipoEnvio, deptoSolicitante);
                                    MitController.GeraMsgDebug(this.GetType().Name, String.Format("PreparaEnvioSenha - Senha {0} salva no BD - Ref ao MIT W: {1}", dadosSenha.SenhaAtualDoDisp, mitPlayerW.EnderecoIP));
                                    this.SalvaSenhaNaTabela(dadosSenha, mitPlayerW, tipoEnvio, deptoSolicitante);
                                }
                                else
                                {
                                    LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name,
                                        "Código de departamento não definido para MIT-Player W: " + mitPlayerW.EnderecoIP,
                                        Logger.CategoriaLogAplicacao.debug);
                                }
                                break;
                            default:
                                MitCastProVO castPro = mit as MitCastProVO;
                                if (castPro.CodigoDepartamento != null && atualizaHistorico)
                                {
                                    castPro.HistoricoSenha = this.InsereSenhaNoHistoricoERemoveAUltima(castPro, tipoEnvio, deptoSolicitante);
                                    MitController.GeraMsgDebug(this.GetType().Name, String.Format("PreparaEnvioSenha - Senha {0} salva no BD - Ref ao MIT W: {1}", dadosSenha.SenhaAtualDoDisp, castPro.EnderecoIP));
                                    this.SalvaSenhaNaTabela(dadosSenha, castPro, tipoEnvio, deptoSolicitante);
                                }
                                else
                                {
                                    LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name,
                                        "Código de departamento não definido para MIT-Player W: " + castPro.EnderecoIP,
                                        Logger.CategoriaLogAplicacao.debug);
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(this.Conexao, this.Loja, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.debug);
            }
        }

        /// <summary>
        /// Método responsável por encaminhar e adicionar as msg de dados recebidas no 
        /// fila de processamento do Mit Player Client
        /// </summary>
        /// <param name="dados"></param>
        /// <param name="opCode"></param>
        /// <param name="mit"></param>
        private void EnviaSenhaParaCliente(DadosSenha dados, OpcodeBalanca opCode, MitVO mit)
        {
            // Fixed-width message: device code in 2 digits, ticket in 4, description padded to 7,
            // department name padded to 50, two blink flags, blink time in 2 digits, digit count
            // and show-department flag. For example, code 3 and ticket 42 start the message with
            // '030042'.
            string msg = string.Format("{0:00}{1:0000}{2}{3}{4}{5}{6:00}{7}{8}",
                                               dados.CodigoDisp,
                                               dados.SenhaAtualDoDisp,
                                               dados.DescricaoDisp.PadRight(7),
                                               dados.NomeDepto.PadRight(50),
                                               dados.DeptoPisca,
                                               dados.SenhaPisca,
                                               dados.TempoPiscando,
                                               dados.QtdDigitosSenha,
                                               dados.ExibeDepartamento);

            DadosEnvioMsgTCP dadosEnvioSenha = new DadosEnvioMsgTCP();
            dadosEnvioSenha.Msg = msg;
            dadosEnvioSenha.EnderecoIP = mit.EnderecoIP;
            dadosEnvioSenha.OpCode = opCode;

            // Queued to MitController only while both flags hold. Otherwise the message is built
            // and discarded.
            if (this.bancoDeDadosValido && this.compResponsavelPelaComunicacao)
            {
                MitController.Instancia.AdicionaFilaMsgMIT(dadosEnvioSenha);
            }
        }

        private void SalvaSenhaNaTabela(DadosSenha dados, MitPlayerLightVO mitLight, TipoEnvioSenhaEnum _tipoEnvio, int deptoSolicitante)
        {
            // Uses the grid configuration of the base player when EspelhaMITPlayer is set,
            // otherwise the player's own. Only regions with TipoConteudo 12 whose custom content
            // includes an item with TipoConteudo 5 are considered.
            string exibirPopup = string.Empty;
            string ocultarTitulo = string.Empty;
            string IdMidiaAssociada = string.Empty;
            string configModelo = string.Empty;

            // prepara as informações da grade light que usaremos
            // a configuração é específica para cada MIT-Player W
            if (mitLight.EspelhaMITPlayer) // Se o modo configuração estiver definido para usar a configuração de algum player físico associado.
            {
                using (MITPlayerLight mitPlayer = new MITPlayerLight() { StringConexao = this.Conexao })
                {
                    configModelo = mitPlayer.SelecionaPlayerPorSequencial(mitLight.MITPlayerBase.Value).DadosConfiguracaoModelo;
                }
            }
            else
            {
                configModelo = mitLight.DadosConfiguracaoModelo;
            }

            var gradesComConteudoCustomizadoSenha = (FuncoesGerais.DeserializaDeJSON(configModelo, typeof(List<Alnolor.MIT.MobileLib.GradeLight.Regiao.DadosAssociadosRegiao>)) as List<Alnolor.MIT.MobileLib.GradeLight.Regiao.DadosAssociadosRegiao>)
                .FindAll(c => c.TipoConteudo == 12)
                .FindAll(obj => obj.ConteudoCustomizado.Exists(s => s.TipoConteudo == 5));

            if (gradesComConteudoCustomizadoSenha.Count > 0)
            {
                // Verifica se precisa gravar o registro na tabela de fila do mitplayer por grade que tiver configurada.
                foreach (var grade in gradesComConteudoCustomizadoSenha)
                {
                    // With matching regions, one row is written per region whose first custom
                    // item's department equals the requester, when the requester is 0, or in
                    // shared mode. Popup, title and zone settings come from that item.
                    if (grade.ConteudoCustomizado[0].DepartamentoAssociado == deptoSolicitante || deptoSolicitante == 0 ||
                            _tipoEnvio == TipoEnvioSenhaEnum.CompartilhadaComTodos)
                    {
                        string _delayTime = System.DateTime.Now.ToString("HHmmssfff");
                        exibirPopup = grade.ConteudoCustomizado[0].ExibePopUp ? "S" : "N";
                        ocultarTitulo = grade.ConteudoCustomizado[0].OcultarTitulo ? "S" : "N";
                        IdMidiaAssociada = grade.ConteudoCustomizado[0].ExibePopupZonaUnica ? "S" : "N";
                        // Extends the TCP layout with the popup flag, DelaySom, the current time
                        // as HHmmssfff, the hide-title flag, the prefix (two spaces when null),
                        // the single-zone popup flag and the selected zone.
                        String msg = string.Format("{0:00}{1:0000}{2}{3}{4}{5}{6:00}{7}{8}{9}{10}{11}{12}{13}{14}{15}",
                             dados.CodigoDisp,
                             dados.SenhaAtualDoDisp,
                             dados.DescricaoDisp.PadRight(7),
                             dados.NomeDepto.PadRight(50),
                             dados.DeptoPisca,
                             dados.SenhaPisca,
                             dados.TempoPiscando,
                             dados.QtdDigitosSenha,
                             dados.ExibeDepartamento, exibirPopup, dados.DelaySom, _delayTime, ocultarTitulo,
                             dados.PrefixoSenha ?? "  ", IdMidiaAssociada,
                             grade.ConteudoCustomizado[0].ZonaUnicaSelecionada);

                        this.GravaNoBancoDeDados(mitLight.Sequencial, grade.ConteudoCustomizado[0].DepartamentoAssociado,
                            dados.CodigoDisp, msg, TipoMITPlayer.MITPlayerLight, _tipoEnvio, mitLight.HistoricoSenha);
                    }
                }
            }
            else
            {
                // Without matching regions, a single row uses the player's own popup settings and
                // its own department.
                string _delayTime = System.DateTime.Now.ToString("HHmmssfff");
                exibirPopup = mitLight.UtilizaPopUpSenha ? "S" : "N";
                ocultarTitulo = mitLight.OcultarTituloTecladoBalanca ? "S" : "N";
                IdMidiaAssociada = mitLight.UtilizaPopUpSenhaZonaUnica ? "S" : "N";

                String msg = string.Format("{0:00}{1:0000}{2}{3}{4}{5}{6:00}{7}{8}{9}{10}{11}{12}{13}{14}{15}",
                     dados.CodigoDisp,
                     dados.SenhaAtualDoDisp,
                     dados.DescricaoDisp.PadRight(7),
                     dados.NomeDepto.PadRight(50),
                     dados.DeptoPisca,
                     dados.SenhaPisca,
                     dados.TempoPiscando,
                     dados.QtdDigitosSenha,
                     dados.ExibeDepartamento, exibirPopup, dados.DelaySom, _delayTime, ocultarTitulo,
                     dados.PrefixoSenha ?? "  ",
                     IdMidiaAssociada, mitLight.PopUpSenhaZonaUnica);

                this.GravaNoBancoDeDados(mitLight.Sequencial, mitLight.CodigoDepartamento.Value, dados.CodigoDisp, msg,
                    TipoMITPlayer.MITPlayerLight, _tipoEnvio, mitLight.HistoricoSenha);
            }
        }
        private void SalvaSenhaNaTabela(DadosSenha dados, MitCastProVO mitCastPro, TipoEnvioSenhaEnum _tipoEnvio, int deptoSolicitante)
        {
            string exibirPopup = string.Empty;
            string ocultarTitulo = string.Empty;
            string IdMidiaAssociada = string.Empty;
            List<string> configModelo = new List<string>();

            // prepara as informações da grade light que usaremos
            // a configuração é específica para cada MIT-CastPro
            using (MITCastPro mitPlayer = new MITCastPro() { StringConexao = this.Conexao })
            {
                // Reads one grid configuration per grid linked to the cast-pro player and applies
                // the light-player filter to each.
                configModelo = mitPlayer.SelecionaDadosGradesPorMitSequencial(mitCastPro.Sequencial);
            }

            foreach (var cfg in configModelo)
            {
                var gradesComConteudoCustomizadoSenha = (FuncoesGerais.DeserializaDeJSON(cfg, typeof(List<Alnolor.MIT.MobileLib.GradeLight.Regiao.DadosAssociadosRegiao>)) as List<Alnolor.MIT.MobileLib.GradeLight.Regiao.DadosAssociadosRegiao>)
                    .FindAll(c => c.TipoConteudo == 12)
                    .FindAll(obj => obj.ConteudoCustomizado.Exists(s => s.TipoConteudo == 5));

                if (gradesComConteudoCustomizadoSenha.Count > 0)
                {
                    // Verifica se precisa gravar o registro na tabela de fila do mitplayer por grade que tiver configurada.
                    foreach (var grade in gradesComConteudoCustomizadoSenha)
                    {
                        if (grade.ConteudoCustomizado[0].DepartamentoAssociado == deptoSolicitante || deptoSolicitante == 0 ||
                            _tipoEnvio == TipoEnvioSenhaEnum.CompartilhadaComTodos)
                        {
                            var endTime = DateTime.Now;
                            string _delayTime = endTime.ToString("HHmmssfff");

                            exibirPopup = grade.ConteudoCustomizado[0].ExibePopUp ? "S" : "N";
                            ocultarTitulo = grade.ConteudoCustomizado[0].OcultarTitulo ? "S" : "N";
                            IdMidiaAssociada = grade.ConteudoCustomizado[0].ExibePopupZonaUnica ? "S" : "N";
                            String msg = string.Format("{0:00}{1:0000}{2}{3}{4}{5}{6:00}{7}{8}{9}{10}{11}{12}{13}{14}{15}",
                                 dados.CodigoDisp,
                                 dados.SenhaAtualDoDisp,
                                 dados.DescricaoDisp.PadRight(7),
                                 dados.NomeDepto.PadRight(50),
                                 dados.DeptoPisca,
                                 dados.SenhaPisca,
                                 dados.TempoPiscando,
                                 dados.QtdDigitosSenha,
                                 dados.ExibeDepartamento, exibirPopup, dados.DelaySom, _delayTime, ocultarTitulo,
                                 dados.PrefixoSenha ?? "  ", IdMidiaAssociada,
                                 grade.ConteudoCustomizado[0].ZonaUnicaSelecionada);

                            this.GravaNoBancoDeDados(mitCastPro.Sequencial, grade.ConteudoCustomizado[0].DepartamentoAssociado,
                                dados.CodigoDisp, msg, TipoMITPlayer.MITCastPro, _tipoEnvio, mitCastPro.HistoricoSenha);
                        }
                    }
                }
                else
                {
                    // A grid without matching regions writes a row with every flag 'N' and zone 0
                    // under the player's own department. A player with n such grids gets n rows.
                    var endTime = DateTime.Now;
                    string _delayTime = endTime.ToString("HHmmssfff");
                    exibirPopup = "N";
                    ocultarTitulo = "N";
                    IdMidiaAssociada = "N";

                    String msg = string.Format("{0:00}{1:0000}{2}{3}{4}{5}{6:00}{7}{8}{9}{10}{11}{12}{13}{14}{15}",
                         dados.CodigoDisp,
                         dados.SenhaAtualDoDisp,
                         dados.DescricaoDisp.PadRight(7),
                         dados.NomeDepto.PadRight(50),
                         dados.DeptoPisca,
                         dados.SenhaPisca,
                         dados.TempoPiscando,
                         dados.QtdDigitosSenha,
                         dados.ExibeDepartamento, exibirPopup, dados.DelaySom, _delayTime, ocultarTitulo,
                         dados.PrefixoSenha ?? "  ",
                         IdMidiaAssociada, 0);

                    this.GravaNoBancoDeDados(mitCastPro.Sequencial, mitCastPro.CodigoDepartamento.Value, dados.CodigoDisp, msg,
                        TipoMITPlayer.MITCastPro, _tipoEnvio, mitCastPro.HistoricoSenha);
                }
            }
        }

        /// <summary>
        /// Realiza processamento do envio de senha na modalidade cloud 
        /// </summary>
        /// <param name="dado"></param>
        private void TrataOpCodeEnviaSenhaCloud(DadosTratamentoOPCodes dado)
        {
            MitController.GeraMsgDebug(MethodBase.GetCurrentMethod().Name, "Senha recebida: " + dado.dados);
            // dados is JSON for ListaSenhaVO. Only objects with a non-empty Hash go to
            // TentaAdicionarSenha; the others are logged at admin level.
            Alnolor.MIT.Comuns.VO.ListaSenhaVO listaSenha = FuncoesGerais.DeserializaDeJSON(dado.dados, typeof(Alnolor.MIT.Comuns.VO.ListaSenhaVO)) as Alnolor.MIT.Comuns.VO.ListaSenhaVO;

            if (!String.IsNullOrEmpty(listaSenha.Hash))
            {
                this._senhaPreferencialNegocio.TentaAdicionarSenha(listaSenha, Loja, this.Conexao);
            }
            else
            {
                Alnolor.MIT.Comuns.LoggerApp.GeraLogBD(this.Conexao, this.Loja, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    "Senha sem hash. Objeto recebido: " + dado.dados, Alnolor.Componentes.Logger.CategoriaLogAplicacao.admin);
            }
        }

        /// <summary>
        /// Realiza processamento da indicação do atraso de uma senha pelo atendente em uso do Mit-Player Mobile 
        /// </summary>
        /// <param name="dado"></param>
        private void TrataOpcodeAtrasaSenhaLocal(DadosTratamentoOPCodes dado)
        {
            // The two flags select the delay action. The feedback goes back to the sender as JSON
            // with the same opcode, or as an empty message when there is none.
            var feedBack = this._senhaPreferencialNegocio.TrataAtrasoEDesistencia(true, false, dado.dados, this.Conexao);
            string dados = string.Empty;

            if (feedBack != null)
            {
                dados = Newtonsoft.Json.JsonConvert.SerializeObject(feedBack);
            }

            TrataOpCodeEnviaObtemSenha(dados, dado.EnderecoRemetente, OpcodeBalanca.ATRASASENHALOCAL);
        }

        /// <summary>
        /// Realiza processamento da indicação da desistência sobre uma senha pelo atendente em uso do Mit-Player Mobile 
        /// </summary>
        /// <param name="dado"> </param>
        private void TrataOpcodeDesisteSenhaLocal(DadosTratamentoOPCodes dado)
        {
            // The flags select the dropout action. The reply follows the same JSON-or-empty rule
            // as the delay handler.
            var feedBack = this._senhaPreferencialNegocio.TrataAtrasoEDesistencia(false, true, dado.dados, this.Conexao);
            string dados = string.Empty;

            if (feedBack != null)
            {
                dados = Newtonsoft.Json.JsonConvert.SerializeObject(feedBack);
            }

            TrataOpCodeEnviaObtemSenha(dados, dado.EnderecoRemetente, OpcodeBalanca.DESISTESENHALOCAL);
        }
        
        /// <summary>
        /// Zera a fila de senha preferencial 
        /// </summary>
        /// <param name="dado"></param>
        private void TrataOpcodeZerarFilaPreferencial(DadosTratamentoOPCodes dado)
        {
            // Clears the preferential ticket queue kept by _senhaPreferencialNegocio; no reply is
            // queued.
            this._senhaPreferencialNegocio.ApagaFilaPreferencial();
        }

        /// <summary>
        /// Realiza processamento do mit do operador de onde deve ser enviada cada senha da lista
        /// </summary>
        /// <param name="dado"></param>
        private void TrataOpCodeObtemSenhaLocal(DadosTratamentoOPCodes dado)
        {
            // Looks the ticket up by the hash in dados and returns it as JSON to the sender, or an
            // empty message when not found.
            var senha = _senhaPreferencialNegocio.ObtemSenhaPorHash(dado.dados);
            string dados = string.Empty;
            
            if (senha != null)
            {
                dados = Newtonsoft.Json.JsonConvert.SerializeObject(senha);
            }

            TrataOpCodeEnviaObtemSenha(dados, dado.EnderecoRemetente, OpcodeBalanca.OBTEMSENHALOCAL);
        }

        /// <summary>
        /// Realiza processamento do retorno da senha para serem exibidas no mit do operador 
        /// </summary>
        /// <param name="dado"> Senha informada na solicitação de obtenção de senha</param>
        /// <param name="enderecoIpRemetente">Endereço de Ip do MitPlayer Local</param>
        /// <param name="opCode">OpCode de resposta equivalente a solicitação</param>
        private void TrataOpCodeEnviaObtemSenha(string dado, string enderecoIpRemetente, OpcodeBalanca opCode)
        {
            // Queued without the database and role checks that the other reply paths apply.
            DadosEnvioMsgTCP dadosEnvioSenha = new DadosEnvioMsgTCP();
            dadosEnvioSenha.Msg = dado;
            dadosEnvioSenha.EnderecoIP = enderecoIpRemetente;
            dadosEnvioSenha.OpCode = opCode;

            MitController.Instancia.AdicionaFilaMsgMIT(dadosEnvioSenha);
        }
        
        /// <summary>
        /// Envia mensagens para o computador onde foi instalado o MIT.Server
        /// </summary>
        /// <param name="msg"></param>
        private bool EnviaMsgParaMitServer(string msg, OpcodeBalanca opCode)
        {
            bool retorno = false;
            try
            {
                // Server address, port and key come from the store configuration. Without it,
                // nothing is sent and false is returned.
                ConfiguracaoComunicaoVO configMit = CarregaConfigMitManager();

                if (configMit == null)
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Não foi possível carregar as cfg da loja. Não será possível enviar a msg TCP", Alnolor.Componentes.Logger.CategoriaLogAplicacao.admin, "");
                    return retorno;
                }

                // If no client exists or it is not connected, the old client and protocol object
                // are disposed and a new connection is opened. Clearing _ptol forces the protocol
                // object to be rebuilt for the new connection.
                if (_clientTol == null || !_clientTol.TestaClienteConectado(null))
                {
                    _clientTol?.Dispose();
                    _clientTol = new TCPClientAlnolor();
                    _clientTol.IP = configMit.IPServidor;
                    _clientTol.Porta = configMit.PortaComunicaoMITPlayer;
                    _clientTol.Abre();
                    _ptol?.Dispose();
                    _ptol = null;
                }

                if (_ptol == null)
                {
                    // Encryption with the configured key, a 2-byte opcode and binary payload,
                    // matching what GeraMensagem builds below.
                    _ptol = new PTOL();
                    _ptol.Chave = configMit.ChaveCriptografia;
                    _ptol.ComCriptografia = true;
                    _ptol.NumBytesOpCode = 2;
                    _ptol.PossuiDadosBinarios = true;
                }

                if (_clientTol.TestaClienteConectado(null))
                {
                    lock (_lock)
                    {
                        // Each character is cast to one byte, so only characters below 256 are
                        // kept unchanged. The opcode is written as two decimal digits, for example
                        // 7 becomes '07'.
                        byte[] bTmp = new byte[msg.Length];
                        int i = 0;
                        foreach (char ch in msg.ToCharArray())
                        {
                            bTmp[i] = (byte)ch;
                            i++;
                        }
                        byte[] buffer = new byte[1024];
                        _ptol.OpCode = string.Format("{0:00}", (int)opCode);
                        Int32 iTamanho = _ptol.GeraMensagem(bTmp, out buffer);

                        if (!_clientTol.Envia(buffer, iTamanho, false, 1024))
                        {
                            LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Não foi possível enviar a mensagem ", Alnolor.Componentes.Logger.CategoriaLogAplicacao.admin, "");
                            retorno = false;
                        }
                        else
                        {
                            retorno = true;
                        }

                        // The 500 ms pause stays inside _lock, so every send, successful or not,
                        // holds the shared connection at least that long.
                        Thread.Sleep(500);
                    }
                }
                else
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Não foi possível abrir a conexão TCP", Alnolor.Componentes.Logger.CategoriaLogAplicacao.admin, "");
                    retorno = false;
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.admin, "");
                retorno = false;
            }

            return retorno;
        }

        private ConfiguracaoComunicaoVO CarregaConfigMitManager()
        {
            // Returns null when Lojas.CarregaConfigMitManagerTO throws, after logging a warning to
            // the text log.
            ConfiguracaoComunicaoVO retorno = null;
            try
            {
                retorno = Lojas.CarregaConfigMitManagerTO();
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.aviso, "");
            }

            return retorno;
        }

        /// <summary>
        /// Dados de um opcode recebido para tratamento
        /// </summary>
        public class DadosTratamentoOPCodes
        {
            /// <summary>
            /// Device data of the sender, used to resolve departments, linked players and ticket
            /// keys.
            /// </summary>
            public DadosLoja dadosLoja { get; set; }

            /// <summary>
            /// Payload after the opcode. Each handler parses it by fixed offsets or ';' separators.
            /// </summary>
            public string dados { get; set; }

            /// <summary>
            /// Sender address. Replies and player lookups use it, and AddMsgBaixaPrioridade uses it
            /// for de-duplication.
            /// </summary>
            public string EnderecoRemetente { get; set; }

            public OpcodeBalanca OpCode { get; set; }

            /// <summary>
            /// Destination used by the restart and kiosk-log forwarding instead of the sender.
            /// </summary>
            public string IpMITPlayer { get; set; }

            /// <summary>
            /// Player sequencial used by forced uploads and version updates.
            /// </summary>
            public int CodigoMitPlayer { get; set; }
        }
    }
}
