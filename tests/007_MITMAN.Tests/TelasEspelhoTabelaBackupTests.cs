/*
 * Drives the manager's configuration screens as a user would, then checks what they leave in the
 * databases and on disk. The first test configures store mirroring, queues a sync request and lets
 * the controller's worker fulfil it. Another associates price-table items through the main
 * window's menu, and the last writes a backup and restores it. All tests share the BancoLoja
 * fixture's store database. The mirroring test also creates a second database, registers it as
 * store 2 in the stores file and writes that file's original bytes back at the end.
 * ItensDaTabelaPelaTelaPrincipal opens frAssociarItens from frPrincipal's menu and runs a step on
 * it once it has finished loading.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.Controller;
using Alnolor.MIT.Comuns.VO;
using MIT_MAN;
using Xunit;
using static MIT_MAN.Tests.TelasTests;

namespace MIT_MAN.Tests
{
    /// <summary>Espelhamento de lojas, itens da tabela de preços e backup/restauração pelas telas</summary>
    public class TelasEspelhoTabelaBackupTests : IClassFixture<BancoLoja>
    {
        /// <summary>
        /// Store database created by xUnit once for the whole class and handed to the constructor,
        /// so records made by one test stay visible to the others.
        /// </summary>
        private readonly BancoLoja banco;

        public TelasEspelhoTabelaBackupTests(BancoLoja banco)
        {
            this.banco = banco;
        }

        [Fact]
        public void EspelhoConfiguradoPelasTelasEPedidoCumpridoPeloServicoNaLojaEspelho()
        {
            // The stores file is read as raw bytes before anything changes, so the finally block
            // can write it back exactly and drop the store 2 entry even when an assertion fails.
            string arquivoLojas = Lojas.CaminhoArqLojas;
            byte[] original = File.ReadAllBytes(arquivoLojas);
            try
            {
                // A second database built from the same script; the time suffix, down to
                // milliseconds, gives each run a distinct database name.
                string configuracaoEspelho = BancoLoja.CriaBanco("MITMANAGER.sql", "MIT_7_E" + DateTime.Now.ToString("HHmmssfff"));
                // Connection string for the mirror store, used only by the direct queries that
                // seed and check the mirror.
                string espelho = Lojas.ConnectionString(configuracaoEspelho);
                Lojas lojas = new Lojas();
                // Stores already on file are loaded first, so the list saved below keeps them
                // alongside store 2.
                lojas.CarregaArquivoCFGLojas();
                lojas.LojasCadastradas.Add(new LojaVO { Codigo = 2, Nome = "Espelho", Configuracao = configuracaoEspelho });
                lojas.Salva();
                // The mirroring configuration and the sync requests live in the global database,
                // so every check on them queries this connection.
                string global = FuncoesBanco.ObtemConnectionStringGlobal();

                // frCfgEspelhoLoja: loja 1 principal, loja 2 espelho; horários de atualização variável
                using (frCfgEspelhoLoja tela = new frCfgEspelhoLoja())
                {
                    tela.Show();
                    Campo<ComboBox>(tela, "cbLojaPrincipal").SelectedValue = 1;
                    Campo<CheckBox>(tela, "chkHabilitaReplicacaoPorLojaPrincipal").Checked = true;
                    Campo<CheckedListBox>(tela, "cbLojasGlobal").SetItemChecked(0, true);
                    // Only the time of day is compared when the form is reopened, so the date part
                    // of this value plays no role.
                    Campo<DateTimePicker>(tela, "dtIntervalo1").Value = new DateTime(2026, 1, 1, 8, 30, 0);
                    Respondendo(DialogResult.OK, () => Invoca(tela, "btnSalvar_Click", EventArgs.Empty));

                    // frCfgCadastroEspelho (o botão abre com a mesma configuração): o item marca o departamento
                    using (frCfgCadastroEspelho cadastros = new frCfgCadastroEspelho(Campo<CfgEspelhoLoja>(tela, "configuracao")))
                    {
                        cadastros.Show();
                        CheckedListBox lista = Campo<CheckedListBox>(cadastros, "cbCadastros");
                        lista.SelectedIndex = 3;
                        Respondendo(DialogResult.OK, () => lista.SetItemChecked(3, true));
                        Respondendo(DialogResult.OK, () => Invoca(cadastros, "btnSalvar_Click", EventArgs.Empty));
                    }
                }
                // The cadastros are stored as a JSON array of names; Departamento is present
                // although only index 3 was checked by the test.
                Assert.Equal("[\"Departamento\",\"Item\"]", BancoLoja.Consulta(global, "select CEL_CADASTROS_PARA_ESPELHAMENTO from tbCfgEspelhoLoja"));

                // a configuração volta na tela
                using (frCfgEspelhoLoja tela = new frCfgEspelhoLoja())
                {
                    tela.Show();
                    // A fresh form instance reads the saved configuration back: store 1 as
                    // principal, one checked global store and 08:30 in the first interval.
                    Assert.Equal(1, Campo<ComboBox>(tela, "cbLojaPrincipal").SelectedValue);
                    Assert.Equal(1, Campo<CheckedListBox>(tela, "cbLojasGlobal").CheckedItems.Count);
                    Assert.Equal(new TimeSpan(8, 30, 0), Campo<DateTimePicker>(tela, "dtIntervalo1").Value.TimeOfDay);
                }

                // na principal: departamento alterado (sequencial diferente do primeiro) e item dele; na espelho,
                // uma mídia própria (mídia não está marcada e fica)
                banco.NovoDepartamento("31", "Provisório");
                // Padaria's sequential is later looked up in the mirror, both on the department
                // and on the item that points to it, so the sync must carry the key and not only
                // the name.
                int padaria = banco.NovoDepartamento("32", "Padaria");
                banco.Consulta("update tbDepartamento set DPT_NOME = 'Padaria e confeitaria' where DPT_CODIGO = '32'; " +
                               "insert into tbItem (ITN_CODIGO, ITN_DESCRICAO, DPT_SEQUENCIAL, ITN_PRECO, ITN_COMPOSTO) values ('789001', 'Pão francês', @padaria, 12.9, 0)", "@padaria", padaria);
                // Seeded straight into the mirror; since media are not marked for mirroring, the
                // last assertion expects this row to survive the sync.
                BancoLoja.Consulta(espelho, "insert into tbMidia (MID_CODIGO, MID_DESCRICAO) values ('000001', 'Fachada da loja 2')");

                using (frSincronizacaoLojaPrincipal tela = new frSincronizacaoLojaPrincipal())
                {
                    tela.Show();
                    Campo<CheckedListBox>(tela, "cbLojasPrincipal").SetItemChecked(0, true);
                    Respondendo(DialogResult.OK, () => Invoca(tela, "btnAtualizar_Click", EventArgs.Empty));
                }
                // Status 0 is the request as the screen queued it for store 2; the worker moves it
                // to 1 when done.
                Assert.Equal(0, BancoLoja.Consulta(global, "select PSI_STATUS from tbPedidoSincronizacao where PSI_LOJA = 2"));

                // o trabalhador do MitService7 (ControleThread o inicia) cumpre o pedido
                PedidoDeSincronizacaoController.Instancia.Inicializa();
                // Encerra sits in finally so the worker stops even if the wait fails and does not
                // keep running into later tests.
                try
                {
                    Assert.Equal(1, BancoLoja.Aguarda(global, "select PSI_STATUS from tbPedidoSincronizacao where PSI_LOJA = 2", 1));
                }
                finally
                {
                    PedidoDeSincronizacaoController.Instancia.Encerra();
                }
                // After the sync the mirror holds the renamed department under the principal's
                // sequential, the item linked to it, and its own untouched media.
                Assert.Equal("Padaria e confeitaria", BancoLoja.Consulta(espelho, "select DPT_NOME from tbDepartamento where DPT_SEQUENCIAL = @padaria", "@padaria", padaria));
                Assert.Equal(padaria, BancoLoja.Consulta(espelho, "select DPT_SEQUENCIAL from tbItem where ITN_CODIGO = '789001'"));
                Assert.Equal("Fachada da loja 2", BancoLoja.Consulta(espelho, "select MID_DESCRICAO from tbMidia"));
            }
            finally
            {
                // Runs whether or not the test passed, restoring the stores file byte for byte.
                File.WriteAllBytes(arquivoLojas, original);
            }
        }

        [Fact]
        public void NoticiaSemMidiaEItemNaoEhSalvaComOGrupoDeConteudos()
        {
            // No data is seeded here; the test reads back only the global configuration row that
            // the save writes.
            using (frCfgEspelhoLoja tela = new frCfgEspelhoLoja())
            {
                tela.Show();
                using (frCfgCadastroEspelho cadastros = new frCfgCadastroEspelho(Campo<CfgEspelhoLoja>(tela, "configuracao")))
                {
                    cadastros.Show();
                    CheckedListBox lista = Campo<CheckedListBox>(cadastros, "cbCadastros");
                    lista.SelectedIndex = 6;
                    lista.SetItemChecked(6, true);
                    // Sim na pergunta que marca cartaz, tabela e conteúdo web com a notícia
                    Respondendo(DialogResult.Yes, () => Invoca(cadastros, "btnSalvar_Click", EventArgs.Empty));
                }
            }
            // The stored list is checked as text; Convert.ToString turns a null result into an
            // empty string, so a missing row also passes as long as Cartaz is absent.
            Assert.DoesNotContain("Cartaz", Convert.ToString(BancoLoja.Consulta(FuncoesBanco.ObtemConnectionStringGlobal(), "select CEL_CADASTROS_PARA_ESPELHAMENTO from tbCfgEspelhoLoja")));
        }

        /// <summary>Abre os itens da tabela de preços pelo menu de frPrincipal, faz o passo na tela carregada e a fecha</summary>
        private static void ItensDaTabelaPelaTelaPrincipal(Action<frAssociarItens> passo)
        {
            // An exception thrown inside a Timer tick would surface in the message loop rather
            // than in the test, so the step's exception is kept here and rethrown after the forms
            // are disposed, with ExceptionDispatchInfo preserving its original stack trace.
            Exception falha = null;
            using (frPrincipal principal = new frPrincipal())
            using (Timer timer = new Timer { Interval = 100 })
            {
                // A Windows Forms timer, so ticks run on the UI thread every 100 ms while the form
                // opened from the menu is up.
                timer.Tick += delegate
                {
                    frAssociarItens tela = null;
                    // Every open form is scanned and the last frAssociarItens found is kept; while
                    // none is open, or its total label has not been filled yet, the tick returns
                    // and waits for the next one.
                    foreach (Form aberta in Application.OpenForms)
                        tela = aberta as frAssociarItens ?? tela;
                    // a carga da tela termina com o total dos itens associados
                    if (tela == null || !Campo<Label>(tela, "lblTotalAssociados").Text.StartsWith("Total"))
                        return;
                    // Stopped before the step runs, so ticks raised while the step pumps messages
                    // (for example behind a message box) do not start it a second time.
                    timer.Stop();
                    try { passo(tela); }
                    catch (Exception ex) { falha = ex; }
                    // Closed whether or not the step threw, which ends the form that the menu
                    // click opened.
                    tela.Close();
                };
                principal.Show();
                // The timer is started before the menu click, so its ticks are already pending
                // when the opened form runs.
                timer.Start();
                // The entry is found by its visible text in each menu's drop-down; if that text
                // changes, no click happens and the step never runs.
                foreach (ToolStripMenuItem menu in principal.MainMenuStrip.Items)
                    foreach (ToolStripMenuItem item in menu.DropDownItems)
                        if (item.Text == "Itens da tabela de preços")
                            item.PerformClick();
            }
            // Rethrown only after both using blocks have disposed the main form and the timer.
            if (falha != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(falha).Throw();
        }

        [Fact]
        public void ItensImportadosAssociadosATabelaPelaTelaVoltamAoReabrir()
        {
            banco.NovoDepartamento("41", "Hortifruti");
            string arquivo = Path.Combine(Path.GetTempPath(), "ITENS_" + Guid.NewGuid().ToString("N") + ".MIT");
            // Semicolon-separated rows of code, description, price with a decimal comma,
            // promotional price (only 500002 has one) and department code 41, written in
            // ISO-8859-1 so the accented letters come through.
            File.WriteAllText(arquivo, "500001;Banana prata;5,99;;41\r\n500002;Uva itália;9,90;7,90;41\r\n500003;Laranja;4,50;;41\r\n", System.Text.Encoding.GetEncoding("ISO-8859-1"));
            // ImportaArquivo returns the number of rows imported, one per line of the file.
            using (Item item = new Item { StringConexao = banco.Conexao })
                Assert.Equal(3, item.ImportaArquivo(arquivo));
            using (TabelaPreco tabela = new TabelaPreco { StringConexao = banco.Conexao })
            {
                tabela.Novo();
                tabela.Codigo = "1";
                tabela.Entidade.Descricao = "Hortifruti";
                // Manual ordering is what lets the second pass reorder the items with the up
                // button.
                tabela.Entidade.Ordenacao = Alnolor.MIT.Comuns.Enumerates.Ordenacao.Manual;
                Assert.True(tabela.Salva());
            }

            ItensDaTabelaPelaTelaPrincipal(tela =>
            {
                // All three imported items are listed; every one except 500001 is selected, so
                // associating adds 500002 and 500003.
                Assert.Equal(3, tela.lvItens.Items.Count);
                foreach (ListViewItem linha in tela.lvItens.Items)
                    linha.Selected = linha.Text != "500001";
                Invoca(tela, "btAssociarItens_Click", EventArgs.Empty);
                Assert.Equal(2, tela.lvItensAssociados.Items.Count);
                // 500003, sem preço promocional no cadastro, posto em promoção na tabela
                Assert.Equal("Não", tela.lvItensAssociados.Items[1].SubItems[3].Text);
                // Index 1 is 500003, the same order the reopened form shows below.
                tela.lvItensAssociados.Items[1].Selected = true;
                Invoca(tela, "btnColocaPromocao_Click", EventArgs.Empty);
            });
            // Checked after the form has closed: two associations were stored for the Hortifruti
            // table.
            Assert.Equal(2, banco.Consulta("select count(*) from tbItemTabelaPreco it join tbTabelaPreco t on t.TPR_SEQUENCIAL = it.TPR_SEQUENCIAL where t.TPR_DESCRICAO = 'Hortifruti'"));

            ItensDaTabelaPelaTelaPrincipal(tela =>
            {
                Assert.Equal(new[] { "500002", "500003" }, new[] { tela.lvItensAssociados.Items[0].Text, tela.lvItensAssociados.Items[1].Text });
                Assert.Equal("Sim", tela.lvItensAssociados.Items[1].SubItems[3].Text);
                // 500002 foi associado com o preço promocional do cadastro em vigor
                Assert.Equal("Preço Promocional", tela.lvItensAssociados.Items[0].SubItems[5].Text);
                // manual-order table: 500003 moves up with the Acima button and keeps its place once saved
                System.Drawing.Rectangle linha = tela.lvItensAssociados.Items[1].Bounds;
                // The mouse-down handler receives a point two pixels inside item 1's bounds, so it
                // falls on 500003's row before the up button is clicked.
                Invoca(tela, "lvItensAssociados_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, linha.X + 2, linha.Y + 2, 0));
                Campo<Button>(tela, "btOrdenarParaCima").PerformClick();
            });
            // Order 0 is the top position, one place above where 500003 stood.
            Assert.Equal(0, banco.Consulta("select it.ITP_ORDEM from tbItemTabelaPreco it join tbItem i on i.ITN_SEQUENCIAL = it.ITN_SEQUENCIAL where i.ITN_CODIGO = @codigo", "@codigo", "500003"));
        }
        [Fact]
        public void BackupFeitoPelaTelaApareceNaRestauracaoEDevolveALinha()
        {
            // A fresh temp folder per run, so the only ZIP files in it are the stale one and the
            // one the backup writes.
            string pasta = Path.Combine(Path.GetTempPath(), "bkp_" + Guid.NewGuid().ToString("N"));
            banco.NovoDepartamento("51", "Açougue");
            // um backup de 40 dias atrás, que a limpeza de 30 dias apaga
            Directory.CreateDirectory(pasta);
            string antigo = Path.Combine(pasta, "Backup_011126_0800.ZIP");
            File.WriteAllText(antigo, "");
            // The write time is pushed back 40 days, beyond the 30 days of storage set below.
            File.SetLastWriteTime(antigo, DateTime.Now.AddDays(-40));
            using (frCfgBackupRestore tela = new frCfgBackupRestore())
            {
                tela.Show();
                Campo<TextBox>(tela, "txbPastaBackup").Text = pasta;
                Campo<CheckBox>(tela, "ckApagar").Checked = true;
                Campo<NumericUpDown>(tela, "nudDiasArmazenamento").Value = 30;
                // Yes answers the confirmation; afterwards only one Backup_*.ZIP remains, and its
                // name starts with today's day, month and two-digit year, so the stale file is
                // gone.
                Respondendo(DialogResult.Yes, () => Invoca(tela, "button1_Click", EventArgs.Empty));
                Assert.StartsWith("Backup_" + DateTime.Now.ToString("ddMMyy_"), Path.GetFileName(Assert.Single(Directory.GetFiles(pasta, "Backup_*.ZIP"))));

                // Changed after the backup, so the restore has a difference to undo.
                banco.Consulta("update tbDepartamento set DPT_NOME = 'Peixaria' where DPT_CODIGO = '51'");

                // a aba de restauração lista o backup pela data do nome
                Campo<TabControl>(tela, "tcBackupRestore").SelectedTab = Campo<TabPage>(tela, "tpRestore");
                ComboBox arquivos = Campo<ComboBox>(tela, "cbArquivosRestore");
                Assert.Equal(1, arquivos.Items.Count);
                arquivos.SelectedIndex = 0;
                // The combo shows the date taken from the file name formatted as dd/MM/yyyy.
                Assert.StartsWith("Backup " + DateTime.Now.ToString("dd/MM/yyyy"), arquivos.Text);
                Respondendo(DialogResult.Yes, () => Invoca(tela, "btnIniciaRestauracao_Click", EventArgs.Empty));
            }
            // The restore brought back the name the department had when the backup was taken.
            Assert.Equal("Açougue", banco.Consulta("select DPT_NOME from tbDepartamento where DPT_CODIGO = '51'"));
            Directory.Delete(pasta, true);
        }
    }
}
