namespace Alnolor.MIT.Comuns.TO
{
    /// <summary>
    /// Alerta de posições da fila enviado à cloud.
    /// </summary>
    public class AlertaMITTO
    {
    }
}
