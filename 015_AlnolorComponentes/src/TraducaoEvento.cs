using System;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Argumento do evento de tradução de uma tag
    /// </summary>
    public class TraducaoEvento : EventArgs
    {
    }
}
