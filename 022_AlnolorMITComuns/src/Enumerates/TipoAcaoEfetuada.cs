namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Ação efetuada ao atualizar um arquivo de mídia.
    /// </summary>
    public enum TipoAcaoEfetuada
    {
        None = 0,
        ExtraiArquivoDoBanco = 1,
        AtualizaRegistro = 2,
        Atualizado = 3,
        Vinculado = 4
    }
}
