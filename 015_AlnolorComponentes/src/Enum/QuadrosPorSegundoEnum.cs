/*
 * Frames-per-second choices one to three, with the attribute naming three as default.
 */
using System.ComponentModel;

namespace Alnolor.Componentes.Enum
{
    [DefaultValue(QuadrosPorSegundoEnum.TresQuadros)]
    public enum QuadrosPorSegundoEnum
    {
        UmQuadro = 1,
        DoisQuadros=2,
        TresQuadros=3
    }
}
