/*
 * Polls the cloud feedback API for each licence on a background thread and copies every returned
 * message into that licence's local feedback table, where the application reads it. StartWorker
 * creates the thread under a lock and sets running. FeedbackLoop then goes through the licences,
 * asks IsFeedbackQueueActive whether the licence's local configuration allows fetching, calls the
 * API, turns the reply into a list of messages and hands each message to SaveFeedbackMessage. The
 * wait between passes rises to the largest polling frequency the API returns, and is never below
 * five seconds. Errors are logged per licence, and the loop clears running when it ends.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using cloud.zalvivik.comuns.portable.Implementation;
using cloud.zalvivik.comuns.portable.Static;
using cloud.zalvivik.comuns.portable.TO;
using cloud.zalvivik.LMP.Shared.API;
using Newtonsoft.Json;
using priralix.iot.cloud.prix.core.TOs;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.Log;
using talnevan.lmp.comuns.Negocio;
using talnevan.lmp.comuns.TOs;
using Alnolor.Componentes.Logger;

/// <summary>
/// Classe responsável por buscar as mensagens armazenadas na fila de feedback da nuvem e ler para grava-las na fila de feedback local, para ser lida pelo aplicativo
/// </summary>
internal sealed class FeedbackQueueWorker : LicenseBase
{
    private Thread workerThread;

    /// <summary>
    /// Set by StartWorker before the thread starts and cleared in FeedbackLoop's finally. The loop
    /// runs while it is true, and StartWorker will not start a second thread while it is true.
    /// </summary>
    private bool running;

    private ConcurrentQueue<FilaFeedbackCloud> feedbackQueue = new ConcurrentQueue<FilaFeedbackCloud>();

    /// <summary>
    /// Lock object that turns StartWorker's check of running and its thread creation into one step,
    /// so two concurrent calls cannot start two loops.
    /// </summary>
    private object syncRoot = new object();

    public FeedbackQueueWorker()
    {
    }

    /// <summary>
    /// Body of the worker thread. Each pass reads the licence list again, handles every licence and
    /// then waits millisecondsDelay before the next pass. The thread ends when running turns false
    /// or when an exception escapes the per-licence handling.
    /// </summary>
    private void FeedbackLoop()
    {
        try
        {
            try
            {
                LicenseBase.LogIoT("Iniciando a LoopFeedback", System.Reflection.MethodBase.GetCurrentMethod().Name, GetType().Name);
                while (running)
                {
                    bool debugFeedback = talnevan.lmp.comuns.LMPIni.GeraLogDebugFeedback;
                    if (debugFeedback)
                    {
                        LoggerLMP.GeraLogDebugFeedback($"LoopFeedBackCloud | Buscando mensagens de Feedback CLoud | SistemaAtivo = {LicenseBase.IsCloudLicensed()} | CountLMPAtual  = {(GetLicences() == null ? "null" : $"{GetLicences().Count}")}", CategoriaLogAplicacao.Detalhe);
                    }

                    // Reset to five seconds at the start of each pass; a successful fetch can only
                    // raise it, so the pass waits for the slowest configured frequency. Example:
                    // licences returning freq 10 and then 30 give Math.Max(10000, 5000) = 10000,
                    // then Math.Max(30000, 10000) = 30000 ms.
                    int millisecondsDelay = 5000;
                    foreach (DadoLicencaLMP item in GetLicences())
                    {
                        try
                        {
                            if (talnevan.lmp.comuns.LMPIni.GeraLogDebugFeedback)
                            {
                                LoggerLMP.GeraLogDebugFeedback($"LoopFeedBackCloud | Buscando dados de feedback para a licença {item.Id} | SistemaAtivo = {IsFeedbackQueueActive(item)}", CategoriaLogAplicacao.Detalhe);
                            }

                            // Both the cloud licence and the licence's own local switch must allow
                            // the fetch. Otherwise the licence is skipped and the delay is left
                            // unchanged.
                            bool shouldFetch = LicenseBase.IsCloudLicensed() && IsFeedbackQueueActive(item);
                            if (shouldFetch)
                            {
                                ProxySettingsTO proxySettings = HelperLMP.MontaProxySettingsLMP();

                                ResultCallApi resultado = LMPApiCall.ExecutaApiGetLMPFeedback(item.Id, item.Chave, proxySettings);
                                // The raw response body is parsed here. A null result or Sucesso
                                // false means there is nothing to store for this licence.
                                DadosRetornoAPI retornoFeedback = JsonConvert.DeserializeObject<DadosRetornoAPI>(resultado.Retorno);
                                if (talnevan.lmp.comuns.LMPIni.GeraLogDebugFeedback)
                                {
                                    if (retornoFeedback == null)
                                    {
                                        LoggerLMP.GeraLogDebugFeedback($"LoopFeedBack | id = {item.Id} | RetornoFeedback null | Erro = {JsonConvert.SerializeObject(resultado)}", CategoriaLogAplicacao.Detalhe);
                                    }
                                    else if (retornoFeedback.Sucesso == false)
                                    {
                                        LoggerLMP.GeraLogDebugFeedback($"LoopFeedBack | id = {item.Id} | RetornoFeedback = {JsonConvert.SerializeObject(retornoFeedback)} | SemDados", CategoriaLogAplicacao.Detalhe);
                                    }
                                    else
                                    {
                                        LoggerLMP.GeraLogDebugFeedback($"LoopFeedBack | id = {item.Id} | Feedback recebido", CategoriaLogAplicacao.Detalhe);
                                    }
                                }

                                if (retornoFeedback != null && retornoFeedback.Sucesso)
                                {
                                    // RetornoString is turned back into a list of strings by
                                    // UnzipObjFromBase64. Each string is one feedback message and
                                    // is stored as it arrived.
                                    List<string> dados = retornoFeedback.RetornoString.UnzipObjFromBase64<List<string>>();
                                    if (talnevan.lmp.comuns.LMPIni.GeraLogDebugFeedback)
                                    {
                                        LoggerLMP.GeraLogDebugFeedback($"LoopFeedBack | id = {item.Id} | Deszipou | count = {(dados == null ? "null" : $"{dados.Count}")}", CategoriaLogAplicacao.Detalhe);
                                    }

                                    foreach (string mensagem in dados)
                                    {
                                        // Each message is saved on its own. SaveFeedbackMessage
                                        // logs its own errors, so one failed save does not stop
                                        // the rest of the list.
                                        SaveFeedbackMessage(mensagem, item);
                                    }

                                    ConfiguracaoIntegracaoTO integracao = JsonConvert.DeserializeObject<ConfiguracaoIntegracaoTO>(item.ConfiguracaoIntegracao);
                                    // RetornoObj is serialized and deserialized again to turn the
                                    // loosely typed object into a CfgLMPFeedbackTO.
                                    CfgLMPFeedbackTO cfgLMPFeedbackTO = JsonConvert.DeserializeObject<CfgLMPFeedbackTO>(JsonConvert.SerializeObject(retornoFeedback.RetornoObj));
                                    // The frequency entry that matches the licence's
                                    // idIntegracaoIot is preferred. The entry matching the
                                    // integration's id is used only when no such entry exists.
                                    FreqConsultaFilaFeedbackProdutosTO freqConsultaFilaFeedbackProdutosTO = cfgLMPFeedbackTO.Frequencias.FirstOrDefault((FreqConsultaFilaFeedbackProdutosTO s) => s.id == integracao.idIntegracaoIot) ?? cfgLMPFeedbackTO.Frequencias.FirstOrDefault((FreqConsultaFilaFeedbackProdutosTO s) => s.id == integracao.id);
                                    // freq is counted in seconds, so freq 20 becomes 20000 ms. A
                                    // value below the current delay leaves the delay unchanged.
                                    millisecondsDelay = Math.Max(freqConsultaFilaFeedbackProdutosTO.freq * 1000, millisecondsDelay);
                                }
                                else
                                {
                                    // Keeps the delay at five seconds or more. It never lowers a
                                    // value that an earlier licence raised in the same pass.
                                    millisecondsDelay = Math.Max(millisecondsDelay, 5000);
                                }
                            }

                            continue;
                        }
                        catch (Exception ex)
                        {
                            // Exceptions from one licence are logged, and the loop moves on to the
                            // next licence in the same pass.
                            string erro = ex.ToString();
                            LoggerLMP.GeraLog("LoopFeedBackCloud | Exceção:" + erro + Environment.NewLine, CategoriaLogAplicacao.Erro);
                            continue;
                        }
                    }

                    // The wait happens once per pass, after all licences, not once per licence.
                    cloud.zalvivik.comuns.portable.Static.MetodosShared.Wait(millisecondsDelay, ref running);
                }
            }
            catch (Exception ex)
            {
                string erro = ex.ToString();
                LoggerLMP.GeraLog("LoopFeedBackCloud | Exceção:" + erro + Environment.NewLine, CategoriaLogAplicacao.Erro);
            }
        }
        finally
        {
            // The flag is cleared here even after an exception, so a later StartWorker call can
            // start a new thread.
            running = false;
        }
    }

    /// <summary>
    /// Returns true unless a readable configuration record says the feedback queue is off. A
    /// missing connection string, an empty table or any exception all return true, so fetching
    /// continues in those cases.
    /// </summary>
    private bool IsFeedbackQueueActive(DadoLicencaLMP licenca)
    {
        bool result = true;
        try
        {
            bool hasConnection = !string.IsNullOrEmpty(licenca.StringConexao);
            if (hasConnection)
            {
                using CfgLmpNegocio cfgLmpNegocio = new CfgLmpNegocio();
                cfgLmpNegocio.StringConexao = licenca.StringConexao;
                // The configuration table and its default record are created on first use, so the
                // read below finds a row.
                bool tableMissing = !cfgLmpNegocio.TabelaExiste();
                if (tableMissing)
                {
                    cfgLmpNegocio.CriaTabela();
                }

                cfgLmpNegocio.CriaRegistroDefault();
                bool hasRecords = cfgLmpNegocio.QuantidadeRegistros() > 0;
                if (hasRecords)
                {
                    // Only the first record is read, and its FilaFeedBackAtiva decides for the
                    // whole licence.
                    cfgLmpNegocio.Primeiro();
                    result = cfgLmpNegocio.Entidade.FilaFeedBackAtiva;
                }
            }
        }
        catch (Exception ex)
        {
            // The error is logged and result keeps its current value, which is true unless the
            // flag was already read.
            LoggerLMP.GeraLog(Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro, ex, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
        return result;
    }

    /// <summary>
    /// Stores one message as a new row in the licence's local cloud feedback table. Nothing is
    /// written if the licence has no connection string or the table does not exist; unlike the
    /// configuration table, this table is not created here.
    /// </summary>
    private void SaveFeedbackMessage(string mensagemJson, DadoLicencaLMP licenca)
    {
        try
        {
            bool hasConnection = !string.IsNullOrEmpty(licenca.StringConexao);
            if (hasConnection)
            {
                FilaFeedbackCloudNegocio filaFeedbackCloudNegocio = new FilaFeedbackCloudNegocio();
                try
                {
                    filaFeedbackCloudNegocio.StringConexao = licenca.StringConexao;
                    bool tableExists = filaFeedbackCloudNegocio.TabelaExiste();
                    if (tableExists)
                    {
                        filaFeedbackCloudNegocio.Novo();
                        // The arrival time is this machine's local time at the moment the row is
                        // built.
                        filaFeedbackCloudNegocio.Entidade.DataChegada = DateTime.Now;
                        filaFeedbackCloudNegocio.Entidade.Msg = new IoTMsg();
                        // The device id and key come from the licence that fetched the message,
                        // not from the message text.
                        filaFeedbackCloudNegocio.Entidade.Msg.DeviceId = licenca.Id;
                        filaFeedbackCloudNegocio.Entidade.Msg.SharedKey = licenca.Chave;
                        filaFeedbackCloudNegocio.Entidade.Msg.MensagemJson = mensagemJson;
                        filaFeedbackCloudNegocio.Salva();
                    }
                }
                finally
                {
                    ((IDisposable)filaFeedbackCloudNegocio).Dispose();
                }
            }
        }
        catch (Exception ex)
        {
            // Exceptions are logged and not rethrown, so the caller goes on with the next message.
            LoggerLMP.GeraLog(Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro, ex, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
    }

    /// <summary>
    /// Starts FeedbackLoop on a new thread unless one is already running. isBackground decides
    /// whether the thread keeps the process alive.
    /// </summary>
    public void StartWorker(bool isBackground)
    {
        lock (syncRoot)
        {
            bool notRunning = !running;
            if (notRunning)
            {
                try
                {
                    workerThread = new Thread(FeedbackLoop)
                    {
                        Name = StringDecoder.dw(265682593),
                        IsBackground = isBackground
                    };
                    // Set before Start so the loop's while condition is already true when the
                    // thread begins.
                    running = true;
                    workerThread.Start();
                }
                catch (Exception ex)
                {
                    // If creating or starting the thread throws, the flag is reset so a later call
                    // can try again, and a description of the process is logged with the
                    // exception.
                    running = false;
                    string processInfo = DescribeProcess(Process.GetCurrentProcess());
                    LoggerLMP.GeraLog(StringDecoder.dw(265680688) + processInfo + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace, CategoriaLogAplicacao.Erro);
                }
            }
        }
    }
}
