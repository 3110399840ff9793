namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Itens de acesso do MIT.
    /// </summary>
    public enum TipoAcessoMIT
    {
        Item_ConteudoWeb = 0
    }
}
