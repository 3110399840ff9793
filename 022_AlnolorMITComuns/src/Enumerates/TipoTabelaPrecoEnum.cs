namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Tipo de tabela de preços.
    /// </summary>
    public enum TipoTabelaPrecoEnum
    {
        Precos = 1
    }
}
