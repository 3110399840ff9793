using System.ServiceProcess;

namespace Alnolor.Componentes
{  
    /// <summary>
    /// Evento de erro de cks ou bcc
    /// </summary>
    /// <param name="Sender"></param>
    /// <param name="e"></param>
    public delegate void ErroProtocoloEventHandler(object Sender, ErroProtocoloEventArgs e);
}
