/*
 * Runs a background broadcaster that sends queued, time-stamped status text to the clients of a
 * TCPServerAlnolor. Callers push text through AdicionaNaFila on the shared Instancia, and a thread
 * started by Inicializa drains the queue through RetiraDaFila about once a second. That thread
 * sends each line with CR LF appended. Both sides share one static lock around the queue.
 * Inicializa must run before anything is sent. Encerra stops the server, ends the loop, and
 * disposes and drops the singleton.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Alnolor.Componentes;

using Alnolor.MIT.Player.VO;
using Alnolor.MIT.Player.Enumerates;


namespace Alnolor.MIT.Player
{
    public class SinoticoController : IDisposable
    {
        /// <summary>
        /// Filled by AdicionaNaFila and emptied by RetiraDaFila, both under locker.
        /// </summary>
        private readonly Queue<String> filaMensagens = new Queue<String>();
        private TCPServerAlnolor serverSinotico;
        private static readonly Object locker = new Object();
        private Thread threadSinotico;
        /// <summary>
        /// Loop flag for MonitoraSinotico. Inicializa sets it and Encerra clears it; the loop only
        /// sees the change after its current one-second sleep.
        /// </summary>
        private Boolean threadSinoticoAtiva = false;
        private Boolean disposed;

        #region Construtores e Destrutores

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected void Dispose(Boolean disposing)
        {
            // The disposed flag makes repeated calls do nothing.
            if (!disposed)
            {
                // libera caso haja recursos.    
                if (disposing)
                {
                    if (serverSinotico != null) serverSinotico.Dispose();
                    if (filaMensagens != null) filaMensagens.Clear();
                }
                disposed = true;
            }
        }

        #endregion

        #region Recursos

        private static SinoticoController _objeto;

        /// <summary>
        /// Created on first read, and created again after Encerra has set _objeto back to null.
        /// </summary>
        public static SinoticoController Instancia
        {
            get
            {
                if (_objeto == null) _objeto = new SinoticoController();
                return _objeto;
            }
        }

        public void Inicializa()
        {
            serverSinotico = new TCPServerAlnolor();
            serverSinotico.UtilizaTimeoutCliente = false;
            serverSinotico.TimeOutParaDesconectarCliente = 30000;
            serverSinotico.Inicializa(10000);

            // Removing each handler before adding it keeps exactly one subscription per event.
            serverSinotico.OnConexaoClient -= serverSinotico_OnConexaoClient;
            serverSinotico.OnConexaoClient += serverSinotico_OnConexaoClient;
            serverSinotico.OnDesconexaoClient -= serverSinotico_OnDesconexaoClient;
            serverSinotico.OnDesconexaoClient += serverSinotico_OnDesconexaoClient;

            threadSinoticoAtiva = true;
            threadSinotico = new Thread(MonitoraSinotico);
            threadSinotico.IsBackground = true;
            threadSinotico.Start();
        }

        void serverSinotico_OnConexaoClient(object sender, DadosConexaoEventArgs e)
        {
            // Greets the new client at its own remote address, using the same CR LF ending as
            // queued messages.
            var buf = Metodos.ConvertStringToByteList(String.Format("Bem-vindo cliente {0} ao Sinótico do MIT-Player.", e.EnderecoRemetente));
            Array.Resize(ref buf, buf.Length + 2);
            buf[buf.Length - 2] = 0x0D;
            buf[buf.Length - 1] = 0x0A;
            serverSinotico.Envia(buf, buf.Length, e.EnderecoRemetente);
        }

        void serverSinotico_OnDesconexaoClient(object sender, DadosConexaoEventArgs e)
        {
            var buf = Metodos.ConvertStringToByteList(String.Format("Perdão de conexão com Sinótico do MIT-Player.", e.EnderecoRemetente));
            Array.Resize(ref buf, buf.Length + 2);
            buf[buf.Length - 2] = 0x0D;
            buf[buf.Length - 1] = 0x0A;
            serverSinotico.Envia(buf, buf.Length, e.EnderecoRemetente);
        }

        public void Encerra()
        {
            if (serverSinotico != null) serverSinotico.Para();
            threadSinoticoAtiva = false;

            // Disposing also clears the queue, so unsent messages are dropped. The next Instancia
            // read builds a new controller, which needs Inicializa again.
            if (_objeto != null)
            {
                _objeto.Dispose();
                _objeto = null;
            }
        }

        private void MonitoraSinotico()
        {
            try
            {
                while (threadSinoticoAtiva == true)
                {
                    var mensagem = String.Empty;

                    // Sends every pending message back to back. RetiraDaFila returns an empty
                    // string only when the queue is empty, because every queued entry carries a
                    // timestamp prefix.
                    do
                    {
                        mensagem = RetiraDaFila();
                        if (String.IsNullOrEmpty(mensagem) == false)
                        {
                            var buf = Metodos.ConvertStringToByteList(mensagem);
                            Array.Resize(ref buf, buf.Length + 2);
                            buf[buf.Length - 2] = 0x0D;
                            buf[buf.Length - 1] = 0x0A;
                            // Unlike the greeting in the connect handler, no target address is
                            // given here.
                            serverSinotico.Envia(buf, buf.Length);
                        }
                    }
                    while (String.IsNullOrEmpty(mensagem) == false);

                    Thread.Sleep(1000);
                }
            }
            catch (Exception e)
            {
                // Any exception ends the loop and its thread; only the exception message is
                // logged.
                LoggerApp.GeraLogErro(System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message);
            }
        }

        /// <summary>
        /// Treats msg as a composite format only when arguments are given, so ("Exibindo {0}.", x)
        /// becomes "Exibindo x.". The overload without arguments never calls String.Format, so
        /// braces in plain text stay as written.
        /// </summary>
        public void AdicionaNaFila(String msg, params Object[] parametros)
        {

            lock (locker)
            {
                if (parametros.Length > 0)
                {
                    msg = String.Format(msg, parametros);
                }

                if (MitController.DebugMode) LoggerApp.GeraLogExecucao("AdionaNaFila-Sinotico", msg);
                // Stored as "dd/MM/yyyy HH:mm:ss - text", using the local clock when the message
                // is queued, not when it is sent.
                filaMensagens.Enqueue(String.Format("{0:dd/MM/yyyy HH:mm:ss} - {1}", DateTime.Now, msg));
            }
        }

        public void AdicionaNaFila(String msg)
        {

            lock (locker)
            {
                if (MitController.DebugMode) LoggerApp.GeraLogExecucao("AdionaNaFila-Sinotico", msg);
                filaMensagens.Enqueue(String.Format("{0:dd/MM/yyyy HH:mm:ss} - {1}", DateTime.Now, msg));
            }
        }

        /// <summary>
        /// Returns String.Empty instead of throwing when nothing is queued.
        /// </summary>
        public String RetiraDaFila()
        {
            var retorno = String.Empty;
            lock (locker)
            {
                if (filaMensagens.Count > 0)
                    retorno = filaMensagens.Dequeue();
            }

            return retorno;
        }

        #endregion
    }
}
