/*
 * Holds one application log record as plain get/set properties, set before an insert or filled
 * from a query row by the log store. Mensagem and Tipo read and write the same fields as InfoLog
 * and Categoria, so changing one of a pair changes the other. Periferico, Usuario and Referencia
 * start null to mean "not given", and the three description fields start empty.
 */
using System;


namespace Alnolor.Componentes.Logger
{
    public class LogAplicacaoEntidade
    {
        private int _Sequencial;
        private String _InfoLog;
        private int _Categoria;
        private DateTime _DataRegistro;
        /// <summary>
        /// Nullable so that a log with no peripheral can be saved as a database null rather than a
        /// number.
        /// </summary>
        private int? _Periferico = null;
        private int? _Usuario = null;
        private String _Referencia = null;
        /// <summary>
        /// Starts empty rather than null, so display code can use it even when the row had no
        /// translated description.
        /// </summary>
        private String _DescricaoCategoriaTraduzida = String.Empty;

        private string _LoginUser = string.Empty;
        private string _DescricaoPeriferico = string.Empty;

        public int Sequencial
        {
            get { return _Sequencial; }
            set 
            { 
                _Sequencial = value; 
            }
        }

        public String InfoLog
        {
            get { return _InfoLog; }
            set 
            { 
                _InfoLog = value; 
            }
        }

        public int Categoria
        {
            get { return _Categoria; }
            set 
            { 
                _Categoria = value; 
            }
        }

        /// <summary>
        /// Mensagem do log (o mesmo que InfoLog)
        /// </summary>
        public String Mensagem
        {
            get { return _InfoLog; }
            set { _InfoLog = value; }
        }

        /// <summary>
        /// Categoria do log como CategoriaLogAplicacao (o mesmo que Categoria)
        /// </summary>
        public CategoriaLogAplicacao Tipo
        {
            // An enum cast does not check that the stored integer is a defined
            // CategoriaLogAplicacao member, so any value round-trips unchanged.
            get { return (CategoriaLogAplicacao)_Categoria; }
            set { _Categoria = (int)value; }
        }

        /// <summary>
        /// This stays DateTime.MinValue until set; the insert takes its date from the database
        /// clock instead of this property.
        /// </summary>
        public DateTime DataRegistro
        {
            get { return _DataRegistro; }
            set 
            { 
                _DataRegistro = value; 
            }
        }

        public int? Periferico
        {
            get { return _Periferico; }
            set { _Periferico = value; }
        }

        public String Referencia
        {
            get { return _Referencia; }
            set { _Referencia = value; }
        }

        public int? Usuario
        {
            get { return _Usuario; }
            set { _Usuario = value; }
        }

        public String DescricaoCategoriaTraduzida
        {
            get { return _DescricaoCategoriaTraduzida; }
            set { _DescricaoCategoriaTraduzida = value; }
        }

        public String LoginUser
        {
            get { return _LoginUser; }
            set { _LoginUser = value; }
        }

        public String DescricaoPeriferico
        {
            get { return _DescricaoPeriferico; }
            set { _DescricaoPeriferico = value; }
        }
    }
}
