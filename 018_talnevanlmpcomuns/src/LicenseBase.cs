/*
 * Keeps a per-instance licence list and a process-wide settings dictionary, and supplies helpers
 * shared by subclasses such as DownloadMonitor. IsCloudLicensed reads the cloud-licence flag from
 * the registry at most once every 5 seconds and returns the cached answer in between. The other
 * helpers describe the current process for error logs, gate IoT logging on a registry setting and
 * map product codes to device types. ConfigureIoTApi points the IoT device controller at the
 * configured environment and hooks its exception event.
 */
using cloud.zalvivik.comuns.portable.Static;
using cloud.zalvivik.LMP.Shared;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using priralix.iot.cloud.prix.core;
using priralix.iot.cloud.prix.core.Constantes;
using priralix.iot.cloud.prix.core.Enums;
using Alnolor.Componentes;
using System.Data.SqlClient;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.Log;
using System.Diagnostics;
using cloud.zalvivik.comuns.portable.EventArgsShared;
using priralix.iot.cloud.prix.core.API;
using priralix.iot.cloud.prix.core.TOs;
using talnevan.lmp.comuns.Negocio;
using cloud.zalvivik.comuns.TO;
using cloud.zalvivik.comuns.portable.Implementation;
using TOs = talnevan.lmp.comuns.TOs;

internal class LicenseBase
{
    public LicenseBase()
    {
    }

    /// <summary>
    /// This is null until SetLicences is called. SetLicences stores the caller's list object
    /// itself, so later changes the caller makes to that list are seen on the next read.
    /// </summary>
    List<TOs.DadoLicencaLMP> ItensConfiguracao { get; set; }

    public List<TOs.DadoLicencaLMP> GetLicences()
    {
        return this.ItensConfiguracao;
    }

    public void SetLicences(List<TOs.DadoLicencaLMP> licencas)
    {
        this.ItensConfiguracao = licencas;
    }

    /// <summary>
    /// Static, so one dictionary is shared by every instance; it starts empty, and SetSettingsCache
    /// replaces it whole.
    /// </summary>
    static Dictionary<string, string> ConfiguracoesIntegracao { get; set; } = new Dictionary<string, string>();

    public static Dictionary<string, string> GetSettingsCache()
    {
        return ConfiguracoesIntegracao;
    }

    public static void SetSettingsCache(Dictionary<string, string> configuracoes)
    {
        ConfiguracoesIntegracao = configuracoes;
    }

    /// <summary>
    /// Builds a one-line snapshot of the current time, the process start time, the thread count and
    /// the handle count. A null argument means the current process. Any exception while reading
    /// these becomes the returned text, so StartMonitor's catch block can call it without a new
    /// exception escaping.
    /// </summary>
    protected string DescribeProcess(Process processo)
    {
        try
        {
            if (processo == null)
            { processo = Process.GetCurrentProcess(); }
            return string.Format("Atualizado em {0} - Inicio em {1} - THD {2}:HND {3}", DateTime.Now.ToString(), processo.StartTime.ToString(), processo.Threads.Count, processo.HandleCount);
        }
        catch (Exception ex)
        {
            return "Erro exibido no monitor " + ex.Message;
        }
    }

    /// <summary>
    /// Shared cache for IsCloudLicensed: the stopwatch times the last registry read, and
    /// LicencaCloud holds its result.
    /// </summary>
    static Stopwatch m_cronometroLicencaLMPCloud = new Stopwatch();
    static bool LicencaCloud;
    /// <summary>
    /// Reloads when the cache was never filled or is at least 5 seconds old. For example, a load at
    /// 0 s serves calls at 3 s from cache, and a call at 5.2 s reads the registry again. The age
    /// check sits outside the lock, so two threads arriving together may both reload, one after the
    /// other.
    /// </summary>
    public static bool IsCloudLicensed()
    {
        if (!m_cronometroLicencaLMPCloud.IsRunning || m_cronometroLicencaLMPCloud.Elapsed.TotalSeconds >= 5)
        {
            lock (m_cronometroLicencaLMPCloud)
            {

                try
                {
                    ConfiguracaoLMP conf = new ConfiguracaoLMP();
                    conf.CarregaDoRegistro();
                    LicencaCloud = conf.LicencaCloud;
                }
                catch (Exception ex)
                {
                    // A failed read counts as not licensed and is logged. The finally restarts the
                    // stopwatch anyway, so a failing registry is retried after 5 seconds rather
                    // than on every call.
                    LicencaCloud = false;
                    LoggerLMP.GeraLog(string.Format("Instância com erro não foi possível resgatar configuraçãoLMP ao atualizar licença {0}", ex.ToString()), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
                }
                finally
                {
                    m_cronometroLicencaLMPCloud.Restart();
                }
            }
        }

        return LicencaCloud;
    }

    /// <summary>
    /// Reads the configuration from the registry on every call and writes to the IoT log only when
    /// GeraLogIoT is set. The logger receives method and class before the message.
    /// </summary>
    public static void LogIoT(string mensagem, string metodo, string classe)
    {
        ConfiguracaoLMP configuracao = new ConfiguracaoLMP();
        configuracao.CarregaDoRegistro();
        if (configuracao.GeraLogIoT)
        {
            LoggerLMP.GeraLogIoT(metodo, classe, mensagem, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Log);
        }
    }

    /// <summary>
    /// Groups product codes into device types. For example, the IND474, IND481, IND124 and IND482
    /// codes give Balanca, IND474_LAN gives Balanca and CBC430_Z gives TomadaEnergia. Any code not
    /// listed gives Outro, the same value the result starts with.
    /// </summary>
    protected EnumTipoDispositivo MapDeviceType(EnumProdutoTALNEVAN produto)
    {
        EnumTipoDispositivo result = EnumTipoDispositivo.Outro;
        switch (produto)
        {
            case EnumProdutoTALNEVAN.IND474:
            case EnumProdutoTALNEVAN.IND474_LAN:
            case EnumProdutoTALNEVAN.IND481:
            case EnumProdutoTALNEVAN.IND124:
            case EnumProdutoTALNEVAN.IND482:
                result = EnumTipoDispositivo.Balanca;
                break;
            case EnumProdutoTALNEVAN.CONT05:
            case EnumProdutoTALNEVAN.CONT10:
                result = EnumTipoDispositivo.SemForma;
                break;
            case EnumProdutoTALNEVAN.AIAr24:
            case EnumProdutoTALNEVAN.AIAr24_LAN:
            case EnumProdutoTALNEVAN.AIAr24_Z:
            case EnumProdutoTALNEVAN.RA921_Z:
            case EnumProdutoTALNEVAN.RA921:
            case EnumProdutoTALNEVAN.AIRIS_Omni:
            case EnumProdutoTALNEVAN.AIRIS_Omni_M:
            case EnumProdutoTALNEVAN.AIRIS_Omni_LAN:
            case EnumProdutoTALNEVAN.AIRIS_Omni_M_LAN:
            case EnumProdutoTALNEVAN.AIRIS_M:
                result = EnumTipoDispositivo.Antena;
                break;
            case EnumProdutoTALNEVAN.CBC430:
            case EnumProdutoTALNEVAN.CBC430_Z:
            case EnumProdutoTALNEVAN.CBC430_LAN:
                result = EnumTipoDispositivo.TomadaEnergia;
                break;
            case EnumProdutoTALNEVAN.AIRIS:
            case EnumProdutoTALNEVAN.AIRIS_Z:
            case EnumProdutoTALNEVAN.AIRIS_LAN:
            case EnumProdutoTALNEVAN.AIS002:
            case EnumProdutoTALNEVAN.AIS002_Z:
            case EnumProdutoTALNEVAN.AIS002_LAN:
                result = EnumTipoDispositivo.Beacon;
                break;
            case EnumProdutoTALNEVAN.SBM313:
            case EnumProdutoTALNEVAN.SBM313_LAN:
            case EnumProdutoTALNEVAN.SMM121:
            case EnumProdutoTALNEVAN.SIRIUS_T:
            case EnumProdutoTALNEVAN.SIRIUS_T_LAN:
            case EnumProdutoTALNEVAN.SIRIUS_LAN:
            case EnumProdutoTALNEVAN.LMR313:
            case EnumProdutoTALNEVAN.SIRIUS:
            case EnumProdutoTALNEVAN.RT300:
            case EnumProdutoTALNEVAN.RT300_LAN:
            case EnumProdutoTALNEVAN.LMR313_LAN:
            case EnumProdutoTALNEVAN.AIS001:
            case EnumProdutoTALNEVAN.AIS001_LAN:
                result = EnumTipoDispositivo.LeitorLMR;
                break;
            case EnumProdutoTALNEVAN.TBMCloud:
            case EnumProdutoTALNEVAN.GMX110:
            case EnumProdutoTALNEVAN.GMX110_Z:
            case EnumProdutoTALNEVAN.CUCA:
            case EnumProdutoTALNEVAN.IND469_LAN:
            case EnumProdutoTALNEVAN.IND469:
            case EnumProdutoTALNEVAN.IND469_ZAR:
            case EnumProdutoTALNEVAN.IND469_M:
            case EnumProdutoTALNEVAN.IND469_M_ZAR:
            case EnumProdutoTALNEVAN.IND469_M_BATERIA:
            case EnumProdutoTALNEVAN.CA_340:
            case EnumProdutoTALNEVAN.CA_341:
            case EnumProdutoTALNEVAN.CA_320:
            case EnumProdutoTALNEVAN.CA_330:
            case EnumProdutoTALNEVAN.CA_360:
            case EnumProdutoTALNEVAN.CA_120:
            case EnumProdutoTALNEVAN.CA_110:
            case EnumProdutoTALNEVAN.CA_190:
            case EnumProdutoTALNEVAN.CA_311:
            case EnumProdutoTALNEVAN.CA_130:
            case EnumProdutoTALNEVAN.CA_312:
            case EnumProdutoTALNEVAN.CA_315:
            case EnumProdutoTALNEVAN.CIA_IND469:
            case EnumProdutoTALNEVAN.CR125:
            case EnumProdutoTALNEVAN.CR250:
            case EnumProdutoTALNEVAN.CA_101:
            case EnumProdutoTALNEVAN.CA_103:
            case EnumProdutoTALNEVAN.CA_1050:
            case EnumProdutoTALNEVAN.CA_1001:
            case EnumProdutoTALNEVAN.CA_1002:
            case EnumProdutoTALNEVAN.CA_103_MINI:
            case EnumProdutoTALNEVAN.ACC_01:
            case EnumProdutoTALNEVAN.CA_1000:
            case EnumProdutoTALNEVAN.CA_310:
            case EnumProdutoTALNEVAN.CA_1010:
            case EnumProdutoTALNEVAN.IND434:
            case EnumProdutoTALNEVAN.IND434_Z:
            case EnumProdutoTALNEVAN.IND448:
            case EnumProdutoTALNEVAN.IND434_LAN:
            case EnumProdutoTALNEVAN.CA_331:
            case EnumProdutoTALNEVAN.CA_332:
            case EnumProdutoTALNEVAN.CA_361:
            case EnumProdutoTALNEVAN.IND423:
            case EnumProdutoTALNEVAN.IND423Z:
            case EnumProdutoTALNEVAN.IND430:
            case EnumProdutoTALNEVAN.WIND499Z:
            case EnumProdutoTALNEVAN.WIND499P:
            case EnumProdutoTALNEVAN.WIND500Z:
                result = EnumTipoDispositivo.Indicador;
                break;
            // Each QR-code reader variant maps to its own device type instead of a shared group.
            case EnumProdutoTALNEVAN.LeitorQRCodeAIAr24_LAN_WIFI:
                result = EnumTipoDispositivo.LeitorAIAr24_LAN_WIFI;
                break;
            case EnumProdutoTALNEVAN.LeitorQRCodeAIAr24_LAN:
                result = EnumTipoDispositivo.LeitorAIAr24_LAN;
                break;
            case EnumProdutoTALNEVAN.LeitorQRCodeAIAr24_Z:
                result = EnumTipoDispositivo.LeitorAIAr24_Z;
                break;

            default:
                result = EnumTipoDispositivo.Outro;
                break;
        }
        return result;
    }

    /// <summary>
    /// Loads the configuration and sets the IoT API address for the configured environment. It then
    /// removes and re-adds the static exception handler, so repeated calls leave a single
    /// subscription.
    /// </summary>
    public static void ConfigureIoTApi()
    {
        ConfiguracaoLMP configuracaoLMP = new ConfiguracaoLMP();
        configuracaoLMP.CarregaDoRegistro();
        IoTDevicesController.Objeto.UrlIotAPI = Canais.CanalUrlIoTAPI(configuracaoLMP.AmbienteIoT);
        IoTDevicesController.Objeto.OnIoTDeviceException -= new UnhandledExceptionEventHandler(m_EventoOnIoTDeviceException);
        IoTDevicesController.Objeto.OnIoTDeviceException += new UnhandledExceptionEventHandler(m_EventoOnIoTDeviceException);
    }

    /// <summary>
    /// Logs the exception's message and stack trace and, when present, the message of its first
    /// inner exception only.
    /// </summary>
    private static void m_EventoOnIoTDeviceException(object sender, UnhandledExceptionEventArgs e)
    {
        string text = "EventoOnIoTDeviceException: " + ((Exception)e.ExceptionObject).Message + Environment.NewLine + ((Exception)e.ExceptionObject).StackTrace;
        if (((Exception)e.ExceptionObject).InnerException != null)
        {
            text = text + Environment.NewLine + "EventoOnIoTDeviceException.InnerException: " + ((Exception)e.ExceptionObject).InnerException.Message;
        }
        LoggerLMP.GeraLog(text, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
    }
}
