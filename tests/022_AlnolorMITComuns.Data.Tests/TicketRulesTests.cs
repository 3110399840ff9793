/*
 * Builds one store database for a test collection and checks queue and key rules against it.
 * BancoLojaFixture points a connection string at a newly named catalog and runs the installer
 * update scripts on it once. xUnit hands that single fixture to every class marked with the
 * "BancoLoja" collection, so those classes share the database and do not run in parallel with each
 * other. Because rows persist between tests, each queue test clears the preferential queue before
 * it adds entries.
 */
using System;
using System.Data.SqlClient;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.Negocio;
using Alnolor.MIT.Comuns.VO;
using Xunit;

namespace Alnolor.MIT.Comuns.Data.Tests
{
    /// <summary>
    /// Banco de uma loja criado pelos scripts no SQL Server de MIT_SQL_SERVER (padrão 127.0.0.1,1433)
    /// </summary>
    public class BancoLojaFixture
    {
        /// <summary>
        /// Connection string that every test class in the collection copies. It is set once, in the
        /// constructor.
        /// </summary>
        public string Conexao;

        public BancoLojaFixture()
        {
            string servidor = Environment.GetEnvironmentVariable("MIT_SQL_SERVER");
            if (string.IsNullOrEmpty(servidor))
                servidor = "127.0.0.1,1433";
            // The "N" format gives 32 hex digits with no hyphens, and the first 12 become the
            // catalog suffix. Each fixture therefore creates a catalog of the form MIT_7_S plus 12
            // hex digits.
            Conexao = string.Format("Data Source={0};Initial Catalog=MIT_7_S{1};User ID=sa;Password=mit", servidor, Guid.NewGuid().ToString("N").Substring(0, 12));
            // If the scripts fail here, the fixture cannot be built, so every test in the
            // collection fails rather than running against a half-built database.
            Assert.True(Alnolor.MIT.Comuns.Helpers.FuncoesInstalador.AtualizaBancoDeDados(InfoProduto.AreaSalvacaoDadosComum(), Conexao, "7.0.97", false, 1, false));
        }
    }

    /// <summary>
    /// Links the name "BancoLoja" to the fixture. The class only carries the attribute and the
    /// interface.
    /// </summary>
    [CollectionDefinition("BancoLoja")]
    public class BancoLojaCollection : ICollectionFixture<BancoLojaFixture>
    {
    }

    [Collection("BancoLoja")]
    public class TicketRulesTests
    {
        private readonly string FConexao;

        public TicketRulesTests(BancoLojaFixture banco)
        {
            FConexao = banco.Conexao;
        }

        /// <summary>
        /// Each entry gets a new GUID hash, so two calls with the same text are still different
        /// entries. A positive minutosParaAtender puts DataAtendimentoMinima in the future, so the
        /// entry cannot be called yet.
        /// </summary>
        private static ListaSenhaVO Senha(string senha, EnumTipoAtendimento tipo, int minutosParaAtender = 0)
        {
            return new ListaSenhaVO { Senha = senha, Hash = Guid.NewGuid().ToString(), TipoAtendimento = tipo, DataAtendimentoMinima = DateTime.Now.AddMinutes(minutosParaAtender) };
        }

        [Fact]
        public void FilaChamaPreferencialAntesDaNormalEPulaSenhaAntesDaDataMinima()
        {
            bool ativa = true;
            SenhaPreferencialNegocio fila = new SenhaPreferencialNegocio(FConexao, ref ativa);
            // Clears entries left by other tests in the shared database, so the positions asserted
            // below start from an empty queue.
            fila.ApagaFilaPreferencial();
            ConfiguracaoVO configuracao = new ConfiguracaoVO { TipoEnvioSenha = TipoEnvioSenhaEnum.CompartilhadaComTodos };

            ListaSenhaVO n1 = Senha("N0001", EnumTipoAtendimento.Normal);
            Assert.True(fila.TentaAdicionarSenha(n1, 1, FConexao));
            // Adding the same object again, with the same hash, is refused.
            Assert.False(fila.TentaAdicionarSenha(n1, 1, FConexao));
            // This entry becomes callable only 30 minutes from now, so none of the calls below
            // return it.
            fila.TentaAdicionarSenha(Senha("P0001", EnumTipoAtendimento.Preferencial, 30), 1, FConexao);
            fila.TentaAdicionarSenha(Senha("N0002", EnumTipoAtendimento.Normal), 1, FConexao);
            ListaSenhaVO p2 = Senha("P0002", EnumTipoAtendimento.Preferencial);
            fila.TentaAdicionarSenha(p2, 1, FConexao);
            // P0002 arrived fourth overall but is the second preferential entry, and the expected
            // position is 2.
            Assert.Equal(2, fila.ObtemSenhaPorHash(p2.Hash).PosFila);

            // Preferential comes before normal, and P0001 is skipped because its minimum date is
            // still ahead.
            Assert.Equal("P0002", fila.ObtemProximaSenhaPreferencial(configuracao, 0, FConexao));
            Assert.Equal("N0001", fila.ObtemProximaSenhaPreferencial(configuracao, 0, FConexao));
            Assert.True(fila.ObtemSenhaPorHash(n1.Hash).Atendimento);
            Assert.Equal("N0002", fila.ObtemProximaSenhaPreferencial(configuracao, 0, FConexao));
            // Only the future-dated P0001 is left, and the result is an empty string rather than
            // null.
            Assert.Equal(string.Empty, fila.ObtemProximaSenhaPreferencial(configuracao, 0, FConexao));
        }

        [Fact]
        public void AtrasoTrocaComASeguinteEDesistenciaSaiDaFila()
        {
            bool ativa = true;
            SenhaPreferencialNegocio fila = new SenhaPreferencialNegocio(FConexao, ref ativa);
            fila.ApagaFilaPreferencial();
            ListaSenhaVO a = Senha("A0001", EnumTipoAtendimento.Normal), b = Senha("A0002", EnumTipoAtendimento.Normal), c = Senha("A0003", EnumTipoAtendimento.Normal);
            foreach (ListaSenhaVO s in new[] { a, b, c })
                fila.TentaAdicionarSenha(s, 1, FConexao);

            // The arguments (true, false) mark A0001 as late: it swaps with the entry behind it,
            // going from position 1 to 2 while A0002 moves up to 1.
            Assert.Equal(2, fila.TrataAtrasoEDesistencia(true, false, a.Hash, FConexao).PosFila);
            Assert.Equal(1, fila.ObtemSenhaPorHash(b.Hash).PosFila);
            // The arguments (false, true) mark A0002 as given up, and it leaves the queue, so
            // A0001 is first again and A0003 moves from 3 to 2.
            Assert.Equal(EnumFilaAtendimentoMITStatus.Desistencia, fila.TrataAtrasoEDesistencia(false, true, b.Hash, FConexao).Status);
            Assert.Equal(1, fila.ObtemSenhaPorHash(a.Hash).PosFila);
            Assert.Equal(2, fila.ObtemSenhaPorHash(c.Hash).PosFila);
            // A hash that is no longer in the queue gives null.
            Assert.Null(fila.TrataAtrasoEDesistencia(true, false, b.Hash, FConexao));
        }

        [Fact]
        public void ZerarFilaEsvaziaAsUltimasSenhasDosDepartamentos()
        {
            using (ListaSenha lista = new ListaSenha() { StringConexao = FConexao })
            {
                // The department code goes in as a parameter, and the last normal number starts
                // filled with 'N0012'.
                lista.ExecutaSQL("insert into tbDepartamento (DPT_CODIGO, DPT_NOME, DPT_ULTIMA_SENHA_NORMAL) values (@codigo, 'Padaria', 'N0012')", null,
                                 new SqlParameter("@codigo", 901));
                lista.ZeraSenhas();
                lista.ZeraUltimasPosicoes();
                // The value must come back as an empty string; a DBNull value would fail this
                // comparison.
                Assert.Equal("", lista.ConsultaSQL("select DPT_ULTIMA_SENHA_NORMAL from tbDepartamento where DPT_CODIGO = 901").Rows[0][0]);
            }
        }
    }
}
