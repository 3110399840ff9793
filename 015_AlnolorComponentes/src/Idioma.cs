using System;
using System.Data;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Idiomas cadastrados no banco (tbIdioma)
    /// </summary>
    public class Idioma : AcessoBanco
    {
        /// <summary>
        /// Código do idioma marcado como padrão (IDM_DEFAULT = 1); 0 quando não há ou sem banco.
        /// </summary>
        public int IdiomaDefault()
        {
            try
            {
                AbreConexao();
                using (System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand(Constantes.QueryIdiomaDefault, Conexao))
                {
                    object valor = comando.ExecuteScalar();
                    return Metodos.DBNullAsInt(valor, 0);
                }
            }
            catch
            {
                return 0;
            }
            finally
            {
                FechaConexao();
            }
        }
    }
}
