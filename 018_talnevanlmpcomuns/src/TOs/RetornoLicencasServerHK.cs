/*
 * Holds a reply as raw characters. Licencas and Mensagem are char arrays that stay null until set.
 * Each single char defaults to '\0'.
 */
namespace talnevan.lmp.comuns.TOs
{
    public class RetornoLicencasServerHK
    {
        private char[] _licencas;
        private char _retorno;
        private char _tipo;
        private char _controle;
        private char[] _mensagem;

        public char[] Licencas { get => _licencas; set => _licencas = value; }
        public char Retorno { get => _retorno; set => _retorno = value; }
        public char Tipo { get => _tipo; set => _tipo = value; }
        public char Controle { get => _controle; set => _controle = value; }
        public char[] Mensagem { get => _mensagem; set => _mensagem = value; }
    }
}
