/*
 * Value type holding one text with a number and a reference; the properties only read and write
 * their fields, with no checks.
 */
namespace Alnolor.Componentes
{
    public struct InfoTextoIdioma
    {

        int FNumero;
        public int Numero
        {
            get { return FNumero; }
            set { FNumero = value; }
        }

        string FTexto;
        public string Texto
        {
            get { return FTexto; }
            set { FTexto = value; }
        }

        int FReferencia;
        public int Referencia
        {
            get { return FReferencia; }
            set { FReferencia = value; }
        }
    }

}
