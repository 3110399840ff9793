/*
 * Runs two polling threads that find monitored devices needing a firmware update, ask a cloud API
 * about them, and download and store any new version. The request-queue thread takes one pending
 * check request per licensed database. It gathers that store's monitoring rows in Solicitado
 * status, sends them as one compressed batch, and writes each row's outcome as VersaoVerificada,
 * Atualizado, SemAtualizacao or Erro. The version-check thread then reads rows in
 * VersaoVerificada, compares the cloud CRC with the stored software version, and downloads and
 * saves the file when they differ. Both threads share the running flag, which StartWorkers sets
 * under syncLock.
 */
using cloud.zalvivik.comuns.portable.Implementation;
using cloud.zalvivik.comuns.TO;
using cloud.zalvivik.LMP.Shared.API;
using cloud.zalvivik.MGV.Shared.API;
using cloud.zalvivik.MGV.Shared.TO;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using cloud.zalvivik.comuns.portable.Static;
using priralix.iot.cloud.prix.core.API;
using priralix.iot.cloud.prix.core.Enums;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.Enums;

using priralix.iot.cloud.prix.core.TOs;
using talnevan.lmp.comuns.Log;
using talnevan.lmp.comuns.Negocio;
using talnevan.lmp.comuns.TOs;

/// <summary>
/// Relies on the inherited GetLicences and IsCloudLicensed to choose which databases both loops
/// visit and whether a timed pass may run.
/// </summary>
internal sealed class FirmwareUpdateMonitor : LicenseBase
{
    private Thread requestThread;
    private Thread versionCheckThread;
    /// <summary>
    /// Read by both loops at the top of every pass and between licences, so clearing it makes each
    /// thread leave at its next check rather than at once.
    /// </summary>
    private bool running;
    /// <summary>
    /// Guards only StartWorkers, so two concurrent calls cannot both see running as false and start
    /// two pairs of threads.
    /// </summary>
    private object syncLock = new Object();
    /// <summary>
    /// Connection strings on which CreateStoredProcedures has already run, so that setup happens
    /// once per connection for the life of this instance; it is only touched from the request-queue
    /// thread.
    /// </summary>
    private HashSet<string> conexoesComStoredProcedures = new HashSet<string>();
    /// <summary>
    /// Connection strings on which ExecuteRequisicaoCommand has already run, kept for the same
    /// once-per-connection reason as the set above.
    /// </summary>
    private HashSet<string> conexoesComRequisicaoCommand = new HashSet<string>();

    public FirmwareUpdateMonitor()
    {

    }
    /// <summary>
    /// Starts the request-queue thread and the version-check thread together, and only when running
    /// is false. A call made while they are running does nothing. isBackground decides whether the
    /// threads keep the process alive.
    /// </summary>
    public void StartWorkers(bool isBackground)
    {
        lock (syncLock)
        {
            if (!running)
            {
                try
                {
                    requestThread = new Thread(ProcessRequestQueue);
                    requestThread.Name = StringDecoder.dw(265682793);
                    requestThread.IsBackground = isBackground;
                    // Must be true before Start, otherwise the new thread could test its while
                    // condition, see false and exit immediately.
                    running = true;
                    requestThread.Start();

                    versionCheckThread = new Thread(RunVersionCheckLoop);
                    versionCheckThread.Name = StringDecoder.dw(265682750);
                    versionCheckThread.IsBackground = isBackground;
                    running = true;
                    versionCheckThread.Start();
                }
                catch (Exception ex)
                {
                    // Clearing the flag also makes a thread that did start before the failure
                    // leave its loop on its next check. A later StartWorkers call can then try
                    // again.
                    running = false;
                    string strMonitoramentoDownload = DescribeProcess(Process.GetCurrentProcess());

                    LoggerLMP.GeraMonitoramentoDownload(StringDecoder.dw(265680688) + strMonitoramentoDownload + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace, Alnolor.Componentes.Logger.CategoriaLogAplicacao.EXCECAO);
                }
            }
        }
    }


    /// <summary>
    /// Sends the batch and unwraps the reply. Proxy and portal are set as static state on
    /// ApiMGVCall before every call. The dictionary is compressed to base64 as the request body. An
    /// empty reply body copies the transport result as a failure. Otherwise the body is itself a
    /// serialized ResultCallApi whose fields are copied out; its RetornoObj is what
    /// ProcessApiResults later unzips. A non-empty body that is not valid JSON for that type
    /// throws, and the exception reaches the loop's catch.
    /// </summary>
    private ResultCallApi CallCheckUpdateApi(Dictionary<string, RequisicaoAttAutomaticaFirmwareTO> requisicoes)
    {

        ResultCallApi rcaRetorno = new ResultCallApi();

        ApiMGVCall.ProxySettings = HelperLMP.MontaProxySettingsLMP();

        ResultCallApi rAPI;
        ResultCallApi rea;

        // Configuration is reloaded from the registry on each call, so a change of IoT environment
        // reaches the portal without restarting the threads.
        talnevan.lmp.comuns.ConfiguracaoLMP cLMP = new talnevan.lmp.comuns.ConfiguracaoLMP();
        cLMP.CarregaDoRegistro();
        ApiMGVCall.Portal = priralix.iot.cloud.prix.core.Constantes.Canais.CanalMGV(cLMP.AmbienteIoT);

        if (talnevan.lmp.comuns.LMPIni.DebugAttFirmware)
        {
            LoggerLMP.GeraLog(StringDecoder.dw(265682932) + ApiMGVCall.Portal, Alnolor.Componentes.Logger.CategoriaLogAplicacao.DIAGNOSTICO);
        }

        string strBody = MetodosShared.ZipObjToBase64(requisicoes);

        rAPI = ApiMGVCall.ExecutaApiVerificarAtualizacaoAutomatica(strBody);

        // An empty body means the API returned nothing usable; the error details then come from
        // the transport-level result, and Sucesso is forced false.
        if (String.IsNullOrEmpty(rAPI.Retorno))
        {
            rcaRetorno.Sucesso = false;
            rcaRetorno.Erro = rAPI.Erro;
            rcaRetorno.StatusCode = rAPI.StatusCode;
            rcaRetorno.RetornoObj = rAPI.Retorno;
            rcaRetorno.IsSuccessStatusCode = rAPI.IsSuccessStatusCode;
            rcaRetorno.MsgErro = rAPI.MsgErro;
            rcaRetorno.Retorno = rAPI.Retorno;
        }
        else
        {
            rea = new ResultCallApi();
            // The inner envelope carries its own success flags, so a 200 response can still report
            // Sucesso false, and SendRequests checks both.
            rea = Newtonsoft.Json.JsonConvert.DeserializeObject<ResultCallApi>(rAPI.Retorno);

            rcaRetorno.Retorno = rea.Retorno;
            rcaRetorno.RetornoObj = rea.RetornoObj;
            rcaRetorno.StatusCode = rea.StatusCode;
            rcaRetorno.IsSuccessStatusCode = rea.IsSuccessStatusCode;
            rcaRetorno.Erro = rea.Erro;
            rcaRetorno.Sucesso = rea.Sucesso;
            rcaRetorno.MsgErro = rea.MsgErro;
            rcaRetorno.Sucesso = rea.Sucesso;
        }

        return rcaRetorno;
    }

    /// <summary>
    /// Returns true when no stored version has this VersaoSoftwareId, or when its CRC differs from
    /// the cloud CRC after both are trimmed. Example: stored "9F3A " and cloud "9F3A" trim to equal
    /// values, so the result is false. When they match, the stored version's last-check date is
    /// refreshed as a side effect, so even a plain check writes to the database.
    /// </summary>
    private bool NeedsUpdate(InfoVersaoSoftwareTO info, string stringConexao)
    {
        bool bRetorno = false;
        using (VersaoSoftwareNegocio vsn = new VersaoSoftwareNegocio())
        {
            vsn.StringConexao = stringConexao;

            if (vsn.Localiza(StringDecoder.dw(265681145), info.VersaoSoftwareId.ToString(), true))
            {
                if (vsn.Entidade.CRC.Trim() != info.CRC_Software.Trim())
                {
                    bRetorno = true;
                }
                else
                {
                    vsn.AtualizaDataUltimaVerificacao();
                    bRetorno = false;
                }
            }
            else
            {
                bRetorno = true;
            }

        }
        return bRetorno;
    }

    /// <summary>
    /// Runs only when the cloud reports success, says the device should update, and supplies
    /// RetornoObj. The reply is parsed as version info, and the row becomes VersaoVerificada if the
    /// local copy is missing or stale, or Atualizado if it already matches. Nothing is saved when
    /// the monitoring row with this Codigo cannot be found.
    /// </summary>
    private void ProcessUpdateAvailable(RequisicaoAttAutomaticaFirmwareTO requisicao, ResultAttFirmwareTO resultado, string stringConexao, MonitoramentoVersaoSoftwareNegocio mvsNegocio, MonitoramentoDownloadTO monitoramento, InfoVersaoSoftwareTO info)
    {
        bool bDebemosAtualizar = false;

        if (talnevan.lmp.comuns.LMPIni.DebugAttFirmware)
        {
            LoggerLMP.GeraLog(StringDecoder.dw(265682870) + Newtonsoft.Json.JsonConvert.SerializeObject(requisicao), Alnolor.Componentes.Logger.CategoriaLogAplicacao.DIAGNOSTICO);
        }

        // RetornoObj holds the version info as JSON text; a value that does not parse throws out
        // through the loop's catch.
        info = Newtonsoft.Json.JsonConvert.DeserializeObject<InfoVersaoSoftwareTO>(resultado.RetornoObj.ToString());

        bDebemosAtualizar = NeedsUpdate(info, stringConexao);

        if (mvsNegocio.Localiza(StringDecoder.dw(265676656), monitoramento.Codigo.ToString(), true))
        {
            mvsNegocio.Entidade.DataUltimaVefificacao = DateTime.UtcNow;
            if (!bDebemosAtualizar)
            {
                // The matching version is already stored locally, so no download is queued and the
                // version-check thread will ignore this row.
                mvsNegocio.Entidade.StatusMonitoramento = (int)EnumStatusMonitoramentoDonwloadSoftware.Atualizado;

            }
            else
            {
                // This status is what CheckVerifiedVersions selects, so setting it queues the row
                // for a download on that thread's next pass.
                mvsNegocio.Entidade.StatusMonitoramento = (int)EnumStatusMonitoramentoDonwloadSoftware.VersaoVerificada;
            }
            LoggerLMP.GeraLog(string.Format(StringDecoder.dw(265682034), requisicao.EnderecoBalanca, requisicao.NumeroLoja) +
           string.Format(StringDecoder.dw(265682120), requisicao.Assinatura, requisicao.DMP_Atual) + StringDecoder.dw(265682089) + resultado.DadosRelevantesDMP + StringDecoder.dw(265682108) + resultado.RetornoObj.ToString(), Alnolor.Componentes.Logger.CategoriaLogAplicacao.FUNCIONAMENTONORMAL);


            mvsNegocio.Entidade.DMPrelevante = resultado.DadosRelevantesDMP;
            mvsNegocio.Entidade.StatusCloud = (int)resultado.Status;
            mvsNegocio.Entidade.RequisicaoMsg = resultado.Exception == null ? string.Empty : resultado.Exception;
            // CheckVerifiedVersions deserializes this text back into InfoVersaoSoftwareTO, so it
            // must stay that type's JSON for rows left in VersaoVerificada.
            mvsNegocio.Entidade.VersaoVerificadaPelaCloud = resultado.RetornoObj.ToString();

            if (!mvsNegocio.Salva())
            {
                LoggerLMP.GeraLog(string.Format(StringDecoder.dw(265682266), requisicao.EnderecoBalanca, requisicao.NumeroLoja) +
                string.Format(StringDecoder.dw(265682236), requisicao.Assinatura, mvsNegocio.UltimaExcecao.ToString(), mvsNegocio.UltimoErroOcorrido)
                , Alnolor.Componentes.Logger.CategoriaLogAplicacao.ERRO);
            }
        }
    }
    /// <summary>
    /// Handles every result that ProcessUpdateAvailable does not. A successful reply without the
    /// update flag gives SemAtualizacao. Anything else gives Erro: a failed reply, or an update
    /// flagged with no RetornoObj. Neither status is picked up by the version-check thread.
    /// </summary>
    private void ProcessNoUpdate(RequisicaoAttAutomaticaFirmwareTO requisicao, ResultAttFirmwareTO resultado, string stringConexao, MonitoramentoVersaoSoftwareNegocio mvsNegocio, MonitoramentoDownloadTO monitoramento)
    {
        if (talnevan.lmp.comuns.LMPIni.DebugAttFirmware)
        {
            LoggerLMP.GeraLog(StringDecoder.dw(265682423) + Newtonsoft.Json.JsonConvert.SerializeObject(requisicao), Alnolor.Componentes.Logger.CategoriaLogAplicacao.DIAGNOSTICO);
        }

        if (mvsNegocio.Localiza(StringDecoder.dw(265676656), monitoramento.Codigo.ToString(), true))
        {
            if (talnevan.lmp.comuns.LMPIni.DebugAttFirmware)
            {
                LoggerLMP.GeraLog(StringDecoder.dw(265682365) + monitoramento.Codigo, Alnolor.Componentes.Logger.CategoriaLogAplicacao.DIAGNOSTICO);
            }
            if (resultado.Sucesso && !resultado.DeveAtualizarSoftware)
            {
                // Both branches assign RequisicaoMsg, but the later assignment below replaces a
                // null Exception with an empty string, so this column never receives null from
                // this method.
                mvsNegocio.Entidade.RequisicaoMsg = resultado.Exception;
                mvsNegocio.Entidade.StatusMonitoramento = (int)EnumStatusMonitoramentoDonwloadSoftware.SemAtualizacao;
            }
            else
            {
                mvsNegocio.Entidade.RequisicaoMsg = resultado.Exception;
                mvsNegocio.Entidade.StatusMonitoramento = (int)EnumStatusMonitoramentoDonwloadSoftware.Erro;
            }

            mvsNegocio.Entidade.DMPrelevante = resultado.DadosRelevantesDMP;
            mvsNegocio.Entidade.DataUltimaVefificacao = DateTime.UtcNow;
            mvsNegocio.Entidade.StatusCloud = (int)resultado.Status;
            mvsNegocio.Entidade.RequisicaoMsg = resultado.Exception == null ? string.Empty : resultado.Exception;

            if (resultado.RetornoObj != null)
            {
                mvsNegocio.Entidade.VersaoVerificadaPelaCloud = resultado.RetornoObj.ToString();
            }
            else
            {
                // With no RetornoObj, the whole result is stored as JSON so the row keeps the
                // cloud's answer. The status here is never VersaoVerificada, so
                // CheckVerifiedVersions never tries to parse this text as version info.
                mvsNegocio.Entidade.VersaoVerificadaPelaCloud = Newtonsoft.Json.JsonConvert.SerializeObject(resultado);
            }

            if (resultado.RetornoObj != null)
            {
                mvsNegocio.Entidade.VersaoVerificadaPelaCloud = resultado.RetornoObj.ToString();
            }

            if (!mvsNegocio.Salva())
            {
                LoggerLMP.GeraLog(string.Format(StringDecoder.dw(265667193), requisicao.EnderecoBalanca, requisicao.NumeroLoja) +
                    string.Format(StringDecoder.dw(265682236), requisicao.Assinatura, mvsNegocio.UltimaExcecao.ToString(), mvsNegocio.UltimoErroOcorrido)
                    , Alnolor.Componentes.Logger.CategoriaLogAplicacao.ERRO);
            }
        }
    }
    /// <summary>
    /// Routes one cloud result. Example: Sucesso true and DeveAtualizarSoftware true but RetornoObj
    /// null goes to ProcessNoUpdate and ends as Erro; all three satisfied goes to
    /// ProcessUpdateAvailable.
    /// </summary>
    private void ProcessResult(RequisicaoAttAutomaticaFirmwareTO requisicao, ResultAttFirmwareTO resultado, string stringConexao, MonitoramentoVersaoSoftwareNegocio mvsNegocio, MonitoramentoDownloadTO monitoramento)
    {
        InfoVersaoSoftwareTO info = null;

        if (talnevan.lmp.comuns.LMPIni.DebugAttFirmware)
        {
            LoggerLMP.GeraLog(string.Format(StringDecoder.dw(265667318), Newtonsoft.Json.JsonConvert.SerializeObject(requisicao), resultado), Alnolor.Componentes.Logger.CategoriaLogAplicacao.DIAGNOSTICO);
        }

        if (resultado.Sucesso && resultado.DeveAtualizarSoftware && resultado.RetornoObj != null)
        {
            ProcessUpdateAvailable(requisicao, resultado, stringConexao, mvsNegocio, monitoramento, info);
        }
        else
        {
            ProcessNoUpdate(requisicao, resultado, stringConexao, mvsNegocio, monitoramento);
        }
    }

    /// <summary>
    /// Copies only the Requisicao part of each entry under the same key. The cloud's per-item
    /// results come back under these keys, and ProcessApiResults matches them to monitoring rows by
    /// key.
    /// </summary>
    private Dictionary<string, RequisicaoAttAutomaticaFirmwareTO> BuildRequests(Dictionary<string, SolicitacaoAttFirmwareTO> solicitacoes)
    {
        Dictionary<string, RequisicaoAttAutomaticaFirmwareTO> dt = new Dictionary<string, RequisicaoAttAutomaticaFirmwareTO>();
        foreach (KeyValuePair<string, SolicitacaoAttFirmwareTO> kvp in solicitacoes)
        {
            dt.Add(kvp.Key, kvp.Value.Requisicao);
        }

        if (talnevan.lmp.comuns.LMPIni.DebugAttFirmware)
        {
            LoggerLMP.GeraLog(StringDecoder.dw(265667395) + Newtonsoft.Json.JsonConvert.SerializeObject(dt), Alnolor.Componentes.Logger.CategoriaLogAplicacao.DIAGNOSTICO);
        }

        return dt;
    }

    /// <summary>
    /// Unzips RetornoObj into results keyed as sent and processes each request that has a result.
    /// Keys the reply omits are skipped, so those rows keep their Solicitado status. They are sent
    /// again the next time a pending request for that store is handled.
    /// </summary>
    private void ProcessApiResults(Dictionary<string, SolicitacaoAttFirmwareTO> solicitacoes, string stringConexao, MonitoramentoVersaoSoftwareNegocio mvsNegocio, ResultCallApi resultadoApi)
    {
        Dictionary<string, ResultAttFirmwareTO> vResultados = MetodosShared.UnzipObjFromBase64<Dictionary<string, ResultAttFirmwareTO>>(resultadoApi.RetornoObj.ToString());


        if (talnevan.lmp.comuns.LMPIni.DebugAttFirmware)
        {
            LoggerLMP.GeraLog(StringDecoder.dw(265667344) + Newtonsoft.Json.JsonConvert.SerializeObject(vResultados), Alnolor.Componentes.Logger.CategoriaLogAplicacao.DIAGNOSTICO);
        }

        foreach (KeyValuePair<string, SolicitacaoAttFirmwareTO> kvp in solicitacoes)
        {
            if (vResultados.ContainsKey(kvp.Key))
            {
                ProcessResult(kvp.Value.Requisicao, vResultados[kvp.Key], stringConexao, mvsNegocio, kvp.Value.PedidoMonitoramento);
            }
        }
    }

    /// <summary>
    /// Used when the whole batch call failed. Every row in the batch that can still be found is
    /// stamped with the current UTC time and set to Erro. The API reply is only written to the log
    /// when firmware debugging is on.
    /// </summary>
    private void MarkRequestsAsFailed(Dictionary<string, SolicitacaoAttFirmwareTO> solicitacoes, MonitoramentoVersaoSoftwareNegocio mvsNegocio, ResultCallApi resultadoApi)
    {
        if (talnevan.lmp.comuns.LMPIni.DebugAttFirmware)
        {
            LoggerLMP.GeraLog(StringDecoder.dw(265667583) + Newtonsoft.Json.JsonConvert.SerializeObject(resultadoApi), Alnolor.Componentes.Logger.CategoriaLogAplicacao.DIAGNOSTICO);
        }

        foreach (KeyValuePair<string, SolicitacaoAttFirmwareTO> kvp in solicitacoes)
        {
            if (mvsNegocio.Localiza(StringDecoder.dw(265676656), kvp.Value.PedidoMonitoramento.Codigo.ToString(), true))
            {
                mvsNegocio.Entidade.DataUltimaVefificacao = DateTime.UtcNow;
                mvsNegocio.Entidade.StatusMonitoramento = (int)EnumStatusMonitoramentoDonwloadSoftware.Erro;
                if (!mvsNegocio.Salva())
                {
                    LoggerLMP.GeraLog(string.Format(StringDecoder.dw(265666641), kvp.Value.PedidoMonitoramento.EnderecoBalancaLoja) + string.Format(StringDecoder.dw(265666611), kvp.Value.PedidoMonitoramento.Loja) +
                    string.Format(StringDecoder.dw(265682236), kvp.Value.PedidoMonitoramento.Assinatura, mvsNegocio.UltimaExcecao.ToString(), mvsNegocio.UltimoErroOcorrido)
                    , Alnolor.Componentes.Logger.CategoriaLogAplicacao.ERRO);
                }
            }
        }
    }

    /// <summary>
    /// Builds the batch and calls the API, then marks the store's request as attended whatever the
    /// outcome, and only after that records results. If the call throws, the request is not marked
    /// and the exception reaches the loop's catch.
    /// </summary>
    private void SendRequests(Dictionary<string, SolicitacaoAttFirmwareTO> solicitacoes, MonitoramentoVersaoSoftwareNegocio mvsNegocio, string stringConexao, RequisicaoVerificarAtualizacaoFirmwareNegocio rvaNegocio, int loja)
    {
        ResultCallApi rea = new ResultCallApi();

        var vRequisicao = BuildRequests(solicitacoes);

        rea = CallCheckUpdateApi(vRequisicao);

        rvaNegocio.MarcaRequisicaoComoAtendida(loja);

        if (rea.Sucesso && rea.IsSuccessStatusCode && rea.RetornoObj != null)
        {
            ProcessApiResults(solicitacoes, stringConexao, mvsNegocio, rea);
        }
        else
        {
            MarkRequestsAsFailed(solicitacoes, mvsNegocio, rea);
        }
    }
    /// <summary>
    /// Thread body for the request queue. It wakes every second and writes a heartbeat log every 10
    /// minutes. About every 60 seconds it visits each licence that has both integration settings
    /// and a connection string. For each such licence it takes at most one pending request, deletes
    /// it, gathers the store's Solicitado rows and sends them.
    /// </summary>
    public void ProcessRequestQueue()
    {

        try
        {
            // The empty catch keeps a logging failure at startup from ending the thread before its
            // loop begins.
            LoggerLMP.GeraMonitoramentoDownload(StringDecoder.dw(265666754), Alnolor.Componentes.Logger.CategoriaLogAplicacao.INFORMACAO);
        }
        catch (Exception)
        { }


        RequisicaoVerificarAtualizacaoFirmwareNegocio rvaNegocio;
        RequisicaoAttAutomaticaFirmwareTO rcaTO;
        MonitoramentoVersaoSoftwareNegocio mvsNegocio;
        RequisicaoVerificacaoSoftwareTO rvstAfazer;
        Dictionary<string, SolicitacaoAttFirmwareTO> dicSoftwaresSolicitados;
        int nTimeoutDefault = 60;

        Stopwatch swIntervaloReqPendentes = new Stopwatch();
        Stopwatch swIntervaloSolicitarAttSoftware = new Stopwatch();
        List<MonitoramentoDownloadTO> al_ResultadoDownloads;
        string wChave;

        while (running)
        {
            try
            {
                // IsRunning is false only on the first pass, because Restart leaves the stopwatch
                // running afterwards.
                if (!swIntervaloReqPendentes.IsRunning || swIntervaloReqPendentes.Elapsed.TotalMinutes >= 10)
                {
                    LoggerLMP.GeraMonitoramentoDownload(StringDecoder.dw(265666729), Alnolor.Componentes.Logger.CategoriaLogAplicacao.INFORMACAO);
                    swIntervaloReqPendentes.Restart();
                }
                // && binds tighter than ||, so the first pass runs without consulting
                // IsCloudLicensed. Later passes need more than 60 seconds since the last one and a
                // true IsCloudLicensed.
                if (!swIntervaloSolicitarAttSoftware.IsRunning || swIntervaloSolicitarAttSoftware.Elapsed.TotalSeconds > nTimeoutDefault && IsCloudLicensed())
                {
                    try
                    {


                        foreach (DadoLicencaLMP vDado in GetLicences())
                        {

                            // Checked between licences, so clearing running does not have to wait
                            // for every database to be visited.
                            if (!running)
                            {
                                return;
                            }

                            if (!string.IsNullOrEmpty(vDado.ConfiguracaoIntegracao) && !string.IsNullOrEmpty(vDado.StringConexao))
                            {
                                using (rvaNegocio = new RequisicaoVerificarAtualizacaoFirmwareNegocio())
                                {
                                    rvaNegocio.StringConexao = vDado.StringConexao;

                                    if (!conexoesComRequisicaoCommand.Contains(vDado.StringConexao))
                                    {
                                        rvaNegocio.ExecuteRequisicaoCommand();
                                        conexoesComRequisicaoCommand.Add(vDado.StringConexao);
                                    }
                                    // Only one pending request is taken per licence per pass;
                                    // further requests wait for later passes, roughly 60 seconds
                                    // apart.
                                    rvstAfazer = rvaNegocio.ConsultaSolicitacaoPendente();
                                    if (rvstAfazer != null)
                                    {
                                        if (talnevan.lmp.comuns.LMPIni.DebugAttFirmware)
                                        {
                                            LoggerLMP.GeraLog(StringDecoder.dw(265666918), Alnolor.Componentes.Logger.CategoriaLogAplicacao.DIAGNOSTICO);
                                        }

                                        rvaNegocio.Entidade = rvstAfazer;
                                        // The request is deleted before its rows are processed. A
                                        // failed delete is only logged, and processing goes on.
                                        if (!rvaNegocio.Exclui())
                                        {
                                            LoggerLMP.GeraLog(StringDecoder.dw(265666874) + rvaNegocio.MensagemErroCadastro + StringDecoder.dw(265679027) + string.Format(StringDecoder.dw(265666947), rvaNegocio.MsgErroConcorrencia, rvaNegocio.MsgErroReferencia), Alnolor.Componentes.Logger.CategoriaLogAplicacao.FUNCIONAMENTONORMAL);
                                        }

                                        using (mvsNegocio = new MonitoramentoVersaoSoftwareNegocio(vDado.StringConexao))
                                        {
                                            mvsNegocio.StringConexao = vDado.StringConexao;

                                            if (!conexoesComStoredProcedures.Contains(vDado.StringConexao))
                                            {
                                                mvsNegocio.CreateStoredProcedures();
                                                conexoesComStoredProcedures.Add(vDado.StringConexao);
                                            }

                                            // Selects only rows still in Solicitado status for the
                                            // store named by the request.
                                            al_ResultadoDownloads = mvsNegocio.EncontraSoftwaresMonitoradosVersaoEspecifica(EnumStatusMonitoramentoDonwloadSoftware.Solicitado, rvstAfazer.Loja);
                                            if (al_ResultadoDownloads != null)
                                            {
                                                if (talnevan.lmp.comuns.LMPIni.DebugAttFirmware)
                                                {
                                                    LoggerLMP.GeraLog(string.Format(StringDecoder.dw(265666998), rvstAfazer.Loja, al_ResultadoDownloads.Count), Alnolor.Componentes.Logger.CategoriaLogAplicacao.DIAGNOSTICO);
                                                }

                                                dicSoftwaresSolicitados = new Dictionary<string, SolicitacaoAttFirmwareTO>();

                                                foreach (MonitoramentoDownloadTO vItem in al_ResultadoDownloads)
                                                {
                                                    // Without signature, store, DMP data and scale
                                                    // address no cloud request can be built. Such rows
                                                    // are deleted from monitoring instead of being left
                                                    // to fail again on every pass.
                                                    if (vItem.Assinatura != null && vItem.Loja != null && !string.IsNullOrEmpty(vItem.DadosDMP) && vItem.EnderecoBalancaLoja != null)
                                                    {
                                                        rcaTO = new RequisicaoAttAutomaticaFirmwareTO();
                                                        rcaTO.NumeroLoja = vItem.Loja.Value;
                                                        rcaTO.Assinatura = vItem.Assinatura.Value;
                                                        rcaTO.DMP_Atual = vItem.DadosDMP;
                                                        rcaTO.EnderecoBalanca = vItem.EnderecoBalancaLoja.Value;

                                                        // Rows for the same signature, store and scale
                                                        // address share one key. Example: two rows with
                                                        // signature 7, store 3 and address 12 give the same
                                                        // key. Only the first is sent; the second stays in
                                                        // Solicitado.
                                                        wChave = rcaTO.Assinatura.ToString() + StringDecoder.dw(265675920) + rcaTO.NumeroLoja.ToString() + StringDecoder.dw(265675920) + rcaTO.EnderecoBalanca.ToString();
                                                        if (!dicSoftwaresSolicitados.ContainsKey(wChave))
                                                        {
                                                            dicSoftwaresSolicitados.Add(wChave, new SolicitacaoAttFirmwareTO() { Requisicao = rcaTO, PedidoMonitoramento = vItem });
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (mvsNegocio.Localiza(StringDecoder.dw(265676656), vItem.Codigo.ToString(), true))
                                                        {
                                                            mvsNegocio.Exclui();
                                                        }
                                                    }
                                                }

                                                // An empty batch makes no API call and leaves the
                                                // request unmarked as attended.
                                                if (dicSoftwaresSolicitados != null && dicSoftwaresSolicitados.Count > 0)
                                                {
                                                    SendRequests(dicSoftwaresSolicitados, mvsNegocio, vDado.StringConexao, rvaNegocio, rvstAfazer.Loja);

                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }



                    }
                    finally
                    {
                        // Restarting in finally keeps the 60-second spacing even when a pass
                        // throws, so a failing database is not retried every second.
                        swIntervaloSolicitarAttSoftware.Restart();
                    }
                }
            }
            catch (Exception ex)
            {
                // Each pass's exception is logged and swallowed, so one bad pass does not end the
                // thread.
                string strErro = ex.ToString();

                LoggerLMP.GeraMonitoramentoDownload(StringDecoder.dw(265668118) + strErro + System.Environment.NewLine, Alnolor.Componentes.Logger.CategoriaLogAplicacao.EXCECAO);
            }

            // The one-second sleep bounds the polling rate and how long a cleared running flag
            // takes to be noticed.
            Thread.Sleep(1000);
        }
    }


    /// <summary>
    /// Decodes the file and records its size. ArquivoOk is true when the file is non-empty, and
    /// CRC_OK when the file's CRC equals the expected one exactly, with no trimming. Any stored
    /// version with the same id is deleted first, then a new record is saved, even when the CRC
    /// does not match. The stored CRC is the file's own, so a mismatching file keeps NeedsUpdate
    /// returning true for that version. versaoSoftware is filled even when the save fails.
    /// </summary>
    private bool SaveDownloadedVersion(FileBase64ContainerTO arquivo, string stringConexao, string versaoId, EnumProdutoTALNEVAN produto, InfoDownloadSoftwareCloudTO infoDownload, string crcEsperado, ref VersaoSoftwareTO versaoSoftware)
    {
        bool bRetorno = false;
        // Convert.FromBase64String throws FormatException on text that is not valid base64, and
        // that exception propagates to the caller.
        byte[] btFile = Convert.FromBase64String(arquivo.FileContent);

        infoDownload.TamanhoArquivo = btFile.Length;
        infoDownload.ArquivoOk = btFile.Length > 0 ? true : false;
        infoDownload.CRC_OK = (arquivo.CRC == crcEsperado);

        using (VersaoSoftwareNegocio vsn = new VersaoSoftwareNegocio())
        {
            vsn.StringConexao = stringConexao;
            if (vsn.Localiza(StringDecoder.dw(265681145), versaoId, true))
            {
                vsn.Exclui();
            }
            // Delete-then-insert keeps a single stored row per version id instead of updating the
            // old one in place.
            vsn.Novo();
            vsn.Entidade.Arquivo = btFile;
            vsn.Entidade.CRC = arquivo.CRC;
            vsn.Entidade.Produto = produto;
            vsn.Entidade.Versao = arquivo.Versao;
            vsn.Entidade.VersaoSoftwareId = arquivo.VersaoSoftawareId;
            vsn.Entidade.NomeArquivo = arquivo.FileName;
            vsn.Entidade.Data = DateTime.Now;
            vsn.Entidade.DataImplantacao = arquivo.DataImplantacao;
            vsn.Entidade.Dependencias_CRC = string.Empty;
            vsn.Entidade.Dependencias_JSON = string.Empty;

            bRetorno = vsn.Salva();

            infoDownload.SucessoSalvarBanco = bRetorno;

            versaoSoftware = new VersaoSoftwareTO();
            versaoSoftware.Arquivo = btFile;
            versaoSoftware.Versao = arquivo.Versao;
            versaoSoftware.NomeArquivo = arquivo.FileName;

            if (!bRetorno)
            {
                LoggerLMP.GeraMonitoramentoDownload(string.Format(StringDecoder.dw(265681037), versaoId, vsn.MsgErroNaoTratado, vsn.MsgErroConcorrencia, vsn.MensagemErroCadastro), Alnolor.Componentes.Logger.CategoriaLogAplicacao.INFORMACAO);
            }



        }
        return bRetorno;
    }

    /// <summary>
    /// Downloads one software version from the administrative API and stores it, returning timings
    /// and per-step flags. The portal is set from registry configuration as static state on both
    /// API types. Sucesso is true only when the call succeeded, the save succeeded, the file was
    /// non-empty, the CRC matched and no error was reported. When the call fails, only MsgErro and
    /// Erro are filled and Sucesso keeps its default.
    /// </summary>
    public InfoDownloadSoftwareCloudTO DownloadSoftwareVersion(int versaoSoftwareId, bool opcaoDownload, EnumProdutoTALNEVAN produto, string stringConexao, string crcEsperado, string complemento)
    {
        InfoDownloadSoftwareCloudTO idcTO = new InfoDownloadSoftwareCloudTO();


        DadosRetornoAPI drRetorno;

        Stopwatch swDownloadSoftware = new Stopwatch();

        ApiCallAdministrativo ap;

        talnevan.lmp.comuns.ConfiguracaoLMP cLMP = new talnevan.lmp.comuns.ConfiguracaoLMP();
        cLMP.CarregaDoRegistro();
        LMPApiCall.PortalAdministrativo = priralix.iot.cloud.prix.core.Constantes.Canais.CanalAdministrativo(cLMP.AmbienteIoT);
        ApiCallAdministrativo.PortalAdministrativo = LMPApiCall.PortalAdministrativo;



        ap = new ApiCallAdministrativo(HelperLMP.MontaProxySettingsLMP(), System.Diagnostics.Debugger.IsAttached);
        ap.OnGeraLog -= OnApiLog;
        // Removing before adding keeps OnApiLog attached once to this client, even if this code
        // runs again for the same instance.
        ap.OnGeraLog += OnApiLog;

        swDownloadSoftware.Start();
        drRetorno = ap.ExecutaDownloadVersaoSoftwareZ(versaoSoftwareId, opcaoDownload);
        swDownloadSoftware.Stop();

        // Measures only the API call in milliseconds, not the decoding and saving done afterwards.
        idcTO.TempoDownload = swDownloadSoftware.ElapsedMilliseconds;

        FileBase64ContainerTO fb64;

        if (drRetorno.Sucesso)
        {
            idcTO.SucessoAPI = true;
            fb64 = drRetorno.RetornoObj as FileBase64ContainerTO;

            VersaoSoftwareTO vstRetorno = new VersaoSoftwareTO();

            SaveDownloadedVersion(fb64, stringConexao, versaoSoftwareId.ToString(), produto, idcTO, crcEsperado, ref vstRetorno);

            idcTO.Sucesso = idcTO.SucessoAPI && idcTO.SucessoSalvarBanco && idcTO.ArquivoOk && idcTO.CRC_OK && idcTO.Erro == null;
        }
        else
        {
            idcTO.MsgErro = drRetorno.MsgErro;
            idcTO.Erro = drRetorno.Erro;
        }
        return idcTO;
    }

    /// <summary>
    /// Runs the download for a row already set to EmDownload. On success the row is reloaded,
    /// because the download can take a while. It moves to Atualizado only if it is still
    /// EmDownload, so a status changed in between is left alone. On failure, the entity currently
    /// loaded is set to Erro without reloading.
    /// </summary>
    private void DownloadAndUpdateStatus(InfoVersaoSoftwareTO info, MonitoramentoVersaoSoftwareNegocio mvsNegocio, MonitoramentoDownloadTO monitoramento, string stringConexao)
    {
        InfoDownloadSoftwareCloudTO idcTO = new InfoDownloadSoftwareCloudTO();
        idcTO = DownloadSoftwareVersion(info.VersaoSoftwareId, false, info.Produto, stringConexao, info.CRC_Software, string.Empty);
        if (idcTO.Sucesso)
        {
            LoggerLMP.GeraLog(StringDecoder.dw(265668332) + mvsNegocio.Entidade.VersaoVerificadaPelaCloud, Alnolor.Componentes.Logger.CategoriaLogAplicacao.FUNCIONAMENTONORMAL);
            if (mvsNegocio.Localiza(StringDecoder.dw(265676656), monitoramento.Codigo.ToString(), true))
            {
                if (mvsNegocio.Entidade.StatusMonitoramento == (int)EnumStatusMonitoramentoDonwloadSoftware.EmDownload)
                {
                    mvsNegocio.Entidade.StatusMonitoramento = (int)EnumStatusMonitoramentoDonwloadSoftware.Atualizado;
                    if (!mvsNegocio.Salva())
                    {
                        LoggerLMP.GeraLog(string.Format(StringDecoder.dw(265668230), monitoramento.EnderecoBalancaLoja, monitoramento.Loja) +
                        string.Format(StringDecoder.dw(265668473), monitoramento.Assinatura, mvsNegocio.UltimaExcecao.ToString(), mvsNegocio.UltimoErroOcorrido)
                        , Alnolor.Componentes.Logger.CategoriaLogAplicacao.ERRO);
                    }
                }

            }
        }
        else
        {
            LoggerLMP.GeraLog(StringDecoder.dw(265668401) + mvsNegocio.Entidade.VersaoVerificadaPelaCloud, Alnolor.Componentes.Logger.CategoriaLogAplicacao.FUNCIONAMENTONORMAL);
            mvsNegocio.Entidade.StatusMonitoramento = (int)EnumStatusMonitoramentoDonwloadSoftware.Erro;
            if (!mvsNegocio.Salva())
            {
                LoggerLMP.GeraLog(string.Format(StringDecoder.dw(265668230), monitoramento.EnderecoBalancaLoja, monitoramento.Loja) +
                       string.Format(StringDecoder.dw(265682236), monitoramento.Assinatura, mvsNegocio.UltimaExcecao.ToString(), mvsNegocio.UltimoErroOcorrido)
                       , Alnolor.Componentes.Logger.CategoriaLogAplicacao.ERRO);
            }
        }
    }

    /// <summary>
    /// Marks the row EmDownload before downloading, and continues even if that save fails. In that
    /// case the reloaded row is still VersaoVerificada, so a successful download leaves it there.
    /// The next pass then finds matching CRCs and sets Atualizado.
    /// </summary>
    private void StartDownload(MonitoramentoVersaoSoftwareNegocio mvsNegocio, InfoVersaoSoftwareTO info, MonitoramentoDownloadTO monitoramento, string stringConexao)
    {
        mvsNegocio.Entidade.StatusMonitoramento = (int)EnumStatusMonitoramentoDonwloadSoftware.EmDownload;
        if (mvsNegocio.Salva())
        {
            LoggerLMP.GeraLog(StringDecoder.dw(265668579) + mvsNegocio.Entidade.VersaoVerificadaPelaCloud, Alnolor.Componentes.Logger.CategoriaLogAplicacao.FUNCIONAMENTONORMAL);
        }
        else
        {
            LoggerLMP.GeraLog(StringDecoder.dw(265668502) + mvsNegocio.Entidade.VersaoVerificadaPelaCloud + StringDecoder.dw(265679027) + string.Format(StringDecoder.dw(265667665), mvsNegocio.UltimaExcecao.ToString(), mvsNegocio.UltimoErroOcorrido),
                Alnolor.Componentes.Logger.CategoriaLogAplicacao.FUNCIONAMENTONORMAL);
        }

        DownloadAndUpdateStatus(info, mvsNegocio, monitoramento, stringConexao);
    }

    /// <summary>
    /// Visits every row in VersaoVerificada on this connection, with no filter by store. Each row
    /// is reloaded by Codigo and its stored version info is parsed. It either starts a download or,
    /// when the local copy already matches, is marked Atualizado. A row that cannot be reloaded is
    /// only logged.
    /// </summary>
    private void CheckVerifiedVersions(MonitoramentoVersaoSoftwareNegocio mvsNegocio, string stringConexao)
    {
        List<MonitoramentoDownloadTO> vSoftwaresVersaoVerificada = mvsNegocio.EncontraSoftwaresMonitoradosVersaoEspecifica(EnumStatusMonitoramentoDonwloadSoftware.VersaoVerificada);

        if (vSoftwaresVersaoVerificada != null)
        {
            foreach (MonitoramentoDownloadTO vItem in vSoftwaresVersaoVerificada)
            {
                if (mvsNegocio.Localiza(StringDecoder.dw(265676656), vItem.Codigo.ToString(), true))
                {
                    // The text comes from ProcessUpdateAvailable. Text that does not parse throws
                    // out through CheckAllLicences to the loop's catch, which skips the remaining
                    // rows and licences for that pass.
                    var vTempInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<InfoVersaoSoftwareTO>(mvsNegocio.Entidade.VersaoVerificadaPelaCloud);


                    if (NeedsUpdate(vTempInfo, stringConexao))
                    {
                        StartDownload(mvsNegocio, vTempInfo, vItem, stringConexao);
                    }
                    else
                    {
                        mvsNegocio.Entidade.StatusMonitoramento = (int)EnumStatusMonitoramentoDonwloadSoftware.Atualizado;
                        if (!mvsNegocio.Salva())
                        {
                            LoggerLMP.GeraLog(string.Format(StringDecoder.dw(265667611), vItem.EnderecoBalancaLoja, vItem.Loja) +
                             string.Format(StringDecoder.dw(265682236), vItem.Assinatura, mvsNegocio.UltimaExcecao.ToString(), mvsNegocio.UltimoErroOcorrido),
                             Alnolor.Componentes.Logger.CategoriaLogAplicacao.ERRO);
                        }
                    }
                }
                else
                {
                    LoggerLMP.GeraLog($"{StringDecoder.dw(265667751)}{vItem.Codigo.ToString()}", Alnolor.Componentes.Logger.CategoriaLogAplicacao.FUNCIONAMENTONORMAL);
                }
            }
        }
    }

    /// <summary>
    /// Visits each licence that has both integration settings and a connection string, each with
    /// its own business object, and checks running between licences so the thread can stop early.
    /// </summary>
    private void CheckAllLicences()
    {
        foreach (DadoLicencaLMP vDado in GetLicences())
        {
            if (!running)
            {
                return;
            }

            if (!string.IsNullOrEmpty(vDado.ConfiguracaoIntegracao) && !string.IsNullOrEmpty(vDado.StringConexao))
            {
                using (MonitoramentoVersaoSoftwareNegocio mvsNegocio = new MonitoramentoVersaoSoftwareNegocio(vDado.StringConexao))
                {
                    mvsNegocio.StringConexao = vDado.StringConexao;

                    CheckVerifiedVersions(mvsNegocio, vDado.StringConexao);
                }
            }
        }
    }

    /// <summary>
    /// Thread body for the version check, with the same timing as the request-queue loop. It wakes
    /// every second, logs a heartbeat every 10 minutes, and passes through the licences about every
    /// 60 seconds. A failure of the startup log is itself logged as an exception instead of being
    /// ignored.
    /// </summary>
    public void RunVersionCheckLoop()
    {

        try
        {
            LoggerLMP.GeraMonitoramentoDownload(StringDecoder.dw(265667960), Alnolor.Componentes.Logger.CategoriaLogAplicacao.INFORMACAO);
        }
        catch (Exception ex)
        {
            LoggerLMP.GeraMonitoramentoDownload(StringDecoder.dw(265668044) + ex.ToString() + System.Environment.NewLine, Alnolor.Componentes.Logger.CategoriaLogAplicacao.EXCECAO);
        }
        Stopwatch swIntervaloReqPendentes = new Stopwatch();
        Stopwatch swIntervaloSolicitarAttSoftware = new Stopwatch();
        int nTimeoutDriver = 60;
        while (running)
        {
            try
            {
                if (!swIntervaloReqPendentes.IsRunning || swIntervaloReqPendentes.Elapsed.TotalMinutes >= 10)
                {
                    LoggerLMP.GeraMonitoramentoDownload(StringDecoder.dw(265667974), Alnolor.Componentes.Logger.CategoriaLogAplicacao.INFORMACAO);
                    swIntervaloReqPendentes.Restart();
                }
                // As in the request loop, precedence lets the first pass run without
                // IsCloudLicensed; later passes need over 60 seconds elapsed and a licensed cloud.
                if (!swIntervaloSolicitarAttSoftware.IsRunning || swIntervaloSolicitarAttSoftware.Elapsed.TotalSeconds > nTimeoutDriver && IsCloudLicensed())
                {
                    try
                    {
                        CheckAllLicences();
                    }
                    finally
                    {
                        // Restarting in finally keeps failing passes 60 seconds apart, as in the
                        // request loop.
                        swIntervaloSolicitarAttSoftware.Restart();
                    }
                }
            }
            catch (Exception ex)
            {
                string strErro = ex.ToString();

                LoggerLMP.GeraMonitoramentoDownload(StringDecoder.dw(265669209) + strErro + Environment.NewLine, Alnolor.Componentes.Logger.CategoriaLogAplicacao.EXCECAO);
            }

            Thread.Sleep(1000);
        }
    }

    /// <summary>
    /// Forwards log events raised by the administrative API client during a download into the
    /// download-monitoring log at INFORMACAO level.
    /// </summary>
    private void OnApiLog(object sender, cloud.zalvivik.comuns.portable.EventArgsShared.LogEventArgs e)
    {
        LoggerLMP.GeraMonitoramentoDownload(e.MontaLog(), Alnolor.Componentes.Logger.CategoriaLogAplicacao.INFORMACAO);
    }

}
