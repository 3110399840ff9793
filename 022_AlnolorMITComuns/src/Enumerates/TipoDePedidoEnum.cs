namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Destino de um pedido de sincronização.
    /// </summary>
    public enum TipoDePedidoEnum
    {
        LojaPrincipal = 0
    }
}
