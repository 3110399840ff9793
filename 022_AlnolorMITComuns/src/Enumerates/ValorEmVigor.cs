namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Qual preço do item está valendo: o normal ou o promocional informado no próprio item.
    /// </summary>
    public enum ValorEmVigor
    {
        Normal = 0,
        Promocional = 1
    }
}
