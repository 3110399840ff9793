/*
 * Links a TCP connection to a PTOL framer. Outgoing payloads are copied, framed by the PTOL
 * instance and written to the socket. Chunks arriving on the client's reading thread are fed into
 * PTOL.TrataDados, and each valid frame it reports is re-raised as OnDadosValidos. Configure
 * OpCode, Chave and the cipher through the PTOL property before calling Envia.
 */
using System;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Cliente TCP que fala PTOL: Envia monta o quadro com PTOL (OpCode, Chave, criptografia) e
    /// os quadros recebidos válidos chegam em OnDadosValidos.
    /// </summary>
    public class PTOLClientTCP : System.ComponentModel.Component
    {
        private TCPClientAlnolor _client;
        private PTOL _PTOL;

        public string IP
        {
            get { return _client.IP; }
            set { _client.IP = value; }
        }

        public int Porta
        {
            get { return _client.Porta; }
            set { _client.Porta = value; }
        }

        public bool Abre()
        {
            return _client.Abre();
        }

        public bool Fecha()
        {
            return _client.Fecha();
        }

        public PTOL PTOL
        {
            get { return _PTOL; }
        }

        public event DadosProntosPTOLEventHandler OnDadosValidos;

        public PTOLClientTCP()
        {
            _client = new TCPClientAlnolor();
            _PTOL = new PTOL();
            _client.OnChegadaDadosTCP += new DadosProtocoloEventHandler(NaChegadaDadosTCP);
            _PTOL.OnMensagemPTOLValida += new DadosProntosPTOLEventHandler(NaMensagemPTOLValida);
        }

        private void NaChegadaDadosTCP(object sender, DadosProtocoloEventArgs e)
        {
            // Only valid frames are forwarded, because OnErroCheckSum is not subscribed here. The
            // sender's address goes along so PTOL can put it in its event arguments.
            _PTOL.TrataDados(e.Dado, e.EnderecoRemetente);
        }

        private void NaMensagemPTOLValida(object sender, DadosProntosPTOLEventArgs e)
        {
            if (OnDadosValidos != null)
                OnDadosValidos(this, e);
        }

        public bool Envia(byte[] Dado, int Qtd)
        {
            // Only the first Qtd bytes are copied, because GeraMensagem takes the size and the
            // cipher input from the array length. If Qtd exceeds Dado.Length, Array.Copy throws. A
            // payload over MaximoBytes makes GeraMensagem throw rather than Envia return false.
            byte[] mensagem = new byte[Qtd];
            Array.Copy(Dado, mensagem, Qtd);
            byte[] quadro;
            int tamanho = _PTOL.GeraMensagem(mensagem, out quadro);
            return _client.Envia(quadro, tamanho);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _client.Dispose();
                // The socket is closed before the framer's processing is stopped.
                _PTOL.PararTratamento();
            }
            base.Dispose(disposing);
        }
    }
}
