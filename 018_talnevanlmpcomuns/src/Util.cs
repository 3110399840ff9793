/*
 * Process and service helpers for the LMP programs: starting LMP.exe once, writing a restart
 * request file beside it, killing running LMP processes, starting the Windows service LMPService,
 * and starting or restarting the tray icon executable. The class also holds a product number table
 * built on first read and a parser for fixed-width character numbers. The only state kept between
 * calls is the lock used when starting LMP.exe and that table; everything else works on processes
 * and files found by name at call time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Security.Policy;
using System.Text;
using System.Threading;
using cloud.zalvivik.comuns.Enums;
using Newtonsoft.Json;
using Alnolor.Componentes;
using talnevan.lmp.comuns.Enums;
using talnevan.lmp.comuns.Log;
using talnevan.lmp.comuns.TOs;
using CategoriaLogAplicacao = Alnolor.Componentes.Logger.CategoriaLogAplicacao;

namespace talnevan.lmp.comuns
{
    public class Util
    {
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Serializes AbreExe32, so two threads cannot both see no LMP process and each start one.
        /// </summary>
        static object lockc32 = new object();
        /// <summary>
        /// Finds a top-level window titled LMP_NOTIFY and sends it a fixed message. SendMessage
        /// waits for the window to handle the message, and nothing happens when no such window
        /// exists.
        /// </summary>
        public static void DisposeTrayIcon()
        {
            IntPtr hNotifyWindow = FindWindow(null, "LMP_NOTIFY");
            if (hNotifyWindow != IntPtr.Zero)
            {
                SendMessage(hNotifyWindow, 0x401, IntPtr.Zero, IntPtr.Zero);

            }
        }
        private static Dictionary<ProdutosEnum, uint> _Produto;

        /// <summary>
        /// Each ProdutosEnum value gets one fixed number here. A product added to the enum also
        /// needs an entry here, or indexing the dictionary with it throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<ProdutosEnum, uint> Produto
        {
            get
            {
                if (_Produto == null)
                {
                    _Produto = new Dictionary<ProdutosEnum, uint>();
                    _Produto.Add(ProdutosEnum.Easylink, 1480677972);
                    _Produto.Add(ProdutosEnum.MWSEasy, 2778514831);
                    _Produto.Add(ProdutosEnum.Guardian, 2497884754);
                    _Produto.Add(ProdutosEnum.PCLink, 1103029352);
                    _Produto.Add(ProdutosEnum.MWSPro, 1285979772);
                    _Produto.Add(ProdutosEnum.MIT, 3296155125);
                    _Produto.Add(ProdutosEnum.Especial_Geral, 930121277);
                    _Produto.Add(ProdutosEnum.WSGuardian, 2070662671);
                    _Produto.Add(ProdutosEnum.MIE, 3915134762);
                }

                return _Produto;
            }
        }




        /// <summary>
        /// Parses a character buffer as an integer, with embedded NUL characters treated as the
        /// digit 0. For example, {'1','2','\0'} becomes "120" and returns 120. Text that is not an
        /// integer, or that overflows Int32, returns -1.
        /// </summary>
        public static int ConverteInteiro(char[] valor) 
        {
            int vr;
            string convStr = new string(valor);
            if (!Int32.TryParse(convStr.Replace('\0', '0'), out vr)) 
            {
                return -1;
            }
            return vr;
        }
        /// <summary>
        /// LMP.exe is started, with the wait that goes with it, before the request file is written
        /// into the same folder. This is an instance method, unlike the others, so callers need a
        /// Util object.
        /// </summary>
        public void CriaPedidoRestartLMP(string pastaApp)
        {
            AbreExe32(pastaApp);
            EInfoPedidoStart pedido = new EInfoPedidoStart();
            pedido.TipoPedido = EnumTipoPedido.RestartLMPService;
            string pathPedido = ObtemPedidoStart(pastaApp);
            // Replaces any earlier cpstart.json; with Encoding.UTF8 the file starts with a byte
            // order mark.
            File.WriteAllText(pathPedido, JsonConvert.SerializeObject(pedido), Encoding.UTF8);
        }

        public static string ObtemPedidoStart(string pasta)
        {
            var nomeArquivoPedido = Path.Combine(pasta, "cpstart.json");
            return nomeArquivoPedido;
        }

        /// <summary>
        /// Starts LMP.exe from the given folder only when no process named LMP is running. It then
        /// sleeps three seconds inside the lock, so concurrent callers block for that time.
        /// </summary>
        public static void AbreExe32(string pasta)
        {
            lock (lockc32)
            {
                int conta2 = Process.GetProcessesByName("LMP").Length;
                if (conta2 == 0)
                {
                    var exe32 = Path.Combine(pasta, "LMP.exe");
                    Process.Start(exe32);
                    Thread.Sleep(3000);
                }
            }
        }

        public static void StopLMPProcessesExceptService()
        {
            string procuraPor = "LMP";
            // Matches the exact process name LMP, with case sensitive comparison.
            var processes = Process.GetProcesses().Where(pr => pr.ProcessName == procuraPor);

            foreach (var process in processes)
            {
                try
                {
                    process.Kill();
                    // Waits with no timeout for each process to exit before moving to the next
                    // one.
                    process.WaitForExit();
                    Console.WriteLine($"Processo '{process.ProcessName}' parado com sucesso.");
                }
                catch (Exception ex)
                {
                    // A failure, such as a process that has already exited or access being denied,
                    // is written to the console and the loop continues.
                    Console.WriteLine($"Erro ao parar o processo '{process.ProcessName}': {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Starts LMPService only when its status is not Running, then waits up to 30 seconds for
        /// Running. A timeout, a missing service or a lack of rights ends in the catch, which logs
        /// the error and returns.
        /// </summary>
        public static void IniciaServicoLMPSeNaoTiverAtivo()
        {
            string serviceName = "LMPService";

                try
                {
                    // Iniciar o serviço
                ServiceController sc = new ServiceController(serviceName);
                if (sc.Status != ServiceControllerStatus.Running)
                {
                    LoggerLMP.GeraLog("Servico de nome: " + serviceName + " inicializando...", CategoriaLogAplicacao.SERVICO);
                    TimeSpan timeout = TimeSpan.FromSeconds(30);
                    sc.Start();

                    sc.WaitForStatus(ServiceControllerStatus.Running, timeout);
                    LoggerLMP.GeraLog("Servico de nome: " + serviceName + " inicializado com sucesso", CategoriaLogAplicacao.SERVICO);
                    }


                }
                catch (Exception ex)
                {
                    LoggerLMP.GeraLog("Erro ao iniciar o servico de nome: " + ex.Message, CategoriaLogAplicacao.ERRO);
                }
            
        }

        /// <summary>
        /// Starts TALNEVAN_LMP_TRAYICON.exe from the application base folder. It returns early when
        /// EhVazio reports that the list of processes with that name is not empty, and it silently
        /// skips a missing file.
        /// </summary>
        public static void IniciaTrayIcon()
        {
            try
            {
                // Nome do executável a verificar
                var appTrayIconPath = AppDomain.CurrentDomain.BaseDirectory;
                var fileFullPath = System.IO.Path.Combine(appTrayIconPath, @"TALNEVAN_LMP_TRAYICON.exe");
                var executableName = System.IO.Path.GetFileNameWithoutExtension(fileFullPath);
                Process[] processosExistentesComMesmoNome = System.Diagnostics.Process.GetProcessesByName(executableName);
                bool ehVazio = processosExistentesComMesmoNome.EhVazio<System.Diagnostics.Process>();

                if (!ehVazio)
                {
                    return;
                }
                else
                {
                    var iticonTray = fileFullPath;

                    if (System.IO.File.Exists(iticonTray)) 
                    {
                        System.Diagnostics.Process.Start(iticonTray);
                    }
                }                
            }
            catch (Exception ex)
            {
                LoggerLMP.GeraLog("Erro ao iniciar o tray icon: " + ex.Message, CategoriaLogAplicacao.ERRO);
            }
        }
        /// <summary>
        /// Unlike IniciaTrayIcon, this starts a new tray icon without checking for a running one,
        /// after DisposeTrayIcon has sent its message and the window has handled it.
        /// </summary>
        public static void ReiniciaTrayIcon()
        {
            try
            {
                DisposeTrayIcon();
                var appTrayIconPath = AppDomain.CurrentDomain.BaseDirectory;
                var iticonTray = System.IO.Path.Combine(appTrayIconPath, @"TALNEVAN_LMP_TRAYICON.exe");    
                if (System.IO.File.Exists(iticonTray))
                {
                    System.Diagnostics.Process.Start(iticonTray);
                }
            }
            catch (Exception ex)
            {
                LoggerLMP.GeraLog("Erro ao iniciar o tray icon: " + ex.Message, CategoriaLogAplicacao.ERRO);
            }
        }

    }
}
