using System;

namespace talnevan.lmp.comuns.TOs
{
    /// <summary>
    /// Dados da conexão de um Constel com o LMP.
    /// </summary>
    public class DadosConexao : IEquatable<DadosConexao>
    {
        private String _ip;
        private String _enderecoCliente;

        public DadosConexao()
        {
        }
        /// <summary>
        /// IP do terminal
        /// </summary>
        public String IP
        {
            get { return _ip; }
            set { _ip = value; }
        }
        /// <summary>
        /// Nome da aplicação e versão. <Exemplo>Constel - V4.0.7</Exemplo>
        /// </summary>
        public String EnderecoCliente
        {
            get { return _enderecoCliente; }
            set { _enderecoCliente = value; }
        }

        /// <summary>
        /// Compares IP and EnderecoCliente ordinally and case-sensitively; two nulls count as
        /// equal.
        /// </summary>
        public bool Equals(DadosConexao other)
        {
            // GetHashCode and Equals(object) are not overridden, so dictionaries and HashSet still
            // use reference identity.
            var ret = other != null && String.Equals(_ip, other._ip) && String.Equals(_enderecoCliente, other._enderecoCliente);
            return ret;
        }
    }
}
