namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Cadastros sincronizados com a loja principal, na ordem de sincronização.
    /// </summary>
    public enum EnumOrdemDeSincronizacao
    {
        Departamento = 0,
        Item = 1,
        Tabela = 2,
        Cartaz = 3,
        Grade = 4
    }
}
