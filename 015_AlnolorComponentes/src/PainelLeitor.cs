/*
 * Controls a reader panel over two links. Lamp commands go out through the inherited
 * EnviaMensagemPeriferico, and a second TCPClientAlnolor on the same IP and PortaLeitura carries
 * reads. Bytes from either link go to the decoder chosen by PadraoProtocolo, and completed reads
 * are re-raised as OnLeituraPronta. Each EstadoLampada assignment sends the matching lamp command,
 * and AcenderLampadaVerdePorTempo sets Verde and schedules a one-shot timer that sets Vermelho
 * again.
 */
using System;
using Alnolor.Componentes;

namespace Alnolor.Componentes
{
    public class PainelLeitor : Periferico
    {
        private int _PortaLeitura;
        private ProtocoloPainelLeitor _padraoProtocolo;
        private EstadoLampadaPainelLeitor _estadoLampada;

        public event LeitorEventHandler OnLeituraPronta;

        private TCPClientAlnolor socketLeitura;

        public int PortaLeitura
        {
            get { return _PortaLeitura; }
            set { _PortaLeitura = value; }
        }

        public EstadoLampadaPainelLeitor EstadoLampada
        {
            get { return _estadoLampada; }
            set
            {
                // The command is sent on every assignment, even when the value does not change,
                // and reaches the device only if a decoder exists.
                _estadoLampada = value;
                EnviaEstadoLampadaParaLCB();
            }
        }

        /// <summary>
        /// Inicializa novo painel leitor
        /// </summary>
        public PainelLeitor()
        {
            this.OnDadosProntos -= new DadosProtocoloEventHandler(NaChegadaDadosPeriferico);
            this.OnDadosProntos += new DadosProtocoloEventHandler(NaChegadaDadosPeriferico);
            // The setter already calls EnviaEstadoLampadaParaLCB, so this explicit call repeats
            // the command when a decoder exists. When ProtocoloComunicacao is null, both calls do
            // nothing.
            EstadoLampada = EstadoLampadaPainelLeitor.Vermelho;
            EnviaEstadoLampadaParaLCB();
        }

        public ProtocoloPainelLeitor PadraoProtocolo
        {
            get
            {
                return _padraoProtocolo;
            }

            set
            {
                _padraoProtocolo = value;

                // Switching protocol does not resend the lamp state; the new device hears it only
                // at the next EstadoLampada assignment. A value not listed leaves
                // ProtocoloComunicacao unchanged.
                switch (_padraoProtocolo)
                {
                    case ProtocoloPainelLeitor.LCBLight:
                        ProtocoloComunicacao = new LCB_Light();
                        (ProtocoloComunicacao as LCB_Light).OnLeituraPronta -= new LeitorEventHandler(this.NaLeituraProntaLeitor);
                        (ProtocoloComunicacao as LCB_Light).OnLeituraPronta += new LeitorEventHandler(this.NaLeituraProntaLeitor);
                        break;
                    case ProtocoloPainelLeitor.MicroReaderEthernet:
                        ProtocoloComunicacao = new MicroReaderEthernet();
                        (ProtocoloComunicacao as MicroReaderEthernet).OnLeituraPronta -= new LeitorEventHandler(this.NaLeituraProntaLeitor);
                        (ProtocoloComunicacao as MicroReaderEthernet).OnLeituraPronta += new LeitorEventHandler(this.NaLeituraProntaLeitor);
                        break;
                }
            }
        }

        private void NaLeituraProntaLeitor(object Sender, LeitorEventArgs e)
        {
            if (this.OnLeituraPronta != null)
                this.OnLeituraPronta(this, e);
        }

        private void NaChegadaDadosPeriferico(object sender, DadosProtocoloEventArgs e)
        {
            if (ProtocoloComunicacao != null)
                ProtocoloComunicacao.TrataDados(e.Dado);
        }

        private void EnviaLampadaLCB()
        {
            byte[] dados;
            
            // Any state other than Vermelho sends Verde, so the LCB device gets '2' for Vermelho
            // and '1' for any other state.
            if (this.EstadoLampada == EstadoLampadaPainelLeitor.Vermelho)
            {
                dados = (ProtocoloComunicacao as LCB_Light).preparaMensagemConfiguracaoPort(LCB_Light.Vermelho);
            }
            else
            {
                dados = (ProtocoloComunicacao as LCB_Light).preparaMensagemConfiguracaoPort(LCB_Light.Verde);
            }

            EnviaMensagemPeriferico(dados);
        }

        private void EnviaLampadaMicroReader()
        {
            byte[] dados;

            // The MicroReaderEthernet command gets '1' for Vermelho and '0' otherwise, so the same
            // character means different states on the two devices.
            if (this.EstadoLampada == EstadoLampadaPainelLeitor.Vermelho)
                dados = (ProtocoloComunicacao as MicroReaderEthernet).preparaMensagemConfiguracaoPort('1');
            else
                dados = (ProtocoloComunicacao as MicroReaderEthernet).preparaMensagemConfiguracaoPort('0');

            EnviaMensagemPeriferico(dados);
        }

        private void EnviaEstadoLampadaParaLCB()
        {
            if (ProtocoloComunicacao != null)
            {
                switch (_padraoProtocolo)
                {
                    case ProtocoloPainelLeitor.LCBLight:
                        EnviaLampadaLCB();
                        break;
                    case ProtocoloPainelLeitor.MicroReaderEthernet:
                        EnviaLampadaMicroReader();
                        break;
                }
            }
        }

        public override bool Abre()
        {
            // The read socket is opened only after the base link opens, and the method returns the
            // socket's result. The socket is reused across calls, and the remove-then-add pair
            // keeps a single subscription.
            if (base.Abre())
            {
                if (this.socketLeitura == null)
                    this.socketLeitura = new TCPClientAlnolor();
                this.socketLeitura.IP = this.IP;
                this.socketLeitura.Porta = this.PortaLeitura;
                this.socketLeitura.OnChegadaDadosTCP -= new DadosProtocoloEventHandler(NaChegadaDadosPeriferico);
                this.socketLeitura.OnChegadaDadosTCP += new DadosProtocoloEventHandler(NaChegadaDadosPeriferico);
                return this.socketLeitura.Abre();
            }
            else
                return false;
        }

        public override bool Fecha()
        {
            if (base.Fecha())
            {
                if (this.socketLeitura != null)
                    return this.socketLeitura.Fecha();
                else
                    return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Each call starts its own timer, and none is ever cancelled. For example, with calls at 0
        /// ms and 2000 ms, both with tempo 3000, the first timer turns the lamp Vermelho at 3000
        /// ms, only 1000 ms into the second green period.
        /// </summary>
        public void AcenderLampadaVerdePorTempo(int tempo)
        {
            TimerLamp lamp= new TimerLamp();
            this.EstadoLampada = EstadoLampadaPainelLeitor.Verde;
            lamp.Acionamento -= new EventHandler(this.ApagaVerde);
            lamp.Acionamento += new EventHandler(this.ApagaVerde);
            lamp.StartTimer(tempo);
        }

        /// <summary>
        /// Runs on a thread-pool thread from the timer, so the lamp command is sent from that
        /// thread.
        /// </summary>
        private void ApagaVerde(object Sender, EventArgs e)
        {
            this.EstadoLampada = EstadoLampadaPainelLeitor.Vermelho;
        }

        private class TimerLamp
        {           
            public event EventHandler Acionamento;

            /// <summary>
            /// Holding each pending timer in this static list keeps a reference to it until it
            /// fires; an unreferenced System.Threading.Timer can be garbage-collected before its
            /// callback runs.
            /// </summary>
            private static readonly System.Collections.Generic.List<System.Threading.Timer> timersAtivos = new System.Collections.Generic.List<System.Threading.Timer>();

            // Wrap event invocations inside a protected virtual method
            // to allow derived classes to override the event invocation behavior
            protected virtual void OnAcionamento(EventArgs e)
            {
		        if (this.Acionamento != null)
                this.Acionamento(this, e);
            }

            public void StartTimer(int dueTime)
            {
                // The single-argument constructor creates a stopped timer that passes itself as
                // the callback state, which TimerProc casts back. Adding it to the list before
                // Change starts it means the callback always finds it there.
                System.Threading.Timer aTimer = new System.Threading.Timer(new
                      System.Threading.TimerCallback(TimerProc));
                lock (timersAtivos)
                    timersAtivos.Add(aTimer);
                // A period of 0 makes the callback run once, after dueTime milliseconds.
                aTimer.Change(dueTime, 0);
 
            }
            
	 
            private void TimerProc(object state)
            {
                System.Threading.Timer aTimer = (System.Threading.Timer)state;
                lock (timersAtivos)
                    timersAtivos.Remove(aTimer);
                aTimer.Dispose();
                this.OnAcionamento(EventArgs.Empty);
            }
            
        }
    }
}
