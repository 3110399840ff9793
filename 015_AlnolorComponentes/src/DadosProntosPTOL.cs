using System.ServiceProcess;

namespace Alnolor.Componentes
{   
    /// <summary>
    /// Evento de dados prontos na serial para o controle PTOL
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void DadosProntosPTOLEventHandler(object sender, DadosProntosPTOLEventArgs e);
}
