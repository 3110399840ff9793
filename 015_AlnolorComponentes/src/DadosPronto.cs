using System.ServiceProcess;

namespace Alnolor.Componentes
{    
    /// <summary>
    /// Evento de dados prontos na serial para o controle P03
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void DadosProntosP03EventHandler(object sender, DadosProntosP03EventArgs e);
}
