/*
 * Carries a single TipoErroProtocolo value, which callers read and write through the TipoErro
 * property of this small value type.
 */
using Alnolor.Componentes.MCA;
using System.IO.Ports;

namespace Alnolor.Componentes
{
    public struct ErroProtocoloEventArgs
    {
        private TipoErroProtocolo _TipoErro;
        public TipoErroProtocolo TipoErro
        {
            get
            {
                return _TipoErro;
            }
            set
            {
                _TipoErro = value;
            }
        }
    }
}
