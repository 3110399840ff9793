/*
 * Runs a worker thread that, for each licence with IoT integration switched on, loads pending IoT
 * messages from a database queue table into an in-memory queue. It sends those messages to the LMP
 * API either one at a time or in batches, then removes or rewrites each table row according to the
 * outcome. Start creates the thread under a lock. ProcessLoop then, on a reload interval, upgrades
 * the queue table once per connection string, replaces the in-memory queue with the table's unsent
 * rows and registers pending devices. After each reload it picks messages whose retry delay has
 * passed, sends them and hands every result to AtualizaRetornoDoEnvioMsgIoT. The retry delay in
 * _indexQueTenta is shared by the single-send path and the picker.
 */
using System;
using System.Net;
using System.Threading;
using System.Data.SqlClient;
using System.Collections.Generic;
using Alnolor.Componentes;
using Alnolor.Componentes.Logger;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using cloud.zalvivik.comuns.portable.TO;
using cloud.zalvivik.comuns.portable.Implementation;
using priralix.iot.cloud.prix.core.TOs;
using priralix.iot.cloud.prix.core.Registration;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.Log;
using talnevan.lmp.comuns.Negocio;
using talnevan.lmp.comuns.TOs;
using talnevan.lmp.comuns.Enums;
using cloud.zalvivik.LMP.Shared.API;
using priralix.iot.cloud.prix.core;
using System.Diagnostics;
using cloud.zalvivik.comuns.portable;

internal sealed class IoTMessageDispatcher : LicenseBase
{
    private Thread _threadAtualizaMsgIoT;
    private bool _executando;
    /// <summary>
    /// Per connection string, whether the queue table upgrade has run; entries start as false and
    /// become true once the upgrade step finishes without throwing.
    /// </summary>
    private ConcurrentDictionary<String, Boolean> _atualizouDBFilaMsg = new ConcurrentDictionary<String, Boolean>();
    /// <summary>
    /// In-memory copy of the pending messages; each reload replaces it with a new queue, so items
    /// that were dequeued and not put back come back only through the table.
    /// </summary>
    private ConcurrentQueue<FilaMsgIoT> _filaMsgParaEnvioIoT = new ConcurrentQueue<FilaMsgIoT>();

    /// <summary>
    /// Limits the queue-size log in AtualizaRetornoDoEnvioMsgIoT to at most once per minute;
    /// ProcessLoop starts it.
    /// </summary>
    private Stopwatch _timerUltimaMensagemVelha = new Stopwatch();
    private object _lockThreadAtualizaMsgIoT = new object();
    /// <summary>
    /// Minutes a message must wait after its last attempt before PegaProximasMsgsParaEnvio takes it
    /// again: 5 at start, 1 after a successful single send, back to 5 after a failed one; batch
    /// sends leave it unchanged.
    /// </summary>
    private Int32 _indexQueTenta = 5;


    public IoTMessageDispatcher()
    { }

    #region Thread Atualiza fila Msg IoT
    /// <summary>
    /// threadSegundoPlano becomes IsBackground, so a background loop does not keep the process
    /// alive; the lock plus the _executando check keep repeated calls from starting a second loop
    /// while one runs.
    /// </summary>
    public void Start(bool threadSegundoPlano)
    {
        lock (_lockThreadAtualizaMsgIoT)
        {
            if (!_executando)
            {
                try
                {
                    _threadAtualizaMsgIoT = new Thread(ProcessLoop);
                    _threadAtualizaMsgIoT.Name = "ConexaoIoTFila";
                    _threadAtualizaMsgIoT.IsBackground = threadSegundoPlano;

                    // The flag is set before Start so the loop's while condition already holds
                    // when the thread begins; setting it afterwards could let the thread see false
                    // and exit at once.
                    _executando = true;
                    _threadAtualizaMsgIoT.Start();
                }
                catch (Exception ex)
                {
                    // Resetting the flag after a failed create or start lets a later Start call
                    // try again.
                    _executando = false;
                    var nomeProcesso = this.DescribeProcess(System.Diagnostics.Process.GetCurrentProcess());
                    talnevan.lmp.comuns.Log.LoggerLMP.GeraLog("Erro abrindo de thread IoTFila :" + nomeProcesso + Environment.NewLine +
                                                       ex.Message + Environment.NewLine +
                                                       ex.StackTrace,
                                                       CategoriaLogAplicacao.Erro);
                }
            }
        }
    }

    /// <summary>
    /// Loops while _executando is true; the inner catch keeps one failing pass from ending the
    /// thread, and finally clears the flag so Start can launch a new thread after the loop ends.
    /// </summary>
    public void ProcessLoop()
    {
        try
        {
            LogIoT("Começou ThreadTimeAtualizaMsgIoT", System.Reflection.MethodBase.GetCurrentMethod().Name, GetType().Name);
            bool executouComExito = false;
            _timerUltimaMensagemVelha.Restart();

            Stopwatch timerUltimaCarga = new Stopwatch();
            Stopwatch timerControlaLogErroAPI = new Stopwatch();
            while (_executando)
            {
                try
                {
                    // Writes a heartbeat on the first pass and then at most every 10 minutes.
                    if (!timerControlaLogErroAPI.IsRunning || timerControlaLogErroAPI.Elapsed.TotalMinutes >= 10)
                    {
                        LogIoT($"Continua ThreadTimeAtualizaMsgIoT", System.Reflection.MethodBase.GetCurrentMethod().Name, GetType().Name);
                        timerControlaLogErroAPI.Restart();
                    }


                    foreach (var licenca in GetLicences())
                    {
                        // Licences without integration configuration, or with IoT off, keep this
                        // 1000 ms pause, so they are polled about once per second each.
                        int tempoEspera = 1000;

                        if (!String.IsNullOrEmpty(licenca.ConfiguracaoIntegracao))
                        {
                            var configuracaoIntegracaoTO = JsonConvert.DeserializeObject<ConfiguracaoIntegracaoTO>(licenca.ConfiguracaoIntegracao);

                            if (IsCloudLicensed() && IotLigada(configuracaoIntegracaoTO))
                            {
                                // Reload interval: 100 ms while messages wait in memory, 1000 ms
                                // when the queue is empty.
                                int tempoEsperaEntreTreas = _filaMsgParaEnvioIoT != null && _filaMsgParaEnvioIoT.Count > 0 ? 100 : 1000;

                                if (!timerUltimaCarga.IsRunning || timerUltimaCarga.Elapsed.TotalMilliseconds >= (tempoEsperaEntreTreas))
                                {
                                    timerUltimaCarga.Restart();
                                    // Order matters: the table upgrade runs before the table is
                                    // read, and the reload refills the in-memory queue before
                                    // PegaProximasMsgsParaEnvio reads from it.
                                    AtualizaExecutaUpdateTabelaIoTFila(licenca.StringConexao);
                                    CarregaPrimeiraVezFilaMsgIoT(licenca.StringConexao);
                                    CriaDevicesIoTNaoExistente(licenca, configuracaoIntegracaoTO);
                                }

                                //pega a msg que nunca foi enviada
                                var dadosParaEnviaLMP = PegaProximasMsgsParaEnvio();

                                if (dadosParaEnviaLMP.Count > 0)
                                {
                                    // Exactly one message uses the single-device API, which also
                                    // sets _indexQueTenta; two or more go through the batch call,
                                    // which does not.
                                    if (dadosParaEnviaLMP.Count == 1)
                                    {
                                        Exception ex = null;
                                        var dataLMP = dadosParaEnviaLMP[0].Msg;
                                        dadosParaEnviaLMP[0].QtdeTentativasEnvio++;

                                        var proxy = HelperLMP.MontaProxySettingsLMP();
                                        // Null characters in the stored JSON become spaces and
                                        // trailing whitespace is trimmed before sending.
                                        var retorno = LMPApiCall.ExecutaApiInformaIotData(dataLMP.DeviceId, dataLMP.SharedKey, dataLMP.MensagemJson.Replace('\0', ' ').TrimEnd(), proxy);
                                        executouComExito = false;
                                        if (retorno.IsSuccessStatusCode)
                                        {
                                            executouComExito = true;
                                            _indexQueTenta = 1;
                                        }
                                        else
                                        {
                                            ex = retorno.Erro;
                                            _indexQueTenta = 5;
                                        }

                                        AtualizaRetornoDoEnvioMsgIoT(executouComExito, dadosParaEnviaLMP[0], ex, licenca.StringConexao);
                                    }
                                    else
                                    {
                                        IoTEnviaMsgIoTLote(dadosParaEnviaLMP, licenca.StringConexao);
                                    }
                                }

                                // Between licences the thread sleeps 1 ms while messages remain in
                                // memory and 10 ms otherwise.
                                if (_filaMsgParaEnvioIoT != null && _filaMsgParaEnvioIoT.Count > 0)
                                {
                                    tempoEspera = 1;
                                }
                                else
                                {
                                    tempoEspera = 10;
                                }
                            }
                        }

                        //a thread fica enviando mensagem com o mínimo de delay para não engasgar servidor
                        Thread.Sleep(tempoEspera);
                    }
                }
                catch (Exception exi)
                {
                    // An exception in a pass is logged and the loop resumes after 10 ms, starting
                    // again from the first licence returned by GetLicences.
                    var msgErro = exi.ToString();

                    talnevan.lmp.comuns.Log.LoggerLMP.GeraLog("Erro na Thread Devices IoT " + msgErro + Environment.NewLine, CategoriaLogAplicacao.Erro);
                    Thread.Sleep(10);
                }
            }


            // Reached only after _executando has become false.
            _threadAtualizaMsgIoT = null;
        }
        catch (Exception ex)
        {
            var msgErro = ex.ToString();

            talnevan.lmp.comuns.Log.LoggerLMP.GeraLog("Erro na Thread Devices IoT " + msgErro + Environment.NewLine, CategoriaLogAplicacao.Erro);
        }
        finally
        {
            _executando = false;
        }
    }




    #region Comuns IoT
    /// <summary>
    /// IoT counts as on only when both OperacoesOnLine and Manutencao are true in the options JSON
    /// nested inside the integration configuration.
    /// </summary>
    private bool IotLigada(ConfiguracaoIntegracaoTO confTO)
    {
        //se o ambiente não usa o iot não faz nada aqui
        var OpcoesIntegracaoTO = JsonConvert.DeserializeObject<OpcoesIntegracaoTO>(confTO.OpcoesIntegracao);
        var usaIoT = OpcoesIntegracaoTO.OperacoesOnLine && OpcoesIntegracaoTO.Manutencao;

        return usaIoT;
    }

    /// <summary>
    /// Sends all messages in one call under the first message's DeviceId and matches the results to
    /// messages by position. Returns the response's Erro on success, the caught exception on
    /// failure, and null on a non-success status; ProcessLoop ignores the return.
    /// </summary>
    private Exception IoTEnviaMsgIoTLote(List<FilaMsgIoT> dadosParaEnvia, String stringConexao)
    {
        Exception exRetorno = null;
        try
        {
            if (dadosParaEnvia.Count > 0)
            {
                List<MensagemIoTTO> listaTo = new List<MensagemIoTTO>();
                //coloca os objetos no formato do json da API IoT
                foreach (var dado in dadosParaEnvia)
                {
                    MensagemIoTTO obj = new MensagemIoTTO();
                    obj.deviceId = dado.Msg.DeviceId;
                    obj.chave = dado.Msg.SharedKey;
                    obj.mensagem = dado.Msg.MensagemJson;

                    listaTo.Add(obj);
                }


                var proxy = HelperLMP.MontaProxySettingsLMP();
                var retorno = LMPApiCall.ExecutaApiInformaPackIotData(dadosParaEnvia[0].Msg.DeviceId, listaTo, true, proxy);
                if (retorno.IsSuccessStatusCode)
                {
                    var msg = $"Enviando ThreadId{Thread.CurrentThread.ManagedThreadId} DeviceId {dadosParaEnvia[0].Msg.DeviceId} qtd {dadosParaEnvia.Count} {DateTime.Now.ToLongTimeString()}";
                    LoggerLMP.GeraLog(msg, CategoriaLogAplicacao.InformacoesDesenvolvimento);



                    // The response body is read as a JSON list of DadosRetornoAPI, one per message
                    // in the order sent.
                    var retornoTO = JsonConvert.DeserializeObject<List<DadosRetornoAPI>>(retorno.Retorno);

                    // Each result is paired with the current head of dadosParaEnvia, which is then
                    // removed, so the caller's list shrinks. Example: 3 messages and 3 results
                    // pair 0 with 0, 1 with 1, 2 with 2. With fewer results, the leftover messages
                    // get no handling; extra results are skipped by the Count check.
                    foreach (var obj in retornoTO)
                    {
                        //itens tem o mesmo index da dadosParaEnvia
                        if (dadosParaEnvia.Count > 0)
                        {
                            AtualizaRetornoDoEnvioMsgIoT(obj.Sucesso, dadosParaEnvia[0], retorno.Erro, stringConexao);
                            dadosParaEnvia.RemoveAt(0);
                        }
                    }

                    exRetorno = retorno.Erro;
                }
                else
                {
                    // On a non-success status only a log entry is written; the table rows are left
                    // untouched and the messages are not put back in the in-memory queue.
                    var msgErro = $"ThreadId{Thread.CurrentThread.ManagedThreadId}";

                    msgErro += $"Erro em Envio Iot => ExecutaApiInformaPackIotData: HttpCode {retorno.StatusCode} {retorno.Erro} {retorno.MsgErro}";
                    LoggerLMP.GeraLog(msgErro, CategoriaLogAplicacao.InformacoesDesenvolvimento);

                }
            }
        }
        catch (Exception ex)
        {
            LoggerLMP.GeraLog(CategoriaLogAplicacao.Erro, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
            exRetorno = ex;
        }

        return exRetorno;
    }

    /// <summary>
    /// For each device returned by SelecionaDispositivosACriar, reloads it by Sequencial and, when
    /// found, registers it through the IoT API, then saves the returned DeviceId and PrimaryKey
    /// with the Cadastrado status. An exception ends the pass for the remaining devices; the method
    /// runs again on the next reload interval.
    /// </summary>
    private void CriaDevicesIoTNaoExistente(DadoLicencaLMP data, ConfiguracaoIntegracaoTO confTO)
    {
        try
        {
            if (!String.IsNullOrEmpty(data.StringConexao))
            {
                List<DispositivoIoT> dispositivoIoTs = new List<DispositivoIoT>();
                using (DispositivoIoTNegocio dispositivoIoTNegocio = new DispositivoIoTNegocio())
                {
                    dispositivoIoTNegocio.StringConexao = data.StringConexao;
                    var existeTabela = dispositivoIoTNegocio.TabelaExiste();

                    //existe que verifica se existe a tabela primeiro
                    if (existeTabela)
                    {
                        dispositivoIoTs.AddRange(dispositivoIoTNegocio.SelecionaDispositivosACriar());

                        foreach (var item in dispositivoIoTs)
                        {
                            var jaExiste = dispositivoIoTNegocio.Localiza(DispositivoIoTNegocio.CAMPO_SEQUENCIAL, item.Sequencial.ToString(), false);
                            if (jaExiste)
                            {

                                //utilizando a API com o Token JWT da licença em execução, cria um dispositivo
                                DeviceRegistryData device = CriaDeviceIot(dispositivoIoTNegocio.Entidade, data.Id, confTO);
                                // A null registration leaves the entity unsaved.
                                if (device != null)
                                {
                                    dispositivoIoTNegocio.Entidade.DeviceId = device.DeviceId;
                                    dispositivoIoTNegocio.Entidade.Chave = device.PrimaryKey;
                                    dispositivoIoTNegocio.Entidade.SituacaoCadastro = EnumSituacaoCadastroDispositivo.Cadastrado;

                                    dispositivoIoTNegocio.Salva();
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LoggerLMP.GeraLog(CategoriaLogAplicacao.Erro, ex, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
    }

    /// <summary>
    /// Turns a send result into a table action. Success removes the row. A failure whose inner
    /// exception type name contains WebException records the device in the settings cache and
    /// removes the row. Any other failure removes the row once the message spans a day from DataAdd
    /// to DataUltimaTentativa; otherwise the row is rewritten with a fresh attempt time.
    /// </summary>
    private void AtualizaRetornoDoEnvioMsgIoT(bool ret, FilaMsgIoT data, Exception ex, String stringConexao)
    {
        if (!ret)
        {
            if (ex != null && ex.InnerException != null && ex.InnerException.GetType().FullName.Contains("WebException"))
            {
                // A device already in the cache keeps its first timestamp; a new one is stored
                // with the current time as a string.
                if (!GetSettingsCache().ContainsKey(data.Msg.DeviceId))
                {
                    GetSettingsCache().Add(data.Msg.DeviceId, DateTime.Now.ToString());
                }

                var msgTimeout = $"Erro timeout em sicronia de {data.Msg.DeviceId}, aguarde mais tentativas de envio!";
                LogIoT(msgTimeout, System.Reflection.MethodBase.GetCurrentMethod().Name, GetType().Name);

                gravaLoopFilaMsgIoT(data, stringConexao);
            }
            else
            {


                // Example: added at 10:00 and last tried at 10:30 the next day gives 1.02 days, so
                // the row is removed; last tried at 18:00 the same day gives 0.33 days, so it is
                // rewritten. DataUltimaTentativa here is the time stored by the previous rewrite,
                // not this attempt's time.
                if (data.DataUltimaTentativa.Subtract(data.DataAdd).TotalDays >= 1)
                {

                    var msgFalha = String.Format("Visto primeira falha de sicronia de {0}!, lanço na fila para {1} dias!", data.Msg.DeviceId, 1);
                    LogIoT(msgFalha, System.Reflection.MethodBase.GetCurrentMethod().Name, GetType().Name);

                    gravaLoopFilaMsgIoT(data, stringConexao);
                }
                else
                {
                    RegravaNaFilaMsgIoT(data, stringConexao);

                    var txtMsg = String.Format("Erro Devices IoT Falha em sicronia de {0} dados enviados {1}", data.Msg.DeviceId, data.QtdeTentativasEnvio);
                    LogIoT(txtMsg, System.Reflection.MethodBase.GetCurrentMethod().Name, GetType().Name);
                }

            }
        }
        else
        {
            gravaLoopFilaMsgIoT(data, stringConexao);

            String msg = String.Format("Sucesso em sicronia de {0} dados {1}", data.Msg.DeviceId, ret);
            LogIoT(msg, System.Reflection.MethodBase.GetCurrentMethod().Name, GetType().Name);
        }


        // Logs the in-memory queue size at most once a minute.
        if (_timerUltimaMensagemVelha.Elapsed.TotalMinutes > 1)
        {
            _timerUltimaMensagemVelha.Restart();

            String msg = String.Format("Fila para IoT Msg na thread {0}", _filaMsgParaEnvioIoT.Count);
            LogIoT(msg, System.Reflection.MethodBase.GetCurrentMethod().Name, GetType().Name);
        }
    }

    /// <summary>
    /// Converts codigo to Int64 for ExcluiRegistro; a non-numeric codigo makes Convert.ToInt64
    /// throw, and with no catch here the exception reaches the caller.
    /// </summary>
    private void gravaLoopFilaMsgIoT(string codigo, String stringConexao)
    {
        if (!string.IsNullOrEmpty(stringConexao))
        {
            using (FilaMsgIoTNegocio fila = new FilaMsgIoTNegocio())
            {
                fila.StringConexao = stringConexao;
                fila.ExcluiRegistro(Convert.ToInt64(codigo));
            }
        }
    }

    /// <summary>
    /// Rewrites a failed message by passing its Codigo to ExcluiRegistro and saving data again as a
    /// new record stamped with the current time. After the next reload, PegaProximasMsgsParaEnvio
    /// waits _indexQueTenta minutes from that stamp before retrying it.
    /// </summary>
    private void RegravaNaFilaMsgIoT(FilaMsgIoT data, String stringConexao)
    {
        try
        {
            if (!string.IsNullOrEmpty(stringConexao))
            {
                using (FilaMsgIoTNegocio fila = new FilaMsgIoTNegocio())
                {
                    fila.StringConexao = stringConexao;
                    fila.ExcluiRegistro(Convert.ToInt64(data.Codigo));

                    fila.Entidade = data;
                    // The time is set on the same object already assigned to Entidade, so Salva
                    // sees the new value.
                    data.DataUltimaTentativa = DateTime.Now;
                    fila.NovoRegistro = true;

                    bool gravou = fila.Salva();
                    if (!gravou)
                    {
                        // A failed save is only logged with MensagemErroCadastro; the exception is
                        // not thrown to the caller.
                        var msgEx = "Erro cadastro:" + fila.MensagemErroCadastro;
                        var ex = new Exception(msgEx);

                        LoggerLMP.GeraLog(CategoriaLogAplicacao.Erro, ex, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                    }


                }
            }
        }
        catch (Exception ex)
        {
            LoggerLMP.GeraLog(CategoriaLogAplicacao.Erro, ex, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

    }


    /// <summary>
    /// Passes the message's Codigo to ExcluiRegistro on success and on final failures; exceptions
    /// are logged and swallowed so the caller carries on.
    /// </summary>
    private void gravaLoopFilaMsgIoT(FilaMsgIoT data, String stringConexao)
    {
        //sempre limpa a fila recebida da filaMsgIoTNegocio
        try
        {
            if (!string.IsNullOrEmpty(stringConexao))
            {
                using (FilaMsgIoTNegocio fila = new FilaMsgIoTNegocio())
                {
                    fila.StringConexao = stringConexao;
                    fila.ExcluiRegistro(Convert.ToInt64(data.Codigo));
                }
            }


        }
        catch (Exception ex)
        {
            LoggerLMP.GeraLog(CategoriaLogAplicacao.Erro, ex, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

    }

    /// <summary>
    /// Builds registration parameters from the device, the licence id, the subscription id in
    /// confTO and the environment loaded by ConfiguracaoLMP, then returns what
    /// ObtemNovoDeviceViaAPI gives; the caller treats null as no device.
    /// </summary>
    private DeviceRegistryData CriaDeviceIot(DispositivoIoT dispositivo, String idLicencaLMP, ConfiguracaoIntegracaoTO confTO)
    {
        ConfigureIoTApi();

        //cria o device id na IoT
        ConfiguracaoLMP configLMP = new ConfiguracaoLMP();
        configLMP.CarregaDoRegistro();

        GeracaoDispositivoParams oDeviceParamsTO = new GeracaoDispositivoParams();
        oDeviceParamsTO.Ambiente = configLMP.AmbienteIoT;
        oDeviceParamsTO.Descricao = dispositivo.Codigo;
        oDeviceParamsTO.Monitorado = false;
        oDeviceParamsTO.NumeroSerie = "";
        oDeviceParamsTO.DeviceIdAssinatura = idLicencaLMP;
        oDeviceParamsTO.TipoDispositivo = MapDeviceType(dispositivo.TipoDispositivo);
        oDeviceParamsTO.IdAssinatura = confTO.AssinaturaId;
        // The raw enum value of TipoDispositivo goes into ProdutoTALNEVAN, while the
        // TipoDispositivo parameter gets the mapped value.
        oDeviceParamsTO.ProdutoTALNEVAN = (Int32)dispositivo.TipoDispositivo;

        var response = IoTDevicesController.Objeto.ObtemNovoDeviceViaAPI(oDeviceParamsTO);
        return response;
    }

    /// <summary>
    /// Collects up to 100 messages whose last attempt is older than _indexQueTenta minutes and
    /// counts an attempt on each; messages that are not yet due go back to the tail of the queue.
    /// </summary>
    private List<FilaMsgIoT> PegaProximasMsgsParaEnvio()
    {
        List<FilaMsgIoT> retorno = new List<FilaMsgIoT>();
        try
        {
            // The count is taken once, so each item present at the start is examined at most once
            // per call, and items put back at the tail are not revisited in the same call.
            Int32 qtdeQueue = _filaMsgParaEnvioIoT.Count;
            Int32 qtdeProcessada = 0;

            //faz um ciclo por todos os itens da fila para depois sair do while
            while(_filaMsgParaEnvioIoT != null && _filaMsgParaEnvioIoT.Count > 0 && retorno.Count < 100 && qtdeProcessada < qtdeQueue)
            {
                FilaMsgIoT data;
                if (_filaMsgParaEnvioIoT.TryDequeue(out data))
                {
                    //pega a data e confere se é maior que XX minutos de tentativa
                    if (DateTime.Now.Subtract(data.DataUltimaTentativa).TotalMinutes > _indexQueTenta)
                    {
                        data.QtdeTentativasEnvio++;
                        retorno.Add(data);

                    }
                    else
                    {
                        //volta item pra fila de processamento da thread
                        _filaMsgParaEnvioIoT.Enqueue(data);
                    }
                }

                // Counted even when TryDequeue fails, so a queue emptied by another reader still
                // ends the loop.
                qtdeProcessada++;

            }
        }
        catch (Exception ex)
        {
            LoggerLMP.GeraLog(CategoriaLogAplicacao.Erro, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        return retorno;
    }

    /// <summary>
    /// Runs on every reload interval, not only once. It calls LimpaMensagensVelhas and replaces the
    /// in-memory queue with one built from SelecionaMsgsNaoEnviadas, discarding the previous
    /// queue's contents. Returns true also for an empty connection string or a missing table, and
    /// false only after a logged exception; ProcessLoop ignores the result.
    /// </summary>
    private Boolean CarregaPrimeiraVezFilaMsgIoT(String stringConexao)
    {
        //sempre limpa a fila recebida da filaMsgIoTNegocio

        try
        {
            if (!string.IsNullOrEmpty(stringConexao))
            {
                using (FilaMsgIoTNegocio fila = new FilaMsgIoTNegocio())
                {
                    fila.StringConexao = stringConexao;

                    var existeTabela = fila.TabelaExiste();
                    if (existeTabela)
                    {
                        fila.LimpaMensagensVelhas();

                        _filaMsgParaEnvioIoT = new ConcurrentQueue<FilaMsgIoT>(fila.SelecionaMsgsNaoEnviadas());
                    }
                }
            }

            return true;
        }
        catch (Exception ex)
        {
            LoggerLMP.GeraLog(CategoriaLogAplicacao.Erro, ex, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
            return false;
        }
    }

    /// <summary>
    /// Runs ExecutaUpdateTabela at most once per connection string for the life of this object.
    /// </summary>
    private void AtualizaExecutaUpdateTabelaIoTFila(string stringConexao)
    {
        try
        {
            if (!_atualizouDBFilaMsg.ContainsKey(stringConexao))
            {
                _atualizouDBFilaMsg.TryAdd(stringConexao, false);
            }

            if (!_atualizouDBFilaMsg[stringConexao])
            {
                if (!string.IsNullOrEmpty(stringConexao))
                {
                    using (FilaMsgIoTNegocio fila = new FilaMsgIoTNegocio())
                    {
                        fila.StringConexao = stringConexao;

                        var existeTabela = fila.TabelaExiste();
                        if (existeTabela)
                        {
                            fila.ExecutaUpdateTabela();
                        }

                        // Set even when the table does not exist, so a table created later is not
                        // upgraded by this object; if anything above throws, the flag stays false
                        // and the step is retried on the next reload.
                        _atualizouDBFilaMsg[stringConexao] = true;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LoggerLMP.GeraLog(CategoriaLogAplicacao.Erro, ex, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
    }
    #endregion Comuns IoT

    #endregion Thread Atualiza fila Msg IoT

}
