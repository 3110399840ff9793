/*
 * Values 0–3 sit three below matching TipoConteudo members; 4 doesn't.
 */
namespace Alnolor.MIT.Player.Enumerates
{
    public enum TipoNoticia
    {
        LocalTelaCheia = 0,
        LocalRodape = 1,
        RSSTelaCheia = 2,
        RSSRodape = 3,
        RSSPrevisaoDoTempo = 4
    }
}
