/*
 * Holds one news entry: a sequence number, a type, the text value, a title, a background image and
 * a speed. Every field is read and written through a property without checks.
 */
namespace Alnolor.MIT.Player.VO
{
    public class NoticiasInfo
    {
        private int sequencia;
        /// <summary>
        /// Stored as a raw int, not as TipoNoticia, so any number is accepted. A cast maps 0 to
        /// LocalTelaCheia and values beyond 4 to unnamed enum values.
        /// </summary>
        private int tipo;
        private string valor;
        private string titulo;
        private string imagem_Fundo;
        private int velocidade;

        public int Sequencia
        {
            get { return sequencia; }
            set { sequencia = value; }
        }

        public int Tipo
        {
            get { return tipo; }
            set { tipo = value; }
        }

        public string Valor
        {
            get { return valor; }
            set { valor = value; }
        }

        public string Titulo
        {
            get { return titulo; }
            set { titulo = value; }
        }

        public string Imagem_Fundo
        {
            get { return imagem_Fundo; }
            set { imagem_Fundo = value; }
        }

        public int Velocidade
        {
            get { return velocidade; }
            set { velocidade = value; }
        }
    }
}
