/*
 * Entry point for the service process. It registers a global logger for unhandled exceptions and
 * turns on ModoDebug if any argument is DEBUG. It then sets the logger's application name. With no
 * debugger attached it runs MitService7 through ServiceBase.Run; with a debugger attached it
 * starts MitController directly.
 */
using MIT_MAN_SRV.Controller;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using System;
using System.Diagnostics;
using System.ServiceProcess;


namespace MIT_MAN_SRV
{
    static class Program
    {
        /// <summary>
        /// Becomes true when any argument, trimmed and upper-cased, equals DEBUG; for example "
        /// debug " matches.
        /// </summary>
        public static bool ModoDebug = false;

        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        static void Main(string[] args)
        {
            // Registered before anything else so that failures in the rest of Main are also
            // logged.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            foreach (String param in args)
            {
                if (param.Trim().ToUpper().Equals("DEBUG"))
                    ModoDebug = true;
            }
            Alnolor.Componentes.Logger.Logger.NomeAplicacao = "MITService7";
            // ServiceBase.Run needs the service control manager, so under a debugger the
            // controller is started in-process instead.
            if (!Debugger.IsAttached)
            {
                try
                {
                    ServiceBase.Run(new MitService7());
                }
                catch (Exception exc)
                {
                    // Failures from ServiceBase.Run are logged as errors, and Main then returns.
                    LoggerApp.GeraLogTXT(System.Reflection.MethodBase.GetCurrentMethod().Name,
                                         exc.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro, "");
                }
            }
            else
            {
                // Debugger is attached, nao usa o serviço
                MitController.Instancia.Inicializa();
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            string exceptionMessage = string.Empty;
            // ExceptionObject need not be an Exception, so in that case the event args' ToString
            // is logged instead.
            if (e.ExceptionObject is Exception)
                exceptionMessage = (e.ExceptionObject as Exception).ToString();
            else
                exceptionMessage = e.ToString();
            LoggerApp.GeraLogTXT("MIT_MAN_SRV", "Exception não tratada em Mit Service: " + exceptionMessage
                , Alnolor.Componentes.Logger.CategoriaLogAplicacao.Aviso, "");
        }
    }
}
