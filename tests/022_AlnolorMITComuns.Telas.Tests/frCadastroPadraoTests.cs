/*
 * LojaFixture creates a store database from the scripts and registers it as store 1. It also
 * writes the stores file and BD.XML, so a form opened afterwards connects to that database, and
 * Dispose deletes those two files. xUnit builds one fixture for the test class, and each test
 * opens the department form and drives it through its navigation bar. The tests then check the
 * database, the text boxes and the error provider.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns.VO;
using Xunit;

namespace Alnolor.MIT.Comuns.Telas.Tests
{
    /// <summary>
    /// Cria o banco de uma loja pelos scripts no SQL Server de MIT_SQL_SERVER (padrão 127.0.0.1,1433) e a
    /// deixa logada (BD.XML), como o MIT Manager faz na primeira execução
    /// </summary>
    public class LojaFixture : IDisposable
    {
        /// <summary>
        /// Checked in the test class constructor, so a failed creation fails each test instead of
        /// the fixture.
        /// </summary>
        public bool LojaCriada;

        public LojaFixture()
        {
            string servidor = Environment.GetEnvironmentVariable("MIT_SQL_SERVER");
            if (string.IsNullOrEmpty(servidor))
                servidor = "127.0.0.1,1433";
            InfoBanco info = new InfoBanco();
            // The catalog name takes the time of day down to milliseconds; for example,
            // 14:03:07.125 gives MIT_TELAS_140307125.
            info.InicializaSemBdSql(string.Format("Data Source={0};Initial Catalog=MIT_TELAS_{1};User ID=sa;Password=mit", servidor, DateTime.Now.ToString("HHmmssfff")));
            string configuracao = info.SalvaAsString(true);
            // The connection string is derived from the same saved configuration that is
            // registered for the store below.
            LojaCriada = Alnolor.MIT.Comuns.Helpers.FuncoesInstalador.AtualizaBancoDeDados(InfoProduto.AreaSalvacaoDadosComum(),
                Lojas.ConnectionString(configuracao), "7.0.97", false, 1, false);
            Lojas lojas = new Lojas();
            lojas.LojasCadastradas.Add(new LojaVO { Codigo = 1, Nome = "Loja 1", Configuracao = configuracao });
            lojas.Salva();
            Lojas.SalvaBDXML(configuracao);
        }

        public void Dispose()
        {
            // Removes only the two configuration files.
            foreach (string arquivo in new[] { Lojas.CaminhoArqLojas, Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), "BD.XML") })
                if (File.Exists(arquivo))
                    File.Delete(arquivo);
        }
    }

    public class frCadastroPadraoTests : IClassFixture<LojaFixture>
    {
        public frCadastroPadraoTests(LojaFixture loja)
        {
            Assert.True(loja.LojaCriada);
        }

        /// <summary>
        /// Creates a record, validates every child (None validates them all, disabled ones
        /// included) and saves, then expects the bar back in navigation mode.
        /// </summary>
        private static void Inclui(frCadDepartamentoTeste tela, string codigo, string descricao)
        {
            tela.Navegacao.FazNovo();
            tela.txtCodigo.Text = codigo;
            tela.txtDescricao.Text = descricao;
            Assert.True(tela.ValidateChildren(ValidationConstraints.None));
            tela.Navegacao.FazSalvar();
            Assert.Equal(StatusNavegacao.snNavegacao, tela.Navegacao.StatusNavegacao);
        }

        [Fact]
        public void CadastroIncluiNavegaEExcluiPelaBarra()
        {
            using (frCadDepartamentoTeste tela = new frCadDepartamentoTeste())
            {
                // The form must be shown, with its pending messages processed, before validation
                // and navigation work on real controls.
                tela.Show();
                Application.DoEvents();

                Inclui(tela, "21", "Açougue");
                Inclui(tela, "22", "Padaria");

                tela.PesquisaCodigo("21");
                Assert.Equal("21", tela.txtCodigo.Text);
                Assert.Equal("Açougue", tela.txtDescricao.Text);
                // Moving to the next record goes from code 21 to 22, the one added just after it.
                tela.Navegacao.FazProximo();
                Assert.Equal("22", tela.txtCodigo.Text);
                Assert.Equal("Padaria", tela.txtDescricao.Text);

                tela.Navegacao.FazExcluir();
                // A new entity is used so the check reads the database and not the form's loaded
                // record.
                Assert.False(new Departamento().Localiza("DPT_CODIGO", "22"));
                Assert.NotEqual("22", tela.txtCodigo.Text);
            }
        }

        [Fact]
        public void ChaveVaziaERepetidaSaoRecusadasPeloErrorProvider()
        {
            using (frCadDepartamentoTeste tela = new frCadDepartamentoTeste())
            {
                tela.Show();
                Application.DoEvents();
                Inclui(tela, "31", "Hortifruti");

                tela.Navegacao.FazNovo();
                tela.txtDescricao.Text = "Sem código";
                // An empty code fails validation and leaves an error message on the code box.
                Assert.False(tela.ValidateChildren(ValidationConstraints.None));
                Assert.NotEqual("", tela.ErrorProvider.GetError(tela.txtCodigo));

                tela.txtCodigo.Text = "31";
                // 31 already exists, so it is rejected as a repeat.
                Assert.False(tela.ValidateChildren(ValidationConstraints.None));
                Assert.NotEqual("", tela.ErrorProvider.GetError(tela.txtCodigo));

                tela.txtCodigo.Text = "32";
                Assert.True(tela.ValidateChildren(ValidationConstraints.None));
                Assert.Equal("", tela.ErrorProvider.GetError(tela.txtCodigo));
                // Discards the new record so nothing is saved for code 32.
                tela.Navegacao.FazIgnorar();
            }
        }
    }
}
