namespace Alnolor.MIT.MobileLib.GradeLight
{
    /// <summary>
    /// Tipos de conteúdo aceitos por uma região. Os valores são gravados nas grades e enviados aos
    /// players: não renumerar. Os nomes escritos de outra forma são apelidos do mesmo valor.
    /// PermiteMultiSelecao marca os tipos que podem formar um roteiro com vários itens; ele é
    /// lido pelo nome do membro, então vale para todos os apelidos do valor. Os nomes em
    /// maiúsculas são os das telas de roteiro; cada um usa o valor cujo ícone
    /// "tipoConteudo{valor}.png" essas telas mostram.
    /// </summary>
    public enum TipoConteudoLight
    {
        Nenhum = -1,
        [PermiteMultiSelecao(true)]
        Imagem = 0,
        [PermiteMultiSelecao(true)]
        IMAGEM = Imagem,
        [PermiteMultiSelecao(true)]
        Noticia = 1,
        [PermiteMultiSelecao(true)]
        NOTICIA = Noticia,
        [PermiteMultiSelecao(true)]
        TelaCheia = Noticia,
        [PermiteMultiSelecao(true)]
        Video = 2,
        [PermiteMultiSelecao(true)]
        VIDEO = Video,
        [PermiteMultiSelecao(true)]
        VideoViaCaminho = Video,
        [PermiteMultiSelecao(true)]
        Tabela = 3,
        [PermiteMultiSelecao(true)]
        TAB_PRECO = Tabela,
        [PermiteMultiSelecao(true)]
        NoticiaRodape = 4,
        [PermiteMultiSelecao(true)]
        TEXTO = NoticiaRodape,
        Senha = 5,
        SENHA = Senha,
        CONFIG_SENHA = Senha,
        SenhaPorDepartamento = Senha,
        CNPJDisplay = Senha,
        Departamento = 6,
        DataHora = 7,
        [PermiteMultiSelecao(true)]
        PrevisaoDoTempo = 8,
        [PermiteMultiSelecao(true)]
        TEXTO_AUTOMATICO = PrevisaoDoTempo,
        Cabecalho = 9,
        [PermiteMultiSelecao(true)]
        CartazOferta = 10,
        [PermiteMultiSelecao(true)]
        Cartaz = CartazOferta,
        [PermiteMultiSelecao(true)]
        CARTAZ_VITRINE = CartazOferta,
        [PermiteMultiSelecao(true)]
        ConteudoWEB = 11,
        [PermiteMultiSelecao(true)]
        Web = ConteudoWEB,
        [PermiteMultiSelecao(true)]
        WEB_SITE = ConteudoWEB,
        Customizado = 12,
        ModoCustomizado = Customizado,
        SELECIONADOS = Customizado,
        DepartamentosTotem = 13,
        DEPARTAMENTO = DepartamentosTotem,
        [PermiteMultiSelecao(true)]
        ImagemNativa = 14,
        [PermiteMultiSelecao(true)]
        MIDIA_NATIVA = ImagemNativa,
        [PermiteMultiSelecao(true)]
        ImagemURL = 15,
        [PermiteMultiSelecao(true)]
        ImagemUrl = ImagemURL,
        [PermiteMultiSelecao(true)]
        URL_PROPAG = ImagemURL,
        [PermiteMultiSelecao(true)]
        VideoURL = 16,
        [PermiteMultiSelecao(true)]
        VideoUrl = VideoURL,
        [PermiteMultiSelecao(true)]
        VideoPelaURL = VideoURL,
        [PermiteMultiSelecao(true)]
        URL_INTERNET = VideoURL,
        VIDEO_WALL = 17,
        VIDEO_WALL_4K = 18
    }
}
