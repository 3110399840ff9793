namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Último dígito de uma mensagem de novo MIT: pedido ou resposta.
    /// </summary>
    public enum TipoSequencialOpcode
    {
        Pedido = 0,
        Resposta = 1
    }
}
