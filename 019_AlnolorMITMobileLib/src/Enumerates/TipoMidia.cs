/*
 * Media kinds 0 to 9 plus NaoDefinido at -1. The zero default is Imagem, and ListaMusica and
 * MidiaListaMusica are aliases of 3.
 */
namespace Alnolor.MIT.MobileLib.Enumerates
{
    public enum TipoMidia
    {
        Imagem = 0,
        Video = 1,
        Musica = 2,
        ListaDeMusica = 3,
        ListaMusica = ListaDeMusica,
        MidiaListaMusica = ListaDeMusica,
        ImagemUrl = 4,
        VideoUrl = 5,
        TelaCheiaVideoWall = 6,
        TelaCheiaPlayerVideoWall = 7,
        OpenBrowser = 8,
        CloseBrowser = 9,
        NaoDefinido = -1
    }
}
