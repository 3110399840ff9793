/*
 * Entry point for the service executable. It installs a last-chance exception logger and sets the
 * log file path. It then either runs the service logic directly when a debugger is attached or
 * hands the service to the service control manager.
 */
using System;
using System.ServiceProcess;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;


namespace MIT_MAN_SRV_WEB_HOSTER
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            // Registered first so that exceptions thrown during the rest of startup are logged
            // too.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            LogLocal.CaminhoLog = System.IO.Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), System.Configuration.ConfigurationManager.AppSettings["caminhoLog"]);

            // DEBUG
            if (System.Diagnostics.Debugger.IsAttached)
            {
                LogLocal.Log("Iniciando serviço em modo deputaração");

                // With a debugger attached, the service is started in-process through Inicia
                // instead of through ServiceBase.Run.
                srvServiceHoster MeuProcessoTeste = new srvServiceHoster();
                MeuProcessoTeste.Inicia();
                return;
            }

            // RELEASE
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new srvServiceHoster() 
			};
            LogLocal.Log("Iniciando serviço em modo release");
            // Blocks until the service stops.
            ServiceBase.Run(ServicesToRun);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            string result = string.Empty;

            // ExceptionObject may be any object. Non-Exception values are logged through the event
            // args' ToString.
            if (e.ExceptionObject is Exception)
            {
                var ex = (Exception)e.ExceptionObject;
                result = ex.ToString();
            }
            else
                result = e.ToString();


            LoggerApp.GeraLogTXT("MIT_MAN_SRV_WCF()", "Exception não tratada em MIT_MAN_SRV_WEB_HOSTER: " + result.ToString(), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro, "");
        }
    }
}
