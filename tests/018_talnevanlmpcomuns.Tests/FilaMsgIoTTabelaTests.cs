/*
 * Runs FilaMsgIoTNegocio.ExecutaUpdateTabela against a tbFilaMsgIoT table that
 * LMPComunsTests.CriaBanco builds without the Unidade column. The first test calls the update
 * twice and then counts the Unidade column in INFORMATION_SCHEMA, so running the update again must
 * not fail or add a second column. The second test seeds a row that leaves Unidade and
 * SegundosValidade unset. After the update, SelecionaMsgsNaoEnviadas must still return that row,
 * with both fields reading as 0.
 */
using System;
using System.Data.SqlClient;
using talnevan.lmp.comuns.Negocio;
using talnevan.lmp.comuns.TOs;
using Xunit;

namespace talnevan.lmp.comuns.Tests
{
    public class FilaMsgIoTTabelaTests
    {
        [Fact]
        public void ExecutaUpdateTabelaAcrescentaUnidadeSoQuandoFalta()
        {
            // IoTMessageDispatcher chama ExecutaUpdateTabela antes de ler a fila; com erro ele tenta de novo a cada segundo
            string conexao = LMPComunsTests.CriaBanco("CREATE TABLE tbFilaMsgIoT (Codigo int IDENTITY(1,1) NOT NULL, DataAdd datetime, DataUltimaTentativa datetime, QtdeTentativasEnvio int, Enviada bit, SharedKey varchar(255), DeviceId varchar(255), MensagemJson varchar(max), SegundosValidade int)");
            using (var fila = new FilaMsgIoTNegocio { StringConexao = conexao })
            {
                // The first call adds the missing column. The second call then finds it already
                // present and must neither throw nor try to add it again.
                fila.ExecutaUpdateTabela();
                fila.ExecutaUpdateTabela();
            }
            using (var cn = new SqlConnection(conexao))
            using (var cmd = new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbFilaMsgIoT' AND COLUMN_NAME = 'Unidade'", cn))
            {
                cn.Open();
                // A count of exactly 1 proves the column was added and was not added twice. A
                // count of 0 would mean the update did nothing.
                Assert.Equal(1, Convert.ToInt32(cmd.ExecuteScalar()));
            }
        }

        [Fact]
        public void MensagemGravadaAntesDaColunaUnidadeELida()
        {
            // A queue table from before the Unidade column, holding a message that an older version wrote;
            // IoTMessageDispatcher adds the column and then reads the queue.
            string conexao = LMPComunsTests.CriaBanco(
                "CREATE TABLE tbFilaMsgIoT (Codigo int IDENTITY(1,1) NOT NULL, DataAdd datetime, DataUltimaTentativa datetime, QtdeTentativasEnvio int, Enviada bit, SharedKey varchar(255), DeviceId varchar(255), MensagemJson varchar(max), SegundosValidade int)",
                "INSERT INTO tbFilaMsgIoT (DataAdd, DataUltimaTentativa, QtdeTentativasEnvio, Enviada, SharedKey, DeviceId, MensagemJson) VALUES (GETDATE(), GETDATE(), 0, 0, 'k', 'dev', '{\"a\":1}')");
            using (var fila = new FilaMsgIoTNegocio { StringConexao = conexao })
            {
                fila.ExecutaUpdateTabela();
                // Assert.Single checks that exactly one unsent message comes back and returns it.
                // The seeded row has Enviada 0, so it counts as unsent.
                FilaMsgIoT msg = Assert.Single(fila.SelecionaMsgsNaoEnviadas());
                Assert.Equal("{\"a\":1}", msg.Msg.MensagemJson);
                // The seeded row leaves Unidade and SegundosValidade NULL. Reading them as 0 shows
                // that NULLs in these columns map to zero.
                Assert.Equal(0, msg.Unidade);
                Assert.Equal(0, msg.SegundosValidade);
            }
        }
    }
}
