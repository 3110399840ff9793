using System.ServiceProcess;

namespace Alnolor.Componentes
{  
    /// <summary>
    /// Evento de erro de checksun
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void ErroCheckSumEventHandler(object sender, ErroCheckSumEventArgs e);
}
