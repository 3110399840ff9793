using System;
using System.Data.SqlClient;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Lê a versão do banco de dados do MAT (tbVersao)
    /// </summary>
    public class VersaoMat
    {
        private SqlConnection _Conexao;

        public SqlConnection Conexao
        {
            get { return _Conexao; }
            set { _Conexao = value; }
        }

        /// <summary>
        /// Versão gravada no banco ("" quando não há conexão, tabela ou versão).
        /// </summary>
        public string GetVersaoAtualizar()
        {
            if (Conexao == null)
                return "";
            bool abriu = false;
            try
            {
                if (Conexao.State != System.Data.ConnectionState.Open)
                {
                    Conexao.Open();
                    abriu = true;
                }
                using (SqlCommand comando = new SqlCommand("select max(VER_VERSAO) from tbVersao", Conexao))
                    return Metodos.DBNullAsString(comando.ExecuteScalar()).Trim();
            }
            catch
            {
                return "";
            }
            finally
            {
                if (abriu)
                    Conexao.Close();
            }
        }
    }
}
