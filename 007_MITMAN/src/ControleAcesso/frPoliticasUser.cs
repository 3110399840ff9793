/*
 * Implements a Windows Forms screen for editing user security policy records. The record is held
 * by the FpoliticaSegurancaUserNegocio component, which InitializeComponent binds to the inherited
 * navegacao control over table tbPoliticaSegurancaUser, keyed by PSU_CODIGO. When the component
 * loads or refreshes a record, PreencheDadosFormulario copies its Entidade into the controls.
 * Before a save, navegacao_AntesDeSalvar copies the controls back into Entidade. Edits to any
 * field switch navegacao into insert/edit state, and ControlaComponentes keeps the dependent
 * options consistent with their parent checkboxes.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.Comuns.Telas;

namespace MIT_MAN.ControleAcesso
{
    /// <summary>
    /// Descrição de Políticas de Segurança Do Usuarios.
    /// </summary>
    public class frPoliticasUser : Alnolor.MIT.Comuns.Telas.frCadastroPadrao
    {
        /// <summary>
        /// Read-only and disabled; shows the entity's Data formatted as date and time.
        /// </summary>
        private Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox txtDataAlteracao;
        private System.Windows.Forms.Label lbDataAlteracao;
        private System.Windows.Forms.Label lbPosicionamentoLoja;
        /// <summary>
        /// Disabled with MaxLength 4; it is filled only from the entity's Sequencial or from the
        /// saved Cadastro.Codigo.
        /// </summary>
        private Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox txtCodigo;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox txtDescricao;
        private System.Windows.Forms.Label lbCodigo;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Range 1 to 20; saved as NumeroTentativas.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtBloquearConta;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Range 1 to 20; saved as TamanhoMinimo.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtTamanhoMinimoSenha;
        /// <summary>
        /// Range 0 to 9999, but ControlaComponentes raises its Minimum to 1 whenever password
        /// expiry is checked.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtDiasExpirarSenha;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoCheckBox ckRecadastramentoApos1oAcesso;
        private System.Windows.Forms.Label label1;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoCheckBox ckSenhaAlfa;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoCheckBox ckExpirarSenha;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoCheckBox ckCaseSensitive;
        /// <summary>
        /// Range 0 to 9999; forced to 0 whenever it is disabled.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtDiasAviso;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoCheckBox ckRecadastrarSenha24hs;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoCheckBox ckAvisarSenhaExpira;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoCheckBox ckUtilizaHistoricoSenha;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Range 0 to 20; forced to 0 whenever password history is unchecked.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtQtdeRecadastramento;
        /// <summary>
        /// Business component assigned to navegacao.Cadastro; its Entidade is the value object
        /// exchanged with the controls.
        /// </summary>
        private PoliticaSegurancaUserNegocio FpoliticaSegurancaUserNegocio;
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Construtor da classe
        /// </summary>
        public frPoliticasUser()
        {
            InitializeComponent();
        }

        #region Eventos

            /// <summary>
            /// Shared by txtCodigo and txtDescricao, so typing in either text box marks the record
            /// as being edited.
            /// </summary>
            private void txtCodigo_TextChanged(object sender, System.EventArgs e)
            {
                this.navegacao.EstadoInsercaoEdicao();
            }

            /// <summary>
            /// Shared ValueChanged handler for all five NumericUpDown fields.
            /// </summary>
            private void txtDiasExpirarSenha_ValueChanged(object sender, EventArgs e)
            {
                this.navegacao.EstadoInsercaoEdicao();
            }

            /// <summary>
            /// Shared by every checkbox; besides marking an edit, it re-evaluates which dependent
            /// controls are enabled.
            /// </summary>
            private void ckExpirarSenha_CheckedChanged(object sender, EventArgs e)
            {
                this.navegacao.EstadoInsercaoEdicao();
                ControlaComponentes();
            }

            #region FpoliticaSegurancaUserNegocio

                /// <summary>
                /// Fires when no record is loaded; the code box is cleared, then the form is
                /// refilled from the component's current Entidade.
                /// </summary>
                private void FpoliticaSegurancaUserNegocio_OnCadastroVazio(object sender, EventArgs e)
                {
                    this.txtCodigo.Clear();
                    PreencheDadosFormulario();
                }

                /// <summary>
                /// Shared Leave handler for the numeric fields. If the typed text was erased, it
                /// puts back the control's Minimum; for example, a blank txtBloquearConta becomes
                /// "1".
                /// </summary>
                private void txtDiasExpirarSenha_Leave(object sender, EventArgs e)
                {
                    if ( (sender as NumericUpDown).Text.Trim().Length == 0 )
                        (sender as NumericUpDown).Text = (sender as NumericUpDown).Minimum.ToString();
                }

                /// <summary>
                /// Seta valores do objeto PoliticaSegurancaUserVO nos valores dos campos do formulario
                /// </summary>
                private void PreencheDadosFormulario()
                {
                    // Setting the checkboxes and values below raises their change handlers, which
                    // put navegacao into edit state; the final call to EstadoNavegacao undoes
                    // that.
                    PoliticaSegurancaUserVO PoliticaSegurancaUserVO = FpoliticaSegurancaUserNegocio.Entidade;
                    // A Sequencial of 0 means the record has no code yet, so the box is left blank
                    // rather than showing 0.
                    if (PoliticaSegurancaUserVO.Sequencial == 0)
                        this.txtCodigo.Clear();
                    else
                        this.txtCodigo.Text = PoliticaSegurancaUserVO.Sequencial.ToString();

                    this.txtDescricao.Text = PoliticaSegurancaUserVO.Descricao;
                    // ckExpirarSenha is set before txtDiasExpirarSenha, so its CheckedChanged runs
                    // ControlaComponentes first and sets that field's Minimum.
                    this.txtDataAlteracao.Text = PoliticaSegurancaUserVO.Data.ToString("dd/MM/yyyy - HH:mm:ss");

                    this.ckExpirarSenha.Checked = PoliticaSegurancaUserVO.ExpirarSenha;
                    this.txtDiasExpirarSenha.Value = PoliticaSegurancaUserVO.DiasExpirar;
                    this.ckAvisarSenhaExpira.Checked = PoliticaSegurancaUserVO.AvisaExpiracao;
                    this.txtDiasAviso.Value = PoliticaSegurancaUserVO.DiasAntecedencia;
                    this.ckUtilizaHistoricoSenha.Checked = PoliticaSegurancaUserVO.UtilizaHistoricoSenha;
                    this.txtQtdeRecadastramento.Value = PoliticaSegurancaUserVO.NumeroSenhas;
                    this.txtTamanhoMinimoSenha.Value = PoliticaSegurancaUserVO.TamanhoMinimo;
                    this.txtBloquearConta.Value = PoliticaSegurancaUserVO.NumeroTentativas;
                    this.ckRecadastrarSenha24hs.Checked = PoliticaSegurancaUserVO.NaoPermitirRecadastroDia;
                    this.ckCaseSensitive.Checked = PoliticaSegurancaUserVO.CaractereMaisculoMinusculo;
                    this.ckSenhaAlfa.Checked = PoliticaSegurancaUserVO.SenhaAlfa;
                    this.ckRecadastramentoApos1oAcesso.Checked = PoliticaSegurancaUserVO.RecadastrarAposPrimeiroAcesso;

                    // Run again after all fields are loaded, so the enabled states and forced
                    // values match the loaded flags.
                    ControlaComponentes();
                    this.navegacao.EstadoNavegacao();
                }

                private void FpoliticaSegurancaUserNegocio_OnDadoAtualizado(object sender, EventArgs e)
                {
                    PreencheDadosFormulario();
                }

                /// <summary>
                /// Enforces dependencies between the options. Expiry days and the warning checkbox
                /// follow ckExpirarSenha, warning days follow the warning checkbox, and the history
                /// count follows ckUtilizaHistoricoSenha. Any disabled numeric field is reset to 0.
                /// </summary>
                private void ControlaComponentes()
                {
                    ckAvisarSenhaExpira.Enabled = ckExpirarSenha.Checked;
                    txtDiasExpirarSenha.Enabled = ckExpirarSenha.Checked;
                    txtDiasAviso.Enabled = ckAvisarSenhaExpira.Checked && ckAvisarSenhaExpira.Enabled;
                    txtQtdeRecadastramento.Enabled = ckUtilizaHistoricoSenha.Checked;

                    // Unchecking here raises CheckedChanged, which calls this method again.
                    if (!ckAvisarSenhaExpira.Enabled)
                        ckAvisarSenhaExpira.Checked = false;

                    if (!txtDiasExpirarSenha.Enabled)
                    {
                        // Minimum is lowered before Value is set to 0, because NumericUpDown
                        // rejects a Value below its Minimum.
                        txtDiasExpirarSenha.Minimum = 0;
                        txtDiasExpirarSenha.Value = 0;
                    }
                    else
                    {
                        // Example: expiry is turned on while the field holds 0; Value becomes 1
                        // first, then Minimum becomes 1, so expiry can never be saved with 0 days.
                        if (txtDiasExpirarSenha.Value == 0)
                            txtDiasExpirarSenha.Value = 1;
                        txtDiasExpirarSenha.Minimum = 1;
                    }

                    if (!txtDiasAviso.Enabled)
                        txtDiasAviso.Value = 0;

                    if (!txtQtdeRecadastramento.Enabled)
                        txtQtdeRecadastramento.Value = 0;

                }

                private void FpoliticaSegurancaUserNegocio_OnErroConexao(object sender, EventArgs e)
                {
                    ErroConexao();
                }

                private void FpoliticaSegurancaUserNegocio_OnErroCadastro(object sender, EventArgs e)
                {
                    // The last exception is read from the Cadastro attached to navegacao; this
                    // local hides the field of the same name.
                    Cadastro FpoliticaSegurancaUserNegocio = (Cadastro)navegacao.Cadastro;

                    // Only a SqlException that carries at least one error gets a specific message;
                    // any other failure falls back to ErroConexao.
                    if (FpoliticaSegurancaUserNegocio.UltimaExcecao != null && FpoliticaSegurancaUserNegocio.UltimaExcecao is System.Data.SqlClient.SqlException && (FpoliticaSegurancaUserNegocio.UltimaExcecao as System.Data.SqlClient.SqlException).Errors.Count > 0)
                    {
                        Int32 erro = (FpoliticaSegurancaUserNegocio.UltimaExcecao as System.Data.SqlClient.SqlException).Errors[0].Number;
                        // 547 is SQL Server's constraint-conflict error number, which this code
                        // reports as related records blocking a delete.
                        if (erro == 547)
                            MessageBox.Show("Não é possível excluir pois existem registros relacionados.", "Erro");
                        else
                            MessageBox.Show(String.Format("Ocorreu um erro durante o processo:\n\n Erro: {0}", FpoliticaSegurancaUserNegocio.UltimaExcecao.Message), "Erro");
                    }
                    else
                    {
                        ErroConexao();
                    }
                }

                /// <summary>
                /// Pesquisa pelo codigo na base de dados
                /// </summary>
                /// <param name="Codigo">codigo a ser pesquisado</param>
                public override void PesquisaCodigo(string Codigo)
                {
                    //guarda o codigo antigo
                    int CodigoAntigo = Convert.ToInt32(navegacao.Cadastro.Codigo);
                    // If the code is not found, the previous code is located again so the form
                    // stays on the record it showed before.
                    if (!navegacao.Cadastro.Localiza(Codigo))
                    {
                        //se for para trazer o codigo antigo, faz a localiza novamente com o código antigo
                        navegacao.Cadastro.Localiza(CodigoAntigo, (SqlTransaction)null);
                        MessageBox.Show("Código não encontrado!!!", "Erro");
                    }
                }

                /// <summary>
                /// Validation and binding step that runs before navegacao saves.
                /// </summary>
                private void navegacao_AntesDeSalvar(object sender, System.EventArgs e)
                {
                    if (txtDescricao.Text.Trim().Length == 0)
                    {
                        FuncoesGerais.MensagemErro("Por favor, informe a descrição.");
                        // Setting CancelaProximaAcao stops navegacao from going ahead with the
                        // save.
                        this.navegacao.CancelaProximaAcao = true;
                        return;
                    }

                    PoliticaSegurancaUserVO PoliticaSegurancaUserVO = FpoliticaSegurancaUserNegocio.Entidade;
                    // A blank or non-numeric code becomes 0 through TryConvert's default.
                    PoliticaSegurancaUserVO.Sequencial = Metodos.TryConvert(txtCodigo.Text, 0);
                    PoliticaSegurancaUserVO.Descricao = txtDescricao.Text;
                    // The change timestamp is always taken from the local clock at save time.
                    PoliticaSegurancaUserVO.Data = DateTime.Now;

                    PoliticaSegurancaUserVO.ExpirarSenha = ckExpirarSenha.Checked;
                    // Decimal values are cast to int; these controls carry no decimal places, so
                    // nothing is lost.
                    PoliticaSegurancaUserVO.DiasExpirar = (int)txtDiasExpirarSenha.Value;
                    PoliticaSegurancaUserVO.AvisaExpiracao = ckAvisarSenhaExpira.Checked;
                    PoliticaSegurancaUserVO.DiasAntecedencia = (int)txtDiasAviso.Value;
                    PoliticaSegurancaUserVO.UtilizaHistoricoSenha = ckUtilizaHistoricoSenha.Checked;
                    PoliticaSegurancaUserVO.NumeroSenhas = (int)txtQtdeRecadastramento.Value;
                    PoliticaSegurancaUserVO.TamanhoMinimo = (int)txtTamanhoMinimoSenha.Value;
                    PoliticaSegurancaUserVO.NumeroTentativas = (int)txtBloquearConta.Value;
                    PoliticaSegurancaUserVO.NaoPermitirRecadastroDia = ckRecadastrarSenha24hs.Checked;
                    PoliticaSegurancaUserVO.CaractereMaisculoMinusculo = ckCaseSensitive.Checked;
                    PoliticaSegurancaUserVO.SenhaAlfa = ckSenhaAlfa.Checked;
                    PoliticaSegurancaUserVO.RecadastrarAposPrimeiroAcesso = ckRecadastramentoApos1oAcesso.Checked;
                }

                private void navegacao_AposSalvar(object sender, EventArgs e)
                {
                    // Shows the code assigned by the save. This raises TextChanged and marks the
                    // record as edited again, which is why EstadoNavegacao follows.
                    txtCodigo.Text = navegacao.Cadastro.Codigo;

                    this.navegacao.EstadoNavegacao();

                }

                /// <summary>
                /// After a new record is started, focus moves to the description, the first field
                /// the user can edit.
                /// </summary>
                private void navegacao_AposIncluir(object sender, EventArgs e)
                {
                    txtDescricao.Focus();
                }

                private void btnProcurar_Click(object sender, System.EventArgs e)
                {
                    try
                    {
                        // Parsing to int and back trims the text (for example, " 007" is searched
                        // as "7"). The catch also handles empty text, values that don't fit, and
                        // any exception raised inside PesquisaCodigo.
                        int Codigo = Convert.ToInt32(this.txtPesquisa.Text);
                        this.PesquisaCodigo(Codigo.ToString());
                    }
                    catch
                    {
                        MessageBox.Show("Código inválido!!!", "Erro");
                    }

                }

            #endregion

            #region PickerEdit

                /// <summary>
                /// Shared KeyPress handler: any key pressed in a numeric field marks an edit, even
                /// before its Value changes.
                /// </summary>
                private void txtDiasExpirarSenha_KeyPress(object sender, KeyPressEventArgs e)
                {
                    this.navegacao.EstadoInsercaoEdicao();
                }

                #endregion



                #endregion
        #region Dispose

            protected override void Dispose(bool disposing)
            {
                // Designer-created components are disposed only when disposing is true, that is,
                // on an explicit Dispose call.
                if (disposing)
                    if (components != null)
                        components.Dispose();

                base.Dispose(disposing);
            }

            #endregion

        #region Código gerado pelo Windows Form Designer

            /// <summary>
            /// Método necessário para arquivar os dados do designer - não modifique 
            /// o código deste método usando o editor de código.
            /// </summary>
            private void InitializeComponent()
            {
            	this.lbDataAlteracao = new System.Windows.Forms.Label();
            	this.lbPosicionamentoLoja = new System.Windows.Forms.Label();
            	this.lbCodigo = new System.Windows.Forms.Label();
            	this.label6 = new System.Windows.Forms.Label();
            	this.txtBloquearConta = new System.Windows.Forms.NumericUpDown();
            	this.label5 = new System.Windows.Forms.Label();
            	this.txtTamanhoMinimoSenha = new System.Windows.Forms.NumericUpDown();
            	this.txtDiasExpirarSenha = new System.Windows.Forms.NumericUpDown();
            	this.label1 = new System.Windows.Forms.Label();
            	this.txtDiasAviso = new System.Windows.Forms.NumericUpDown();
            	this.label2 = new System.Windows.Forms.Label();
            	this.label4 = new System.Windows.Forms.Label();
            	this.label3 = new System.Windows.Forms.Label();
            	this.txtQtdeRecadastramento = new System.Windows.Forms.NumericUpDown();
            	this.txtDataAlteracao = new Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox();
            	this.txtCodigo = new Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox();
            	this.txtDescricao = new Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox();
            	this.ckRecadastramentoApos1oAcesso = new Alnolor.MGV6.Formularios.Controles.ValidacaoCheckBox();
            	this.ckSenhaAlfa = new Alnolor.MGV6.Formularios.Controles.ValidacaoCheckBox();
            	this.ckExpirarSenha = new Alnolor.MGV6.Formularios.Controles.ValidacaoCheckBox();
            	this.ckCaseSensitive = new Alnolor.MGV6.Formularios.Controles.ValidacaoCheckBox();
            	this.ckRecadastrarSenha24hs = new Alnolor.MGV6.Formularios.Controles.ValidacaoCheckBox();
            	this.ckAvisarSenhaExpira = new Alnolor.MGV6.Formularios.Controles.ValidacaoCheckBox();
            	this.ckUtilizaHistoricoSenha = new Alnolor.MGV6.Formularios.Controles.ValidacaoCheckBox();
            	this.FpoliticaSegurancaUserNegocio = new Alnolor.MIT.Comuns.PoliticaSegurancaUserNegocio();
            	this.pPrincipal.SuspendLayout();
            	this.pPesquisa.SuspendLayout();
            	((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            	((System.ComponentModel.ISupportInitialize)(this.txtBloquearConta)).BeginInit();
            	((System.ComponentModel.ISupportInitialize)(this.txtTamanhoMinimoSenha)).BeginInit();
            	((System.ComponentModel.ISupportInitialize)(this.txtDiasExpirarSenha)).BeginInit();
            	((System.ComponentModel.ISupportInitialize)(this.txtDiasAviso)).BeginInit();
            	((System.ComponentModel.ISupportInitialize)(this.txtQtdeRecadastramento)).BeginInit();
            	this.SuspendLayout();
            	// 
            	// navegacao
            	// 
            	this.navegacao.Cadastro = this.FpoliticaSegurancaUserNegocio;
            	this.navegacao.Location = new System.Drawing.Point(561, 50);
            	this.navegacao.Size = new System.Drawing.Size(91, 299);
            	this.navegacao.TabIndex = 0;
            	this.navegacao.AntesDeSalvar += new System.EventHandler(this.navegacao_AntesDeSalvar);
            	this.navegacao.AposIncluir += new System.EventHandler(this.navegacao_AposIncluir);
            	this.navegacao.AposSalvar += new System.EventHandler(this.navegacao_AposSalvar);
            	// 
            	// pPrincipal
            	// 
            	this.pPrincipal.Controls.Add(this.txtDataAlteracao);
            	this.pPrincipal.Controls.Add(this.lbDataAlteracao);
            	this.pPrincipal.Controls.Add(this.lbPosicionamentoLoja);
            	this.pPrincipal.Controls.Add(this.txtCodigo);
            	this.pPrincipal.Controls.Add(this.txtDescricao);
            	this.pPrincipal.Controls.Add(this.lbCodigo);
            	this.pPrincipal.Controls.Add(this.label6);
            	this.pPrincipal.Controls.Add(this.txtBloquearConta);
            	this.pPrincipal.Controls.Add(this.label5);
            	this.pPrincipal.Controls.Add(this.txtTamanhoMinimoSenha);
            	this.pPrincipal.Controls.Add(this.txtDiasExpirarSenha);
            	this.pPrincipal.Controls.Add(this.ckRecadastramentoApos1oAcesso);
            	this.pPrincipal.Controls.Add(this.label1);
            	this.pPrincipal.Controls.Add(this.ckSenhaAlfa);
            	this.pPrincipal.Controls.Add(this.ckExpirarSenha);
            	this.pPrincipal.Controls.Add(this.ckCaseSensitive);
            	this.pPrincipal.Controls.Add(this.txtDiasAviso);
            	this.pPrincipal.Controls.Add(this.ckRecadastrarSenha24hs);
            	this.pPrincipal.Controls.Add(this.label2);
            	this.pPrincipal.Controls.Add(this.label4);
            	this.pPrincipal.Controls.Add(this.ckAvisarSenhaExpira);
            	this.pPrincipal.Controls.Add(this.ckUtilizaHistoricoSenha);
            	this.pPrincipal.Controls.Add(this.label3);
            	this.pPrincipal.Controls.Add(this.txtQtdeRecadastramento);
            	this.pPrincipal.Size = new System.Drawing.Size(561, 299);
            	// 
            	// pPesquisa
            	// 
            	this.pPesquisa.Size = new System.Drawing.Size(652, 50);
            	// 
            	// btnProcurar
            	// 
            	this.btnProcurar.TabIndex = 1;
            	this.btnProcurar.Click += new System.EventHandler(this.btnProcurar_Click);
            	// 
            	// txtPesquisa
            	// 
            	this.txtPesquisa.TabIndex = 0;
            	// 
            	// btnBusca
            	// 
            	this.btnBusca.TabIndex = 2;
            	// 
            	// lbDataAlteracao
            	// 
            	this.lbDataAlteracao.AutoSize = true;
            	this.lbDataAlteracao.Location = new System.Drawing.Point(422, 15);
            	this.lbDataAlteracao.Name = "lbDataAlteracao";
            	this.lbDataAlteracao.Size = new System.Drawing.Size(92, 13);
            	this.lbDataAlteracao.TabIndex = 10120;
            	this.lbDataAlteracao.Tag = "2002";
            	this.lbDataAlteracao.Text = "Data de alteração";
            	// 
            	// lbPosicionamentoLoja
            	// 
            	this.lbPosicionamentoLoja.AutoSize = true;
            	this.lbPosicionamentoLoja.Location = new System.Drawing.Point(104, 15);
            	this.lbPosicionamentoLoja.Name = "lbPosicionamentoLoja";
            	this.lbPosicionamentoLoja.Size = new System.Drawing.Size(55, 13);
            	this.lbPosicionamentoLoja.TabIndex = 10118;
            	this.lbPosicionamentoLoja.Tag = "4005";
            	this.lbPosicionamentoLoja.Text = "Descrição";
            	// 
            	// lbCodigo
            	// 
            	this.lbCodigo.AutoSize = true;
            	this.lbCodigo.Location = new System.Drawing.Point(12, 15);
            	this.lbCodigo.Name = "lbCodigo";
            	this.lbCodigo.Size = new System.Drawing.Size(40, 13);
            	this.lbCodigo.TabIndex = 10117;
            	this.lbCodigo.Tag = "2001";
            	this.lbCodigo.Text = "Código";
            	// 
            	// label6
            	// 
            	this.label6.AutoSize = true;
            	this.label6.Location = new System.Drawing.Point(328, 172);
            	this.label6.Name = "label6";
            	this.label6.Size = new System.Drawing.Size(102, 13);
            	this.label6.TabIndex = 10112;
            	this.label6.Tag = "115239";
            	this.label6.Text = "tentativas incorretas";
            	// 
            	// txtBloquearConta
            	// 
            	this.txtBloquearConta.Location = new System.Drawing.Point(239, 168);
            	this.txtBloquearConta.Maximum = new decimal(new int[] {
            	            	                	20,
            	            	                	0,
            	            	                	0,
            	            	                	0});
            	this.txtBloquearConta.Minimum = new decimal(new int[] {
            	            	                	1,
            	            	                	0,
            	            	                	0,
            	            	                	0});
            	this.txtBloquearConta.Name = "txtBloquearConta";
            	this.txtBloquearConta.Size = new System.Drawing.Size(73, 20);
            	this.txtBloquearConta.TabIndex = 11;
            	this.txtBloquearConta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            	this.txtBloquearConta.Value = new decimal(new int[] {
            	            	                	1,
            	            	                	0,
            	            	                	0,
            	            	                	0});
            	this.txtBloquearConta.ValueChanged += new System.EventHandler(this.txtDiasExpirarSenha_ValueChanged);
            	this.txtBloquearConta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiasExpirarSenha_KeyPress);
            	this.txtBloquearConta.Leave += new System.EventHandler(this.txtDiasExpirarSenha_Leave);
            	// 
            	// label5
            	// 
            	this.label5.AutoSize = true;
            	this.label5.Location = new System.Drawing.Point(12, 172);
            	this.label5.Name = "label5";
            	this.label5.Size = new System.Drawing.Size(160, 13);
            	this.label5.TabIndex = 10;
            	this.label5.Tag = "115238";
            	this.label5.Text = "Bloquear conta do usuário após ";
            	// 
            	// txtTamanhoMinimoSenha
            	// 
            	this.txtTamanhoMinimoSenha.Location = new System.Drawing.Point(239, 140);
            	this.txtTamanhoMinimoSenha.Maximum = new decimal(new int[] {
            	            	                	20,
            	            	                	0,
            	            	                	0,
            	            	                	0});
            	this.txtTamanhoMinimoSenha.Minimum = new decimal(new int[] {
            	            	                	1,
            	            	                	0,
            	            	                	0,
            	            	                	0});
            	this.txtTamanhoMinimoSenha.Name = "txtTamanhoMinimoSenha";
            	this.txtTamanhoMinimoSenha.Size = new System.Drawing.Size(73, 20);
            	this.txtTamanhoMinimoSenha.TabIndex = 9;
            	this.txtTamanhoMinimoSenha.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            	this.txtTamanhoMinimoSenha.Value = new decimal(new int[] {
            	            	                	1,
            	            	                	0,
            	            	                	0,
            	            	                	0});
            	this.txtTamanhoMinimoSenha.ValueChanged += new System.EventHandler(this.txtDiasExpirarSenha_ValueChanged);
            	this.txtTamanhoMinimoSenha.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiasExpirarSenha_KeyPress);
            	this.txtTamanhoMinimoSenha.Leave += new System.EventHandler(this.txtDiasExpirarSenha_Leave);
            	// 
            	// txtDiasExpirarSenha
            	// 
            	this.txtDiasExpirarSenha.Location = new System.Drawing.Point(239, 64);
            	this.txtDiasExpirarSenha.Maximum = new decimal(new int[] {
            	            	                	9999,
            	            	                	0,
            	            	                	0,
            	            	                	0});
            	this.txtDiasExpirarSenha.Name = "txtDiasExpirarSenha";
            	this.txtDiasExpirarSenha.Size = new System.Drawing.Size(73, 20);
            	this.txtDiasExpirarSenha.TabIndex = 3;
            	this.txtDiasExpirarSenha.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            	this.txtDiasExpirarSenha.ValueChanged += new System.EventHandler(this.txtDiasExpirarSenha_ValueChanged);
            	this.txtDiasExpirarSenha.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiasExpirarSenha_KeyPress);
            	this.txtDiasExpirarSenha.Leave += new System.EventHandler(this.txtDiasExpirarSenha_Leave);
            	// 
            	// label1
            	// 
            	this.label1.AutoSize = true;
            	this.label1.Location = new System.Drawing.Point(328, 67);
            	this.label1.Name = "label1";
            	this.label1.Size = new System.Drawing.Size(61, 13);
            	this.label1.TabIndex = 10101;
            	this.label1.Tag = "115232";
            	this.label1.Text = "dias de uso";
            	// 
            	// txtDiasAviso
            	// 
            	this.txtDiasAviso.Location = new System.Drawing.Point(239, 89);
            	this.txtDiasAviso.Maximum = new decimal(new int[] {
            	            	                	9999,
            	            	                	0,
            	            	                	0,
            	            	                	0});
            	this.txtDiasAviso.Name = "txtDiasAviso";
            	this.txtDiasAviso.Size = new System.Drawing.Size(73, 20);
            	this.txtDiasAviso.TabIndex = 5;
            	this.txtDiasAviso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            	this.txtDiasAviso.ValueChanged += new System.EventHandler(this.txtDiasExpirarSenha_ValueChanged);
            	this.txtDiasAviso.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiasExpirarSenha_KeyPress);
            	this.txtDiasAviso.Leave += new System.EventHandler(this.txtDiasExpirarSenha_Leave);
            	// 
            	// label2
            	// 
            	this.label2.AutoSize = true;
            	this.label2.Location = new System.Drawing.Point(328, 92);
            	this.label2.Name = "label2";
            	this.label2.Size = new System.Drawing.Size(109, 13);
            	this.label2.TabIndex = 10104;
            	this.label2.Tag = "115234";
            	this.label2.Text = "dias de antecedência";
            	// 
            	// label4
            	// 
            	this.label4.AutoSize = true;
            	this.label4.Location = new System.Drawing.Point(328, 117);
            	this.label4.Name = "label4";
            	this.label4.Size = new System.Drawing.Size(76, 13);
            	this.label4.TabIndex = 10107;
            	this.label4.Tag = "115236";
            	this.label4.Text = "últimas senhas";
            	// 
            	// label3
            	// 
            	this.label3.AutoSize = true;
            	this.label3.Location = new System.Drawing.Point(12, 144);
            	this.label3.Name = "label3";
            	this.label3.Size = new System.Drawing.Size(204, 13);
            	this.label3.TabIndex = 8;
            	this.label3.Tag = "115237";
            	this.label3.Text = "Tamanho mínimo para cadastro de senha";
            	// 
            	// txtQtdeRecadastramento
            	// 
            	this.txtQtdeRecadastramento.Location = new System.Drawing.Point(239, 115);
            	this.txtQtdeRecadastramento.Maximum = new decimal(new int[] {
            	            	                	20,
            	            	                	0,
            	            	                	0,
            	            	                	0});
            	this.txtQtdeRecadastramento.Name = "txtQtdeRecadastramento";
            	this.txtQtdeRecadastramento.Size = new System.Drawing.Size(73, 20);
            	this.txtQtdeRecadastramento.TabIndex = 7;
            	this.txtQtdeRecadastramento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            	this.txtQtdeRecadastramento.ValueChanged += new System.EventHandler(this.txtDiasExpirarSenha_ValueChanged);
            	this.txtQtdeRecadastramento.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiasExpirarSenha_KeyPress);
            	this.txtQtdeRecadastramento.Leave += new System.EventHandler(this.txtDiasExpirarSenha_Leave);
            	// 
            	// txtDataAlteracao
            	// 
            	this.txtDataAlteracao.CausesValidation = false;
            	this.txtDataAlteracao.Enabled = false;
            	this.txtDataAlteracao.ForeColor = System.Drawing.SystemColors.WindowText;
            	this.txtDataAlteracao.Location = new System.Drawing.Point(425, 31);
            	this.txtDataAlteracao.MaxLength = 0;
            	this.txtDataAlteracao.Name = "txtDataAlteracao";
            	this.txtDataAlteracao.ReadOnly = true;
            	this.txtDataAlteracao.Size = new System.Drawing.Size(116, 20);
            	this.txtDataAlteracao.TabIndex = 10119;
            	this.txtDataAlteracao.TabStop = false;
            	this.txtDataAlteracao.Text = "27/03/2008 - 15:45";
            	// 
            	// txtCodigo
            	// 
            	this.txtCodigo.Enabled = false;
            	this.txtCodigo.Location = new System.Drawing.Point(12, 31);
            	this.txtCodigo.MaxLength = 4;
            	this.txtCodigo.Name = "txtCodigo";
            	this.txtCodigo.ShortcutsEnabled = false;
            	this.txtCodigo.Size = new System.Drawing.Size(73, 20);
            	this.txtCodigo.TabIndex = 0;
            	this.txtCodigo.TextChanged += new System.EventHandler(this.txtCodigo_TextChanged);
            	// 
            	// txtDescricao
            	// 
            	this.txtDescricao.Location = new System.Drawing.Point(104, 31);
            	this.txtDescricao.MaxLength = 50;
            	this.txtDescricao.Name = "txtDescricao";
            	this.txtDescricao.Size = new System.Drawing.Size(300, 20);
            	this.txtDescricao.TabIndex = 1;
            	this.txtDescricao.TextChanged += new System.EventHandler(this.txtCodigo_TextChanged);
            	// 
            	// ckRecadastramentoApos1oAcesso
            	// 
            	this.ckRecadastramentoApos1oAcesso.AutoSize = true;
            	this.ckRecadastramentoApos1oAcesso.Location = new System.Drawing.Point(12, 263);
            	this.ckRecadastramentoApos1oAcesso.Name = "ckRecadastramentoApos1oAcesso";
            	this.ckRecadastramentoApos1oAcesso.Size = new System.Drawing.Size(259, 17);
            	this.ckRecadastramentoApos1oAcesso.TabIndex = 15;
            	this.ckRecadastramentoApos1oAcesso.Tag = "115243";
            	this.ckRecadastramentoApos1oAcesso.Text = "Recadastramento da senha após primeiro acesso";
            	this.ckRecadastramentoApos1oAcesso.UseVisualStyleBackColor = true;
            	this.ckRecadastramentoApos1oAcesso.CheckedChanged += new System.EventHandler(this.ckExpirarSenha_CheckedChanged);
            	// 
            	// ckSenhaAlfa
            	// 
            	this.ckSenhaAlfa.AutoSize = true;
            	this.ckSenhaAlfa.Location = new System.Drawing.Point(12, 217);
            	this.ckSenhaAlfa.Name = "ckSenhaAlfa";
            	this.ckSenhaAlfa.Size = new System.Drawing.Size(244, 17);
            	this.ckSenhaAlfa.TabIndex = 13;
            	this.ckSenhaAlfa.Tag = "115242";
            	this.ckSenhaAlfa.Text = "Permite cadastramento de senha alfanumérica";
            	this.ckSenhaAlfa.UseVisualStyleBackColor = true;
            	this.ckSenhaAlfa.CheckedChanged += new System.EventHandler(this.ckExpirarSenha_CheckedChanged);
            	// 
            	// ckExpirarSenha
            	// 
            	this.ckExpirarSenha.AutoSize = true;
            	this.ckExpirarSenha.Location = new System.Drawing.Point(12, 66);
            	this.ckExpirarSenha.Name = "ckExpirarSenha";
            	this.ckExpirarSenha.Size = new System.Drawing.Size(168, 17);
            	this.ckExpirarSenha.TabIndex = 2;
            	this.ckExpirarSenha.Tag = "115231";
            	this.ckExpirarSenha.Text = "Expirar senha do usuário após";
            	this.ckExpirarSenha.UseVisualStyleBackColor = true;
            	this.ckExpirarSenha.CheckedChanged += new System.EventHandler(this.ckExpirarSenha_CheckedChanged);
            	// 
            	// ckCaseSensitive
            	// 
            	this.ckCaseSensitive.AutoSize = true;
            	this.ckCaseSensitive.Location = new System.Drawing.Point(12, 240);
            	this.ckCaseSensitive.Name = "ckCaseSensitive";
            	this.ckCaseSensitive.Size = new System.Drawing.Size(276, 17);
            	this.ckCaseSensitive.TabIndex = 14;
            	this.ckCaseSensitive.Tag = "115241";
            	this.ckCaseSensitive.Text = "Diferenciar entre caracteres maiúsculos e minúsculos";
            	this.ckCaseSensitive.UseVisualStyleBackColor = true;
            	this.ckCaseSensitive.CheckedChanged += new System.EventHandler(this.ckExpirarSenha_CheckedChanged);
            	// 
            	// ckRecadastrarSenha24hs
            	// 
            	this.ckRecadastrarSenha24hs.AutoSize = true;
            	this.ckRecadastrarSenha24hs.Location = new System.Drawing.Point(12, 194);
            	this.ckRecadastrarSenha24hs.Name = "ckRecadastrarSenha24hs";
            	this.ckRecadastrarSenha24hs.Size = new System.Drawing.Size(309, 17);
            	this.ckRecadastrarSenha24hs.TabIndex = 12;
            	this.ckRecadastrarSenha24hs.Tag = "115240";
            	this.ckRecadastrarSenha24hs.Text = "Não permite o recadastramento de senha antes de 24 horas";
            	this.ckRecadastrarSenha24hs.UseVisualStyleBackColor = true;
            	this.ckRecadastrarSenha24hs.CheckedChanged += new System.EventHandler(this.ckExpirarSenha_CheckedChanged);
            	// 
            	// ckAvisarSenhaExpira
            	// 
            	this.ckAvisarSenhaExpira.AutoSize = true;
            	this.ckAvisarSenhaExpira.Location = new System.Drawing.Point(12, 91);
            	this.ckAvisarSenhaExpira.Name = "ckAvisarSenhaExpira";
            	this.ckAvisarSenhaExpira.Size = new System.Drawing.Size(188, 17);
            	this.ckAvisarSenhaExpira.TabIndex = 4;
            	this.ckAvisarSenhaExpira.Tag = "115233";
            	this.ckAvisarSenhaExpira.Text = "Avisar que a senha irá expirar com";
            	this.ckAvisarSenhaExpira.UseVisualStyleBackColor = true;
            	this.ckAvisarSenhaExpira.CheckedChanged += new System.EventHandler(this.ckExpirarSenha_CheckedChanged);
            	// 
            	// ckUtilizaHistoricoSenha
            	// 
            	this.ckUtilizaHistoricoSenha.AutoSize = true;
            	this.ckUtilizaHistoricoSenha.Location = new System.Drawing.Point(12, 117);
            	this.ckUtilizaHistoricoSenha.Name = "ckUtilizaHistoricoSenha";
            	this.ckUtilizaHistoricoSenha.Size = new System.Drawing.Size(185, 17);
            	this.ckUtilizaHistoricoSenha.TabIndex = 6;
            	this.ckUtilizaHistoricoSenha.Tag = "115235";
            	this.ckUtilizaHistoricoSenha.Text = "Não permite recadastramento das";
            	this.ckUtilizaHistoricoSenha.UseVisualStyleBackColor = true;
            	this.ckUtilizaHistoricoSenha.CheckedChanged += new System.EventHandler(this.ckExpirarSenha_CheckedChanged);
            	// 
            	// FpoliticaSegurancaUserNegocio
            	// 
            	this.FpoliticaSegurancaUserNegocio.CamposCadastro = "*";
            	this.FpoliticaSegurancaUserNegocio.CamposListaRegistro = "*";
            	this.FpoliticaSegurancaUserNegocio.Chave = "PSU_CODIGO";
            	this.FpoliticaSegurancaUserNegocio.Codigo = null;
            	this.FpoliticaSegurancaUserNegocio.Conexao = null;
            	this.FpoliticaSegurancaUserNegocio.ControleTransacionalViaSQLTransaction = true;
            	this.FpoliticaSegurancaUserNegocio.Filtro = null;
            	this.FpoliticaSegurancaUserNegocio.IndiceAtual = "";
            	this.FpoliticaSegurancaUserNegocio.MensagemErroCadastro = null;
            	this.FpoliticaSegurancaUserNegocio.NomeCampoSequencial = null;
            	this.FpoliticaSegurancaUserNegocio.NovoRegistro = false;
            	this.FpoliticaSegurancaUserNegocio.NumeroUnidadeNegocio = 0;
            	this.FpoliticaSegurancaUserNegocio.Ordem = "PSU_CODIGO";
            	this.FpoliticaSegurancaUserNegocio.RealizaAuditoria = false;
            	this.FpoliticaSegurancaUserNegocio.StringConexao = null;
            	this.FpoliticaSegurancaUserNegocio.Tabela = "tbPoliticaSegurancaUser";
            	this.FpoliticaSegurancaUserNegocio.TrabalharDesconectado = true;
            	this.FpoliticaSegurancaUserNegocio.UltimaExcecao = null;
            	this.FpoliticaSegurancaUserNegocio.UtilizaConexaoMatriz = false;
            	this.FpoliticaSegurancaUserNegocio.UtilizaSP = false;
            	this.FpoliticaSegurancaUserNegocio.ValorCampoSequencial = 0;
            	this.FpoliticaSegurancaUserNegocio.OnCadastroVazio += new System.EventHandler(this.FpoliticaSegurancaUserNegocio_OnCadastroVazio);
            	this.FpoliticaSegurancaUserNegocio.OnDadoAtualizado += new System.EventHandler(this.FpoliticaSegurancaUserNegocio_OnDadoAtualizado);
            	this.FpoliticaSegurancaUserNegocio.OnErroCadastro += new System.EventHandler(this.FpoliticaSegurancaUserNegocio_OnErroCadastro);
            	this.FpoliticaSegurancaUserNegocio.OnErroConexao += new System.EventHandler(this.FpoliticaSegurancaUserNegocio_OnErroConexao);
            	// 
            	// frPoliticasUser
            	// 
            	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            	this.CamposPesquisaAvancada = "PSU_CODIGO [Código], PSU_DESCRICAO [Descricao]";
            	this.ClientSize = new System.Drawing.Size(652, 371);
            	this.Name = "frPoliticasUser";
            	this.Text = "Políticas de Segurança do Usuário";
            	this.pPrincipal.ResumeLayout(false);
            	this.pPrincipal.PerformLayout();
            	this.pPesquisa.ResumeLayout(false);
            	this.pPesquisa.PerformLayout();
            	((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            	((System.ComponentModel.ISupportInitialize)(this.txtBloquearConta)).EndInit();
            	((System.ComponentModel.ISupportInitialize)(this.txtTamanhoMinimoSenha)).EndInit();
            	((System.ComponentModel.ISupportInitialize)(this.txtDiasExpirarSenha)).EndInit();
            	((System.ComponentModel.ISupportInitialize)(this.txtDiasAviso)).EndInit();
            	((System.ComponentModel.ISupportInitialize)(this.txtQtdeRecadastramento)).EndInit();
            	this.ResumeLayout(false);
            	this.PerformLayout();
            }

            #endregion
    }
}
