/*
 * Edits balança records stored in the table tbBalanca (key BAL_CODIGO) through the data component
 * FBalanca, which the navegacao control drives. When FBalanca loads a record or finds the table
 * empty, its events copy the values into the code, date, IP, description and department controls.
 * Before a save, navegacao raises AntesDeSalvar, which checks every field and copies the controls
 * back into FBalanca.Entidade. Setting CancelaProximaAcao stops the save. The department combo is
 * bound by PreencheDepto when the form loads and again after the department dialog closes.
 * Database and connection failures come back through FBalanca's error events.
 */
using System;
using System.Windows.Forms;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Alnolor.MIT.Comuns.VO;

namespace MIT_MAN
{
    public class frCadBalanca : Alnolor.MIT.Comuns.Telas.frCadastroPadrao
    {
        private System.Windows.Forms.TextBox txtDescricao;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDataAlteracao;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbDepto;
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// Data component bound to navegacao. Its Entidade is the BalancaVO created in
        /// InitializeComponent, and casting it to PadraoVO reaches Data and Sequencial.
        /// </summary>
        private Alnolor.MIT.Comuns.Balanca FBalanca;
        private System.Windows.Forms.TextBox txtIP;
        private System.Windows.Forms.Label label4;
        private Button button1;
        //---------------------------------------------------------
        private System.ComponentModel.IContainer components = null;
        //--
        #region Construtores
        // Construtor default
        public frCadBalanca()
        {
            InitializeComponent();
        }

        #endregion

        #region Metodos do Formulario
        //-------------------------------------------------
        private void PreencheDepto()
        {
            //Preenche o DEPARTAMENTO
            Departamento Dep = new Departamento();
            // The combo shows DPT_NOME and returns DPT_SEQUENCIAL as SelectedValue, and that value
            // is what gets saved as CodigoDepartamento.
            System.Data.DataTable dtLoja = Dep.ListaRegistros(false).Tables[0];
            this.cbDepto.DataSource = dtLoja;
            this.cbDepto.DisplayMember = "DPT_NOME";
            this.cbDepto.ValueMember = "DPT_SEQUENCIAL";
        }

        // Faz a limpeza dos campos do cadastro caso o cadastro esteja vazio
        private void FBalanca_OnCadastroVazio(object sender, EventArgs e)
        {
            txtCodigo.Clear();
            // With no record, the date box shows the current time instead of staying blank.
            txtDataAlteracao.Text = DateTime.Now.ToString("dd/MM/yyyy - HH:mm:ss");
            txtIP.Clear();
            txtDescricao.Clear();
            // Clearing the selection means a save from this state fails the department check in
            // AntesDeSalvar.
            cbDepto.SelectedIndex = -1;
        }

        private void FBalanca_OnDadoAtualizado(object sender, System.EventArgs e)
        {
            // o código é a chave BAL_CODIGO; o sequencial é a identity da tabela
            txtCodigo.Text = FBalanca.Codigo;
            // Uses the same date pattern as the empty case, for example "05/03/2024 - 14:07:09".
            txtDataAlteracao.Text = (FBalanca.Entidade as PadraoVO).Data.ToString("dd/MM/yyyy - HH:mm:ss");
            txtIP.Text = FBalanca.Entidade.IP;
            txtDescricao.Text = FBalanca.Entidade.Descricao;
            //-
            if (FBalanca.Entidade.CodigoDepartamento > 0)
                cbDepto.SelectedValue = FBalanca.Entidade.CodigoDepartamento;
            else
                cbDepto.SelectedIndex = -1;
            // Setting cbDepto raises SelectedIndexChanged, which switches navegacao into
            // insert/edit state, so this reset has to stay after the field assignments.
            navegacao.EstadoNavegacao();
        }

        private void FBalanca_OnErroCadastro(object sender, System.EventArgs e)
        {
            // SQL Server error 547 is a constraint conflict, reported here as related records
            // blocking the delete. A null exception, a non-SQL exception, or a SqlException with
            // no errors goes to ErroConexao instead.
            if (FBalanca.UltimaExcecao != null && FBalanca.UltimaExcecao is SqlException && (FBalanca.UltimaExcecao as SqlException).Errors.Count > 0)
            {
                int codError = (FBalanca.UltimaExcecao as SqlException).Errors[0].Number;
                if (codError == 547)
                    MessageBox.Show("Não é possível excluir pois existem registros relacionados.", "Erro");
                else
                    MessageBox.Show("Ocorreu um erro durante o processo:\n\n Erro: " + codError + "\n\nErro: " + FBalanca.UltimaExcecao.Message, "Erro");
            }
            else
                ErroConexao();
        }

        private void FBalanca_OnErroConexao(object sender, System.EventArgs e)
        {
            ErroConexao();
        }

        #endregion

        private void navegacao_AntesDeSalvar(object sender, System.EventArgs e)
        {
            // Clears marks from an earlier attempt. The checks below don't return early, so every
            // bad field gets marked and focus ends on the last one that failed.
            errorProvider.Clear();

            // Codigo is assigned before ValidaCodigo runs. With MaxLength 2, the text is at most
            // two characters. An empty code gets the required message, and a code such as "70"
            // gets the 1-to-64 message.
            FBalanca.Codigo = txtCodigo.Text.Trim();            
            if (txtCodigo.Text.Trim().Length == 0 || Convert.ToInt32(txtCodigo.Text) < 0)
            {
                errorProvider.SetError(txtCodigo, "Campo de preenchimento obrigatório.");
                navegacao.CancelaProximaAcao = true;
                txtCodigo.Focus();
            }
            else
            {
                if (!FBalanca.ValidaCodigo(1, 64))
                {
                    errorProvider.SetError(txtCodigo, "O código da balança deve ser um número de 1 a 64");
                    navegacao.CancelaProximaAcao = true;
                    txtCodigo.Focus();
                }
            }

            if (!Regex.IsMatch(txtIP.Text, @"^(\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b)$"))
            {
                errorProvider.SetError(txtIP, "Defina um endereço IP ou nome de computador válido antes de salvar!!!");
                txtIP.Focus();
                navegacao.CancelaProximaAcao = true;
            }
            else
            {
                // The duplicate check runs only once the format is valid.
                if (FBalanca.ExisteBalancaComMesmoIP(txtIP.Text))
                {
                    errorProvider.SetError(txtIP, "Este endereço IP já está sendo utilizado por outra balança.");
                    txtIP.Focus();
                    navegacao.CancelaProximaAcao = true;
                }
            }

            if(cbDepto.SelectedIndex == -1)
            {
                errorProvider.SetError(cbDepto, "Por favor, informe o departamento.");
                cbDepto.Focus();
                navegacao.CancelaProximaAcao = true;
            }
            if (txtDescricao.Text.Trim().Length == 0)
            {
                errorProvider.SetError(txtDescricao, "Por favor, informe a descrição.");
                txtDescricao.Focus();
                navegacao.CancelaProximaAcao = true;
            }


            // The entity is filled even when a check above has cancelled the save. Sequencial
            // copies the typed code and is 0 when the box is blank.
            FBalanca.Codigo = txtCodigo.Text.Trim();
            (FBalanca.Entidade as PadraoVO).Sequencial = txtCodigo.Text.Trim().Length == 0 ? 0 : Convert.ToInt32(txtCodigo.Text);
            // Convert.ToInt32 of a null SelectedValue gives 0.
            FBalanca.Entidade.CodigoDepartamento = Convert.ToInt32(cbDepto.SelectedValue);
            FBalanca.Entidade.CodigoLoja = Alnolor.MIT.Comuns.InformacoesMIT.LojaLogada;
            FBalanca.Entidade.Descricao = txtDescricao.Text.Trim();
            FBalanca.Entidade.IP = txtIP.Text.Trim();
        }

        #region Funções de Campo do Formulario

        /// <summary>
        /// Cancelling keeps focus in the box. On success the code is padded to two digits, so "7"
        /// becomes "07".
        /// </summary>
        private void txtCodigo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = FazValidacoesCodigo(FBalanca, txtCodigo, errorProvider);
            if (!e.Cancel && txtCodigo.Text.Trim() != string.Empty)
                txtCodigo.Text = string.Format("{0:00}", Convert.ToInt32(txtCodigo.Text));
        }

        /// <summary>
        /// Text longer than two characters asks the user. Yes tells navegacao to ignore the edit
        /// and returns false. No marks the box and returns true, which cancels Validating. In
        /// either case the current field values are copied into the entity afterwards.
        /// </summary>
        private bool CodigoExecedeuTamanho()
        {
            bool CodigoExecedeuTamanho = false;

            if (this.txtCodigo.Text.Length > 2)
            {
                if (MessageBox.Show("Limite de códigos excedidos Deseja ignorar?", "Erro", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    navegacao.FazIgnorar();
                else
                {
                    errorProvider.SetError(this.txtCodigo, "Limite de códigos excedidos");
                    CodigoExecedeuTamanho = true;
                }
            }

            (FBalanca.Entidade as PadraoVO).Sequencial = Convert.ToInt32(txtCodigo.Text);
            FBalanca.Entidade.CodigoDepartamento = Convert.ToInt32(cbDepto.SelectedValue);
            FBalanca.Entidade.CodigoLoja = Alnolor.MIT.Comuns.InformacoesMIT.LojaLogada;
            FBalanca.Entidade.Descricao = txtDescricao.Text.Trim();
            FBalanca.Entidade.IP = txtIP.Text.Trim();

            return CodigoExecedeuTamanho;
        }


        /// <summary>
        /// ValidaChave runs first. The length check runs only when the key passed and the navigator
        /// status is not Outro.
        /// </summary>
        private bool FazValidacoesCodigo(Balanca FBalanca, TextBox txtCodigo, ErrorProvider errorProvider)
        {
            bool isCancel;
            isCancel = ValidaChave(FBalanca, txtCodigo, errorProvider, true);
            if (!isCancel && (navegacao.StatusNavegacao != Alnolor.Componentes.StatusNavegacao.Outro))
                isCancel = CodigoExecedeuTamanho();

            return isCancel;
        }

        /// <summary>
        /// Wired to the KeyPress of the code, description and IP boxes, so any typed character puts
        /// navegacao into insert/edit state.
        /// </summary>
        private void txtCodigo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Wired to cbDepto, so changing the department also starts an edit, including changes made
        /// in code.
        /// </summary>
        private void cbLoja_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Delete raises no KeyPress, so it is caught here to start an edit too.
        /// </summary>
        private void txtCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                navegacao.EstadoInsercaoEdicao();
        }


        //--------------------

        #endregion

        #region Funções da Pesquisa Rápida

        public override void PesquisaCodigo(string Codigo)
        {
            // The current code is kept so that a failed Localiza can return to the record that was
            // showing.
            int codigoAtual = Convert.ToInt32(FBalanca.Codigo);
            if (!FBalanca.Localiza(Convert.ToInt32(Codigo), null))
            {
                FBalanca.Localiza(codigoAtual, null);
                MessageBox.Show("Código não encontrado!!!", "Erro");
            }
        }

        private void btnProcurar_Click(object sender, EventArgs e)
        {
            try
            {
                // Non-numeric text throws and is reported as an invalid code. The catch also
                // covers any exception raised inside PesquisaCodigo.
                int codigo = Convert.ToInt32(txtPesquisa.Text);
                PesquisaCodigo(codigo.ToString());
            }
            catch (Exception)
            {
                MessageBox.Show("Código inválido!!!", "Erro");
                return;
            }
        }

        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
            // The selection is saved because PreencheDepto rebinds the list. A null SelectedValue
            // casts to a null int?, and nothing is restored in that case.
            var lastDepartment = (int?)cbDepto.SelectedValue;
            using (var frDepto = new frCadDepartamento())
            {
                frDepto.ShowDialog();
            }
            PreencheDepto();
            if(lastDepartment.HasValue)
                cbDepto.SelectedValue = lastDepartment;
        }

        private void frCadBalanca_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Departments are bound before FazPrimeiro, so the first record loaded can select its
        /// department in the combo.
        /// </summary>
        protected override void PreencheCamposTelaNoLoad()
        {
            // Responsável por fazer a configuração inicial do Cadastro Padrão
            base.PreencheCamposTelaNoLoad();
            //------

            // Preenche o DEPARTAMENTO
            PreencheDepto();

            this.navegacao.FazPrimeiro();
            VerificaModoPesquisa();
            // Removing before adding keeps the shared handler attached only once if this method
            // runs again. Removing a handler that isn't attached does nothing.
            txtCodigo.KeyPress -= new KeyPressEventHandler(FuncoesFormularios.txtCodigo_KeyPress);
            txtCodigo.KeyPress += new KeyPressEventHandler(FuncoesFormularios.txtCodigo_KeyPress);

            // configura os botoes do formulario
            ConfiguraBotoes(Alnolor.MIT.Comuns.Enumerates.TipoAcessoEnum.Cadastro_de_Balancas);
        }

        /// <summary>
        /// After an ignore, marks left by failed validation are cleared.
        /// </summary>
        private void navegacao_AposIgnorar(object sender, EventArgs e)
        {
            errorProvider.Clear();
        }

        /// <summary>
        /// Disposes designer components when disposing is true, then lets the base form release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Alnolor.MIT.Comuns.VO.BalancaVO balancaVO1 = new Alnolor.MIT.Comuns.VO.BalancaVO();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frCadBalanca));
            this.txtDescricao = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDataAlteracao = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbDepto = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.FBalanca = new Alnolor.MIT.Comuns.Balanca();
            this.button1 = new System.Windows.Forms.Button();
            this.pPrincipal.SuspendLayout();
            this.pPesquisa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // navegacao
            // 
            this.navegacao.Cadastro = this.FBalanca;
            this.navegacao.EditControlado = this.txtCodigo;
            this.navegacao.Location = new System.Drawing.Point(469, 50);
            this.navegacao.Size = new System.Drawing.Size(91, 243);
            this.navegacao.AntesDeSalvar += new System.EventHandler(this.navegacao_AntesDeSalvar);
            this.navegacao.AposIgnorar += new System.EventHandler(this.navegacao_AposIgnorar);
            // 
            // pPrincipal
            // 
            this.pPrincipal.Controls.Add(this.button1);
            this.pPrincipal.Controls.Add(this.txtIP);
            this.pPrincipal.Controls.Add(this.label4);
            this.pPrincipal.Controls.Add(this.cbDepto);
            this.pPrincipal.Controls.Add(this.label6);
            this.pPrincipal.Controls.Add(this.txtDescricao);
            this.pPrincipal.Controls.Add(this.label3);
            this.pPrincipal.Controls.Add(this.txtDataAlteracao);
            this.pPrincipal.Controls.Add(this.label2);
            this.pPrincipal.Controls.Add(this.txtCodigo);
            this.pPrincipal.Controls.Add(this.label1);
            this.pPrincipal.Size = new System.Drawing.Size(469, 243);
            // 
            // pPesquisa
            // 
            this.pPesquisa.Size = new System.Drawing.Size(560, 50);
            this.btnProcurar.Click += new System.EventHandler(this.btnProcurar_Click);
            // 
            // txtPesquisa
            // 
            this.txtPesquisa.MaxLength = 6;
            // 
            // txtDescricao
            // 
            this.txtDescricao.Location = new System.Drawing.Point(12, 69);
            this.txtDescricao.MaxLength = 40;
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.Size = new System.Drawing.Size(255, 20);
            this.txtDescricao.TabIndex = 1;
            this.txtDescricao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigo_KeyDown);
            this.txtDescricao.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodigo_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Descrição";
            // 
            // txtDataAlteracao
            // 
            this.txtDataAlteracao.BackColor = System.Drawing.SystemColors.Menu;
            this.txtDataAlteracao.Enabled = false;
            this.txtDataAlteracao.Location = new System.Drawing.Point(295, 26);
            this.txtDataAlteracao.Name = "txtDataAlteracao";
            this.txtDataAlteracao.ReadOnly = true;
            this.txtDataAlteracao.Size = new System.Drawing.Size(146, 20);
            this.txtDataAlteracao.TabIndex = 9;
            this.txtDataAlteracao.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(292, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Data de alteração";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Location = new System.Drawing.Point(12, 26);
            this.txtCodigo.MaxLength = 2;
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(84, 20);
            this.txtCodigo.TabIndex = 0;
            this.txtCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigo_KeyDown);
            this.txtCodigo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodigo_KeyPress);
            this.txtCodigo.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodigo_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Código";
            // 
            // cbDepto
            // 
            this.cbDepto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDepto.FormattingEnabled = true;
            this.cbDepto.Location = new System.Drawing.Point(12, 114);
            this.cbDepto.Name = "cbDepto";
            this.cbDepto.Size = new System.Drawing.Size(255, 21);
            this.cbDepto.TabIndex = 4;
            this.cbDepto.SelectedIndexChanged += new System.EventHandler(this.cbLoja_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 98);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 13);
            this.label6.TabIndex = 23;
            this.label6.Text = "Departamento";
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(295, 69);
            this.txtIP.MaxLength = 15;
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(146, 20);
            this.txtIP.TabIndex = 2;
            this.txtIP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigo_KeyDown);
            this.txtIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodigo_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(292, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 13);
            this.label4.TabIndex = 24;
            this.label4.Text = "Endereço IP";
            // 
            // FBalanca
            // 
            this.FBalanca.CamposCadastro = "*";
            this.FBalanca.CamposListaRegistro = "*";
            this.FBalanca.Chave = "BAL_CODIGO";
            this.FBalanca.Codigo = null;
            this.FBalanca.Conexao = null;
            this.FBalanca.ControleTransacionalViaSQLTransaction = true;
            balancaVO1.CodigoDepartamento = 0;
            balancaVO1.CodigoLoja = 0;
            balancaVO1.Data = new System.DateTime(0L);
            balancaVO1.Descricao = null;
            balancaVO1.DescricaoParaListas = null;
            balancaVO1.IP = null;
            balancaVO1.Sequencial = 0;
            this.FBalanca.Entidade = balancaVO1;
            this.FBalanca.Filtro = null;
            this.FBalanca.GroupBy = null;
            this.FBalanca.IndiceAtual = "";
            this.FBalanca.Join = null;
            this.FBalanca.MensagemErroCadastro = null;
            this.FBalanca.NomeCampoSequencial = null;
            this.FBalanca.NovoRegistro = false;
            this.FBalanca.Ordem = "BAL_CODIGO";
            this.FBalanca.RealizaAuditoria = false;
            this.FBalanca.StringConexao = null;
            this.FBalanca.Tabela = "tbBalanca";
            this.FBalanca.TrabalharDesconectado = true;
            this.FBalanca.UltimaExcecao = null;
            this.FBalanca.UtilizaSP = false;
            this.FBalanca.ValorCampoSequencial = 0;
            this.FBalanca.OnCadastroVazio += new System.EventHandler(this.FBalanca_OnCadastroVazio);
            this.FBalanca.OnDadoAtualizado += new System.EventHandler(this.FBalanca_OnDadoAtualizado);
            this.FBalanca.OnErroCadastro += new System.EventHandler(this.FBalanca_OnErroCadastro);
            this.FBalanca.OnErroConexao += new System.EventHandler(this.FBalanca_OnErroConexao);
            // 
            // button1
            // 
            this.button1.Image = global::MIT_MAN.Properties.Resources.net_16;
            this.button1.Location = new System.Drawing.Point(295, 112);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(146, 23);
            this.button1.TabIndex = 25;
            this.button1.Text = "Departamentos...";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frCadBalanca
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CamposPesquisaAvancada = "BAL_CODIGO [Código], BAL_DESCRICAO [Descrição], BAL_IP [IP]";
            this.ClientSize = new System.Drawing.Size(560, 315);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frCadBalanca";
            this.Text = "Cadastro de Balanças";
            this.Load += new System.EventHandler(this.frCadBalanca_Load);
            this.pPrincipal.ResumeLayout(false);
            this.pPrincipal.PerformLayout();
            this.pPesquisa.ResumeLayout(false);
            this.pPesquisa.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}
