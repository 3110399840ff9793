using System.ServiceProcess;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Metodo passado para a funcao MaquinaEstado
    /// </summary>
    /// <param name="valByte"></param>
    public delegate void  FuncaoMaquinaEstado(byte valByte);
}
