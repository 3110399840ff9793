namespace Alnolor.MIT.MobileLib.Enumerates
{
    /// <summary>
    /// Imagem is value zero and therefore the default for any media type that is left unset.
    /// </summary>
    public enum TipoMidia
    {
        Imagem = 0,
        Video = 1,
        Musica = 2,
        ListaDeMusica = 3
    }
}
