namespace Alnolor.MIT.Player
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using Alnolor.Componentes;
    using System.IO;

    internal delegate void MetodoGeracaoModelo();
    internal static class Program    
    {
        // Para evitar que vire um serviço com múltiplas instâncias, ficou "programado" que múltiplas instâncias irão fechar elas mesmas

        #region Métodos
        /// <summary>
        ///  Verifica se o aplicativo já esta aberto.
        /// </summary>
        /// <returns></returns>
        private static bool EstaRodando()
        {
            bool find = false;

            foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses())
            {
                String processFullName;
                // Sob o Mono o nome é lido agora: um processo encerrado desde a lista é pulado.
                try { processFullName = p.ProcessName; }
                catch (InvalidOperationException) { continue; }
                String productFullName = Application.ProductName;
                // Sob o Mono todo processo gerenciado se chama mono-sgen: o player é reconhecido pelo
                // seu exe entre os módulos que o processo carregou.
                if ((processFullName == productFullName || (processFullName.StartsWith("mono") && CarregouExe(p, Path.GetFileName(Application.ExecutablePath))))
                    && p.Id != System.Diagnostics.Process.GetCurrentProcess().Id)
                {
                    find = true;
                    break;
                }
            }
            return find;
        }

        /// <summary>
        /// Informa se o processo carregou o exe informado (processos de outro usuário ou já
        /// encerrados contam como não).
        /// </summary>
        private static bool CarregouExe(Process p, String exe)
        {
            try
            {
                foreach (ProcessModule m in p.Modules)
                    if (m.ModuleName == exe)
                        return true;
            }
            catch { };
            return false;
        }

        /// <summary>
        /// Ponto de entrada do aplicativo 
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // Força o uso da cultura para normalizar o uso de valores de moeda e datas.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("pt-BR");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Matching is by substring, so any argument containing "RESTART" counts; in that case
            // args[1] must hold the previous process id.
            if (VerificaExistenciaDeArgumento(args, "RESTART"))
            {
                // o primeiro argumento nessa situação será o ID do processo
                int idProcesso = Convert.ToInt32(args[1]);

                try
                {
                    // Waits at most 5000 ms for the previous instance. If it has already exited,
                    // the lookup throws and the error is ignored, so startup continues. HasExited
                    // is polled: under Mono WaitForExit does not wait for a process that is not a
                    // child, and the single-instance check below would find the previous one.
                    using (Process processoMitPlayer = Process.GetProcessById(idProcesso))
                    {
                        for (int i = 0; i < 50 && !processoMitPlayer.HasExited; i++)
                            System.Threading.Thread.Sleep(100);
                    }
                }
                catch { };

            }

            // A true result means the fonts were installed and a machine restart was started, so
            // the player is not opened.
            if (!RegistraFontes())
            {
                // O parâmetro "debug" na entrada do aplicativo deve iniciar o modo debug do mitcontroller. enquanto não
                // for resolvida a entrada destes argumento na fase de instalação do aplicativo
                MitController.DebugMode = VerificaExistenciaDeArgumento(args, "DEBUG");

                // A DEBUG.txt flag file created less than 5 days ago turns on debug mode. An older
                // one is deleted, so a file created 6 days ago leaves debug mode as the argument
                // set it.
                string nomePersonalizadoRastreioDebug = InfoProduto.AreaSalvacaoDadosComum() + "\\DEBUG.txt";

                if (File.Exists(nomePersonalizadoRastreioDebug))
                {
                    FileInfo f = new FileInfo(nomePersonalizadoRastreioDebug);
                    if (DateTime.Now.Subtract(f.CreationTime).TotalDays >= 5)
                    {
                        try
                        {
                            File.Delete(nomePersonalizadoRastreioDebug);
                            LoggerApp.GeraLogExecucao(System.Reflection.MethodBase.GetCurrentMethod().Name, "Arquivo vencido : " + nomePersonalizadoRastreioDebug);
                        }
                        catch { };
                    }
                    else
                        MitController.DebugMode = true;
                }
                try
                {
                    // Another process with the product name and a different id means an instance
                    // is already open, so this one exits without showing anything.
                    if (!EstaRodando())
                    {
                        LoggerApp.GeraLogExecucao(System.Reflection.MethodBase.GetCurrentMethod().Name, "MIT-PLAYER INICIADO");
                        // cadastra método para captura de exceções não tratadas
                        Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ApplicationThreadException);

                        TScan.Instancia.Aplicacao = "MIT PLAYER";
                        TScan.Instancia.Versao = "1.3.21";
                        TScan.Instancia.Start();

                        frPrincipal principal = new frPrincipal();
                        Application.Run(principal);

                        // Reached only after the main form closes normally.
                        TScan.Instancia.Stop();
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        LoggerApp.GeraLogErro(System.Reflection.MethodBase.GetCurrentMethod().Name, string.Format("Exception Message {0}; StackTrace {1}", ex.Message, ex.StackTrace));
                    }
                    catch (Exception ex2)
                    {
                        // Fallback used when the logger itself fails.
                        File.AppendAllText(@"c:\erro.txt", string.Format("{0} - {1}", DateTime.Now, ex2.Message));
                    };
                }
            }
        }

        /// <summary>
        /// Returns true only when the font script ran and the user did not press "Adiar". If
        /// restart is postponed, the script stays and runs again on the next start.
        /// </summary>
        private static bool RegistraFontes()
        {
            bool retorno = false;
            try
            {
                // Se tiver o script adiciona as fontes anexadas a ele, isso garante o uso dos bacodes importados
                string nomeScript = InfoProduto.AreaSalvacaoDadosComum() + "\\ADD_FONTS.cmd";

                if (File.Exists(nomeScript))
                {
                    Util.Metodos.ExecutaCmd(nomeScript, string.Empty, false);

                    frMensagemComTempo f = new frMensagemComTempo(10, "Atualização realizada com sucesso. O MIT Player será reiniciado", "Atenção", false, true, "Adiar");
                    f.ShowDialog();

                    if (!f.BotaoAlternativoPressionado)
                    {
                        // Como o MIT reiniciará tem que apagar o arquivo para nao ficar em loop
                        File.SetAttributes(nomeScript, FileAttributes.Normal);
                        File.Delete(nomeScript);

                        Reiniciar();

                        retorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    LoggerApp.GeraLogErro(System.Reflection.MethodBase.GetCurrentMethod().Name, string.Format("Exception Message {0}; StackTrace {1}", ex.Message, ex.StackTrace));
                }
                catch (Exception ex2)
                {
                    File.AppendAllText(@"c:\erro.txt", string.Format("{0} - {1}", DateTime.Now, ex2.Message));
                };
            }

            return retorno;

        }

        private static void Reiniciar()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();

            startInfo.FileName = "cmd";

            startInfo.WindowStyle = ProcessWindowStyle.Hidden;

            // Restarts immediately with no delay, and -g relaunches registered applications after
            // the reboot.
            startInfo.Arguments = @"/C shutdown -t 0 -g";

            Process.Start(startInfo);

        }

        /// <summary>
        /// Método para tratamento de exceções não tratadas
        /// </summary>
        private static void ApplicationThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            LoggerApp.GeraLogErro(System.Reflection.MethodBase.GetCurrentMethod().Name, string.Format("Exception Message {0}; StackTrace {1}", e.Exception.Message, e.Exception.StackTrace));
        }

        /// <summary>
        /// Verifica se existe o parametro enviado na entrada dos argumentos do aplicativo
        /// </summary>
        /// <param name="args">Matriz de strings passada como parametros pela aplicação</param>
        /// <param name="argumento">Argumento a ser avaliado   </param>
        /// <returns></returns>
        public static bool VerificaExistenciaDeArgumento(string[] args, string argumento)
        {
            // Case-insensitive substring search that stops at the first match. An empty args array
            // returns false.
            bool retorno = false;
            int iWhile = 0;

            while (!retorno && iWhile < args.Length)
            {
                retorno = args[iWhile].ToUpper().Contains(argumento.ToUpper());
                iWhile += 1;
            }

            return retorno;

        }
        #endregion
    }
}
