/*
 * Wraps a reader peripheral. PadraoProtocolo creates the decoder for MicroReader, Symbol,
 * SymbolTipoBarcode or Tiris, and raw data arriving through the inherited OnDadosProntos is handed
 * to that decoder. Each completed read is re-raised as this object's OnLeituraPronta. Only the
 * MicroReader decoder's OnErroBCC is wired, and it becomes OnErroProtocolo with TipoErro BCC.
 */
using System;
using Alnolor.Componentes;

namespace Alnolor.Componentes
{
    public class Leitor : Periferico
    {
        private ProtocoloLeitor _padraoProtocolo;
        public event LeitorEventHandler OnLeituraPronta;
        public event ErroProtocoloEventHandler OnErroProtocolo;

        public Leitor()
        {
            // Removing a handler that is not subscribed is a no-op, so the remove-then-add pair
            // leaves exactly one subscription.
            OnDadosProntos -= new DadosProtocoloEventHandler(NaChegadaDadosPeriferico);
            OnDadosProntos += new DadosProtocoloEventHandler(NaChegadaDadosPeriferico);
        }

        private void NaChegadaDadosPeriferico(object sender, DadosProtocoloEventArgs e)
        {
            if (ProtocoloComunicacao != null)
                ProtocoloComunicacao.TrataDados(e.Dado);
        }

        public ProtocoloLeitor PadraoProtocolo
        {
            get
            {
                return _padraoProtocolo;
            }

            set
            {
                _padraoProtocolo = value;

                // Each assignment builds a new decoder, so any partial frame held by the old one
                // is abandoned. A value not listed here leaves ProtocoloComunicacao unchanged.
                switch (_padraoProtocolo)
                {

                    case ProtocoloLeitor.MicroReader:
                        ProtocoloComunicacao = new MicroReader();
                        (ProtocoloComunicacao as MicroReader).OnLeituraPronta -= new LeitorEventHandler(this.NaLeituraProntaLeitor);
                        (ProtocoloComunicacao as MicroReader).OnLeituraPronta += new LeitorEventHandler(this.NaLeituraProntaLeitor);
                        (ProtocoloComunicacao as MicroReader).OnErroBCC -= new EventHandler(this.NoErroBCC);
                        (ProtocoloComunicacao as MicroReader).OnErroBCC += new EventHandler(this.NoErroBCC);
                        break;
                    case ProtocoloLeitor.Symbol:
                        ProtocoloComunicacao = new Symbol();
                        (ProtocoloComunicacao as Symbol).OnLeituraPronta -= new LeitorEventHandler(this.NaLeituraProntaLeitor);
                        (ProtocoloComunicacao as Symbol).OnLeituraPronta += new LeitorEventHandler(this.NaLeituraProntaLeitor);
                        break;
                    case ProtocoloLeitor.SymbolTipoBarcode:
                        ProtocoloComunicacao = new SymbolTipoBarcode();
                        (ProtocoloComunicacao as SymbolTipoBarcode).OnLeituraPronta -= new LeitorEventHandler(NaLeituraProntaLeitor);
                        (ProtocoloComunicacao as SymbolTipoBarcode).OnLeituraPronta += new LeitorEventHandler(NaLeituraProntaLeitor);
                        break;
                    case ProtocoloLeitor.Tiris:
                        ProtocoloComunicacao = new Tiris();
                        (ProtocoloComunicacao as Tiris).OnLeituraPronta -= new LeitorEventHandler(this.NaLeituraProntaLeitor);
                        (ProtocoloComunicacao as Tiris).OnLeituraPronta += new LeitorEventHandler(this.NaLeituraProntaLeitor);
                        break;
                }
            }
        }

        private void NaLeituraProntaLeitor(object Sender, LeitorEventArgs e)
        {
            // Re-raises with this Leitor as sender, so subscribers never see the decoder object;
            // with no subscriber the read is dropped.
            if (this.OnLeituraPronta != null)
                this.OnLeituraPronta(this, e);
        }

        private void NoErroBCC(object Sender, EventArgs e)
        {
            // The sender and arguments of OnErroBCC are not passed on; only the BCC error type
            // reaches subscribers.
            if (this.OnErroProtocolo != null)
            {
                ErroProtocoloEventArgs Args = new ErroProtocoloEventArgs();
                Args.TipoErro = TipoErroProtocolo.BCC;
                this.OnErroProtocolo(this, Args);
            }
        }
    }
}
