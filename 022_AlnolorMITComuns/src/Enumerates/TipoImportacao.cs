namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Cadastro de origem de uma importação de grade.
    /// </summary>
    public enum TipoImportacao
    {
        Midia = 0,
        Noticia = 1,
        Cartaz = 2,
        ConteudoWeb = 3,
        tpDepartamento = 4,
        GradePlayer = 5
    }
}
