/*
 * Action codes: Adicionar is 1 and Remover is 2, so zero matches neither.
 */
namespace talnevan.lmp.comuns.Enums
{
    public enum EnumAcao
    {
        Adicionar = 1,
        Remover = 2
    }
}
