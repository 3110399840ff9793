/*
 * Runs a worker thread that, about once a minute, asks a cloud API for newer versions of each
 * monitored product and stores the downloaded files in each licence's database. StartMonitor
 * creates the thread under a lock and sets the running flag. MonitorLoop and BaixaVersoesNovas
 * check that flag between units of work. Each pass walks the licences from
 * LicenseBase.GetLicences, reads the local monitoring rows, sends their last downloaded versions
 * to the API, stamps each row's check time, then downloads and saves each newer version. Errors in
 * a pass are logged and the loop keeps going.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using priralix.iot.cloud.prix.core.API;
using priralix.iot.cloud.prix.core.Enums;
using priralix.iot.cloud.prix.core.TOs;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.Log;
using talnevan.lmp.comuns.Negocio;
using Alnolor.Componentes;
using TOs = talnevan.lmp.comuns.TOs;

/// <summary>
/// Inherits the licence list and the cached cloud-licence check from LicenseBase; SetLicences must
/// be called before a pass can reach any database.
/// </summary>
internal sealed class DownloadMonitor : LicenseBase
{
    public DownloadMonitor()
    {

    }

    /// <summary>
    /// The thread, its run flag and the lock that keeps StartMonitor from creating a second thread.
    /// The worker reads the flag without the lock and only checks it between licences and between
    /// versions.
    /// </summary>
    Thread m_thrAtualizacaoVersao;
    Boolean m_ThreadRunningAtualizacaoVersao = false;
    Object m_KeyLockAtualizacaoVersao = new Object();

    /// <summary>
    /// Starts the worker once per instance: while the flag is true, further calls do nothing.
    /// isBackground decides whether the thread keeps the process alive at exit.
    /// </summary>
    public void StartMonitor(Boolean isBackground)
    {
        lock (m_KeyLockAtualizacaoVersao)
        {
            if (!m_ThreadRunningAtualizacaoVersao)
            {
                try
                {
                    m_thrAtualizacaoVersao = new Thread(new ThreadStart(this.MonitorLoop));
                    m_thrAtualizacaoVersao.Name = "(LMPBSP) Thread de atualização de versões";
                    m_thrAtualizacaoVersao.IsBackground = isBackground;
                    // The flag is set before Start so the loop condition already holds when
                    // MonitorLoop first runs.
                    m_ThreadRunningAtualizacaoVersao = true;
                    m_thrAtualizacaoVersao.Start();
                }
                catch (Exception ex)
                {
                    // Resetting the flag lets a later StartMonitor call try again. DescribeProcess
                    // turns its own errors into text, so this handler does not throw a new
                    // exception while logging.
                    m_ThreadRunningAtualizacaoVersao = false;
                    string ProcessoLMP = this.DescribeProcess(Process.GetCurrentProcess());
                    LoggerLMP.GeraMonitoramentoDownload("Thread de atualização de versões finalizou com erro, favor entrar em contato com a Alnolor Automação." + ProcessoLMP + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
                }
            }

        }
    }

    /// <summary>
    /// Holds the connection strings whose schema and stored procedures this instance has created;
    /// only the worker thread touches it. A connection string is added only after both calls
    /// succeed, so a failure is retried on the next pass.
    /// </summary>
    HashSet<string> conexoesComTabelaMonitoramento = new HashSet<string>();
    /// <summary>
    /// Worker body. It ticks once a second, writes a heartbeat log at most every 10 minutes, and
    /// runs a full pass when one is due. An exception in a pass is logged and the loop continues.
    /// </summary>
    public void MonitorLoop()
    {
        try
        {
            LoggerLMP.GeraMonitoramentoDownload("Thread de atualização de versões iniciou", Alnolor.Componentes.Logger.CategoriaLogAplicacao.Log);
        }
        catch (Exception ex)
        {
            LoggerLMP.GeraMonitoramentoDownload("Thread de atualização de versões finalizou com erro, favor entrar em contato com a Alnolor Automação: " + ex.ToString() + Environment.NewLine, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
        }

        Stopwatch sw_Monitoramento = new Stopwatch();
        Stopwatch sw_Log = new Stopwatch();

        // This value is compared with elapsed seconds below, so a new pass is due once more than
        // 60 seconds have passed since the last one finished.
        Int32 VerificacaoEmMinutos = 60;
        while (m_ThreadRunningAtualizacaoVersao)
        {
            try
            {
                if (!sw_Log.IsRunning || sw_Log.Elapsed.TotalMinutes >= 10)
                {
                    LoggerLMP.GeraMonitoramentoDownload("Thread de atualização de versões execultando", Alnolor.Componentes.Logger.CategoriaLogAplicacao.Log);
                    sw_Log.Restart();
                }

                // && binds tighter than ||, so the first pass runs while the stopwatch is stopped,
                // whatever IsCloudLicensed returns. Later passes need both the 60-second gap and a
                // cloud licence.
                if (!sw_Monitoramento.IsRunning || sw_Monitoramento.Elapsed.TotalSeconds > VerificacaoEmMinutos && IsCloudLicensed())
                {
                    // A fresh API client is built each pass from the LMP proxy settings; its log
                    // events go to the download monitor log until the finally below unhooks them.
                    ApiCallAdministrativo m_apiCallAdministrativo = new ApiCallAdministrativo(HelperLMP.MontaProxySettingsLMP(), System.Diagnostics.Debugger.IsAttached);
                    m_apiCallAdministrativo.OnGeraLog += new EventHandler<cloud.zalvivik.comuns.portable.EventArgsShared.LogEventArgs>(M_apiCallAdministrativo_OnGeraLog);
                    // GetLicences returns null until SetLicences is called. The foreach then
                    // throws, the outer catch logs it, and the finally still restarts the
                    // stopwatch, so the next attempt waits another 60 seconds.
                    try
                    {
                        //Percorrer cada configuração LMP
                        foreach (TOs.DadoLicencaLMP DadoConfiguracao in this.GetLicences())
                        {
                            // Verifica se a thread deve finalizar
                            if (!m_ThreadRunningAtualizacaoVersao)
                            {
                                // Returning leaves MonitorLoop for good; the finally still
                                // restarts the stopwatch and unhooks the log handler.
                                return;
                            }

                            // Licences without an integration configuration or a connection string
                            // are skipped.
                            if (!string.IsNullOrEmpty(DadoConfiguracao.ConfiguracaoIntegracao) && !string.IsNullOrEmpty(DadoConfiguracao.StringConexao))
                            {
                                using (MonitoramentoVersaoSoftwareNegocio m_MonitoramentoVersaoSoftwareNegocio = new MonitoramentoVersaoSoftwareNegocio(DadoConfiguracao.StringConexao))
                                {
                                    m_MonitoramentoVersaoSoftwareNegocio.StringConexao = DadoConfiguracao.StringConexao;
                                    // CreateSchema and CreateStoredProcedures run once for each
                                    // database.
                                    if (!conexoesComTabelaMonitoramento.Contains(DadoConfiguracao.StringConexao))
                                    {
                                        m_MonitoramentoVersaoSoftwareNegocio.CreateSchema();
                                        m_MonitoramentoVersaoSoftwareNegocio.CreateStoredProcedures();

                                        conexoesComTabelaMonitoramento.Add(DadoConfiguracao.StringConexao);
                                    }

                                    // Each row holds a product and the last version downloaded for
                                    // it; a null result skips the licence.
                                    List<TOs.MonitoramentoDownloadTO> lstMonitoramento = m_MonitoramentoVersaoSoftwareNegocio.EncontraSoftwaresMonitoradosUltimaVersao();

                                    if (lstMonitoramento != null)
                                    {


                                        List<InfoVersaoSoftwareTO> lstSoftwares = new List<InfoVersaoSoftwareTO>();

                                        foreach (TOs.MonitoramentoDownloadTO itemlst in lstMonitoramento)
                                        {
                                            // UltimaVersaoDownload becomes VersaoLocal, so after a
                                            // download the next pass reports the new version and
                                            // the API answer no longer marks it as newer.
                                            lstSoftwares.Add(new InfoVersaoSoftwareTO { Produto = itemlst.Produto, VersaoLocal = itemlst.UltimaVersaoDownload });
                                        }

                                        cloud.zalvivik.comuns.portable.Implementation.DadosRetornoAPI m_retornoAPI = m_apiCallAdministrativo.ExecutaConsultaVersaoSoftwareMaisNova(lstSoftwares);
                                        // Stamps the check time on each monitored row that
                                        // Localiza finds, before any download and whether or not
                                        // the API call succeeded.
                                        m_zerarTentativasFinaisMonitoramento(m_MonitoramentoVersaoSoftwareNegocio, lstMonitoramento);
                                        BaixaVersoesNovas(m_retornoAPI, DadoConfiguracao, m_apiCallAdministrativo);
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Restarting here, in the finally, makes the 60 seconds count from the end
                        // of a pass, including a failed one.
                        sw_Monitoramento.Restart();
                        // A new delegate for the same instance method compares equal to the one
                        // added, so this removes the subscription.
                        m_apiCallAdministrativo.OnGeraLog -= new EventHandler<cloud.zalvivik.comuns.portable.EventArgsShared.LogEventArgs>(M_apiCallAdministrativo_OnGeraLog);
                    }
                }
            }
            catch (Exception ex)
            {
                String Excessao = ex.ToString();
                String MsgExcessao = "Ocorreu uma excessão local no método de atualização de versões." + Environment.NewLine + Excessao + Environment.NewLine;
                LoggerLMP.GeraMonitoramentoDownload(MsgExcessao, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
            }

            // The one-second tick sets how soon a cleared flag is noticed between passes.
            Thread.Sleep(1000);
        }
    }


    /// <summary>
    /// For each monitored row, finds the row by product, passing the enum's integer value as text.
    /// A product whose value is 7 is looked up with "Produto=" and "7". The method then sets
    /// DataUltimaVefificacao to now and saves the row; rows not found are left alone.
    /// </summary>
    static void m_zerarTentativasFinaisMonitoramento(MonitoramentoVersaoSoftwareNegocio s, List<TOs.MonitoramentoDownloadTO> @as)
    {

        foreach (TOs.MonitoramentoDownloadTO itemmm in @as)
        {
            Boolean localiza = s.Localiza("Produto=", ((Int32)itemmm.Produto).ToString(), true);
            if (localiza)
            {
                s.Entidade.DataUltimaVefificacao = DateTime.Now;
                s.Salva();
            }
        }
    }

    /// <summary>
    /// Downloads and stores each version the API reports as newer, and does nothing when the API
    /// call failed. A version whose download fails is skipped; since its UltimaVersaoDownload stays
    /// unchanged, it is asked for again on the next pass.
    /// </summary>
    void BaixaVersoesNovas(cloud.zalvivik.comuns.portable.Implementation.DadosRetornoAPI s, TOs.DadoLicencaLMP @as, ApiCallAdministrativo by)
    {
        if (s.Sucesso)
        {
            List<InfoVersaoSoftwareTO> lstveriversao = s.RetornoObj as List<InfoVersaoSoftwareTO>;

            foreach (InfoVersaoSoftwareTO itemver in lstveriversao)
            {
                if (!m_ThreadRunningAtualizacaoVersao)
                {
                    return;
                }
                // Faz o download do arquivo de atualização de versão quando não possui a versão atual
                if (string.IsNullOrEmpty(itemver.VersaoLocal) || cloud.zalvivik.comuns.portable.Static.MetodosShared.ComparaVersoesApp(itemver.VersaoCloud, itemver.VersaoLocal) > 0)
                {
                    cloud.zalvivik.comuns.portable.Implementation.DadosRetornoAPI RetornoDownload = by.ExecutaDownloadVersaoSoftwareZ(itemver.VersaoSoftwareId, false);
                    if (RetornoDownload.Sucesso)
                    {
                        cloud.zalvivik.comuns.TO.FileBase64ContainerTO Arquivos = RetornoDownload.RetornoObj as cloud.zalvivik.comuns.TO.FileBase64ContainerTO;

                        // The file arrives as base64 text and is stored as these decoded bytes.
                        byte[] bDadosDescompactados = Convert.FromBase64String(Arquivos.FileContent);

                        using (VersaoSoftwareNegocio m_VersaoSoftware = new VersaoSoftwareNegocio())
                        {
                            m_VersaoSoftware.StringConexao = @as.StringConexao;
                            // Any stored row with the same VersaoSoftwareId is deleted before the
                            // new one is inserted, so a repeated download replaces it.
                            if (m_VersaoSoftware.Localiza("VersaoSoftwareId=", itemver.VersaoSoftwareId.ToString(), true))
                            {
                                m_VersaoSoftware.Exclui();
                            }

                            bool RetornoSalva = false;
                            m_VersaoSoftware.Novo();
                            m_VersaoSoftware.Entidade.Arquivo = bDadosDescompactados;
                            m_VersaoSoftware.Entidade.CRC = Arquivos.CRC;
                            m_VersaoSoftware.Entidade.Produto = itemver.Produto;
                            m_VersaoSoftware.Entidade.Versao = Arquivos.Versao;
                            m_VersaoSoftware.Entidade.VersaoSoftwareId = Arquivos.VersaoSoftawareId;
                            m_VersaoSoftware.Entidade.NomeArquivo = Arquivos.FileName;
                            m_VersaoSoftware.Entidade.Data = System.DateTime.Now;
                            m_VersaoSoftware.Entidade.DataImplantacao = Arquivos.DataImplantacao;
                            m_VersaoSoftware.Entidade.Dependencias_CRC = string.Empty;
                            m_VersaoSoftware.Entidade.Dependencias_JSON = string.Empty;
                            RetornoSalva = m_VersaoSoftware.Salva();
                            // A failed save is only logged, at Log level, with the business
                            // object's three error messages; the loop goes on.
                            if (!RetornoSalva)
                            {
                                LoggerLMP.GeraMonitoramentoDownload(string.Format("VersaoSoftwareId={0}, MsgErroNaoTratado:{1}, MsgErroConcorrencia:{2}, MensagemErroCadastro:{3}", itemver.VersaoSoftwareId, m_VersaoSoftware.MsgErroNaoTratado, m_VersaoSoftware.MsgErroConcorrencia, m_VersaoSoftware.MensagemErroCadastro), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Log);
                            }

                            //Atualizando monitoramento
                            using (MonitoramentoVersaoSoftwareNegocio m_MonitoramentoVersaoSoftware = new MonitoramentoVersaoSoftwareNegocio(@as.StringConexao))
                            {
                                m_MonitoramentoVersaoSoftware.StringConexao = @as.StringConexao;
                                // Records the downloaded version on the product's monitoring row,
                                // which supplies VersaoLocal on the next pass.
                                if (m_MonitoramentoVersaoSoftware.Localiza("Produto=", ((int)itemver.Produto).ToString(), true))
                                {
                                    m_MonitoramentoVersaoSoftware.Entidade.UltimaVersaoDownload = Arquivos.Versao;
                                    m_MonitoramentoVersaoSoftware.Salva();
                                }
                            }
                        }
                    }

                }
            }
        }
    }

    /// <summary>
    /// Forwards API client log events to the download monitor log.
    /// </summary>
    void M_apiCallAdministrativo_OnGeraLog(object sender, cloud.zalvivik.comuns.portable.EventArgsShared.LogEventArgs e)
    {
        LoggerLMP.GeraMonitoramentoDownload(e.MontaLog(), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Log);
    }
}
