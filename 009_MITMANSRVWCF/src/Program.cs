using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.Componentes.Logger;
using System;
using System.ServiceProcess;
using System.Diagnostics;

namespace MIT_MAN_SRV_WCF
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        static void Main()
        {
            // Registered before anything else runs, so exceptions on any thread, including the
            // control thread, are written to the log before the process ends.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            // O CheckBanco cria um form nas threads do WCF: sem isso a thread fica com o contexto do WinForms (sem laço de
            // mensagens) e as chamadas assíncronas dentro da operação (WebClient do RSS) nunca retornam
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;

            // Under a debugger the control thread is started directly, without the service control
            // manager and without OnStart.
            if (Debugger.IsAttached)
            {
                new srvMitWcf().InicializaServico();

                /* Usado para depurar o serviço diretamente do Visual Studio
                 * em vez de instalar o Serviço no SO
                 */
            }
            else
            {
                ServiceBase[] ServicesToRun;
                ServicesToRun = new ServiceBase[] { new srvMitWcf() };
                ServiceBase.Run(ServicesToRun);
            }
        }

        /// <summary>
        /// This only logs. Objects that are not Exceptions are logged through the event args' own
        /// text.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            string Exception = string.Empty;

            if (e.ExceptionObject is Exception)
            {
                Exception ex = (Exception)e.ExceptionObject;
                Exception = ex.ToString();
            }
            else
                Exception = e.ToString();

            LoggerApp.GeraLogTXT("MIT_MAN_SRV_WCF", "Exception não tratada em srvMitWcf: " + Exception.ToString(), CategoriaLogAplicacao.Erro, "");
        }
    }
}
