/*
 * Decodes framed bytes from a reader with a small state machine and builds a port configuration
 * message. Each handler takes one byte and stores the next handler in the inherited maquina field.
 * A start byte opens a frame, the next byte gives the data length, and that many data bytes
 * follow. A checksum byte then raises OnLeituraPronta or OnErroBCC.
 */
using System;

namespace Alnolor.Componentes
{
    public class MicroReader : Protocolo
    {
        private int bytesDado;
        private int idxDado;
        private byte[] dado = new byte[4096];

        public event LeitorEventHandler OnLeituraPronta;
        public event EventHandler OnErroBCC;

        public MicroReader()
        {
            maquina = new FuncaoMaquinaEstado(AguardaSOH);
        }

        private void AguardaSOH(byte valByte)
        {
            //Se recebe SOH, inicia trama
            if (valByte == 1)
            {
                // Resetting the count here makes the checksum cover the length byte and data but
                // not the start byte.
                bytesMsgRec = 0;
                maquina = new FuncaoMaquinaEstado(AguardaTamanhoFrame);
            }
        }

        private void AguardaTamanhoFrame(byte valByte)
        {
            //Atribui e Incrementa
            msgRec[bytesMsgRec] = valByte;
            bytesMsgRec++;

            bytesDado = valByte;
            idxDado = 0;

            // A zero length skips the data state, so the very next byte is taken as the checksum.
            if (bytesDado > 0)
                maquina = new FuncaoMaquinaEstado(AguardaDadosFrame);
            else
                maquina = new FuncaoMaquinaEstado(AguardaBCC);
        }

        private void AguardaDadosFrame(byte valByte)
        {
            //Atribui e Incrementa
            msgRec[bytesMsgRec] = valByte;
            bytesMsgRec++;

            dado[idxDado] = valByte;
            idxDado++;

            if (idxDado == bytesDado)
                maquina = new FuncaoMaquinaEstado(AguardaBCC);
        }

        private void AguardaBCC(byte valByte)
        {
            //Primeiro verifica o recibo
            if (FuncoesCalculo.CalculaBCC(msgRec, bytesMsgRec) == valByte)
            {
                if (OnLeituraPronta != null)
                {
                    LeitorEventArgs parametros = new LeitorEventArgs();
                    parametros.Status = dado[0];
                    parametros.DadoLido = "";
                    // The bytes after the status are written in reverse order as two-digit hex;
                    // length 3 with data 00 0A FF gives Status 0 and DadoLido "FF0A".
                    for (int i = bytesDado - 1; i >= 1; i--)
                        parametros.DadoLido += String.Format("{0:X}", dado[i]).PadLeft(2, '0');
                    OnLeituraPronta(this, parametros);
                }
            }
            else
            {
                if (OnErroBCC != null)
                    OnErroBCC(this, new EventArgs());
            }

            // Both outcomes go back to waiting for a start byte, so a bad checksum drops only that
            // frame.
            maquina = new FuncaoMaquinaEstado(AguardaSOH);
        }
    }

    public class MicroReaderEthernet : MicroReader
    {
        public const Char Vermelho = '1';
        public const Char Verde = '0';

        /// <summary>
        /// Returns six bytes with the chosen state character at index 4 and fixed values in the
        /// others.
        /// </summary>
        public byte[] preparaMensagemConfiguracaoPort(Char estado)
        {
            byte[] ret = new byte[6];
            ret[0] = (byte)'O';
            ret[1] = (byte)'P';
            ret[2] = (byte)'0';
            ret[3] = (byte)'0';
            ret[4] = (byte)estado;
            ret[5] = 13;
            return ret;
        }
    }
}
