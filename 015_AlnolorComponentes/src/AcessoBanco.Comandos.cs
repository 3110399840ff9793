using System;
using System.Data;
using System.Data.SqlClient;

namespace Alnolor.Componentes
{
    public partial class AcessoBanco
    {
        /// <summary>
        /// Executa a consulta sql. Com lancaExcecao o erro vai para quem chamou; sem ele volta o
        /// DataSet vazio, como nos demais ListaRegistros.
        /// </summary>
        public DataSet ListaRegistros(string sql, bool lancaExcecao)
        {
            DataSet regs = new DataSet();
            try
            {
                AbreConexao();
                SqlDataAdapter adapter = new SqlDataAdapter(sql, Conexao);
                adapter.Fill(regs);
            }
            catch (System.Exception)
            {
                if (lancaExcecao)
                    throw;
            }
            finally
            {
                FechaConexao();
            }
            return regs;
        }

        /// <summary>
        /// select Campos from Tabela [where Filtro] order by Chave
        /// </summary>
        public DataSet ListaRegistros(string Campos, string Tabela, string Filtro, string Chave, bool lancaExcecao)
        {
            string sql;
            if (!String.IsNullOrEmpty(Filtro))
                sql = string.Format("select {0} from {1} where {2} order by {3}", Campos, Tabela, Filtro, Chave);
            else
                sql = string.Format("select {0} from {1} order by {2}", Campos, Tabela, Chave);
            return ListaRegistros(sql, lancaExcecao);
        }

        /// <summary>
        /// Modo de operação 1 (obter): todos os campos de Tabela [where Filtro] order by Chave
        /// </summary>
        public DataSet ListaRegistros(int modoOperacao, string Tabela, string Filtro, string Chave, bool lancaExcecao)
        {
            if (modoOperacao != 1)
                throw new ArgumentException("Modo de operação não suportado: " + modoOperacao);
            return ListaRegistros("*", Tabela, Filtro, Chave, lancaExcecao);
        }

        /// <summary>
        /// Executa o comando sql com os parâmetros (ou null); retorna as linhas afetadas. O erro vai
        /// para quem chamou.
        /// </summary>
        public int ExecutaComando(string sql, SqlParameter[] parametros)
        {
            try
            {
                AbreConexao();
                using (SqlCommand comando = new SqlCommand(sql, Conexao))
                {
                    if (parametros != null)
                        comando.Parameters.AddRange(parametros);
                    return comando.ExecuteNonQuery();
                }
            }
            finally
            {
                FechaConexao();
            }
        }

        /// <summary>
        /// Executa o comando sql; retorna false em caso de erro, ou lança o erro com lancaExcecao.
        /// </summary>
        public bool ExecutaComandoSQL(string sql, SqlParameter[] parametros, bool lancaExcecao = true)
        {
            try
            {
                ExecutaComando(sql, parametros);
                return true;
            }
            catch
            {
                if (lancaExcecao)
                    throw;
                return false;
            }
        }
    }
}
