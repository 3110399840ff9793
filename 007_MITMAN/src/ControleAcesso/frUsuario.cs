/*
 * Windows Forms screen for editing user records, bound through the inherited navegacao control to
 * the FusuarioNegocio record component. When that component reports a loaded record or an empty
 * set, PreencheCampos copies the entity into the controls and reloads the policy list, the
 * profiles and the password history. Before a save, navegacao_AntesDeSalvar checks login
 * uniqueness, required fields, the password rules and the e-mail format, then writes the controls
 * back into the entity. Any failure sets CancelaProximaAcao so the save does not go ahead. Edits
 * in the inputs switch the navigation into its insert/edit state, and component errors are turned
 * into messages.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.VO;

namespace MIT_MAN.ControleAcesso
{
    /// <summary>
    /// navegacao, errorProvider, txtPesquisa, btnProcurar and the two panels are not declared here
    /// and come from frCadastroPadrao.
    /// </summary>
    public class frUsuario : Alnolor.MIT.Comuns.Telas.frCadastroPadrao
    {
        private GroupBox grpAcesso;
        private Button btnPoliticas;
        private Label label5;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox txtCodigo;
        private Label lbCodigo;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox txtLogin;
        private Label label1;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox txtDataAlteracao;
        private Label label3;
        private Label lbDataAlteracao;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox txtConfirmaSenha;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox txtSenha;
        private Label label2;
        private ComboBox cbPolitica;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox txtDataUltimoAcesso;
        private Label label6;
        private Label lbBloqueado;
        private GroupBox gbHistorico;
        private DataGridView dGridHistoricoSenhas;
        private Label label4;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox txtNome;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox txtInformacoes;
        private Label lbObservacao;
        private ComboBox cbBloqueado;
        private GroupBox gbPerfisUsuario;
        private CheckedListBox ckPerfil;
        /// <summary>
        /// Record component for table tbUsuario keyed by USR_SEQUENCIAL, set as navegacao.Cadastro
        /// in InitializeComponent; its OnCadastroVazio and OnDadoAtualizado events are what refresh
        /// the form.
        /// </summary>
        private UsuarioNegocio FusuarioNegocio;
        private DataGridViewTextBoxColumn ColumnSenha;
        private DataGridViewTextBoxColumn ColumnData;
        private Label label7;
        private TextBox txtEmail;
        private System.ComponentModel.IContainer components = null;

        public frUsuario()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chamado para carregar as políticas de segurança nos controles de cadastro.
        /// </summary>
        private void PreenchePoliticasUser()
        {
            // The business object is disposed right after binding; the bound list itself stays as
            // the combo's DataSource, shown by Descricao and valued by Sequencial.
            using (PoliticaSegurancaUserNegocio politicaNegocio = new PoliticaSegurancaUserNegocio())
            {
                List<PoliticaSegurancaUserVO> listaPoliticas = politicaNegocio.SelecionaTodos();
                cbPolitica.DataSource = listaPoliticas;
                cbPolitica.DisplayMember = "Descricao";
                cbPolitica.ValueMember = "Sequencial";
            }
        }

        /// <summary>
        /// Chamado para preencher os campos de acordo com os atributos da model.
        /// </summary>
        private void PreencheCampos()
        {
            // Policies are bound only while the combo is empty, so later record loads reuse the
            // same list; btnPoliticas_Click is the only place that rebinds it.
            if (cbPolitica.Items.Count == 0)
                PreenchePoliticasUser();

            txtCodigo.Text = FusuarioNegocio.Codigo.ToString();
            txtInformacoes.Text = FusuarioNegocio.Entidade.Informacao;
            txtDataAlteracao.Text = FusuarioNegocio.Entidade.Data.ToString("dd/MM/yyyy - HH:mm:ss");
            txtLogin.Text = FusuarioNegocio.Entidade.Login.ToString();
            txtSenha.Text = FusuarioNegocio.Entidade.Senha;
            txtConfirmaSenha.Text = FusuarioNegocio.Entidade.Senha;
            txtNome.Text = FusuarioNegocio.Entidade.Nome;
            txtEmail.Text = FusuarioNegocio.Entidade.Email;

            // DataUltimoAcesso is nullable, and a user who never logged in shows an empty field.
            if (FusuarioNegocio.Entidade.DataUltimoAcesso == null)
                txtDataUltimoAcesso.Text = string.Empty;
            else
                txtDataUltimoAcesso.Text = FusuarioNegocio.Entidade.DataUltimoAcesso.Value.ToString("dd/MM/yyyy - HH:mm:ss");


            // Selection is by Sequencial because ValueMember is Sequencial; a null policy clears
            // the selection, which later fails the required check before saving.
            if (FusuarioNegocio.Entidade.CodigoPoliticaSeguranca == null)
                cbPolitica.SelectedIndex = -1;
            else
                cbPolitica.SelectedValue = FusuarioNegocio.Entidade.CodigoPoliticaSeguranca;

            // cbBloqueado holds "Sim" at index 0 and "Não" at index 1; this mapping must stay in
            // step with the reverse one in navegacao_AntesDeSalvar.
            if (FusuarioNegocio.Entidade.Estado == SimNaoEnum.Sim)
                cbBloqueado.SelectedIndex = 0;
            else
                cbBloqueado.SelectedIndex = 1;

            // Both loaders read txtCodigo and txtLogin, so they must run after those are filled
            // above. Filling the controls fires the change handlers that call
            // EstadoInsercaoEdicao, so EstadoNavegacao comes last to override that state.
            PreencheListaPerfil();
            PreencheHistoricoSenhas();
            navegacao.EstadoNavegacao();
        }

        /// <summary>
        /// Chamado para preencher a lista dos perfis.
        /// </summary>
        private void PreencheListaPerfil()
        {
            PerfilUsuarioVO perfilVo;

            using (PerfilUsuarioNegocio perfilNegocio = new PerfilUsuarioNegocio())
            {
                // The code is parsed from txtCodigo with 0 as the fallback argument, so a new
                // record with an empty code is queried with 0.
                List<PerfilUsuarioVO> listaPerfis =
                    perfilNegocio.SelecionaPerfisDisponiveis(Alnolor.Componentes.Metodos.TryConvert(txtCodigo.Text, 0));
                
                ckPerfil.DataSource = listaPerfis;

                ckPerfil.DisplayMember = "Descricao";
                ckPerfil.ValueMember = "Sequencial";
            }

            // Each item's check mark is taken from its AcessoCalculado flag, replacing any marks
            // left from the previous record.
            for (int i = ckPerfil.Items.Count - 1; i >= 0; i--)
            {
                perfilVo = ckPerfil.Items[i] as PerfilUsuarioVO;

                if (perfilVo.AcessoCalculado)
                    ckPerfil.SetItemChecked(i, true);
                else
                    ckPerfil.SetItemChecked(i, false);
            }
           
        }

        /// <summary>
        /// Preenche o histórico das senhas que o usuário utilizou.
        /// </summary>
        private void PreencheHistoricoSenhas()
        {
            using (HistoricoSenhasUsuarioNegocio negocio = new HistoricoSenhasUsuarioNegocio())
            {
                // History is looked up by the login shown in txtLogin. AutoGenerateColumns is off,
                // so only the two designer columns appear: the hidden SenhaAnterior one and the
                // Data one.
                List<HistoricoSenhasUsuarioVO> historico = negocio.ConsultaHistorico(20, txtLogin.Text);
                dGridHistoricoSenhas.AutoGenerateColumns = false;
                dGridHistoricoSenhas.DataSource = historico;
            }
        }

        /// <summary>
        /// Valida dados digitados e repassa os mesmos para a model deste cadastro.
        /// </summary>
        private void navegacao_AntesDeSalvar(object sender, EventArgs e)
        {
            try
            {
                // Marks from an earlier attempt are cleared so only the current failures show.
                errorProvider.Clear();

                bool temErro = false;
                UsuarioVO usuarioCadastrado;
                using (UsuarioNegocio negocio = new UsuarioNegocio())
                {
                    // The trimmed login is looked up. It is rejected when it belongs to another
                    // user: on a new record (empty code) any match fails, and on an edit a match
                    // fails only if its Sequencial differs. For example, editing user 5 and
                    // keeping user 5's login passes.
                    usuarioCadastrado = negocio.ConsultaUsuarioPorLogin(txtLogin.Text.Trim());
                    //Verifica se o login já existe.
                    if ((usuarioCadastrado != null && txtCodigo.Text.Length == 0) ||
                        (usuarioCadastrado != null && usuarioCadastrado.Sequencial != Alnolor.Componentes.Metodos.TryConvert(txtCodigo.Text, 0)))
                    {
                        temErro = true;
                        errorProvider.SetError(txtLogin, "O login informado já está em uso.");
                    }
                }

                // If any one of the three fields is blank, all three get marked, including any
                // that are filled.
                if (txtLogin.Text.Trim().Length == 0 || txtNome.Text.Trim().Length == 0 || txtEmail.Text.Trim().Length == 0)
                {
                    temErro = true;
                    errorProvider.SetError(txtNome, "Campo de preenchimento obrigatório.");
                    errorProvider.SetError(txtEmail, "Campo de preenchimento obrigatório.");
                    errorProvider.SetError(txtLogin, "Campo de preenchimento obrigatório.");
                }

                if (!(ckPerfil.CheckedItems.Count > 0))
                {
                    temErro = true;
                    errorProvider.SetError(ckPerfil, "Campo de preenchimento obrigatório.");
                }

                if (cbPolitica.SelectedValue == null)
                {
                    temErro = true;
                    errorProvider.SetError(cbPolitica, "Campo de preenchimento obrigatório.");
                }

                // Password validation runs only when everything above passed, which also
                // guarantees cbPolitica.SelectedValue is not null before the (int) cast. A
                // non-empty message from ValidaSenha is thrown and, like any exception it raises,
                // shown on txtConfirmaSenha.
                if (!temErro)
                {
                    string erroSenha = string.Empty;
                    try
                    {
                        erroSenha = FusuarioNegocio.ValidaSenha(FusuarioNegocio.Entidade.Senha, txtSenha.Text, txtConfirmaSenha.Text, txtLogin.Text, (int) cbPolitica.SelectedValue, true);

                        if (erroSenha.Trim().Length != 0)
                            throw new Exception(erroSenha);
                    }
                    catch (Exception ex)
                    {
                        temErro = true;
                        errorProvider.SetError(txtConfirmaSenha, ex.Message);
                    }
                }

                // The e-mail check always runs; SetError replaces the required-field message on
                // txtEmail when both apply.
                if (!ValidaEmail())
                {
                    temErro = true;
                    errorProvider.SetError(txtEmail, "O e-mail informado é inválido.");
                }

                // Setting CancelaProximaAcao stops the pending save, leaving the user on the form
                // with the marked fields.
                if (temErro)
                {
                    FuncoesGerais.MensagemErro("Por favor, verifique os campos marcados.");
                    navegacao.CancelaProximaAcao = true;
                    return;
                }


                // The component's own entity is changed in place. Data is stamped with the current
                // time and QuantidadeAcessosInvalidos is reset to 0 on every successful
                // validation.
                UsuarioVO usuarioVo = FusuarioNegocio.Entidade;
                FusuarioNegocio.Codigo = txtCodigo.Text;
                // A new record has an empty code and so gets Sequencial 0 here.
                usuarioVo.Sequencial = Alnolor.Componentes.Metodos.TryConvert(txtCodigo.Text, 0);
                usuarioVo.Data = DateTime.Now;
                usuarioVo.Informacao = txtInformacoes.Text.Trim();
                usuarioVo.Login = txtLogin.Text.Trim();
                usuarioVo.Senha = txtSenha.Text.Trim();
                usuarioVo.Nome = txtNome.Text.Trim();
                usuarioVo.Email = txtEmail.Text.Trim();
                usuarioVo.QuantidadeAcessosInvalidos = 0;

                if (cbBloqueado.SelectedIndex == 0)
                    usuarioVo.Estado = SimNaoEnum.Sim;
                else
                    usuarioVo.Estado = SimNaoEnum.Nao;

                usuarioVo.CodigoPoliticaSeguranca = Convert.ToInt32(cbPolitica.SelectedValue);

                List<PerfilUsuarioVO> listaPerfil = new List<PerfilUsuarioVO>();

                // CheckedItems are PerfilUsuarioVO instances because ckPerfil is bound to a list
                // of them.
                foreach (PerfilUsuarioVO objeto in ckPerfil.CheckedItems)
                {
                    listaPerfil.Add(objeto);
                }

                FusuarioNegocio.ListaPerfisUsuario = listaPerfil;
            }
            catch (Exception ex)
            {
                // Unexpected errors are logged to the logged-in store's database and also cancel
                // the save.
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada,
                                    MethodBase.GetCurrentMethod().Name, ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
                navegacao.CancelaProximaAcao = true;
                FuncoesGerais.MensagemErro(ex.Message);
            }
        }


        private void FusuarioNegocio_OnCadastroVazio(object sender, EventArgs e)
        {
            PreencheCampos();
        }

        private void FusuarioNegocio_OnDadoAtualizado(object sender, EventArgs e)
        {
            PreencheCampos();
        }

        /// <summary>
        /// Shared by txtLogin, txtSenha, txtConfirmaSenha, txtNome, txtInformacoes and txtEmail.
        /// </summary>
        private void txtLogin_TextChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Also wired to cbBloqueado.
        /// </summary>
        private void cbPolitica_SelectedValueChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        private void ckPerfil_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        private void btnPoliticas_Click(object sender, EventArgs e)
        {
            // The policy screen is modal, so the list is reloaded only after it closes.
            using (frPoliticasUser tela = new frPoliticasUser())
            {
                tela.ShowDialog();

                // Assigning a new DataSource resets the selection, so the selected value is kept. It is
                // restored by Sequencial, not by index.
                object valor = cbPolitica.SelectedValue;

                PreenchePoliticasUser();

                if (valor != null)
                    cbPolitica.SelectedValue = valor;
                else
                    cbPolitica.SelectedIndex = -1;
            }
        }

        private void FusuarioNegocio_OnErroCadastro(object sender, EventArgs e)
        {
            // The cast exposes UltimaExcecao. A SqlException is judged by its first error number.
            // Otherwise the component's MensagemErroCadastro is shown, and if that is empty the
            // base connection-error handling runs.
            Alnolor.Componentes.Cadastro cadastro = (Alnolor.Componentes.Cadastro)navegacao.Cadastro;
            if (cadastro.UltimaExcecao != null && (cadastro.UltimaExcecao as SqlException) != null &&
                (cadastro.UltimaExcecao as SqlException).Errors.Count > 0)
            {
                int erro = (cadastro.UltimaExcecao as SqlException).Errors[0].Number;
                if (erro == 547)//Violação de chave estrangeira.
                    FuncoesGerais.MensagemErro("Não é possível excluir pois existem registros relacionados.");
                else
                    FuncoesGerais.MensagemErro("Ocorreu um erro durante o processo:\n\n Erro: {0}\n\nErro: " +cadastro.UltimaExcecao.Message);
            }
            else if (!string.IsNullOrEmpty(navegacao.Cadastro.MensagemErroCadastro))
            {
                FuncoesGerais.MensagemErro(navegacao.Cadastro.MensagemErroCadastro);
            }
            else
            {
                ErroConexao();
            }
        }

        /// <summary>
        /// Caso a conexão com o banco esteja inválida, somente chama o método base.
        /// </summary>
        private void FusuarioNegocio_OnErroConexao(object sender, EventArgs e)
        {
            ErroConexao();
        }

        /// <summary>
        /// The current code is saved before searching so that, if Localiza fails, the form goes
        /// back to the record it was on before showing the message.
        /// </summary>
        public override void PesquisaCodigo(string Codigo)
        {
            int cod = Convert.ToInt32(navegacao.Cadastro.Codigo);
            if (!navegacao.Cadastro.Localiza(Codigo))
            {
                navegacao.Cadastro.Localiza(cod, null);
                MessageBox.Show("Código não encontrado!!!", "Erro");
            }
        }

        /// <summary>
        /// Parsing and reformatting turns input such as "007" into "7". Any failure, including one
        /// raised inside PesquisaCodigo, ends in the "Código inválido" message.
        /// </summary>
        private void btnProcurar_Click(object sender, EventArgs e)
        {
            try
            {
                int valor = Convert.ToInt32(txtPesquisa.Text);
                PesquisaCodigo(valor.ToString());
            }
            catch
            {
                MessageBox.Show("Código inválido!!!", "Erro");
            }
        }

        /// <summary>
        /// After a save the component holds the record's code, which a new record only gets at that
        /// point, and the password history is reloaded for the saved login.
        /// </summary>
        private void navegacao_AposSalvar(object sender, EventArgs e)
        {
            txtCodigo.Text = navegacao.Cadastro.Codigo;
            PreencheHistoricoSenhas();
        }

        /// <summary>
        /// Valida o e-mail inserido no campo.
        /// </summary>
        private bool ValidaEmail()
        {
            string strRegex = @"^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}$";
            return System.Text.RegularExpressions.Regex.IsMatch(txtEmail.Text, strRegex);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Beyond placement, it links navegacao.Cadastro to FusuarioNegocio and
        /// hooks the save and error events. It also sets txtLogin, txtNome and txtEmail to upper
        /// case, so values are saved upper-cased.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpAcesso = new System.Windows.Forms.GroupBox();
            this.cbPolitica = new System.Windows.Forms.ComboBox();
            this.btnPoliticas = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCodigo = new Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox();
            this.lbCodigo = new System.Windows.Forms.Label();
            this.txtLogin = new Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDataAlteracao = new Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lbDataAlteracao = new System.Windows.Forms.Label();
            this.txtConfirmaSenha = new Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox();
            this.txtSenha = new Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbBloqueado = new System.Windows.Forms.Label();
            this.gbHistorico = new System.Windows.Forms.GroupBox();
            this.dGridHistoricoSenhas = new System.Windows.Forms.DataGridView();
            this.ColumnSenha = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.lbObservacao = new System.Windows.Forms.Label();
            this.cbBloqueado = new System.Windows.Forms.ComboBox();
            this.gbPerfisUsuario = new System.Windows.Forms.GroupBox();
            this.ckPerfil = new System.Windows.Forms.CheckedListBox();
            this.FusuarioNegocio = new Alnolor.MIT.Comuns.UsuarioNegocio();
            this.txtDataUltimoAcesso = new Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox();
            this.txtNome = new Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox();
            this.txtInformacoes = new Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.pPrincipal.SuspendLayout();
            this.pPesquisa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.grpAcesso.SuspendLayout();
            this.gbHistorico.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridHistoricoSenhas)).BeginInit();
            this.gbPerfisUsuario.SuspendLayout();
            this.SuspendLayout();
            // 
            // navegacao
            // 
            this.navegacao.Cadastro = this.FusuarioNegocio;
            this.navegacao.Location = new System.Drawing.Point(694, 50);
            this.navegacao.Size = new System.Drawing.Size(98, 463);
            this.navegacao.AntesDeSalvar += new System.EventHandler(this.navegacao_AntesDeSalvar);
            this.navegacao.AposSalvar += new System.EventHandler(this.navegacao_AposSalvar);
            // 
            // pPrincipal
            // 
            this.pPrincipal.Controls.Add(this.txtEmail);
            this.pPrincipal.Controls.Add(this.label7);
            this.pPrincipal.Controls.Add(this.gbPerfisUsuario);
            this.pPrincipal.Controls.Add(this.cbBloqueado);
            this.pPrincipal.Controls.Add(this.txtDataUltimoAcesso);
            this.pPrincipal.Controls.Add(this.label6);
            this.pPrincipal.Controls.Add(this.lbBloqueado);
            this.pPrincipal.Controls.Add(this.gbHistorico);
            this.pPrincipal.Controls.Add(this.label4);
            this.pPrincipal.Controls.Add(this.txtNome);
            this.pPrincipal.Controls.Add(this.txtInformacoes);
            this.pPrincipal.Controls.Add(this.lbObservacao);
            this.pPrincipal.Controls.Add(this.grpAcesso);
            this.pPrincipal.Dock = System.Windows.Forms.DockStyle.None;
            this.pPrincipal.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pPrincipal.Size = new System.Drawing.Size(694, 463);
            // 
            // pPesquisa
            // 
            this.pPesquisa.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pPesquisa.Size = new System.Drawing.Size(792, 50);
            // 
            // btnProcurar
            // 
            this.btnProcurar.TabIndex = 1;
            this.btnProcurar.Click += new System.EventHandler(this.btnProcurar_Click);
            // 
            // txtPesquisa
            // 
            this.txtPesquisa.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtPesquisa.TabIndex = 0;
            // 
            // btnBusca
            // 
            this.btnBusca.TabIndex = 2;
            // 
            // grpAcesso
            // 
            this.grpAcesso.Controls.Add(this.cbPolitica);
            this.grpAcesso.Controls.Add(this.btnPoliticas);
            this.grpAcesso.Controls.Add(this.label5);
            this.grpAcesso.Controls.Add(this.txtCodigo);
            this.grpAcesso.Controls.Add(this.lbCodigo);
            this.grpAcesso.Controls.Add(this.txtLogin);
            this.grpAcesso.Controls.Add(this.label1);
            this.grpAcesso.Controls.Add(this.txtDataAlteracao);
            this.grpAcesso.Controls.Add(this.label3);
            this.grpAcesso.Controls.Add(this.lbDataAlteracao);
            this.grpAcesso.Controls.Add(this.txtConfirmaSenha);
            this.grpAcesso.Controls.Add(this.txtSenha);
            this.grpAcesso.Controls.Add(this.label2);
            this.grpAcesso.Location = new System.Drawing.Point(12, 6);
            this.grpAcesso.Name = "grpAcesso";
            this.grpAcesso.Size = new System.Drawing.Size(378, 145);
            this.grpAcesso.TabIndex = 0;
            this.grpAcesso.TabStop = false;
            this.grpAcesso.Tag = "115246";
            this.grpAcesso.Text = "Acesso";
            // 
            // cbPolitica
            // 
            this.cbPolitica.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPolitica.FormattingEnabled = true;
            this.cbPolitica.Location = new System.Drawing.Point(7, 76);
            this.cbPolitica.Name = "cbPolitica";
            this.cbPolitica.Size = new System.Drawing.Size(245, 21);
            this.cbPolitica.TabIndex = 1;
            this.cbPolitica.SelectedValueChanged += new System.EventHandler(this.cbPolitica_SelectedValueChanged);
            // 
            // btnPoliticas
            // 
            this.btnPoliticas.Image = MIT_MAN.Properties.Resources.cadeado;
            this.btnPoliticas.Location = new System.Drawing.Point(273, 73);
            this.btnPoliticas.Name = "btnPoliticas";
            this.btnPoliticas.Size = new System.Drawing.Size(75, 24);
            this.btnPoliticas.TabIndex = 2;
            this.btnPoliticas.Tag = "115247";
            this.btnPoliticas.Text = "Políticas";
            this.btnPoliticas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPoliticas.UseVisualStyleBackColor = true;
            this.btnPoliticas.Click += new System.EventHandler(this.btnPoliticas_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 59);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(114, 13);
            this.label5.TabIndex = 10101;
            this.label5.Tag = "115244";
            this.label5.Text = "Política de segurança:";
            // 
            // txtCodigo
            // 
            this.txtCodigo.BackColor = System.Drawing.SystemColors.Menu;
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Location = new System.Drawing.Point(7, 32);
            this.txtCodigo.MaxLength = 4;
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.ShortcutsEnabled = false;
            this.txtCodigo.Size = new System.Drawing.Size(54, 20);
            this.txtCodigo.TabIndex = 1;
            // 
            // lbCodigo
            // 
            this.lbCodigo.AutoSize = true;
            this.lbCodigo.Location = new System.Drawing.Point(7, 16);
            this.lbCodigo.Name = "lbCodigo";
            this.lbCodigo.Size = new System.Drawing.Size(40, 13);
            this.lbCodigo.TabIndex = 10091;
            this.lbCodigo.Tag = "2001";
            this.lbCodigo.Text = "Código";
            // 
            // txtLogin
            // 
            this.txtLogin.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLogin.Location = new System.Drawing.Point(80, 32);
            this.txtLogin.MaxLength = 20;
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new System.Drawing.Size(136, 20);
            this.txtLogin.TabIndex = 0;
            this.txtLogin.TextChanged += new System.EventHandler(this.txtLogin_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(80, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 10096;
            this.label1.Tag = "115194";
            this.label1.Text = "Login";
            // 
            // txtDataAlteracao
            // 
            this.txtDataAlteracao.CausesValidation = false;
            this.txtDataAlteracao.Enabled = false;
            this.txtDataAlteracao.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDataAlteracao.Location = new System.Drawing.Point(230, 32);
            this.txtDataAlteracao.MaxLength = 0;
            this.txtDataAlteracao.Name = "txtDataAlteracao";
            this.txtDataAlteracao.ReadOnly = true;
            this.txtDataAlteracao.Size = new System.Drawing.Size(119, 20);
            this.txtDataAlteracao.TabIndex = 3;
            this.txtDataAlteracao.TabStop = false;
            this.txtDataAlteracao.Text = "27/03/2008 - 15:45";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(190, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 13);
            this.label3.TabIndex = 10100;
            this.label3.Tag = "115245";
            this.label3.Text = "Confirmar Senha";
            // 
            // lbDataAlteracao
            // 
            this.lbDataAlteracao.AutoSize = true;
            this.lbDataAlteracao.Location = new System.Drawing.Point(227, 16);
            this.lbDataAlteracao.Name = "lbDataAlteracao";
            this.lbDataAlteracao.Size = new System.Drawing.Size(92, 13);
            this.lbDataAlteracao.TabIndex = 10092;
            this.lbDataAlteracao.Tag = "2002";
            this.lbDataAlteracao.Text = "Data de alteração";
            // 
            // txtConfirmaSenha
            // 
            this.txtConfirmaSenha.Location = new System.Drawing.Point(190, 119);
            this.txtConfirmaSenha.MaxLength = 20;
            this.txtConfirmaSenha.Name = "txtConfirmaSenha";
            this.txtConfirmaSenha.Size = new System.Drawing.Size(159, 20);
            this.txtConfirmaSenha.TabIndex = 4;
            this.txtConfirmaSenha.UseSystemPasswordChar = true;
            this.txtConfirmaSenha.TextChanged += new System.EventHandler(this.txtLogin_TextChanged);
            // 
            // txtSenha
            // 
            this.txtSenha.Location = new System.Drawing.Point(7, 119);
            this.txtSenha.MaxLength = 20;
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.Size = new System.Drawing.Size(157, 20);
            this.txtSenha.TabIndex = 3;
            this.txtSenha.UseSystemPasswordChar = true;
            this.txtSenha.TextChanged += new System.EventHandler(this.txtLogin_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 10098;
            this.label2.Tag = "40002";
            this.label2.Text = "Senha";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(566, 155);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(112, 13);
            this.label6.TabIndex = 10116;
            this.label6.Tag = "115255";
            this.label6.Text = "Data do último acesso";
            // 
            // lbBloqueado
            // 
            this.lbBloqueado.AutoSize = true;
            this.lbBloqueado.Location = new System.Drawing.Point(407, 154);
            this.lbBloqueado.Name = "lbBloqueado";
            this.lbBloqueado.Size = new System.Drawing.Size(58, 13);
            this.lbBloqueado.TabIndex = 10114;
            this.lbBloqueado.Tag = "115198";
            this.lbBloqueado.Text = "Bloqueado";
            // 
            // gbHistorico
            // 
            this.gbHistorico.Controls.Add(this.dGridHistoricoSenhas);
            this.gbHistorico.Location = new System.Drawing.Point(410, 197);
            this.gbHistorico.Name = "gbHistorico";
            this.gbHistorico.Size = new System.Drawing.Size(282, 254);
            this.gbHistorico.TabIndex = 5;
            this.gbHistorico.TabStop = false;
            this.gbHistorico.Tag = "115197";
            this.gbHistorico.Text = "Histórico de Senhas";
            // 
            // dGridHistoricoSenhas
            // 
            this.dGridHistoricoSenhas.AllowUserToAddRows = false;
            this.dGridHistoricoSenhas.AllowUserToDeleteRows = false;
            this.dGridHistoricoSenhas.AllowUserToOrderColumns = true;
            this.dGridHistoricoSenhas.AllowUserToResizeRows = false;
            this.dGridHistoricoSenhas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridHistoricoSenhas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSenha,
            this.ColumnData});
            this.dGridHistoricoSenhas.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dGridHistoricoSenhas.Location = new System.Drawing.Point(6, 16);
            this.dGridHistoricoSenhas.Name = "dGridHistoricoSenhas";
            this.dGridHistoricoSenhas.ReadOnly = true;
            this.dGridHistoricoSenhas.RowHeadersWidth = 51;
            this.dGridHistoricoSenhas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGridHistoricoSenhas.Size = new System.Drawing.Size(270, 232);
            this.dGridHistoricoSenhas.StandardTab = true;
            this.dGridHistoricoSenhas.TabIndex = 0;
            // 
            // ColumnSenha
            // 
            this.ColumnSenha.DataPropertyName = "SenhaAnterior";
            this.ColumnSenha.HeaderText = "Senha";
            this.ColumnSenha.MinimumWidth = 6;
            this.ColumnSenha.Name = "ColumnSenha";
            this.ColumnSenha.ReadOnly = true;
            this.ColumnSenha.Visible = false;
            this.ColumnSenha.Width = 125;
            // 
            // ColumnData
            // 
            this.ColumnData.DataPropertyName = "Data";
            this.ColumnData.HeaderText = "Data/Hora";
            this.ColumnData.MinimumWidth = 6;
            this.ColumnData.Name = "ColumnData";
            this.ColumnData.ReadOnly = true;
            this.ColumnData.Width = 125;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 155);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 10113;
            this.label4.Tag = "6003";
            this.label4.Text = "Nome";
            // 
            // lbObservacao
            // 
            this.lbObservacao.AutoSize = true;
            this.lbObservacao.Location = new System.Drawing.Point(407, 7);
            this.lbObservacao.Name = "lbObservacao";
            this.lbObservacao.Size = new System.Drawing.Size(65, 13);
            this.lbObservacao.TabIndex = 10112;
            this.lbObservacao.Tag = "115195";
            this.lbObservacao.Text = "Informações";
            // 
            // cbBloqueado
            // 
            this.cbBloqueado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBloqueado.FormattingEnabled = true;
            this.cbBloqueado.Items.AddRange(new object[] {
            "Sim",
            "Não"});
            this.cbBloqueado.Location = new System.Drawing.Point(410, 170);
            this.cbBloqueado.Name = "cbBloqueado";
            this.cbBloqueado.Size = new System.Drawing.Size(125, 21);
            this.cbBloqueado.TabIndex = 4;
            this.cbBloqueado.SelectedValueChanged += new System.EventHandler(this.cbPolitica_SelectedValueChanged);
            // 
            // gbPerfisUsuario
            // 
            this.gbPerfisUsuario.Controls.Add(this.ckPerfil);
            this.gbPerfisUsuario.Location = new System.Drawing.Point(12, 246);
            this.gbPerfisUsuario.Name = "gbPerfisUsuario";
            this.gbPerfisUsuario.Size = new System.Drawing.Size(378, 205);
            this.gbPerfisUsuario.TabIndex = 2;
            this.gbPerfisUsuario.TabStop = false;
            this.gbPerfisUsuario.Tag = "115196";
            this.gbPerfisUsuario.Text = "Perfil";
            // 
            // ckPerfil
            // 
            this.ckPerfil.CheckOnClick = true;
            this.ckPerfil.FormattingEnabled = true;
            this.ckPerfil.Location = new System.Drawing.Point(8, 19);
            this.ckPerfil.Name = "ckPerfil";
            this.ckPerfil.Size = new System.Drawing.Size(336, 169);
            this.ckPerfil.TabIndex = 0;
            this.ckPerfil.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ckPerfil_ItemCheck);
            // 
            // FusuarioNegocio
            // 
            this.FusuarioNegocio.CamposCadastro = "*";
            this.FusuarioNegocio.CamposListaRegistro = "*";
            this.FusuarioNegocio.Chave = "USR_SEQUENCIAL";
            this.FusuarioNegocio.Codigo = null;
            this.FusuarioNegocio.Conexao = null;
            this.FusuarioNegocio.ControleTransacionalViaSQLTransaction = true;
            this.FusuarioNegocio.Filtro = null;
            this.FusuarioNegocio.GroupBy = null;
            this.FusuarioNegocio.IndiceAtual = "";
            this.FusuarioNegocio.Join = null;
            this.FusuarioNegocio.MensagemErroCadastro = null;
            this.FusuarioNegocio.NomeCampoSequencial = null;
            this.FusuarioNegocio.NovoRegistro = false;
            this.FusuarioNegocio.Ordem = "USR_SEQUENCIAL";
            this.FusuarioNegocio.RealizaAuditoria = false;
            this.FusuarioNegocio.StringConexao = null;
            this.FusuarioNegocio.Tabela = "tbUsuario";
            this.FusuarioNegocio.TrabalharDesconectado = true;
            this.FusuarioNegocio.UltimaExcecao = null;
            this.FusuarioNegocio.UtilizaSP = false;
            this.FusuarioNegocio.ValorCampoSequencial = 0;
            this.FusuarioNegocio.OnCadastroVazio += new System.EventHandler(this.FusuarioNegocio_OnCadastroVazio);
            this.FusuarioNegocio.OnDadoAtualizado += new System.EventHandler(this.FusuarioNegocio_OnDadoAtualizado);
            this.FusuarioNegocio.OnErroCadastro += new System.EventHandler(this.FusuarioNegocio_OnErroCadastro);
            this.FusuarioNegocio.OnErroConexao += new System.EventHandler(this.FusuarioNegocio_OnErroConexao);
            // 
            // txtDataUltimoAcesso
            // 
            this.txtDataUltimoAcesso.CausesValidation = false;
            this.txtDataUltimoAcesso.Enabled = false;
            this.txtDataUltimoAcesso.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDataUltimoAcesso.Location = new System.Drawing.Point(569, 171);
            this.txtDataUltimoAcesso.MaxLength = 0;
            this.txtDataUltimoAcesso.Name = "txtDataUltimoAcesso";
            this.txtDataUltimoAcesso.ReadOnly = true;
            this.txtDataUltimoAcesso.Size = new System.Drawing.Size(123, 20);
            this.txtDataUltimoAcesso.TabIndex = 10115;
            this.txtDataUltimoAcesso.TabStop = false;
            this.txtDataUltimoAcesso.Text = "27/03/2008 - 15:45";
            // 
            // txtNome
            // 
            this.txtNome.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNome.Location = new System.Drawing.Point(15, 171);
            this.txtNome.MaxLength = 50;
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(346, 20);
            this.txtNome.TabIndex = 1;
            this.txtNome.TextChanged += new System.EventHandler(this.txtLogin_TextChanged);
            // 
            // txtInformacoes
            // 
            this.txtInformacoes.Location = new System.Drawing.Point(410, 23);
            this.txtInformacoes.MaxLength = 400;
            this.txtInformacoes.Multiline = true;
            this.txtInformacoes.Name = "txtInformacoes";
            this.txtInformacoes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInformacoes.Size = new System.Drawing.Size(282, 123);
            this.txtInformacoes.TabIndex = 3;
            this.txtInformacoes.TextChanged += new System.EventHandler(this.txtLogin_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 197);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 13);
            this.label7.TabIndex = 10117;
            this.label7.Tag = "6003";
            this.label7.Text = "Email";
            // 
            // txtEmail
            // 
            this.txtEmail.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtEmail.Location = new System.Drawing.Point(14, 213);
            this.txtEmail.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtEmail.MaxLength = 100;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(342, 20);
            this.txtEmail.TabIndex = 1;
            this.txtEmail.TextChanged += new System.EventHandler(this.txtLogin_TextChanged);
            // 
            // frUsuario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CamposPesquisaAvancada = "USR_SEQUENCIAL [Código], USR_LOGIN [Login], USR_NOME [Nome]";
            this.ClientSize = new System.Drawing.Size(792, 535);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "frUsuario";
            this.Text = "Cadastro de usuários";
            this.pPrincipal.ResumeLayout(false);
            this.pPrincipal.PerformLayout();
            this.pPesquisa.ResumeLayout(false);
            this.pPesquisa.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.grpAcesso.ResumeLayout(false);
            this.grpAcesso.PerformLayout();
            this.gbHistorico.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridHistoricoSenhas)).EndInit();
            this.gbPerfisUsuario.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
