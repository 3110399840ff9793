namespace Alnolor.Componentes
{
    /// <summary>
    /// Event data for a received protocol message. QtdBytes tells how much of Dado is valid, so it
    /// can be less than Dado.Length.
    /// </summary>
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

        /// <summary>
        /// This calls ToString on the byte array itself, not on its contents.
        /// </summary>
        public string ResultadoString()
        {
            return this.FDado.ToString();
        }

        public string EnderecoRemetente
        {
            get { return _EnderecoRemetente; }
            set { _EnderecoRemetente = value; }
        }

        /// <summary>
        /// Identifies the connection that sent the data, alongside EnderecoRemetente.
        /// </summary>
        public int HandleRemetente
        {
            get { return _HandleRemetente; }
            set { _HandleRemetente = value; }
        }
    }
}
