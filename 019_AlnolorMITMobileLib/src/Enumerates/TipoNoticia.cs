namespace Alnolor.MIT.MobileLib.Enumerates
{
    /// <summary>
    /// The enum combines source (local or RSS) with placement; only the RSS source has a weather
    /// forecast variant.
    /// </summary>
    public enum TipoNoticia
    {
        LocalTelaCheia = 0,
        LocalRodape = 1,
        RSSTelaCheia = 2,
        RSSRodape = 3,
        RSSPrevisaoDoTempo = 4
    }
}
