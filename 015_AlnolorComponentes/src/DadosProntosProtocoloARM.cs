using System.ServiceProcess;

namespace Alnolor.Componentes
{    
    /// <summary>
    /// Evento de dados prontos na serial para o Leitor Autmacao
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void DadosProntosProtocoloARMEventHandler(object sender, DadosProtocoloARM e);
}
