/*
 * Builds framed byte messages for a display panel and checks the panel's one-byte reply.
 * MontaDados frames text to show, and LimpaQuickMsg frames a clear command. Both write into the
 * shared buffer st, close the frame with 0x03 and a CalcBcc checksum, and return the frame as a
 * string. Both also point the inherited maquina delegate at AguardaResp, which raises
 * OnErroProtocolo for any reply other than 0x06. An exception while framing raises the same event
 * and returns null.
 */
using System;
using System.Drawing.Design;
using System.Text;

using Alnolor.Componentes;

namespace Alnolor.Componentes
{
    public class PainelSpider : Protocolo
    {


        private string _mensagem;
        private byte _repetir;
        private Int32 _qtdCaracter;
        private byte _destino;
        private byte _comando;
        private Int32 _contador;
        private Boolean _sobreposicao;

        /// <summary>
        /// Shared 247-byte frame buffer, written from index 0 by both builders and read by CalcBcc.
        /// </summary>
        private byte[] st = new byte[247];

        public PainelSpider()
            : base()
        {}

        /// <summary>
        /// The frame layout is 0x01, 0x02, Destino, Comando 0x82, a count byte, Repetir (48), 0xC5,
        /// then 0x9E or 0xC1 per Sobreposicao, the text, 0x03 and the checksum. The count is the
        /// text length plus the three bytes that follow it, so "ABC" gives 6 and a 13-byte frame.
        /// Text longer than 237 characters runs past st and ends in the catch.
        /// </summary>
        public string MontaDados(string Mesg)
        {
            int posq = 0, i = 0;
            try
            {
                st.Initialize();
                this.Comando = 0x82;
                this.QtdCaracter = Mesg.Length;
                this.Destino = 01;
                this.Repetir = 48;
                st[i] = 0x01;
                st[++i] = 0x02;
                st[++i] = this.Destino;
                st[++i] = this.Comando;
                // The count slot is reserved here and filled at the end, once QtdCaracter is
                // final.
                posq = ++i;
                st[++i] = this.Repetir;
                this.QtdCaracter += 1;
                st[++i] = 0xC5;
                this.QtdCaracter += 1;
                if (this.Sobreposicao)
                {
                    st[++i] = 0x9E;
                    this.QtdCaracter += 1;
                }
                else
                {
                    st[++i] = 0xC1;
                    this.QtdCaracter += 1;
                }

                i = ++i;
                int j = i;
                for (; j < (Mesg.Length) + i; j++)
                {
                    // Each character is cast to its low byte, so characters above U+00FF lose
                    // their upper bits.
                    st[j] = (byte)Mesg[j - i];
                }
                // Steps back to the last text byte so the next pre-increment lands just after it.
                i = --j;
                this.st[posq] = Convert.ToByte(this.QtdCaracter);
                st[++i] = 0x03;
                st[++i] = CalcBcc;
                // Decoding the bytes as Latin-1 yields the string that is returned and stored in
                // Mensagem.
                this.Mensagem = System.Text.Encoding.GetEncoding(28591).GetString(this.st, 0, ++i);

                // From here on, replies go to AguardaResp through the inherited maquina delegate.
                maquina = new FuncaoMaquinaEstado(AguardaResp);
                return this.Mensagem;
            }
            catch
            {
                if (OnErroProtocolo != null)
                    OnErroProtocolo(this, new EventArgs());
                return null;
            }

        }
        /// <summary>
        /// Builds a seven-byte clear frame: 0x01, 0x02, Destino, Comando 0x83, count 0, 0x03 and
        /// the checksum. It is decoded with UTF-7, whereas MontaDados uses Latin-1.
        /// </summary>
        public string LimpaQuickMsg()
        {
            int i = 0;
            try
            {
                this.Comando = 0x83;
                this.QtdCaracter = 0;
                this.Destino = 01;
                st[i] = 0x01;
                st[i + 1] = 0x02;
                st[i + 2] = this.Destino;
                st[i + 3] = this.Comando;
                st[i + 4] = Convert.ToByte(this.QtdCaracter);
                st[i + 5] = 0x03;
                st[i + 6] = CalcBcc;
                this.Mensagem = System.Text.Encoding.UTF7.GetString(this.st, 0, i + 7);
                maquina = new FuncaoMaquinaEstado(AguardaResp);
                return this.Mensagem;
            }
            catch
            {
                if (OnErroProtocolo != null)
                    OnErroProtocolo(this, new EventArgs());
                return null;
            }

        }
        /// <summary>
        /// O painel retorna um ASK do caractere enviado
        /// </summary>
        /// <param name="valByte"></param>
        private void AguardaResp(byte valByte)
        {
            try
            {
                // 0x06 is the only reply byte accepted without raising OnErroProtocolo.
                if (!valByte.Equals((byte)0x06))
                {
                    if (OnErroProtocolo != null)
                        OnErroProtocolo(this, new EventArgs());
                }
            }
            catch
            {
                if (OnErroProtocolo != null)
                    OnErroProtocolo(this, new EventArgs());
            }
        }
        public override int GeraMensagem(byte[] Mensagem, out byte[] Retorno)
        {
            return base.GeraMensagem(Mensagem, out Retorno);
        }


        public string Mensagem
        {
            get { return _mensagem; }
            set { _mensagem = value; }
        }
        public byte Repetir
        {
            get { return _repetir; }
            set { _repetir = value; }
        }

        private Int32 QtdCaracter
        {
            get { return _qtdCaracter; }
            set { _qtdCaracter = value; }
        }
        /// <summary>
        /// Starts at index 1, skipping the leading 0x01. For each byte it XORs the byte into the
        /// running value, shifts left one bit and keeps the low 8 bits, stopping after the first
        /// 0x03, which is included. For the clear frame 02 01 83 00 03, the steps give 04, 0A, 12,
        /// 24 and 4E, so the checksum is 0x4E. A 0x03 byte inside the text ends the sum at that
        /// point.
        /// </summary>
        private byte CalcBcc
        {
            get
            {
                Int32 bcc = 0x00;
                for (int i = 0x01; i < this.st.Length; i++)
                {
                    bcc = ((this.st[i] ^ bcc) << 0x01) & 0xff;
                    if (this.st[i].Equals((byte)0x03))
                        break;
                }
                return (Byte)bcc;
            }
        }
        public byte Destino
        {
            get { return _destino; }
            set { _destino = value; }
        }
        public byte Comando
        {
            get { return _comando; }
            set { _comando = value; }
        }

        /// <summary>
        /// The setter adds the assigned value to the stored total instead of replacing it, so
        /// setting 5 twice yields 10.
        /// </summary>
        public Int32 Contador
        {
            get { return _contador; }
            set { _contador += value; }
        }
        public Boolean Sobreposicao
        {
            get { return _sobreposicao; }
            set { _sobreposicao = value; }
        }
        public event EventHandler OnErroProtocolo;
    }
}
