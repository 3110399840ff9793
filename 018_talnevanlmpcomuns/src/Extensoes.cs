using System;
using System.Collections.Generic;
using System.Linq;
using cloud.zalvivik.comuns.portable.Static;

namespace talnevan.lmp.comuns
{
    /// <summary>
    /// Extensões usadas pelos Negocio e pelo Util.
    /// </summary>
    internal static class Extensoes
    {
        /// <summary>
        /// Valor inteiro do enum, como texto (ex.: AguardandoCriarEmCloud dá "0").
        /// </summary>
        internal static string ToUpperInt(this Enum valor)
        {
            return Convert.ToInt32(valor).ToString();
        }

        internal static bool EhVazio<T>(this IEnumerable<T> lista)
        {
            return lista == null || !lista.Any();
        }

        internal static int? DBNullAsIntNullable(this object valor)
        {
            return MetodosShared.DBNullAsIntNullable(valor);
        }

        internal static bool DBNullAsBoolean(this object valor)
        {
            return MetodosShared.DBNullAsBoolean(valor);
        }
    }
}
