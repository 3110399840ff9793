/*
 * Numbers the content kinds 0 to 11 with no gaps, so any int in that range casts to a named
 * member.
 */
namespace Alnolor.MIT.Player.Enumerates
{
    public enum TipoConteudo
    {
        MidiaImagem = 0,
        MidiaVideo = 1,
        TabelaPreco = 2,
        NoticiaLocalTelaCheia = 3,
        NoticiaLocalRodape = 4,
        NoticiaRSSTelaCheia = 5,
        NoticiaRSSRodape = 6,
        NoticiaBluetoothCelular = 7,
        ConteudoWEBLink = 8,
        ConteudoWEBLocal = 9,
        NoticiaPrevisaoTempo = 10,
        MidiaListaDeMusica = 11
    }
}
