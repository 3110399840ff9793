namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Tipo das mensagens trocadas com a cloud pelas filas do LMP (campo "Tipo" da solicitação em tbFilaMsgIoT e do
    /// retorno em tbFilaFeedbackCloud): diz a qual FeedbackCloudHelper o retorno pertence.
    /// </summary>
    public enum EnumTipoFeedbackCloud
    {
        /// <summary>Pedidos da fila de atendimento (FBFilaAtendimentoMITTO); o 007 frSplash usa o valor 0</summary>
        FilaAtendimento = 0,
        /// <summary>Alerta de posições da fila (AlertaMITTO) e seu retorno (FBAlertaPosicoesMITTO)</summary>
        AlertaPosicoes = 1
    }
}
