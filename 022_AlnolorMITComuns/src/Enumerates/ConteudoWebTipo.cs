namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Tipo do conteúdo web gravado na coluna WEB_TIPO.
    /// </summary>
    public enum ConteudoWebTipo
    {
        Pasta = 0
    }
}
