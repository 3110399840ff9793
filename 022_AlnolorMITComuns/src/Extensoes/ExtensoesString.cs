using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Extensões de texto usadas na leitura do HTML dos cartazes.
    /// </summary>
    public static class ExtensoesString
    {
        /// <summary>
        /// Todos os trechos do texto que casam com a expressão, na ordem.
        /// </summary>
        public static List<string> AplicaRegex(this string texto, string expressaoRegular)
        {
            return Regex.Matches(texto, expressaoRegular).Cast<Match>().Select(m => m.Value).ToList();
        }

        /// <summary>
        /// Os trechos entre cada marca de início e a marca de fim seguinte:
        /// "a=\"1\" b=\"2\"" com aspas dá "1" e "2".
        /// </summary>
        public static List<string> EverythingBetween(this string texto, string inicio, string fim)
        {
            List<string> trechos = new List<string>();
            int posicao = 0;
            while (true)
            {
                int ini = texto.IndexOf(inicio, posicao, StringComparison.Ordinal);
                if (ini < 0)
                    break;
                ini += inicio.Length;
                int fin = texto.IndexOf(fim, ini, StringComparison.Ordinal);
                if (fin < 0)
                    break;
                trechos.Add(texto.Substring(ini, fin - ini));
                posicao = fin + fim.Length;
            }
            return trechos;
        }
    }
}
