namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Pastas da área de dados do produto.
    /// </summary>
    public enum AreaSalvacaoDadosEnum
    {
        EXPORTACAO = 0
    }
}
