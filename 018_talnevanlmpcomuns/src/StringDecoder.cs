namespace talnevan.lmp.comuns
{
    /// <summary>
    /// The strings that dw(…) stands for are hidden and are not decoded here: each call hands back
    /// its key unchanged, as text.
    /// </summary>
    internal static class StringDecoder
    {
        internal static string dw(int chave)
        {
            return chave.ToString();
        }
    }
}
