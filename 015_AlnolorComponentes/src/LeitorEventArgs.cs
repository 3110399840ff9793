/*
 * Plain value type carrying one read: the decoded text, a Status byte and its TipoBarcode. It has
 * no logic, and Symbol fills only DadoLido and TipoBarcode.
 */
namespace Alnolor.Componentes
{
    public struct LeitorEventArgs
    {
        private string _DadoLido;
        private byte _Status;
        private TipoBarcode _TipoBarcode;

        public TipoBarcode TipoBarcode
        {
            get { return _TipoBarcode; }
            set { _TipoBarcode = value; }
        }
        public byte Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public string DadoLido
        {
            get { return _DadoLido; }
            set { _DadoLido = value; }
        }

    }
}
