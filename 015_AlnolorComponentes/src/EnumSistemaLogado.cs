namespace Alnolor.Componentes
{
    /// <summary>
    /// Sistema logado na hardkey local. esFORCA libera qualquer sistema já validado.
    /// </summary>
    public enum EnumSistemaLogado
    {
        esFORCA = 999
    }
}
