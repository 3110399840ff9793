/*
 * Queues log messages and writes them to the Windows event log "LMP_Service" on a background
 * thread. GravaLog enqueues an entry and starts the thread when the flag says none is running. The
 * thread drains the queue until it is empty or Pausada is set, then clears the flag so the next
 * GravaLog or Reinicializa starts a new one. A single shared instance is reached through Objeto.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;

namespace talnevan.lmp.comuns.Erros
{
    public class LogHK
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool fPausada;
        private static LogHK objeto;
        private bool pThreadLigada = false;
        private readonly ConcurrentQueue<LogEntryInfo> LogPresenters = new ConcurrentQueue<LogEntryInfo>();
        private Thread thrLog = null;

        public bool Pausada { get => fPausada; set => fPausada = value; }

        /// <summary>
        /// Creates the instance lazily on first access, with Pausada set to false.
        /// </summary>
        public static LogHK Objeto
        {
            get
            {
                if (objeto == null)
                {
                    objeto = new LogHK();
                    objeto.Pausada = false;
                }

                return objeto;
            }
        }

        /// <summary>
        /// Restarts draining of any entries left in the queue, for example after Pausada was
        /// cleared.
        /// </summary>
        public void Reinicializa()
        {
            LogaFilaLog();
        }

        private void LogaFilaLog()
        {
            if (!pThreadLigada)
            {
                pThreadLigada = true;
                thrLog = new Thread(ThreadLog);
                thrLog.Name = "ThreadLog";
                thrLog.IsBackground = true;
                thrLog.Start();
            }

        }

        public void ThreadLog()
        {

            // Setting Pausada stops the loop after the current entry. Queued entries stay until a
            // new thread is started.
            while (LogPresenters.Count != 0 && !Pausada)
            {
                LogEntryInfo logPresenter = null;
                if (LogPresenters.TryDequeue(out logPresenter))
                {
                    try
                    {
                        // On non-Windows platforms, entries are dequeued and dropped.
                        OperatingSystem os = Environment.OSVersion;

                        if (os.Platform == PlatformID.Win32NT)
                        {
                            using (EventLog log = new EventLog("LMP_Service"))
                            {
                                // The event id is the log's current entry count. Any failure while
                                // writing is swallowed, and that entry is lost.
                                EventInstance eventInstance = new EventInstance(log.Entries.Count, 0, logPresenter.GetEntryType());

                                // Atribui informacões ao objeto EventLog
                                log.Source = "LMP_Service";
                                if (!EventLog.SourceExists("LMP_Service"))
                                {
                                    EventLog.CreateEventSource("LMP_Service", "LMP_Service");
                                }

                                // Grava uma entrada no log
                                log.WriteEvent(eventInstance, new object[] { logPresenter.GetSource() });
                            }
                        }

                    }
                    catch
                    { }
                }

            }
            // Clearing the flag lets the next GravaLog start a fresh thread.
            pThreadLigada = false;
        }

        public void GravaLog(string mensagem)
        {
            GravaLog(mensagem, EventLogEntryType.Error);
        }


        public void GravaLog(string mensagem, EventLogEntryType tipoMensagemLog)
        {
            LogEntryInfo entradaLog = new LogEntryInfo();
            entradaLog.SetSource(mensagem);
            entradaLog.SetEntryType(tipoMensagemLog);
            LogPresenters.Enqueue(entradaLog);
            LogaFilaLog();
        }
    }
}
