/*
 * Appends timestamped lines to LogMitPlayerW.LOG, resolved against the current directory; the
 * shared lock serializes writers within this process only, not across processes.
 */
using System;
using System.IO;

namespace MIT_MAN_WEB
{
    public static class Logger
    {
        static object locker = new object();

        public static void GeraLog(string mensagem)
        {
            lock (locker)
            {
                string texto = "Data: " + DateTime.Now.ToString() + " " + "Mensagem: " + mensagem + Environment.NewLine;

                File.AppendAllText("LogMitPlayerW.LOG", texto);
            }
        }
    }
}
