using System.ServiceProcess;

namespace Alnolor.Componentes
{    
    /// <summary>
    /// Evento de MarkTrace
    /// </summary>
    /// <param name="Sender"></param>
    /// <param name="e"></param>
    public delegate void MarkTraceEventHandler(object Sender, MarkTraceEventArgs e);
}
