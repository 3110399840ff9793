/*
 * Pairs an inbound and an outbound PTOL with one remote IP, and sends queued outgoing messages
 * from its own background thread. Inicializa must run first: it stores the protocols and IP and
 * starts the sender thread. AdicionaMsg may then be called from any thread to enqueue a message.
 * The loop passes each message, with Protocolo_Out, to
 * MitController.Instancia.ProcessaEnvioMensagemTCP. Encerra clears the loop flag, stops and
 * disposes both protocols, and then waits briefly for the thread.
 */
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace MIT_MAN_SRV.Controller
{
    class DadosTcpMIT
    {
        /// <summary>
        /// Loop condition for the sender thread. It is set to true before the thread starts and
        /// cleared by Encerra.
        /// </summary>
        private bool threadAtiva;
        private readonly ConcurrentQueue<DadosEnvioMsgTCP> filaMsgsParaEnvio = new ConcurrentQueue<DadosEnvioMsgTCP>();
        private Thread threadEnviaMsgTCP;
        public PTOL Protocolo_In { get; set; }
        public PTOL Protocolo_Out { get; set; }
        public string IP { get; set; }

        public void Inicializa(PTOL protocolo_In, PTOL protocolo_Out, string ipRemetente)
        {
            Protocolo_In = protocolo_In;
            Protocolo_Out = protocolo_Out;
            IP = ipRemetente;

            threadAtiva = true;
            threadEnviaMsgTCP = new Thread(ControleThreadEnviaMsgTCP);
            threadEnviaMsgTCP.Name = "MIT 7 - threadEnviaMsgTCP IP " + ipRemetente;
            // Marked as background so a leftover sender thread does not keep the process alive.
            threadEnviaMsgTCP.IsBackground = true;
            threadEnviaMsgTCP.Start();
        }

        public void Encerra()
        {
            try
            {
                threadAtiva = false;
                Protocolo_In.PararTratamento(true, true);
                Protocolo_In.Dispose();
                Protocolo_Out.Dispose();

                // Waits at most 100 ms for the loop to see the cleared flag, then aborts the
                // thread.
                if (!threadEnviaMsgTCP.Join(100))
                    threadEnviaMsgTCP.Abort();
            }
            catch { }
        }

        internal void AdicionaMsg(DadosEnvioMsgTCP msg)
        {
            filaMsgsParaEnvio.Enqueue(msg);
        }

        private void ControleThreadEnviaMsgTCP()
        {
            DadosEnvioMsgTCP msg = null;
            while (threadAtiva)
            {
                try
                {
                    // Reset on each pass so that a failed dequeue is not taken for the previous
                    // message.
                    msg = null;
                    if (filaMsgsParaEnvio.Count > 0)
                        filaMsgsParaEnvio.TryDequeue(out msg);
                    if (msg != null)
                    {
                        MitController.Instancia.ProcessaEnvioMensagemTCP(msg.Msg, msg.EnderecoIP, msg.OpCode, Protocolo_Out);
                    }
                    else
                    {
                        // Sleeps 1 ms when the queue is empty so the polling loop does not spin.
                        Thread.Sleep(1);
                    }
                }
                catch (Exception ex)
                {
                    // Logs the error with the IP and keeps looping, so one failed send does not
                    // stop the rest of the queue.
                    LoggerApp.GeraLogTXT(System.Reflection.MethodBase.GetCurrentMethod().Name, String.Format("Ip: {0} - {1}", IP, ex.Message),
                                         Alnolor.Componentes.Logger.CategoriaLogAplicacao.Aviso, "");
                    Thread.Sleep(1);
                }
            }
        }
    }
}
