namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Tipo do conteúdo customizado de uma região de senha (ConteudoCustomizado.TipoConteudo)
    /// </summary>
    public enum TipoConteudoSenha
    {
        SENHA = 5
    }
}
