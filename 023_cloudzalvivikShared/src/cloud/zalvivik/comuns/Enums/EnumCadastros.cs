/*
 * Record types whose enabling CadastroLicenciamento carries: Produto is 0 and Setor is 1.
 */
namespace cloud.zalvivik.comuns.Enums
{
    public enum EnumCadastros
    {
        Produto,
        Setor
    }
}
