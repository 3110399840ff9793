/*
 * Edits one MIT Cast Pro record held by the `mit` component, which the base form's `navegacao`
 * control drives. When `mit` reports loaded data, AtualizaInterface copies its Entidade into the
 * controls; when the record set is empty, mit_OnCadastroVazio clears them. Every user edit calls
 * EstadoInsercaoEdicao to move the navigator into edit state. On save, navegacao_AntesDeSalvar
 * runs a chain of validators, each setting CancelaProximaAcao on failure, and then SalvarDados
 * copies the controls and the schedule grid back into Entidade. FTipoEnvioSenha, read once at
 * load, decides whether the department combo or the department caption is enabled and whether
 * scale selection is allowed.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MIT_MAN.Properties;
using System.Drawing;

namespace MIT_MAN
{
    public class frCadMitCast : Alnolor.MIT.Comuns.Telas.frCadastroPadrao
    {
        /// <summary>
        /// Read from the first Configuracao record in PreencheCamposTelaNoLoad. It is compared
        /// against PelaBalanca to choose between the department combo and the caption group, to
        /// allow scale selection, and to require a registered department.
        /// </summary>
        private TipoEnvioSenhaEnum FTipoEnvioSenha;
        private TextBox txtDescricaoMIT;
        private Label label3;
        private TextBox txtDataAlteracaoMIT;
        private Label label2;
        private TextBox txtCodigoMIT;
        private Label label1;
        /// <summary>
        /// Assigned to navegacao.Cadastro in InitializeComponent, so the navigator loads and saves
        /// through it; its Entidade is both the source for AtualizaInterface and the target of
        /// SalvarDados.
        /// </summary>
        private MITCastPro mit;
        private Label label5;
        /// <summary>
        /// Cells are read by index throughout: 0 grade sequencial, 1 start date, 2 start time, 3
        /// has-end flag, 4 end date, 5 end time (or "---" when there is no end), 6 Agenda button, 7
        /// weekday digit string; only column 0 is visible.
        /// </summary>
        private DataGridView dgProgramacao;
        private Button btnRemover;
        private Button btnAdicionar;
        private Button btnAbaixo;
        private Button btnAcima;
        private ComboBox cbDepto;
        private CheckBox cbReiniciarProgramacaoPosTermino;
        private CheckBox cbExecutarGradeSomenteUmaVez;
        private GroupBox grpDepto;
        private GroupBox grpAssociaBalancas;
        private Button btnSelecionaBalanca;
        private TextBox txtListaBalancas;
        /// <summary>
        /// Working list of scale numbers. It is replaced by AtualizaInterface, by the selection
        /// dialog and by mit_OnCadastroVazio; SalvarDados assigns this same list object to the
        /// entity.
        /// </summary>
        private List<int> ListaBalancasSelecionadas = new List<int>();
        private GroupBox groupBox1;
        private ComboBox cbRotacao;
        private PictureBox imgRotacao;
        private GroupBox grpTecladoSenha;
        private CheckBox ckNaoUtilizado;
        private NumericUpDown edDispositivo;
        private Label lblIdentTeclado;
        private GroupBox grpNomeDeptoMit;
        private TextBox txtNomeDepto;
        private Button button1;
        private CheckBox cbExibePopUpSenha;
        private CheckBox cbPararExecucaoListaDeMusica;
        private GroupBox groupBox2;
        private Button btAssociarMusicas;
        /// <summary>
        /// Passed to the music association dialog and reset to an empty list when the record set is
        /// empty.
        /// </summary>
        private List<MITListaDeMusicaVO> ListaMusicaAssociadas { get; set; }
        private TextBox txtMacMIT;
        private Label label6;
        private DataGridViewComboBoxColumn clGrade;
        private CalendarColumn clDataInicio;
        private TimeColumn clHoraInicio;
        private DataGridViewCheckBoxColumn clPossuiDataTermino;
        private CalendarColumn clDataTermino;
        private TimeColumn clHoraTermino;
        private DataGridViewButtonColumn Agenda;
        private DataGridViewTextBoxColumn DiasSemana;
        private System.ComponentModel.IContainer components = null;

        public frCadMitCast()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebinds the combo to a fresh department table, showing DPT_NOME and returning
        /// DPT_SEQUENCIAL as SelectedValue; rebinding can change the selection, so button1_Click_1
        /// saves and restores it around this call.
        /// </summary>
        private void PreencheDepto()
        {
            Departamento depto = new Departamento();
            System.Data.DataTable dtDepartamento = depto.ListaRegistros(false).Tables[0];
            cbDepto.DataSource = dtDepartamento;
            cbDepto.DisplayMember = "DPT_NOME";
            cbDepto.ValueMember = "DPT_SEQUENCIAL";
        }

        private void frCadMIT_Load(object sender, EventArgs e)
        {
            // The load handler only checks the store connection; field filling happens in
            // PreencheCamposTelaNoLoad.
            if (!Lojas.ValidaConexaoLojaLogada())
            {
                ErroConexao();
            }
        }

        /// <summary>
        /// Order matters: the grade column must have its data source before rows show grade ids,
        /// and FTipoEnvioSenha must be read before HabilitaSelecaoBalancas and AtualizaInterface,
        /// which both test it. Any exception skips the remaining steps, is logged, and shows a
        /// database error.
        /// </summary>
        protected override void PreencheCamposTelaNoLoad()
        {
            base.PreencheCamposTelaNoLoad();
            try
            {
                PreencheDepto();
                ((TextBox)this.edDispositivo.Controls[1]).MaxLength = 2;
                // Column 0 stores GCP_SEQUENCIAL and displays GCP_DESCRICAO; the table is taken
                // before the GradeCastPro is disposed by the using block.
                using (GradeCastPro gradeCastPro = new GradeCastPro())
                {
                    ((DataGridViewComboBoxColumn)this.dgProgramacao.Columns[0]).ValueMember = "GCP_SEQUENCIAL";
                    ((DataGridViewComboBoxColumn)this.dgProgramacao.Columns[0]).DisplayMember = "GCP_DESCRICAO";
                    ((DataGridViewComboBoxColumn)this.dgProgramacao.Columns[0]).DataSource = ((Alnolor.Componentes.Cadastro)gradeCastPro).ListaRegistros(false).Tables[0];
                }
                ((DataGridViewComboBoxColumn)this.dgProgramacao.Columns[0]).DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                ((DataGridViewComboBoxColumn)this.dgProgramacao.Columns[0]).CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                Configuracao configuracao = new Configuracao();
                configuracao.Primeiro(null);
                this.FTipoEnvioSenha = configuracao.Entidade.TipoEnvioSenha;
                // Runs before AtualizaInterface so the scale group's enabled state matches the
                // freshly read send mode.
                this.HabilitaSelecaoBalancas();
                this.AtualizaInterface();
                this.ConfiguraBotoes(TipoAcessoEnum.Incluir);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.App);
                MessageBox.Show("Não foi possível acessar o banco de dados!!!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void HabilitaSelecaoBalancas()
        {
            this.grpAssociaBalancas.Enabled = this.FTipoEnvioSenha == TipoEnvioSenhaEnum.PelaBalanca && !this.mit.NovoRegistro && this.mit.QuantidadeRegistros(null) != 0;
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first failing check, so the user sees one message per
        /// save attempt. usaSenha is computed once and shared by the department and caption checks;
        /// SalvarDados runs only when every check passes.
        /// </summary>
        private void navegacao_AntesDeSalvar(object sender, EventArgs e)
        {
            bool sucesso = true;
            // A grade just picked in the grid is still in the combo's edit, which Mono does not commit on the click.
            TerminaEdicao(this.dgProgramacao);
            bool usaSenha = this.VerificaGradeComSenha();
            sucesso = this.ValidaDepartamento(usaSenha);
            sucesso = sucesso && this.ValidaDispositivo();
            sucesso = sucesso && this.ValidaDescricao();
            sucesso = sucesso && this.ValidaNomeDepto(usaSenha);
            sucesso = sucesso && this.SenhaComDepto();
            sucesso = sucesso && this.ValidaDataProgramacao(this.dgProgramacao);
            sucesso = sucesso && this.ValidaDiasSemana(this.dgProgramacao);
            sucesso = sucesso && this.ValidaMac();
            if (sucesso)
                this.SalvarDados();
        }

        /// <summary>
        /// Fails only when nothing is selected, the combo is enabled (send mode is not PelaBalanca)
        /// and a grade with password or the popup is in use; SelectedValue is reset to 0 before the
        /// message.
        /// </summary>
        public bool ValidaDepartamento(bool usaSenha)
        {
            bool flag = true;
            if (this.cbDepto.SelectedIndex == -1 && this.cbDepto.Enabled && usaSenha)
            {
                this.cbDepto.SelectedValue = (object)0;
                MessageBox.Show("Por favor, informe o departamento.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                flag = false;
                this.navegacao.CancelaProximaAcao = true;
                this.cbDepto.Focus();
            }
            return flag;
        }

        /// <summary>
        /// edDispositivo runs 0 to 99, so 0 is the only rejected value; the check is skipped when
        /// the box is disabled by "Não utilizado".
        /// </summary>
        private bool ValidaDispositivo()
        {
            bool flag = true;
            if (this.edDispositivo.Value <= 0M && this.edDispositivo.Enabled)
            {
                MessageBox.Show("O código do identificador do teclado deve ser um valor entre 1 e 99.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                flag = false;
                this.navegacao.CancelaProximaAcao = true;
                this.edDispositivo.Focus();
            }
            return flag;
        }

        /// <summary>
        /// Enabled is false whenever grpNomeDeptoMit is disabled, so the caption is required only
        /// in PelaBalanca mode and only when a password grade or the popup is in use;
        /// whitespace-only text counts as empty.
        /// </summary>
        private bool ValidaNomeDepto(bool usaSenha)
        {
            bool flag = true;
            if (this.txtNomeDepto.Enabled && this.txtNomeDepto.Text.Trim().Length == 0 && usaSenha)
            {
                MessageBox.Show("Por favor, informe a legenda do departamento.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                flag = false;
                this.navegacao.CancelaProximaAcao = true;
                this.txtNomeDepto.Focus();
            }
            return flag;
        }

        /// <summary>
        /// Always enforced; a description made only of spaces is rejected.
        /// </summary>
        private bool ValidaDescricao()
        {
            bool flag = true;
            if (this.txtDescricaoMIT.Text.Trim().Length == 0)
            {
                MessageBox.Show("Por favor, informe a descrição do MIT.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                flag = false;
                this.navegacao.CancelaProximaAcao = true;
                this.txtDescricaoMIT.Focus();
            }
            return flag;
        }

        /// <summary>
        /// In PelaBalanca mode the combo is disabled, yet at least one department must still be
        /// loaded in it for the save to proceed.
        /// </summary>
        private bool SenhaComDepto()
        {
            bool flag = true;
            if (this.FTipoEnvioSenha == TipoEnvioSenhaEnum.PelaBalanca && this.cbDepto.Items.Count <= 0)
            {
                MessageBox.Show("É necessário cadastrar ao menos um departamento, para utilizar a configuração de senha por MIT-Player.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                flag = false;
                this.navegacao.CancelaProximaAcao = true;
            }
            return flag;
        }

        /// <summary>
        /// Only rows with column 3 true are checked, and only the date part is compared. For
        /// example, start 10/05 23:00 and end 10/05 08:00 passes because both dates are equal. The
        /// first bad row stops the scan.
        /// </summary>
        private bool ValidaDataProgramacao(DataGridView dgProgramacao)
        {
            bool flag = true;
            DateTime dateTime1 = DateTime.Today;
            DateTime dateTime2 = DateTime.Today;
            DateTime dateTime3 = DateTime.Today;
            foreach (DataGridViewRow row in (IEnumerable)dgProgramacao.Rows)
            {
                if ((bool)row.Cells[3].Value)
                {
                    dateTime1 = (DateTime)row.Cells[1].Value;
                    dateTime2 = new DateTime(dateTime1.Year, dateTime1.Month, dateTime1.Day);
                    dateTime1 = (DateTime)row.Cells[4].Value;
                    dateTime3 = new DateTime(dateTime1.Year, dateTime1.Month, dateTime1.Day);
                    if (dateTime2 > dateTime3)
                    {
                        MessageBox.Show("A data de início é maior que a data de fim", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        flag = false;
                        this.navegacao.CancelaProximaAcao = true;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Checks that every weekday chosen for a row falls inside the row's start-to-end span.
        /// Only rows that have an end date, cover fewer than 7 days and do not already hold all
        /// seven digits are checked. Digits follow DayOfWeek, with Sunday as 0.
        /// </summary>
        public bool ValidaDiasSemana(DataGridView dgProgramacao)
        {
            bool flag = true;
            DateTime dateTime1 = DateTime.Today;
            DateTime dateTime2 = DateTime.Today;
            DateTime dateTime3 = DateTime.Today;
            int num1 = 0;
            int num2 = 0;
            foreach (DataGridViewRow row in (IEnumerable)dgProgramacao.Rows)
            {
                if ((bool)row.Cells[3].Value)
                {
                    dateTime1 = (DateTime)row.Cells[1].Value;
                    dateTime2 = new DateTime(dateTime1.Year, dateTime1.Month, dateTime1.Day);
                    dateTime1 = (DateTime)row.Cells[4].Value;
                    dateTime3 = new DateTime(dateTime1.Year, dateTime1.Month, dateTime1.Day);
                    num1 = (int)dateTime2.DayOfWeek;
                    num2 = (int)dateTime3.DayOfWeek;
                    // Days + 1 is the number of calendar days covered, so Monday to Sunday (6 + 1
                    // = 7) skips the check because every weekday occurs.
                    if (dateTime3.Subtract(dateTime2).Days + 1 < 7 && row.Cells[7].Value.ToString().IndexOf("0123456") < 0)
                    {
                        string str = string.Empty;
                        // Builds the digits of the covered days. For example, a Friday (5) start
                        // and a Sunday end give Days = 2 and str = "560", so an agenda of "15"
                        // fails on '1'.
                        for (int index = 0; index <= dateTime3.Subtract(dateTime2).Days; ++index)
                            str += ((num1 + index) % 7).ToString();
                        for (int index = 0; index < row.Cells[7].Value.ToString().Length; ++index)
                        {
                            if (str.IndexOf(row.Cells[7].Value.ToString()[index]) < 0)
                            {
                                MessageBox.Show("Os dias da semana configurados na agenda, estão fora da data de início e fim da execução da grade", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                flag = false;
                                this.navegacao.CancelaProximaAcao = true;
                                break;
                            }
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Copies the controls into mit.Entidade; the schedule list is rebuilt from the grid. Any
        /// exception cancels the navigator's next action, is logged, and asks the user to review
        /// the fields.
        /// </summary>
        private void SalvarDados()
        {
            try
            {
                this.mit.Entidade.Codigo = this.txtCodigoMIT.Text;
                this.mit.Entidade.Descricao = this.txtDescricaoMIT.Text;
                this.mit.Entidade.EnderecoIP = "'";
                this.mit.Entidade.EnderecoMAC = this.txtMacMIT.Text;
                // No department selected stores a null department code.
                if (this.cbDepto.SelectedIndex == -1)
                {
                    this.cbDepto.SelectedValue = (object)0;
                    this.mit.Entidade.CodigoDepartamento = new int?();
                }
                else
                    this.mit.Entidade.CodigoDepartamento = new int?(Convert.ToInt32((object)this.cbDepto.SelectedValue));
                this.mit.Entidade.CodigoLoja = InformacoesMIT.LojaLogada;
                this.mit.Entidade.ReiniciarProgramacaoPosTermino = this.cbReiniciarProgramacaoPosTermino.Checked;
                this.mit.Entidade.DesconsideraDatasProgramacao = this.cbExecutarGradeSomenteUmaVez.Checked;
                this.mit.Entidade.UsoPopupSenha = this.cbExibePopUpSenha.Checked;
                this.mit.Entidade.PausaListaMusica = this.cbPararExecucaoListaDeMusica.Checked;
                this.mit.Entidade.ListaBalancasAssociadas = this.ListaBalancasSelecionadas;
                // Combo indices 0..3 map to PosicaoDisplayEnum values 1..4; AtualizaInterface
                // applies the reverse mapping.
                this.mit.Entidade.PosicaoDisplay = (PosicaoDisplayEnum)(this.cbRotacao.SelectedIndex + 1);
                this.mit.Entidade.NomeDepartamento = this.txtNomeDepto.Text;
                this.mit.Entidade.UtilizaTeclado = !this.ckNaoUtilizado.Checked;
                // Sequencia starts at 1 and follows the grid's row order, so moving rows with
                // Acima/Abaixo changes the stored order.
                int num = 1;
                if (this.mit.Entidade.Programacao == null)
                    this.mit.Entidade.Programacao = new List<ProgramacaoMITCastProVO>();
                // The existing schedule is discarded and rebuilt in full from the grid on every
                // save.
                this.mit.Entidade.Programacao.Clear();
                // A new GUID is stored on each save, and the last request date is cleared.
                this.mit.Entidade.UltimoHashSalvo = Guid.NewGuid().ToString();
                this.mit.Entidade.DataUltimaRequisicao = new DateTime?();
                foreach (DataGridViewRow row in (IEnumerable)this.dgProgramacao.Rows)
                {
                    ProgramacaoMITCastProVO vo = new ProgramacaoMITCastProVO();
                    vo.Grade = new GradeCastProVO();
                    ((PadraoVO)vo.Grade).Sequencial = ((int)row.Cells[0].Value);
                    vo.Sequencia = num;
                    DateTime dateTime1 = (DateTime)row.Cells[1].Value;
                    DateTime dateTime2 = (DateTime)row.Cells[2].Value;
                    // Date comes from column 1 and time from column 2. For example, 10/05 plus
                    // 14:30:15 gives 10/05 14:30:15, with milliseconds dropped.
                    vo.DataInicio = new DateTime(dateTime1.Year, dateTime1.Month, dateTime1.Day, dateTime2.Hour, dateTime2.Minute, dateTime2.Second);
                    vo.PossuiDataFim = (bool)row.Cells[3].Value;
                    vo.DiasSemana = row.Cells[7].Value.ToString();
                    if (vo.PossuiDataFim)
                    {
                        dateTime1 = (DateTime)row.Cells[4].Value;
                        dateTime2 = (DateTime)row.Cells[5].Value;
                        vo.DataFim = new DateTime(dateTime1.Year, dateTime1.Month, dateTime1.Day, dateTime2.Hour, dateTime2.Minute, dateTime2.Second);
                    }
                    else
                    {
                        // A row without an end is stored with DateTime.MaxValue as its end.
                        vo.DataFim = DateTime.MaxValue;
                    }
                    this.mit.Entidade.Programacao.Add(vo);
                    ++num;
                }
            }
            catch (Exception ex)
            {
                this.navegacao.CancelaProximaAcao = true;
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.App);
                MessageBox.Show("Aconteceu um erro no cadastro!!! Verifique os campos e volte a salvar!!!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Any character key moves the navigator into edit state. Delete raises no KeyPress, so
        /// ModificacaoKeyDown covers that key separately.
        /// </summary>
        private void ModificacaoKey(object sender, KeyPressEventArgs e)
        {
            this.navegacao.EstadoInsercaoEdicao();
        }

        private void ModificacaoKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                this.navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Resets the controls when the record component reports no records. The department falls
        /// back to the first item or to no selection, and checking ckNaoUtilizado disables the
        /// keyboard identifier through its handler.
        /// </summary>
        private void mit_OnCadastroVazio(object sender, EventArgs e)
        {
            this.txtCodigoMIT.Text = string.Empty;
            this.txtDataAlteracaoMIT.Text = string.Empty;
            this.txtDescricaoMIT.Text = string.Empty;
            this.txtMacMIT.Text = string.Empty;
            this.cbDepto.SelectedIndex = this.cbDepto.Items.Count > 0 ? 0 : -1;
            // Mono can't commit a grade combo edit, so clearing in edit mode would leave a removed cell current.
            this.dgProgramacao.CancelEdit();
            this.dgProgramacao.Rows.Clear();
            this.edDispositivo.Value = 0M;
            this.cbReiniciarProgramacaoPosTermino.Checked = false;
            this.cbExecutarGradeSomenteUmaVez.Checked = false;
            this.ListaBalancasSelecionadas = new List<int>();
            this.ListaMusicaAssociadas = new List<MITListaDeMusicaVO>();
            this.cbRotacao.SelectedIndex = 0;
            this.ckNaoUtilizado.Checked = true;
            this.txtNomeDepto.Clear();
            this.AtualizaListaBalancas();
        }

        /// <summary>
        /// The department combo and the caption group are mutually exclusive. PelaBalanca enables
        /// the caption and disables the combo; any other mode does the reverse.
        /// </summary>
        private void ControleTecladoEMit()
        {
            this.grpDepto.Enabled = this.FTipoEnvioSenha != TipoEnvioSenhaEnum.PelaBalanca;
            this.cbDepto.Enabled = this.grpDepto.Enabled;
            this.grpNomeDeptoMit.Enabled = this.FTipoEnvioSenha == TipoEnvioSenhaEnum.PelaBalanca;
        }

        /// <summary>
        /// Loads every control from mit.Entidade and runs on load, on data update and after save.
        /// Setting controls fires their change handlers, which put the navigator into edit state,
        /// so the method ends with EstadoNavegacao to return it to browsing.
        /// </summary>
        private void AtualizaInterface()
        {
            List<int> intList = new List<int>();
            if (this.mit.Entidade.ListaBalancasAssociadas != null)
                intList = this.mit.Entidade.ListaBalancasAssociadas;
            this.ListaBalancasSelecionadas = intList;
            this.AtualizaListaBalancas();
            this.txtCodigoMIT.Text = this.mit.Entidade.Codigo;
            this.txtDataAlteracaoMIT.Text = this.mit.Entidade.Data.ToString("dd/MM/yyyy - HH:mm:ss");
            this.txtDescricaoMIT.Text = this.mit.Entidade.Descricao;
            this.txtMacMIT.Text = this.mit.Entidade.EnderecoMAC;
            this.cbReiniciarProgramacaoPosTermino.Checked = this.mit.Entidade.ReiniciarProgramacaoPosTermino;
            this.cbExecutarGradeSomenteUmaVez.Checked = this.mit.Entidade.DesconsideraDatasProgramacao;
            // Enum 1..4 becomes combo index 0..3.
            this.cbRotacao.SelectedIndex = (int)this.mit.Entidade.PosicaoDisplay - 1;
            this.cbExibePopUpSenha.Checked = this.mit.Entidade.UsoPopupSenha;
            this.cbPararExecucaoListaDeMusica.Checked = this.mit.Entidade.PausaListaMusica;
            // The caption is shown only in PelaBalanca mode and cleared otherwise, so saving in
            // another mode stores an empty caption.
            if (this.FTipoEnvioSenha == TipoEnvioSenhaEnum.PelaBalanca)
                this.txtNomeDepto.Text = this.mit.Entidade.NomeDepartamento;
            else
                this.txtNomeDepto.Text = string.Empty;
            // Mono can't commit a grade combo edit, so clearing in edit mode would leave a removed cell current.
            this.dgProgramacao.CancelEdit();
            this.dgProgramacao.Rows.Clear();
            if (this.mit.Entidade.Programacao != null)
            {
                foreach (ProgramacaoMITCastProVO vo in (IEnumerable<ProgramacaoMITCastProVO>)this.mit.Entidade.Programacao)
                {
                    this.dgProgramacao.Rows.Add();
                    this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[0].Value = (object)((PadraoVO)vo.Grade).Sequencial;
                    // The same DateTime goes into both the date and the time cell; SalvarDados
                    // later takes the date part from column 1 and the time part from column 2.
                    this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[1].Value = (object)vo.DataInicio;
                    this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[2].Value = (object)vo.DataInicio;
                    this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[3].Value = (object)vo.PossuiDataFim;
                    if (vo.PossuiDataFim)
                    {
                        this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[4].Value = (object)vo.DataFim;
                        this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[5].Value = (object)vo.DataFim;
                    }
                    else
                    {
                        // "---" fills the end cells when there is no end; these cells are read as
                        // DateTime only when column 3 is true.
                        this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[4].Value = (object)"---";
                        this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[5].Value = (object)"---";
                    }
                    this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[7].Value = (object)vo.DiasSemana;
                }
                // The first row's grade edit began as the row went in, before its grade was set, so the combo shows
                // another grade; the edit is dropped and the next one starts on the row's grade.
                this.dgProgramacao.CancelEdit();
            }
            this.ckNaoUtilizado.Checked = !this.mit.Entidade.UtilizaTeclado;
            // A stored department is selected only while the combo is enabled; otherwise the
            // selection is cleared, as in SalvarDados.
            if (this.mit.Entidade.CodigoDepartamento.HasValue && this.cbDepto.Enabled)
            {
                this.cbDepto.SelectedValue = (object)this.mit.Entidade.CodigoDepartamento;
            }
            else
            {
                this.cbDepto.SelectedIndex = -1;
                this.cbDepto.SelectedValue = (object)0;
            }
            this.navegacao.EstadoNavegacao();
        }

        private void mit_OnDadoAtualizado(object sender, EventArgs e)
        {
            this.AtualizaInterface();
        }

        private void mit_OnErroConexao(object sender, EventArgs e)
        {
            this.ErroConexao();
        }

        /// <summary>
        /// Remembers the current code, then looks up the requested one padded to six digits (42
        /// becomes "000042"). On a miss it relocates to the previous record and reports the error.
        /// A non-numeric code throws from Convert.ToInt32.
        /// </summary>
        public override void PesquisaCodigo(string Codigo)
        {
            int num = Convert.ToInt32(this.mit.Entidade.Codigo);
            if (!this.mit.Localiza(this.navegacao.Cadastro.Chave, string.Format("{0:000000}", Convert.ToInt32(Codigo)), null))
            {
                this.mit.Localiza(this.navegacao.Cadastro.Chave, string.Format("{0:000000}", num), null);
                MessageBox.Show("Código não encontrado!!!", "Erro");
            }
        }

        /// <summary>
        /// Parsing first normalizes the input, so "0042" is searched as 42 and then "000042"; any
        /// exception, including a failed parse, shows "Código inválido".
        /// </summary>
        private void btnProcurar_Click(object sender, EventArgs e)
        {
            try
            {
                int num = Convert.ToInt32(this.txtPesquisa.Text);
                this.PesquisaCodigo(num.ToString());
            }
            catch
            {
                MessageBox.Show("Código inválido!!!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// FazValidacoesCodigo returns true when the code is invalid, which cancels leaving the
        /// box. A valid, non-empty code is rewritten with six digits, for example 7 becomes
        /// "000007".
        /// </summary>
        private void txtCodigoMIT_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = this.FazValidacoesCodigo(this.mit, this.txtCodigoMIT, this.errorProvider);
            if (!e.Cancel && this.txtCodigoMIT.Text.Trim() != string.Empty)
                this.txtCodigoMIT.Text = string.Format("{0:000000}", Convert.ToInt32(this.txtCodigoMIT.Text));
        }

        /// <summary>
        /// Returns true on failure. The check runs in three steps: ValidaChave first, then, if the
        /// key is numeric and still accepted, ChecaExistenciaCodigoEntreLightEPro (a true result is
        /// reported as already registered), and finally the length limit, except while an existing
        /// record is being altered.
        /// </summary>
        private bool FazValidacoesCodigo(MITCastPro mit, TextBox txtCodigoMIT, ErrorProvider errorProvider)
        {
            using (MITCastPro mitCastPro = new MITCastPro())
            {
                int num;
                bool flag = this.ValidaChave(mit, txtCodigoMIT, errorProvider, true);
                if (!flag && int.TryParse(txtCodigoMIT.Text, out num))
                {
                    flag = mitCastPro.ChecaExistenciaCodigoEntreLightEPro(num);
                    if (flag)
                    {
                        MessageBox.Show("Código já cadastrado.");
                    }
                }
                if (!flag && this.navegacao.StatusNavegacao != StatusNavegacao.Alterando)
                    flag = this.CodigoExecedeuTamanho();
                return flag;
            }
        }

        /// <summary>
        /// MaxLength limits only typed input, so this catches longer text set in code, such as the
        /// generated code in navegacao_AposIncluir. Answering Yes calls FazIgnorar and accepts;
        /// answering No flags the box and fails.
        /// </summary>
        private bool CodigoExecedeuTamanho()
        {
            bool flag = false;
            if (this.txtCodigoMIT.Text.Length > 6)
            {
                if (MessageBox.Show("Limite de códigos excedidos Deseja ignorar?", "Erro", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    this.navegacao.FazIgnorar();
                else
                {
                    this.errorProvider.SetError(this.txtCodigoMIT, "Limite de códigos excedidos");
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// After a successful validation the code can no longer be edited.
        /// </summary>
        private void txtCodigoMIT_Validated(object sender, EventArgs e)
        {
            this.txtCodigoMIT.Enabled = false;
        }

        private void navegacao_AposSalvar(object sender, EventArgs e)
        {
            this.AtualizaInterface();
        }

        /// <summary>
        /// Appends a row that starts now, has no end and runs all seven weekdays ("0123456"). Its
        /// grade is the first GradeCastPro record, used only if its Sequencial is positive. The new
        /// row's grade cell is then made current and opened for editing.
        /// </summary>
        private void btnAdicionar_Click(object sender, EventArgs e)
        {
            this.navegacao.EstadoInsercaoEdicao();
            this.dgProgramacao.ClearSelection();
            this.dgProgramacao.Rows.Add();
            this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[1].Value = (object)DateTime.Now;
            this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[2].Value = (object)DateTime.Now;
            this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[3].Value = (object)false;
            this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[4].Value = (object)null;
            this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[5].Value = (object)null;
            this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[7].Value = (object)"0123456";
            this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[0].Selected = true;
            GradeCastPro gradeCastPro = new GradeCastPro();
            gradeCastPro.Primeiro(null);
            if (gradeCastPro.Entidade.Sequencial > 0)
                this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[0].Value = (object)gradeCastPro.Entidade.Sequencial;
            // A grid with no current cell makes the first cell of the incoming row current, already in edit.
            TerminaEdicao(this.dgProgramacao);
            this.dgProgramacao.CurrentCell = this.dgProgramacao.Rows[this.dgProgramacao.Rows.Count - 1].Cells[0];
            this.dgProgramacao.Focus();
            this.dgProgramacao.Refresh();
            this.dgProgramacao.BeginEdit(true);
        }

        /// <summary>
        /// The row is captured before the edit ends and the current cell is cleared, so it is
        /// removed while no cell is current.
        /// </summary>
        private void btnRemover_Click(object sender, EventArgs e)
        {
            if (this.dgProgramacao.CurrentRow == null)
                return;
            DataGridViewRow linha = this.dgProgramacao.CurrentRow;
            TerminaEdicao(this.dgProgramacao);
            this.dgProgramacao.CurrentCell = null;
            this.dgProgramacao.Rows.Remove(linha);
            this.navegacao.EstadoInsercaoEdicao();
        }

        private void dgProgramacao_MouseDown(object sender, MouseEventArgs e)
        {
            TerminaEdicao(this.dgProgramacao);
        }

        private void dgProgramacao_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            IniciaComboNoValorDaCelula(this.dgProgramacao, e);
        }

        private void dgProgramacao_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            MostraNomeNaColuna(this.clGrade, e);
        }

        /// <summary>
        /// Every value change flags editing. Toggling column 3 fills the end cells with now when it
        /// turns on, or with "---" when it turns off; header events (row -1) are ignored.
        /// </summary>
        private void dgProgramacao_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.navegacao.EstadoInsercaoEdicao();
            if (e.ColumnIndex != 3 || e.RowIndex < 0)
                return;
            if ((bool)this.dgProgramacao.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)
            {
                this.dgProgramacao.Rows[e.RowIndex].Cells[4].Value = (object)DateTime.Now;
                this.dgProgramacao.Rows[e.RowIndex].Cells[5].Value = (object)DateTime.Now;
            }
            else
            {
                this.dgProgramacao.Rows[e.RowIndex].Cells[4].Value = (object)"---";
                this.dgProgramacao.Rows[e.RowIndex].Cells[5].Value = (object)"---";
            }
        }

        /// <summary>
        /// Returns true at once when the password popup is checked. Otherwise it looks up each
        /// row's grade by GCP_SEQUENCIAL and stops at the first whose Modelo RecuperaGradeComSenha
        /// accepts. An empty grid returns false.
        /// </summary>
        private bool VerificaGradeComSenha()
        {
            if (this.cbExibePopUpSenha.Checked)
                return true;
            bool flag = false;
            int index;
            using (GradeCastPro gradeCastPro = new GradeCastPro())
            {
                for (int rowIndex = 0; rowIndex < this.dgProgramacao.Rows.Count; ++rowIndex)
                {
                    // Convert.ToInt32 turns a null grade cell into 0, which filters on
                    // GCP_SEQUENCIAL = 0.
                    index = Convert.ToInt32(this.dgProgramacao.Rows[rowIndex].Cells[this.clGrade.Index].Value);
                    ((Alnolor.Componentes.Cadastro)gradeCastPro).Filtro = string.Format("GCP_SEQUENCIAL = {0}", index);
                    gradeCastPro.Primeiro(null);
                    if (Enumerador.RecuperaGradeComSenha(gradeCastPro.Entidade.Modelo))
                    {
                        flag = true;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Inserts a copy of the current row at indiceRowParaInserir, copies the cell values
        /// (skipping the button column 6), removes the original and makes column 0 of
        /// indiceRowCorrente current. Moving down from row 2 inserts at 4, and removing row 2
        /// shifts the copy to 3.
        /// </summary>
        private void MovimentaLinhas(int indiceRowParaInserir, int indiceRowCorrente)
        {
            // The source row is taken before the insert, which shifts it when it goes in above it. It is removed with no
            // current cell, so the grid does not try to move the current cell to another row.
            DataGridViewRow origem = this.dgProgramacao.CurrentRow;
            TerminaEdicao(this.dgProgramacao);
            this.dgProgramacao.Rows.InsertCopy(origem.Index, indiceRowParaInserir);
            this.dgProgramacao.Rows[indiceRowParaInserir].Cells[0].Value = origem.Cells[0].Value;
            this.dgProgramacao.Rows[indiceRowParaInserir].Cells[1].Value = origem.Cells[1].Value;
            this.dgProgramacao.Rows[indiceRowParaInserir].Cells[2].Value = origem.Cells[2].Value;
            this.dgProgramacao.Rows[indiceRowParaInserir].Cells[3].Value = origem.Cells[3].Value;
            this.dgProgramacao.Rows[indiceRowParaInserir].Cells[4].Value = origem.Cells[4].Value;
            this.dgProgramacao.Rows[indiceRowParaInserir].Cells[5].Value = origem.Cells[5].Value;
            this.dgProgramacao.Rows[indiceRowParaInserir].Cells[7].Value = origem.Cells[7].Value;
            this.dgProgramacao.CurrentCell = null;
            this.dgProgramacao.Rows.Remove(origem);
            this.dgProgramacao.CurrentCell = this.dgProgramacao.Rows[indiceRowCorrente].Cells[0];
            this.navegacao.EstadoInsercaoEdicao();
        }

        private void btnAcima_Click(object sender, EventArgs e)
        {
            if (this.dgProgramacao.CurrentRow == null || this.dgProgramacao.Rows.Count <= 1 || this.dgProgramacao.CurrentRow.Index == 0)
                return;
            // Moving up from row i inserts at i-1, which pushes the original to i+1 before it is
            // removed, leaving the copy at i-1.
            this.MovimentaLinhas(this.dgProgramacao.CurrentRow.Index - 1, this.dgProgramacao.CurrentRow.Index - 1);
        }

        private void btnAbaixo_Click(object sender, EventArgs e)
        {
            if (this.dgProgramacao.CurrentRow == null || this.dgProgramacao.Rows.Count <= 1 || this.dgProgramacao.CurrentRow.Index == this.dgProgramacao.Rows.Count - 1)
                return;
            // Insert index is i+2 because the copy must land below the next row; once the original
            // at i is removed it sits at i+1.
            this.MovimentaLinhas(this.dgProgramacao.CurrentRow.Index + 2, this.dgProgramacao.CurrentRow.Index + 1);
        }

        private void cbDepto_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.navegacao.EstadoInsercaoEdicao();
        }

        private void cbReiniciarProgramacaoPosTermino_CheckedChanged(object sender, EventArgs e)
        {
            this.navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Running each grade once forces the restart option on and locks it; unchecking only
        /// unlocks it and leaves its value as is.
        /// </summary>
        private void cbExecutarGradeSomenteUmaVez_CheckedChanged(object sender, EventArgs e)
        {
            this.navegacao.EstadoInsercaoEdicao();
            if (this.cbExecutarGradeSomenteUmaVez.Checked)
            {
                this.cbReiniciarProgramacaoPosTermino.Checked = true;
                this.cbReiniciarProgramacaoPosTermino.Enabled = false;
            }
            else
                this.cbReiniciarProgramacaoPosTermino.Enabled = true;
        }

        /// <summary>
        /// Empty text is replaced with Minimum (0 here), which ValidaDispositivo rejects while the
        /// box is enabled.
        /// </summary>
        private void edDispositivo_Leave(object sender, EventArgs e)
        {
            if ((sender as NumericUpDown).Text.Length == 0)
                (sender as NumericUpDown).Text = (sender as NumericUpDown).Minimum.ToString();
        }

        private void edDispositivo_ValueChanged(object sender, EventArgs e)
        {
            this.navegacao.EstadoInsercaoEdicao();
        }

        private void edDispositivo_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Opens scale selection seeded with the current list, the record's Sequencial and the
        /// MITCastPro player type. Only OK replaces the list and flags editing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            using (frSelecionaBalancas frSelecionaBalancas = new frSelecionaBalancas(this.ListaBalancasSelecionadas, this.mit.Entidade.Sequencial, TipoMITPlayer.MITCastPro))
            {
                if (frSelecionaBalancas.ShowDialog() != DialogResult.OK)
                    return;
                this.ListaBalancasSelecionadas = frSelecionaBalancas.RetornaListaBalancasSelecionadas();
                this.AtualizaListaBalancas();
            }
            this.navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Builds "Balanças: " followed by two-digit numbers separated by commas. For example, [3,
        /// 12] gives "Balanças: 03,12"; the trailing comma is removed, and an empty or null list
        /// leaves only the prefix.
        /// </summary>
        private void AtualizaListaBalancas()
        {
            this.txtListaBalancas.Text = "Balanças: ";
            if (this.ListaBalancasSelecionadas == null)
                return;
            foreach (int num in this.ListaBalancasSelecionadas)
                this.txtListaBalancas.Text += num.ToString("00") + ",";
            if (this.ListaBalancasSelecionadas.Count <= 0)
                return;
            this.txtListaBalancas.Text = this.txtListaBalancas.Text.Remove(this.txtListaBalancas.Text.LastIndexOf(","));
        }

        /// <summary>
        /// Every navigator state change re-evaluates scale selection and the department/caption
        /// exclusivity.
        /// </summary>
        private void navegacao_OnAlteracaoEstadoNavegacao(object sender, EventArgs e)
        {
            this.HabilitaSelecaoBalancas();
            this.ControleTecladoEMit();
        }

        /// <summary>
        /// Indices 0..3 show their position image, any other index (such as -1) clears it, and the
        /// change flags editing.
        /// </summary>
        private void cbRotacao_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbRotacao.SelectedIndex == 0)
            {
                this.imgRotacao.Image = (Image)Resources.Posicao1;
            }
            else if (this.cbRotacao.SelectedIndex == 1)
            {
                this.imgRotacao.Image = (Image)Resources.Posicao2;
            }
            else if (this.cbRotacao.SelectedIndex == 2)
            {
                this.imgRotacao.Image = (Image)Resources.Posicao3;
            }
            else if (this.cbRotacao.SelectedIndex == 3)
            {
                this.imgRotacao.Image = (Image)Resources.Posicao4;
            }
            else
            {
                this.imgRotacao.Image = null;
            }
            this.navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Unchecking "Não utilizado" enables the keyboard identifier, which ValidaDispositivo then
        /// requires to be nonzero.
        /// </summary>
        private void ckNaoUtilizado_CheckedChanged(object sender, EventArgs e)
        {
            this.edDispositivo.Enabled = !this.ckNaoUtilizado.Checked;
            this.lblIdentTeclado.Enabled = !this.ckNaoUtilizado.Checked;
            this.navegacao.EstadoInsercaoEdicao();
        }

        private void txtNomeDepto_TextChanged(object sender, EventArgs e)
        {
            this.navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Keeps the selected department id across the department form, reloads the combo because
        /// departments may have changed, and reselects the id when one was set.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            int? idSelect = (int?)this.cbDepto.SelectedValue;
            using (frCadDepartamento frCadDepartamento = new frCadDepartamento())
                frCadDepartamento.ShowDialog();
            this.PreencheDepto();
            if (idSelect.GetValueOrDefault() != -1 && idSelect.HasValue)
                this.cbDepto.SelectedValue = idSelect;
        }

        /// <summary>
        /// Both an empty address and a malformed one give the same message, cancel the action and
        /// focus the box.
        /// </summary>
        private bool ValidaMac()
        {
            if (this.txtMacMIT.Text.Trim().Length == 0)
            {
                MessageBox.Show("Por favor, verifique o MAC Address informado.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.navegacao.CancelaProximaAcao = true;
                this.txtMacMIT.Focus();
                return false;
            }
            if (this.FormataEValidaMacAddress())
                return true;
            MessageBox.Show("Por favor, verifique o MAC Address informado.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            this.navegacao.CancelaProximaAcao = true;
            this.txtMacMIT.Focus();
            return false;
        }

        /// <summary>
        /// Spaces and colons become hyphens, and the normalized text is written back to the box.
        /// Exactly five hyphens and twelve hex digits are required; for example "aa:bb:cc:dd:ee:ff"
        /// becomes "aa-bb-cc-dd-ee-ff" and passes.
        /// </summary>
        private bool FormataEValidaMacAddress()
        {
            this.txtMacMIT.Text = this.txtMacMIT.Text.Trim().Replace(" ", "-").Replace(":", "-");
            int num = this.txtMacMIT.Text.Count<char>(x => x == '-');
            if (num != 5)
                return false;
            string input = this.txtMacMIT.Text.Replace("-", string.Empty);
            return new System.Text.RegularExpressions.Regex("^[a-fA-F0-9]{12}$").IsMatch(input);
        }

        /// <summary>
        /// Each cell validation re-applies the department/caption exclusivity and flags editing.
        /// </summary>
        private void dgProgramacao_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            this.ControleTecladoEMit();
            this.navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Clicking the grade column flags editing. The Agenda button opens the weekday dialog
        /// seeded from column 7 and writes its DiasExibicao back however the dialog closes; header
        /// clicks are ignored.
        /// </summary>
        private void dgProgramacao_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
                this.navegacao.EstadoInsercaoEdicao();
            if (!(this.dgProgramacao.Columns[e.ColumnIndex].Name == "Agenda") || e.RowIndex == -1)
                return;
            using (frDiasSemana frDiasSemana = new frDiasSemana())
            {
                frDiasSemana.DiasExibicao = this.dgProgramacao.Rows[e.RowIndex].Cells[7].Value.ToString();
                frDiasSemana.ShowDialog();
                this.dgProgramacao.Rows[e.RowIndex].Cells[7].Value = (object)frDiasSemana.DiasExibicao;
            }
        }

        private void cbExibePopUpSenha_CheckedChanged(object sender, EventArgs e)
        {
            this.navegacao.EstadoInsercaoEdicao();
        }

        private void cbPararExecucaoListaDeMusica_CheckedChanged(object sender, EventArgs e)
        {
            this.navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// The dialog receives the list object itself, and editing is flagged however the dialog
        /// closes.
        /// </summary>
        private void btAssociarMusicas_Click(object sender, EventArgs e)
        {
            using (frAssociarListasDeMusicas frAssociarListasDeMusicas = new frAssociarListasDeMusicas())
            {
                frAssociarListasDeMusicas.ListaAssociadasAoPlayer = this.ListaMusicaAssociadas;
                frAssociarListasDeMusicas.ShowDialog();
                this.navegacao.EstadoInsercaoEdicao();
            }
        }

        /// <summary>
        /// A newly inserted record gets its code from MITPlayerLight, which can be longer than
        /// MaxLength and is then caught by CodigoExecedeuTamanho.
        /// </summary>
        private void navegacao_AposIncluir(object sender, EventArgs e)
        {
            using (MITPlayerLight mitPlayerLight = new MITPlayerLight())
                this.txtCodigoMIT.Text = mitPlayerLight.ProximoCodigoCadastroLightCast().ToString();
        }

        /// <summary>
        /// Disposes the designer container before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires navegacao to `mit` (table tbMITCastPro keyed and ordered
        /// by MCP_CODIGO) with the code box as its controlled edit. It also attaches every handler
        /// above, so any new handler must be subscribed here to run.
        /// </summary>
        private void InitializeComponent()
        {
            MitCastProVO mitCastProVO1 = new MitCastProVO();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frCadMitCast));
            this.label1 = new Label();
            this.txtCodigoMIT = new TextBox();
            this.txtDataAlteracaoMIT = new TextBox();
            this.label2 = new Label();
            this.txtDescricaoMIT = new TextBox();
            this.label3 = new Label();
            this.mit = new MITCastPro();
            this.dgProgramacao = new DataGridView();
            this.clGrade = new DataGridViewComboBoxColumn();
            this.clDataInicio = new CalendarColumn();
            this.clHoraInicio = new TimeColumn();
            this.clPossuiDataTermino = new DataGridViewCheckBoxColumn();
            this.clDataTermino = new CalendarColumn();
            this.clHoraTermino = new TimeColumn();
            this.Agenda = new DataGridViewButtonColumn();
            this.DiasSemana = new DataGridViewTextBoxColumn();
            this.label5 = new Label();
            this.btnRemover = new Button();
            this.btnAdicionar = new Button();
            this.btnAbaixo = new Button();
            this.btnAcima = new Button();
            this.cbDepto = new ComboBox();
            this.cbReiniciarProgramacaoPosTermino = new CheckBox();
            this.cbExecutarGradeSomenteUmaVez = new CheckBox();
            this.grpDepto = new GroupBox();
            this.button1 = new Button();
            this.grpTecladoSenha = new GroupBox();
            this.edDispositivo = new NumericUpDown();
            this.lblIdentTeclado = new Label();
            this.ckNaoUtilizado = new CheckBox();
            this.grpAssociaBalancas = new GroupBox();
            this.txtListaBalancas = new TextBox();
            this.btnSelecionaBalanca = new Button();
            this.groupBox1 = new GroupBox();
            this.imgRotacao = new PictureBox();
            this.cbRotacao = new ComboBox();
            this.grpNomeDeptoMit = new GroupBox();
            this.txtNomeDepto = new TextBox();
            this.cbExibePopUpSenha = new CheckBox();
            this.cbPararExecucaoListaDeMusica = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.btAssociarMusicas = new Button();
            this.txtMacMIT = new TextBox();
            this.label6 = new Label();
            this.pPrincipal.SuspendLayout();
            this.pPesquisa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgProgramacao)).BeginInit();
            this.grpDepto.SuspendLayout();
            this.grpTecladoSenha.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edDispositivo)).BeginInit();
            this.grpAssociaBalancas.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgRotacao)).BeginInit();
            this.grpNomeDeptoMit.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // navegacao
            // 
            this.navegacao.Cadastro = this.mit;
            this.navegacao.EditControlado = this.txtCodigoMIT;
            this.navegacao.Location = new Point(700, 50);
            this.navegacao.Size = new Size(91, 528);
            this.navegacao.TabIndex = 0;
            this.navegacao.OnAlteracaoEstadoNavegacao += new EventHandler(this.navegacao_OnAlteracaoEstadoNavegacao);
            this.navegacao.AntesDeSalvar += new EventHandler(this.navegacao_AntesDeSalvar);
            this.navegacao.AposIncluir += new EventHandler(this.navegacao_AposIncluir);
            this.navegacao.AposSalvar += new EventHandler(this.navegacao_AposSalvar);
            // 
            // pPrincipal
            // 
            this.pPrincipal.Controls.Add(this.label6);
            this.pPrincipal.Controls.Add(this.txtMacMIT);
            this.pPrincipal.Controls.Add(this.groupBox2);
            this.pPrincipal.Controls.Add(this.cbPararExecucaoListaDeMusica);
            this.pPrincipal.Controls.Add(this.cbExibePopUpSenha);
            this.pPrincipal.Controls.Add(this.grpNomeDeptoMit);
            this.pPrincipal.Controls.Add(this.grpTecladoSenha);
            this.pPrincipal.Controls.Add(this.groupBox1);
            this.pPrincipal.Controls.Add(this.grpAssociaBalancas);
            this.pPrincipal.Controls.Add(this.grpDepto);
            this.pPrincipal.Controls.Add(this.cbExecutarGradeSomenteUmaVez);
            this.pPrincipal.Controls.Add(this.cbReiniciarProgramacaoPosTermino);
            this.pPrincipal.Controls.Add(this.btnAcima);
            this.pPrincipal.Controls.Add(this.btnAbaixo);
            this.pPrincipal.Controls.Add(this.btnRemover);
            this.pPrincipal.Controls.Add(this.btnAdicionar);
            this.pPrincipal.Controls.Add(this.label5);
            this.pPrincipal.Controls.Add(this.dgProgramacao);
            this.pPrincipal.Controls.Add(this.txtDescricaoMIT);
            this.pPrincipal.Controls.Add(this.label3);
            this.pPrincipal.Controls.Add(this.txtDataAlteracaoMIT);
            this.pPrincipal.Controls.Add(this.label2);
            this.pPrincipal.Controls.Add(this.txtCodigoMIT);
            this.pPrincipal.Controls.Add(this.label1);
            this.pPrincipal.Size = new Size(700, 528);
            // 
            // pPesquisa
            // 
            this.pPesquisa.Size = new Size(791, 50);
            // 
            // btnProcurar
            // 
            this.btnProcurar.TabIndex = 1;
            this.btnProcurar.Click += new EventHandler(this.btnProcurar_Click);
            // 
            // txtPesquisa
            // 
            this.txtPesquisa.MaxLength = 6;
            this.txtPesquisa.Size = new Size(203, 20);
            this.txtPesquisa.TabIndex = 0;
            // 
            // btnBusca
            // 
            this.btnBusca.Location = new Point(710, 13);
            this.btnBusca.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Código";
            // 
            // txtCodigoMIT
            // 
            this.txtCodigoMIT.Enabled = false;
            this.txtCodigoMIT.Location = new Point(6, 25);
            this.txtCodigoMIT.MaxLength = 6;
            this.txtCodigoMIT.Name = "txtCodigoMIT";
            this.txtCodigoMIT.Size = new Size(68, 20);
            this.txtCodigoMIT.TabIndex = 0;
            this.txtCodigoMIT.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodigoMIT_Validating);
            this.txtCodigoMIT.Validated += new EventHandler(this.txtCodigoMIT_Validated);
            // 
            // txtDataAlteracaoMIT
            // 
            this.txtDataAlteracaoMIT.BackColor = SystemColors.Menu;
            this.txtDataAlteracaoMIT.Enabled = false;
            this.txtDataAlteracaoMIT.Location = new Point(592, 25);
            this.txtDataAlteracaoMIT.Name = "txtDataAlteracaoMIT";
            this.txtDataAlteracaoMIT.Size = new Size(101, 20);
            this.txtDataAlteracaoMIT.TabIndex = 5;
            this.txtDataAlteracaoMIT.Text = "24/06/2010 08:21";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(589, 9);
            this.label2.Name = "label2";
            this.label2.Size = new Size(92, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Data de alteração";
            // 
            // txtDescricaoMIT
            // 
            this.txtDescricaoMIT.Location = new Point(80, 25);
            this.txtDescricaoMIT.Name = "txtDescricaoMIT";
            this.txtDescricaoMIT.Size = new Size(260, 20);
            this.txtDescricaoMIT.TabIndex = 1;
            this.txtDescricaoMIT.KeyDown += new KeyEventHandler(this.ModificacaoKeyDown);
            this.txtDescricaoMIT.KeyPress += new KeyPressEventHandler(this.ModificacaoKey);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(77, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(55, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Descrição";
            // 
            // mit
            // 
            this.mit.CamposCadastro = "*";
            this.mit.CamposListaRegistro = "*";
            this.mit.Chave = "MCP_CODIGO";
            this.mit.Codigo = null;
            this.mit.Conexao = null;
            this.mit.ControleTransacionalViaSQLTransaction = true;
            mitCastProVO1.Codigo = null;
            mitCastProVO1.CodigoDepartamento = null;
            mitCastProVO1.CodigoLoja = 1;
            mitCastProVO1.Data = new DateTime(0L);
            mitCastProVO1.DataUltimaAtualizacao = new DateTime(0L);
            mitCastProVO1.DataUltimaRequisicao = null;
            mitCastProVO1.DesconsideraDatasProgramacao = false;
            mitCastProVO1.Descricao = null;
            mitCastProVO1.EnderecoIP = null;
            mitCastProVO1.EnderecoMAC = null;
            mitCastProVO1.HistoricoSenha = null;
            mitCastProVO1.ListaBalancasAssociadas = null;
            mitCastProVO1.NomeDepartamento = null;
            mitCastProVO1.PausaListaMusica = false;
            mitCastProVO1.PosicaoDisplay = (PosicaoDisplayEnum)1;
            mitCastProVO1.Programacao = null;
            mitCastProVO1.ReiniciarProgramacaoPosTermino = false;
            mitCastProVO1.Sequencial = 0;
            mitCastProVO1.UltimaSenhaNormal = null;
            mitCastProVO1.UltimaSenhaPreferencial = null;
            mitCastProVO1.UltimaSenhaPreferencialMais = null;
            mitCastProVO1.UltimoHashSalvo = null;
            mitCastProVO1.UsoPopupSenha = false;
            mitCastProVO1.UtilizaPopUpSenhaZonaUnica = false;
            mitCastProVO1.UtilizaTeclado = false;
            mitCastProVO1.Versao = "0";
            this.mit.Entidade = mitCastProVO1;
            this.mit.Filtro = null;
            this.mit.GroupBy = null;
            this.mit.IndiceAtual = "";
            this.mit.Join = null;
            this.mit.MensagemErroCadastro = null;
            this.mit.NomeCampoSequencial = null;
            this.mit.NovoRegistro = false;
            this.mit.Ordem = "MCP_CODIGO";
            this.mit.RealizaAuditoria = false;
            this.mit.StringConexao = null;
            this.mit.Tabela = "tbMITCastPro";
            this.mit.TrabalharDesconectado = true;
            this.mit.UltimaExcecao = null;
            this.mit.UtilizaSP = false;
            this.mit.ValorCampoSequencial = 0;
            this.mit.OnCadastroVazio += new EventHandler(this.mit_OnCadastroVazio);
            this.mit.OnDadoAtualizado += new EventHandler(this.mit_OnDadoAtualizado);
            this.mit.OnErroConexao += new EventHandler(this.mit_OnErroConexao);
            // 
            // dgProgramacao
            // 
            this.dgProgramacao.AllowUserToAddRows = false;
            this.dgProgramacao.AllowUserToDeleteRows = false;
            this.dgProgramacao.AllowUserToResizeColumns = false;
            this.dgProgramacao.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgProgramacao.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgProgramacao.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgProgramacao.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgProgramacao.Columns.AddRange(new DataGridViewColumn[] {
            this.clGrade,
            this.clDataInicio,
            this.clHoraInicio,
            this.clPossuiDataTermino,
            this.clDataTermino,
            this.clHoraTermino,
            this.Agenda,
            this.DiasSemana});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dgProgramacao.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgProgramacao.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgProgramacao.Location = new Point(6, 81);
            this.dgProgramacao.Name = "dgProgramacao";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.dgProgramacao.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgProgramacao.RowHeadersVisible = false;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgProgramacao.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgProgramacao.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgProgramacao.Size = new Size(687, 218);
            this.dgProgramacao.TabIndex = 3;
            this.dgProgramacao.CellClick += new DataGridViewCellEventHandler(this.dgProgramacao_CellClick);
            this.dgProgramacao.CellValidating += new DataGridViewCellValidatingEventHandler(this.dgProgramacao_CellValidating);
            this.dgProgramacao.CellValueChanged += new DataGridViewCellEventHandler(this.dgProgramacao_CellValueChanged);
            this.dgProgramacao.KeyDown += new KeyEventHandler(this.ModificacaoKeyDown);
            this.dgProgramacao.KeyPress += new KeyPressEventHandler(this.ModificacaoKey);
            this.dgProgramacao.MouseDown += new MouseEventHandler(this.dgProgramacao_MouseDown);
            this.dgProgramacao.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgProgramacao_EditingControlShowing);
            this.dgProgramacao.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgProgramacao_CellFormatting);
            // 
            // clGrade
            // 
            this.clGrade.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.clGrade.DefaultCellStyle = dataGridViewCellStyle6;
            this.clGrade.HeaderText = "Grade";
            this.clGrade.Name = "clGrade";
            this.clGrade.Resizable = DataGridViewTriState.True;
            // 
            // clDataInicio
            // 
            this.clDataInicio.HeaderText = "Data de início";
            this.clDataInicio.Name = "clDataInicio";
            this.clDataInicio.Visible = false;
            this.clDataInicio.Width = 80;
            // 
            // clHoraInicio
            // 
            this.clHoraInicio.HeaderText = "Hora de início";
            this.clHoraInicio.Name = "clHoraInicio";
            this.clHoraInicio.Visible = false;
            this.clHoraInicio.Width = 80;
            // 
            // clPossuiDataTermino
            // 
            this.clPossuiDataTermino.HeaderText = "Possui data término";
            this.clPossuiDataTermino.Name = "clPossuiDataTermino";
            this.clPossuiDataTermino.Visible = false;
            this.clPossuiDataTermino.Width = 120;
            // 
            // clDataTermino
            // 
            this.clDataTermino.HeaderText = "Data de término";
            this.clDataTermino.Name = "clDataTermino";
            this.clDataTermino.Visible = false;
            // 
            // clHoraTermino
            // 
            this.clHoraTermino.HeaderText = "Hora de término";
            this.clHoraTermino.Name = "clHoraTermino";
            this.clHoraTermino.Resizable = DataGridViewTriState.True;
            this.clHoraTermino.Visible = false;
            // 
            // Agenda
            // 
            this.Agenda.HeaderText = "Agenda";
            this.Agenda.Name = "Agenda";
            this.Agenda.Text = "Agenda";
            this.Agenda.UseColumnTextForButtonValue = true;
            this.Agenda.Visible = false;
            // 
            // DiasSemana
            // 
            this.DiasSemana.HeaderText = "DiasSemana";
            this.DiasSemana.Name = "DiasSemana";
            this.DiasSemana.Visible = false;
            // 
            // label5
            // 
            this.label5.BorderStyle = BorderStyle.FixedSingle;
            this.label5.Location = new Point(6, 61);
            this.label5.Name = "label5";
            this.label5.Size = new Size(687, 17);
            this.label5.TabIndex = 15;
            this.label5.Text = "Programação";
            this.label5.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnRemover
            // 
            this.btnRemover.Image = Resources.remover1;
            this.btnRemover.Location = new Point(613, 334);
            this.btnRemover.Name = "btnRemover";
            this.btnRemover.Size = new Size(80, 25);
            this.btnRemover.TabIndex = 14;
            this.btnRemover.Text = "Remover";
            this.btnRemover.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnRemover.UseVisualStyleBackColor = true;
            this.btnRemover.Click += new EventHandler(this.btnRemover_Click);
            // 
            // btnAdicionar
            // 
            this.btnAdicionar.Image = Resources.icobtAssociar;
            this.btnAdicionar.Location = new Point(613, 303);
            this.btnAdicionar.Name = "btnAdicionar";
            this.btnAdicionar.Size = new Size(80, 25);
            this.btnAdicionar.TabIndex = 13;
            this.btnAdicionar.Text = "Adicionar";
            this.btnAdicionar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnAdicionar.UseVisualStyleBackColor = true;
            this.btnAdicionar.Click += new EventHandler(this.btnAdicionar_Click);
            // 
            // btnAbaixo
            // 
            this.btnAbaixo.Image = Resources.icobtordemabaixo1;
            this.btnAbaixo.Location = new Point(536, 334);
            this.btnAbaixo.Name = "btnAbaixo";
            this.btnAbaixo.Size = new Size(75, 25);
            this.btnAbaixo.TabIndex = 12;
            this.btnAbaixo.Text = "Abaixo";
            this.btnAbaixo.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnAbaixo.UseVisualStyleBackColor = true;
            this.btnAbaixo.Click += new EventHandler(this.btnAbaixo_Click);
            // 
            // btnAcima
            // 
            this.btnAcima.Image = Resources.icobtordemacima;
            this.btnAcima.Location = new Point(537, 303);
            this.btnAcima.Name = "btnAcima";
            this.btnAcima.Size = new Size(74, 25);
            this.btnAcima.TabIndex = 11;
            this.btnAcima.Text = "Acima";
            this.btnAcima.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnAcima.UseVisualStyleBackColor = true;
            this.btnAcima.Click += new EventHandler(this.btnAcima_Click);
            // 
            // cbDepto
            // 
            this.cbDepto.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDepto.FormattingEnabled = true;
            this.cbDepto.Location = new Point(7, 21);
            this.cbDepto.Name = "cbDepto";
            this.cbDepto.Size = new Size(206, 21);
            this.cbDepto.TabIndex = 0;
            this.cbDepto.SelectedIndexChanged += new EventHandler(this.cbDepto_SelectedIndexChanged);
            // 
            // cbReiniciarProgramacaoPosTermino
            // 
            this.cbReiniciarProgramacaoPosTermino.AutoSize = true;
            this.cbReiniciarProgramacaoPosTermino.Location = new Point(6, 494);
            this.cbReiniciarProgramacaoPosTermino.Name = "cbReiniciarProgramacaoPosTermino";
            this.cbReiniciarProgramacaoPosTermino.Size = new Size(231, 17);
            this.cbReiniciarProgramacaoPosTermino.TabIndex = 9;
            this.cbReiniciarProgramacaoPosTermino.Text = "Reiniciar programação após sua finalização";
            this.cbReiniciarProgramacaoPosTermino.UseVisualStyleBackColor = true;
            this.cbReiniciarProgramacaoPosTermino.Visible = false;
            this.cbReiniciarProgramacaoPosTermino.CheckedChanged += new EventHandler(this.cbReiniciarProgramacaoPosTermino_CheckedChanged);
            // 
            // cbExecutarGradeSomenteUmaVez
            // 
            this.cbExecutarGradeSomenteUmaVez.AutoSize = true;
            this.cbExecutarGradeSomenteUmaVez.Location = new Point(6, 511);
            this.cbExecutarGradeSomenteUmaVez.Name = "cbExecutarGradeSomenteUmaVez";
            this.cbExecutarGradeSomenteUmaVez.Size = new Size(446, 17);
            this.cbExecutarGradeSomenteUmaVez.TabIndex = 8;
            this.cbExecutarGradeSomenteUmaVez.Text = "Executar cada grade da programação somente uma vez, desconsiderando data de início";
            this.cbExecutarGradeSomenteUmaVez.UseVisualStyleBackColor = true;
            this.cbExecutarGradeSomenteUmaVez.Visible = false;
            this.cbExecutarGradeSomenteUmaVez.CheckedChanged += new EventHandler(this.cbExecutarGradeSomenteUmaVez_CheckedChanged);
            // 
            // grpDepto
            // 
            this.grpDepto.Controls.Add(this.button1);
            this.grpDepto.Controls.Add(this.cbDepto);
            this.grpDepto.Location = new Point(6, 303);
            this.grpDepto.Name = "grpDepto";
            this.grpDepto.Size = new Size(219, 81);
            this.grpDepto.TabIndex = 4;
            this.grpDepto.TabStop = false;
            this.grpDepto.Text = "Departamento:";
            // 
            // button1
            // 
            this.button1.Image = Resources.Departamentos_16;
            this.button1.Location = new Point(47, 47);
            this.button1.Name = "button1";
            this.button1.Size = new Size(127, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Departamentos...";
            this.button1.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click_1);
            // 
            // grpTecladoSenha
            // 
            this.grpTecladoSenha.Controls.Add(this.edDispositivo);
            this.grpTecladoSenha.Controls.Add(this.lblIdentTeclado);
            this.grpTecladoSenha.Controls.Add(this.ckNaoUtilizado);
            this.grpTecladoSenha.Location = new Point(6, 386);
            this.grpTecladoSenha.Name = "grpTecladoSenha";
            this.grpTecladoSenha.Size = new Size(219, 66);
            this.grpTecladoSenha.TabIndex = 5;
            this.grpTecladoSenha.TabStop = false;
            this.grpTecladoSenha.Text = "Teclado para senha";
            // 
            // edDispositivo
            // 
            this.edDispositivo.Location = new Point(12, 41);
            this.edDispositivo.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.edDispositivo.Name = "edDispositivo";
            this.edDispositivo.Size = new Size(54, 20);
            this.edDispositivo.TabIndex = 1;
            this.edDispositivo.ValueChanged += new EventHandler(this.edDispositivo_ValueChanged);
            this.edDispositivo.KeyDown += new KeyEventHandler(this.ModificacaoKeyDown);
            this.edDispositivo.KeyPress += new KeyPressEventHandler(this.edDispositivo_KeyPress);
            this.edDispositivo.Leave += new EventHandler(this.edDispositivo_Leave);
            // 
            // lblIdentTeclado
            // 
            this.lblIdentTeclado.AutoSize = true;
            this.lblIdentTeclado.Location = new Point(70, 45);
            this.lblIdentTeclado.Name = "lblIdentTeclado";
            this.lblIdentTeclado.Size = new Size(118, 13);
            this.lblIdentTeclado.TabIndex = 2;
            this.lblIdentTeclado.Text = "Identificador do teclado";
            // 
            // ckNaoUtilizado
            // 
            this.ckNaoUtilizado.AutoSize = true;
            this.ckNaoUtilizado.Location = new Point(12, 18);
            this.ckNaoUtilizado.Name = "ckNaoUtilizado";
            this.ckNaoUtilizado.Size = new Size(87, 17);
            this.ckNaoUtilizado.TabIndex = 0;
            this.ckNaoUtilizado.Text = "Não utilizado";
            this.ckNaoUtilizado.UseVisualStyleBackColor = true;
            this.ckNaoUtilizado.CheckedChanged += new EventHandler(this.ckNaoUtilizado_CheckedChanged);
            // 
            // grpAssociaBalancas
            // 
            this.grpAssociaBalancas.Controls.Add(this.txtListaBalancas);
            this.grpAssociaBalancas.Controls.Add(this.btnSelecionaBalanca);
            this.grpAssociaBalancas.Location = new Point(231, 303);
            this.grpAssociaBalancas.Name = "grpAssociaBalancas";
            this.grpAssociaBalancas.Size = new Size(166, 81);
            this.grpAssociaBalancas.TabIndex = 6;
            this.grpAssociaBalancas.TabStop = false;
            this.grpAssociaBalancas.Text = "Balança para senha:";
            // 
            // txtListaBalancas
            // 
            this.txtListaBalancas.BackColor = SystemColors.Menu;
            this.txtListaBalancas.BorderStyle = BorderStyle.None;
            this.txtListaBalancas.Location = new Point(6, 47);
            this.txtListaBalancas.Multiline = true;
            this.txtListaBalancas.Name = "txtListaBalancas";
            this.txtListaBalancas.ScrollBars = ScrollBars.Vertical;
            this.txtListaBalancas.Size = new Size(154, 29);
            this.txtListaBalancas.TabIndex = 1;
            this.txtListaBalancas.TabStop = false;
            this.txtListaBalancas.Text = "1,2,3\r\n4,5,6";
            // 
            // btnSelecionaBalanca
            // 
            this.btnSelecionaBalanca.Image = Resources.Balanças_16;
            this.btnSelecionaBalanca.Location = new Point(6, 19);
            this.btnSelecionaBalanca.Name = "btnSelecionaBalanca";
            this.btnSelecionaBalanca.Size = new Size(154, 23);
            this.btnSelecionaBalanca.TabIndex = 0;
            this.btnSelecionaBalanca.Text = "Selecionar balanças...";
            this.btnSelecionaBalanca.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSelecionaBalanca.UseVisualStyleBackColor = true;
            this.btnSelecionaBalanca.Click += new EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.imgRotacao);
            this.groupBox1.Controls.Add(this.cbRotacao);
            this.groupBox1.Location = new Point(404, 303);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(126, 149);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Posição do display:";
            // 
            // imgRotacao
            // 
            this.imgRotacao.Image = Resources.Posicao2;
            this.imgRotacao.Location = new Point(10, 47);
            this.imgRotacao.Name = "imgRotacao";
            this.imgRotacao.Size = new Size(110, 94);
            this.imgRotacao.SizeMode = PictureBoxSizeMode.Zoom;
            this.imgRotacao.TabIndex = 1;
            this.imgRotacao.TabStop = false;
            // 
            // cbRotacao
            // 
            this.cbRotacao.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbRotacao.FormattingEnabled = true;
            this.cbRotacao.Items.AddRange(new object[] {
            "Posição 1",
            "Posição 2",
            "Posição 3",
            "Posição 4"});
            this.cbRotacao.Location = new Point(9, 20);
            this.cbRotacao.Name = "cbRotacao";
            this.cbRotacao.Size = new Size(111, 21);
            this.cbRotacao.TabIndex = 0;
            this.cbRotacao.SelectedIndexChanged += new EventHandler(this.cbRotacao_SelectedIndexChanged);
            // 
            // grpNomeDeptoMit
            // 
            this.grpNomeDeptoMit.Controls.Add(this.txtNomeDepto);
            this.grpNomeDeptoMit.Location = new Point(231, 386);
            this.grpNomeDeptoMit.Name = "grpNomeDeptoMit";
            this.grpNomeDeptoMit.Size = new Size(166, 66);
            this.grpNomeDeptoMit.TabIndex = 7;
            this.grpNomeDeptoMit.TabStop = false;
            this.grpNomeDeptoMit.Text = "Legenda do departamento para exibição no MIT Player";
            // 
            // txtNomeDepto
            // 
            this.txtNomeDepto.Location = new Point(6, 40);
            this.txtNomeDepto.MaxLength = 36;
            this.txtNomeDepto.Name = "txtNomeDepto";
            this.txtNomeDepto.Size = new Size(154, 20);
            this.txtNomeDepto.TabIndex = 0;
            this.txtNomeDepto.TextChanged += new EventHandler(this.txtNomeDepto_TextChanged);
            // 
            // cbExibePopUpSenha
            // 
            this.cbExibePopUpSenha.AutoSize = true;
            this.cbExibePopUpSenha.Location = new Point(6, 460);
            this.cbExibePopUpSenha.Name = "cbExibePopUpSenha";
            this.cbExibePopUpSenha.Size = new Size(167, 17);
            this.cbExibePopUpSenha.TabIndex = 16;
            this.cbExibePopUpSenha.Text = "Utiliza pop up de senha digital";
            this.cbExibePopUpSenha.UseVisualStyleBackColor = true;
            this.cbExibePopUpSenha.CheckedChanged += new EventHandler(this.cbExibePopUpSenha_CheckedChanged);
            // 
            // cbPararExecucaoListaDeMusica
            // 
            this.cbPararExecucaoListaDeMusica.AutoSize = true;
            this.cbPararExecucaoListaDeMusica.Location = new Point(6, 477);
            this.cbPararExecucaoListaDeMusica.Name = "cbPararExecucaoListaDeMusica";
            this.cbPararExecucaoListaDeMusica.Size = new Size(313, 17);
            this.cbPararExecucaoListaDeMusica.TabIndex = 17;
            this.cbPararExecucaoListaDeMusica.Text = "Pausar lista de música quando um vídeo entrar em operação";
            this.cbPararExecucaoListaDeMusica.UseVisualStyleBackColor = true;
            this.cbPararExecucaoListaDeMusica.CheckedChanged += new EventHandler(this.cbPararExecucaoListaDeMusica_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btAssociarMusicas);
            this.groupBox2.Location = new Point(537, 371);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(156, 81);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Lista de Música";
            this.groupBox2.Visible = false;
            // 
            // btAssociarMusicas
            // 
            this.btAssociarMusicas.Image = Resources.whiteboard_write_16;
            this.btAssociarMusicas.Location = new Point(29, 33);
            this.btAssociarMusicas.Name = "btAssociarMusicas";
            this.btAssociarMusicas.Size = new Size(100, 25);
            this.btAssociarMusicas.TabIndex = 1;
            this.btAssociarMusicas.Text = "Associar...";
            this.btAssociarMusicas.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btAssociarMusicas.UseVisualStyleBackColor = true;
            this.btAssociarMusicas.Click += new EventHandler(this.btAssociarMusicas_Click);
            // 
            // txtMacMIT
            // 
            this.txtMacMIT.Location = new Point(346, 25);
            this.txtMacMIT.MaxLength = 17;
            this.txtMacMIT.Name = "txtMacMIT";
            this.txtMacMIT.Size = new Size(240, 20);
            this.txtMacMIT.TabIndex = 18;
            this.txtMacMIT.KeyDown += new KeyEventHandler(this.ModificacaoKeyDown);
            this.txtMacMIT.KeyPress += new KeyPressEventHandler(this.ModificacaoKey);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(343, 9);
            this.label6.Name = "label6";
            this.label6.Size = new Size(79, 13);
            this.label6.TabIndex = 19;
            this.label6.Text = "Endereço MAC";
            // 
            // frCadMitCast
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CamposPesquisaAvancada = "MCP_CODIGO [Código],MCP_DESCRICAO [Descrição], MCP_ENDERECO_IP [Endereço IP]";
            this.ClientSize = new Size(791, 600);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frCadMitCast";
            this.Text = "Cadastro de MIT Cast - Pro";
            this.Load += new EventHandler(this.frCadMIT_Load);
            this.pPrincipal.ResumeLayout(false);
            this.pPrincipal.PerformLayout();
            this.pPesquisa.ResumeLayout(false);
            this.pPesquisa.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgProgramacao)).EndInit();
            this.grpDepto.ResumeLayout(false);
            this.grpTecladoSenha.ResumeLayout(false);
            this.grpTecladoSenha.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edDispositivo)).EndInit();
            this.grpAssociaBalancas.ResumeLayout(false);
            this.grpAssociaBalancas.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgRotacao)).EndInit();
            this.grpNomeDeptoMit.ResumeLayout(false);
            this.grpNomeDeptoMit.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
