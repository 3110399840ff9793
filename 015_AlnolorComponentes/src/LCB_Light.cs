/*
 * Symbol reads a reader's byte stream through the inherited maquina state pointer. AguardaSTX
 * waits for an STX (2), then AguardaCR stores bytes in the inherited msgRec buffer until a CR (13)
 * closes the frame and FazTratamentoDadoRecebido raises OnLeituraPronta with the text. LCB_Light
 * adds a builder for its six-byte port command.
 */
using System.Text;
using Alnolor.Componentes;

namespace Alnolor.Componentes
{
    public class Symbol : Protocolo
    {
        public event LeitorEventHandler OnLeituraPronta;

        public Symbol()
        {
            maquina = AguardaSTX;
        }

        private void AguardaSTX(byte valByte)
        {
            if (valByte == 2)
            {
                maquina = AguardaCR;
                bytesMsgRec = 0;
            }
        }

        public virtual void FazTratamentoDadoRecebido()
        {

            // An empty frame, where STX is followed straight by CR, raises nothing; TipoBarcode is
            // always Indefinido.
            if (this.OnLeituraPronta != null && bytesMsgRec > 0)
            {
                LeitorEventArgs Args = new LeitorEventArgs();

                Args.TipoBarcode = TipoBarcode.Indefinido;

                Args.DadoLido = System.Text.ASCIIEncoding.ASCII.GetString(msgRec, 0, bytesMsgRec);

                this.OnLeituraPronta(this, Args);
            }
        }
        
        private void AguardaCR(byte valByte)
        {
            if(valByte == 13)
            {
                maquina = AguardaSTX;
                FazTratamentoDadoRecebido();
            }
            else if (bytesMsgRec < msgRec.Length)
            {
                msgRec[bytesMsgRec] = valByte;
                bytesMsgRec++;
            }
            else
            {
                // On overflow the partial frame and the overflowing byte are dropped, and decoding
                // waits for a fresh STX.
                maquina = AguardaSTX;
                bytesMsgRec = 0;
            }
        }
    }

    public class LCB_Light : Symbol
    {
        public const char Vermelho = '2';
        public const char Verde = '1';

        /// <summary>
        /// Builds a fixed four-byte prefix, then the state character, then CR (13).
        /// </summary>
        public byte[] preparaMensagemConfiguracaoPort(char estado)
        {
            byte[] retorno = new byte[6];
            retorno[0] = 79;
            retorno[1] = 80;
            retorno[2] = 48;
            retorno[3] = 48;
            retorno[4] = (byte)estado;
            retorno[5] = 13;

            return retorno;

        }
    }
}
