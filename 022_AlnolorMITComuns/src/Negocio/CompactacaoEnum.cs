namespace Alnolor.MIT.Comuns.Negocio
{
    /// <summary>
    /// Nível de compactação do arquivo de backup.
    /// </summary>
    public enum CompactacaoEnum
    {
        Nennhum = 0,
        Baixa = 1,
        Media = 2,
        Maxima = 3
    }
}
