namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Tipo de tabela de preços.
    /// </summary>
    public enum EnumTipoTabela
    {
        Simples = 0,
        Composta = 1
    }
}
