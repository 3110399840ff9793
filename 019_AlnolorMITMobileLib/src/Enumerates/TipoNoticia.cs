/*
 * News kinds numbered 0 to 12 with no gaps. Values 0 to 4 each have alias names: 2 is also
 * NoticiaRSSTelaCheia and RSS, and 4 is also NoticiaRSSPrevisaoDoTempo and ClimaTempoRSS. The zero
 * default is LocalTelaCheia.
 */
namespace Alnolor.MIT.MobileLib.Enumerates
{
    public enum TipoNoticia
    {
        LocalTelaCheia = 0,
        LocalRodape = 1,
        RSSTelaCheia = 2,
        RSSRodape = 3,
        RSSPrevisaoDoTempo = 4,
        NoticiaLocalTelaCheia = LocalTelaCheia,
        NoticiaLocalRodape = LocalRodape,
        NoticiaRSSTelaCheia = RSSTelaCheia,
        RSS = RSSTelaCheia,
        NoticiaRSSRodape = RSSRodape,
        NoticiaRSSPrevisaoDoTempo = RSSPrevisaoDoTempo,
        ClimaTempoRSS = RSSPrevisaoDoTempo,
        Comunicado = 5,
        Noticia = 6,
        Texto = 7,
        TextoAutomatico = 8,
        TextoAutomaticoBackground = 9,
        ImagemFundo = 10,
        DiaSemanaImagemFundo = 11,
        Atualizacao = 12
    }
}
