/*
 * Creates, finds and deletes a web content item, a poster and a grid through their registration
 * screens, and checks each stage in the database through banco.Consulta and Conta. Each test uses
 * the screen's Navegacao bar for new, save and delete. It calls private handlers through Invoca
 * where a user would leave a field or click a button. It answers confirmation and notice boxes
 * through Respondendo. The grid test first saves a media item through the entity class so that the
 * new grid row has an image to reference.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.Helpers;
using MIT_MAN;
using Xunit;
using static MIT_MAN.Tests.TelasTests;

namespace MIT_MAN.Tests
{
    /// <summary>Conteúdo web, cartaz e grade incluídos, localizados e excluídos pelas telas</summary>
    public class TelasConteudoTests : IClassFixture<BancoLoja>
    {
        private readonly BancoLoja banco;

        public TelasConteudoTests(BancoLoja banco)
        {
            this.banco = banco;
        }

        /// <summary>
        /// Builds the count query by joining tabela and condicao into the SQL text, so both may
        /// hold SQL such as a join. Values go in parametros as name and value pairs for
        /// banco.Consulta. For example, Conta("tbGrade", "GRD_CODIGO = 8") runs select count(*)
        /// from tbGrade where GRD_CODIGO = 8 and returns the count boxed as object.
        /// </summary>
        private object Conta(string tabela, string condicao, params object[] parametros)
        {
            return Convert.ToInt32(banco.Consulta("select count(*) from " + tabela + " where " + condicao, parametros));
        }

        [Fact]
        public void ConteudoWebIncluidoLocalizadoEExcluidoPelaTela()
        {
            using (frCadConteudoWeb tela = new frCadConteudoWeb())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                navegacao.FazNovo();
                Campo<TextBox>(tela, "txtCodigo").Text = "12";
                // Validating turns "12" into the stored code '000012' that the checks below use.
                Invoca(tela, "txtCodigo_Validating", new CancelEventArgs());
                Campo<TextBox>(tela, "txtDescricao").Text = "Site da loja";
                Campo<ComboBox>(tela, "cbTipo").SelectedIndex = 1;
                Campo<TextBox>(tela, "txtLink").Text = "www.exemplo.com.br";
                // depois de salvar um link a tela avisa que o domínio precisa permitir a exibição
                Respondendo(DialogResult.OK, () => navegacao.FazSalvar());
                Assert.Equal("http://www.exemplo.com.br", banco.Consulta("select WEB_LINK from tbConteudoWeb where WEB_CODIGO = '000012' and WEB_DESCRICAO = 'Site da loja'"));

                // New followed by Ignore leaves the form empty and out of insert mode, so the
                // description checked next can only come from the search.
                navegacao.FazNovo();
                navegacao.FazIgnorar();
                Campo<TextBox>(tela, "txtPesquisa").Text = "12";
                Invoca(tela, "btnProcurar_Click", EventArgs.Empty);
                Assert.Equal("Site da loja", Campo<TextBox>(tela, "txtDescricao").Text);

                // sem grade que use o conteúdo, a exclusão só pede a confirmação
                Respondendo(DialogResult.Yes, () => Invoca(navegacao, "btnExcluir_Click", EventArgs.Empty));
                // Confirming with Yes removes the row.
                Assert.Equal(0, Conta("tbConteudoWeb", "WEB_CODIGO = '000012'"));
            }
        }

        [Fact]
        public void CartazIncluidoPeloModeloEExcluidoPelaTela()
        {
            using (frCadCartaz tela = new frCadCartaz())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                // o cadastro novo já escolhe o primeiro modelo da pasta que vem com o manager (wwwroot\modeloscartazes)
                navegacao.FazNovo();
                Assert.Equal("Oferta", Campo<ComboBox>(tela, "cboModelo").Text);
                Campo<TextBox>(tela, "txtCodigo").Text = "3";
                Invoca(tela, "txtCodigo_Validating", new CancelEventArgs());
                Campo<TextBox>(tela, "txtDescricao").Text = "Oferta da semana";
                navegacao.FazSalvar();
                // The poster row stores the chosen model name and is linked to exactly one media
                // file row.
                Assert.Equal("Oferta", banco.Consulta("select CAR_NOME_MODELO_BASE from tbCartaz where CAR_CODIGO = '000003' and CAR_DESCRICAO = 'Oferta da semana'"));
                Assert.Equal(1, Conta("tbCartaz c join tbArquivoMidia a on a.ARQ_SEQUENCIAL = c.ARQ_SEQUENCIAL", "CAR_CODIGO = '000003'"));

                Campo<TextBox>(tela, "txtPesquisa").Text = "3";
                Invoca(tela, "btnProcurar_Click", EventArgs.Empty);
                Assert.Equal("Oferta da semana", Campo<TextBox>(tela, "txtDescricao").Text);
                // o cartaz gravado (zip) volta descompactado numa pasta temporária para a edição
                Assert.True(File.Exists(Path.Combine(tela.CaminhoPastaASalvar, "Oferta.html")));

                Respondendo(DialogResult.Yes, () => Invoca(navegacao, "btnExcluir_Click", EventArgs.Empty));
                Assert.Equal(0, Conta("tbCartaz", "CAR_CODIGO = '000003'"));
                tela.Close();
            }
        }

        [Fact]
        public void GradeComUmaImagemSalvaEExcluidaPelaTela()
        {
            // Saved through the entity class with a small file from the temp folder as its source,
            // so the grid screen has an image to offer.
            Midia midia = new Midia { StringConexao = banco.Conexao };
            midia.Novo();
            midia.Codigo = "000040";
            midia.Entidade.Descricao = "Fachada";
            midia.Entidade.Tipo = Alnolor.MIT.MobileLib.Enumerates.TipoMidia.Imagem;
            // A unique file name keeps separate runs from colliding on the same path.
            string imagem = Path.Combine(Path.GetTempPath(), "grade_" + Guid.NewGuid().ToString("N") + ".jpg");
            File.WriteAllBytes(imagem, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            midia.CaminhoDeOrigemArquivoMidia = imagem;
            Assert.True(midia.Salva(), midia.UltimaExcecao?.ToString());

            using (frCadGrades tela = new frCadGrades())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                navegacao.FazNovo();
                Campo<TextBox>(tela, "txtCodigoGrade").Text = "8";
                Invoca(tela, "txtCodigoGrade_Validating", new CancelEventArgs());
                Campo<TextBox>(tela, "txtDescricaoGrade").Text = "Grade da manhã";
                // a linha nova é de imagem e já traz a primeira imagem cadastrada
                Invoca(tela, "btnAdicionar_Click", EventArgs.Empty);
                DataGridView conteudo = Campo<DataGridView>(tela, "dgConteudo");
                // EndEdit commits the new row's edited cell so that its value can be read.
                conteudo.EndEdit();
                Assert.Equal(midia.Entidade.Sequencial, conteudo.Rows[0].Cells[1].Value);
                // a coluna de conteúdo mostra o nome da mídia
                Assert.Equal("Fachada", conteudo.Rows[0].Cells[1].FormattedValue);
                // The time "00:00:15" is stored as 15 in CGR_TEMPO_APRESENTACAO, which is checked
                // below.
                conteudo.Rows[0].Cells[2].Value = "00:00:15";
                conteudo.Rows[0].Cells[3].Value = 1;
                navegacao.FazSalvar();
                // The grid's sequence number links it to its content rows and is used in the
                // checks after the delete.
                int sequencial = Convert.ToInt32(banco.Consulta("select GRD_SEQUENCIAL from tbGrade where GRD_CODIGO = 8 and GRD_DESCRICAO = 'Grade da manhã'"));
                Assert.Equal(15, Convert.ToInt32(banco.Consulta("select CGR_TEMPO_APRESENTACAO from tbConteudoGrade where GRD_SEQUENCIAL = @grade and MID_SEQUENCIAL = @midia",
                                                                 "@grade", sequencial, "@midia", midia.Entidade.Sequencial)));

                // Confirming the delete removes both the grid and its content rows.
                Respondendo(DialogResult.Yes, () => Invoca(navegacao, "btnExcluir_Click", EventArgs.Empty));
                Assert.Equal(0, Conta("tbGrade", "GRD_CODIGO = 8"));
                Assert.Equal(0, Conta("tbConteudoGrade", "GRD_SEQUENCIAL = @grade", "@grade", sequencial));
            }
        }
    }
}
