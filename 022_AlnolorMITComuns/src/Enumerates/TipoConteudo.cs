/*
 * The numbers are stored in the database, so each must keep its value. Unmarked names are aliases
 * sharing a number, for example Video = MidiaVideo = 1. Description holds display text only for
 * some members, so a reader falls back to the name elsewhere.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Tipos de conteúdo de uma grade do MIT Player; os valores são gravados no banco (conteúdos da grade).
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum TipoConteudo
    {
        [EnumMember, Description("Imagem")]
        MidiaImagem = 0,
        Imagem = MidiaImagem,
        [EnumMember, Description("Vídeo")]
        MidiaVideo = 1,
        Video = MidiaVideo,
        [EnumMember, Description("Tabela de preços")]
        TabelaPreco = 2,
        Preco = TabelaPreco,
        [EnumMember, Description("Notícia em texto")]
        NoticiaLocalTelaCheia = 3,
        NoticiaTexto = NoticiaLocalTelaCheia,
        [EnumMember, Description("Notícia de rodapé")]
        NoticiaLocalRodape = 4,
        NoticiaRodape = NoticiaLocalRodape,
        /// <summary>
        /// The two RSS types carry no Description.
        /// </summary>
        [EnumMember]
        NoticiaRSSTelaCheia = 5,
        [EnumMember]
        NoticiaRSSRodape = 6,
        /// <summary>
        /// No member has the value 7; numbering jumps from 6 to 8.
        /// </summary>
        [EnumMember, Description("Conteúdo WEB")]
        ConteudoWEBLink = 8,
        ConteudoWEB = ConteudoWEBLink,
        [EnumMember]
        ConteudoWEBLocal = 9,
        [EnumMember, Description("Previsão do tempo")]
        NoticiaPrevisaoTempo = 10,
        PrevisaoTempo = NoticiaPrevisaoTempo,
        [EnumMember]
        MidiaListaMusica = 11,
        [EnumMember]
        Selecionado = 12,
        SELECIONADOS = Selecionado,
        [EnumMember, Description("Notícia rápida")]
        NoticiaRapida = 13,
        [EnumMember, Description("Notícia em vídeo")]
        NoticiaVideo = 14,
        [EnumMember, Description("Vídeo WEB")]
        VideoWEB = 15
    }
}
