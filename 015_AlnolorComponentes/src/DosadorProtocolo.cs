/*
 * Turns a byte stream from a dosing device into CR/LF-terminated text messages, and builds
 * outgoing packets that end with the same terminator. Incoming bytes pass through two state
 * methods held in maquina. AguardaCR stores bytes in msgRec until a 13 arrives.
 * FazTratamentoDadoRecebido then decodes the stored bytes as ASCII, takes the first two characters
 * as the identifier and lets TrataChegadaMensagem choose a Trata* method that fills status, weight
 * or error fields before OnMensagemPronta is raised. AguardaLF waits for the 10 that resets the
 * byte count for the next message. Exceptions inside the Trata* methods are caught and written
 * into MensagemErro, so they do not escape.
 */
using System;
using System.Text;

namespace Alnolor.Componentes
{
    public class DosadorProtocolo : Protocolo
    {
        /// <summary>
        /// Raised once for each non-empty message, after parsing. With no subscriber attached, a
        /// completed message is neither parsed nor reported.
        /// </summary>
        public event DosadorEventHandler OnMensagemPronta;

        /// <summary>
        /// Construtor
        /// </summary>
        public DosadorProtocolo()
        {
            // The receiver starts in AguardaCR, so storing begins with the first byte received.
            // bytesMsgRec is reset only by AguardaLF.
            maquina = new FuncaoMaquinaEstado(AguardaCR);
        }

        /// <summary>
        /// Aguarda a chegada do 10, se nao chegar volta ao estado de espera.
        /// </summary>
        /// <param name="valByte"></param>
        private void AguardaLF(byte valByte)
        {
            // Any byte other than 10 is ignored and the state stays AguardaLF, so bytes that
            // arrive between the CR and the LF never reach msgRec.
            if (valByte == 10)
            {
                maquina = new FuncaoMaquinaEstado(AguardaCR);
                // The count is reset at the LF, not at the CR, so msgRec and bytesMsgRec still
                // hold the finished message while its event is raised from AguardaCR.
                bytesMsgRec = 0;
            }
        }

        /// <summary>
        /// Aguarda chegada do 13, se nao chegou continua acumulando a mensagem
        /// </summary>
        /// <param name="valByte"></param>
        private void AguardaCR(byte valByte)
        {
            // A CR ends the message. The state switches to AguardaLF before the event is raised,
            // and the CR itself is not stored.
            if (valByte == 13)
            {
                maquina = new FuncaoMaquinaEstado(AguardaLF);
                FazTratamentoDadoRecebido();
            }
            else if (bytesMsgRec < msgRec.Length)
            {
                // Bytes beyond msgRec.Length are dropped while the machine keeps waiting for the
                // CR, so an over-long message is cut to its first msgRec.Length bytes.
                msgRec[bytesMsgRec] = valByte;
                bytesMsgRec++;
            }
        }

        /// <summary>
        /// Faz tratamento dos dados recebidos - Vai Para o Listener
        /// </summary>
        public virtual void FazTratamentoDadoRecebido()
        {
            if (OnMensagemPronta != null)
            {
                // A CR that comes right after the previous LF gives a count of 0, and no event is
                // raised for it.
                if (bytesMsgRec > 0)
                {
                    DosadorEventArgs Eventos = new DosadorEventArgs();
                    // Each stored byte becomes one character. ASCII decoding turns bytes above 127
                    // into '?', which the handlers read as the error marker.
                    Eventos.MensagemPronta = System.Text.Encoding.ASCII.GetString(msgRec, 0, bytesMsgRec);
                    // The first two characters select the handler in TrataChegadaMensagem; a
                    // one-character message keeps its single character, which matches no handler.
                    Eventos.Identificador = Eventos.MensagemPronta.Substring(0, Math.Min(2, Eventos.MensagemPronta.Length));

                    // Inicializa variáveis
                    Eventos.MensagemTemporaria = 0;

                    // Faz tratamento da mensagem
                    Eventos = TrataChegadaMensagem(Eventos);

                    // The event goes out even when no handler matched the identifier or a handler
                    // filled MensagemErro, so subscribers have to check those fields themselves.
                    OnMensagemPronta(this, Eventos);
                }
            }
        }

        /// <summary>
        /// Cria pacote para enviar aos dosadores
        /// </summary>
        /// <param name="Mensagem"></param>
        /// <param name="QtdBytes"></param>
        /// <returns></returns>
        public override byte[] GeraMensagem(byte[] Mensagem, int QtdBytes)
        {
            // Two extra bytes hold CR and LF at the end. For example, {65, 66} becomes {65, 66,
            // 13, 10}.
            byte[] mensagemCalculada = new byte[Mensagem.Length + 1 + 1];
            // Copia Conteudo da mensagem
            System.Buffer.BlockCopy(Mensagem, 0, mensagemCalculada, 0, Mensagem.Length);
            mensagemCalculada[mensagemCalculada.Length - 2] = 13;   // <CR>
            mensagemCalculada[mensagemCalculada.Length - 1] = 10;   // <LF>

            return mensagemCalculada;
        }

        /// <summary>
        /// Sets fixed values without reading the message text: Status becomes 5 and
        /// MensagemTemporaria becomes 13.
        /// </summary>
        private DosadorEventArgs TrataVeiculoForaPosicao(DosadorEventArgs Evento)
        {
            try
            {
                Evento.Status = 5;
                Evento.MensagemTemporaria = 13;
            }
            catch (Exception ex)
            {
                Evento.MensagemErro = "Exceção: " + ex.Message + " - Metodo: " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " BUFFER: " + Evento.MensagemPronta;
            }

            return Evento;
        }

        /// <summary>
        /// Only Status is set, to 0. MensagemTemporaria keeps the 0 it was given before dispatch.
        /// </summary>
        private DosadorEventArgs TrataErroDeBalanca(DosadorEventArgs Evento)
        {
            try
            {
                Evento.Status = 0;
            }
            catch (Exception ex)
            {
                Evento.MensagemErro = "Exceção: " + ex.Message + " - Metodo: " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " BUFFER: " + Evento.MensagemPronta;
            }

            return Evento;
        }

        /// <summary>
        /// With no '?' in the text, the result is Status 0 and MensagemTemporaria 32. With a '?',
        /// only MensagemTemporaria changes, to the code from RetornaErro, and Status is left as it
        /// was.
        /// </summary>
        private DosadorEventArgs TrataCancelarDosagem(DosadorEventArgs Evento)
        {
            try
            {
                
                int Posicao = Evento.MensagemPronta.IndexOf("?");

                if (Posicao == -1)
                {
                    Evento.Status = 0;
                    Evento.MensagemTemporaria = 32;
                }
                else  
                    Evento.MensagemTemporaria = RetornaErro(Evento.MensagemPronta, Posicao);
            }
            catch (Exception ex)
            {
                Evento.MensagemErro = "Exceção: " + ex.Message + " - Metodo: " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " BUFFER: " + Evento.MensagemPronta;
            }

            return Evento;
        }

        /// <summary>
        /// Same pattern as TrataCancelarDosagem, except that a reply without '?' gives
        /// MensagemTemporaria 31.
        /// </summary>
        private DosadorEventArgs TrataTerminarDosagem(DosadorEventArgs Evento)
        {
            try
            {
                int Posicao = Evento.MensagemPronta.IndexOf("?");

                if (Posicao == -1)
                {
                    Evento.Status = 0;
                    Evento.MensagemTemporaria = 31;
                }
                else
                    Evento.MensagemTemporaria = RetornaErro(Evento.MensagemPronta, Posicao);
            }
            catch (Exception ex)
            {
                Evento.MensagemErro = "Exceção: " + ex.Message + " - Metodo: " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " BUFFER: " + Evento.MensagemPronta;
            }

            return Evento;
        }

        private DosadorEventArgs TrataParaDosagem(DosadorEventArgs Evento)
        {
            try
            {
                int Posicao = Evento.MensagemPronta.IndexOf("?");

                // Without '?', only Status changes, to 5. With '?', only MensagemTemporaria
                // changes, to the error code.
                if (Posicao == -1) // Existe coda ? Se não existe quer dizer que passou informção sobre o qtde dosada
                    Evento.Status = 5;
                else
                {
                    Evento.MensagemTemporaria = RetornaErro(Evento.MensagemPronta, Posicao);
                }
            }
            catch (Exception ex)
            {
                Evento.MensagemErro = "Exceção: " + ex.Message + " - Metodo: " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " BUFFER: " + Evento.MensagemPronta;
            }

            return Evento;
        }

        private DosadorEventArgs TrataIniciaDosagem(DosadorEventArgs Evento)
        {
            try
            {
                int Posicao = Evento.MensagemPronta.IndexOf("?");

                if (Posicao == -1) 
                    Evento.Status = 4;
                else
                {
                    Evento.MensagemTemporaria = RetornaErro(Evento.MensagemPronta, Posicao);
                    // Error codes 2 and 11 still set Status 4, just like a reply with no '?'.
                    if (Evento.MensagemTemporaria == 2 ||
                        Evento.MensagemTemporaria == 11)
                        Evento.Status = 4;
                }

                // The start time is stamped whenever Status is 4 at this point, whether that came
                // from a plain reply or from error 2 or 11.
                if (Evento.Status == 4)
                    Evento.DataInicioDosagem = DateTime.Now;
            }
            catch (Exception ex)
            {
                Evento.MensagemErro = "Exceção: " + ex.Message + " - Metodo: " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " BUFFER: " + Evento.MensagemPronta;
            }

            return Evento;
        }

        private DosadorEventArgs TrataLerPeso(DosadorEventArgs Evento)
        {
            try
            {
                if (Evento.MensagemPronta.IndexOf("?") == -1)
                {
                    // The weight is the six characters at positions 2 to 7, right after the
                    // identifier; "LP001234" gives "001234". A reply shorter than 8 characters
                    // throws, and the catch records it in MensagemErro.
                    Evento.PesoLiquidoDosado = Evento.MensagemPronta.Substring(2, 6);
                }
                else
                {
                    Evento.PesoLiquidoDosado = " ERRO ";
                }
            }
            catch (Exception ex)
            {
                Evento.MensagemErro = "Exceção: " + ex.Message + " - Metodo: " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " BUFFER: " + Evento.MensagemPronta;
            }

            return Evento;
        }

        private DosadorEventArgs TrataEnvioFormula(DosadorEventArgs Evento)
        {
            // Posicao holds the index of the '?', so the error code is read relative to it.
            int Posicao = 0;
            try
            {
                // Three outcomes: a '?' means an error code; otherwise "OK" anywhere in the text
                // sets Status 3; and any other reply carries weight and tare.
                if ((Posicao = Evento.MensagemPronta.IndexOf("?")) == -1)
                {
                    if (Evento.MensagemPronta.IndexOf("OK") == -1)
                    {
                        // MensagemTemporaria and Status are set before the substrings are taken,
                        // so a reply too short for them still keeps 30 and 0 while MensagemErro
                        // records the failure.
                        Evento.MensagemTemporaria = 30;
                        Evento.Status = 0;

                        // Divide string
                        Evento.PesoLiquidoDosado = Evento.MensagemPronta.Substring(2, 6);
                        // The tare is the six characters at positions 8 to 13, so this branch
                        // needs at least 14 characters. For "LF001500000200", the weight is
                        // "001500" and the tare is "000200".
                        Evento.TaraUtilizada = Evento.MensagemPronta.Substring(8, 6);
                    }
                    else
                    {
                        Evento.Status = 3;
                    }
                }
                else
                {
                    Evento.MensagemTemporaria = RetornaErro(Evento.MensagemPronta, Posicao);
                    if (Evento.MensagemTemporaria == 2 ||
                        Evento.MensagemTemporaria == 11)
                    {
                        // As in TrataIniciaDosagem, error codes 2 and 11 move Status to 4.
                        Evento.Status = 4;
                    }
                }
            }
            catch (Exception ex)
            {
                Evento.MensagemErro = "Exceção: " + ex.Message + " - Metodo: " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " BUFFER: " + Evento.MensagemPronta;
            }

            return Evento;
        }

        /// <summary>
        /// Builds the error number from the two characters three and four places after the '?',
        /// keeping only '0' to '9'. With '?' at index 2, the characters at 5 and 6 are read. Digits
        /// '1' and '1' give 11, a single digit gives that digit, and no digits give 0.
        /// </summary>
        private int RetornaErro(string Buffer, int PosicaoErro)
        {
            char Caracter;
            string StrNumero = "";
            int Codigo;
            int Retorno = 0;

            try
            {
                for (int i = 3; i <= 4; i++)
                {
                    // If the '?' is among the last four characters, this index runs past the end.
                    // The exception is passed up to the calling Trata* method, which records it in
                    // MensagemErro.
                    Caracter = Buffer[PosicaoErro + i];
                    Codigo = (int)Caracter;
                    if (Codigo >= 48 && Codigo <= 57) // '0' e '9'
                        StrNumero = StrNumero.Trim() + Caracter;
                }
                if (StrNumero != "")
                    Retorno = Convert.ToInt32(StrNumero);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Retorno;
        }
        
        private DosadorEventArgs TrataChegadaMensagem(DosadorEventArgs e)
        {
            DosadorEventArgs Eventos = e;

            try
            {
                // Identifiers without a case, such as a one-character message, leave the event
                // just as FazTratamentoDadoRecebido built it.
                switch (e.Identificador)
                {
                    case "LF":
                        Eventos = TrataEnvioFormula(Eventos);
                        break;
                    case "ID":
                        Eventos = TrataIniciaDosagem(Eventos);
                        break;
                    case "PD":
                        Eventos = TrataParaDosagem(Eventos);
                        break;
                    case "TD":
                        Eventos = TrataTerminarDosagem(Eventos);
                        break;
                    case "CD":
                        Eventos = TrataCancelarDosagem(Eventos);
                        break;
                    case "LP":
                        Eventos = TrataLerPeso(Eventos);
                        break;
                    case "ER":
                        Eventos = TrataErroDeBalanca(Eventos);
                        break;
                    case "CA":
                        Eventos = TrataVeiculoForaPosicao(Eventos);
                        break;
                }
            }
            catch (Exception ex)
            {
                Eventos.MensagemErro = "Exceção: " + ex.Message + " - Metodo: " + System.Reflection.MethodInfo.GetCurrentMethod().Name + " BUFFER: " + e.MensagemPronta;
            }
            return Eventos;
            
        }

  
    }
}
