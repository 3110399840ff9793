/*
 * Runs a background loop that, with a wait of about five minutes after each pass, calls cloud
 * administrative APIs for the subscriptions of the licenses in the local LMP configuration. Each
 * pass writes a block-status file, queues licenses marked for environment reset, reports machine
 * and traffic data, and may download, check and unpack a new service update. Results reach the
 * host only through events, and the affected licenses are placed in the public lists just before
 * the event and cleared right after it. Inicializa must run first to set the portals and MAC
 * address and start the thread, and Encerra stops it. The system-info reply sets
 * usarAmbienteProducao, which the later API calls read, so the order of steps within a pass
 * matters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Threading;

using cloud.zalvivik.LMP.Shared.API;
using cloud.zalvivik.LMP.Shared.TO;

using cloud.zalvivik.MGV.Shared.API;
using cloud.zalvivik.MGV.Shared.TO;

using cloud.zalvivik.comuns.TO;
using cloud.zalvivik.comuns.portable.Enums;
using cloud.zalvivik.comuns.portable.Implementation;
using cloud.zalvivik.comuns.portable.Static;
using cloud.zalvivik.comuns.portable.TO;

using Newtonsoft.Json;
using priralix.iot.cloud.prix.core;
using priralix.iot.cloud.prix.core.Enums;

using Alnolor.Componentes;
using Alnolor.Componentes.Logger;

using talnevan.lmp.comuns;
using talnevan.lmp.comuns.TOs;
using cloud.zalvivik.comuns.portable.EventArgsShared;


namespace LMPService.Controllers
{
    public class UpdateServiceController
    {

        #region Construtor
        /// <summary>
        /// Backing field for Instancia; it is public, so callers can also read or replace the
        /// shared object directly.
        /// </summary>
        public static UpdateServiceController _instancia;
        #endregion

        #region Propriedades
        /// <summary>
        /// Creates the controller on first read and returns that same object afterwards, unless
        /// _instancia is reassigned.
        /// </summary>
        public static UpdateServiceController Instancia
        {
            get
            {
                if (UpdateServiceController._instancia == null)
                    UpdateServiceController._instancia = new UpdateServiceController();

                return UpdateServiceController._instancia;
            }
        }
        #endregion

        #region Atributos
        private EnumTipoServicoUpdt tipoUpdate;

        /// <summary>
        /// Sent in every identifier; read in Inicializa and read again by
        /// EnviaInformacoeSistemaParaCloud whenever it is still empty.
        /// </summary>
        private string macAddress;
        #endregion

        #region Eventos
        /// <summary>
        /// Raised once an update has been downloaded and unpacked, after
        /// StaticLMP.ProntoParaAplicarUpdate is set.
        /// </summary>
        public event EventHandler OnInicioUpdate; 
        /// <summary>
        /// Raised after the licenses that match a manual backup request are put in
        /// LicencasComPedidoBackupManualSolicitado; the list is cleared as soon as the handlers
        /// return, so handlers must read it during the call.
        /// </summary>
        public event EventHandler OnPedidoBackupManual;
        /// <summary>
        /// Every error and progress message goes through this event; with no subscriber they are
        /// dropped.
        /// </summary>
        public event EventHandler<ErroEventArgs> OnGeraLog;
        /// <summary>
        /// Raised only when LicencasParaRealizarReset has entries; the list is cleared after the
        /// handlers return.
        /// </summary>
        public event EventHandler OnExecutarResetAmbiente;
        #endregion

        #region Controles de Threads
        /// <summary>
        /// Loop condition of ControleThread; clearing it also ends the wait between passes within
        /// about 200 ms.
        /// </summary>
        private bool threadAtiva;
        private Thread threadControle;
        #endregion

        public List<DadoLicencaLMP> LicencasComPedidoBackupManualSolicitado { get; set; } = new List<DadoLicencaLMP>();
        public List<DadoLicencaLMP> LicencasParaRealizarReset { get; set; } = new List<DadoLicencaLMP>();

        #region Metodos Publicos

        /// <summary>
        /// Inicializa o canal de Updates.
        /// </summary>
        /// <param name="tipoUpdate">
        /// Inforna o tipo de Update. Para este serviço será sempre LMP
        /// </param>
        /// <param name="portal"></param>
        public bool Inicializa(EnumTipoServicoUpdt tipoUpdate, string portal)
        {
            // Stored but not read again in the code shown.
            this.tipoUpdate = tipoUpdate;
            // Fixed name of the downloaded package; each download overwrites the previous file.
            this.nomeArquivoUpdate = "updatelmp.zip";

            bool sucesso = false;
            try
            {
                // The MAC address and both portals are set before the thread starts, because every
                // pass depends on them.
                this.macAddress = HelperLMP.GetMacAddress();
                ApiCallAdm.Portal = portal;
                ApiCallAdm.PortalProducao = priralix.iot.cloud.prix.core.Constantes.Canais.CanalAdministrativo(string.Empty);
                // Started last, so a failure above makes the method return false with no thread
                // running.
                this.InicializaThread();
                sucesso = true;
            }
            catch (Exception e)
            {
                this.GeraLog(e);
            }

            return sucesso;
        }

        /// <summary>
        /// Encerra o servico que faz os update
        /// </summary>
        public void Encerra()
        {
            try
            {
                // Cleared before the join so the loop can see the flag on its next 200 ms check
                // and exit by itself.
                this.threadAtiva = false;
                this.EncerraThread(this.threadControle);
                this.threadControle = null;
            }
            catch (Exception e)
            {
                this.GeraLog(e);
            }

        }
        #endregion

        #region Metodos Privados
        private void EncerraThread(Thread thread)
        {
            try
            {
                // Waits up to 500 ms for the loop to finish; a thread still busy, for example in
                // an API call, is aborted instead.
                if (thread != null && !thread.Join(500))
                    thread.Abort();
            }
            catch
            {
                //caso der erro aborta pois esta morta mesmo
            }

        }

        #region Threads

        private void InicializaThread()
        {
            this.threadAtiva = true;
            this.threadControle = new System.Threading.Thread(this.ControleThread);
            this.threadControle.Name = "threadUpdateServiceController";
            // A foreground thread keeps the process alive until the loop ends, which is why
            // Encerra has to be called.
            this.threadControle.IsBackground = false;
            this.threadControle.Start();
        }

        /// <summary>
        /// Metodo que controla todas as threads utilizada no Service
        /// </summary>
        private void ControleThread()
        {
            Stopwatch s = new Stopwatch();
            // Both values are overwritten through the out parameters of
            // EnviaInformacoeSistemaParaCloud before they are read in a pass.
            bool reiniciarLMP = false;
            var executaBackupManual = new ContainerConfigBackup();
            while (this.threadAtiva)
            {

                try
                {
                    // Once an update is ready, every later pass skips all work and only waits.
                    if (!StaticLMP.ProntoParaAplicarUpdate)
                    {
                        // geracao dos arquivos de infobloqueio 
                        VerificaLicencasBloqueadas();

                        // Must run before the check below so that reset requests found in this
                        // pass are raised in the same pass.
                        VerificarResetAmbiente();                        

                        if (LicencasParaRealizarReset.Count > 0)
                        {
                            OnExecutarResetAmbiente?.Invoke(this, new EventArgs());
                            LicencasParaRealizarReset.Clear();
                        }

                        // The update check runs only after a successful report, which has also
                        // refreshed usarAmbienteProducao.
                        if (EnviaInformacoeSistemaParaCloud(out reiniciarLMP, out executaBackupManual))
                        {
                            InfoCloudPrixUpdateTO info = VerificaSehaUpdateDisponivel();
                            if (info != null)
                            {
                                bool existeAtualizacoes = VerificaNecessidadeUpdate(info);
                                if (existeAtualizacoes)
                                {
                                    
                                    // The flag is set before the event so that following passes
                                    // stop checking and downloading.
                                    StaticLMP.ProntoParaAplicarUpdate = true;
                                    OnInicioUpdate?.Invoke(this, new EventArgs());
                                } //aqui existe atualizações
                            } //comando update enviado pois foi baixado a ultima versao
                        } //foi possivel contato com a web e buscar informações

                        
                        // A restart request is written whenever the cloud asked for one, whatever
                        // the result of the update check.
                        if (reiniciarLMP)
                        {
                            string AppPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                            Util util = new Util();
                            util.CriaPedidoRestartLMP(AppPath);
                        }

                        // An IdAssinatura above zero means the cloud reply carried a backup
                        // request that was decoded.
                        if (executaBackupManual != null && executaBackupManual.IdAssinatura > 0)
                        {
                            ConfiguracaoLMP configuracao = new ConfiguracaoLMP();
                            configuracao.Le();

                            foreach (var licenca in configuracao.DadosLicencaLMP)
                            {
                                // LicencasAtuais holds the license container as Base64 text,
                                // decoded here with UnzipObjFromBase64.
                                var licencaAtual = licenca.LicencasAtuais.UnzipObjFromBase64<ContainerLicencasLMP>();
                                if (licencaAtual.ConfigBackups != null)
                                {
                                    // Licenses are matched by the backup configuration Id, not by
                                    // subscription.
                                    if (licencaAtual.ConfigBackups.Id == executaBackupManual.Id)
                                    {
                                        talnevan.lmp.comuns.Backup.LoggerEventoBackup.GeraEvento($"Pedido manual do backup da Assinatura {licencaAtual.ConfigBackups.IdAssinatura}",
                                                                              MethodBase.GetCurrentMethod().Name,
                                                                              this.GetType().Name,
                                                                              licencaAtual.ConfigBackups.IdAssinatura,
                                                                              CategoriaLogAplicacao.LogUsuario);

                                        // The flag is set only on the object read in this pass; it
                                        // is not written back to the configuration here.
                                        licenca.PedidoBackupManual = true;
                                        LicencasComPedidoBackupManualSolicitado.Add(licenca);
                                    }

                                }
                            }
                            // Raised even when no license matched, in which case the list is
                            // empty.
                            OnPedidoBackupManual?.Invoke(this, new EventArgs());
                            LicencasComPedidoBackupManualSolicitado.Clear();

                        }


                    }

                }
                catch (Exception e)
                {
                    this.GeraLog(e);
                }


                // Waits about five minutes in 200 ms steps so that Encerra is noticed quickly.
                s.Restart();
                while (s.Elapsed.TotalMinutes <= 5 && this.threadAtiva)
                    System.Threading.Thread.Sleep(200);


            } //fim do while 

            // The thread clears its own reference when the loop ends.
            this.threadControle = null;

        }

        /// <summary>
        /// Maps each local license by its subscription, asks the cloud which subscriptions need an
        /// environment reset, and queues each matching license not already queued. Example: local
        /// subscriptions 10 and 20, 10 already queued, the cloud returns [10, 20]; only the license
        /// for 20 is added.
        /// </summary>
        void VerificarResetAmbiente()
        {
            var configuracaoLMP = new ConfiguracaoLMP();
            configuracaoLMP.Le();
            List<DadoLicencaLMP> licencas = configuracaoLMP.DadosLicencaLMP;
            Dictionary<int, DadoLicencaLMP> dicLicencasLocais = new Dictionary<int, DadoLicencaLMP>();

            foreach (var licenca in licencas)
            {
                // Two licenses with the same subscription make Add throw, which ends the pass in
                // ControleThread's catch.
                dicLicencasLocais.Add(this.ExtrairAssinatura(licenca), licenca);
            }

            var proxySettings = HelperLMP.MontaProxySettingsLMP();

            // The cloud portal follows the AmbienteIoT value of the configuration read at the
            // start of this method.
            LMPApiCall.PortalCloudPrix = priralix.iot.cloud.prix.core.Constantes.Canais.CanalCloudPrix(configuracaoLMP.AmbienteIoT);
            List<int> assinaturas = new List<int>(dicLicencasLocais.Keys);
            ResultCallApi resposta = LMPApiCall.ExecutaApiVerificaResetAmbienteLMP(assinaturas, proxySettings);

            if (resposta != null)
            {
                if (resposta.Sucesso && resposta.RetornoObj != null)
                {
                    List<int> assinaturasASeremResetadas = resposta.RetornoObj as List<int>;
                    List<int> assinaturasaComResetMarcado = new List<int>();

                    foreach (var renvio in LicencasParaRealizarReset)
                    {
                        assinaturasaComResetMarcado.Add(this.ExtrairAssinatura(renvio));
                    }

                    foreach (var ass in assinaturasASeremResetadas)
                    {
                        // Skips subscriptions already queued, so the same license is never queued
                        // twice.
                        if (!assinaturasaComResetMarcado.Contains(ass))
                            LicencasParaRealizarReset.Add(dicLicencasLocais[ass]);
                    }
                }
            }
        }

        /// <summary>
        /// Asks the cloud which subscriptions are blocked and writes the answer to LIF.txt in the
        /// shared data area as Base64 of UTF-8 text, overwriting the file each pass. The text
        /// starts with the [INFO_BLOQUEIO] header and then one line per subscription, for example
        /// "12345678 = True". Errors are only logged, so the loop carries on.
        /// </summary>
        private void VerificaLicencasBloqueadas()
        {
            try
            {

                IdentificadorTO id = new IdentificadorTO();
                ConfiguracaoLMP configuracao = new ConfiguracaoLMP();
                configuracao.Le();
                List<DadoLicencaLMP> dadosLicenca = configuracao.DadosLicencaLMP;
                id.ListaDeAssinaturas = this.VerificaAssinaturasLicenca(dadosLicenca);

                // Uses the production flag from the previous pass's report; it is false on the
                // first pass.
                ResultCallApi resposta = ApiCallAdm.VerificaLicencasBloqueadas(id, usarAmbienteProducao);
                if (resposta != null && resposta.Sucesso && resposta.RetornoObj != null)
                {
                    string infoBloqueio = "[INFO_BLOQUEIO]" + Environment.NewLine;

                    var retorno = resposta.RetornoObj as Dictionary<string, Dictionary<string, bool>>;
                    List<string> chaves = new List<string>(retorno.Keys);
                    foreach (var assinatura in chaves)
                    {
                        // Each entry is expected to have a "bloqueada" key.
                        infoBloqueio += $"{assinatura} = {retorno[assinatura]["bloqueada"]}{Environment.NewLine}";
                    }

                    byte[] c = Encoding.UTF8.GetBytes(infoBloqueio);
                    string s = Convert.ToBase64String(c);
                    string caminhoArquivo = Path.Combine(InfoProduto.AreaSalvacaoDadosComumInterop(), @".\LIF.txt");
                    File.WriteAllText(caminhoArquivo, s);
                }
            }
            catch (Exception e)
            {
                this.GeraLog(e);
            }
        }


        /// <summary>
        /// Reads DESATIVA_AUTO from the SETUP section of the INI file, where a missing value counts
        /// as 0 and any nonzero number disables automatic update. It sends that flag with the
        /// subscriptions to the cloud, saves a newly announced version in VERSAO_LMP_DISPONIVEL,
        /// and returns the update information only when automatic update is enabled.
        /// </summary>
        private InfoCloudPrixUpdateTO VerificaSehaUpdateDisponivel()
        {
            bool desativaUpdate;
            INI configuracao;

            try
            {
                configuracao = new INI(Metodos.CompositeFullPath(InfoProduto.AreaSalvacaoDadosComum(), "S9091.INI"));
                // Convert.ToBoolean of an int is true for any nonzero value, so "1" or "2" both
                // disable updates.
                desativaUpdate = Convert.ToBoolean(int.Parse(configuracao.LeINI("SETUP", "DESATIVA_AUTO", "0")));
            }
            catch (Exception)
            {
                desativaUpdate = false;
                // If the INI cannot be read, updates stay enabled and the remembered version is
                // reset.
                this.versaoLMPDisponivel = "";
                configuracao = null;
            }

            IdentificadorTO id = new IdentificadorTO();
            id.InfoCPS = HelperLMP.ObtemInformacosServico();
            id.ProdutoUpdate = EnumProdutoTALNEVAN.LMP;
            id.MacAddress = this.macAddress;
            ConfiguracaoLMP configuracao2 = new ConfiguracaoLMP();
            configuracao2.Le();
            List<DadoLicencaLMP> dadosLicenca = configuracao2.DadosLicencaLMP;
            id.ListaDeAssinaturas = this.VerificaAssinaturasLicenca(dadosLicenca);
            id.desativacaoAutomatica = desativaUpdate;
            ResultCallApi resposta = ApiCallAdm.ExecutaApiVerificaNovaVersaoCloudService(id, usarAmbienteProducao);
            
            if (resposta != null && resposta.Sucesso && resposta.RetornoObj != null)
            {                
                InfoCloudPrixUpdateTO info = resposta.RetornoObj as InfoCloudPrixUpdateTO;

                // The INI is written only when the announced version differs from the one
                // remembered, not on every pass.
                if (info.VersaoDisponivel != null && info.VersaoDisponivel != this.versaoLMPDisponivel)
                {
                    this.versaoLMPDisponivel = info.VersaoDisponivel;

                    try
                    {
                        if (configuracao != null)
                            configuracao.EscreveINI("SETUP", "VERSAO_LMP_DISPONIVEL", info.VersaoDisponivel);
                    }
                    catch(Exception)
                    {

                    }
                }

                // The version is recorded even when updating is disabled; only the returned
                // information is suppressed.
                if (desativaUpdate)
                    return null;//não é para fazer update automático
                else
                    return info;
             }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// O método envia para a cloud as informações do hardware da máquina. Caso ela esteja desatualizada, então o mesmo reinicia a aplicação.
        /// </summary>
        private bool EnviaInformacoeSistemaParaCloud(out bool reiniciarLMP, out ContainerConfigBackup executaBackupManual)
        {
            // The out values are set first, so they are defined on every path, including when
            // there are no licenses.
            reiniciarLMP = false;
            executaBackupManual = null;
            bool retorno = false;
            ConfiguracaoLMP configuracao = new ConfiguracaoLMP();
            configuracao.Le();
            List<DadoLicencaLMP> dadosLicenca = configuracao.DadosLicencaLMP;
            List<int> assinaturas = VerificaAssinaturasLicenca(dadosLicenca);
            // With no licenses nothing is sent; the method logs and returns false, which also
            // skips the update check for that pass.
            if (assinaturas.Count > 0)
            {
                List<IdentificadorTO> enviaInformacoesDespertador = new List<IdentificadorTO>();
                long EnviadoTCP, EnviadoCOM, RecebidoTCP, RecebidoCOM;
                StatisticsDownUp.GetStatistics(out EnviadoTCP, out EnviadoCOM, out RecebidoTCP, out RecebidoCOM);
                if (string.IsNullOrEmpty(this.macAddress))
                {
                    this.macAddress = HelperLMP.GetMacAddress();
                }
                foreach (var idAssinatura in assinaturas)
                {
                    IdentificadorTO identificador = new IdentificadorTO();
                    identificador.MacAddress = this.macAddress;
                    identificador.Assinatura = idAssinatura;
                    identificador.InfoCPS = HelperLMP.ObtemInformacosServico();
                    // Store data is removed from each identifier before sending.
                    identificador.InfoCPS.Lojas = null;
                    // Traffic counters in the order COM sent, COM received, TCP sent, TCP
                    // received, e.g. "100|200|300|400".
                    identificador.UploadDownloadData = EnviadoCOM.ToString() + "|" + RecebidoCOM.ToString() + "|" + EnviadoTCP.ToString() + "|" + RecebidoTCP.ToString();
 
                    enviaInformacoesDespertador.Add(identificador);
                }
                // All identifiers go in one call, one per subscription, each with the same MAC
                // address and counters.
                ResultCallApi resposta = ApiCallAdm.ExecutaApiEnviaInformacoesCloudService(enviaInformacoesDespertador);

                if (resposta != null)
                {
                    if (!resposta.Sucesso && !string.IsNullOrEmpty(resposta.MsgErro))
                        this.GeraLog(resposta.MsgErro);

                    if (resposta.Erro != null)
                        this.GeraLog(resposta.Erro);
                }

                // Only a non-null, successful reply counts as contact with the cloud.
                retorno = resposta != null && resposta.Sucesso;
                if (retorno)
                {

                    try
                    {
                        // The JSON reply is read dynamically; forcarUsoProducao switches the
                        // production flag used by the later API calls.
                        var respostaImpl = JsonConvert.DeserializeObject<dynamic>(resposta.Retorno);
                        this.usarAmbienteProducao = respostaImpl.forcarUsoProducao;
                        reiniciarLMP = respostaImpl.reiniciaCPS;
                        

                        if(respostaImpl.executaBackupManual != null && respostaImpl.executaBackupManual.ToString().Length >0)
                        {
                            // The backup request arrives as Base64 compressed text and is decoded
                            // only when it is non-empty.
                            executaBackupManual = MetodosShared.UnzipObjFromBase64<ContainerConfigBackup>(respostaImpl.executaBackupManual.ToString());
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure while parsing is only logged; the method still returns true,
                        // and values set before the failure are kept.
                        this.GeraLog(e.Message);
                    }
                }               
            }
            else
            {
                this.GeraLog("Não foi possível carregar as assinaturas");
            }
            return retorno;
        }

        /// <summary>
        /// Takes the eight characters starting at index 4 of the license Id as the subscription
        /// number. Example: "ABCD00012345XY" gives "00012345", which is 12345. A shorter or
        /// non-numeric Id throws.
        /// </summary>
        int ExtrairAssinatura(DadoLicencaLMP dadoLicenca)
        {
            return Convert.ToInt32(dadoLicenca.Id.Substring(4, 8));
        }

        /// <summary>
        /// Obtém as assinaturas das licenças informadas
        /// </summary>
        /// <param name="dadosLicenca"></param>
        /// <returns></returns>
        private List<int> VerificaAssinaturasLicenca(List<DadoLicencaLMP> dadosLicenca)
        {
            List<int> assinaturas = new List<int>();
            foreach (var dadosLicencaLMP in dadosLicenca)
            {
                int assinatura = this.ExtrairAssinatura(dadosLicencaLMP);
                assinaturas.Add(assinatura);
            }
            return assinaturas;
        }

        /// <summary>
        /// Verifica se existe alguma nova versão de updade na cloud
        /// </summary>
        /// <returns></returns>
        private bool VerificaNecessidadeUpdate(InfoCloudPrixUpdateTO info)
        {
            // Returns true only when the cloud flags an update, the download passes its CRC check
            // and the package holds the updater archive.
            bool existeUpdate = false;
            if (info.UpdateDisponivel)
            {
                this.GeraLog($"Encontrado uma nova versão.  Versao: {info.VersaoDisponivel} - Id: {info.VersaoSoftwareId}");
                this.GeraLog("Versão atual do app: 1.1.128");

                string nomeArquivoUpdate;

                if (FazDownloadAquivoUpdate(info, out nomeArquivoUpdate))
                {
                    try
                    {
                        bool reiniciaLmp;
                        ContainerConfigBackup backupManual;
                        // The report is sent again after the download; its restart and backup
                        // results are ignored here, and a failure does not stop the unpacking.
                        EnviaInformacoeSistemaParaCloud(out reiniciaLmp, out backupManual);
                    }
                    catch (Exception e)
                    {
                        this.GeraLog(e);
                    }

                    try
                    {
                        existeUpdate = DescompactaUpdate(nomeArquivoUpdate);
                    }
                    catch (Exception e)
                    {
                        existeUpdate = false;
                        this.GeraLog(e);
                    }
                }
            }

            return existeUpdate;
        }

        /// <summary>
        /// Faz o download da atualização e grava o arquivo na pasta de update da aplicação.
        /// </summary>
        private bool FazDownloadAquivoUpdate(InfoCloudPrixUpdateTO info, out string nomeUpdate)
        {
            // Starts as true and is set to false on any failure, including the CRC mismatch below.
            bool retorno = true;
            string pathUpdate = string.Empty;
            nomeUpdate = string.Empty;
            try
            {
                IdentificadorTO id = new IdentificadorTO();
                id.IdVersaoSoftware = info.VersaoSoftwareId;
                this.GeraLog(String.Format("Update detectado. Início do download do arquivo de id: {0}", id.IdVersaoSoftware));

                ResultCallApi resposta = ApiCallAdm.ExecutaDownloadVersaoSoftwareZ(id, usarAmbienteProducao);
                
                if(!string.IsNullOrEmpty(resposta.MsgErro))
                    this.GeraLog(resposta.MsgErro);

                // The HTTP status, the returned object and the API success flag must all be valid.
                if (resposta.IsSuccessStatusCode && resposta.RetornoObj != null && resposta.Sucesso)
                {
                    FileBase64ContainerTO update = (resposta.RetornoObj as FileBase64ContainerTO);
                    byte[] conteudo = Convert.FromBase64String(update.FileContent);
                    pathUpdate = GetUpdateDirectory();
                    if (!Directory.Exists(pathUpdate))
                        Directory.CreateDirectory(pathUpdate);

                    nomeUpdate = Path.Combine(pathUpdate, this.nomeArquivoUpdate);
                    File.WriteAllBytes(nomeUpdate, conteudo);

                    // The read-only attribute is removed from the written file.
                    HelperLMP.TiraReadOnlyArquivo(nomeUpdate);

                    string crc = MetodosShared.CalculaCRCArquivo(nomeUpdate);
                    // On a CRC mismatch the file stays on disk, but the method returns false, so
                    // it is not unpacked.
                    if (crc == update.CRC)
                    {
                        this.GeraLog("Fim do download do arquivo " + nomeUpdate);
                    }
                    else
                    {
                        this.GeraLog("CRC do update do serviço incorreto.");
                        retorno = false;
                    }
                }
                else
                {
                    this.GeraLog($"Erro ao fazer o download do update versão: {info.VersaoDisponivel}  id: {info.VersaoSoftwareId}");
                    retorno = false;
                }

            }
            catch (Exception e)
            {
                this.GeraLog(e);
                retorno = false;
            }

            return retorno;
        }

        /// <summary>
        /// Descompacta o Zip de Updates e acessa o atualiza service.
        /// </summary>
        private bool DescompactaUpdate(string nomeUpdate)
        {
            // Unpacks the package into a temp folder next to it, which is deleted and created
            // again first so that no earlier files remain. The package must contain
            // atualizador.zip, which is then extracted, overwriting files, into the update folder
            // itself.
            string pastaTemp = Path.Combine(Path.GetDirectoryName(nomeUpdate), "temp");

            if (Directory.Exists(pastaTemp))
                Directory.Delete(pastaTemp, true);

            Directory.CreateDirectory(pastaTemp);

            bool retorno = false;
            HelperLMP.UnZipFiles(nomeUpdate, pastaTemp, string.Empty, false, overWriteFiles: true);
            string arquivoUpDate = Path.Combine(pastaTemp, "atualizador.zip");
            if (File.Exists(arquivoUpDate))
            {
                var areaConfig = Path.GetDirectoryName(nomeUpdate);

                HelperLMP.UnZipFiles(arquivoUpDate, areaConfig, string.Empty, false, overWriteFiles: true);
                retorno = true;
            }
            else
            {
                // Without atualizador.zip the method returns false and no update is announced.
                this.GeraLog("Arquivo de update do atualizador não localizado: " + arquivoUpDate);
            }
            return retorno;
        }

        private string GetUpdateDirectory()
        {
            string areaAplicao = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Ends with a separator, so the folder path can be joined directly.
            string updateDirectory = areaAplicao + Path.DirectorySeparatorChar + "UPDATELMP" + Path.DirectorySeparatorChar;
            return updateDirectory;
        }

        private void GeraLog(string msg)
        {
            OnGeraLog?.Invoke(this, new ErroEventArgs(msg));
        }

        private void GeraLog(Exception erro)
        {
            OnGeraLog?.Invoke(this, new ErroEventArgs(erro));
        }

        /// <summary>
        /// Last version announced by the cloud, compared against to avoid rewriting the INI on
        /// every pass.
        /// </summary>
        private string versaoLMPDisponivel = "";
        private String nomeArquivoUpdate;
        /// <summary>
        /// False until a cloud reply sets it; it then applies to every API call that takes it.
        /// </summary>
        private bool usarAmbienteProducao = false;

        #endregion

        #endregion
    }



}
