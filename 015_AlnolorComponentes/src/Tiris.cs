/*
 * Parses frames from a Tiris reader one byte at a time through the base class state machine.
 * AguardaLF waits for a line feed, then AguardaCR collects up to 30 bytes into msgRec until a
 * carriage return arrives. The numeric text after the eighth byte is turned into a 16-digit hex
 * string and raised through OnLeituraPronta, with repeats suppressed.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Alnolor.Componentes
{
    /// <summary>
    ///     ToolBox
    /// </summary>
    public class Tiris : Protocolo
    {
        public const int MAX_DATA_FIELD_TIRIS = 30;
        /// <summary>
        /// Raw text of the last accepted read; only a frame of two bytes or fewer clears it.
        /// </summary>
        string DadoAnterior;
        private int _SegundosProximoEnvio = 3;
        /// <summary>
        /// Hex text of the last raised event; together with dataUltimoEnvio it throttles repeats.
        /// </summary>
        string ultimoDadoLido;
        DateTime dataUltimoEnvio;

        public int SegundosProximoEnvio
        {
            get { return _SegundosProximoEnvio; }
            set { _SegundosProximoEnvio = value; }
        }
        byte[] dado = new Byte[4096];
        int bytesDado;

        public event LeitorEventHandler OnLeituraPronta;  // Evento para os leitores

        /// <summary>Construtor do Leitor Tiris</summary>
        public Tiris()
        {
            _SegundosProximoEnvio = 3;

            maquina = new FuncaoMaquinaEstado(AguardaLF);
        }

        private void AguardaLF(byte valByte)
        {
            // Bytes before the line feed are ignored. The count restarts so each frame fills
            // msgRec from index 0.
            if (valByte.Equals(0x0A))
            {
                bytesDado = 0;
                this.maquina = new FuncaoMaquinaEstado(this.AguardaCR);
            }
        }

        private void AguardaCR(byte valByte)
        {
            if (!valByte.Equals(0x0D))
            {
                if (bytesDado < MAX_DATA_FIELD_TIRIS)
                {
                    this.msgRec[bytesDado] = valByte;
                    bytesDado++;
                }
                else
                {
                    // A frame longer than MAX_DATA_FIELD_TIRIS bytes is dropped, and parsing waits
                    // for the next line feed.
                    this.maquina = new FuncaoMaquinaEstado(this.AguardaLF);
                }
            }
            else
            {
                // The return to AguardaLF sits inside this check, so a carriage return changes
                // state only when a handler is attached.
                if (OnLeituraPronta != null)
                {
                    LeitorEventArgs e = new LeitorEventArgs();
                    e.Status = (int)LeitorStatus.ENVIOSUCESSO;
                    e.DadoLido = "";
                    if (bytesDado > 2)
                    {
                        // The first eight bytes are skipped. With 3 to 8 bytes the length is 0,
                        // the text is empty and TryParse rejects it.
                        e.DadoLido = UTF7Encoding.UTF7.GetString(msgRec, 8, Math.Max(bytesDado - 8, 0));
                        long valorLido;
                        // The same raw text as the last accepted one is ignored until a short
                        // frame clears DadoAnterior.
                        if(DadoAnterior != e.DadoLido && Int64.TryParse(e.DadoLido, out valorLido))
                            {
                                DadoAnterior = e.DadoLido;
                                // For example, the text "12345" becomes "0000000000003039".
                                e.DadoLido = String.Format("{0:X16}", valorLido);

                                bool enviar = false;
                                if (e.DadoLido != ultimoDadoLido)
                                    enviar = true;
                                else
                                {
                                    // A repeated hex value passes again only once
                                    // SegundosProximoEnvio seconds have passed since the last
                                    // event.
                                    if (DateTime.Now >= dataUltimoEnvio.AddSeconds(SegundosProximoEnvio))
                                        enviar = true;
                                }

                                if (enviar)
                                {
                                    ultimoDadoLido = e.DadoLido;
                                    OnLeituraPronta(this, e);
                                    dataUltimoEnvio = DateTime.Now;
                                }
                            }
                     }
                    else
                    {
                        DadoAnterior = "";
                    }
                    this.maquina = new FuncaoMaquinaEstado(this.AguardaLF);
                }
            }
        }
    }
}
