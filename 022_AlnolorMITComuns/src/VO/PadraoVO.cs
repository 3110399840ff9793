using System;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// VO padrão para todos os outros VOs; serializado pelos campos (_Sequencial, _Data).
    /// </summary>
    [Serializable]
    public class PadraoVO
    {
        private DateTime _Data;
        private int _Sequencial;

        public DateTime Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        public int Sequencial
        {
            get { return _Sequencial; }
            set { _Sequencial = value; }
        }
    }
}
