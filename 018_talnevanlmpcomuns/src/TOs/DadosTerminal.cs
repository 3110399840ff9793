using System;

namespace talnevan.lmp.comuns.TOs
{
    /// <summary>
    /// Informações de um terminal acessando o LMP.
    /// </summary>
    public class DadosTerminal
    {
        /// <summary>
        /// Serial number kept as a string here, unlike Cliente.Terminal, which is an int.
        /// </summary>
        private String _terminal;
        private String _enderecoCliente;

        /// <summary>
        /// Número de serie do terminal
        /// </summary>
        public String Terminal
        {
            get { return _terminal; }
            set { _terminal = value; }
        }
        /// <summary>
        /// Termianl com informações do terminal. Ex="Constel - V4.0.7 - NOME_DO_COMPUTADOR".
        /// </summary>
        public String EnderecoCliente
        {
            // Unlike DadosConexao, this value also carries the computer name after the version.
            get { return _enderecoCliente; }
            set { _enderecoCliente = value; }
        }
    }
}
