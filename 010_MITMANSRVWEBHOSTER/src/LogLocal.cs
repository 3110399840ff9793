/*
 * Writes service log lines either to the console or to the file at CaminhoLog, and writes to the
 * Windows event log on request. Log drops any message containing one of a fixed set of substrings
 * and timestamps the rest. When writing to the file, it retries a failed append. CaminhoLog must
 * be set before file logging works, and Program sets it at startup.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;


namespace MIT_MAN_SRV_WEB_HOSTER
{
    static class LogLocal
    {
        #region Propriedades

        /// <summary>
        /// Full path of the log file that Log appends to.
        /// </summary>
        public static string CaminhoLog
        {
            get;
            set;
        }

        /// <summary>
        /// When true, Log writes only to the console and never to the file.
        /// </summary>
        public static bool ExibirLogDNXNoConsole
        {
            get;
            set;
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Registers the source under the Application log the first time it is used. If that or the
        /// write throws, the message goes to the file log instead.
        /// </summary>
        public static void LogEventViewer(string msg)
        {
            try
            {

                if (!EventLog.SourceExists("MIT Player W"))
                    EventLog.CreateEventSource("MIT Player W", "Application");

                EventLog.WriteEntry("MIT Player W", msg, EventLogEntryType.Error);
            }
            catch (Exception)
            {
                LogLocal.Log(msg);
            }
        }

        /// <summary>
        /// log must not be null. The filter uses case-sensitive substring matching, so a line
        /// containing any listed text anywhere is dropped. This also applies to lines arriving
        /// through the hoster's redirected output.
        /// </summary>
        public static void Log(string log)
        {
            #region verifica se a mensagem de log em questão, é uma mensagem que NÃO queremos registrar

            // Todos offline erros de serviço que fecham a coneção ao finalizar , irão cair aqui!

            var msgsNaoLogar = new string[]{
             @"-fail: Microsoft.AspNetCore.Diagnostics.ExceptionHandlerMiddleware[0]",
"An unhandled exception has occurred: The operation was canceled.",
"System.OperationCanceledException: The operation was canceled.",
"System.Threading.CancellationToken.ThrowOperationCanceledException()",
"Microsoft.AspNetCore.Http.Extensions.StreamCopyOperation.<CopyToAsync>",
"System.Runtime.CompilerServices.TaskAwaiter.ThrowForNonSuccess(Task task)",
"System.Runtime.CompilerServices.TaskAwaiter.HandleNonSuccessAndDebuggerNotification(Task task)",
"Microsoft.AspNetCore.StaticFiles.StaticFileContext.<SendRangeAsync>",
"Microsoft.ApplicationInsights.AspNetCore.ExceptionTrackingMiddleware.<Invoke>",
"Microsoft.AspNetCore.Diagnostics.ExceptionHandlerMiddleware.<Invoke>",
"fail: Microsoft.AspNetCore.Server.Kestrel[13]",
"An unhandled exception was thrown by the application.",
"Microsoft.AspNetCore.StaticFiles.StaticFileContext.<SendAsync>",
"Microsoft.ApplicationInsights.AspNetCore.ExceptionTrackingMiddleware.<Invoke>",
"Microsoft.ApplicationInsights.AspNetCore.RequestTrackingMiddleware.<Invoke>",
"Microsoft.AspNetCore.Hosting.Internal.RequestServicesContainerMiddleware.<Invoke>",
"End of stack trace from previous location where exception was thrown",
" Microsoft.AspNetCore.Server.Kestrel.Internal.Http.Frame`1.<RequestProcessingAsync>",
"System.Threading.Tasks.TaskCanceledException: A task was canceled.",
"An unhandled exception has occurred: A task was canceled.",
"Fim do rastreamento de pilha do local anterior onde a"
            };

            foreach (var msgNaoLogar in msgsNaoLogar)
            {
                if (log.Contains(msgNaoLogar))
                    return;
            }
            #endregion

            // Date and time use the current culture's default format.
            string pattern = DateTime.Now.ToString() + "=> " + log + Environment.NewLine;

            if (LogLocal.ExibirLogDNXNoConsole)
            {
                try
                {
                    Console.WriteLine(pattern);
                }
                catch
                {
                }

                return;
            }

            // Up to three attempts, 100 ms apart. If all fail, the message is lost without any
            // error.
            for (int i = 1; i <= 3; i++)
            {
                try
                {
                    File.AppendAllText(CaminhoLog, pattern);
                    break;
                }
                catch
                {
                    Thread.Sleep(100);
                }
            }
        }

        #endregion
    }
}
