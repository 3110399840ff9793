/*
 * Reacts to incoming bytes through a replaceable state handler held in maquina. In the waiting
 * state, an ENQ byte records itself, raises OnProntoParaEnviar and switches to a state that
 * absorbs further ENQ bytes before returning to waiting.
 */
using System;

namespace Alnolor.Componentes
{
    public class ImpTol451: Protocolo
    {
        public event EventHandler OnErroProtocolo;
        public event EventHandler OnProntoParaEnviar;

        public ImpTol451()
        {
            // Starts in the waiting state, so the first ENQ received raises the ready signal.
            maquina = new FuncaoMaquinaEstado(AguardaENQ);
        }

        public override int GeraMensagem(byte[] Mensagem, out byte[] Retorno)
        {
            return base.GeraMensagem(Mensagem, out Retorno);
        }

        int ContadorENQ = 0;
        private const byte ENQ = 0x05;

        private void AguardaENQ(byte valByte)
        {
            try
            {
                if (valByte == ENQ)
                {
                    bytesMsgRec = 0;
                    ContadorENQ = 0;
                    maquina = new FuncaoMaquinaEstado(ConsomeENQ);
                    // The ENQ is stored as the first byte of msgRec, because bytesMsgRec was reset
                    // to zero just above.
                    msgRec[bytesMsgRec] = valByte; bytesMsgRec++;
                    if (OnProntoParaEnviar != null) OnProntoParaEnviar(this, new EventArgs());
                }
            }
            catch (Exception)
            {
                if (OnErroProtocolo != null) OnErroProtocolo(this, new EventArgs());
            }
        }

        private void ConsomeENQ(byte valByte)
        {
            try
            {
                if (valByte == ENQ)
                {
                    ContadorENQ++;
                    // Example: after the first ENQ, three more raise the count to 1, 2 and 3; the
                    // third exceeds 2 and restores AguardaENQ. Non-ENQ bytes are ignored here and
                    // in AguardaENQ.
                    if (ContadorENQ > 2)
                        maquina = new FuncaoMaquinaEstado(AguardaENQ);
                    else
                        maquina = new FuncaoMaquinaEstado(ConsomeENQ);
                }
            }
            catch (Exception)
            {
                if (OnErroProtocolo != null) OnErroProtocolo(this, new EventArgs());
            }
        }
    }
}
