/*
 * Points the shared log at a file and sets its trace flag, then starts ServidorLicenciamento in
 * one of two ways: called directly when a debugger is attached, or handed to the Windows service
 * control manager otherwise.
 */
using cloud.zalvivik.comuns.portable.Static;
using System.ServiceProcess;
using talnevan.lmp.comuns;
using Alnolor.Componentes;

namespace LMPService
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            MetodosShared.ArquivoLog = System.IO.Path.Combine(InfoProduto.AreaSalvacaoDadosComumInterop(), "LOG", "apiCall.txt");
            MetodosShared.GeraLogTrace = LMPIni.GeraLogDebug;

            if (System.Diagnostics.Debugger.IsAttached)
            {
                // ServiceBase.Run only works when the service control manager starts the process,
                // so debugging calls IniciaServico directly; the using block disposes the instance
                // once that call returns.
                using (var nav = new ServidorLicenciamento())
                {
                    nav.IniciaServico(false);
                }
            }
            else
            {
                ServiceBase[] servicesToRun = new ServiceBase[]
                {
                    new ServidorLicenciamento()
                };

                // Blocks until the service control manager stops the service.
                ServiceBase.Run(servicesToRun);
            }
        }
    }
}
