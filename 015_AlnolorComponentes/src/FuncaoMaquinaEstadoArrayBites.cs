using System;
using System.ServiceProcess;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Metodo passado para a funcao MaquinaEstado para Array de Bytes
    /// </summary>
    /// <param name="valByte"></param>
    public delegate void FuncaoMaquinaEstadoArrayBites(byte[] valByte);
}
