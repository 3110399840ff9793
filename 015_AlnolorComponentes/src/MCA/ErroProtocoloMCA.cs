namespace Alnolor.Componentes.MCA
{
    /// <summary>
    /// Evento de erro de protocolo da MCA (dados do Cometa com problema)
    /// </summary>
    public delegate void ErroProtocoloEventHandler(object Sender, Alnolor.Componentes.ErroProtocoloEventArgs e);
}
