/*
 * Local, 0, is the default value; ConteudoLocal is its alias.
 */
namespace Alnolor.MIT.MobileLib.Enumerates
{
    public enum TipoConteudoWebEnum
    {
        Local = 0,
        Link = 1,
        ConteudoLocal = Local
    }
}
