/*
 * Languages numbered from one: PT_BR 1, EN 2, ES 3.
 */
namespace talnevan.lmp.comuns.Enums
{
    public enum EnumIdioma
    {
        PT_BR = 1,
        EN = 2,
        ES = 3
    }
}
