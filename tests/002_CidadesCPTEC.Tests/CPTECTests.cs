/*
 * Checks the search that fills missing CPTEC codes in a store database holding two states. The
 * test builds a fresh database with the state and city tables, seeds five cities covering the
 * found, already-coded, unknown and same-name-in-another-state cases, and runs
 * CPTEC.InicializarBuscaCodigoCPTEC once. It then reads each city's code back through its own
 * connection.
 */
using System;
using System.Data.SqlClient;
using CidadesCPTEC;
using Xunit;

namespace CidadesCPTEC.Tests
{
    /// <summary>
    /// Busca dos códigos do CPTEC num banco de loja com dois estados, no SQL Server indicado por MIT_SQL_SERVER
    /// (padrão 127.0.0.1,1433), com a lista de cidades do cloud stand-in (127.0.0.1:8091).
    /// </summary>
    public class CPTECTests
    {
        /// <summary>
        /// The server comes from MIT_SQL_SERVER when set and non-empty; only the catalog changes
        /// between calls, so master and the test database share one server.
        /// </summary>
        private static string Conexao(string banco)
        {
            string servidor = Environment.GetEnvironmentVariable("MIT_SQL_SERVER");
            if (string.IsNullOrEmpty(servidor))
                servidor = "127.0.0.1,1433";
            return string.Format("Data Source={0};Initial Catalog={1};User ID=sa;Password=mit", servidor, banco);
        }

        /// <summary>
        /// Each call opens and disposes its own connection. For CREATE and INSERT, ExecuteScalar
        /// has no result set and returns null, which callers ignore.
        /// </summary>
        private static object Executa(string banco, string sql)
        {
            using (SqlConnection cnx = new SqlConnection(Conexao(banco)))
            using (SqlCommand cmd = new SqlCommand(sql, cnx))
            {
                cnx.Open();
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void GravaOsCodigosEncontradosDasCidadesSemCodigo()
        {
            // The name carries the time of day down to milliseconds, e.g. 14:05:09.123 gives
            // MIT_CPTEC_140509123, so successive runs get distinct databases.
            string banco = "MIT_CPTEC_" + DateTime.Now.ToString("HHmmssfff");
            // Created through master, because the new catalog cannot be opened before it exists.
            Executa("master", "CREATE DATABASE [" + banco + "]");
            // tabelas como no Scripts\MITMANAGER.sql
            Executa(banco, "CREATE TABLE [dbo].[tbEstados] ([UF_CODIGO] [int] NOT NULL, [UF_SIGLA] [char](2) NOT NULL, [UF_DESCRICAO] [nvarchar](50) NULL, CONSTRAINT [PK_tbEstados] PRIMARY KEY CLUSTERED ([UF_CODIGO]))");
            Executa(banco, "CREATE TABLE [dbo].[tbCidades] ([CID_CODIGO] [int] NOT NULL, [UF_CODIGO] [int] NOT NULL, [CID_NOME] [nvarchar](100) NOT NULL, [CID_COD_CPTEC] [int] NULL, CONSTRAINT [PK_tbCidades] PRIMARY KEY CLUSTERED ([CID_CODIGO]))");
            // Codes 35 and 43 are what each city's UF_CODIGO points to, so the search can tell Bom
            // Jesus in RS apart from other states.
            Executa(banco, "INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (35, 'SP', N'São Paulo'); INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (43, 'RS', N'Rio Grande do Sul')");
            Executa(banco, "INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (3550308, 35, N'São Paulo', NULL); " +
                           "INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (3525904, 35, N'Jundiaí', NULL); " +
                           "INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (3599999, 35, N'Vila Sem Cadastro', NULL); " +
                           "INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (3509502, 35, N'Campinas', 77); " +
                           "INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (4302105, 43, N'Bom Jesus', NULL)");

            // The using block ends before the asserts, so the search has finished when the codes
            // are read.
            using (CPTEC cptec = new CPTEC(new SqlConnection(Conexao(banco))))
            {
                cptec.InicializarBuscaCodigoCPTEC();
            }

            // ExecuteScalar returns the int column boxed, so it compares equal to the int literal.
            Assert.Equal(244, Executa(banco, "SELECT CID_COD_CPTEC FROM tbCidades WHERE CID_CODIGO = 3550308"));
            Assert.Equal(2731, Executa(banco, "SELECT CID_COD_CPTEC FROM tbCidades WHERE CID_CODIGO = 3525904"));
            // a lista tem Bom Jesus em RS, PI e SC: vale a do estado da cidade
            Assert.Equal(850, Executa(banco, "SELECT CID_COD_CPTEC FROM tbCidades WHERE CID_CODIGO = 4302105"));
            // cidade que a lista não tem fica sem código; a que já tinha não muda
            Assert.Equal(DBNull.Value, Executa(banco, "SELECT CID_COD_CPTEC FROM tbCidades WHERE CID_CODIGO = 3599999"));
            // Campinas was seeded with 77 and must keep it, so only rows with a NULL code are
            // filled.
            Assert.Equal(77, Executa(banco, "SELECT CID_COD_CPTEC FROM tbCidades WHERE CID_CODIGO = 3509502"));
        }
    }
}
