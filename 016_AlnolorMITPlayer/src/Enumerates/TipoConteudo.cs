/*
 * Content kinds 0 to 11 carried by MidiaInfo.TipoConteudo. The default, 0, is MidiaImagem, so an
 * unset field reads as an image. The news kinds here start at 3.
 */
namespace Alnolor.MIT.Player.Enumerates
{
    public enum TipoConteudo
    {
        MidiaImagem = (int)0,
        MidiaVideo = (int)1,
        TabelaPreco = (int)2,
        NoticiaLocalTelaCheia = (int)3,
        NoticiaLocalRodape = (int)4,
        NoticiaRSSTelaCheia = (int)5,
        NoticiaRSSRodape = (int)6,
        NoticiaBluetoothCelular = (int)7,
        ConteudoWEBLink = (int)8,
        ConteudoWEBLocal = (int)9,
        NoticiaPrevisaoTempo = (int)10,
        MidiaListaDeMusica = (int)11
    }
}
