namespace Alnolor.MIT.Comuns.TO
{
    /// <summary>
    /// Retorno da cloud para a fila de atendimento.
    /// </summary>
    public class FBFilaAtendimentoMITTO
    {
    }
}
