namespace Alnolor.MIT.Comuns.TO
{
    /// <summary>
    /// Motivo da falha ao recuperar o retorno (feedback) de uma solicitação à cloud.
    /// </summary>
    public enum MotivoFalhaFeedbackEnum
    {
        TempoEsgotado = 0,
        FalhaAoRealizarDeserializacao = 1
    }
}
