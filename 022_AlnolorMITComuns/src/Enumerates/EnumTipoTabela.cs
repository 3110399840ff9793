namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Tipo de tabela de preços.
    /// </summary>
    public enum EnumTipoTabela
    {
        Simples = 1,
        Composta = 2
    }
}
