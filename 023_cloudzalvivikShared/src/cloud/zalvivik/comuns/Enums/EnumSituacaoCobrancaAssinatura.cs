/*
 * Declares no members, so any value comes from a cast or is the default 0.
 */
namespace cloud.zalvivik.comuns.Enums
{
    public enum EnumSituacaoCobrancaAssinatura
    {
    }
}
