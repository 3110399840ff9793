using System.ServiceProcess;

namespace Alnolor.Componentes
{  
    /// <summary>
    /// Evento de Peso Pronto
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void PesoProntoEventHandler(object sender, PesoProntoEventArgs e);
}
