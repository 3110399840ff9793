using System.ServiceProcess;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Evento de Dados depois de tratados
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void DadosProtocoloEventHandler(object sender, DadosProtocoloEventArgs e);
}
