/*
 * Queues log records from any thread and writes them through Logger.GeraLog on one background
 * thread per instance, in arrival order. AdicionaNaFila enqueues the record and signals an event,
 * and the thread empties the whole queue each time it wakes.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Alnolor.Componentes.Logger
{
    /// <summary>
    /// Base dos loggers assíncronos: AdicionaNaFila guarda o registro e uma thread em segundo plano
    /// grava os registros pela classe Logger, na ordem em que chegaram.
    /// </summary>
    public abstract class AlnolorLogAssincrono
    {
        private readonly ConcurrentQueue<LogAplicacaoEntidade> _fila = new ConcurrentQueue<LogAplicacaoEntidade>();
        private readonly AutoResetEvent _novoRegistro = new AutoResetEvent(false);
        private readonly Thread _threadGravacao;

        protected AlnolorLogAssincrono()
        {
            _threadGravacao = new Thread(GravaRegistros);
            _threadGravacao.Name = "ThreadLogAssincrono";
            _threadGravacao.IsBackground = true;
            _threadGravacao.Start();
        }

        public void AdicionaNaFila(LogAplicacaoEntidade log)
        {
            _fila.Enqueue(log);
            _novoRegistro.Set();
        }

        private void GravaRegistros()
        {
            while (true)
            {
                // Wakes on a signal or after one second. Several Set calls before a wait count as
                // one, which is why the inner loop drains everything queued.
                _novoRegistro.WaitOne(1000);
                LogAplicacaoEntidade log;
                while (_fila.TryDequeue(out log))
                {
                    // Errors are swallowed so that one failed write does not end the thread.
                    try
                    {
                        Logger.GeraLog(log.Mensagem, log.Tipo, log.Periferico, log.Referencia, log.Usuario);
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
