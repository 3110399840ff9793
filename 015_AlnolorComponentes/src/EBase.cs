/*
 * Holds a code, a description and a sequence number as plain read-write properties with no checks.
 * A new instance has null Codigo and Descricao and a Sequencial of 0.
 */
namespace Alnolor.Componentes
{
   public class EBase
    {
        #region Private variables
        private string _Codigo;
        private string _Descricao;
        private int _Sequencial;
        #endregion

        #region Public CAMPOS
        public string Codigo
        {
            get { return _Codigo; } 
            set { _Codigo = value; }
        }

        public string Descricao
        {
            get { return _Descricao; } 
            set { _Descricao = value; }
        }
        public int Sequencial
        {
            get { return _Sequencial; }
            set { _Sequencial = value; }
        }
        #endregion

        #region Construtores
        public EBase()
        {
        }
        #endregion
    }
}
