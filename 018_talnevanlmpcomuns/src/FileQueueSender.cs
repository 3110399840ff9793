/*
 * Sends the messages waiting in each licence's local file queue table to the cloud in batches, and
 * removes the rows once the cloud accepts them. StartWorker runs ProcessLoop on its own thread.
 * For each licence the loop regularly calls EnsureTables and LoadPendingMessages, which replaces
 * the in-memory queue with the unsent rows. DequeueBatch then takes up to 100 items whose retry
 * wait has passed, and SendBatch posts them in one API call. HandleSendResult deletes rows that
 * were accepted, that match the device check or that are a day old; RequeueItem saves the rest
 * again with a fresh attempt time. retryIntervalMinutes is shared: SendBatch sets it after each
 * call and DequeueBatch reads it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using cloud.zalvivik.comuns.portable.Implementation;
using cloud.zalvivik.comuns.portable.TO;
using cloud.zalvivik.LMP.Shared.API;
using Newtonsoft.Json;
using priralix.iot.cloud.prix.core.TOs;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.Log;
using talnevan.lmp.comuns.Negocio;
using talnevan.lmp.comuns.TOs;
using Alnolor.Componentes;

/// <summary>
/// Classe para manipulação da fila que envia para a nuvem
/// </summary>
internal sealed class FileQueueSender : LicenseBase
{
    private Thread workerThread;

    /// <summary>
    /// Set by StartWorker before the thread starts and cleared in ProcessLoop's finally. While it
    /// is true, StartWorker does not create another thread.
    /// </summary>
    private bool running;

    private object syncRoot = new object();

    /// <summary>
    /// Minutes an item must wait after its last attempt before DequeueBatch hands it out again. It
    /// starts at 5, and SendBatch sets it to 1 after an accepted call and to 5 after a rejected
    /// one.
    /// </summary>
    private int retryIntervalMinutes = 5;

    /// <summary>
    /// In-memory copy of the unsent rows. LoadPendingMessages replaces the whole instance rather
    /// than adding to it, so items that were waiting in memory are dropped and rebuilt from the
    /// database.
    /// </summary>
    private ConcurrentQueue<FilaArquivo> queue = new ConcurrentQueue<FilaArquivo>();

    /// <summary>
    /// Records, per connection string, whether EnsureTables has finished its setup, so the setup
    /// runs again only until it succeeds once for that database.
    /// </summary>
    private ConcurrentDictionary<string, bool> tablesChecked = new ConcurrentDictionary<string, bool>();

    /// <summary>
    /// Started in ProcessLoop and restarted each time HandleSendResult writes a queue status line,
    /// so that line appears about once per minute.
    /// </summary>
    private Stopwatch statusStopwatch = new Stopwatch();

    public FileQueueSender()
    {
    }

    /// <summary>
    /// Starts ProcessLoop on a new thread unless one is already running. The lock makes the check
    /// and the start one step.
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
                    workerThread = new Thread(ProcessLoop)
                    {
                        Name = StringDecoder.dw(265680643),
                        IsBackground = isBackground
                    };
                    // Set before Start so the loop's while condition is already true when the
                    // thread begins. If starting fails, the catch resets it.
                    running = true;
                    workerThread.Start();
                }
                catch (Exception ex)
                {
                    running = false;
                    string processInfo = DescribeProcess(Process.GetCurrentProcess());
                    LoggerLMP.GeraLog(StringDecoder.dw(265680688) + processInfo + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
                }
            }
        }
    }

    /// <summary>
    /// Takes up to 100 due items from the queue and puts the ones not yet due back at its end.
    /// attempts is bounded by the count at entry, so each item is looked at once per call and an
    /// item put back is not taken again. Example: with 3 items of which only the second is due,
    /// there are three tries, one item is returned and the other two go back behind.
    /// </summary>
    private List<FilaArquivo> DequeueBatch()
    {
        List<FilaArquivo> list = new List<FilaArquivo>();
        try
        {
            int initialCount = queue.Count;
            int attempts = 0;
            while (queue != null && queue.Count != 0 && list.Count < 100 && attempts < initialCount)
            {
                bool dequeued = queue.TryDequeue(out var item);
                if (dequeued)
                {
                    // The wait must be strictly longer than retryIntervalMinutes. With 5, an item
                    // last tried 4 minutes ago goes back to the queue.
                    bool retryDue = DateTime.Now.Subtract(item.DataUltimaTentativa).TotalMinutes > (double)retryIntervalMinutes;
                    if (retryDue)
                    {
                        // The attempt counter grows when the item is picked, before the send, so
                        // the retry log line shows a count that includes the current try.
                        item.QtdeTentativasEnvio++;
                        list.Add(item);
                    }
                    else
                    {
                        queue.Enqueue(item);
                    }
                }
                attempts++;
            }
        }
        catch (Exception ex)
        {
            // Items already collected before the exception are still returned.
            LoggerLMP.GeraLog(Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
        return list;
    }

    /// <summary>
    /// Worker body. For each licence with cloud licensing active it may reload the queue, sends one
    /// batch and sleeps briefly; without cloud licensing it sleeps one second per licence. The
    /// outer while reads the licence list again each round.
    /// </summary>
    public void ProcessLoop()
    {
        try
        {
            try
            {
                statusStopwatch.Restart();
                Stopwatch stopwatch = new Stopwatch();
                LicenseBase.LogIoT(StringDecoder.dw(265680867), System.Reflection.MethodBase.GetCurrentMethod().Name, GetType().Name);
                while (running)
                {
                    foreach (DadoLicencaLMP item in GetLicences())
                    {
                        bool cloudLicensed = LicenseBase.IsCloudLicensed();
                        if (cloudLicensed)
                        {
                            // The queue is reloaded at most every 100 ms while items are waiting
                            // and every 1000 ms when it is empty. One stopwatch serves all
                            // licences, so within one interval only the first licence that reaches
                            // this check reloads.
                            int interval = ((queue != null && queue.Count != 0) ? 100 : 1000);
                            bool refreshDue = !stopwatch.IsRunning || stopwatch.Elapsed.TotalMilliseconds >= (double)interval;
                            if (refreshDue)
                            {
                                stopwatch.Restart();
                                // Schema setup runs before the reload, so the queue table is in
                                // its current shape when the rows are read.
                                EnsureTables(item.StringConexao);
                                LoadPendingMessages(item.StringConexao);
                            }
                            List<FilaArquivo> list = DequeueBatch();
                            if (list.Count != 0)
                            {
                                // Deletes and requeues for this batch go to the database of the
                                // licence handled in this iteration.
                                SendBatch(list, item.StringConexao);
                            }
                            // A 1 ms pause while items remain lets the next batch follow quickly;
                            // the pause is 10 ms when the queue is empty.
                            if (queue != null && queue.Count != 0)
                            {
                                Thread.Sleep(1);
                            }
                            else
                            {
                                Thread.Sleep(10);
                            }
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string error = ex.ToString();
                // Any exception that escapes ends the whole loop, and the finally clears running
                // so StartWorker can start it again.
                LoggerLMP.GeraLog(StringDecoder.dw(265680775) + error + Environment.NewLine, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
            }
        }
        finally
        {
            running = false;
        }
    }

    /// <summary>
    /// Builds one message list from the batch and sends it in a single call. On an accepted call,
    /// each returned result is matched to the item at the same position.
    /// </summary>
    private void SendBatch(List<FilaArquivo> items, string connectionString)
    {
        try
        {
            bool hasItems = items.Count > 0;
            if (hasItems)
            {
                List<MensagemIoTTO> list = new List<MensagemIoTTO>();
                foreach (FilaArquivo item in items)
                {
                    MensagemIoTTO mensagem = new MensagemIoTTO
                    {
                        deviceId = item.Msg.DeviceId,
                        chave = item.Msg.SharedKey,
                        mensagem = item.Msg.MensagemJson
                    };
                    list.Add(mensagem);
                }
                try
                {
                    ProxySettingsTO proxySettings = HelperLMP.MontaProxySettingsLMP();
                    // The call is addressed with the first item's device id. Each entry in list
                    // still carries its own device id and key.
                    ResultCallApi resultado = LMPApiCall.ExecutaApiInformaPackFileData(items[0].Msg.DeviceId, list, proxySettings);
                    bool isSuccessStatusCode = resultado.IsSuccessStatusCode;
                    if (isSuccessStatusCode)
                    {
                        // After an accepted call, items that are requeued become due again one
                        // minute after the requeue instead of five.
                        retryIntervalMinutes = 1;
                        string message = string.Format(StringDecoder.dw(265680805), Thread.CurrentThread.ManagedThreadId, items[0].Msg.DeviceId, items.Count, DateTime.Now.ToLongTimeString());
                        LoggerLMP.GeraLog(message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Informacao);

                        // Results are applied in order: each one is handled for the current head
                        // of items, which is then removed. Example: with 3 items and 2 results,
                        // the first two items are handled and the third is neither deleted nor
                        // requeued here, so it comes back from the database on the next reload.
                        // Results beyond the item count are ignored.
                        List<DadosRetornoAPI> retornos = JsonConvert.DeserializeObject<List<DadosRetornoAPI>>(resultado.Retorno);
                        foreach (DadosRetornoAPI retorno in retornos)
                        {
                            if (items.Count > 0)
                            {
                                // resultado.Erro is the same for every item, so the device check
                                // in HandleSendResult gives the same answer for the whole
                                // response.
                                HandleSendResult(retorno.Sucesso, items[0], resultado.Erro, connectionString);
                                items.RemoveAt(0);
                            }
                        }
                    }
                    else
                    {
                        // A rejected call slows retries back to five minutes.
                        retryIntervalMinutes = 5;
                        // On an unsuccessful status every item in the batch is requeued. On an
                        // exception only the first item is requeued; the other items in the list
                        // are not touched there and stay as they were in the database until the
                        // next reload.
                        foreach (FilaArquivo pending in items)
                        {
                            RequeueItem(pending, connectionString);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LoggerLMP.GeraLog(Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                    RequeueItem(items[0], connectionString);
                }
            }
        }
        catch (Exception ex)
        {
            // This outer catch covers errors while the message list is built; in that case nothing
            // is requeued.
            LoggerLMP.GeraLog(Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
    }

    /// <summary>
    /// Decides what happens to one sent item. It is deleted when accepted, when its error passes
    /// the device check or when it has been retried for a day; otherwise it is saved again for a
    /// later try. The method also writes a queue-size status line at most once a minute.
    /// </summary>
    private void HandleSendResult(bool success, FilaArquivo item, Exception error, string connectionString)
    {
        bool failed = !success;
        if (failed)
        {
            // The device check looks only at the inner exception's full type name and compares it
            // with a text from StringDecoder.dw. Without an inner exception, the item goes on to
            // the age check.
            bool deviceRejected = error != null && error.InnerException != null && error.InnerException.GetType().FullName.Contains(StringDecoder.dw(265679992));
            if (deviceRejected)
            {
                // The device id is recorded in the settings cache once, with the current time as
                // text. A later rejection for the same device does not add it again.
                if (!LicenseBase.GetSettingsCache().ContainsKey(item.Msg.DeviceId))
                {
                    LicenseBase.GetSettingsCache().Add(item.Msg.DeviceId, DateTime.Now.ToString());
                }

                string str = StringDecoder.dw(265679359) + item.Msg.DeviceId + StringDecoder.dw(265679898);
                LicenseBase.LogIoT(str, System.Reflection.MethodBase.GetCurrentMethod().Name, GetType().Name);
                DeleteQueueItem(item, connectionString);
            }
            else
            {
                // Age is measured from when the row was added to its stored last attempt time.
                // Example: added at 10:00 one day and last tried at 10:05 the next day gives about
                // 1.003 days, so the row is deleted instead of retried.
                bool expired = item.DataUltimaTentativa.Subtract(item.DataAdd).TotalDays >= 1.0;
                if (expired)
                {
                    string expiredMessage = string.Format(StringDecoder.dw(265680093), item.Msg.DeviceId, 1);
                    LicenseBase.LogIoT(expiredMessage, System.Reflection.MethodBase.GetCurrentMethod().Name, GetType().Name);
                    DeleteQueueItem(item, connectionString);
                }
                else
                {
                    // RequeueItem rewrites DataUltimaTentativa, so the item waits
                    // retryIntervalMinutes again before its next try.
                    RequeueItem(item, connectionString);
                    string retryMessage = string.Format(StringDecoder.dw(265680057), item.Msg.DeviceId, item.QtdeTentativasEnvio);
                    LicenseBase.LogIoT(retryMessage, System.Reflection.MethodBase.GetCurrentMethod().Name, GetType().Name);
                }
            }
        }
        else
        {
            DeleteQueueItem(item, connectionString);
            string sentMessage = string.Format(StringDecoder.dw(265680139), item.Msg.DeviceId, success);
            LicenseBase.LogIoT(sentMessage, System.Reflection.MethodBase.GetCurrentMethod().Name, GetType().Name);
        }
        
        // Checked after every result. The elapsed time comes from the stopwatch that ProcessLoop
        // started.
        bool statusDue = statusStopwatch.Elapsed.TotalMinutes > 1.0;
        if (statusDue)
        {
            statusStopwatch.Restart();
            string statusMessage = string.Format(StringDecoder.dw(265680174), queue.Count);
            LicenseBase.LogIoT(statusMessage, System.Reflection.MethodBase.GetCurrentMethod().Name, GetType().Name);
        }
    }

    /// <summary>
    /// Removes one row by its Codigo converted to a long. With an empty connection string nothing
    /// happens, and errors are logged instead of thrown.
    /// </summary>
    private void DeleteQueueItem(FilaArquivo item, string connectionString)
    {
        try
        {
            bool hasConnection = !string.IsNullOrEmpty(connectionString);
            if (hasConnection)
            {
                FilaArquivoNegocio filaArquivoNegocio = new FilaArquivoNegocio();
                try
                {
                    filaArquivoNegocio.StringConexao = connectionString;
                    filaArquivoNegocio.ExcluiRegistro(Convert.ToInt64(item.Codigo));
                }
                finally
                {
                    ((IDisposable)filaArquivoNegocio).Dispose();
                }
            }
        }
        catch (Exception ex)
        {
            LoggerLMP.GeraLog(Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro, ex, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
    }

    private void RequeueItem(FilaArquivo item, string connectionString)
    {
        try
        {
            bool hasConnection = !string.IsNullOrEmpty(connectionString);
            if (hasConnection)
            {
                FilaArquivoNegocio filaArquivoNegocio = new FilaArquivoNegocio();
                try
                {
                    filaArquivoNegocio.StringConexao = connectionString;
                    // The key is taken before the save, so the delete below targets the row that
                    // existed before it.
                    long oldKey = Convert.ToInt64(item.Codigo);
                    // The item itself becomes the entity, so the attempt time set next and the
                    // counter raised in DequeueBatch are saved with it.
                    filaArquivoNegocio.Entidade = item;
                    // The row is saved again as a new record stamped with the current time, and the
                    // old row is deleted only once that save succeeded. This restarts the retry wait
                    // and gives the row a new key. If Salva fails, the old row stays and the error
                    // is logged.
                    item.DataUltimaTentativa = DateTime.Now;
                    filaArquivoNegocio.NovoRegistro = true;
                    bool saveFailed = !filaArquivoNegocio.Salva();
                    if (saveFailed)
                    {
                        Exception error = new Exception(StringDecoder.dw(265680346) + filaArquivoNegocio.MensagemErroCadastro);
                        LoggerLMP.GeraLog(Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro, error, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                    }
                    else
                    {
                        filaArquivoNegocio.ExcluiRegistro(oldKey);
                    }
                }
                finally
                {
                    ((IDisposable)filaArquivoNegocio).Dispose();
                }
            }
        }
        catch (Exception ex)
        {
            LoggerLMP.GeraLog(Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro, ex, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
    }

    /// <summary>
    /// Purges old messages, then replaces the in-memory queue with this database's unsent rows.
    /// Returns true also when the connection string is empty or the table is missing, and false
    /// only after an exception.
    /// </summary>
    private bool LoadPendingMessages(string connectionString)
    {
        bool result;
        try
        {
            bool hasConnection = !string.IsNullOrEmpty(connectionString);
            if (hasConnection)
            {
                FilaArquivoNegocio filaArquivoNegocio = new FilaArquivoNegocio();
                try
                {
                    filaArquivoNegocio.StringConexao = connectionString;
                    bool tableExists = filaArquivoNegocio.TabelaExiste();
                    if (tableExists)
                    {
                        // Old messages are cleared before the select, so they are not loaded into
                        // the queue.
                        filaArquivoNegocio.LimpaMensagensVelhas();
                        // A new queue instance is built from the rows. DequeueBatch runs
                        // afterwards on the same thread and works on this fresh copy.
                        queue = new ConcurrentQueue<FilaArquivo>(filaArquivoNegocio.SelecionaMsgsNaoEnviadas());
                    }
                }
                finally
                {
                    ((IDisposable)filaArquivoNegocio).Dispose();
                }
            }
            result = true;
        }
        catch (Exception ex)
        {
            LoggerLMP.GeraLog(Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro, ex, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Runs the database setup once per connection string. The flag turns true only after every
    /// step has finished, so an exception in any step leaves it false and the whole setup is tried
    /// again on the next reload.
    /// </summary>
    private void EnsureTables(string connectionString)
    {
        try
        {
            bool unknown = !tablesChecked.ContainsKey(connectionString);
            if (unknown)
            {
                // Adding the key first keeps the indexer below from throwing for a new connection
                // string. An empty connection string stays marked false and is checked again each
                // time, without doing any work.
                tablesChecked.TryAdd(connectionString, value: false);
            }
            bool notChecked = !tablesChecked[connectionString];
            if (notChecked)
            {
                bool hasConnection = !string.IsNullOrEmpty(connectionString);
                if (hasConnection)
                {
                    FilaArquivoNegocio filaArquivoNegocio = new FilaArquivoNegocio();
                    try
                    {
                        filaArquivoNegocio.StringConexao = connectionString;
                        bool tableExists = filaArquivoNegocio.TabelaExiste();
                        if (tableExists)
                        {
                            // The queue table is updated only when it already exists and is not
                            // created here. The steps below run whether or not it exists.
                            filaArquivoNegocio.ExecutaUpdateTabela();
                        }
                    }
                    finally
                    {
                        ((IDisposable)filaArquivoNegocio).Dispose();
                    }
                    RequisicaoVerificarAtualizacaoFirmwareNegocio requisicaoVerificarAtualizacaoFirmwareNegocio = new RequisicaoVerificarAtualizacaoFirmwareNegocio();
                    try
                    {
                        requisicaoVerificarAtualizacaoFirmwareNegocio.StringConexao = connectionString;
                        requisicaoVerificarAtualizacaoFirmwareNegocio.ExecuteRequisicaoCommand();
                    }
                    finally
                    {
                        ((IDisposable)requisicaoVerificarAtualizacaoFirmwareNegocio).Dispose();
                    }
                    MonitoramentoVersaoSoftwareNegocio monitoramentoVersaoSoftwareNegocio = new MonitoramentoVersaoSoftwareNegocio(connectionString);
                    try
                    {
                        monitoramentoVersaoSoftwareNegocio.StringConexao = connectionString;
                        monitoramentoVersaoSoftwareNegocio.CreateSchema();
                        monitoramentoVersaoSoftwareNegocio.CreateStoredProcedures();
                    }
                    finally
                    {
                        ((IDisposable)monitoramentoVersaoSoftwareNegocio).Dispose();
                    }
                    VersaoSoftwareNegocio versaoSoftwareNegocio = new VersaoSoftwareNegocio();
                    try
                    {
                        versaoSoftwareNegocio.StringConexao = connectionString;
                        versaoSoftwareNegocio.ExecuteVersaoCommand();
                        versaoSoftwareNegocio.ExecutaUpdateTabela();
                    }
                    finally
                    {
                        ((IDisposable)versaoSoftwareNegocio).Dispose();
                    }
                    // Marked done only after the steps above have finished.
                    tablesChecked[connectionString] = true;
                }
            }
        }
        catch (Exception ex)
        {
            LoggerLMP.GeraLog(Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro, ex, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
    }
}
