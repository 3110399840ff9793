using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Classe Genérica para acesso a tabelas em banco de dados.
    /// Aqui existem as funções ou procedimentos necessárias para trabalhar
    /// com qualquer tipo de objeto ou dados de um banco de dados
    /// </summary>
    public partial class AcessoBanco : System.ComponentModel.Component
    {
        /// <summary>
        /// Variável que determina se a conexão é fechada ao final de cada comando.
        /// Quando verdadeira, a conexão é fechada após cada comando. Quando falsa,
        /// a conexão informada pelo usuário é mantida aberta.
        /// </summary>
        private bool FTrabalharDesconectado = true;

        /// <summary>
        /// Campos específicos utilizados para listar registros com os comandos da
        /// classe (apenas para ListaRegistro). Padrão é o asteristico para seleção
        /// de todos os campos da tabela
        /// </summary>
        private string FCamposListaRegistro = "*";
        /// <summary>
        /// Campos específicos utilizados para listar registros com os comandos da
        /// classe (apenas para ListaRegistro). Padrão é o asteristico para seleção
        /// de todos os campos da tabela
        /// </summary>
        public string CamposListaRegistro
        {
            get { return FCamposListaRegistro; }
            set
            {
                FCamposListaRegistro = value;
            }
        }

        /// <summary>
        /// Cria em tempo de execução a lista de campos que serão exibidos no método
        /// de listagem de registros. Cria esses campos com base no dataset de
        /// tradução (colunas NOME_CAMPO e DESCRICAO).
        /// </summary>
        /// <param name="dsTraduzido">DataSet da tabela de tradução</param>
        public void CarregaCamposListaRegistro(DataSet dsTraduzido)
        {
            string linq = "";
            if (dsTraduzido.Tables.Count > 0)
            {
                foreach (DataRow r in dsTraduzido.Tables[0].Rows)
                {
                    if (linq != "")
                        linq += ", ";
                    linq += r["NOME_CAMPO"].ToString() + " as '" + r["DESCRICAO"].ToString() + "'";
                }
            }
            CamposListaRegistro = linq;
        }
        #region Acesso a conexão com o banco de dados (ADO .NET)

        /// <summary>
        /// Conexão com o Banco de Dados SQL SERVER
        /// </summary>
        private SqlConnection FConexao;
        /// <summary>
        /// Propriedade que acessa a conexão atual a base SQL SERVER
        /// </summary>
        public SqlConnection Conexao
        {
            get { return FConexao; }
            set
            {
                FConexao = value;
                // Neste caso trabalhar desconectado é falso, porque o usuário
                // determinou antes uma conexão para trabalho
                TrabalharDesconectado = false;
                // Sem StringConexao, a conexão informada ainda fechada abre com o seu próprio texto
                if (string.IsNullOrEmpty(FStringConexao) && value != null && value.State != System.Data.ConnectionState.Open)
                    FStringConexao = value.ConnectionString;
            }
        }

        private string FStringConexao;
        /// <summary>
        /// Texto de conexão com o banco de dados. Caso esta propriedade esteja vazia
        /// então é usada a configuração atual do banco (CheckBanco). Uma conexão informada
        /// fechada (Conexao) traz para ela o seu próprio texto
        /// </summary>
        public string StringConexao
        {
            get { return FStringConexao; }
            set { FStringConexao = value; }
        }

        /// <summary>
        /// Propriedade que acessa a variável de trabalho desconectada
        /// </summary>
        public bool TrabalharDesconectado
        {
            get { return FTrabalharDesconectado; }
            set { FTrabalharDesconectado = value; }
        }

        /// <summary>
        /// Abre a conexão com o banco de dados SQL Server, caso ainda não
        /// esteja aberta
        /// </summary>
        public void AbreConexao()
        {
            // Verificar se a conexão é nula
            if (FConexao == null)
                FConexao = new SqlConnection();
            if (FConexao.State != System.Data.ConnectionState.Open)
            {
                // Abrir a conexão
                if (string.IsNullOrEmpty(StringConexao))
                {
                    // Não mudou valor padrao em banco, então faz o padrao
                    CheckBanco ba = new CheckBanco();
                    FConexao.ConnectionString = ba.ConfiguracaoAtual();
                }
                else
                    FConexao.ConnectionString = this.StringConexao;
                FConexao.Open();
                FTrabalharDesconectado = true;
            }

        }


        /// <summary>
        /// Fecha a conexão com o banco de dados caso esteja trabalhando desconectado
        /// </summary>
        public void FechaConexao()
        {
            // Verificar se existe trabalho desconectado
            // caso exista, fecha a conexão
            if (FTrabalharDesconectado)
                FConexao.Close();
        }

        /// <summary>
        /// Fecha a conexão com o banco de dados caso parâmetro booleano seja True ou
        /// caso esteja trabalhando desconectado
        /// </summary>
        /// <param name="forcaDesconexao">booleano indicando qual operação deve ocorrer</param>
        public void FechaConexao(bool forcaDesconexao)
        {
            if (forcaDesconexao)
                FConexao.Close();
            else
                FechaConexao();
        }

        #endregion


        /// <summary>
        /// Executa query SQL no Banco de Dados
        /// </summary>
        /// <param name="Campos">Campos específicos</param>
        /// <param name="Tabela">Tabela específica</param>
        /// <param name="Filtro">Filtro aplicado aos registros</param>
        /// <param name="Chave">Chave de ordenação dos dados</param>
        /// <returns>DataSet com resultado da query SQL</returns>
        public DataSet ListaRegistros(string Campos, string Tabela, string Filtro, string Chave)
        {
            return ListaRegistros(Campos, Tabela, Filtro, Chave, null);
        }


        /// <summary>
        /// Executa query SQL no Banco de Dados
        /// </summary>
        /// <param name="Campos">Campos específicos</param>
        /// <param name="Tabela">Tabela específica</param>
        /// <param name="Filtro">Filtro aplicado aos registros</param>
        /// <param name="Chave">Chave de ordenação dos dados</param>
        /// <param name="transacao">ADO.NET transaction a ser utilizada com este comando</param>
        /// <returns>DataSet com resultado da query SQL</returns>
        public DataSet ListaRegistros(string Campos, string Tabela, string Filtro, string Chave, SqlTransaction transacao)
        {
            DataSet regs = new DataSet();
            try
            {
                // Tentar abrir a conexão e listar os registros
                AbreConexao();
                // Fazer a chamada ao DataSet que Lista os registros
                string sql;
                if ((Filtro != null) && (Filtro != ""))
                {
                    sql = string.Format("select {0} from {1} where {2} order by {3}", Campos, Tabela, Filtro, Chave);
                }
                else
                {
                    sql = string.Format("select {0} from {1} order by {2}", Campos, Tabela, Chave);
                }

                SqlDataAdapter adapter = new SqlDataAdapter(sql, Conexao);
                adapter.SelectCommand.Transaction = transacao;
                adapter.Fill(regs);
            }
            catch (System.Exception)
            {
                // Caso tenha ocorrido erro ListaRegistros() retorna o DataSet vazio
            }
            finally
            {
                // aqui vai o método para fechar a conexão ou desvinculá-la do adapter
                FechaConexao();
            }
            // Ao final, o resultado é retornado para quem chamou ListaRegistros()
            return regs;
        }


        /// <summary>
        /// Executa Procedure em banco de dados e retorna os dados
        /// obtidos na execução da procedure
        /// </summary>
        /// <param name="nomeProcedure">Nome da procedure</param>
        /// <returns>DataSet com resultados da procedure</returns>
        public DataSet ListaRegistros(string nomeProcedure)
        {
            DataSet regs = new DataSet();
            try
            {
                AbreConexao();
                SqlCommand cmd = new SqlCommand(nomeProcedure, Conexao);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(regs);
            }
            catch (System.Exception)
            {
                // Caso tenha ocorrido erro ListaRegistros() retorna o DataSet vazio
            }
            finally
            {
                // aqui vai o método para fechar a conexão ou desvinculá-la do adapter
                FechaConexao();
            }
            // Ao final, o resultado é retornado para quem chamou ListaRegistros()
            return regs;
        }


        /// <summary>
        /// Executa Procedure em banco de dados e retorna os dados
        /// obtidos na execução da procedure. Esta procedure pode carregar
        /// os parametros esperados
        /// </summary>
        /// <param name="nomeProcedure">Nome da procedure</param>
        /// <param name="parametros">Lista de parametros da procedure</param>
        /// <returns>DataSet com resultados da procedure</returns>
        public DataSet ListaRegistros(string nomeProcedure, string parametros)
        {
            DataSet regs = new DataSet();
            try
            {
                AbreConexao();
                SqlCommand cmd = new SqlCommand(nomeProcedure + " " + parametros, Conexao);
                cmd.CommandType = CommandType.Text;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(regs);
            }
            catch (System.Exception)
            {
                // Caso tenha ocorrido erro ListaRegistros() retorna o DataSet vazio
            }
            finally
            {
                // aqui vai o método para fechar a conexão ou desvinculá-la do adapter
                FechaConexao();
            }
            // Ao final, o resultado é retornado para quem chamou ListaRegistros() 
            return regs;
        }

    }
}
