using System;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Leitura de valores de DataRow que podem ser DBNull.
    /// </summary>
    public static class ExtensoesDados
    {
        public static int DBNullAsInt(this object valor, int padrao = 0)
        {
            return (valor == null || valor == DBNull.Value) ? padrao : Convert.ToInt32(valor);
        }

        public static string DBNullAsString(this object valor, string padrao = "")
        {
            return (valor == null || valor == DBNull.Value) ? padrao : Convert.ToString(valor);
        }
    }
}
