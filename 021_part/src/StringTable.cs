/// <summary>
/// Stands for the program's hidden string table. The strings stay hidden: no text is decoded, and
/// each call hands back its key unchanged, as text.
/// </summary>
internal static class StringTable
{
    public static string cg(int chave)
    {
        return chave.ToString();
    }
}
