/*
 * Holds a server, database, login, password and authentication mode in plain properties and
 * formats them into an ADO connection string on demand through ConexaoConfigurada; no value is
 * checked, so each one goes into the string as it stands.
 */
namespace Alnolor.Componentes
{
    internal class ConnectionStringBuilder
    {
        private string FServidor;

        private string FBanco;

        private string FSenha;

        private string FLogin;

        /// <summary>
        /// Defaults to 0, which equals AutenticacaoWindows, so a builder whose Modo is never set
        /// produces the integrated-security string.
        /// </summary>
        private int FModo;

        public string Servidor
        {
            get
            {
                return this.FServidor;
            }

            set
            {
                this.FServidor = value;
            }
        }

        public string Banco
        {
            get
            {
                return this.FBanco;
            }

            set
            {
                this.FBanco = value;
            }
        }

        public string Senha
        {
            get
            {
                return this.FSenha;
            }

            set
            {
                this.FSenha = value;
            }
        }

        public string Login
        {
            get
            {
                return this.FLogin;
            }

            set
            {
                this.FLogin = value;
            }
        }

        public int Modo
        {
            get
            {
                return this.FModo;
            }

            set
            {
                this.FModo = value;
            }
        }

        /// <summary>
        /// Only Modo equal to AutenticacaoWindows selects integrated security. Every other value,
        /// including AutenticacaoAlnolor and AutenticacaoSQL, takes the login and password branch.
        /// </summary>
        public string ConexaoConfigurada()
        {
            string connectionString = "";

            if (this.Modo == Constantes.AutenticacaoWindows) // Windows
            {
                // Banco fills Initial Catalog ({0}) and Servidor fills Data Source ({1}); Login
                // and Senha are not used on this branch.
                connectionString = string.Format(Constantes.ConexionStringADOWindowsAutentication, this.Banco, this.Servidor);
            }
            else // SQL
            {
                // The arguments follow the template's placeholder order: Senha becomes Password,
                // Login becomes User ID, Banco becomes Initial Catalog and Servidor becomes Data
                // Source.
                connectionString = string.Format(Constantes.ConexionStringADO, this.Senha, this.Login, this.Banco, this.Servidor);
            }

            return connectionString;
        }
    }
}
