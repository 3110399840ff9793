namespace Alnolor.Componentes
{
    /// <summary>
    /// Status informado pelo leitor no evento de leitura
    /// </summary>
    public enum LeitorStatus
    {
        ENVIOSUCESSO = 0
    }
}
