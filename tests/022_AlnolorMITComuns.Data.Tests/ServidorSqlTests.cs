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
    }
}
