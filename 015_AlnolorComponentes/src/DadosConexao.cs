using System.ServiceProcess;

namespace Alnolor.Componentes
{  
    /// <summary>
    /// Evento de novos dados informados pela conexao
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void DadosConexaoEventHandler(object sender, DadosConexaoEventArgs e);
}
