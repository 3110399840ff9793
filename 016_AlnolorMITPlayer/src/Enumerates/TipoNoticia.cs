/*
 * News kinds numbered 0 to 4. Each sits three below the matching news entry in TipoConteudo, so a
 * direct cast between the two enums gives the wrong kind.
 */
namespace Alnolor.MIT.Player.Enumerates
{
    public enum TipoNoticia
    {
        LocalTelaCheia      = (int) 0,
        LocalRodape         = (int) 1,
        RSSTelaCheia        = (int) 2,
        RSSRodape           = (int) 3,
        RSSPrevisaoDoTempo  = (int) 4
    }
}
