/*
 * Drives the manager's registration screens in-process and then checks the outcome in the database
 * through banco.Consulta. Private controls and handlers are reached through Campo, Invoca, Clica
 * and Respondendo from TelasTests. xUnit creates one BancoLoja for the class and passes it to
 * every test, so rows saved by one test stay visible to the others. The tests use different codes
 * and logins. They cover a failed media synchronization, profile search, a duplicate login, a
 * weather forecast in an unsupported grid model and a scale saved without a code.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib.Enumerates;
using MIT_MAN.Atualizacoes;
using MIT_MAN.ControleAcesso;
using Xunit;
using static MIT_MAN.Tests.TelasTests;

namespace MIT_MAN.Tests
{
    /// <summary>
    /// Gravação pelas telas de cadastro: o que cada uma aceita ou recusa ao salvar e o estado da barra de navegação
    /// depois de carregar um registro, no banco da loja de BancoLoja.
    /// </summary>
    public class TelasCadastroTests : IClassFixture<BancoLoja>
    {
        /// <summary>
        /// Shared fixture instance that xUnit supplies through the constructor.
        /// </summary>
        private readonly BancoLoja banco;

        public TelasCadastroTests(BancoLoja banco)
        {
            this.banco = banco;
        }

        [Fact]
        public void SincronizacaoComFalhaSoComecaAContagemParaFecharDepoisDoAviso()
        {
            // mídia sem arquivo guardado nem cópia em disco: a sincronização falha nela e avisa
            using (Midia midia = new Midia { StringConexao = banco.Conexao })
            {
                // Saved through the entity class, not the screen, with no source file set, so the
                // synchronization has nothing to copy for this media.
                midia.Novo();
                midia.Codigo = "000090";
                midia.Entidade.Descricao = "Sem arquivo";
                midia.Entidade.Tipo = TipoMidia.Imagem;
                Assert.True(midia.Salva(), midia.UltimaExcecao?.ToString());
            }
            bool? contandoDuranteOAviso = null;
            // The responder timer is needed because the notice is modal. While it is shown, only
            // its own message loop runs, and a Windows Forms timer ticks inside that loop, so the
            // tick can read the close timer and answer the box.
            using (frAtualizaArquivos tela = new frAtualizaArquivos())
            using (System.Windows.Forms.Timer respondedor = new System.Windows.Forms.Timer { Interval = 200 })
            {
                respondedor.Tick += delegate
                {
                    // Checks the most recently opened form on each tick, and treats it as the
                    // notice only if it is modal and has the synchronization title.
                    Form ultima = Application.OpenForms[Application.OpenForms.Count - 1];
                    if (ultima.Modal && ultima.Text == "Sincronização de Mídias")
                    {
                        // The close timer must still be off at this moment. If
                        // contandoDuranteOAviso stays null, the notice never appeared and the
                        // assertion below fails.
                        contandoDuranteOAviso = Campo<System.Windows.Forms.Timer>(tela, "timerFecha").Enabled;
                        ultima.DialogResult = DialogResult.OK;
                    }
                };
                respondedor.Start();
                tela.Show();
                Button manterAberta = Campo<Button>(tela, "btnImpedirFechar");
                // Pumps messages for at most 400 rounds of 50 ms (about 20 s) until the keep-open
                // button appears.
                for (int i = 0; i < 400 && !manterAberta.Visible; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                Assert.Equal(false, contandoDuranteOAviso);
                Assert.True(manterAberta.Visible);
                // The count to close starts only after the notice has been answered.
                Assert.True(Campo<System.Windows.Forms.Timer>(tela, "timerFecha").Enabled);
            }
        }

        [Fact]
        public void PerfilLocalizadoPelaPesquisaFicaEmNavegacao()
        {
            using (frCadPerfilUsuario tela = new frCadPerfilUsuario())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                TextBox codigo = Campo<TextBox>(tela, "txtCodigoPerfil");
                // o perfil administrador abre primeiro: o código fica travado, e a inclusão segue possível
                Assert.Equal("ADM01", codigo.Text);
                Assert.False(codigo.Enabled);
                Assert.True(Campo<Button>(navegacao, "btnIncluir").Enabled);
                // A new profile with the second access item checked is saved, so the searches
                // below have something to load.
                navegacao.FazNovo();
                codigo.Text = "CX02";
                Campo<TextBox>(tela, "txtNomePerfil").Text = "Caixa";
                Campo<CheckedListBox>(tela, "ckAcessos").SetItemChecked(1, true);
                navegacao.FazSalvar();
                Assert.Equal(StatusNavegacao.snNavegacao, navegacao.StatusNavegacao);

                // carregar os acessos marcados do perfil não o põe em edição
                tela.PesquisaCodigo("CX02");
                Assert.Equal(StatusNavegacao.snNavegacao, navegacao.StatusNavegacao);

                // nem carregar o nome de outro perfil
                navegacao.FazPrimeiro();
                // FazPrimeiro moves to the first profile before the search, so the search replaces
                // another profile's name in the form.
                tela.PesquisaCodigo("CX02");
                Assert.Equal(StatusNavegacao.snNavegacao, navegacao.StatusNavegacao);
            }
        }

        [Fact]
        public void LoginDeOutroUsuarioEhRecusadoNaAlteracao()
        {
            using (frUsuario tela = new frUsuario())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                // Both users are created the same way. After the loop the screen still shows the
                // second one, bia, whose code is read next.
                foreach (string login in new[] { "ana", "bia" })
                {
                    navegacao.FazNovo();
                    Campo<TextBox>(tela, "txtLogin").Text = login;
                    Campo<TextBox>(tela, "txtNome").Text = login.ToUpper();
                    Campo<TextBox>(tela, "txtEmail").Text = login.ToUpper() + "@LOJA.COM.BR";
                    Campo<TextBox>(tela, "txtSenha").Text = "segredo1";
                    Campo<TextBox>(tela, "txtConfirmaSenha").Text = "segredo1";
                    Campo<CheckedListBox>(tela, "ckPerfil").SetItemChecked(0, true);
                    Campo<ComboBox>(tela, "cbPolitica").SelectedIndex = 0;
                    Campo<ComboBox>(tela, "cbBloqueado").SelectedIndex = 1;
                    navegacao.FazSalvar();
                }
                string bia = Campo<TextBox>(tela, "txtCodigo").Text;

                // bia passa a usar o login de ana: a gravação é recusada
                Campo<TextBox>(tela, "txtLogin").Text = "ana";
                // The refusal shows a message box, which is answered with OK.
                Respondendo(DialogResult.OK, () => navegacao.FazSalvar());
                // ana still exists exactly once and bia's row keeps its own login, so nothing was
                // written.
                Assert.Equal(1, Convert.ToInt32(banco.Consulta("select count(*) from tbUsuario where USR_LOGIN = 'ana'")));
                Assert.Equal("bia", Convert.ToString(banco.Consulta("select USR_LOGIN from tbUsuario where USR_SEQUENCIAL = @usuario", "@usuario", bia)));
            }
        }

        [Fact]
        public void PrevisaoDoTempoEmModeloSemSuporteEhRecusadaATodaGravacao()
        {
            // The forecast news item is saved first so that the grid's forecast row has an entry
            // to pick up.
            int previsao;
            using (Noticia noticia = new Noticia { StringConexao = banco.Conexao })
            {
                noticia.Novo();
                noticia.Codigo = "000091";
                noticia.Entidade.Titulo = "Tempo hoje";
                noticia.Entidade.TipoNoticia = TipoNoticia.RSSPrevisaoDoTempo;
                Assert.True(noticia.Salva(), noticia.UltimaExcecao?.ToString());
                previsao = noticia.Entidade.Sequencial;
            }
            using (frCadGrades tela = new frCadGrades())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                navegacao.FazNovo();
                Campo<TextBox>(tela, "txtCodigoGrade").Text = "9";
                // Calls the handler directly, as leaving the field would. It turns "9" into the
                // code stored as '000009', which the query below expects.
                Invoca(tela, "txtCodigoGrade_Validating", new CancelEventArgs());
                Campo<TextBox>(tela, "txtDescricaoGrade").Text = "Grade do tempo";
                // o modelo 1 não tem previsão do tempo
                Campo<ComboBox>(tela, "cbModelos").SelectedIndex = 0;
                Invoca(tela, "btnAdicionar_Click", EventArgs.Empty);
                DataGridView conteudo = Campo<DataGridView>(tela, "dgConteudo");
                // a linha nova abre o tipo em edição: previsão do tempo, que já traz a primeira previsão; depois o tempo
                ((ComboBox)conteudo.EditingControl).SelectedValue = (int)Alnolor.MIT.Comuns.Enumerates.TipoConteudo.PrevisaoTempo;
                Clica(conteudo, 0, 2);
                // The content cell must hold the forecast item saved above.
                Assert.Equal(previsao, conteudo.Rows[0].Cells[1].Value);
                conteudo.EditingControl.Text = "00:00:15";

                // a segunda tentativa, depois do aviso da primeira, também é recusada
                for (int tentativa = 0; tentativa < 2; tentativa++)
                {
                    // Each refusal shows a message box answered with OK, and no grid with code
                    // 000009 exists after either attempt.
                    Respondendo(DialogResult.OK, () => navegacao.FazSalvar());
                    Assert.Equal(0, Convert.ToInt32(banco.Consulta("select count(*) from tbGrade where GRD_CODIGO = '000009'")));
                }
            }
        }

        [Fact]
        public void BalancaSemCodigoMarcaOCampoEmVezDeFalharAoSalvar()
        {
            using (frCadBalanca tela = new frCadBalanca())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                navegacao.FazNovo();
                Campo<TextBox>(tela, "txtIP").Text = "10.0.0.9";
                Campo<TextBox>(tela, "txtDescricao").Text = "Balança sem código";
                navegacao.FazSalvar();
                // The save is refused by marking the code field with the required-field text, and
                // no row with this IP is written.
                Assert.Equal("Campo de preenchimento obrigatório.", Campo<ErrorProvider>(tela, "errorProvider").GetError(Campo<TextBox>(tela, "txtCodigo")));
                Assert.Equal(0, Convert.ToInt32(banco.Consulta("select count(*) from tbBalanca where BAL_IP = '10.0.0.9'")));
            }
        }
    }
}
