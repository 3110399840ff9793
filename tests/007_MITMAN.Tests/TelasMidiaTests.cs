/*
 * UI tests for the media registration screen and the file update screen, run against the store
 * database of the shared BancoLoja fixture. Each test opens a real form and fills controls found
 * by name through Campo. It runs private handlers through Chama and answers the modal dialogs
 * those handlers open through ComDialogo, which must wrap the call that opens the dialog. The
 * results are then checked with SQL on the fixture database and on the disk. The fixture is shared
 * by every test in the class, so each test uses its own media code: 000001 and 000002, 000003,
 * 000060 and 000050.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.Helpers;
using LibVLCSharp.WinForms;
using MIT_MAN;
using MIT_MAN.Atualizacoes;
using Xunit;
using static MIT_MAN.Tests.TelasTests;

// as telas (WinForms), os bancos das fixtures, que levam a hora no nome, e o BD.XML que cada BancoLoja regrava não
// podem vir de classes em paralelo
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MIT_MAN.Tests
{
    public class TelasMidiaTests : IClassFixture<BancoLoja>
    {
        private readonly BancoLoja banco;

        public TelasMidiaTests(BancoLoja banco)
        {
            this.banco = banco;
        }

        /// <summary>
        /// Looks up only non-public instance methods, so a public handler or a misspelled name
        /// gives null and Invoke throws NullReferenceException. The callers pass null as the
        /// sender, followed by the event args. An exception thrown by the handler arrives wrapped
        /// in TargetInvocationException.
        /// </summary>
        private static void Chama(object objeto, string metodo, params object[] argumentos)
        {
            objeto.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(objeto, argumentos);
        }

        /// <summary>
        /// Walks the control tree depth-first and lazily, yielding each control before its own
        /// children, so nested combos inside a dialog's panels are reached.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Todos(Control pai)
        {
            foreach (Control filho in pai.Controls)
            {
                yield return filho;
                foreach (Control neto in Todos(filho))
                    yield return neto;
            }
        }

        /// <summary>
        /// Responde o diálogo que a ação abrir (o de arquivo com o caminho, a mensagem com Sim)
        /// </summary>
        private static void ComDialogo(Action acao, string arquivo = null)
        {
            // Forms already open before the action are recorded so that only a modal dialog opened
            // by the action is answered, never the screen under test or an earlier dialog.
            var abertas = Application.OpenForms.Cast<Form>().ToList();
            // The WinForms timer ticks on the UI thread while the dialog's own message loop runs,
            // so acao can block inside ShowDialog and still be answered here.
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    // Until the dialog shows, each 200 ms tick finds nothing and returns; if the
                    // action opens no dialog, the timer just ticks idly until it is disposed.
                    Form dialogo = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !abertas.Contains(f));
                    if (dialogo == null)
                        return;
                    if (arquivo == null)
                    {
                        // Setting DialogResult on a modal form closes it, and the ShowDialog call
                        // inside acao returns Yes.
                        dialogo.DialogResult = DialogResult.Yes;
                        return;
                    }
                    // The file dialog is taken to have exactly one editable plain ComboBox for the
                    // path; the exact type check skips subclasses. First throws if the dialog has
                    // none.
                    Todos(dialogo).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = arquivo;
                    ((Button)dialogo.AcceptButton).PerformClick();
                };
                timer.Start();
                // When acao returns, the using block disposes the timer, so later dialogs are not
                // answered by it.
                acao();
            }
        }

        private static string Fixture(string nome)
        {
            // Resolves the Midias folder two levels above the test binaries; for example, a base
            // directory of /p/bin/Debug/ gives /p/Midias/teste.avi.
            return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Midias", nome));
        }

        private void IncluiMidia(frCadMidias tela, Navegacao navegacao, string codigo, string descricao, int tipo, string arquivo)
        {
            // FazNovo must come first so the fields are editable and the code validation sees an
            // insert.
            navegacao.FazNovo();
            Campo<TextBox>(tela, "txtCodigoMidia").Text = codigo;
            // The tests then query the code padded to six digits, for example "2" as '000002'.
            Chama(tela, "txtCodigoMidia_Validating", null, new System.ComponentModel.CancelEventArgs());
            Campo<TextBox>(tela, "txtDescricaoMidia").Text = descricao;
            // The tests pass 0 with an image and 1 with a video; the type is set before the file
            // is picked.
            Campo<ComboBox>(tela, "cbTipoMidia").SelectedIndex = tipo;
            ComDialogo(() => Chama(tela, "btLocaliza_Click", null, EventArgs.Empty), arquivo);
        }

        [Fact]
        public void ImagemEVideoSelecionadosNaTelaSaoGravadosLocalizadosEExcluidos()
        {
            // The video preview and the probe of duration and size need libvlc loaded.
            Assert.NotNull(MidiaLibHelper.LibVlc);
            // A unique temporary name keeps files from earlier runs out of the way.
            string imagem = Path.Combine(Path.GetTempPath(), "midia_" + Guid.NewGuid().ToString("N") + ".jpg");
            using (Bitmap bitmap = new Bitmap(320, 240))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.SteelBlue);
                bitmap.Save(imagem, ImageFormat.Jpeg);
            }
            using (frCadMidias tela = new frCadMidias())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");

                IncluiMidia(tela, navegacao, "1", "Fachada", 0, imagem);
                // The size label shows the 320 x 240 bitmap written just above.
                Assert.Equal("320 x 240", Campo<Label>(tela, "lblDimensoes").Text);
                navegacao.FazSalvar();

                // o vídeo (MJPEG de 2 s, 160 x 120) toca na prévia da libvlc; duração e tamanho vêm da sondagem
                IncluiMidia(tela, navegacao, "2", "Vinheta", 1, Fixture("teste.avi"));
                Assert.Equal("160 x 120", Campo<Label>(tela, "lblResolucao").Text);
                navegacao.FazSalvar();
                Assert.Equal(2, Convert.ToInt32(banco.Consulta("select MID_DURACAO from tbMidia where MID_CODIGO = '000002'")));
                string local = Convert.ToString(banco.Consulta("select MID_LOCAL from tbMidia where MID_CODIGO = '000002'"));
                // Code 000002 is stored under the formatted store database name with suffix _2 and
                // the source extension .avi.
                Assert.Equal(Path.Combine(FuncoesGerais.CaminhoPastaMidias, FuncoesGerais.ObtemNomeBancoLojaFormatado() + "_2.avi"), local);
                Assert.True(File.Exists(local));

                // a pesquisa pelo código carrega o vídeo do banco na prévia
                tela.PesquisaCodigo("000002");
                Assert.Equal("Vinheta", Campo<TextBox>(tela, "txtDescricaoMidia").Text);
                Assert.NotNull(Campo<VideoView>(tela, "videoPreview").MediaPlayer.Media);

                // excluir o vídeo apaga o arquivo dele e a cópia na pasta de mídias; a imagem fica
                int arquivoImagem = Convert.ToInt32(banco.Consulta("select ARQ_SEQUENCIAL from tbMidia where MID_CODIGO = '000001'"));
                // With no file path given, ComDialogo answers the delete confirmation with Yes.
                ComDialogo(() => Chama(tela, "navegacao_OnBotaoExcluirPressionado", null, EventArgs.Empty));
                Assert.Equal(0, Convert.ToInt32(banco.Consulta("select count(*) from tbMidia where MID_CODIGO = '000002'")));
                Assert.False(File.Exists(local));
                Assert.Equal(1, Convert.ToInt32(banco.Consulta("select count(*) from tbArquivoMidia where ARQ_SEQUENCIAL = @arquivo", "@arquivo", arquivoImagem)));

                tela.PesquisaCodigo("000001");
                Assert.Equal("Fachada", Campo<TextBox>(tela, "txtDescricaoMidia").Text);
                Assert.NotNull(Campo<PictureBox>(tela, "picPreview").Image);
                tela.Close();
            }
        }

        [Fact]
        public void AlterarSoADescricaoDoVideoMantemDuracaoEResolucao()
        {
            using (frCadMidias tela = new frCadMidias())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                IncluiMidia(tela, navegacao, "3", "Abertura", 1, Fixture("teste.avi"));
                navegacao.FazSalvar();

                tela.PesquisaCodigo("000003");
                // A key press through ModificacaoKey puts the loaded record into edit mode;
                // setting Text alone would not.
                Chama(tela, "ModificacaoKey", null, new KeyPressEventArgs('a'));
                Campo<TextBox>(tela, "txtDescricaoMidia").Text = "Abertura da loja";
                // sem arquivo novo não há o que sondar; uma espera que não termina é interrompida aos 20 s (o timer do
                // Mono não volta a disparar depois de uma exceção no Tick, daí um timer para cada uma das duas esperas)
                Timer[] limites = { new Timer { Interval = 20000 }, new Timer { Interval = 20000 } };
                foreach (Timer limite in limites)
                {
                    limite.Tick += delegate { throw new TimeoutException("a sondagem não terminou"); };
                    limite.Start();
                }
                navegacao.FazSalvar();
                // Disposing stops both timers, so they cannot fire during a later test.
                foreach (Timer limite in limites)
                    limite.Dispose();
                Assert.Equal("Abertura da loja", banco.Consulta("select MID_DESCRICAO from tbMidia where MID_CODIGO = '000003'"));
                // Duration, width and height must still be the 2 s and 160 x 120 probed at the
                // first save.
                Assert.Equal(2, Convert.ToInt32(banco.Consulta("select MID_DURACAO from tbMidia where MID_CODIGO = '000003'")));
                Assert.Equal(160, Convert.ToInt32(banco.Consulta("select MID_LARGURA from tbMidia where MID_CODIGO = '000003'")));
                Assert.Equal(120, Convert.ToInt32(banco.Consulta("select MID_ALTURA from tbMidia where MID_CODIGO = '000003'")));
                tela.Close();
            }
        }

        [Fact]
        public void UrlCarregadaNaoPoeATelaEmEdicaoEADigitadaVaiAPreviaAoSairDoCampo()
        {
            // The URL media is saved through the business object, not the screen, so loading it is
            // the screen's first contact with it.
            Midia midia = new Midia { StringConexao = banco.Conexao };
            midia.Novo();
            midia.Codigo = "000060";
            midia.Entidade.Descricao = "Vinheta da rede";
            midia.Entidade.Tipo = Alnolor.MIT.MobileLib.Enumerates.TipoMidia.VideoUrl;
            midia.Entidade.Local = "http://127.0.0.1:9/vinheta.mp4";
            Assert.True(midia.Salva(), midia.UltimaExcecao?.ToString());

            using (frCadMidias tela = new frCadMidias())
            {
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                bool passouPorEdicao = false;
                // Subscribed before Show and the search, so any change into snInsercaoEdicao is
                // caught; the |= keeps the flag true once it is set.
                navegacao.OnAlteracaoEstadoNavegacao += delegate { passouPorEdicao |= navegacao.StatusNavegacao == StatusNavegacao.snInsercaoEdicao; };
                tela.Show();

                // a navegação põe o endereço no campo e na prévia sem pôr a tela em edição
                tela.PesquisaCodigo("000060");
                Assert.Equal("http://127.0.0.1:9/vinheta.mp4", Campo<TextBox>(tela, "txtURL").Text);
                Assert.NotNull(Campo<VideoView>(tela, "videoPreview").MediaPlayer.Media);
                Assert.False(passouPorEdicao);

                // o endereço digitado põe a tela em edição, vai à prévia ao sair do campo e é o que se grava
                Chama(tela, "ModificacaoKey", null, new KeyPressEventArgs('h'));
                Campo<TextBox>(tela, "txtURL").Text = "http://127.0.0.1:9/abertura.mp4";
                // The Leave handler is invoked directly because setting Text does not move focus.
                Chama(tela, "txtURL_Leave", null, EventArgs.Empty);
                navegacao.FazSalvar();
                Assert.Equal("http://127.0.0.1:9/abertura.mp4", banco.Consulta("select MID_LOCAL from tbMidia where MID_CODIGO = '000060'"));
                tela.Close();
            }
        }

        [Fact]
        public void ExtracaoGravaNaPastaDeMidiasOArquivoDaMidiaDoBanco()
        {
            // The fixture is copied to a temporary file so the extracted file can be compared with
            // the exact bytes that were saved.
            string origem = Path.Combine(Path.GetTempPath(), "midia_" + Guid.NewGuid().ToString("N") + ".avi");
            File.Copy(Fixture("teste.avi"), origem);
            Midia midia = new Midia { StringConexao = banco.Conexao };
            midia.Novo();
            midia.Codigo = "000050";
            midia.Entidade.Descricao = "Vinheta da loja";
            midia.Entidade.Tipo = Alnolor.MIT.MobileLib.Enumerates.TipoMidia.Video;
            midia.CaminhoDeOrigemArquivoMidia = origem;
            Assert.True(midia.Salva(), midia.UltimaExcecao?.ToString());
            // sem a cópia em disco (pasta de mídias apagada, outra máquina), a extração a grava de novo
            string local = midia.Entidade.Local;
            File.Delete(local);

            using (frAtualizaArquivos tela = new frAtualizaArquivos())
            {
                tela.Show();
                // Inicia runs the update directly, so its results are read right after it returns.
                Chama(tela, "Inicia");
                // Single fails if the update made no result, or more than one, for this media's
                // sequence.
                DadosAtualizacaoArquivo resultado = Campo<AtualizaMidias>(tela, "atualizaMidias").ResultadoAtualizacaoDeMidias
                    .Single(r => r.SequencialReferenciado == midia.Entidade.Sequencial);
                Assert.True(resultado.Sucesso, resultado.Erro);
                Assert.Equal(TipoAcaoEfetuada.ExtraiArquivoDoBanco, resultado.AcaoEfetuada);
                tela.Close();
            }
            Assert.Equal(File.ReadAllBytes(origem), File.ReadAllBytes(local));
            // The file is written back in the media folder itself, not in a subfolder.
            Assert.Equal(FuncoesGerais.CaminhoPastaMidias, Path.GetDirectoryName(local));
        }
    }
}
