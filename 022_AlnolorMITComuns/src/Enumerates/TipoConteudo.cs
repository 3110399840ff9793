using System.Runtime.Serialization;

namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Tipos de conteúdo de uma grade do MIT Player; os valores são gravados no banco (conteúdos da grade).
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum TipoConteudo
    {
        [EnumMember]
        MidiaImagem = 0,
        Imagem = MidiaImagem,
        [EnumMember]
        MidiaVideo = 1,
        Video = MidiaVideo,
        [EnumMember]
        TabelaPreco = 2,
        Preco = TabelaPreco,
        [EnumMember]
        NoticiaLocalTelaCheia = 3,
        NoticiaTexto = NoticiaLocalTelaCheia,
        [EnumMember]
        NoticiaLocalRodape = 4,
        NoticiaRodape = NoticiaLocalRodape,
        [EnumMember]
        NoticiaRSSTelaCheia = 5,
        [EnumMember]
        NoticiaRSSRodape = 6,
        [EnumMember]
        ConteudoWEBLink = 8,
        ConteudoWEB = ConteudoWEBLink,
        [EnumMember]
        ConteudoWEBLocal = 9,
        [EnumMember]
        NoticiaPrevisaoTempo = 10,
        PrevisaoTempo = NoticiaPrevisaoTempo,
        [EnumMember]
        MidiaListaMusica = 11,
        [EnumMember]
        Selecionado = 12,
        SELECIONADOS = Selecionado,
        [EnumMember]
        NoticiaRapida = 13,
        [EnumMember]
        NoticiaVideo = 14,
        [EnumMember]
        VideoWEB = 15
    }
}
