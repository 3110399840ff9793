/*
 * Drives the programming screens through their controls and handlers, then checks what they
 * stored: a player's schedule lines after moves, removals and grid choices, content grids typed
 * cell by cell, music lists attached to a player or to a list medium, and a Cast Pro grid with a
 * site in its zone. Every test uses the BancoLoja fixture's store database and first creates the
 * records it needs. NovaMidia saves one medium through the business class and returns its database
 * sequential, which the assertions then look for in forms and tables. Most tests also reopen the
 * record by searching its code, showing the stored data comes back into the form unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.MobileLib.GradeLight;
using MIT_MAN.Controles;
using Xunit;
using static MIT_MAN.Tests.TelasTests;

namespace MIT_MAN.Tests
{
    /// <summary>
    /// Programação pelas telas: linhas de programação do MIT Player (frCadMitPlayer), grades do MIT Player (frCadGrades),
    /// grade do MIT Cast Pro (frCadGradesMitCast), músicas de uma lista de música (frCadMidias, frAssociarMusicas) e
    /// listas de música do player (frAssociarListasDeMusicas), no banco da loja de BancoLoja.
    /// </summary>
    public class TelasProgramacaoTests : IClassFixture<BancoLoja>
    {
        private readonly BancoLoja banco;

        public TelasProgramacaoTests(BancoLoja banco)
        {
            this.banco = banco;
        }

        /// <summary>
        /// The medium is saved through Midia; if Salva returns false, the test fails with
        /// UltimaExcecao's text as the message.
        /// </summary>
        private int NovaMidia(string codigo, string descricao, TipoMidia tipo, int duracao)
        {
            using (Midia midia = new Midia { StringConexao = banco.Conexao })
            {
                midia.Novo();
                midia.Codigo = codigo;
                midia.Entidade.Descricao = descricao;
                midia.Entidade.Tipo = tipo;
                midia.Entidade.Duracao = duracao;
                Assert.True(midia.Salva(), midia.UltimaExcecao?.ToString());
                // The sequential is the key other tables point to, and it need not match the code
                // given.
                return midia.Entidade.Sequencial;
            }
        }

        [Fact]
        public void ProgramacaoDoPlayerMovidaERemovidaEGravadaComoMostrada()
        {
            banco.NovaGrade("000031", "Ofertas");
            int noite = banco.NovaGrade("000032", "Noite");
            int tarde = banco.NovaGrade("000034", "Tarde");
            banco.NovoDepartamento("21", "Padaria");
            using (frCadMitPlayer tela = new frCadMitPlayer())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                DataGridView grade = Campo<DataGridView>(tela, "dgProgramacao");
                navegacao.FazNovo();
                Campo<TextBox>(tela, "txtCodigoMIT").Text = "52";
                Invoca(tela, "txtCodigoMIT_Validating", new CancelEventArgs());
                Campo<TextBox>(tela, "txtDescricaoMIT").Text = "Player da padaria";
                Campo<TextBox>(tela, "txtIPMIT").Text = "10.0.0.52";
                // a linha nova fica com a combo da grade em edição; a grade escolhida nela vale quando outra célula é clicada
                Invoca(tela, "btnAdicionar_Click", EventArgs.Empty);
                Invoca(tela, "btnAdicionar_Click", EventArgs.Empty);
                // The second added row is the current one, with its grid combo in edit.
                Assert.Equal(1, grade.CurrentCell.RowIndex);
                ((ComboBox)grade.EditingControl).SelectedValue = noite;
                Clica(grade, 0, 1);
                // The click on row 0 committed the grid chosen in row 1's combo.
                Assert.Equal(noite, grade.Rows[1].Cells[0].Value);
                DateTime hoje = DateTime.Today;
                // Column 2 holds each line's start as a DateTime; only its hour is read back
                // later.
                grade.Rows[0].Cells[2].Value = hoje.AddHours(8);
                grade.Rows[1].Cells[2].Value = hoje.AddHours(16);

                // 16:00 acima de 08:00, uma terceira linha (12:00), 16:00 abaixo de 08:00 e 08:00 removida
                Clica(grade, 1, 1);
                Invoca(tela, "btnAcima_Click", EventArgs.Empty);
                Assert.Equal(0, grade.CurrentCell.RowIndex);
                Invoca(tela, "btnAdicionar_Click", EventArgs.Empty);
                grade.Rows[2].Cells[2].Value = hoje.AddHours(12);
                Clica(grade, 0, 1);
                Invoca(tela, "btnAbaixo_Click", EventArgs.Empty);
                Assert.Equal(1, grade.CurrentCell.RowIndex);
                Clica(grade, 0, 1);
                Invoca(tela, "btnRemover_Click", EventArgs.Empty);
                Assert.Equal(new[] { 16, 12 }, grade.Rows.Cast<DataGridViewRow>().Select(l => ((DateTime)l.Cells[2].Value).Hour));
                // a grade escolhida na combo e gravada logo em seguida, sem outro clique, vale
                Clica(grade, 1, 0);
                ((ComboBox)grade.EditingControl).SelectedValue = tarde;
                // Row 1, the 12:00 line, still has tarde in its open combo when the save runs.
                Respondendo(DialogResult.OK, () => navegacao.FazSalvar());

                // o código do player com seis dígitos e as linhas mostradas, na ordem, no player gravado
                object player = banco.Consulta("select MIT_SEQUENCIAL from tbMIT where MIT_CODIGO = '000052'");
                // Shared tail of the per-line queries; PRG_SEQUENCIA numbers the lines from 1 in
                // the order the grid showed them.
                const string linha = " from tbProgramacao where MIT_SEQUENCIAL = @player and PRG_SEQUENCIA = @sequencia";
                Assert.Equal(noite, banco.Consulta("select GRD_SEQUENCIAL" + linha, "@player", player, "@sequencia", 1));
                Assert.Equal(16, ((DateTime)banco.Consulta("select PRG_INICIO" + linha, "@player", player, "@sequencia", 1)).Hour);
                Assert.Equal(tarde, banco.Consulta("select GRD_SEQUENCIAL" + linha, "@player", player, "@sequencia", 2));
                Assert.Equal(12, ((DateTime)banco.Consulta("select PRG_INICIO" + linha, "@player", player, "@sequencia", 2)).Hour);
                // Exactly two lines, so the removed 08:00 row was not stored.
                Assert.Equal(2, banco.Consulta("select count(*) from tbProgramacao where MIT_SEQUENCIAL = @player", "@player", player));

                // reaberto numa tela nova, o player mostra a grade de cada linha, e cliques nas linhas e a gravação a mantêm
                using (frCadMitPlayer reaberta = new frCadMitPlayer())
                {
                    reaberta.Show();
                    DataGridView linhas = Campo<DataGridView>(reaberta, "dgProgramacao");
                    // The search uses the short code, while the player was stored as 000052.
                    Campo<TextBox>(reaberta, "txtPesquisa").Text = "52";
                    Invoca(reaberta, "btnProcurar_Click", EventArgs.Empty);
                    // Clicks across rows and columns move the current cell; none of them may
                    // change a line's grid.
                    Clica(linhas, 1, 2);
                    Clica(linhas, 0, 1);
                    Clica(linhas, 1, 0);
                    Clica(linhas, 0, 2);
                    // The keypress handler is called as if a key were typed, before the save.
                    Invoca(reaberta, "ModificacaoKey", new KeyPressEventArgs('a'));
                    Respondendo(DialogResult.OK, () => Campo<Navegacao>(reaberta, "navegacao").FazSalvar());
                }
                // After the second save each line still holds the grid it had.
                Assert.Equal(noite, banco.Consulta("select GRD_SEQUENCIAL" + linha, "@player", player, "@sequencia", 1));
                Assert.Equal(tarde, banco.Consulta("select GRD_SEQUENCIAL" + linha, "@player", player, "@sequencia", 2));
            }
        }

        [Fact]
        public void GradesDigitadasNaTelaLocalizadasEReabertasCadaUmaComAsSuasLinhas()
        {
            // Four image media; the test later looks up their sequentials, in this order, in the
            // grid rows.
            int[] imagens = { NovaMidia("000081", "Vitrine", TipoMidia.Imagem, 0), NovaMidia("000082", "Padaria", TipoMidia.Imagem, 0),
                              NovaMidia("000083", "Açougue", TipoMidia.Imagem, 0), NovaMidia("000084", "Frutas", TipoMidia.Imagem, 0) };
            using (frCadGrades tela = new frCadGrades())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                DataGridView conteudo = Campo<DataGridView>(tela, "dgConteudo");
                // duas grades de duas imagens: a linha nova abre o tipo em edição; conteúdo, tempo e zona são escolhidos
                // e digitados célula a célula, com um clique em cada uma
                for (int i = 0; i < 4; i++)
                {
                    // Even i starts a new grid: i 0 and 1 fill grid 41, i 2 and 3 fill grid 42,
                    // each with two rows.
                    if (i % 2 == 0)
                    {
                        navegacao.FazNovo();
                        Campo<TextBox>(tela, "txtCodigoGrade").Text = (41 + i / 2).ToString();
                        Invoca(tela, "txtCodigoGrade_Validating", new CancelEventArgs());
                        Campo<TextBox>(tela, "txtDescricaoGrade").Text = "Grade " + (41 + i / 2);
                    }
                    Invoca(tela, "btnAdicionar_Click", EventArgs.Empty);
                    // i % 2 is the row within the current grid, 0 or 1.
                    Clica(conteudo, i % 2, 1);
                    ((ComboBox)conteudo.EditingControl).SelectedValue = imagens[i];
                    Clica(conteudo, i % 2, 2);
                    // Typed as hh:mm:ss text, 00:00:10 up to 00:00:13, which the table stores as
                    // 10 + i seconds.
                    conteudo.EditingControl.Text = "00:00:1" + i;
                    Clica(conteudo, i % 2, 3);
                    ((ComboBox)conteudo.EditingControl).SelectedValue = 1;
                    // a zona escolhida por último é gravada logo em seguida, sem outro clique
                    if (i % 2 == 1)
                        Respondendo(DialogResult.OK, () => navegacao.FazSalvar());
                    else
                        Clica(conteudo, i % 2, 0);
                }
                // Each of the four rows must appear once in its grid, with the code padded to six
                // digits, order i % 2 + 1, its own image, time 10 + i and zone 1.
                for (int i = 0; i < 4; i++)
                    Assert.Equal(1, banco.Consulta("select count(*) from tbConteudoGrade c join tbGrade g on g.GRD_SEQUENCIAL = c.GRD_SEQUENCIAL where g.GRD_CODIGO = @codigo " +
                                                   "and c.MID_SEQUENCIAL = @imagem and c.CGR_ORDEM = @ordem and c.CGR_TEMPO_APRESENTACAO = @tempo and c.CGR_ZONA = 1",
                                                   "@codigo", (41 + i / 2).ToString("000000"), "@imagem", imagens[i], "@ordem", i % 2 + 1, "@tempo", 10 + i));

                // a pesquisa acha cada grade, que volta com as suas linhas, e cliques nelas não as mudam
                for (int i = 0; i < 4; i += 2)
                {
                    // Searched with the short code; the description confirms which grid was
                    // loaded.
                    Campo<TextBox>(tela, "txtPesquisa").Text = (41 + i / 2).ToString();
                    Respondendo(DialogResult.OK, () => Invoca(tela, "btnProcurar_Click", EventArgs.Empty));
                    Assert.Equal("Grade " + (41 + i / 2), Campo<TextBox>(tela, "txtDescricaoGrade").Text);
                    Clica(conteudo, 1, 2);
                    Clica(conteudo, 0, 3);
                    // After clicks in the time and zone cells, the content column still lists the
                    // grid's two images in order.
                    Assert.Equal(new object[] { imagens[i], imagens[i + 1] }, conteudo.Rows.Cast<DataGridViewRow>().Select(l => l.Cells[1].Value));
                }
            }
        }

        [Fact]
        public void ListasDeMusicaDoPlayerGravadasEReabertasPelaTela()
        {
            // Two music-list media with durations; the player's list window offers them to be
            // associated.
            int tarde = NovaMidia("000061", "Lista da tarde", TipoMidia.ListaDeMusica, 380);
            int noite = NovaMidia("000062", "Lista da noite", TipoMidia.ListaDeMusica, 400);
            // A grid and a department are created before the player is saved.
            banco.NovaGrade("000033", "Vitrine");
            banco.NovoDepartamento("22", "Vitrine");
            using (frCadMitPlayer tela = new frCadMitPlayer())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                navegacao.FazNovo();
                Campo<TextBox>(tela, "txtCodigoMIT").Text = "53";
                Invoca(tela, "txtCodigoMIT_Validating", new CancelEventArgs());
                Campo<TextBox>(tela, "txtDescricaoMIT").Text = "Player da vitrine";
                Campo<TextBox>(tela, "txtIPMIT").Text = "10.0.0.53";
                // One schedule line, so the player has programming when it is saved.
                Invoca(tela, "btnAdicionar_Click", EventArgs.Empty);
                // a noite e depois a tarde
                NaJanela<frAssociarListasDeMusicas>(janela =>
                {
                    ListView naoAssociadas = Campo<ListView>(janela, "lvListaNaoAssociadas");
                    // The unassociated list shows each list's sequential as the item text;
                    // associating noite first, then tarde, gives orders 1 and 2.
                    foreach (string lista in new[] { noite.ToString(), tarde.ToString() })
                    {
                        // Single throws if the list is absent or appears twice, which fails the
                        // test.
                        naoAssociadas.Items.Cast<ListViewItem>().Single(i => i.Text == lista).Selected = true;
                        Invoca(janela, "btAssociarItens_Click", EventArgs.Empty);
                    }
                    janela.Close();
                }, () => Invoca(tela, "btAssociarMusicas_Click", EventArgs.Empty));
                Respondendo(DialogResult.OK, () => navegacao.FazSalvar());
                object player = banco.Consulta("select MIT_SEQUENCIAL from tbMIT where MIT_CODIGO = '000053'");
                // MLM_ORDEM follows the order of association: noite first, tarde second.
                Assert.Equal(noite, banco.Consulta("select MID_SEQUENCIAL from tbMITListaMusica where MLM_ORDEM = 1 and MIT_SEQUENCIAL = @player", "@player", player));
                Assert.Equal(tarde, banco.Consulta("select MID_SEQUENCIAL from tbMITListaMusica where MLM_ORDEM = 2 and MIT_SEQUENCIAL = @player", "@player", player));

                // o player lido do banco abre a janela com as listas dele, na ordem
                Campo<TextBox>(tela, "txtPesquisa").Text = "53";
                Invoca(tela, "btnProcurar_Click", EventArgs.Empty);
                // Filled inside the window delegate and asserted only after the window has been
                // closed.
                string[] associadas = null;
                NaJanela<frAssociarListasDeMusicas>(janela =>
                {
                    // Subitem 1 holds the list's description; the window shows them in stored
                    // order.
                    associadas = Campo<ListView>(janela, "lvListaAssociadas").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                    janela.Close();
                }, () => Invoca(tela, "btAssociarMusicas_Click", EventArgs.Empty));
                Assert.Equal(new[] { "Lista da noite", "Lista da tarde" }, associadas);
            }
        }

        [Fact]
        public void ListaDeMusicaGravadaComAsMusicasEReabertaPelaTela()
        {
            // o código das músicas difere do sequencial: a lista grava e lê o sequencial
            NovaMidia("000070", "Logo", TipoMidia.Imagem, 0);
            int samba = NovaMidia("000071", "Samba de verão", TipoMidia.Musica, 180);
            int bossa = NovaMidia("000072", "Bossa nova", TipoMidia.Musica, 200);
            using (frCadMidias tela = new frCadMidias())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                navegacao.FazNovo();
                Campo<TextBox>(tela, "txtCodigoMidia").Text = "73";
                Invoca(tela, "txtCodigoMidia_Validating", new CancelEventArgs());
                Campo<TextBox>(tela, "txtDescricaoMidia").Text = "Lista da tarde";
                // The index is taken from the enum value, so this relies on the combo listing
                // types in TipoMidia's order.
                Campo<ComboBox>(tela, "cbTipoMidia").SelectedIndex = (int)TipoMidia.ListaDeMusica;
                NaJanela<frAssociarMusicas>(janela =>
                {
                    // Every medium the window lists is selected and associated in one click.
                    foreach (ListViewItem musica in janela.lvMusicas.Items)
                        musica.Selected = true;
                    Invoca(janela, "btAssociarItens_Click", EventArgs.Empty);
                    janela.Close();
                }, () => Invoca(tela, "btAssociarMusicas_Click", EventArgs.Empty));
                navegacao.FazSalvar();
                object lista = banco.Consulta("select MID_SEQUENCIAL from tbMidia where MID_CODIGO = '000073'");
                // LMU_MIDIA_MUSICA holds the music sequentials, so samba and bossa must be found
                // by sequential and not by code.
                Assert.Equal(2, banco.Consulta("select count(*) from tbListaMusica where LMU_MIDIA_MUSICA in (@samba, @bossa) and MID_SEQUENCIAL = @lista",
                                               "@samba", samba, "@bossa", bossa, "@lista", lista));

                // Searched with the full six-digit code.
                tela.PesquisaCodigo("000073");
                string[] associadas = null;
                int naoAssociadas = -1;
                NaJanela<frAssociarMusicas>(janela =>
                {
                    // Each entry pairs the sequential shown as text with its description; both
                    // sides are sorted, so only content is compared, not order.
                    associadas = janela.lvMusicasAssociadas.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).OrderBy(t => t).ToArray();
                    naoAssociadas = janela.lvMusicas.Items.Count;
                    janela.Close();
                }, () => Invoca(tela, "btAssociarMusicas_Click", EventArgs.Empty));
                Assert.Equal(new[] { samba + " Samba de verão", bossa + " Bossa nova" }.OrderBy(t => t), associadas);
                // No music is left unassociated, and the image Logo is not among the offered
                // items.
                Assert.Equal(0, naoAssociadas);
                tela.Close();
            }
        }

        [Fact]
        public void GradeCastProComSiteNaZonaDesenhadaESalvaPelaTela()
        {
            // The site is saved through the business class so the selection window can offer it
            // for the zone.
            using (ConteudoWebNegocio site = new ConteudoWebNegocio { StringConexao = banco.Conexao })
            {
                site.Novo();
                site.Entidade.Codigo = "000005";
                site.Entidade.Descricao = "Site da vitrine";
                Assert.True(site.Salva());
            }
            using (frCadGradesMitCast tela = new frCadGradesMitCast())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                navegacao.FazNovo();
                Campo<TextBox>(tela, "txtCodigoGrade").Text = "9";
                Invoca(tela, "txtCodigoGrade_Validating", new CancelEventArgs());
                Campo<TextBox>(tela, "txtDescricaoGrade").Text = "Grade da vitrine";
                // Model index 0 sets up the zone that SiteNaZona then fills.
                Campo<ComboBox>(tela, "cbModelo").SelectedIndex = 0;
                ucModelo modelo = Campo<ucModelo>(tela, "ucModelo1");
                // o clique na zona abre a janela de seleção, que põe o site no roteiro da zona
                SiteNaZona(modelo);
                // a zona com conteúdo é desenhada com a legenda dele
                using (Bitmap imagem = new Bitmap(modelo.Width, modelo.Height))
                    modelo.DrawToBitmap(imagem, new Rectangle(Point.Empty, modelo.Size));
                Respondendo(DialogResult.OK, () => navegacao.FazSalvar());
                // The grid's configuration is stored as text containing the site's description,
                // which the like pattern matches.
                Assert.Equal(1, banco.Consulta("select count(*) from tbGradeCastPro where GCP_CODIGO = '000009' and GCP_DADOS_CONFIGURACAO like '%Site da vitrine%'"));
            }
        }
    }
}
