/*
 * Declares two event delegate types that both carry a CameraErroEvento argument.
 */
using Alnolor.Componentes.Eventos;

namespace Alnolor.Componentes.Delegates
{
    public delegate void CameraErroDelegate(object sender,CameraErroEvento e);
    public delegate void CameraDelegate(object sender, CameraErroEvento e);

}
