/*
 * Declares only Ingles, which is value 0 and the default.
 */
namespace cloud.zalvivik.comuns.Enums
{
    public enum EnumTipoIdioma
    {
        Ingles
    }
}
