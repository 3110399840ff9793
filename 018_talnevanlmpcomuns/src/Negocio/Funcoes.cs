using System;
using System.Data.SqlClient;
using Alnolor.Componentes;

namespace talnevan.lmp.comuns.Negocio
{
    /// <summary>
    /// Funções auxiliares dos Negocio.
    /// </summary>
    public static class Funcoes
    {
        /// <summary>
        /// Cria o parâmetro @campo com o valor informado.
        /// </summary>
        public static SqlParameter CriaParametro(string campo, object valor)
        {
            return new SqlParameter(TabelaBase.GetParametro(campo), valor);
        }

        /// <summary>
        /// Informa se a tabela do cadastro (SQLObj.Nome) existe no banco da conexão do cadastro.
        /// </summary>
        public static bool TabelaExiste(this CadastroBase cadastro)
        {
            cadastro.AbreConexao();
            try
            {
                using (SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @TABLE_NAME", cadastro.Conexao))
                {
                    cmd.Parameters.AddWithValue("@TABLE_NAME", cadastro.SQLObj.Nome);
                    return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                }
            }
            finally
            {
                cadastro.FechaConexao();
            }
        }
    }
}
