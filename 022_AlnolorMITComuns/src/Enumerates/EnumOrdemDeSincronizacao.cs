namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Cadastros sincronizados com a loja principal, na ordem de sincronização (a das linhas de
    /// frCfgCadastroEspelho; o serviço copia cada um pelo nome gravado).
    /// </summary>
    public enum EnumOrdemDeSincronizacao
    {
        ArquivoMidia = 0,
        Midia = 1,
        Departamento = 2,
        Item = 3,
        Cartaz = 4,
        Tabela = 5,
        Noticia = 6,
        ConteudoWeb = 7,
        Grade = 8
    }
}
