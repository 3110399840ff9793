/*
 * Lets the user choose a SQL Server instance, an authentication mode and a database, or create a
 * new database by running a script, and accepts the choice only after a test connection opens. The
 * Load handler fills the fields from the saved configuration unless the server box already holds
 * text. btnOK_Click builds the string with MontaStringConexao, may call CriaNovaBase, tests the
 * connection and, while _SalvaConfiguracao is true, saves it through InfoBanco. PegaStringConexao
 * turns saving off, preloads the fields from a given string and returns the chosen one, optionally
 * with the password rewritten as digits.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Formulário de configuração da conexão com o banco de dados (usado por CheckBanco): servidor,
    /// modo de autenticação, login/senha e base (existente ou nova, criada pelo script
    /// ArquivoNovoBanco). O OK grava a configuração (InfoBanco) em LocalArquivosConfiguracao.
    /// </summary>
    public class frConfiguracaoBanco : Form
    {
        public Label lbServidorBancoSQL;
        public ComboBox cbServidor;
        public Button btnAtualizarLista;
        public GroupBox gbModoAutenticacao;
        public RadioButton rbIntegrado;
        public RadioButton rbSqlServer;
        public Label lbLogin;
        public TextBox txtLogin;
        public Label lbSenha;
        public TextBox txtSenha;
        public Label lbBase;
        public ComboBox cbBase;
        public Label lbSugestaoBase;
        public TextBox txtNomeBaseSugestao;
        public Label lbPastaArqMDF;
        public TextBox txtPastaArqMDF;
        public Label lbPastaArqLDF;
        public TextBox txtPastaArqLDF;
        public Button btnOK;
        public Button btnCancelar;

        private string _NomedoArquivoINI = "CFGBD.INI";
        private string _NomedoArquivoXML = "BD.XML";
        private string _LocalArquivosConfiguracao = InfoProduto.AreaSalvacaoDadosComum();
        /// <summary>
        /// This text is both the first item of the database list and the value btnOK_Click compares
        /// against; picking it means creating the base named in txtNomeBaseSugestao.
        /// </summary>
        private string _InstrucaoNovaBase = "Criar nova base de dados...";
        private string _MensagemErroBanco = "Não foi possível a leitura dos bancos de dados!!!";
        private string _ArquivoNovoBanco = string.Empty;
        private string _MensagemCriacaoBase = "Criando banco de dados...";
        private string _MensagemConfirmacaoSobrescreverBanco = "Já existe um banco de dados com este nome. Ele será apagado. Deseja prosseguir?";
        /// <summary>
        /// When false, CriaNovaBase runs the script without checking whether a database with that
        /// name already exists.
        /// </summary>
        private bool _PerguntaAntesDeSobrescreverBanco = false;
        private bool _TemSegundoBanco = false;
        private string _PrefixoSegundoBanco = string.Empty;
        private string _SugestaoServidor = string.Empty;
        private CheckBanco.TipoConexaoEnum _TipoConexao = CheckBanco.TipoConexaoEnum.BancoIntegrado;
        private bool _SalvaConfiguracao = true;
        /// <summary>
        /// Filled only after the test connection in btnOK_Click opens; PegaStringConexao returns
        /// it.
        /// </summary>
        private string _StringConexaoEscolhida = string.Empty;

        #region Propriedades

        public string NomedoArquivoINI { get { return _NomedoArquivoINI; } set { _NomedoArquivoINI = value; } }
        public string NomedoArquivoXML { get { return _NomedoArquivoXML; } set { _NomedoArquivoXML = value; } }
        public string LocalArquivosConfiguracao { get { return _LocalArquivosConfiguracao; } set { _LocalArquivosConfiguracao = value; } }
        public string InstrucaoNovaBase { get { return _InstrucaoNovaBase; } set { _InstrucaoNovaBase = value; } }
        public string MensagemErroBanco { get { return _MensagemErroBanco; } set { _MensagemErroBanco = value; } }
        public string ArquivoNovoBanco { get { return _ArquivoNovoBanco; } set { _ArquivoNovoBanco = value; } }
        public string MensagemCriacaoBase { get { return _MensagemCriacaoBase; } set { _MensagemCriacaoBase = value; } }
        public string MensagemConfirmacaoSobrescreverBanco { get { return _MensagemConfirmacaoSobrescreverBanco; } set { _MensagemConfirmacaoSobrescreverBanco = value; } }
        public bool PerguntaAntesDeSobrescreverBanco { get { return _PerguntaAntesDeSobrescreverBanco; } set { _PerguntaAntesDeSobrescreverBanco = value; } }
        public bool TemSegundoBanco { get { return _TemSegundoBanco; } set { _TemSegundoBanco = value; } }
        public string PrefixoSegundoBanco { get { return _PrefixoSegundoBanco; } set { _PrefixoSegundoBanco = value; } }
        /// <summary>
        /// Reads and writes the text box directly, which works before the form is shown because the
        /// constructor has already created it.
        /// </summary>
        public string SugestaoBancoDeDados { get { return txtNomeBaseSugestao.Text; } set { txtNomeBaseSugestao.Text = value; } }
        public string SugestaoServidor { get { return _SugestaoServidor; } set { _SugestaoServidor = value; } }
        public CheckBanco.TipoConexaoEnum TipoConexao { get { return _TipoConexao; } set { _TipoConexao = value; } }

        #endregion

        public frConfiguracaoBanco()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the controls in code with fixed pixel bounds; Cancel closes the dialog through
        /// its DialogResult alone, while OK sets DialogResult only after its checks pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbServidorBancoSQL = new Label();
            this.cbServidor = new ComboBox();
            this.btnAtualizarLista = new Button();
            this.gbModoAutenticacao = new GroupBox();
            this.rbIntegrado = new RadioButton();
            this.rbSqlServer = new RadioButton();
            this.lbLogin = new Label();
            this.txtLogin = new TextBox();
            this.lbSenha = new Label();
            this.txtSenha = new TextBox();
            this.lbBase = new Label();
            this.cbBase = new ComboBox();
            this.lbSugestaoBase = new Label();
            this.txtNomeBaseSugestao = new TextBox();
            this.lbPastaArqMDF = new Label();
            this.txtPastaArqMDF = new TextBox();
            this.lbPastaArqLDF = new Label();
            this.txtPastaArqLDF = new TextBox();
            this.btnOK = new Button();
            this.btnCancelar = new Button();
            this.gbModoAutenticacao.SuspendLayout();
            this.SuspendLayout();

            this.lbServidorBancoSQL.Text = "Servidor de banco de dados SQL:";
            this.lbServidorBancoSQL.SetBounds(12, 12, 300, 16);
            this.cbServidor.SetBounds(12, 30, 300, 21);
            this.btnAtualizarLista.Text = "Atualizar lista";
            this.btnAtualizarLista.SetBounds(318, 29, 110, 23);
            this.btnAtualizarLista.Click += new EventHandler(this.btnAtualizarLista_Click);

            this.gbModoAutenticacao.Text = "Modo de autenticação";
            this.gbModoAutenticacao.SetBounds(12, 60, 416, 110);
            this.rbIntegrado.Text = "Autenticação do Windows";
            this.rbIntegrado.SetBounds(10, 18, 250, 20);
            this.rbIntegrado.CheckedChanged += new EventHandler(this.rbModo_CheckedChanged);
            this.rbSqlServer.Text = "Autenticação do SQL Server";
            this.rbSqlServer.SetBounds(10, 40, 250, 20);
            this.lbLogin.Text = "Login:";
            this.lbLogin.SetBounds(10, 66, 60, 16);
            this.txtLogin.SetBounds(72, 63, 120, 20);
            this.lbSenha.Text = "Senha:";
            this.lbSenha.SetBounds(200, 66, 60, 16);
            this.txtSenha.SetBounds(262, 63, 140, 20);
            this.txtSenha.UseSystemPasswordChar = true;
            this.gbModoAutenticacao.Controls.AddRange(new Control[] { this.rbIntegrado, this.rbSqlServer, this.lbLogin, this.txtLogin, this.lbSenha, this.txtSenha });

            this.lbBase.Text = "Base de dados:";
            this.lbBase.SetBounds(12, 178, 300, 16);
            this.cbBase.SetBounds(12, 196, 416, 21);
            // Filled on Enter, which a click raises first: Mono opens the list on a click only when it already holds items.
            this.cbBase.Enter += new EventHandler(this.cbBase_DropDown);
            this.lbSugestaoBase.Text = "Nome da nova base:";
            this.lbSugestaoBase.SetBounds(12, 226, 300, 16);
            this.txtNomeBaseSugestao.SetBounds(12, 244, 416, 20);
            this.lbPastaArqMDF.Text = "Pasta do arquivo de dados (MDF):";
            this.lbPastaArqMDF.SetBounds(12, 272, 300, 16);
            this.txtPastaArqMDF.SetBounds(12, 290, 416, 20);
            this.lbPastaArqLDF.Text = "Pasta do arquivo de log (LDF):";
            this.lbPastaArqLDF.SetBounds(12, 318, 300, 16);
            this.txtPastaArqLDF.SetBounds(12, 336, 416, 20);

            this.btnOK.Text = "OK";
            this.btnOK.SetBounds(272, 370, 75, 23);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.SetBounds(353, 370, 75, 23);
            this.btnCancelar.DialogResult = DialogResult.Cancel;

            this.Text = "Configuração do banco de dados";
            this.ClientSize = new System.Drawing.Size(440, 405);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancelar;
            this.Controls.AddRange(new Control[] { this.lbServidorBancoSQL, this.cbServidor, this.btnAtualizarLista, this.gbModoAutenticacao,
                this.lbBase, this.cbBase, this.lbSugestaoBase, this.txtNomeBaseSugestao, this.lbPastaArqMDF, this.txtPastaArqMDF,
                this.lbPastaArqLDF, this.txtPastaArqLDF, this.btnOK, this.btnCancelar });
            this.Load += new EventHandler(this.frConfiguracaoBanco_Load);
            this.gbModoAutenticacao.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void frConfiguracaoBanco_Load(object sender, EventArgs e)
        {
            // The file is read only when nothing has filled the server box yet, so values
            // preloaded by PegaStringConexao survive the Load event.
            if (cbServidor.Text == "")
            {
                using (InfoBanco info = new InfoBanco())
                {
                    info.NomedoArquivoINI = NomedoArquivoINI;
                    info.NomedoArquivoXML = NomedoArquivoXML;
                    info.Inicializa(LocalArquivosConfiguracao);
                    PreencheCampos(info);
                }
            }
            if (cbServidor.Text == "")
                cbServidor.Text = SugestaoServidor;
        }

        private void PreencheCampos(InfoBanco info)
        {
            // Takes only the first row, so an empty Configuracao table makes this throw; the
            // password is not filled here.
            DataRow linha = info.Configuracao.Rows[0];
            cbServidor.Text = Metodos.DBNullAsString(linha["Servidor"]);
            cbBase.Text = Metodos.DBNullAsString(linha["Banco"]);
            txtLogin.Text = Metodos.DBNullAsString(linha["Login"]);
            // The stored connection type replaces TipoConexao only when a server was found, so
            // with nothing saved the caller's value decides the radio buttons.
            if (cbServidor.Text != "")
                TipoConexao = info.TipoConexao;
            // Changing rbIntegrado raises rbModo_CheckedChanged, which enables or disables the
            // login fields.
            rbIntegrado.Checked = (TipoConexao == CheckBanco.TipoConexaoEnum.BancoIntegrado);
            rbSqlServer.Checked = !rbIntegrado.Checked;
        }

        /// <summary>
        /// Wired only to rbIntegrado, but the two buttons share a group and uncheck each other, so
        /// this runs on every switch of mode.
        /// </summary>
        private void rbModo_CheckedChanged(object sender, EventArgs e)
        {
            txtLogin.Enabled = !rbIntegrado.Checked;
            txtSenha.Enabled = !rbIntegrado.Checked;
        }

        private void btnAtualizarLista_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Cleared before the search, so a failure leaves the list empty rather than stale.
                cbServidor.Items.Clear();
                // Asks the network for visible SQL Server instances; the wait cursor covers this
                // call.
                DataTable servidores = SqlDataSourceEnumerator.Instance.GetDataSources();
                foreach (DataRow linha in servidores.Rows)
                {
                    string instancia = Metodos.DBNullAsString(linha["InstanceName"]);
                    // A row with ServerName SRV and InstanceName SQLEXPRESS becomes
                    // "SRV\SQLEXPRESS"; an empty instance gives just "SRV".
                    cbServidor.Items.Add(Metodos.DBNullAsString(linha["ServerName"]) + (instancia == "" ? "" : "\\" + instancia));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private string MontaStringConexao(string banco)
        {
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();
            sb.DataSource = cbServidor.Text.Trim();
            sb.InitialCatalog = banco;
            if (rbIntegrado.Checked)
                sb.IntegratedSecurity = true;
            else
            {
                sb.UserID = txtLogin.Text;
                sb.Password = txtSenha.Text;
                // With PersistSecurityInfo the password stays in a connection's ConnectionString
                // after it opens; integrated mode sets no login or password at all.
                sb.PersistSecurityInfo = true;
            }
            return sb.ConnectionString;
        }

        private void cbBase_DropDown(object sender, EventArgs e)
        {
            // Rebuilt on every entry, so a changed server or login is picked up the next time the
            // box gets focus; the new-database item is offered only while ArquivoNovoBanco is set,
            // and then it comes first.
            cbBase.Items.Clear();
            if (ArquivoNovoBanco != "")
                cbBase.Items.Add(InstrucaoNovaBase);
            try
            {
                using (SqlConnection conexao = new SqlConnection(MontaStringConexao("master")))
                using (SqlCommand comando = new SqlCommand("select name from sys.databases where database_id > 4 order by name", conexao))
                {
                    conexao.Open();
                    using (SqlDataReader leitor = comando.ExecuteReader())
                        while (leitor.Read())
                            cbBase.Items.Add(leitor.GetString(0));
                }
            }
            catch
            {
                // Every failure, a wrong password included, shows the same message; items added
                // before it stay in the list.
                MessageBox.Show(MensagemErroBanco, Text);
            }
        }

        private bool BancoExiste(string banco)
        {
            // Exceptions are not caught here and propagate to btnOK_Click through CriaNovaBase.
            using (SqlConnection conexao = new SqlConnection(MontaStringConexao("master")))
            using (SqlCommand comando = new SqlCommand("select count(*) from sys.databases where name = @nome", conexao))
            {
                comando.Parameters.AddWithValue("@nome", banco);
                conexao.Open();
                return Convert.ToInt32(comando.ExecuteScalar()) > 0;
            }
        }

        private bool CriaNovaBase(string banco)
        {
            // Short-circuits: the existence query runs only when asking is enabled, and the
            // question only when the name exists; answering No returns false and the form stays
            // open.
            if (PerguntaAntesDeSobrescreverBanco && BancoExiste(banco)
                && MessageBox.Show(MensagemConfirmacaoSobrescreverBanco, Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return false;
            ScriptExec script = new ScriptExec();
            script.ArquivoScript = ArquivoNovoBanco;
            // The script connects to master; the database name and the MDF and LDF folders come
            // from the form.
            script.StrConexao = MontaStringConexao("master");
            script.Banco = banco;
            script.PastaArqMDF = txtPastaArqMDF.Text;
            script.PastaArqLDF = txtPastaArqLDF.Text;
            script.MensagemCriacaoBase = MensagemCriacaoBase;
            script.ShowProgress = true;
            if (!script.Run())
            {
                MessageBox.Show(script.LastException != null ? script.LastException.Message : MensagemErroBanco, Text);
                return false;
            }
            // Set only after the script succeeds; btnOK_Click clears it first, so it reflects just
            // this OK.
            CheckBanco.BancoNovoFoiCriado = true;
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string banco = cbBase.Text.Trim();
            CheckBanco.BancoNovoFoiCriado = false;
            // Choosing the new-database item switches the target to the name typed in
            // txtNomeBaseSugestao; an empty name returns silently.
            if (banco == InstrucaoNovaBase)
            {
                banco = txtNomeBaseSugestao.Text.Trim();
                if (banco == "" || !CriaNovaBase(banco))
                    return;
            }
            string strConexao = MontaStringConexao(banco);
            try
            {
                using (SqlConnection conexao = new SqlConnection(strConexao))
                    conexao.Open();
            }
            catch (Exception ex)
            {
                // Returns without setting DialogResult, so the form stays open for a correction.
                MessageBox.Show(MensagemErroBanco + Environment.NewLine + ex.Message, Text);
                return;
            }
            _StringConexaoEscolhida = strConexao;
            if (_SalvaConfiguracao)
            {
                using (InfoBanco info = new InfoBanco())
                {
                    info.NomedoArquivoINI = NomedoArquivoINI;
                    info.NomedoArquivoXML = NomedoArquivoXML;
                    // The configuration is built from the tested string, not from the fields, then
                    // written to LocalArquivosConfiguracao.
                    info.InicializaSemBdSql(strConexao);
                    info.Salva(LocalArquivosConfiguracao);
                }
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Mostra o formulário a partir de strConexao e devolve a string de conexão escolhida (sem
        /// gravar a configuração); Cancelar devolve strConexao. Com CriptografaSenha a senha da
        /// string devolvida vai mascarada; SenhaVemCriptografada indica que a de strConexao vem assim.
        /// </summary>
        public string PegaStringConexao(string strConexao, bool CriptografaSenha, bool PermiteCriarNovaBaseDeDados, bool SenhaVemCriptografada)
        {
            // Saving stays off for this instance from here on.
            _SalvaConfiguracao = false;
            // Emptying the script path hides the new-database item in cbBase_DropDown.
            if (!PermiteCriarNovaBaseDeDados)
                ArquivoNovoBanco = string.Empty;
            if (!String.IsNullOrEmpty(strConexao))
            {
                using (InfoBanco info = new InfoBanco())
                {
                    info.InicializaSemBdSql(strConexao);
                    PreencheCampos(info);
                }
                SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(strConexao);
                // PreencheCampos leaves the password out, so it is taken from the string itself;
                // when flagged, it is passed through SenhaDesmascarada and
                // ConvertByteListToString.
                txtSenha.Text = SenhaVemCriptografada ? Metodos.ConvertByteListToString(new Criptografia().SenhaDesmascarada(sb.Password)) : sb.Password;
            }
            if (ShowDialog() != DialogResult.OK)
                return strConexao;
            // Integrated security carries no password, so there is nothing to mask.
            if (!CriptografaSenha || rbIntegrado.Checked)
                return _StringConexaoEscolhida;
            SqlConnectionStringBuilder retorno = new SqlConnectionStringBuilder(_StringConexaoEscolhida);
            string mascara = "";
            // Each char is cast to byte, keeping its low eight bits, and written as three decimal
            // digits: "ab" gives 97 and 98, so "097098".
            foreach (char c in retorno.Password)
                mascara += ((int)(byte)c).ToString("000");
            retorno.Password = mascara;
            return retorno.ConnectionString;
        }
    }
}
