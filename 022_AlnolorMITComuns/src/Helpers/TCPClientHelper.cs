/*
 * Sends one text message to a service over a new PTOL TCP connection per call and, when asked,
 * waits for the reply that carries the same opcode. The singleton's lock runs open, send, wait and
 * close as one step, so exchanges from different callers never overlap. EnviaMsgParaMitServer only
 * sends. EnviaERecebeMsgParaMitServer also waits and turns the reply text from JSON into queue
 * data.
 */
using System;
using System.Reflection;
using System.Threading;

using Alnolor.Componentes;
using Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns.TO;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.Comuns.Helpers
{
    /// <summary>
    /// Mensagens PTOL para o MitService7 (fila de atendimento): uma conexão por pedido; a resposta
    /// é a mensagem com o mesmo opcode que chegar na conexão, em JSON.
    /// </summary>
    public class TCPClientHelper
    {
        /// <summary>
        /// When this wait runs out, Envia still returns true, but the reply is null.
        /// </summary>
        private const int TEMPO_ESPERA_RESPOSTA_MS = 5000;

        private static readonly TCPClientHelper instancia = new TCPClientHelper();
        /// <summary>
        /// Held from open to close, so a caller can wait up to this timeout behind another caller's
        /// pending reply.
        /// </summary>
        private readonly object locker = new object();

        public static TCPClientHelper Instancia
        {
            get { return instancia; }
        }

        private TCPClientHelper()
        {
        }

        public bool EnviaMsgParaMitServer(string msg, OpcodeBalanca opCode, ConfiguracaoComunicaoVO infoManager)
        {
            string resposta;
            return Envia(msg, opCode, infoManager, false, out resposta);
        }

        /// <summary>
        /// Envia e espera a resposta; sem resposta, dadosFila volta vazio.
        /// </summary>
        public bool EnviaERecebeMsgParaMitServer(string msg, OpcodeBalanca opCode, ConfiguracaoComunicaoVO infoManager, out FilaAtendimentoMITDadosTO dadosFila)
        {
            string resposta;
            dadosFila = new FilaAtendimentoMITDadosTO();
            // False only when infoManager is null, the connection does not open or the send fails.
            // A missing reply still counts as success.
            if (!Envia(msg, opCode, infoManager, true, out resposta))
                return false;
            // A null reply, from a timeout, keeps the empty object created above.
            if (!String.IsNullOrEmpty(resposta))
                dadosFila = Newtonsoft.Json.JsonConvert.DeserializeObject<FilaAtendimentoMITDadosTO>(resposta);
            return true;
        }

        private bool Envia(string msg, OpcodeBalanca opCode, ConfiguracaoComunicaoVO infoManager, bool aguardaResposta, out string resposta)
        {
            resposta = null;
            if (infoManager == null)
                return false;

            // Two-digit text, so opcode value 7 becomes "07". This matches NumBytesOpCode = 2 and
            // the e.Opcode compared in the handler.
            string opCodeTexto = String.Format("{0:00}", (int)opCode);
            string recebido = null;
            using (ManualResetEvent chegou = new ManualResetEvent(false))
            using (PTOLClientTCP cliente = new PTOLClientTCP())
            {
                cliente.IP = infoManager.IPServidor;
                cliente.Porta = infoManager.PortaComunicaoMITPlayer;
                cliente.PTOL.Chave = infoManager.ChaveCriptografia;
                cliente.PTOL.ComCriptografia = true;
                cliente.PTOL.NumBytesOpCode = 2;
                cliente.PTOL.PossuiDadosBinarios = true;
                // Registered before the connection opens, so an early reply is not missed.
                // Messages with another opcode, or with no data, are ignored. Each byte maps to
                // the char of the same value, with no UTF-8 decoding.
                cliente.OnDadosValidos += (sender, e) =>
                {
                    if (e.Opcode != opCodeTexto || e.DadoPronto == null)
                        return;
                    char[] texto = new char[e.QtdBytes];
                    for (int i = 0; i < e.QtdBytes; i++)
                        texto[i] = (char)e.DadoPronto[i];
                    recebido = new String(texto);
                    chegou.Set();
                };

                lock (locker)
                {
                    if (!cliente.Abre())
                    {
                        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Não foi possível abrir a conexão TCP", CategoriaLogAplicacao.AVISO);
                        return false;
                    }
                    try
                    {
                        // Only the low byte of each char is sent.
                        byte[] dados = new byte[msg.Length];
                        for (int i = 0; i < msg.Length; i++)
                            dados[i] = (byte)msg[i];
                        cliente.PTOL.OpCode = opCodeTexto;
                        if (!cliente.Envia(dados, dados.Length))
                            return false;
                        // Without waiting, or after a timeout, resposta stays null.
                        if (aguardaResposta && chegou.WaitOne(TEMPO_ESPERA_RESPOSTA_MS))
                            resposta = recebido;
                        return true;
                    }
                    finally
                    {
                        // Runs on every path after a successful open, including a failed send.
                        cliente.Fecha();
                    }
                }
            }
        }
    }
}
