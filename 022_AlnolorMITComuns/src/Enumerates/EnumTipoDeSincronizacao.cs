namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Tipo de sincronização com a loja principal.
    /// </summary>
    public enum EnumTipoDeSincronizacao
    {
        Total = 0
    }
}
