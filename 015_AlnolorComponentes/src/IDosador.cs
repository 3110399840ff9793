using System.ServiceProcess;
namespace Alnolor.Componentes
{
    /// <summary>
    /// Evento de Qualidade informada pelo dosador
    /// </summary>
    /// <param name="Sender"></param>
    /// <param name="e"></param>
    public delegate void DosadorEventHandler(object Sender, DosadorEventArgs e);
}
