using System.Data.SqlClient;

namespace Alnolor.MIT.Comuns
{
    public partial class MITPlayerLight
    {
        /// <summary>
        /// Players de bancos anteriores ao controle de senhas (restaurados de backup) ficam com as opções de
        /// senha desligadas em vez de nulas, para as grades abrirem com os campos de senha
        /// </summary>
        public void CompatibilizaGradesComSenha(string connectionString)
        {
            using (SqlConnection conexao = new SqlConnection(connectionString))
            using (SqlCommand comando = new SqlCommand("update tbMitPlayerLight set " +
                                                       "MPL_UTILIZA_POPUP_SENHA = isnull(MPL_UTILIZA_POPUP_SENHA, @nao), " +
                                                       "MPL_UTILIZA_POPUP_SENHA_ZONA_UNICA = isnull(MPL_UTILIZA_POPUP_SENHA_ZONA_UNICA, @nao), " +
                                                       "MPL_UTILIZA_TECLADO = isnull(MPL_UTILIZA_TECLADO, @nao) " +
                                                       "where MPL_UTILIZA_POPUP_SENHA is null or MPL_UTILIZA_POPUP_SENHA_ZONA_UNICA is null or MPL_UTILIZA_TECLADO is null", conexao))
            {
                comando.Parameters.AddWithValue("@nao", false);
                conexao.Open();
                comando.ExecuteNonQuery();
            }
        }
    }
}
