namespace Alnolor.MIT.Comuns.TO
{
    /// <summary>
    /// Retorno da cloud ao alerta de posições da fila.
    /// </summary>
    public class FBAlertaPosicoesMITTO
    {
        public bool Sucesso { get; set; }
    }
}
