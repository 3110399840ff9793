/*
 * Runs each test against a fresh SQL Server database built by BaseNova. The tests cover four
 * behaviours: navigation of a Cadastro subclass ordered by a non-key column, AcessoBanco opening a
 * closed connection it was given, ExceptionHandler.TrataTiposErros on an invalid-column error, and
 * NVSLogAplicacao finding a log newer than a reference time. BaseNova creates the database from
 * master and then runs the given statements on it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Alnolor.Componentes;
using Alnolor.Componentes.Logger;
using Xunit;

namespace Alnolor.Componentes.Tests
{
    public class CadastroTests
    {
        /// <summary>Uma base nova no stand-in do SQL Server, com as instruções dadas</summary>
        internal static string BaseNova(params string[] instrucoes)
        {
            // The MIT_SQL_SERVER variable overrides the server; when it is unset the local default
            // is used.
            string servidor = Environment.GetEnvironmentVariable("MIT_SQL_SERVER") ?? "127.0.0.1,1433";
            // Eight hex digits of a GUID give each call its own database, so tests never share
            // tables. The letter prefix keeps the unquoted name a valid identifier in CREATE
            // DATABASE.
            string banco = "ALNC_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The string ends with "Initial Catalog=", so appending "master" or the new name
            // completes it.
            string conexao = "Data Source=" + servidor + ";User ID=sa;Password=mit;Connect Timeout=5;Initial Catalog=";
            using (var cn = new SqlConnection(conexao + "master"))
            using (var cmd = new SqlCommand("CREATE DATABASE " + banco, cn))
            {
                // CREATE DATABASE has to run while connected to master, because the target
                // database does not exist yet.
                cn.Open();
                cmd.ExecuteNonQuery();
            }
            using (var cn = new SqlConnection(conexao + banco))
            {
                cn.Open();
                // Statements run in the given order on one open connection, so CREATE TABLE must
                // come before the INSERTs that use it.
                foreach (string sql in instrucoes)
                    using (var cmd = new SqlCommand(sql, cn))
                        cmd.ExecuteNonQuery();
            }
            return conexao + banco;
        }

        /// <summary>
        /// A minimal concrete subclass with its abstract members stubbed out, so the test can reach
        /// the base class's navigation.
        /// </summary>
        class CadastroDeNomes : Cadastro
        {
            public override void AtualizaDados(DataSet dados) { }
            public override void LimpaCampos() { }
            public override bool Salva() { return false; }
        }

        [Fact]
        public void NavegacaoComOrdemPorOutraColunaSegueAChave()
        {
            var cadastro = new CadastroDeNomes();
            cadastro.StringConexao = BaseNova(
                "CREATE TABLE tbNome (NOM_CODIGO int NOT NULL, NOM_NOME varchar(50))",
                "INSERT INTO tbNome (NOM_CODIGO, NOM_NOME) VALUES (1, 'C')",
                "INSERT INTO tbNome (NOM_CODIGO, NOM_NOME) VALUES (2, 'A')",
                "INSERT INTO tbNome (NOM_CODIGO, NOM_NOME) VALUES (3, 'B')");
            cadastro.Tabela = "tbNome";
            cadastro.Chave = "NOM_CODIGO";
            // By name the rows order as A(2), B(3), C(1). By key they order as 1, 2, 3.
            cadastro.Ordem = "NOM_NOME";

            // From key 3, Anterior gives 2. From key 1, Proximo gives 2, although by name order 1
            // ('C') is last. Both results match key order.
            cadastro.IndiceAtual = "3";
            cadastro.Anterior();
            Assert.Equal("2", cadastro.IndiceAtual);

            cadastro.IndiceAtual = "1";
            cadastro.Proximo();
            Assert.Equal("2", cadastro.IndiceAtual);
        }

        [Fact]
        public void ConexaoInformadaFechadaAbreNoSeuProprioBanco()
        {
            // A closed connection handed over with its own connection string and no StringConexao.
            var acesso = new AcessoBanco();
            acesso.Conexao = new SqlConnection(BaseNova(
                "CREATE TABLE tbNome (NOM_CODIGO int NOT NULL, NOM_NOME varchar(50))",
                "INSERT INTO tbNome (NOM_CODIGO, NOM_NOME) VALUES (1, 'A')"));

            // The connection has no StringConexao beside it, so the rows can only come from the
            // connection's own database.
            DataSet registros = acesso.ListaRegistros("*", "tbNome", "", "NOM_CODIGO");

            Assert.Equal(1, registros.Tables.Count);
            Assert.Equal("A", registros.Tables[0].Rows[0]["NOM_NOME"]);
        }

        [Fact]
        public void ErroSqlForaDaListaNaoContaComoTratado()
        {
            // tbFila has only Codigo, so selecting Unidade raises a SqlException for an invalid
            // column.
            string conexao = BaseNova("CREATE TABLE tbFila (Codigo int NOT NULL)");
            SqlException erro = null;
            using (var cn = new SqlConnection(conexao))
            using (var cmd = new SqlCommand("SELECT Unidade FROM tbFila", cn))
            {
                cn.Open();
                try { cmd.ExecuteScalar(); }
                catch (SqlException ex) { erro = ex; }
            }

            Assert.NotNull(erro);
            Assert.False(ExceptionHandler.TrataTiposErros(erro));
        }

        [Fact]
        public void LogDeHojeCedoContaComoNovoDepoisDeOntemATarde()
        {
            // The log entry is at 08:00 today and the reference is 15:00 yesterday. The entry is
            // 17 hours later even though its time of day is earlier. Category 1 has CLG_EXIBE_MSG
            // set, and exactly one row is expected.
            DateTime hoje = DateTime.Today;
            string conexao = BaseNova(
                "CREATE TABLE tbCategoriaLog (CLG_SEQUENCIAL int NOT NULL, CLG_EXIBE_MSG bit)",
                "CREATE TABLE tbLogAplicacao (LAP_SEQUENCIAL int IDENTITY(1,1) NOT NULL, LAP_DATA datetime, CLG_SEQUENCIAL int)",
                "INSERT INTO tbCategoriaLog (CLG_SEQUENCIAL, CLG_EXIBE_MSG) VALUES (1, 1)",
                "INSERT INTO tbLogAplicacao (LAP_DATA, CLG_SEQUENCIAL) VALUES ('" + hoje.ToString("yyyy-MM-dd") + "T08:00:00', 1)");

            DataTable novos = new NVSLogAplicacao(conexao).PossuiLogParaExibicao(hoje.AddDays(-1).AddHours(15));

            Assert.Equal(1, novos.Rows.Count);
        }
    }
}
