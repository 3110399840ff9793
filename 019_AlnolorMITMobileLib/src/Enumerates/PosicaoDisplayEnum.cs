/*
 * Positions 1 to 4, with POSICAO1 aliasing 1; 0, the default, has no name.
 */
namespace Alnolor.MIT.MobileLib.Enumerates
{
    public enum PosicaoDisplayEnum
    {
        Posicao1 = 1,
        Posicao2 = 2,
        Posicao3 = 3,
        Posicao4 = 4,
        POSICAO1 = Posicao1
    }
}
