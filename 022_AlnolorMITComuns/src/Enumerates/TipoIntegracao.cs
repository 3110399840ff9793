namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Tipo de integração de itens da loja.
    /// </summary>
    public enum TipoIntegracao
    {
        Nao = 0,
        TIPO_INTEGRACAO_NORMAL = Nao,
        Server = 1,
        IntegracaoSmart = 2
    }
}
