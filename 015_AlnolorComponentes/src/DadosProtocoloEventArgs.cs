/*
 * Carries one received protocol payload: the byte buffer, how many of its bytes are valid, and the
 * sender's address and handle, with ResultadoString decoding the valid part as text.
 */
namespace Alnolor.Componentes
{
    public struct DadosProtocoloEventArgs
    {
        private byte[] FDado;

        private int FQtdBytes;

        private string _EnderecoRemetente;

        private int _HandleRemetente;

        public byte[] Dado
        {
            get
            {
                return this.FDado;
            }

            set
            {
                this.FDado = value;
            }
        }

        public int QtdBytes
        {
            get
            {
                return this.FQtdBytes;
            }

            set
            {
                this.FQtdBytes = value;
            }
        }

        public string ResultadoString()
        {
            if (this.FDado == null)
                return string.Empty;
            // Only the first QtdBytes bytes are decoded, using the system default encoding; a
            // QtdBytes larger than Dado's length makes GetString throw.
            return System.Text.Encoding.Default.GetString(this.FDado, 0, this.FQtdBytes);
        }

        public string EnderecoRemetente
        {
            get { return _EnderecoRemetente; }
            set { _EnderecoRemetente = value; }
        }

        public int HandleRemetente
        {
            get { return _HandleRemetente; }
            set { _HandleRemetente = value; }
        }
    }
}
