namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Cadastro de origem de um arquivo de mídia.
    /// </summary>
    public enum TipoOrigemArquivo
    {
        Midia = 0,
        NoticiaImagemFundo = 1,
        TabelaImagemFundo = 2,
        Cartaz = 3,
        ConteudoWeb = 4
    }
}
