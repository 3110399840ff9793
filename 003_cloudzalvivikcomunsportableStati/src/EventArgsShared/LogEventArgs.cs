/*
 * Carries one log line whose timestamp is the local clock at construction; MontaLog renders it as
 * day/month/year and 24-hour time, then the origin in brackets, then the message.
 */
using System;

namespace cloud.zalvivik.comuns.portable.EventArgsShared
{
    /// <summary>
    /// Linha de log gerada durante uma chamada de API.
    /// </summary>
    public class LogEventArgs : EventArgs
    {
        public LogEventArgs(string origem, string mensagem)
        {
            Data = DateTime.Now;
            Origem = origem;
            Mensagem = mensagem;
        }

        public DateTime Data { get; private set; }

        public string Origem { get; private set; }

        public string Mensagem { get; private set; }

        public string MontaLog()
        {
            return Data.ToString("dd/MM/yyyy HH:mm:ss") + " [" + Origem + "] " + Mensagem;
        }
    }
}
