/*
 * Builds the text an integer-only input would hold after typing one character at a position,
 * inserting it only when it is a digit.
 */
namespace MIT_MAN.Controles.ProvedoresDeValidacao
{
    public class InteirosProvedorValidacao
    {
        private const string MASCARA_ENTRADA = "{0}{1}{2}";

        public string ValidaEntrada(string texto, char novoCaractere, int indice)
        {
            if (char.IsDigit(novoCaractere))
            {
                // indice must lie between 0 and texto.Length, or Substring throws; for example
                // "12", '5', 1 gives "152".
                string anteriorIndice = texto.Substring(0, indice);
                string posteriorIndice = texto.Substring(indice);
                return string.Format(MASCARA_ENTRADA, anteriorIndice, novoCaractere, posteriorIndice);
            }
            else
            {
                // Any non-digit, including a minus sign, leaves the text unchanged.
                return texto;
            }
        }
    }
}
