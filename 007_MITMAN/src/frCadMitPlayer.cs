/*
 * Edits one MIT-Player record through the `mit` component that the designer binds to `navegacao`.
 * When a record loads, `mit` raises `OnDadoAtualizado` and `AtualizaInterface` copies
 * `mit.Entidade` into the text boxes, check boxes and the programming grid. Every user change
 * calls `navegacao.EstadoInsercaoEdicao`. Before a save, `navegacao_AntesDeSalvar` runs a chain of
 * checks and then `SalvarDados` copies the controls back into `mit.Entidade`. The password-send
 * mode is read once from the configuration at load, and it decides which department controls and
 * whether the scale group are enabled. The scale list and music list fields carry state between
 * loading, the selection dialogs and saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.Comuns.Telas;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using System.Security.Cryptography;
using Alnolor.Componentes;
using System.Text.RegularExpressions;

namespace MIT_MAN
{
    public partial class frCadMitPlayer : frCadastroPadrao
    {
        #region Atributos

        /// <summary>
        /// Set once in `PreencheCamposTelaNoLoad` from the first `Configuracao` record, and holds
        /// the enum default until then. It is read by `HabilitaSelecaoBalancas`,
        /// `ControleTecladoEMit`, `SenhaComDepto` and `AtualizaInterface`.
        /// </summary>
        TipoEnvioSenhaEnum FTipoEnvioSenha;

        /// <summary>
        /// This list is replaced, not edited in place: from the entity in `AtualizaInterface`, from
        /// the scale dialog, or with a new empty list when the record set is empty. `SalvarDados`
        /// puts this same list object back on the entity. It can be null when the entity's list is
        /// null, and `AtualizaListaBalancas` allows for that.
        /// </summary>
        List<int> ListaBalancasSelecionadas = new List<int>();
        /// <summary>
        /// Taken from the entity on load and handed to the music dialog. It is never reassigned
        /// after the dialog, so a save writes back the same list object that was passed in.
        /// </summary>
        private List<MITListaDeMusicaVO> ListaMusicaAssociadas { get; set; }

        #endregion

        #region Construtores

        /// <summary>
        /// Builds the controls only. The department, grade and configuration reads are done in
        /// `PreencheCamposTelaNoLoad`.
        /// </summary>
        public frCadMitPlayer()
        {
            InitializeComponent();
        }

        #endregion
        #region Metodos

        /// <summary>
        /// Binds the combo to the first table returned by `Departamento.ListaRegistros(false)`,
        /// showing `DPT_NOME` and using `DPT_SEQUENCIAL` as the value. Rebinding loses the current
        /// selection, so `button1_Click_1` saves the value before the call and restores it after.
        /// </summary>
        private void PreencheDepto()
        {
            Departamento dpto = new Departamento();
            DataTable dt = (DataTable)dpto.ListaRegistros(false).Tables[0];
            cbDepto.DataSource = dt;
            cbDepto.DisplayMember = "DPT_NOME";
            cbDepto.ValueMember = "DPT_SEQUENCIAL";
        }

        /// <summary>
        /// If the logged-in store's connection fails its check, the form goes to `ErroConexao` at
        /// once.
        /// </summary>
        private void frCadMIT_Load(object sender, EventArgs e)
        {
            if (!Lojas.ValidaConexaoLojaLogada())
                ErroConexao();
        }

        /// <summary>
        /// The base runs first, then the form-specific setup. Any exception in the steps below is
        /// logged and shown as one database error, and the steps after the failing one are skipped.
        /// </summary>
        protected override void PreencheCamposTelaNoLoad()
        {
            base.PreencheCamposTelaNoLoad();

            try
            {
                // Departments are loaded first. The next line limits typing in the up-down's inner
                // text box to two characters, which matches its 0 to 99 range.
                PreencheDepto();

                ((TextBox)edDispositivo.Controls[1]).MaxLength = 2;

                // The grade column stores `GRD_SEQUENCIAL` in cell 0 and shows `GRD_DESCRICAO`.
                // `SalvarDados` casts that cell straight to int.
                Grade dtGrade = new Grade();
                ((DataGridViewComboBoxColumn)dgProgramacao.Columns[0]).ValueMember = "GRD_SEQUENCIAL";
                ((DataGridViewComboBoxColumn)dgProgramacao.Columns[0]).DisplayMember = "GRD_DESCRICAO";
                ((DataGridViewComboBoxColumn)dgProgramacao.Columns[0]).DataSource = dtGrade.ListaRegistros(false).Tables[0];

                // Only the first configuration record is read. Its `TipoEnvioSenha` drives the
                // mode-dependent enabling for the whole life of the form.
                Configuracao cfg = new Configuracao();
                cfg.Primeiro();
                FTipoEnvioSenha = cfg.Entidade.TipoEnvioSenha;

                // This must come after `FTipoEnvioSenha` is set, because both this call and
                // `AtualizaInterface` read it.
                HabilitaSelecaoBalancas();

                AtualizaInterface();
                ConfiguraBotoes(TipoAcessoEnum.Insercao | TipoAcessoEnum.Impressao | TipoAcessoEnum.Alteracao | TipoAcessoEnum.Exclusao);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
                MessageBox.Show("Não foi possível acessar o banco de dados!!!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
       
        /// <summary>
        /// The scale group is enabled only in `MIT_PLAYER` mode, for a record that is not new, and
        /// when the table holds at least one record. A new record therefore leaves it disabled,
        /// even in `MIT_PLAYER` mode.
        /// </summary>
        private void HabilitaSelecaoBalancas()
        {
            grpAssociaBalancas.Enabled = FTipoEnvioSenha == TipoEnvioSenhaEnum.MIT_PLAYER && !mit.NovoRegistro && (mit.QuantidadeRegistros() != 0);
        }

        private void navegacao_AntesDeSalvar(object sender, EventArgs e)
        {
            // A grade just picked in the grid is still in the combo's edit, which Mono does not commit on the click.
            TerminaEdicao(dgProgramacao);
            // The initial value is overwritten by the first check below.
            bool podeSalvar = true;                     

            // Computed once, and shared by the department check and the legend check.
            bool usaSenha = VerificaGradeComSenha();

            // Each later check runs only if every earlier one passed, because of the `&&` chain.
            // So one save attempt shows at most one error message, and only the first failing
            // check sets `CancelaProximaAcao`.
            podeSalvar = ValidaDepartamento(usaSenha);
            podeSalvar = podeSalvar && ValidaDispositivo();
            podeSalvar = podeSalvar && ValidaDescricao();
            podeSalvar = podeSalvar && ValidaNomeDepto(usaSenha);
            podeSalvar = podeSalvar && SenhaComDepto();
            podeSalvar = podeSalvar && ValidaIPObrigatorio();
            podeSalvar = podeSalvar && ValidaDataProgramacao(dgProgramacao);
            podeSalvar = podeSalvar && ValidaDiasSemana(dgProgramacao);
            // This runs last, so it is reached only when the IP text already matches the dotted
            // pattern in `ValidaIPObrigatorio`.
            podeSalvar = podeSalvar && ValidaIPExiste();

            // `SalvarDados` only fills `mit.Entidade` from the controls; nothing in it writes a
            // record itself.
            if (podeSalvar)
                SalvarDados();
        }
       
        /// <summary>
        /// A department is required only when all three hold: nothing is selected, the combo is
        /// enabled (it is disabled in `MIT_PLAYER` mode by `ControleTecladoEMit`), and `usaSenha`
        /// is true.
        /// </summary>
        public bool ValidaDepartamento(bool usaSenha)
        {
            bool result = true;
            if (cbDepto.SelectedIndex == -1 && cbDepto.Enabled && usaSenha)
            {                
                cbDepto.SelectedValue = 0;
                MessageBox.Show("Por favor, informe o departamento.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
                navegacao.CancelaProximaAcao = true;
                cbDepto.Focus();
            }
            return result;
        }

        /// <summary>
        /// The up-down has a maximum of 99 and a minimum of 0, so only 1 to 99 passes. When "Não
        /// utilizado" is checked the control is disabled, 0 passes, and `SalvarDados` stores 0.
        /// </summary>
        private bool ValidaDispositivo()
        {
            bool result = true;
            if (edDispositivo.Value <= 0 && edDispositivo.Enabled)
            {
               
                MessageBox.Show("O código do identificador do teclado deve ser um valor entre 1 e 99.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
                navegacao.CancelaProximaAcao = true;
                edDispositivo.Focus();
            }
            return result;
        }

        /// <summary>
        /// The legend is required only in `MIT_PLAYER` mode (box enabled), when its text is blank
        /// after trimming, and when a grade or the pop-up uses a password.
        /// </summary>
        private bool ValidaNomeDepto(bool usaSenha)
        {
            bool result = true;
            if (txtNomeDepto.Enabled && txtNomeDepto.Text.Trim().Length == 0 && usaSenha)
            {
                MessageBox.Show("Por favor, informe a legenda do departamento.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
                navegacao.CancelaProximaAcao = true;
                txtNomeDepto.Focus();
            }
            return result;
        }

        /// <summary>
        /// A description made only of spaces fails, because of the trim.
        /// </summary>
        private bool ValidaDescricao()
        {
            bool result = true;
            if (txtDescricaoMIT.Text.Trim().Length == 0)
            {
                MessageBox.Show("Por favor, informe a descrição do MIT.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
                navegacao.CancelaProximaAcao = true;
                txtDescricaoMIT.Focus();
            }
            return result;
        }

        /// <summary>
        /// In `MIT_PLAYER` mode the combo is disabled but must still hold at least one department.
        /// No control is focused here, since the combo may be disabled.
        /// </summary>
        private bool SenhaComDepto()
        {
            bool result = true;

            if (FTipoEnvioSenha == TipoEnvioSenhaEnum.MIT_PLAYER)
            {
                if (cbDepto.Items.Count <= 0)
                {
                    MessageBox.Show("É necessário cadastrar ao menos um departamento, para utilizar a configuração de senha por MIT-Player.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = false;
                    navegacao.CancelaProximaAcao = true; ;
                }
            }

            return result;
        }

        private bool ValidaIPObrigatorio()
        {
            bool result = true;
            if (!Regex.IsMatch(txtIPMIT.Text, @"^(\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b)$"))
            {
                MessageBox.Show("Defina um endereço IP ou nome de computador válido antes de salvar!!!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
                txtIPMIT.Focus();
                navegacao.CancelaProximaAcao = true;
            }
            else
            {
                if (txtIPMIT.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("Defina um endereço IP ou nome de computador válido antes de salvar!!!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = false;
                    navegacao.CancelaProximaAcao = true;
                    txtIPMIT.Focus();
                }
            }
            return result;
        }

        /// <summary>
        /// Only rows with "Possui data término" checked are compared. Times are dropped, so a start
        /// at 23:00 and an end at 08:00 on the same day passes. The loop stops at the first row
        /// whose start date is after its end date.
        /// </summary>
        private bool ValidaDataProgramacao(DataGridView dgProgramacao)
        {
            bool result = true;
            DateTime DtInicial = System.DateTime.Today;
            DateTime DtFinal = System.DateTime.Today;
            DateTime DtAtual = System.DateTime.Today;
            foreach (DataGridViewRow row in dgProgramacao.Rows)
            {
                if ((bool)row.Cells[3].Value == true)
                {
                    DtInicial = (DateTime)row.Cells[1].Value;
                    DtInicial = new DateTime(DtInicial.Year, DtInicial.Month, DtInicial.Day);
                    DtFinal = (DateTime)row.Cells[4].Value;
                    DtFinal = new DateTime(DtFinal.Year, DtFinal.Month, DtFinal.Day);
                    if (DtInicial > DtFinal)
                    {
                        MessageBox.Show("A data de início é maior que a data de fim", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        result = false;
                        navegacao.CancelaProximaAcao = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Only rows with an end date are checked, and only when they span fewer than seven days
        /// and their weekday string is not the full "0123456". Every weekday digit in column 7 must
        /// then fall on a date inside the range.
        /// </summary>
        public bool ValidaDiasSemana(DataGridView dgProgramacao)
        {
            bool result = true;
            DateTime DtInicial = System.DateTime.Today;
            DateTime DtFinal = System.DateTime.Today;
            DateTime DtAtual = System.DateTime.Today;
            int DiaInicial = 0;
            int DiaFinal = 0;
            foreach (DataGridViewRow row in dgProgramacao.Rows)
            {
                if ((bool)row.Cells[3].Value == true)
                {
                    DtInicial = (DateTime)row.Cells[1].Value;
                    DtInicial = new DateTime(DtInicial.Year, DtInicial.Month, DtInicial.Day);
                    DtFinal = (DateTime)row.Cells[4].Value;
                    DtFinal = new DateTime(DtFinal.Year, DtFinal.Month, DtFinal.Day);
                    DiaInicial = (int)DtInicial.DayOfWeek;
                    DiaFinal = (int)DtFinal.DayOfWeek;

                    // `Days + 1` counts both ends, so Monday to Wednesday is 3 days. Any range of
                    // 7 or more days contains every weekday and is not checked.
                    if (((TimeSpan)(DtFinal.Subtract(DtInicial))).Days + 1 < 7 && row.Cells[7].Value.ToString().IndexOf("0123456") < 0)
                    {
                        // Digits use `DayOfWeek`, with Sunday as 0 and Saturday as 6. A
                        // Monday-to-Wednesday range builds "123", so an agenda of "135" fails on
                        // its '5'.
                        String strRange = string.Empty;
                        for (DateTime dia = DtInicial; dia <= DtFinal; dia = dia.AddDays(1))
                            strRange = strRange + ((int)dia.DayOfWeek).ToString();
                        for (Int32 j = 0; j < row.Cells[7].Value.ToString().Length; j++)
                        {
                            if (strRange.IndexOf(row.Cells[7].Value.ToString()[j]) < 0)
                            {
                                MessageBox.Show("Os dias da semana configurados na agenda, estão fora da data de início e fim da execução da grade", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                result = false;
                                navegacao.CancelaProximaAcao = true;
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Passes the IP text and the current code, converted to int, so that `mit` can exclude
        /// this record when it looks for another player using the same address.
        /// </summary>
        public bool ValidaIPExiste()
        {
            bool result = true;
            if (mit.VerificaSeIpJaExiste(txtIPMIT.Text, Convert.ToInt32(txtCodigoMIT.Text)))
            {
                MessageBox.Show("Este endereço IP já está sendo utilizado por outro MIT-Player.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
                navegacao.CancelaProximaAcao = true;
                txtIPMIT.Focus();
            }
            return result;
        }
        
        /// <summary>
        /// Any exception while copying cancels the navigation action, is logged, and shows a
        /// generic message. For example, a grid row whose grade cell is still null fails the
        /// `(int)` cast on cell 0.
        /// </summary>
        private void SalvarDados()
        {
            try
            {
                mit.Codigo = txtCodigoMIT.Text;
                mit.Entidade.Descricao = txtDescricaoMIT.Text;
                mit.Entidade.EnderecoIP = txtIPMIT.Text;
                // With no department selected, the entity gets a null department code.
                if (cbDepto.SelectedIndex == -1)
                {
                    cbDepto.SelectedValue = 0;
                    mit.Entidade.CodigoDepartamento = null;
                }
                else
                    mit.Entidade.CodigoDepartamento = Convert.ToInt32(cbDepto.SelectedValue);
                mit.Entidade.CodigoLoja = InformacoesMIT.LojaLogada;
                mit.Entidade.ReiniciarProgramacaoPosTermino = cbReiniciarProgramacaoPosTermino.Checked;
                mit.Entidade.DesconsideraDatasProgramacao = cbExecutarGradeSomenteUmaVez.Checked;
                mit.Entidade.UsoPopupSenha = cbExibePopUpSenha.Checked;
                mit.Entidade.PausaListaMusica = cbPararExecucaoListaDeMusica.Checked;
                mit.Entidade.ListaBalancasAssociadas = ListaBalancasSelecionadas;
                // Combo index 0 is stored as enum value 1. This is the inverse of the `- 1` in
                // `AtualizaInterface`.
                mit.Entidade.PosicaoDisplay = (PosicaoDisplayEnum)(cbRotacao.SelectedIndex + 1);
                mit.Entidade.ListaDeMusicasAssociadas = ListaMusicaAssociadas;
                
                // The entity flag is the inverse of the "Não utilizado" box. When the keypad is
                // unused, the device code is forced to 0 whatever the up-down shows.
                mit.Entidade.UtilizaTeclado = !ckNaoUtilizado.Checked;

                if (mit.Entidade.UtilizaTeclado)
                    mit.Entidade.CodigoDispositivo = (int)edDispositivo.Value;
                else
                    mit.Entidade.CodigoDispositivo = 0;

                // The legend is saved only while its box is enabled, which happens in `MIT_PLAYER`
                // mode; otherwise an empty string is stored.
                if (txtNomeDepto.Enabled)
                    mit.Entidade.NomeDeptoMitPlayer = txtNomeDepto.Text;
                else
                    mit.Entidade.NomeDeptoMitPlayer = string.Empty;

                // The programming list is rebuilt from the grid in on-screen order, with
                // `Sequencia` numbered from 1. Three rows become sequences 1, 2 and 3, so moving
                // rows up or down changes the stored order.
                int sequencia = 1;
                mit.Entidade.Programacao.Clear();
                foreach (DataGridViewRow row in dgProgramacao.Rows)
                {
                    ProgramacaoVO prog = new ProgramacaoVO();
                    prog.Grade = new GradeVO();
                    prog.Grade.Sequencial = (int)row.Cells[0].Value;
                    prog.Sequencia = sequencia;
                    DateTime DtInicial = ((DateTime)row.Cells[1].Value);
                    DateTime HrInicial = ((DateTime)row.Cells[2].Value);
                    // Joins the date part of column 1 with the hour, minute and second of column
                    // 2. Any fraction of a second is dropped.
                    prog.DataInicio = new DateTime(DtInicial.Year, DtInicial.Month, DtInicial.Day, HrInicial.Hour, HrInicial.Minute, HrInicial.Second);
                    prog.PossuiDataFim = (bool)row.Cells[3].Value;
                    prog.DiasSemana = row.Cells[7].Value.ToString();
                    if (prog.PossuiDataFim)
                    {
                        DtInicial = ((DateTime)row.Cells[4].Value);
                        HrInicial = ((DateTime)row.Cells[5].Value);
                        prog.DataFim = new DateTime(DtInicial.Year, DtInicial.Month, DtInicial.Day, HrInicial.Hour, HrInicial.Minute, HrInicial.Second);
                    }
                    else
                    {
                        // Rows without an end get `DateTime.MaxValue`. On reload,
                        // `AtualizaInterface` chooses "---" from the `PossuiDataFim` flag, not
                        // from this value.
                        prog.DataFim = DateTime.MaxValue;
                    }
                    mit.Entidade.Programacao.Add(prog);
                    sequencia++;
                }
            }
            catch(Exception ex)
            {
                navegacao.CancelaProximaAcao = true;
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
                MessageBox.Show("Aconteceu um erro no cadastro!!! Verifique os campos e volte a salvar!!!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Any character key counts as an edit.
        /// </summary>
        private void ModificacaoKey(object sender, KeyPressEventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Delete raises no `KeyPress`, so it is caught here instead.
        /// </summary>
        private void ModificacaoKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Resets every control when the record set has no record. The two lists get new empty
        /// instances, so later edits do not touch any earlier list. Checking "Não utilizado"
        /// disables the device box through its handler.
        /// </summary>
        private void mit_OnCadastroVazio(object sender, EventArgs e)
        {
            txtCodigoMIT.Text = string.Empty;            
            txtDataAlteracaoMIT.Text = string.Empty;
            txtDescricaoMIT.Text = string.Empty;
            txtIPMIT.Text = string.Empty;
            // Selects the first department if there is one; otherwise the combo is left with no
            // selection.
            cbDepto.SelectedIndex = cbDepto.Items.Count > 0 ? 0 : -1;
            // Mono can't commit a grade combo edit, so clearing in edit mode would leave a removed cell current.
            dgProgramacao.CancelEdit();
            dgProgramacao.Rows.Clear();
            edDispositivo.Value = 0;
            cbReiniciarProgramacaoPosTermino.Checked = false;
            cbExecutarGradeSomenteUmaVez.Checked = false;

            ListaBalancasSelecionadas = new List<int>();
            ListaMusicaAssociadas = new List<MITListaDeMusicaVO>();

            cbRotacao.SelectedIndex = 0;

            ckNaoUtilizado.Checked = true;
            txtNomeDepto.Clear();

            AtualizaListaBalancas();
        }

        private void ControleTecladoEMit()
        {
            // The department combo and the legend are exclusive. MIT_PLAYER mode enables the
            // legend and disables the combo; any other mode does the reverse.
            // The combo takes the mode itself, not grpDepto.Enabled: that reads false while the
            // panel is still disabled (a new record on an empty table), which would lock the combo.
            grpDepto.Enabled = FTipoEnvioSenha != TipoEnvioSenhaEnum.MIT_PLAYER;
            cbDepto.Enabled = FTipoEnvioSenha != TipoEnvioSenhaEnum.MIT_PLAYER;
            grpNomeDeptoMit.Enabled = FTipoEnvioSenha == TipoEnvioSenhaEnum.MIT_PLAYER;
        }

        /// <summary>
        /// Copies `mit.Entidade` into the form. Many of these setters fire change handlers that
        /// call `EstadoInsercaoEdicao`, so `EstadoNavegacao` is called at the very end to leave the
        /// form in browse state.
        /// </summary>
        private void AtualizaInterface()
        {
            ListaBalancasSelecionadas = mit.Entidade.ListaBalancasAssociadas;
            ListaMusicaAssociadas = mit.Entidade.ListaDeMusicasAssociadas;

            AtualizaListaBalancas();

            txtCodigoMIT.Text = mit.Codigo;
            // The change date is shown as day/month/year followed by the time with seconds.
            txtDataAlteracaoMIT.Text = mit.Entidade.Data.ToString("dd/MM/yyyy - HH:mm:ss");
            txtDescricaoMIT.Text = mit.Entidade.Descricao;
            txtIPMIT.Text = mit.Entidade.EnderecoIP;
            cbReiniciarProgramacaoPosTermino.Checked = mit.Entidade.ReiniciarProgramacaoPosTermino;
            cbExecutarGradeSomenteUmaVez.Checked = mit.Entidade.DesconsideraDatasProgramacao;
            // The stored display position is reduced by one to give the combo index.
            cbRotacao.SelectedIndex = (int)mit.Entidade.PosicaoDisplay - 1;
            cbExibePopUpSenha.Checked = mit.Entidade.UsoPopupSenha;
            cbPararExecucaoListaDeMusica.Checked = mit.Entidade.PausaListaMusica;

            // The legend is shown only in `MIT_PLAYER` mode; in any other mode the box is cleared.
            if (FTipoEnvioSenha == TipoEnvioSenhaEnum.MIT_PLAYER)
                txtNomeDepto.Text = mit.Entidade.NomeDeptoMitPlayer;
            else
                txtNomeDepto.Text = string.Empty;

            // Mono can't commit a grade combo edit, so clearing in edit mode would leave a removed cell current.
            dgProgramacao.CancelEdit();
            dgProgramacao.Rows.Clear();
            if (mit.Entidade.Programacao != null)
            {
                // Cells 1 and 2 both receive the full `DataInicio`, and `SalvarDados` later takes
                // the date from one and the time from the other.
                foreach (ProgramacaoVO prog in mit.Entidade.Programacao)
                {
                    dgProgramacao.Rows.Add();
                    dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[0].Value = prog.Grade.Sequencial;
                    dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[1].Value = prog.DataInicio;
                    dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[2].Value = prog.DataInicio;
                    // Cell 3 is set before cells 4 and 5 because `CellValueChanged` on column 3
                    // overwrites them with now or "---". Writing them afterwards keeps the stored
                    // end.
                    dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[3].Value = prog.PossuiDataFim;
                    if (prog.PossuiDataFim)
                    {
                        dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[4].Value = prog.DataFim;
                        dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[5].Value = prog.DataFim;
                    }
                    else
                    {
                        // "---" fills the end cells of open-ended rows, matching what
                        // `CellValueChanged` writes when the box is unchecked.
                        dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[4].Value = "---";
                        dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[5].Value = "---";
                    }
                    dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[7].Value = prog.DiasSemana;
                }
                // The first row's grade edit began as the row went in, before its grade was set, so the combo shows
                // another grade; the edit is dropped and the next one starts on the row's grade.
                dgProgramacao.CancelEdit();
            }

            // Set before the device value. Its handler enables or disables the up-down and its
            // label.
            ckNaoUtilizado.Checked = !mit.Entidade.UtilizaTeclado;

            if (mit.Entidade.UtilizaTeclado)
            {
                edDispositivo.Value = mit.Entidade.CodigoDispositivo;
            }
            else
            {
                edDispositivo.Value = 0;
            }

            // The saved department is applied only while the combo is enabled, which means outside
            // `MIT_PLAYER` mode. Otherwise the selection is cleared.
            if (mit.Entidade.CodigoDepartamento != null && cbDepto.Enabled)
            {
                cbDepto.SelectedValue = mit.Entidade.CodigoDepartamento;
            }
            else
            {
                cbDepto.SelectedIndex = -1;
                cbDepto.SelectedValue = 0;
            }

            navegacao.EstadoNavegacao();
        }

        private void mit_OnDadoAtualizado(object sender, EventArgs e)
        {
            AtualizaInterface();
        }

        private void mit_OnErroConexao(object sender, EventArgs e)
        {
            ErroConexao();
        }

        /// <summary>
        /// Remembers the current code, then looks up the requested one padded to six digits, so
        /// "42" becomes "000042". If it is not found, the previous record is located again and an
        /// error is shown. A null current code converts to 0.
        /// </summary>
        public override void PesquisaCodigo(string Codigo)
        {
            int codigoAtual = Convert.ToInt32(mit.Codigo);
            if (!mit.Localiza(navegacao.Cadastro.Chave, string.Format("{0:000000}", Convert.ToInt32(Codigo))))
            {
                mit.Localiza(navegacao.Cadastro.Chave, string.Format("{0:000000}", codigoAtual));
                MessageBox.Show("Código não encontrado!!!", "Erro");
            }
        }

        /// <summary>
        /// Non-numeric search text makes `Convert.ToInt32` throw, and the catch shows "Código
        /// inválido". The catch also takes any exception raised inside `PesquisaCodigo`.
        /// </summary>
        private void btnProcurar_Click(object sender, EventArgs e)
        {
            try
            {
                int Codigo = Convert.ToInt32(txtPesquisa.Text);
                PesquisaCodigo(Codigo.ToString());
            }
            catch
            {
                MessageBox.Show("Código inválido!!!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtCodigoMIT_Validating(object sender, CancelEventArgs e)
        {
            // A true result from `FazValidacoesCodigo` cancels, keeping focus on the box. An
            // accepted non-empty code is padded to six digits, so "7" becomes "000007".
            e.Cancel = FazValidacoesCodigo(mit, txtCodigoMIT, errorProvider);
            if (!e.Cancel && txtCodigoMIT.Text.Trim() != string.Empty)
                txtCodigoMIT.Text = string.Format("{0:000000}", Convert.ToInt32(txtCodigoMIT.Text));
        }

        /// <summary>
        /// A false result from `ValidaChave` is passed on to the length check, unless navigation is
        /// in `Ignorar` state. The parameters hide the fields of the same names, but
        /// `CodigoExecedeuTamanho` reads the `txtCodigoMIT` field.
        /// </summary>
        private bool FazValidacoesCodigo(MIT mit, TextBox txtCodigoMIT, ErrorProvider errorProvider)
        {
            bool valida = ValidaChave(mit, txtCodigoMIT, errorProvider, true);

            if (valida == false && navegacao.StatusNavegacao != StatusNavegacao.Ignorar)
            {
                valida = CodigoExecedeuTamanho();
            }
            return valida;
        }

        /// <summary>
        /// Returns true, which cancels validation, only when the code is longer than six characters
        /// and the user declines to ignore. Answering Yes calls `FazIgnorar` and returns false.
        /// </summary>
        private bool CodigoExecedeuTamanho()
        {
            bool valida = false;
            if (txtCodigoMIT.Text.Length > 6)
            {
                if (MessageBox.Show("Limite de códigos excedidos Deseja ignorar?", "Erro", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    this.navegacao.FazIgnorar();
                else
                {
                    errorProvider.SetError(txtCodigoMIT, "Limite de códigos excedidos");
                    valida = true;
                }
            }
            return valida;
        }

        private void txtCodigoMIT_Validated(object sender, EventArgs e)
        {
            // Once the code passes validation, the code box is locked again.
            txtCodigoMIT.Enabled = false;
        }

        private void navegacao_AposSalvar(object sender, EventArgs e)
        {
            AtualizaInterface();
        }

        /// <summary>
        /// A new row starts now, has no end date, runs on all weekdays ("0123456"), and gets the
        /// grade of the first `Grade` record when that grade's sequencial is above 0. Otherwise the
        /// grade cell stays empty.
        /// </summary>
        private void btnAdicionar_Click(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
            dgProgramacao.ClearSelection();
            dgProgramacao.Rows.Add();
            dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[1].Value = System.DateTime.Now;
            dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[2].Value = System.DateTime.Now;
            dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[3].Value = false;
            dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[4].Value = null;
            dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[5].Value = null;
            dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[7].Value = "0123456";
            dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[0].Selected = true;
            Grade dtGrade = new Grade();
            dtGrade.Primeiro();
            if (dtGrade.Entidade.Sequencial > 0)
                dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[0].Value = dtGrade.Entidade.Sequencial;
            // A grid with no current cell makes the first cell of the incoming row current, already in edit.
            TerminaEdicao(dgProgramacao);
            dgProgramacao.CurrentCell = dgProgramacao.Rows[dgProgramacao.Rows.Count - 1].Cells[0];
            dgProgramacao.Focus();
            dgProgramacao.Refresh();
            dgProgramacao.BeginEdit(true);
        }

        /// <summary>
        /// The current row is captured, any edit is ended and the current cell is cleared before
        /// removal, as in `MovimentaLinhas`. With no current row, nothing happens.
        /// </summary>
        private void btnRemover_Click(object sender, EventArgs e)
        {
            if (dgProgramacao.CurrentRow != null)
            {
                DataGridViewRow linha = dgProgramacao.CurrentRow;
                TerminaEdicao(dgProgramacao);
                dgProgramacao.CurrentCell = null;
                dgProgramacao.Rows.Remove(linha);
                navegacao.EstadoInsercaoEdicao();
            }
        }

        /// <summary>
        /// Ends any open cell edit before the click is handled.
        /// </summary>
        private void dgProgramacao_MouseDown(object sender, MouseEventArgs e)
        {
            TerminaEdicao(dgProgramacao);
        }

        private void dgProgramacao_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            IniciaComboNoValorDaCelula(dgProgramacao, e);
        }

        private void dgProgramacao_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            MostraNomeNaColuna(clGrade, e);
        }

        private void dgProgramacao_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();

            // Checking "Possui data término" fills the end date and time with now; unchecking puts
            // "---" back. `RowIndex` -1 is the header. This also runs when `AtualizaInterface`
            // fills column 3.
            if (e.ColumnIndex == 3 & e.RowIndex >= 0)
            {
                if ((bool)dgProgramacao.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)
                {
                    dgProgramacao.Rows[e.RowIndex].Cells[4].Value = System.DateTime.Now;
                    dgProgramacao.Rows[e.RowIndex].Cells[5].Value = System.DateTime.Now;
                }
                else
                {
                    dgProgramacao.Rows[e.RowIndex].Cells[4].Value = "---";
                    dgProgramacao.Rows[e.RowIndex].Cells[5].Value = "---";
                }
            }
        }

        /// <summary>
        /// Returns true at once when the password pop-up is checked. Otherwise it runs one `Grade`
        /// lookup per grid row and stops at the first grade whose model
        /// `Enumerador.RecuperaGradeComSenha` accepts. An empty grid gives false, and an empty
        /// grade cell converts to 0.
        /// </summary>
        private bool VerificaGradeComSenha()
        {
            if (cbExibePopUpSenha.Checked)
                return true;
            else
            {
                bool result = false;
                int idGrade;                    
                using (Grade grd = new Grade())
                {
                    for (int row = 0; row < dgProgramacao.Rows.Count; row++)
                    {
                        idGrade = Convert.ToInt32(dgProgramacao.Rows[row].Cells[clGrade.Index].Value);

                        grd.Filtro = string.Format("GRD_SEQUENCIAL = {0}", idGrade);
                        grd.Primeiro();

                        if (Enumerador.RecuperaGradeComSenha(grd.Entidade.Modelo))
                        {
                            result = true;
                            break;
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Moves the current row to indiceRowParaInserir. Values are copied cell by cell into the
        /// inserted row, then the original is removed and indiceRowCorrente is selected. Column 6
        /// is the Agenda button and holds no value. Moving down from index i inserts at i + 2 so
        /// the copy lands after the next row: A,B,C with A current becomes A,B,A',C and then
        /// B,A',C. Moving up from B inserts at 0, and B shifts to index 2; the copies read from the
        /// source row taken before the insert: B',A,B,C becomes B',A,C.
        /// </summary>
        private void MovimentaLinhas(int indiceRowParaInserir, int indiceRowCorrente)
        {
            // The source row is taken before the insert, which shifts it when it goes in above it. It is removed with no
            // current cell, so the grid does not try to move the current cell to another row.
            DataGridViewRow origem = dgProgramacao.CurrentRow;
            TerminaEdicao(dgProgramacao);
            dgProgramacao.Rows.InsertCopy(origem.Index, indiceRowParaInserir);
            dgProgramacao.Rows[indiceRowParaInserir].Cells[0].Value = origem.Cells[0].Value;
            dgProgramacao.Rows[indiceRowParaInserir].Cells[1].Value = origem.Cells[1].Value;
            dgProgramacao.Rows[indiceRowParaInserir].Cells[2].Value = origem.Cells[2].Value;
            dgProgramacao.Rows[indiceRowParaInserir].Cells[3].Value = origem.Cells[3].Value;
            dgProgramacao.Rows[indiceRowParaInserir].Cells[4].Value = origem.Cells[4].Value;
            dgProgramacao.Rows[indiceRowParaInserir].Cells[5].Value = origem.Cells[5].Value;
            dgProgramacao.Rows[indiceRowParaInserir].Cells[7].Value = origem.Cells[7].Value;
            dgProgramacao.CurrentCell = null;
            dgProgramacao.Rows.Remove(origem);
            dgProgramacao.CurrentCell = dgProgramacao.Rows[indiceRowCorrente].Cells[0];
            navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Moves the current row up one place. It needs a current row, at least two rows, and a row
        /// that is not already first.
        /// </summary>
        private void btnAcima_Click(object sender, EventArgs e)
        {
            if ((dgProgramacao.CurrentRow != null) && (dgProgramacao.Rows.Count > 1))
                if (dgProgramacao.CurrentRow.Index != 0)
                    MovimentaLinhas(dgProgramacao.CurrentRow.Index - 1, dgProgramacao.CurrentRow.Index - 1);
        }

        /// <summary>
        /// Moves the current row down one place. It needs a row that is not already last; inserting
        /// at index + 2 leaves the copy at index + 1 once the source row is removed.
        /// </summary>
        private void btnAbaixo_Click(object sender, EventArgs e)
        {
            if ((dgProgramacao.CurrentRow != null) && (dgProgramacao.Rows.Count > 1))
                if (dgProgramacao.CurrentRow.Index != (dgProgramacao.Rows.Count - 1))
                    MovimentaLinhas(dgProgramacao.CurrentRow.Index + 2, dgProgramacao.CurrentRow.Index + 1);
        }
       
        private void cbDepto_SelectedIndexChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        private void cbReiniciarProgramacaoPosTermino_CheckedChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        private void cbExecutarGradeSomenteUmaVez_CheckedChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
            // Running each grade only once forces "reiniciar" on and locks it. Unchecking unlocks
            // that box but leaves it checked.
            if (cbExecutarGradeSomenteUmaVez.Checked)
            {
                cbReiniciarProgramacaoPosTermino.Checked = true;
                cbReiniciarProgramacaoPosTermino.Enabled = false;
            }
            else
                cbReiniciarProgramacaoPosTermino.Enabled = true;
        }

        private void edDispositivo_Leave(object sender, EventArgs e)
        {
            // If the box is left empty, its text is reset to the minimum, which is 0.
            if ((sender as NumericUpDown).Text.Length == 0)
                (sender as NumericUpDown).Text = (sender as NumericUpDown).Minimum.ToString();
        }

        private void edDispositivo_ValueChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        private void edDispositivo_KeyPress(object sender, KeyPressEventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// The scale dialog gets the current list, the record's `Sequencial` and the `TRANSPORTE`
        /// type. Only an OK result replaces the list and marks the record as edited.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            frSelecionaBalancas tela = new frSelecionaBalancas(ListaBalancasSelecionadas, mit.Entidade.Sequencial, TipoMITPlayer.TRANSPORTE);

            if (tela.ShowDialog() == DialogResult.OK)
            {
                ListaBalancasSelecionadas = tela.RetornaListaBalancasSelecionadas();
                AtualizaListaBalancas();
                navegacao.EstadoInsercaoEdicao();
            }
        }

        /// <summary>
        /// Builds "Balanças: " followed by two-digit numbers and cuts off the last comma, so [1,
        /// 12] becomes "Balanças: 01,12". A null or empty list leaves just the prefix.
        /// </summary>
        private void AtualizaListaBalancas()
        {
            txtListaBalancas.Text = "Balanças: ";

            if (ListaBalancasSelecionadas == null)
                return;

            foreach (int balanca in ListaBalancasSelecionadas)
                txtListaBalancas.Text += balanca.ToString("00") + ",";

            if (ListaBalancasSelecionadas.Count > 0)
                txtListaBalancas.Text = txtListaBalancas.Text.Remove(txtListaBalancas.Text.LastIndexOf(","));
        }

        /// <summary>
        /// Every navigation state change re-applies the scale group rule and the department/legend
        /// exclusivity, since both depend on record state.
        /// </summary>
        private void navegacao_OnAlteracaoEstadoNavegacao(object sender, EventArgs e)
        {
            HabilitaSelecaoBalancas();
            ControleTecladoEMit();
        }

        private void cbRotacao_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes 0 to 3 pick the matching position image. Index -1 (no selection) clears it.
            if (cbRotacao.SelectedIndex == 0)
            {
                this.imgRotacao.Image = Properties.Resources.Posicao1;
            }
            else if (cbRotacao.SelectedIndex == 1)
            {
                this.imgRotacao.Image = Properties.Resources.Posicao2;
            }
            else if (cbRotacao.SelectedIndex == 2)
            {
                this.imgRotacao.Image = Properties.Resources.Posicao3;
            }
            else if (cbRotacao.SelectedIndex == 3)
            {
                this.imgRotacao.Image = Properties.Resources.Posicao4;
            }
            else
            {
                this.imgRotacao.Image = null;
            }

            // This also fires when `AtualizaInterface` sets the index; the `EstadoNavegacao` call
            // at its end clears the resulting edit state.
            navegacao.EstadoInsercaoEdicao();
        }

        private void ckNaoUtilizado_CheckedChanged(object sender, EventArgs e)
        {
            // The keypad id and its label are usable only while the keypad is in use.
            edDispositivo.Enabled = !ckNaoUtilizado.Checked;
            lblIdentTeclado.Enabled = !ckNaoUtilizado.Checked;
            navegacao.EstadoInsercaoEdicao();            
        }

        private void txtNomeDepto_TextChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        private void button1_Click_1(object sender, EventArgs e)            
        {
            // The selected department is saved because `PreencheDepto` rebinds the combo after the
            // department form closes. It is restored only when it is neither null nor -1.
            int? idSelect = (int?)cbDepto.SelectedValue;

            using (frCadDepartamento frm = new frCadDepartamento())
            {
                frm.ShowDialog();
            }

            PreencheDepto();

            if((idSelect != -1) && (idSelect != null))
                cbDepto.SelectedValue = idSelect;
        }

        private void dgProgramacao_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Each cell validation re-applies the department/legend enabling and marks the record
            // as edited.
            ControleTecladoEMit();
            navegacao.EstadoInsercaoEdicao();
        }

        private void dgProgramacao_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string sDias = string.Empty;
            if (e.ColumnIndex == 0)
                navegacao.EstadoInsercaoEdicao();

            // The Agenda button column opens the weekday dialog with the row's day string.
            // Whatever `DiasExibicao` holds when the dialog closes is written back to column 7,
            // however the dialog was closed.
            if (dgProgramacao.Columns[e.ColumnIndex].Name == "Agenda" && e.RowIndex != -1)
            {
                using (frDiasSemana frm = new frDiasSemana())
                {
                    frm.DiasExibicao = dgProgramacao.Rows[e.RowIndex].Cells[7].Value.ToString();
                    frm.ShowDialog();
                    dgProgramacao.Rows[e.RowIndex].Cells[7].Value = frm.DiasExibicao;
                }
            }
        }

        private void cbExibePopUpSenha_CheckedChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        private void cbPararExecucaoListaDeMusica_CheckedChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// The music dialog works on the current list object. The record is marked as edited after
        /// the dialog closes, whatever the result.
        /// </summary>
        private void btAssociarMusicas_Click(object sender, EventArgs e)
        {
            using (frAssociarListasDeMusicas frm = new frAssociarListasDeMusicas())
            {
                frm.ListaAssociadasAoPlayer = ListaMusicaAssociadas;
                frm.ShowDialog();
                navegacao.EstadoInsercaoEdicao();
            }
        }

        #endregion
    }
}
