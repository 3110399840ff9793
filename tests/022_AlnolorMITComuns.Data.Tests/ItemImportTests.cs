/*
 * Imports a semicolon-separated .MIT item file with Item.ImportaArquivo into the store database of
 * the BancoLoja collection fixture. The file is then checked through direct queries on tbItem, and
 * it is deleted in finally whatever the outcome.
 */
using System;
using System.IO;
using Alnolor.MIT.Comuns;
using Xunit;

namespace Alnolor.MIT.Comuns.Data.Tests
{
    [Collection("BancoLoja")]
    public class ItemImportTests
    {
        private readonly string FConexao;

        public ItemImportTests(BancoLojaFixture banco)
        {
            FConexao = banco.Conexao;
        }

        [Fact]
        public void ItensMitIncluiAlteraEIgnoraLinhaSemPreco()
        {
            string arquivo = Path.Combine(Path.GetTempPath(), "ITENS_" + Guid.NewGuid().ToString("N") + ".MIT");
            try
            {
                // The file has four lines: 1001 with a comma decimal, 1002 with a dot price and a
                // second price, a line without a price, and 1001 again at 13,50. The expected
                // return of 3 counts the repeated 1001 but not the priceless line. The repeat
                // updates the existing row, so two rows remain and 1001 ends at 13.5. Only 1002,
                // the line with a second price, ends up flagged ITN_PROMOCAO.
                File.WriteAllText(arquivo, "1001;Pao frances;12,90;;\r\n1002;Queijo;45.50;39,90;\r\nsem preco;x;;\r\n1001;Pao frances kg;13,50;;\r\n");
                using (Item item = new Item() { StringConexao = FConexao })
                {
                    Assert.Equal(3, item.ImportaArquivo(arquivo));
                    Assert.Equal(2, Convert.ToInt32(item.ConsultaSQL("select count(*) from tbItem where ITN_CODIGO in ('1001', '1002')").Rows[0][0]));
                    // The last argument compares the two doubles to three decimal places.
                    Assert.Equal(13.5, Convert.ToDouble(item.ConsultaSQL("select ITN_PRECO from tbItem where ITN_CODIGO = '1001'").Rows[0][0]), 3);
                    Assert.True(Convert.ToBoolean(item.ConsultaSQL("select ITN_PROMOCAO from tbItem where ITN_CODIGO = '1002'").Rows[0][0]));
                }
            }
            finally
            {
                File.Delete(arquivo);
            }
        }
    }
}
