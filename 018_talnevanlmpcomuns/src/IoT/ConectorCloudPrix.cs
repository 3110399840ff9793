/*
 * Routes IoT messages and files from the application into persistent queues and starts the
 * background workers that send them to the cloud. Callers reach one shared instance through
 * Objeto, set ResponsavelPorEnviarMensagensIoT and DadosLicencaLMP, then call Inicializa once.
 * After that, AdicionaNaFila and AdicionaNaFilaArquivos save each item through the
 * FilaMsgIoTNegocio or FilaArquivoNegocio business objects and, when this process is the sender,
 * make sure the matching workers are running. Each worker field is created at most once, on first
 * need, and receives the current licence list; later assignments to DadosLicencaLMP are pushed to
 * every worker that already exists. ObtemOpcoesIntegracao is a separate synchronous query to the
 * device controller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using priralix.iot.cloud.prix.core;
using priralix.iot.cloud.prix.core.Classes;
using Alnolor.Componentes;
using Alnolor.Componentes.Logger;
using Alnolor.LogAlnolor.TOs;
using talnevan.lmp.comuns.Erros;
using talnevan.lmp.comuns.Log;
using talnevan.lmp.comuns.Negocio;
using talnevan.lmp.comuns.TOs;

namespace talnevan.lmp.comuns.IoT
{
    public class ConectorCloudPrix
    {
        /// <summary>
        /// Shared instance returned by Objeto; it is created on the first read and then kept.
        /// </summary>
        private static ConectorCloudPrix _Objeto;
        readonly List<String> _lstUnidadesConsultadas = new List<String>();
        /// <summary>
        /// Licence list handed to each worker when that worker is created, and again on every later
        /// assignment through DadosLicencaLMP.
        /// </summary>
        private List<DadoLicencaLMP> _DadosLicencaLMP;
        /// <summary>
        /// The worker references double as "already started" markers: each FazEnvio* method builds
        /// and starts its worker only while the field is still null.
        /// </summary>
        private FeedbackQueueWorker threadFilaFeedback;
        private IoTMessageDispatcher threadEnviaMensagensIot;
        private FileQueueSender threadEnviaArquivos;
        private DownloadMonitor threadMonitorDownload;
        private FirmwareUpdateMonitor threadAtualizacaoFirmware;

        /// <summary>
        /// Backs ResponsavelPorEnviarMensagensIoT and is false by default, so until a caller sets
        /// it true neither Inicializa nor the enqueue methods start any worker.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool bAdicionarArquivos = false;

        public ConectorCloudPrix()
        {
        }

        /// <summary>
        /// Lazy accessor: the first read builds the instance and every later read returns the same
        /// one.
        /// </summary>
        public static ConectorCloudPrix Objeto
        {
            get
            {
                if (_Objeto == null)
                {
                    _Objeto = new ConectorCloudPrix();
                } // if (_Objeto == null)

                return _Objeto;
            }
        }

        public bool ResponsavelPorEnviarMensagensIoT
        {
            get { return this.bAdicionarArquivos; }
            set { this.bAdicionarArquivos = value; }
        }

        public List<DadoLicencaLMP> DadosLicencaLMP
        {
            get
            {
                return _DadosLicencaLMP; 
            } // get
            // Stores the list and forwards it to each worker already created; a worker created
            // later reads this field when its FazEnvio* method builds it.
            set 
            {
                _DadosLicencaLMP = value;

                if (threadEnviaMensagensIot != null)
                {
                    threadEnviaMensagensIot.SetLicences(value);
                } // if (threadEnviaMensagensIot != null)

                if (threadFilaFeedback != null)
                {
                    threadFilaFeedback.SetLicences(value);
                } // if (threadFilaFeedback != null)

                if (threadEnviaArquivos != null)
                {
                    threadEnviaArquivos.SetLicences(value);
                } // if (threadEnviaArquivos != null)

                if (threadMonitorDownload != null)
                {
                    threadMonitorDownload.SetLicences(value);
                } // if (threadMonitorDownload != null)

                if (threadAtualizacaoFirmware != null)
                {
                    threadAtualizacaoFirmware.SetLicences(value);
                } // if (threadAtualizacaoFirmware != null)
            } // set
        } // DadosLicencaLMP

        /// <summary>
        /// Persists one message as a new, unsent queue row with the given validity in seconds.
        /// Returns false and logs the business object's MensagemErroCadastro when Salva fails, and
        /// true otherwise.
        /// </summary>
        public bool FazAdicaoNaFilaMensagens(IoTMsg mensagem, int unidade, String stringConexao = "", int segundosValidade = 0)
        {
            bool ret = true;
            FilaMsgIoT filaMsgIoT = new FilaMsgIoT();
            filaMsgIoT.Unidade = unidade;
            filaMsgIoT.Enviada = false;
            // No send has been tried yet, so the last-attempt date starts at 1 January 2000 and
            // the attempt count starts at zero.
            filaMsgIoT.DataUltimaTentativa = new DateTime(2000, 1, 1);
            filaMsgIoT.QtdeTentativasEnvio = 0;
            filaMsgIoT.SegundosValidade = segundosValidade;
            filaMsgIoT.Msg = mensagem;

            using (var filaMsgIoTNegocio = new FilaMsgIoTNegocio())
            {
                // A null or empty connection string leaves the business object on its own default
                // connection.
                if (!string.IsNullOrEmpty(stringConexao))
                {
                    filaMsgIoTNegocio.StringConexao = stringConexao;
                } // if (!string.IsNullOrEmpty(stringConexao))

                filaMsgIoTNegocio.Entidade = filaMsgIoT;
                // NovoRegistro makes Salva insert a new row.
                filaMsgIoTNegocio.NovoRegistro = true;
                if (!filaMsgIoTNegocio.Salva())
                {
                    ret = false;
                    Exception e = new Exception("Falha na fila: " + filaMsgIoTNegocio.MensagemErroCadastro);
                    LoggerLMP.GeraLog(CategoriaLogAplicacao.Erro, e, GetType().Name, MethodBase.GetCurrentMethod().Name);
                } // if (!filaMsgIoTNegocio.Salva())
            } // using (FilaMsgIoTNegocio filaMsgIoTNegocio = new FilaMsgIoTNegocio())

            return ret;
        }

        /// <summary>
        /// Entry point for queueing a message. It does nothing unless the cloud licence check
        /// passes, and it logs and swallows any exception, so callers never see a failure.
        /// </summary>
        public void AdicionaNaFila(IoTMsg mensagem, int unidade, string stringConexao = "", int segundosValidade = 0)
        {
            try
            {
                if (LicenseBase.IsCloudLicensed())
                {
                    // When the settings cache already holds an entry keyed by this DeviceId, the
                    // message is not written to the queue table here; only an IoT log line is
                    // produced.
                    if (LicenseBase.GetSettingsCache().Count > 0 && LicenseBase.GetSettingsCache().ContainsKey(mensagem.DeviceId))
                    {
                        string mensagemLog = "<Processo=" + mensagem.DeviceId + " Informacao=" + "Mensagem inserida em lista salva em memória de mensagens aguardando registro de IoT" + "/>";
                        LicenseBase.LogIoT(mensagemLog, MethodBase.GetCurrentMethod().Name, GetType().Name);
                    }
                    else
                    {
                        // Otherwise the message is saved to the table queue. Workers are started
                        // only after a successful save, and only in the process responsible for
                        // sending.
                        bool bAdicaoNaFilaMensagens = FazAdicaoNaFilaMensagens(mensagem, unidade, stringConexao, segundosValidade);

                        if (bAdicaoNaFilaMensagens)
                        {
                            if (ResponsavelPorEnviarMensagensIoT)
                            {
                                // The MQTT dispatcher is started before the feedback worker; both
                                // calls return at once when their workers already exist.
                                FazEnvioMQTTIncializacao(true);
                                FazEnvioMensagensIot(true);
                            } // if (ResponsavelPorEnviarMensagensIoT)
                        }
                    } // else if (LicenseBase.GetSettingsCache().Count > 0 && LicenseBase.GetSettingsCache().ContainsKey(mensagem.DeviceId))
                } // if (LicenseBase.IsCloudLicensed())
            }
            catch (Exception e)
            {
                LoggerLMP.GeraLog(CategoriaLogAplicacao.Erro, e, GetType().Name, MethodBase.GetCurrentMethod().Name);
            } // catch (Exception e)
        }

        /// <summary>
        /// Works like FazAdicaoNaFilaMensagens but writes a FilaArquivo row through
        /// FilaArquivoNegocio, so files travel in their own queue.
        /// </summary>
        public bool FazAdicaoNaFilaArquivos(IoTMsg mensagem, int unidade, String stringConexao = "", int segundosValidade = 0)
        {
            bool ret = true;
            FilaArquivo filaArquivo = new FilaArquivo();
            filaArquivo.Unidade = unidade;
            filaArquivo.Enviada = false;
            filaArquivo.DataUltimaTentativa = new DateTime(2000, 1, 1);
            filaArquivo.QtdeTentativasEnvio = 0;
            filaArquivo.SegundosValidade = segundosValidade;
            filaArquivo.Msg = mensagem;

            using (var filaArquivoNegocio = new FilaArquivoNegocio())
            {
                if (!string.IsNullOrEmpty(stringConexao))
                {
                    filaArquivoNegocio.StringConexao = stringConexao;
                } // if (!string.IsNullOrEmpty(stringConexao))

                filaArquivoNegocio.Entidade = filaArquivo;
                filaArquivoNegocio.NovoRegistro = true;
                if (!filaArquivoNegocio.Salva())
                {
                    ret = false;
                    Exception e = new Exception("Falha na fila: " + filaArquivoNegocio.MensagemErroCadastro);
                    LoggerLMP.GeraLog(CategoriaLogAplicacao.Erro, e, GetType().Name, MethodBase.GetCurrentMethod().Name);
                } // if (!filaArquivoNegocio.Salva())
            } // using (FilaArquivoNegocio filaArquivoNegocio = new FilaArquivoNegocio())

            return ret;
        }

        /// <summary>
        /// File counterpart of AdicionaNaFila, with the same licence and settings-cache checks;
        /// after a successful save it only makes sure the file sender worker is running.
        /// </summary>
        public void AdicionaNaFilaArquivos(IoTMsg mensagem, int unidade, String stringConexao = "", int segundosValidade = 0)
        {
            try
            {
                if (LicenseBase.IsCloudLicensed())
                {
                    if (LicenseBase.GetSettingsCache().Count > 0 && LicenseBase.GetSettingsCache().ContainsKey(mensagem.DeviceId))
                    {
                        string mensagemLog = "<Processo=" + mensagem.DeviceId + " Informacao=" + "Mensagem inserida em lista salva em memória de mensagens aguardando registro de IoT" + "/>";
                        LicenseBase.LogIoT(mensagemLog, MethodBase.GetCurrentMethod().Name, GetType().Name);
                    }
                    else
                    {
                        bool bAdicaoNaFilaMensagens = FazAdicaoNaFilaArquivos(mensagem, unidade, stringConexao, segundosValidade);

                        if (bAdicaoNaFilaMensagens)
                        {
                            if (ResponsavelPorEnviarMensagensIoT)
                            {
                                FazEnvioArquivosIot(true);
                            } // if (ResponsavelPorEnviarMensagensIoT)
                        }
                    } // else if (LicenseBase.GetSettingsCache().Count > 0 && LicenseBase.GetSettingsCache().ContainsKey(mensagem.DeviceId))
                } // if (LicenseBase.IsCloudLicensed())
            }
            catch (Exception e)
            {
                LoggerLMP.GeraLog(CategoriaLogAplicacao.Erro, e, GetType().Name, MethodBase.GetCurrentMethod().Name);
            } // catch (Exception e)
        }

        /// <summary>
        /// Starts the FileQueueSender once; a second call finds the field set and returns without
        /// touching the running worker.
        /// </summary>
        private void FazEnvioArquivosIot(bool backGround)
        {

            if (this.threadEnviaArquivos == null)
            {
                this.threadEnviaArquivos = new FileQueueSender();
                this.threadEnviaArquivos.SetLicences(this.DadosLicencaLMP);
                this.threadEnviaArquivos.StartWorker(backGround);
            } // if (threadEnviaArquivos == null)
        } // FazEnvioArquivosIot

		/// <summary>
		/// Starts the DownloadMonitor once, with the current licences, through StartMonitor.
		/// </summary>
		private void FazEnvioMensagemAppEmbarcation(bool backGround)
		{

			if (this.threadMonitorDownload == null)
			{
				this.threadMonitorDownload = new DownloadMonitor();
				this.threadMonitorDownload.SetLicences(this.DadosLicencaLMP);
				this.threadMonitorDownload.StartMonitor(backGround);
			} // if (threadMonitorDownload == null)
		} // FazEnvioMensagemAppEmbarcation

        /// <summary>
        /// Starts the FirmwareUpdateMonitor through StartWorkers the first time it is called; later
        /// calls return at once.
        /// </summary>
        private void FazEnvioLogs(bool backGround)
        {
            if (this.threadAtualizacaoFirmware == null)
            {
                this.threadAtualizacaoFirmware = new FirmwareUpdateMonitor();
                this.threadAtualizacaoFirmware.SetLicences(this.DadosLicencaLMP);
                this.threadAtualizacaoFirmware.StartWorkers(backGround);
            } // if (threadAtualizacaoFirmware == null)
        } // FazEnvioLogs

        /// <summary>
        /// Starts the IoTMessageDispatcher once; both Inicializa and AdicionaNaFila reach it.
        /// </summary>
        private void FazEnvioMQTTIncializacao(bool backGround)
        {
            if (this.threadEnviaMensagensIot == null)
            {
                this.threadEnviaMensagensIot = new IoTMessageDispatcher();
                this.threadEnviaMensagensIot.SetLicences(this.DadosLicencaLMP);
                this.threadEnviaMensagensIot.Start(backGround);
            } // if (threadEnviaMensagensIot == null)
        } // FazEnvioMQTTIncializacao

        /// <summary>
        /// Starts the FeedbackQueueWorker once; both Inicializa and AdicionaNaFila reach it.
        /// </summary>
        private void FazEnvioMensagensIot(bool backGround)
        {
            if (this.threadFilaFeedback == null)
            {
                this.threadFilaFeedback = new FeedbackQueueWorker();
                this.threadFilaFeedback.SetLicences(this.DadosLicencaLMP);
                this.threadFilaFeedback.StartWorker(backGround);
            } // if (threadFilaFeedback == null)
        } // FazEnvioMensagensIot

        /// <summary>
        /// Chamar somente uma vez, na inicialização do IoT
        /// </summary>
        /// <param name="backGround"></param>
        public void Inicializa(Boolean backGround = true)
        {
            // Outside the responsible process this method does nothing, not even the API
            // configuration.
            if (ResponsavelPorEnviarMensagensIoT)
            {
                // The IoT API is configured before any worker starts. The five workers are then
                // started in a fixed order, each receiving backGround for its start method.
                LicenseBase.ConfigureIoTApi();

                FazEnvioMQTTIncializacao(backGround);
                FazEnvioMensagensIot(backGround);
                FazEnvioArquivosIot(backGround);
                FazEnvioMensagemAppEmbarcation(backGround);
                FazEnvioLogs(backGround);
            } // if (ResponsavelPorEnviarMensagensIoT)
        }

        /// <summary>
        /// Chamar somente uma vez, ao fechar LMP Command
        /// </summary>
        public void Encerra()
        {
            // Only writes a log line; none of the workers started by Inicializa is stopped here.
            LicenseBase.LogIoT("Antes de encerra", MethodBase.GetCurrentMethod().Name, GetType().Name);
        }

        /// <summary>
        /// Synchronous lookup of integration options for a device. It configures the IoT API, reads
        /// the IoT environment from the configuration loaded by CarregaDoRegistro, and returns the
        /// controller's string reply unchanged.
        /// </summary>
        public string ObtemOpcoesIntegracao(string deviceId, string chave)
        {
            LicenseBase.ConfigureIoTApi();

            InfoCfgIntegracaoParam infoCfgIntegracaoParam = new InfoCfgIntegracaoParam();
            infoCfgIntegracaoParam.Chave = chave;
            infoCfgIntegracaoParam.DeviceId = deviceId;

            ConfiguracaoLMP config = new ConfiguracaoLMP();
            config.CarregaDoRegistro();
            
            string resposta = IoTDevicesController.Objeto.ObtemOpcoesIntegracao(infoCfgIntegracaoParam, config.AmbienteIoT);

            return resposta;
        } // ObtemOpcoesIntegracao
    }
}
