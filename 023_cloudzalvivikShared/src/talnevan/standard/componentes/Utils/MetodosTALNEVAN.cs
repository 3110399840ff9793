/*
 * Forwards ConvertByteListToString to MetodosShared unchanged, keeping the call available under
 * this namespace.
 */
using cloud.zalvivik.comuns.portable.Static;

namespace talnevan.standard.componentes.Utils
{
    public static class MetodosTALNEVAN
    {
        public static string ConvertByteListToString(byte[] lista)
        {
            return MetodosShared.ConvertByteListToString(lista);
        }
    }
}
