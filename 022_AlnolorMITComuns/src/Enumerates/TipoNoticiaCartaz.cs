namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Tipo de notícia gravado na coluna NTC_TIPO para as grades.
    /// </summary>
    public enum TipoNoticiaCartaz
    {
        Texto = 0,
        Rodape = 1,
        Rapida = 2,
        Video = 3,
        Clima = 4
    }
}
