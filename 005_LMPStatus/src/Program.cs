/*
 * Entry point that sets the shared API log path and trace flag, then takes a named mutex so that
 * only one instance runs. The first process starts the tray icon and the LMP service if it is
 * inactive, then runs frPrincipal. Any later process only shows a translated notice.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

using LMPStatus;
using LMPStatus.Base;

namespace LMPStatus
{
    static class Program
    {
        /// <summary>
        /// Held in a static field so the mutex stays referenced for the whole run.
        /// </summary>
        private static Mutex mutex = null;
        private static readonly string appName = "LMPStatus";

        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            cloud.zalvivik.comuns.portable.Static.MetodosShared.ArquivoLog = System.IO.Path.Combine(Alnolor.Componentes.InfoProduto.AreaSalvacaoDadosComumInterop(), "LOG", "apiCall.txt");
            cloud.zalvivik.comuns.portable.Static.MetodosShared.GeraLogTrace = talnevan.lmp.comuns.LMPIni.GeraLogDebug;
            bool criadoNovo;

            // With initiallyOwned true, the creating process owns the mutex; a second process
            // opening the same name gets criadoNovo false.
            mutex = new Mutex(true, appName, out criadoNovo);
            if (criadoNovo)
            {
                ExecutaStatus(args);
            }
            else
            {

                // Informa que Existe já uma instância do programa em execução.
                talnevan.lmp.comuns.HelperLMP.MostrarMensagem(talnevan.lmp.comuns.Translate.Translate.TraduzTag(116, "Atenção!XXX") ?? "",
                                  talnevan.lmp.comuns.Translate.Translate.TraduzTag(196, "Já existe uma instância do aplicativo em execução.XXX") ?? "",
                                  MessageBoxIcon.Information);
            }
        }

        static void ExecutaStatus(string[] args)
        {
            bool resetConfig = false;
            if (args.Length >= 1)
            {
                // An exact, case-sensitive "/SET_ENV" anywhere in args makes frPrincipal receive
                // resetConfig true.
                if (args.Contains("/SET_ENV"))
                {
                    resetConfig = true;
                }
            }

            talnevan.lmp.comuns.Util.IniciaTrayIcon();
            talnevan.lmp.comuns.Util.IniciaServicoLMPSeNaoTiverAtivo();
            Application.Run(new frPrincipal(resetConfig));
            // Released only after Application.Run returns, so the name stays held while the main
            // form runs.
            mutex.ReleaseMutex();
        }
    }
}
