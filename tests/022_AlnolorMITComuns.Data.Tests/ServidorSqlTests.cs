using System;
using System.Data.SqlClient;
using System.IO;
using Alnolor.MIT.Comuns;
using Xunit;

namespace Alnolor.MIT.Comuns.Data.Tests
{
    /// <summary>
    /// O que o código do projeto espera das respostas do SQL Server (aqui o stand-in de stubs/SqlServer)
    /// </summary>
    [Collection("BancoLoja")]
    public class ServidorSqlTests
    {
        private readonly string FConexao;

        public ServidorSqlTests(BancoLojaFixture banco)
        {
            FConexao = banco.Conexao;
        }

        [Fact]
        public void ValidaChaveRecusaCodigoDeSeisDigitosJaUsado()
        {
            // frCadMidias (e as outras telas de código de seis dígitos) pergunta "where MID_CODIGO = 50"
            using (Midia midia = new Midia() { StringConexao = FConexao })
            {
                midia.ExecutaSQL("insert into tbMidia (MID_CODIGO, MID_DESCRICAO) values ('000050', 'usada')", null);
                Assert.False(midia.ValidaChave(50));
                Assert.True(midia.ValidaChave(51));
            }
        }

        [Fact]
        public void BackupERestoreLeemVersaoEPastaDeDadosDoServidor()
        {
            // BackupNegocio grava a versão no backup; frCfgBackupRestore a compara e pede a pasta de dados no restore
            Assert.Matches(@"^\d+\.\d+\.\d+\.\d+$", FuncoesGerais.ObtemVersaoSQLServer(FConexao));
            Assert.True(Directory.Exists(FuncoesGerais.RetornaDiretorioDeDadosServidor(FConexao)));
        }

        [Fact]
        public void ValorQueNaoConverteParaAColunaEIdentidadeExplicitaSaoErros()
        {
            using (Midia midia = new Midia() { StringConexao = FConexao })
            {
                SqlException tipo = Assert.Throws<SqlException>(() => midia.ExecutaSQL("insert into tbMidia (MID_CODIGO, MID_DURACAO) values ('000060', @d)", null, new SqlParameter("@d", DateTime.Now)));
                Assert.Equal(245, tipo.Number);
                SqlException identidade = Assert.Throws<SqlException>(() => midia.ExecutaSQL("insert into tbMidia (MID_SEQUENCIAL, MID_CODIGO) values (900, '000061')", null));
                Assert.Equal(544, identidade.Number);
                Assert.Equal(1, midia.ExecutaSQL("set identity_insert tbMidia on; insert into tbMidia (MID_SEQUENCIAL, MID_CODIGO) values (900, '000061'); set identity_insert tbMidia off", null));
            }
        }
    }
}
