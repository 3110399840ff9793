namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Tipo do conteúdo web filtrado nas grades (coluna WEB_TIPO).
    /// </summary>
    public enum TipoConteudoWEBEnum
    {
        Pagina = 0,
        Video = 1
    }
}
