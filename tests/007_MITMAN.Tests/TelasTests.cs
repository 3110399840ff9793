/*
 * Drives the management application's Windows Forms screens end to end against real SQL Server
 * databases, with no user at the keyboard. BancoLoja is shared by every test in TelasTests as an
 * xUnit class fixture. It builds a store database and a global database from the install's
 * scripts, writes the store list and database configuration files that point to them, and runs
 * scalar queries for assertions. Tests show a screen, reach its private controls and handlers by
 * reflection (Campo, Invoca), and answer the dialogs those handlers open with WinForms timers
 * (Respondendo, NaJanela). Those timers tick inside the dialog's own message loop. Databases and
 * files are shared across tests, so tests that change the store list, a configuration row or a
 * config file put them back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.Helpers;
using MIT_MAN;
using Xunit;

namespace MIT_MAN.Tests
{
    /// <summary>
    /// Bancos de loja e global criados pelos scripts de criação no SQL Server de MIT_SQL_SERVER (padrão 127.0.0.1,1433),
    /// com BD.XML e LOJAS.LST da pasta do teste apontando para ele: as telas começam depois da licença.
    /// </summary>
    public class BancoLoja
    {
        /// <summary>
        /// Connection string of the store database, derived from the same configuration text that
        /// is written to the store list and BD.XML.
        /// </summary>
        public string Conexao { get; private set; }

        /// <summary>
        /// Built once by xUnit before the first test of TelasTests and reused by all of them, so
        /// the databases and files it writes outlive each single test.
        /// </summary>
        public BancoLoja()
        {
            // The time suffix keeps each run's database apart from earlier ones; a fixture built
            // at 14:03:07.125 uses "MIT_7_T140307125" and "MIT_7_T140307125_G".
            string banco = "MIT_7_T" + DateTime.Now.ToString("HHmmssfff");
            string configuracao = CriaBanco("MITMANAGER.sql", banco);
            Conexao = Lojas.ConnectionString(configuracao);
            using (DataSet ds = new DataSet("Lojas"))
            {
                // Table and column names form the store list file that Lojas reads back; each row
                // holds a code, a display name and the serialized database configuration.
                DataTable tabela = ds.Tables.Add("Loja");
                tabela.Columns.Add("Codigo", typeof(int));
                tabela.Columns.Add("Nome", typeof(string));
                tabela.Columns.Add("Configuracao", typeof(string));
                tabela.Rows.Add(1, "Loja 1", configuracao);
                // The global store gets its own database, built from the global script under the
                // same name plus "_G".
                tabela.Rows.Add(Lojas.CODIGO_LOJA_GLOBAL, "MIT7_CENTRAL", CriaBanco("MITMANAGER_GLOBAL.SQL", banco + "_G"));
                // WriteSchema embeds the schema, so the integer Codigo column keeps its type when
                // the file is read back.
                ds.WriteXml(Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), Lojas.NOME_ARQUIVO_LOJAS), XmlWriteMode.WriteSchema);
            }
            // BD.XML points at the store database, so screens that open with no store chosen use
            // it.
            Lojas.SalvaBDXML(configuracao);
            // o que a abertura faz depois da licença e de que as telas precisam
            MidiaLibHelper.Instanciar();
        }

        /// <summary>Cria o banco pelo script da pasta Scripts e devolve a configuração (BD.XML) que aponta para ele</summary>
        internal static string CriaBanco(string script, string banco)
        {
            // The server comes from the MIT_SQL_SERVER environment variable and falls back to a
            // local default when that is unset or empty.
            string servidor = Environment.GetEnvironmentVariable("MIT_SQL_SERVER");
            if (string.IsNullOrEmpty(servidor))
                servidor = "127.0.0.1,1433";
            using (ScriptExec criacao = new ScriptExec())
            {
                // The script is read from the Scripts folder under the shared data area, the same
                // root the store list is written to.
                criacao.ArquivoScript = Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), "Scripts", script);
                // The script runs while connected to master, since the database it creates does
                // not exist yet; the target name goes in through Banco.
                criacao.StrConexao = string.Format("Data Source={0};Initial Catalog=master;User ID=sa;Password=mit", servidor);
                criacao.Banco = banco;
                // A failed run fails the fixture with the script's exception message, so no test
                // starts against a partly built database.
                Assert.True(criacao.Run(), criacao.LastException?.Message);
            }
            InfoBanco info = new InfoBanco();
            // Only the connection string is set here, without opening the database; the serialized
            // result is what the store list and BD.XML keep.
            info.InicializaSemBdSql(string.Format("Data Source={0};Initial Catalog={1};User ID=sa;Password=mit", servidor, banco));
            return info.SalvaAsString(true);
        }

        /// <summary>
        /// Runs the query against this fixture's store database.
        /// </summary>
        public object Consulta(string sql, params object[] parametros)
        {
            return Consulta(Conexao, sql, parametros);
        }

        /// <summary>O primeiro valor da consulta no banco da conexão; os parâmetros vão aos pares, nome e valor</summary>
        internal static object Consulta(string conexao, string sql, params object[] parametros)
        {
            using (SqlConnection cnx = new SqlConnection(conexao))
            using (SqlCommand cmd = new SqlCommand(sql, cnx))
            {
                // Parameters are read two at a time, name then value; with an odd count the last
                // name has no value and indexing parametros[i + 1] throws.
                for (int i = 0; i < parametros.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)parametros[i], parametros[i + 1]);
                cnx.Open();
                // ExecuteScalar gives the first column of the first row; the update statements
                // passed here return null.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Polls this fixture's store database; see the static overload.
        /// </summary>
        public object Aguarda(string sql, object esperado)
        {
            return Aguarda(Conexao, sql, esperado);
        }

        /// <summary>Processa as mensagens da tela até a consulta dar o valor esperado (ou 10 s)</summary>
        internal static object Aguarda(string conexao, string sql, object esperado)
        {
            // Up to 200 tries 50 ms apart, so about 10 s plus query time; DoEvents lets the
            // screen's timers and queued work run between tries.
            for (int i = 0; i < 200 && !Equals(Consulta(conexao, sql), esperado); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            // The final value is returned whether or not it matched, so the caller's assertion
            // reports what was really in the table.
            return Consulta(conexao, sql);
        }

        /// <summary>
        /// Creates a department through the business class instead of a screen, fails the test if
        /// saving fails, and returns the generated sequential key.
        /// </summary>
        public int NovoDepartamento(string codigo, string nome)
        {
            using (Departamento departamento = new Departamento { StringConexao = Conexao })
            {
                departamento.Novo();
                departamento.Codigo = codigo;
                departamento.Entidade.Nome = nome;
                Assert.True(departamento.Salva());
                return departamento.Entidade.Sequencial;
            }
        }

        /// <summary>
        /// Creates a grid the same way as NovoDepartamento; on failure the assertion shows the last
        /// exception kept by the business class.
        /// </summary>
        public int NovaGrade(string codigo, string descricao)
        {
            using (Grade grade = new Grade { StringConexao = Conexao })
            {
                grade.Novo();
                grade.Codigo = codigo;
                grade.Entidade.Descricao = descricao;
                Assert.True(grade.Salva(), grade.UltimaExcecao?.ToString());
                return grade.Entidade.Sequencial;
            }
        }
    }

    /// <summary>
    /// All tests share one BancoLoja, so each relies on the data the others leave behind, and codes
    /// used by different tests do not overlap.
    /// </summary>
    public class TelasTests : IClassFixture<BancoLoja>
    {
        private readonly BancoLoja banco;

        public TelasTests(BancoLoja banco)
        {
            this.banco = banco;
        }

        /// <summary>
        /// Walks up the base types because GetField does not return private fields declared on a
        /// base class; a name found on no level throws MissingFieldException.
        /// </summary>
        internal static T Campo<T>(object objeto, string nome)
        {
            for (Type tipo = objeto.GetType(); tipo != null; tipo = tipo.BaseType)
            {
                FieldInfo campo = tipo.GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (campo != null)
                    return (T)campo.GetValue(objeto);
            }
            throw new MissingFieldException(objeto.GetType().Name, nome);
        }

        internal static void Invoca(object objeto, string metodo, EventArgs argumentos)
        {
            // Calls an event handler by name with a null sender; the lookup covers only instance
            // non-public methods of the object's runtime type, and a missing name makes GetMethod
            // return null, so Invoke throws NullReferenceException.
            objeto.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(objeto, new object[] { null, argumentos });
        }

        /// <summary>Faz a ação respondendo resposta a cada caixa de mensagem (diálogo) que ela abrir</summary>
        internal static void Respondendo(DialogResult resposta, Action acao)
        {
            // A WinForms timer ticks on the UI thread only while messages are pumped, which
            // happens inside the modal loop of any dialog that acao opens.
            using (Timer respondedor = new Timer { Interval = 200 })
            {
                respondedor.Tick += delegate
                {
                    // Only the newest open form is checked, and only if it is modal; setting its
                    // DialogResult ends its modal loop and returns control to the code that showed
                    // it.
                    Form ultima = Application.OpenForms[Application.OpenForms.Count - 1];
                    if (ultima.Modal)
                        ultima.DialogResult = resposta;
                };
                // The timer starts before acao because acao blocks until its dialogs close;
                // disposing it afterwards stops the answers.
                respondedor.Start();
                acao();
            }
        }

        /// <summary>
        /// Faz a ação e, quando ela abrir a janela T e a carga da janela terminar (is_loaded do Form do Mono, marcado ao fim
        /// do Load), faz nela o passo (que a fecha). A carga processa mensagens enquanto preenche as listas, com a janela
        /// já visível.
        /// </summary>
        internal static void NaJanela<T>(Action<T> passo, Action acao) where T : Form
        {
            // Polls every 200 ms for an open form of type T whose private is_loaded flag is set.
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    T janela = Application.OpenForms.OfType<T>().FirstOrDefault(f => Campo<bool>(f, "is_loaded"));
                    if (janela == null)
                        return;
                    // Stopped before passo runs, so passo runs only once even if it pumps messages
                    // itself and further ticks come due.
                    timer.Stop();
                    passo(janela);
                };
                timer.Start();
                acao();
            }
        }

        /// <summary>
        /// O clique na zona do modelo abre a janela de seleção de conteúdo, que põe nela o primeiro site
        /// </summary>
        internal static void SiteNaZona(MIT_MAN.Controles.ucModelo modelo)
        {
            // Once the selection window has loaded, the web site content type is chosen, the first
            // item is picked by double click, and the window is confirmed.
            NaJanela<frPopupSelecaoModeloLight>(selecao =>
            {
                Campo<ComboBox>(selecao, "cbTipoConteudo").SelectedValue = Alnolor.MIT.MobileLib.GradeLight.TipoConteudoLight.WEB_SITE;
                Campo<ListBox>(selecao, "lstConteudo").SelectedIndex = 0;
                Invoca(selecao, "lstConteudo_DoubleClick", EventArgs.Empty);
                Invoca(selecao, "btnSelecionar_Click", EventArgs.Empty);
            }, () =>
            {
                // A mouse move at (20, 20) comes before the click, then the click itself runs with
                // OK answered to any modal dialog it opens while the selection window is awaited.
                Invoca(modelo, "ucModelo_MouseMove", new MouseEventArgs(MouseButtons.None, 0, 20, 20, 0));
                Respondendo(DialogResult.OK, () => Invoca(modelo, "ucModelo_Click", EventArgs.Empty));
            });
        }

        /// <summary>
        /// Um clique na célula da grade como o mouse o dá: o foco na grade, depois o MouseDown e o MouseUp dela no meio da
        /// célula
        /// </summary>
        internal static void Clica(DataGridView grade, int linha, int coluna)
        {
            // Focus first, as a real click gives it before the mouse events.
            grade.Focus();
            Rectangle celula = grade.GetCellDisplayRectangle(coluna, linha, false);
            // The click point is the centre of the cell's visible rectangle; a cell at X = 100
            // with width 60 gives x = 130.
            MouseEventArgs clique = new MouseEventArgs(MouseButtons.Left, 1, celula.X + celula.Width / 2, celula.Y + celula.Height / 2, 0);
            foreach (string metodo in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(DataGridView).GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grade, new object[] { clique });
            // CurrentCellAddress is (column, row), so the Point takes column first.
            Assert.Equal(new Point(coluna, linha), grade.CurrentCellAddress);
        }

        [Fact]
        public void TelaPrincipalAbreCadaTela()
        {
            // Names of the forms the timer closed, in the order they opened.
            List<string> abertas = new List<string>();
            using (frPrincipal principal = new frPrincipal())
            using (Timer fechador = new Timer { Interval = 1500 })
            {
                // cada tela abre como diálogo; o timer anota a última janela aberta e, depois do que a
                // tela faz logo ao abrir (frAtualizaArquivos começa a sincronizar 1 s depois), a fecha pelo
                // DialogResult, como o Windows fecha um diálogo: o Close do Mono valida todos os campos
                // antes, e o código vazio de frCadMidias (obrigatório) cancelaria o fechamento
                fechador.Tick += delegate
                {
                    // The newest open form is taken as the screen just opened; the main form and
                    // hidden forms are skipped.
                    Form ativa = Application.OpenForms[Application.OpenForms.Count - 1];
                    if (ativa != principal && ativa.Visible)
                    {
                        abertas.Add(ativa.GetType().Name);
                        ativa.DialogResult = DialogResult.Cancel;
                    }
                };
                // The main form is shown before the timer starts so OpenForms holds it at the
                // bottom and the check above can skip it.
                principal.Show();
                fechador.Start();
                int itens = 0;
                // Each item click blocks until the timer closes the dialog it opened, so screens
                // open one at a time.
                foreach (ToolStripMenuItem menu in principal.MainMenuStrip.Items)
                    foreach (ToolStripMenuItem item in menu.DropDownItems)
                    {
                        itens++;
                        item.PerformClick();
                    }
                // The count checks that every item of the two-level menu was reached, 28 in all.
                Assert.Equal(28, itens);
            }
            // These four are checked by name; the list may hold more screens than these.
            Assert.Contains("frCadDepartamento", abertas);
            Assert.Contains("frCadMidias", abertas);
            Assert.Contains("frUsuario", abertas);
            Assert.Contains("frCfgLojas", abertas);
        }

        [Fact]
        public void SinoticoFechadoEncerraAConexaoComOPlayer()
        {
            // o servidor de sinótico do player
            System.Net.Sockets.TcpListener player = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, Alnolor.MIT.MobileLib.ConstantesMIT.PORTA_SINOTICO);
            // The listener stands in for the player on the loopback interface, at the port the
            // screen connects to.
            player.Start();
            try
            {
                using (frSinotico tela = new frSinotico { IPPlayer = "127.0.0.1" })
                {
                    tela.Show();
                    System.Threading.Tasks.Task<System.Net.Sockets.TcpClient> aceita = player.AcceptTcpClientAsync();
                    // Showing the screen must open a connection within 10 s.
                    Assert.True(aceita.Wait(10000));
                    using (System.Net.Sockets.TcpClient conexao = aceita.Result)
                    {
                        tela.Close();
                        // A read that gets no data within 5 s throws instead of hanging the test.
                        conexao.ReceiveTimeout = 5000;
                        // Read returns 0 only when the other end has shut the connection down,
                        // which closing the screen must do.
                        Assert.Equal(0, conexao.GetStream().Read(new byte[1], 0, 1));
                    }
                }
            }
            finally
            {
                player.Stop();
            }
        }

        [Fact]
        public void DepartamentoIncluidoLocalizadoAlteradoEExcluidoPelaTela()
        {
            using (frCadDepartamento tela = new frCadDepartamento())
            {
                tela.Show();
                // The navigation bar is driven by its own methods, which run the screen's new,
                // save and ignore steps.
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                TextBox descricao = Campo<TextBox>(tela, "txtDescricaoDepartamento");
                navegacao.FazNovo();
                Campo<TextBox>(tela, "txtCodigoDepartamento").Text = "5";
                // a validação do código o completa com zeros, como ao sair do campo
                Invoca(tela, "txtCodigoDepartamento_Validating", new CancelEventArgs());
                descricao.Text = "Padaria";
                navegacao.FazSalvar();
                // The stored code is the zero padded "05", not the typed "5".
                Assert.Equal("Padaria", banco.Consulta("select DPT_NOME from tbDepartamento where DPT_CODIGO = '05'"));

                // a pesquisa da tela completa o código digitado com zeros ("05")
                navegacao.FazNovo();
                // Ignore leaves the empty new record, so the search starts from a screen that is
                // not in edit mode.
                navegacao.FazIgnorar();
                Campo<TextBox>(tela, "txtPesquisa").Text = "5";
                Invoca(tela, "btnProcurar_Click", EventArgs.Empty);
                Assert.Equal("Padaria", descricao.Text);

                // uma tecla na descrição põe a barra em edição
                Invoca(tela, "txtDescricaoDepartamento_KeyPress", new KeyPressEventArgs('a'));
                descricao.Text = "Padaria e confeitaria";
                navegacao.FazSalvar();
                Assert.Equal("Padaria e confeitaria", banco.Consulta("select DPT_NOME from tbDepartamento where DPT_CODIGO = '05'"));

                // o botão excluir da barra pergunta e apaga os registros ligados antes do departamento
                Respondendo(DialogResult.OK, () => Invoca(navegacao, "btnExcluir_Click", EventArgs.Empty));
                // Polls up to about 10 s for the count to reach 0, allowing the deletion to finish
                // after the handler returns.
                Assert.Equal(0, banco.Aguarda("select count(*) from tbDepartamento where DPT_CODIGO = '05'", 0));
            }
        }

        [Fact]
        public void BalancaIncluidaLocalizadaAlteradaEExcluidaPelaTela()
        {
            // The scale needs an existing department for its combo box, so one with code "07" is
            // created first through the business class.
            int departamento;
            using (Departamento cadastro = new Departamento())
            {
                cadastro.StringConexao = banco.Conexao;
                cadastro.Novo();
                cadastro.Codigo = "07";
                cadastro.Entidade.Nome = "Açougue";
                Assert.True(cadastro.Salva());
                departamento = cadastro.Entidade.Sequencial;
            }
            using (frCadBalanca tela = new frCadBalanca())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                TextBox descricao = Campo<TextBox>(tela, "txtDescricao");
                navegacao.FazNovo();
                Campo<TextBox>(tela, "txtCodigo").Text = "3";
                Invoca(tela, "txtCodigo_Validating", new CancelEventArgs());
                Campo<TextBox>(tela, "txtIP").Text = "10.0.0.3";
                descricao.Text = "Balança do açougue";
                // SelectedValue takes the department's sequential key, which the scale row keeps
                // in DPT_SEQUENCIAL.
                Campo<ComboBox>(tela, "cbDepto").SelectedValue = departamento;
                navegacao.FazSalvar();
                // The code column is compared as a number, so padding does not matter here.
                Assert.Equal(departamento, banco.Consulta("select DPT_SEQUENCIAL from tbBalanca where BAL_CODIGO = 3 and BAL_IP = '10.0.0.3'"));

                navegacao.FazNovo();
                // New then ignore leaves edit mode before the search, as in the department test.
                navegacao.FazIgnorar();
                Campo<TextBox>(tela, "txtPesquisa").Text = "3";
                Invoca(tela, "btnProcurar_Click", EventArgs.Empty);
                Assert.Equal("Balança do açougue", descricao.Text);

                // A key press in the code field puts the bar in edit mode before the description
                // changes.
                Invoca(tela, "txtCodigo_KeyPress", new KeyPressEventArgs('a'));
                descricao.Text = "Balança 3";
                navegacao.FazSalvar();
                Assert.Equal("Balança 3", banco.Consulta("select BAL_DESCRICAO from tbBalanca where BAL_CODIGO = 3"));

                // This screen's delete confirmation is answered with Yes, unlike the department
                // one, which takes OK.
                Respondendo(DialogResult.Yes, () => Invoca(navegacao, "btnExcluir_Click", EventArgs.Empty));
                Assert.Equal(0, banco.Consulta("select count(*) from tbBalanca where BAL_CODIGO = 3"));
            }
        }

        [Fact]
        public void NoticiaIncluidaLocalizadaAlteradaEExcluidaPelaTela()
        {
            using (frCadNoticias tela = new frCadNoticias())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                TextBox titulo = Campo<TextBox>(tela, "txtTitulo");
                navegacao.FazNovo();
                Campo<TextBox>(tela, "txtCodigo").Text = "7";
                Invoca(tela, "txtCodigo_Validating", new CancelEventArgs());
                titulo.Text = "Ofertas";
                // notícia local de rodapé: a de tela cheia pede imagem de fundo
                Campo<ComboBox>(tela, "cbTipoNoticia").SelectedIndex = 1;
                Campo<TextBox>(tela, "txtTexto").Text = "Pão quente às 18h";
                navegacao.FazSalvar();
                // News codes are padded to six digits, so "7" is stored as "000007".
                Assert.Equal("Pão quente às 18h", banco.Consulta("select NTC_TEXTO from tbNoticia where NTC_CODIGO = '000007' and NTC_TITULO = 'Ofertas'"));

                navegacao.FazNovo();
                navegacao.FazIgnorar();
                Campo<TextBox>(tela, "txtPesquisa").Text = "7";
                Invoca(tela, "btnProcurar_Click", EventArgs.Empty);
                Assert.Equal("Ofertas", titulo.Text);

                // A key press through ModificacaoKey puts the bar in edit mode before the title
                // changes.
                Invoca(tela, "ModificacaoKey", new KeyPressEventArgs('a'));
                titulo.Text = "Ofertas do dia";
                navegacao.FazSalvar();
                Assert.Equal("Ofertas do dia", banco.Consulta("select NTC_TITULO from tbNoticia where NTC_CODIGO = '000007'"));

                // sem grade que use a notícia, a exclusão só pede a confirmação
                Respondendo(DialogResult.Yes, () => Invoca(navegacao, "btnExcluir_Click", EventArgs.Empty));
                Assert.Equal(0, banco.Consulta("select count(*) from tbNoticia where NTC_CODIGO = '000007'"));
            }
        }

        [Fact]
        public void LojaIncluidaSemNomeEhSalvaPelaTela()
        {
            // The store list is shared with the fixture and the other tests, so its bytes are kept
            // and written back in finally.
            string arquivo = Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), Lojas.NOME_ARQUIVO_LOJAS);
            byte[] original = File.ReadAllBytes(arquivo);
            try
            {
                InfoBanco info = new InfoBanco();
                // Only the connection string is built, with catalog MIT_7_0003, to fill the new
                // row's configuration cell.
                info.InicializaSemBdSql(new SqlConnectionStringBuilder(banco.Conexao) { InitialCatalog = "MIT_7_0003" }.ConnectionString);
                using (frCfgLojas tela = new frCfgLojas())
                {
                    tela.Show();
                    DataGridView grade = Campo<DataGridView>(tela, "dgLojas");
                    Invoca(tela, "btnAdicionar_Click", EventArgs.Empty);
                    // The add handler leaves the new row's code cell in edit; typing into the
                    // editing control and ending the edit commits code 3.
                    grade.EditingControl.Text = "3";
                    grade.EndEdit();
                    // Column 3 holds the configuration; the name cell is left empty, so saving
                    // opens a dialog that is answered with OK.
                    grade.Rows[grade.Rows.Count - 1].Cells[3].Value = info.SalvaAsString(true);
                    Respondendo(DialogResult.OK, () => Invoca(tela, "btnSalvar_Click", EventArgs.Empty));
                }
                Lojas lojas = new Lojas();
                lojas.CarregaArquivoCFGLojas();
                // The global store is not among LojasCadastradas, so the stores read back are only
                // 1 and 3.
                Assert.Equal(new[] { 1, 3 }, lojas.LojasCadastradas.ConvertAll(l => l.Codigo));
            }
            finally
            {
                // Restoring the bytes also drops the added store for later tests.
                File.WriteAllBytes(arquivo, original);
            }
        }

        [Fact]
        public void ListaDeLojasSalvaPelaTelaEhRelida()
        {
            string arquivo = Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), Lojas.NOME_ARQUIVO_LOJAS);
            byte[] original = File.ReadAllBytes(arquivo);
            try
            {
                InfoBanco info = new InfoBanco();
                info.InicializaSemBdSql(new SqlConnectionStringBuilder(banco.Conexao) { InitialCatalog = "MIT_7_0002" }.ConnectionString);
                using (frCfgLojas tela = new frCfgLojas())
                {
                    tela.Show();
                    DataGridView grade = Campo<DataGridView>(tela, "dgLojas");
                    Invoca(tela, "btnAdicionar_Click", EventArgs.Empty);
                    // The row is kept before EndEdit so the cells filled below are those of the
                    // added row.
                    DataGridViewRow nova = grade.Rows[grade.Rows.Count - 1];
                    grade.EditingControl.Text = "2";
                    grade.EndEdit();
                    nova.Cells[1].Value = "Loja 2";
                    nova.Cells[3].Value = info.SalvaAsString(true);
                    // With a name filled in, saving is called without answering any dialog.
                    Invoca(tela, "btnSalvar_Click", EventArgs.Empty);
                }
                Lojas lojas = new Lojas();
                lojas.CarregaArquivoCFGLojas();
                Assert.Equal(new[] { 1, 2 }, lojas.LojasCadastradas.ConvertAll(l => l.Codigo));
                Assert.Equal("Loja 2", lojas.LojasCadastradas[1].Nome);
                // The configuration cell must round trip through the file and still yield a
                // connection string with catalog MIT_7_0002.
                Assert.Contains("MIT_7_0002", Lojas.ConnectionString(lojas.LojasCadastradas[1].Configuracao));
                // The global store written by the fixture is kept apart from the others and still
                // read back.
                Assert.Equal(Lojas.CODIGO_LOJA_GLOBAL, lojas.LojaGlobal.Codigo);
            }
            finally
            {
                File.WriteAllBytes(arquivo, original);
            }
        }

        [Fact]
        public void ServidorLMPComPortaGravadaForaDaFaixaAbreComAPortaPadrao()
        {
            // The configured value is kept so finally can put it back for later tests.
            object porta = banco.Consulta("select CFG_PORTA_SERVIDOR_LMP from tbConfiguracao");
            // Port 80 is stored as the out-of-range case; the screen must show 4000, which the
            // test name calls the default port.
            banco.Consulta("update tbConfiguracao set CFG_PORTA_SERVIDOR_LMP = '80'");
            try
            {
                using (frCfgServidor tela = new frCfgServidor())
                {
                    tela.Show();
                    // a carga segue até o fim: o título recebe o nome da loja
                    Assert.Equal(4000, Campo<NumericUpDown>(tela, "txtPortaServidorLMP").Value);
                    // "[Loja 1]" is the name the fixture gave store 1, so its presence in the
                    // title shows loading ran to the end.
                    Assert.Contains("[Loja 1]", tela.Text);
                }
            }
            finally
            {
                // The kept value goes back through a parameter, so any value, null included, is
                // written as it was.
                banco.Consulta("update tbConfiguracao set CFG_PORTA_SERVIDOR_LMP = @porta", "@porta", porta);
            }
        }

        [Fact]
        public void ServidorLMPSalvoComCampoVazioNaoFechaComOK()
        {
            using (frCfgServidor tela = new frCfgServidor())
            {
                tela.Show();
                // The check box enables the fields for editing; the responsible computer IP is
                // then cleared.
                Campo<CheckBox>(tela, "chkHabilitaEdicao").Checked = true;
                Campo<TextBox>(tela, "txtIpCompResponsavel").Text = "";
                // Any dialog opened by the click, such as a validation message, is answered with
                // OK; the screen's own DialogResult must still not become OK.
                Respondendo(DialogResult.OK, () => Campo<Button>(tela, "btnSalvar").PerformClick());
                Assert.NotEqual(DialogResult.OK, tela.DialogResult);
            }
        }

        [Fact]
        public void PortasSalvasPelaTelaDeConfiguracaoChegamAoMitPlayerW()
        {
            // o MitPlayerW fica na pasta WEB_SITES da instalação, com o appsettings.json do seu projeto
            string pasta = InfoProduto.AreaSalvacaoDadosComum();
            string cfg = Lojas.CaminhoArqConfigMitManager();
            // A null backup means the config file did not exist, and finally deletes it instead of
            // restoring it.
            byte[] original = File.Exists(cfg) ? File.ReadAllBytes(cfg) : null;
            Directory.CreateDirectory(Path.Combine(pasta, "WEB_SITES"));
            // The file starts with port 6015 so the test can see the saved port replace it.
            File.WriteAllText(Path.Combine(pasta, "WEB_SITES", "appsettings.json"), "{ \"AppSettings\": { \"CaminhoWCF\": \"net.tcp://127.0.0.1:6015/MITWCF/MITWCF/\" } }");
            try
            {
                using (frCfgMitManager tela = new frCfgMitManager())
                {
                    tela.Show();
                    Campo<TextBox>(tela, "txtIpMitManager").Text = "127.0.0.1";
                    Campo<NumericUpDown>(tela, "edPortaComMitManager").Value = 9150;
                    Campo<NumericUpDown>(tela, "txtPortaWcfTcp").Value = 6115;
                    Respondendo(DialogResult.OK, () => Invoca(tela, "btnSalvar_Click", EventArgs.Empty));
                }
                // The player port must come back from the saved configuration both as the typed
                // object and, for the WCF port, as text in the raw settings.
                Assert.Equal(9150, Lojas.CarregaConfigMitManagerTO().PortaComunicaoMITPlayer);
                Assert.Equal("6115", Lojas.CarregaConfigMitManager()["PORTA_WCF_TCP"].ToString());
                // Saving rewrites the address with the new port and with localhost as the host.
                Assert.Equal("net.tcp://localhost:6115/MITWCF/MITWCF/", (string)Newtonsoft.Json.Linq.JObject.Parse(
                    File.ReadAllText(Path.Combine(pasta, "WEB_SITES", "appsettings.json")))["AppSettings"]["CaminhoWCF"]);
            }
            finally
            {
                // The whole WEB_SITES folder under the shared data area is removed, along with the
                // settings file written above.
                Directory.Delete(Path.Combine(pasta, "WEB_SITES"), true);
                if (original == null)
                    File.Delete(cfg);
                else
                    File.WriteAllBytes(cfg, original);
            }
        }
    }
}
