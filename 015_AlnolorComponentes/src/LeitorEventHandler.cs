using System.ServiceProcess;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Evento de dados informados pelo leitor
    /// </summary>
    /// <param name="Sender"></param>
    /// <param name="e"></param>
    public delegate void LeitorEventHandler(object Sender, LeitorEventArgs e);
}
