/*
 * Keeps a background thread connected over TCP to ip:porta. Each chunk of bytes it reads is stored
 * as text in MensagemRecebida, and then OnMensagemRecebida is raised on that same thread. When the
 * connection fails or the peer closes it, the thread logs the error (only while still active),
 * waits and connects again. Encerra stops the loop by clearing threadSinoticoAtiva and closing the
 * current client, which breaks a blocked Read. Inicializa calls Encerra first, so one instance
 * runs at most one monitoring thread.
 */
using System;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

using Alnolor.Componentes;
using Alnolor.Componentes.Logger;

namespace Alnolor.MIT.Comuns.Controller
{
    /// <summary>
    /// Acompanha ao vivo as mensagens de status de um MIT Player: conecta no servidor de sinótico
    /// do player (texto, linhas terminadas em CR LF) e avisa cada trecho recebido em
    /// OnMensagemRecebida. Sem conexão, tenta de novo a cada 5 s até Encerra.
    /// </summary>
    public class SinoticoController
    {
        /// <summary>
        /// Pause between a dropped or failed connection and the next attempt.
        /// </summary>
        private const int TEMPO_RECONEXAO_MS = 5000;

        private string ip;
        private int porta;
        private Thread threadSinotico;
        private bool threadSinoticoAtiva;
        /// <summary>
        /// Shared by the monitoring thread and Encerra: the using sets it, the finally clears it.
        /// </summary>
        private TcpClient cliente;

        /// <summary>
        /// Último trecho recebido do player.
        /// </summary>
        public string MensagemRecebida { get; private set; }

        public event EventHandler OnMensagemRecebida;

        public void Inicializa(string ip, int porta)
        {
            // Stops any earlier thread before ip and porta are replaced, so a second call restarts
            // instead of adding a thread.
            Encerra();
            this.ip = ip;
            this.porta = porta;
            threadSinoticoAtiva = true;
            threadSinotico = new Thread(MonitoraSinotico);
            threadSinotico.IsBackground = true;
            threadSinotico.Name = "Sinotico_" + ip;
            threadSinotico.Start();
        }

        public void Encerra()
        {
            threadSinoticoAtiva = false;
            // Local copy, because the monitoring thread can set cliente to null between the check
            // and Close.
            TcpClient atual = cliente;
            if (atual != null)
                atual.Close();
            // Skips the join when Encerra runs on the monitoring thread itself, for example from
            // an event handler, since that thread cannot finish while it waits on itself.
            if (threadSinotico != null && threadSinotico != Thread.CurrentThread)
                threadSinotico.Join(2000);
            threadSinotico = null;
        }

        private void MonitoraSinotico()
        {
            byte[] buffer = new byte[4096];
            while (threadSinoticoAtiva)
            {
                try
                {
                    // A new client for each attempt; the using disposes it whether reading ends
                    // normally or throws.
                    using (cliente = new TcpClient())
                    {
                        cliente.Connect(ip, porta);
                        NetworkStream stream = cliente.GetStream();
                        int lidos;
                        // Read returns 0 when the player closes the connection, which leads to the
                        // reconnection pause.
                        while (threadSinoticoAtiva && (lidos = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            // Copies exactly lidos bytes, so a 10-byte read after a 100-byte one
                            // does not carry the 90 stale bytes left in buffer.
                            byte[] dados = new byte[lidos];
                            Array.Copy(buffer, dados, lidos);
                            MensagemRecebida = Metodos.ConvertByteListToString(dados);
                            if (OnMensagemRecebida != null)
                                OnMensagemRecebida(this, EventArgs.Empty);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After Encerra, the exception raised by closing the socket is expected and is
                    // not logged.
                    if (threadSinoticoAtiva)
                        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("{0}:{1} - {2}", ip, porta, ex.Message), CategoriaLogAplicacao.MITPlayer);
                }
                finally
                {
                    cliente = null;
                }
                if (threadSinoticoAtiva)
                {
                    FuncoesGerais.Wait(TEMPO_RECONEXAO_MS, ref threadSinoticoAtiva);
                }
            }
        }
    }
}
