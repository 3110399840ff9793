namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Extensões de vídeo que o MIT Player exibe.
    /// </summary>
    public enum TipoExtensaoVideoEnum
    {
        [MitPlayerVideo(".mp4")]
        MP4 = 0
    }
}
