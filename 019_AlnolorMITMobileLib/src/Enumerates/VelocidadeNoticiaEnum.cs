/*
 * Rapido 100, Normal 200, Lento 300; CASTPROV2 aliases Normal, and the default 0 is unnamed.
 */
namespace Alnolor.MIT.MobileLib.Enumerates
{
    public enum VelocidadeNoticiaEnum
    {
        Lento = 300,
        Normal = 200,
        Rapido = 100,
        CASTPROV2 = Normal
    }
}
