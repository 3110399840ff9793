/*
 * Drives a tag reader through a command-and-reply loop. Incoming data goes to the protocol object,
 * whose parsed messages come back to TrataMensagem. That method chooses the next command by
 * message length and, for long messages, raises OnLeituraPronta with tag bytes as hex. A timer
 * resends the clear command after 300 ms without a message. InicializaMaquina starts the loop: it
 * sets up the protocol if none is set, sends the first clear command and starts the timer.
 */
using System;
using System.Timers;
using Alnolor.Componentes.Eventos;

namespace Alnolor.Componentes
{
    public class LeitorMarkTrace : Periferico
    {
        public string SocketClient
        {
            get
            {
                return _SocketClient;
            }
            set
            {
                _SocketClient = value;
            }
        }

        public int PortaLeitura
        {
            get
            {
                return _PortaLeitura;
            }
            set
            {
                _PortaLeitura = value;
            }
        }

        private DateTime timeUltimoDadoLido;
        private System.Timers.Timer timerControle;
        private ProtocoloLeitor _padraoProtocolo;
        private string _SocketClient;
        private int _PortaLeitura;

        public event LeitorEventHandler OnLeituraPronta;

        private void NaLeituraProntaLeitor(object Sender, LeitorEventArgs e)
        {
            if (OnLeituraPronta != null)
                OnLeituraPronta(this, e);
        }

        /// <summary>
        /// Builds the outgoing commands, while parsing goes through ProtocoloComunicacao.
        /// </summary>
        MarkTrace markTrace = new MarkTrace();
        public LeitorMarkTrace():base()
        {

            // Removing before adding leaves one subscription even if the handler was already
            // attached.
            this.OnDadosProntos -= new DadosProtocoloEventHandler(this.NaChegadaDadosPeriferico);
            this.OnDadosProntos += new DadosProtocoloEventHandler(this.NaChegadaDadosPeriferico);
            this.markTrace.OnLeituraPronta -= new MarkTraceEventHandler((this.TrataMensagem));
            this.markTrace.OnLeituraPronta += new MarkTraceEventHandler((this.TrataMensagem));
        }



        /// <summary>
        /// Disabling the timer during the check keeps Elapsed from overlapping while a command is
        /// sent. With 150 ms ticks and a 300 ms limit, a clear goes out on about the second or
        /// third silent tick.
        /// </summary>
        private void timerController(object sender, System.EventArgs e)
        {
            timerControle.Enabled = false;
            if (((DateTime.Now - timeUltimoDadoLido).TotalMilliseconds) > 300)
                SendClearIdBuffer();
            timerControle.Enabled = true;       
        }

        public void InicializaMaquina()
        {
            if (ProtocoloComunicacao == null)
            {
                ProtocoloComunicacao = new MarkTrace();
                ((this.ProtocoloComunicacao as MarkTrace)).OnLeituraPronta -= new MarkTraceEventHandler( (this.TrataMensagem) );
                ((this.ProtocoloComunicacao as MarkTrace)).OnLeituraPronta += new MarkTraceEventHandler( (this.TrataMensagem) );
            }
            
            SendClearIdBuffer();

            InicializaTime();
        }

        private void InicializaTime()
        {
            timeUltimoDadoLido = DateTime.Now;
            timerControle = new System.Timers.Timer();
            timerControle.Elapsed += new System.Timers.ElapsedEventHandler(timerController);
            timerControle.Interval = 150;
            timerControle.Enabled = true;
        }

        private void SendClearIdBuffer()
        {
            EnviaMensagemPeriferico(markTrace.preparaMensagemClearIDBuffer());
        }

        public void SendGetIDAndDelete()
        {
            EnviaMensagemPeriferico(markTrace.preparaMensagemGetIDAndDelete());
        }

        public void SendGen2MultiTagIdentify()
        {
            EnviaMensagemPeriferico(markTrace.preparaMensagemGen2MultiTagIdentify());
        }
        
        
        private void NaChegadaDadosPeriferico(object sender, DadosProtocoloEventArgs e)
        {
            if (ProtocoloComunicacao != null)
                ProtocoloComunicacao.TrataDados(e.Dado);
        }

        /// <summary>
        /// The length decides the reply. 4 sends a multi-tag identify, and 5 or 6 with a non-zero
        /// last byte fetches and deletes an ID. With a zero last byte nothing is sent and the timer
        /// restarts the loop. Above 8 carries a tag, and 0 to 3, 7 or 8 send a clear.
        /// </summary>
        public void TrataMensagem(object sender, MarkTraceEventArgs e)
        {
            timeUltimoDadoLido = DateTime.Now;
            if (e.Tamanho == 4)
                SendGen2MultiTagIdentify();
            else if ((e.Tamanho == 5) || (e.Tamanho == 6))
            {
                if (e.Dado[e.Tamanho - 1] > 0)
                    SendGetIDAndDelete();
            }
            else if (e.Tamanho > 8)
            {
                LeitorEventArgs eventArgs = new LeitorEventArgs();
                eventArgs.DadoLido = string.Empty;
                // Reads bytes 7 to 18, at most 12, and stops early on shorter messages. Each byte
                // becomes two uppercase hex digits, so 0x0A gives "0A" and a 10-byte message
                // yields 6 characters.
                for (int i = 7; i <= 18 && i < e.Tamanho; i++)
                {
                    eventArgs.DadoLido += string.Format("{0:X}", e.Dado[i]).PadLeft(2,'0');
                }
                if (eventArgs.DadoLido.Trim().Length > 0)
                    NaLeituraProntaLeitor(this, eventArgs);
            }
            else
                SendClearIdBuffer();
                
        }      
    }
}
