/*
 * Copies property values between two objects of possibly different types by reflection, pairing
 * public properties by name and copying only where the destination property is writable and holds
 * a value type or string. A second overload does the same but skips names in an exclusion list. A
 * failure on one property is caught, turns the return value to false, and copying carries on with
 * the rest. Wait blocks the caller by polling a flag the caller owns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Alnolor.MIT.MobileLib.Helper
{
    public class MetodosShared
    {
        public static bool CopiaPropriedades(object origem, object destino)
        {
            bool retornar = true;
            PropertyInfo[] propertyOrigens = origem.GetType().GetProperties();
            PropertyInfo[] propertyDestinos = destino.GetType().GetProperties();

            foreach (var propertyOrigem in propertyOrigens)
            {
                // Pairing is by exact, case-sensitive name; source properties with no same-named
                // destination property are skipped.
                PropertyInfo propertyDestino = propertyDestinos.SingleOrDefault(pd => pd.Name == propertyOrigem.Name);

                if (propertyDestino != null && propertyDestino.CanWrite)
                {
                    try
                    {
                        // Nested objects, arrays and lists are never copied, so the copy is
                        // shallow and covers simple values only; enums and Nullable<T> count as
                        // value types here.
                        if (propertyDestino.PropertyType.IsPrimitive || propertyDestino.PropertyType.IsValueType || (propertyDestino.PropertyType == typeof(string)) || (propertyDestino.PropertyType == typeof(decimal)))
                        {
                            // When the source type is generic with an enum first argument (such as
                            // a nullable enum) and the two properties are declared on different
                            // types, the value is unboxed as int, e.g. an enum with underlying
                            // value 3 is written as 3. A null source leaves the destination as it
                            // was.
                            if (propertyOrigem.PropertyType.GenericTypeArguments.Count() > 0 && propertyOrigem.PropertyType.GenericTypeArguments[0].IsEnum && propertyDestino.DeclaringType.FullName != propertyOrigem.DeclaringType.FullName)
                            {
                                if (propertyOrigem.GetValue(origem) != null)
                                    propertyDestino.SetValue(destino, (int)propertyOrigem.GetValue(origem));
                            }
                            else
                                propertyDestino.SetValue(destino, propertyOrigem.GetValue(origem));
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception from GetValue, the int cast or SetValue, such as a type
                        // mismatch between same-named properties, is noted here and the loop goes
                        // on.
                        retornar = false;
                    }
                }
            }

            return retornar;
        }

        /// <summary>
        /// Sleeps in 100 ms steps while desativar stays true, and returns once it turns false or
        /// more than timeout milliseconds have passed. Being passed by ref, a change made elsewhere
        /// to the same variable is seen on the next check. With timeout 1000 and the flag never
        /// cleared, it returns after about 1000 to 1100 ms.
        /// </summary>
        public static void Wait(int timeout, ref bool desativar)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            while (desativar && !(stopwatch.ElapsedMilliseconds > timeout))
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Same rules as the overload above, except that source names found in the exclusion list
        /// are skipped; the list must not be null and is matched case-sensitively.
        /// </summary>
        public static bool CopiaPropriedades(object origem, object destino, List<string> propriedadesQueNaoDevemSerCopiadas)
        {
            bool retornar = true;
            PropertyInfo[] propertyOrigens = origem.GetType().GetProperties();
            PropertyInfo[] propertyDestinos = destino.GetType().GetProperties();

            foreach (var propertyOrigem in propertyOrigens)
            {
                PropertyInfo propertyDestino = propertyDestinos.SingleOrDefault(pd => pd.Name == propertyOrigem.Name);

                if (propertyDestino != null && propertyDestino.CanWrite && !propriedadesQueNaoDevemSerCopiadas.Contains(propertyOrigem.Name))
                {
                    try
                    {
                        if (propertyDestino.PropertyType.IsPrimitive || propertyDestino.PropertyType.IsValueType || (propertyDestino.PropertyType == typeof(string)) || (propertyDestino.PropertyType == typeof(decimal)))
                        {
                            if (propertyOrigem.PropertyType.GenericTypeArguments.Count() > 0 && propertyOrigem.PropertyType.GenericTypeArguments[0].IsEnum && propertyDestino.DeclaringType.FullName != propertyOrigem.DeclaringType.FullName)
                            {
                                if (propertyOrigem.GetValue(origem) != null)
                                    propertyDestino.SetValue(destino, (int)propertyOrigem.GetValue(origem));
                            }
                            else
                                propertyDestino.SetValue(destino, propertyOrigem.GetValue(origem));
                        }
                    }
                    catch (Exception)
                    {
                        retornar = false;
                    }
                }
            }

            return retornar;
        }
    }
}
