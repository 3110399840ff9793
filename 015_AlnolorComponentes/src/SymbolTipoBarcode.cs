/*
 * Turns a barcode reader message into a LeitorEventArgs. The first received byte is a letter
 * naming the symbology, and the remaining bytes are the data read. ObtemTipoBarcode maps the
 * letter, ignoring case, and FazTratamentoDadoRecebido raises OnLeituraPronta with both parts.
 */
using System.Drawing.Design;
using System.Text;

namespace Alnolor.Componentes
{
    public class SymbolTipoBarcode : Alnolor.Componentes.Symbol
    {
        public event LeitorEventHandler OnLeituraPronta;
        /// <summary>
        /// Letters A–H, K and L map to a type in either case; I, J and any other character give
        /// TipoBarcode.Indefinido.
        /// </summary>
        private TipoBarcode ObtemTipoBarcode(char Tipo)
        {
            switch (Tipo)
            {
                case 'A':

                case 'a':
                    return TipoBarcode.EANUCCComercial;


                case 'B':

                case 'b':
                    return TipoBarcode.Code39;


                case 'C':

                case 'c':
                    return TipoBarcode.Codebar;

                case 'D':
                case 'd':
                    return TipoBarcode.Code128;

                case 'E':
                case 'e':
                    return TipoBarcode.Code93;

                case 'F':
                case 'f':
                    return TipoBarcode.Interleaved25;

                case 'G':
                case 'g':
                    return TipoBarcode.Discrete25;

                case 'H':
                case 'h':
                    return TipoBarcode.MSIPlessey;

                case 'K':
                case 'k':
                    return TipoBarcode.UCCEAN128;

                case 'L':
                case 'l':
                    return TipoBarcode.BooklandEAN;

                case 'I':
                case 'i':
                case 'J':
                case 'j':
                default:
                    return TipoBarcode.Indefinido;
            }
        }
        /// <summary>
        /// metodo para tratar os dados recebidos do leitor
        /// </summary>
        public override void FazTratamentoDadoRecebido()
        {
            // Nothing happens without a subscriber or when no bytes were received. For the bytes
            // "Dabc123" the event carries Code128 and "abc123", and a single byte gives an empty
            // DadoLido.
            if (this.OnLeituraPronta != null && this.bytesMsgRec > 0)
            {
                LeitorEventArgs mgr = new LeitorEventArgs();
                //Identificador
                mgr.TipoBarcode = ObtemTipoBarcode((char)this.msgRec[0]);
                // ASCII decoding turns any byte above 0x7F into '?'.
                mgr.DadoLido = System.Text.Encoding.ASCII.GetString(this.msgRec, 1, this.bytesMsgRec - 1);
                OnLeituraPronta(this, mgr);
            }
        }
    }
}
