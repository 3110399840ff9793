namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Sim ou não.
    /// </summary>
    public enum SimNaoEnum
    {
        Nao = 0,
        Sim = 1
    }
}
