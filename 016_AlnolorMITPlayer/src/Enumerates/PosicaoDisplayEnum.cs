/*
 * Four positions numbered 1 to 4. The default value, 0, matches no member.
 */
namespace Alnolor.MIT.Player.Enumerates
{
    public enum PosicaoDisplayEnum
    {
        Posicao1 = (int)1,
        Posicao2 = (int)2,
        Posicao3 = (int)3,
        Posicao4 = (int)4
    }
}
