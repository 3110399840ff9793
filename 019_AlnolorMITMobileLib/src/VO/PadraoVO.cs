using System;


namespace Alnolor.MIT.MobileLib.VO
{
    /// <summary>
    /// VO padrao para todos os outros VOs
    /// </summary>
    [Serializable]
    public class PadraoVO
    {
        private int _Sequencial;
        private DateTime _Data;

        /// <summary>
        /// Retorna Sequencial
        /// </summary>
        public int Sequencial
        {
            get { return _Sequencial; }
            set { _Sequencial = value; }
        }

        /// <summary>
        /// Retorna data da inclusão
        /// </summary>
        public DateTime Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
    }
}
