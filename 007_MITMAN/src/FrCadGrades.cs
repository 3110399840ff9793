/*
 * Windows Forms record screen for player grids: each has a code, a description, one of 22 layout
 * models and an ordered list of content rows edited in dgConteudo (type, content item, display
 * time, zone). The grade component loads records and raises events that fill the controls through
 * AtualizaInterface and CarregaConteudo. Before a save, navegacao_AntesDeSalvar rebuilds
 * grade.Entidade.Conteudo from the grid and checks each row, cancelling through
 * navegacao.CancelaProximaAcao. Picking a row's type rebinds its content combo (TrataDadosMidia)
 * and then adjusts its time and zone cells (TrataInfoMidia); the grid's four cells are read by
 * position 0 to 3 throughout. Export writes one zip per grade from a DataSet, and static helpers
 * rename descriptions, rewrite paths and delete rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Alnolor.Componentes;
using Logger = Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.Telas;
using Alnolor.MIT.Comuns.VO;
using LibVLCSharp.Shared;
using LibVLCSharp.WinForms;

namespace MIT_MAN
{
    public class frCadGrades : frCadastroPadrao
    {
        #region Atributos

        const string arqDadosXml = "DadosExportacao.Xml";
        const string arqBackupBD = "BACKUPBD.BAK";
        const string arqLogZipado = "LOG_MANAGER.ZIP";

        /// <summary>
        /// Set once a model-support message has been shown during the current save, so each message
        /// appears at most once per attempt; both are reset at the start of
        /// navegacao_AntesDeSalvar.
        /// </summary>
        bool ValidouModeloPrevisaoTempo = false;
        bool ValidouModeloNoticiaRodape = false;
        /// <summary>
        /// True when CarregaConteudo failed partway; while set, navegacao_AntesDeSalvar refuses to
        /// save, so a partly loaded list cannot overwrite the stored one.
        /// </summary>
        bool ConteudoIncompleto = false;
        private TextBox txtDescricaoGrade;
        private Label label3;
        private TextBox txtDataAlteracaoGrade;
        private Label label2;
        private TextBox txtCodigoGrade;
        private Label label1;
        /// <summary>
        /// Record object for the grid table; the navigation bar works on it (navegacao.Cadastro)
        /// and its events drive the refreshes of this screen.
        /// </summary>
        private Alnolor.MIT.Comuns.Grade grade;
        private Label label4;
        private Button btnRemover;
        private Button btnAdicionar;
        private DataGridView dgConteudo;
        private Label label5;
        private ComboBox cbModelos;
        private Button btnAcima;
        private Button btnAbaixo;
        private Button BtnExportar;
        private Button btnImportar;
        private OpenFileDialog openFileDialog1;
        private PictureBox imgModelo;
        private PictureBox pictureBox1;
        private DataGridViewComboBoxColumn clTipo;
        private DataGridViewComboBoxColumn clConteudo;
        private DataGridViewTextBoxColumn clExibicao;
        private DataGridViewComboBoxColumn clZona;
        private System.ComponentModel.IContainer components = null;

        #endregion

        public frCadGrades()
        {
            InitializeComponent();
        }

        private void cbModelos_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelecionaModelo();
        }

        private void SelecionaModelo()
        {
            // Combo index 0 maps to model value 1 (index 4 gives model 5 and the picture
            // modelo_5.jpg); with no selection (-1) the value is 0 and the picture is cleared, but
            // the zone count is still read for that value.
            ModeloGrade grade = (ModeloGrade)(cbModelos.SelectedIndex + 1);
            clZona.DataSource = null;

            if (cbModelos.SelectedIndex < 0)
                imgModelo.ImageLocation = String.Empty;
            else
            {
                // Pictures are read from a MODELOS folder under the common data area, one file per
                // model number.
                string diretorio = String.Format(@"{0}\{1}\", InfoProduto.AreaSalvacaoDadosComum(), "MODELOS");
                string imagemModelo = String.Format("{0}{1}", diretorio, String.Format("modelo_{0}.jpg", (cbModelos.SelectedIndex + 1)));
                // The same model is selected twice in a row (the index change, then the explicit
                // call); the picture is only reloaded when it changes, since Mono's PictureBox
                // refuses a new load while the previous one is still pending.
                if (imgModelo.ImageLocation != imagemModelo)
                    imgModelo.ImageLocation = imagemModelo;
                // The picture box is 324 tall when Enumerador.RecuperaRotacao is true for the
                // model, and 124 otherwise.
                if (Enumerador.RecuperaRotacao(grade))
                {
                    imgModelo.Height = 324;
                }
                else
                {
                    imgModelo.Height = 124;
                }
            }

            // The zone list holds 1 up to the model's zone count (3 zones give 1, 2, 3);
            // ValidaZona checks each row against this list at save, so switching to a model with
            // fewer zones can make existing rows fail.
            int qtdeZonas = Enumerador.RecuperaZonas(grade);
            List<ZonaVO> lista = new List<ZonaVO>();
            for (int i = 1; i <= qtdeZonas; i++)
            {
                ZonaVO vo = new ZonaVO();
                vo.Zona = i;
                lista.Add(vo);
            }

            // Display and value are the same integer, so a zone cell holds the zone number itself.
            clZona.DataSource = lista;
            clZona.DisplayMember = "Zona";
            clZona.ValueMember = "Zona";
        }

        /// <summary>
        /// Resets the screen for an empty record: clears the text boxes, selects the first model
        /// and rebuilds its zones, empties the grid, clears ConteudoIncompleto so a new record can
        /// be saved, and turns export off.
        /// </summary>
        private void grade_OnCadastroVazio(object sender, EventArgs e)
        {
            txtCodigoGrade.Text = string.Empty;
            txtDescricaoGrade.Text = string.Empty;
            txtDataAlteracaoGrade.Text = string.Empty;
            cbModelos.SelectedIndex = 0;
            SelecionaModelo();
            // Mono's Rows.Clear fails in OnCellLeave while a cell is current: the edit is dropped and no cell is left
            // current first.
            dgConteudo.CancelEdit();
            dgConteudo.CurrentCell = null;
            dgConteudo.Rows.Clear();
            ConteudoIncompleto = false;
            BtnExportar.Enabled = false;
        }

        /// <summary>
        /// Atualiza os componentes 
        /// </summary>
        private void AtualizaInterface()
        {
            txtCodigoGrade.Text = grade.Codigo;
            txtDataAlteracaoGrade.Text = grade.Entidade.Data.ToString("dd/MM/yyyy - HH:mm:ss");
            txtDescricaoGrade.Text = grade.Entidade.Descricao;

            // The model is set before the rows are loaded, so the zone column already lists the
            // zones of the record's model; Modelo - 1 reverses the index + 1 mapping used when
            // saving.
            if (cbModelos.Items.Count > 0)
            {
                cbModelos.SelectedIndex = (int)grade.Entidade.Modelo - 1;
                SelecionaModelo();
            }
            CarregaConteudo();

            // Export stays off while the code is blank, while a record is being inserted and while
            // a query is being typed.
            BtnExportar.Enabled = txtCodigoGrade.Text.Trim().Length > 0 && (navegacao.StatusNavegacao != StatusNavegacao.Inserindo) && (navegacao.StatusNavegacao != StatusNavegacao.OperQuery);
        }

        /// <summary>
        /// Refills the grid from grade.Entidade.Conteudo in list order, one row per item.
        /// </summary>
        private void CarregaConteudo()
        {
            try
            {
                // As in grade_OnCadastroVazio, no cell is left current before the rows are cleared.
                dgConteudo.CancelEdit();
                dgConteudo.CurrentCell = null;
                ConteudoIncompleto = false;
                dgConteudo.Rows.Clear();
                foreach (ConteudoVO vo in grade.Entidade.Conteudo)
                {
                    dgConteudo.Rows.Add();
                    // The type goes in first and TrataDadosMidia binds the content list for that
                    // type, choosing its first item; the next line clears that choice so the
                    // stored sequential can be written in its place.
                    dgConteudo.Rows[dgConteudo.Rows.Count - 1].Cells[0].Value = (int)vo.Tipo; TrataDadosMidia(0, dgConteudo.Rows.Count - 1);
                    dgConteudo.Rows[dgConteudo.Rows.Count - 1].Cells[1].Value = null;
                    // The stored item lives in a different member for each family of types; a type
                    // missing from this switch leaves the content cell empty, and the save then
                    // stops on that row.
                    switch (vo.Tipo)
                    {
                        case TipoConteudo.Video:
                        case TipoConteudo.Imagem:
                            dgConteudo.Rows[dgConteudo.Rows.Count - 1].Cells[1].Value = vo.Midia.Sequencial;
                            break;
                        case TipoConteudo.Preco:
                            dgConteudo.Rows[dgConteudo.Rows.Count - 1].Cells[1].Value = vo.TabelaPreco.Sequencial;
                            break;
                        case TipoConteudo.NoticiaRapida:
                        case TipoConteudo.NoticiaVideo:
                        case TipoConteudo.NoticiaTexto:
                        case TipoConteudo.NoticiaRodape:
                        case TipoConteudo.PrevisaoTempo:
                            dgConteudo.Rows[dgConteudo.Rows.Count - 1].Cells[1].Value = vo.Noticia.Sequencial;
                            break;
                        case TipoConteudo.VideoWEB:
                        case TipoConteudo.ConteudoWEB:
                            dgConteudo.Rows[dgConteudo.Rows.Count - 1].Cells[1].Value = vo.ConteudoWeb.Sequencial;
                            break;
                    }
                    // The stored time is in seconds; TempoString turns it into the text the time
                    // cell shows.
                    dgConteudo.Rows[dgConteudo.Rows.Count - 1].Cells[2].Value = FuncoesGerais.TempoString(vo.TempoApresentacao);
                    dgConteudo.Rows[dgConteudo.Rows.Count - 1].Cells[3].Value = vo.Zona;
                    // Column 1 makes TrataInfoMidia adjust the row: for a Video the stored time is
                    // replaced by the media file's duration, and for a weather row the zone
                    // becomes "---".
                    TrataInfoMidia(1, dgConteudo.Rows.Count - 1);
                }
                // The first row's type edit began as the row went in, before its type was set; it is dropped so the
                // next edit starts on the row's type.
                dgConteudo.CancelEdit();
            }
            catch (Exception ex)
            {
                // Load errors are logged and shown; the grid keeps the rows added before the
                // failure, and saving is refused until the content loads completely.
                ConteudoIncompleto = true;
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.Erro);
                MessageBox.Show("Não foi possível carregar todo o conteúdo da grade.", "Erro");
            }
        }

        private void grade_OnDadoAtualizado(object sender, EventArgs e)
        {
            // Export is switched on after the refresh, whatever AtualizaInterface decided.
            AtualizaInterface();
            BtnExportar.Enabled = true;
        }

        private void grade_OnErroConexao(object sender, EventArgs e)
        {
            ErroConexao();
        }

        private void txtCodigoGrade_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When the code passes, it is padded to six digits: "42" becomes "000042".
            e.Cancel = FazValidacoesCodigo(grade, txtCodigoGrade, errorProvider);
            if (!e.Cancel)
                if (txtCodigoGrade.Text.Trim() != string.Empty)
                    txtCodigoGrade.Text = string.Format("{0:000000}", Convert.ToInt32(txtCodigoGrade.Text));
        }

        private bool FazValidacoesCodigo(Grade grade, TextBox txtCodigoGrade, ErrorProvider errorProvider)
        {
            // The key check runs first; the length check follows only when the key passed and the
            // screen is not in Consultando.
            bool canceled = ValidaChave(grade, txtCodigoGrade, errorProvider, true);
            if (!canceled)
                if (navegacao.StatusNavegacao != StatusNavegacao.Consultando)
                    canceled = CodigoExecedeuTamanho();
            return canceled;
        }

        private bool CodigoExecedeuTamanho()
        {
            bool canceled = false;
            // More than six characters prompts the user: Yes calls navegacao.FazIgnorar, No marks
            // the field and cancels validation.
            if (txtCodigoGrade.Text.Length > 6)
            {
                if (MessageBox.Show("Limite de códigos excedidos Deseja ignorar?", "Erro", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    navegacao.FazIgnorar();
                else
                {
                    errorProvider.SetError(txtCodigoGrade, "Limite de códigos excedidos");
                    canceled = true;
                }
            }
            return canceled;
        }

        public override void PesquisaCodigo(string Codigo)
        {
            // The current code is kept so that a failed lookup can move back to the record that
            // was on screen.
            int strCodigoAtual = Convert.ToInt32(grade.Codigo);
            if (!grade.Localiza(grade.Chave, Codigo))
            {
                grade.Localiza(strCodigoAtual);
                MessageBox.Show("Código não encontrado!!!", "Erro");
            }
            // The navigation bar's buttons are refreshed after either outcome.
            navegacao.EstadoNavegacao();
        }

        private void btnProcurar_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure in the block, whether the conversion or the lookup, shows the
                // invalid-code message; a valid number is padded to six digits before the search.
                int Codigo = System.Convert.ToInt32(txtPesquisa.Text);
                PesquisaCodigo(string.Format("{0:000000}", Codigo));
            }
            catch
            {
                MessageBox.Show("Código inválido!!!", "Erro");
            }
        }

        private void btnRemover_Click(object sender, EventArgs e)
        {
            // Removing a row marks the record as being edited; nothing happens when no row is
            // current.
            if (dgConteudo.CurrentRow != null)
            {
                dgConteudo.Rows.Remove(dgConteudo.CurrentRow);
                navegacao.EstadoInsercaoEdicao();
            }
        }

        private void btnAdicionar_Click(object sender, EventArgs e)
        {
            // The pending edit is ended before the row goes in, so a combo choice in another row
            // is committed through CellEndEdit.
            navegacao.EstadoInsercaoEdicao();
            TerminaEdicao();
            dgConteudo.ClearSelection();
            dgConteudo.Rows.Add();
            // New rows start with type code 0, the Imagem entry of the type table, an empty
            // content cell and blank time and zone.
            dgConteudo.Rows[dgConteudo.Rows.Count - 1].Cells[0].Value = 0;
            dgConteudo.Rows[dgConteudo.Rows.Count - 1].Cells[1].Value = null;
            dgConteudo.Rows[dgConteudo.Rows.Count - 1].Cells[2].Value = string.Empty; 
            dgConteudo.Rows[dgConteudo.Rows.Count - 1].Cells[3].Value = string.Empty;
            // Binds the content list for the type and picks its first item, or leaves it empty
            // when the list has no rows.
            TrataDadosMidia(0, dgConteudo.Rows.Count - 1);
            dgConteudo.Rows[dgConteudo.Rows.Count - 1].Cells[0].Selected = true;
            dgConteudo.CurrentCell = dgConteudo.Rows[dgConteudo.Rows.Count - 1].Cells[0];
            dgConteudo.Focus();
            dgConteudo.Refresh();

            // Editing starts on the new row's type cell, so the user picks the type first.
            dgConteudo.BeginEdit(true);
        }

        private void txtCodigoGrade_Validated(object sender, EventArgs e)
        {
            // The code box is locked once its value has been accepted.
            txtCodigoGrade.Enabled = false;
        }

        private void navegacao_AntesDeSalvar(object sender, EventArgs e)
        {
            // A content or zone just picked in the grid is still in the combo's edit, which Mono does not commit on the click.
            TerminaEdicao();
            // An empty description cancels the save and moves focus to it, before any row is read.
            if (txtDescricaoGrade.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Favor preencher o campo em foco antes de salvar!!!", "Erro");
                navegacao.CancelaProximaAcao = true;
                txtDescricaoGrade.Focus();
            }
            else
            {
                try
                {
                    // The flags are reset each attempt, so the model-support messages can appear
                    // again on the next save.
                    ValidouModeloPrevisaoTempo = false;
                    ValidouModeloNoticiaRodape = false;
                    if (ConteudoIncompleto)
                    {
                        MessageBox.Show("Não foi possível carregar todo o conteúdo da grade. O registro não pode ser salvo.", "Erro");
                        navegacao.CancelaProximaAcao = true;
                        return;
                    }
                    grade.Codigo = txtCodigoGrade.Text;
                    grade.Entidade.Descricao = txtDescricaoGrade.Text;
                    // The cast applies before the addition, so this is the model value for the
                    // combo index: index 0 gives model 1.
                    grade.Entidade.Modelo = (ModeloGrade)cbModelos.SelectedIndex + 1;
                    // The list is rebuilt from the grid on every attempt; an early return leaves
                    // it holding only the rows read so far.
                    grade.Entidade.Conteudo.Clear();
                    foreach (DataGridViewRow row in dgConteudo.Rows)
                    {
                        // A row with no content stops the save right away and names its type in
                        // the message.
                        if (row.Cells[1].Value == null)
                        {
                            MessageBox.Show(string.Format("Informe o conteúdo para o tipo: {0}.", (row.Cells[0] as DataGridViewComboBoxCell).EditedFormattedValue), "Erro");
                            navegacao.CancelaProximaAcao = true;
                            dgConteudo.Focus();
                            return;
                        }
                        ConteudoVO vo = new ConteudoVO();
                        // Cells[0] holds the type code, which is cast straight to TipoConteudo;
                        // this is why the codes in TabelaTipoMidia equal the enum's values.
                        vo.Tipo = (TipoConteudo)row.Cells[0].Value;
                        switch (vo.Tipo)
                        {
                            case TipoConteudo.Video:
                            case TipoConteudo.Imagem:
                                vo.Midia = new MidiaVO();
                                vo.Midia.Sequencial = (int)row.Cells[1].Value;
                                break;
                            case TipoConteudo.Preco:
                                vo.TabelaPreco = new TabelaPrecoVO();
                                vo.TabelaPreco.Sequencial = (int)row.Cells[1].Value;
                                break;
                            case TipoConteudo.NoticiaRapida:
                            case TipoConteudo.NoticiaVideo:
                            case TipoConteudo.NoticiaTexto:
                            case TipoConteudo.NoticiaRodape:
                            case TipoConteudo.PrevisaoTempo:
                                vo.Noticia = new NoticiaVO();
                                vo.Noticia.Sequencial = (int)row.Cells[1].Value;
                                break;
                            case TipoConteudo.VideoWEB:
                            case TipoConteudo.ConteudoWEB:
                                vo.ConteudoWeb = new ConteudoWebVO();
                                vo.ConteudoWeb.Sequencial = (int)row.Cells[1].Value;
                                break;
                        }
                        // These checks do not end the loop: a failure shows its message and sets
                        // CancelaProximaAcao, and the row is still added while the later rows are
                        // checked.
                        ValidaTempo(vo, row.Cells[2].Value.ToString());
                        ValidaZona(vo, row.Cells[3].Value.ToString());
                        ValidaModelo(vo);
                        // Ordem is the 1-based position in the grid: three rows are saved with 1,
                        // 2 and 3.
                        vo.Ordem = grade.Entidade.Conteudo.Count + 1;
                        grade.Entidade.Conteudo.Add(vo);
                    }
                }
                catch(Exception ex)
                {
                    // Any other exception cancels the save and is only logged; this method shows
                    // no message for it.
                    navegacao.CancelaProximaAcao = true;
                    LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.Erro);
                }
            }
        }

        /// <summary>
        /// Checks that the selected model supports weather and footer-news content, using
        /// Enumerador flags for the model, and cancels the save when it does not.
        /// </summary>
        private void ValidaModelo(ConteudoVO vo)
        {
            ModeloGrade modelo = (ModeloGrade)cbModelos.SelectedIndex + 1;
            if (vo.Tipo == TipoConteudo.PrevisaoTempo)
            {
                object grPrevTempo = Enumerador.RecuperaGradePrevisaoTempo(modelo);
                // The message is shown only once per save; later weather rows in the same attempt
                // pass silently because the save is already cancelled.
                if (!Convert.ToBoolean(grPrevTempo) && !ValidouModeloPrevisaoTempo)
                {
                    MessageBox.Show("Grade sem suporte a contéudo de previsão do tempo.", "Erro");
                    navegacao.CancelaProximaAcao = true;
                    dgConteudo.Focus();
                    ValidouModeloPrevisaoTempo = true; 
                    return;
                }
            }

            // NoticiaRodape rows are checked every time, and NoticiaVideo rows only until the
            // footer message has been shown in this save; both need the model's footer support.
            if (vo.Tipo == TipoConteudo.NoticiaRodape || (vo.Tipo == TipoConteudo.NoticiaVideo && !ValidouModeloNoticiaRodape))
            {
                object grRodape = Enumerador.RecuperaGradeRodape(modelo);
                if (!Convert.ToBoolean(grRodape))
                {
                    MessageBox.Show("Grade sem suporte a notícia de rodapé.", "Erro");
                    navegacao.CancelaProximaAcao = true;
                    dgConteudo.Focus();
                    ValidouModeloNoticiaRodape = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Turns the time text into seconds on the row's item and checks it; "---" marks a time
        /// that the row does not use, and it leaves TempoApresentacao unchanged.
        /// </summary>
        protected void ValidaTempo(ConteudoVO vo, string valorColuna)
        {
            if (valorColuna != "---")
            {
                try
                {
                    // The text is parsed as a time of day: "00:01:30" becomes 90 seconds.
                    vo.TempoApresentacao = (int)Convert.ToDateTime(valorColuna).TimeOfDay.TotalSeconds;
                    TimeSpan maxTempoApresentacao = TimeSpan.FromMinutes(5);

                    // Price rows may not exceed 5 minutes (300 seconds): "00:06:00" is 360 and is
                    // refused.
                    if ((vo.Tipo == TipoConteudo.Preco) && (vo.TempoApresentacao > maxTempoApresentacao.Duration().TotalSeconds))
                    {
                        MessageBox.Show(string.Format("Tempo máximo para atualizar itens do tipo {0} é de {1} minuto(s).", FuncoesGerais.GetDescription(vo.Tipo, string.Empty), maxTempoApresentacao.TotalMinutes), "Erro");
                        navegacao.CancelaProximaAcao = true;
                        dgConteudo.Focus();
                        return;
                    }
                }
                catch
                {
                    // Text that does not parse as a time, such as an empty cell, comes here.
                    MessageBox.Show("Informe o Tempo de exibição do conteúdo.", "Erro");
                    navegacao.CancelaProximaAcao = true;
                    dgConteudo.Focus();
                }
            }
        }

        protected void ValidaZona(ConteudoVO vo, string valorColuna)
        {
            // A number is read from the cell and must be one of the zones listed for the current
            // model; an empty or non-numeric cell fails the conversion and shows the same message.
            if (valorColuna != "---" && (vo.Tipo != TipoConteudo.PrevisaoTempo))
            {
                try
                {
                    vo.Zona = Convert.ToInt32(valorColuna);
                    // The zone list is the List<ZonaVO> built by SelecionaModelo for the selected
                    // model.
                    List<ZonaVO> zonas = (List<ZonaVO>)clZona.DataSource;

                    if (!zonas.Exists(o => o.Zona == vo.Zona))
                    {
                        MessageBox.Show("Informe a zona onde o conteúdo deve ser exibido.", "Erro");
                        navegacao.CancelaProximaAcao = true;
                        dgConteudo.Focus();
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show("Informe a zona onde o conteúdo deve ser exibido.", "Erro");
                    navegacao.CancelaProximaAcao = true;
                    dgConteudo.Focus();
                }
            }
            else
            {
                // Weather rows get the fixed zone 999 whatever the cell holds; other rows with
                // "---" keep the zone they already had.
                if (vo.Tipo == TipoConteudo.PrevisaoTempo)
                    vo.Zona = 999;
            }
        }

        private void navegacao_AposSalvar(object sender, EventArgs e)
        {
            // After a save the screen is refilled from the saved record.
            AtualizaInterface();
        }

        private void KeyPressAlteracao(object sender, KeyPressEventArgs e)
        {
            // Any typed character marks the record as being edited.
            navegacao.EstadoInsercaoEdicao();
        }

        private void KeyDownAlteracao(object sender, KeyEventArgs e)
        {
            // Delete raises no KeyPress, so it is caught here on KeyDown.
            if (e.KeyCode == Keys.Delete)
                navegacao.EstadoInsercaoEdicao();
        }

        private void grade_OnErroCadastro(object sender, EventArgs e)
        {
            MessageBox.Show("Aconteceu um erro no cadastro!!! Verifique os campos e volte a salvar!!!", "Erro");
        }

        private void frCadGrades_Load(object sender, EventArgs e)
        {
            // The type column must be bound before AtualizaInterface loads rows, since
            // CarregaConteudo reads each row's type from it and CellFormatting takes names from
            // it.
            GeraDataSetTipoMidia();
            AtualizaInterface();
            ConfiguraBotoes(TipoAcessoEnum.tpaSuporte);
        }

        /// <summary>
        /// Builds the type combo's list of code and name pairs; the codes must equal the
        /// TipoConteudo values, since the grid stores the code and the save casts it to the enum.
        /// The list shows in this order, with code 10 before 9 and 8.
        /// </summary>
        private static DataTable TabelaTipoMidia()
        {
            using (DataTable tabela = new DataTable())
            {
                tabela.Columns.Add(new DataColumn("TPC_CODIGO"));
                tabela.Columns[tabela.Columns.Count - 1].DataType = Type.GetType("System.Int32");
                tabela.Columns.Add(new DataColumn("TPC_DESCRICAO"));
                tabela.Columns[tabela.Columns.Count - 1].DataType = Type.GetType("System.String");
                tabela.Rows.Add();
                tabela.Rows[tabela.Rows.Count - 1]["TPC_CODIGO"] = 0;
                tabela.Rows[tabela.Rows.Count - 1]["TPC_DESCRICAO"] = FuncoesGerais.GetDescription(TipoConteudo.Imagem, string.Empty);
                tabela.Rows.Add();
                tabela.Rows[tabela.Rows.Count - 1]["TPC_CODIGO"] = 1;
                tabela.Rows[tabela.Rows.Count - 1]["TPC_DESCRICAO"] = FuncoesGerais.GetDescription(TipoConteudo.Video, string.Empty);
                tabela.Rows.Add();
                tabela.Rows[tabela.Rows.Count - 1]["TPC_CODIGO"] = 2;
                tabela.Rows[tabela.Rows.Count - 1]["TPC_DESCRICAO"] = FuncoesGerais.GetDescription(TipoConteudo.Preco, string.Empty);
                tabela.Rows.Add();
                tabela.Rows[tabela.Rows.Count - 1]["TPC_CODIGO"] = 3;
                tabela.Rows[tabela.Rows.Count - 1]["TPC_DESCRICAO"] = FuncoesGerais.GetDescription(TipoConteudo.NoticiaRapida, string.Empty);
                tabela.Rows.Add();
                tabela.Rows[tabela.Rows.Count - 1]["TPC_CODIGO"] = 4;
                tabela.Rows[tabela.Rows.Count - 1]["TPC_DESCRICAO"] = FuncoesGerais.GetDescription(TipoConteudo.NoticiaRodape, string.Empty);
                tabela.Rows.Add();
                tabela.Rows[tabela.Rows.Count - 1]["TPC_CODIGO"] = 5;
                tabela.Rows[tabela.Rows.Count - 1]["TPC_DESCRICAO"] = FuncoesGerais.GetDescription(TipoConteudo.NoticiaTexto, string.Empty);
                tabela.Rows.Add();
                tabela.Rows[tabela.Rows.Count - 1]["TPC_CODIGO"] = 6;
                tabela.Rows[tabela.Rows.Count - 1]["TPC_DESCRICAO"] = FuncoesGerais.GetDescription(TipoConteudo.NoticiaVideo, string.Empty);
                tabela.Rows.Add();
                tabela.Rows[tabela.Rows.Count - 1]["TPC_CODIGO"] = 10;
                tabela.Rows[tabela.Rows.Count - 1]["TPC_DESCRICAO"] = FuncoesGerais.GetDescription(TipoConteudo.PrevisaoTempo, string.Empty);
                tabela.Rows.Add();
                tabela.Rows[tabela.Rows.Count - 1]["TPC_CODIGO"] = 9;
                tabela.Rows[tabela.Rows.Count - 1]["TPC_DESCRICAO"] = FuncoesGerais.GetDescription(TipoConteudo.VideoWEB, string.Empty);
                tabela.Rows.Add();
                tabela.Rows[tabela.Rows.Count - 1]["TPC_CODIGO"] = 8;
                tabela.Rows[tabela.Rows.Count - 1]["TPC_DESCRICAO"] = FuncoesGerais.GetDescription(TipoConteudo.ConteudoWEB, string.Empty);
                return tabela;
            }
        }

        private void GeraDataSetTipoMidia()
        {
            (dgConteudo.Columns[0] as DataGridViewComboBoxColumn).ValueMember = "TPC_CODIGO";
            (dgConteudo.Columns[0] as DataGridViewComboBoxColumn).DisplayMember = "TPC_DESCRICAO";
            (dgConteudo.Columns[0] as DataGridViewComboBoxColumn).DataSource = TabelaTipoMidia();
        }

        /// <summary>
        /// Lists the media for the type: images are filtered by media type, and videos by the file
        /// extensions the player accepts.
        /// </summary>
        private static DataTable TabelaMidia(TipoConteudo tipo)
        {
            using (Midia midia = new Midia())
            {
                if (tipo == TipoConteudo.Imagem)
                {
                    midia.Filtro = String.Format("MID_TIPO = {0}", (int)TipoMidia.Imagem);
                    return midia.ListaRegistros(false).Tables[0];
                }
                else
                {
                    Type t = typeof(MitPlayerVideoAttribute);
                    // Reflection reads every public static field of TipoExtensaoVideoEnum, so
                    // every member of the enum adds its extension name to the filter.
                    List<TipoExtensaoVideoEnum> tipos = (from field in typeof(TipoExtensaoVideoEnum).GetFields(BindingFlags.Static | BindingFlags.Public)
                                                         select (TipoExtensaoVideoEnum)field.GetValue(null)).ToList();

                    string[] extensoes = new string[tipos.Count];
                    for (int i = 0; i < tipos.Count; i++)
                    {
                        TipoExtensaoVideoEnum tipoExt = tipos[i];
                        string nomeExtensao = Enumerador.RecuperaNomeExtensaoVideo(tipoExt);
                        extensoes[i] = nomeExtensao;
                    }
                    return midia.SelecionaMidiaPorTipo(TipoMidia.Video, extensoes).Tables[0];
                }
            }
            
        }

        /// <summary>
        /// Lists the news of the kind that matches the content type; any other type gets an empty
        /// filter.
        /// </summary>
        private static DataTable TabelaNoticia(TipoConteudo tipo)
        {
            using (Noticia noticia = new Noticia())
            {
                switch (tipo)
                {
                    case TipoConteudo.NoticiaVideo:
                        noticia.Filtro = String.Format("NTC_TIPO = {0}", (int)TipoNoticiaCartaz.Video);
                        break;
                    case TipoConteudo.NoticiaRodape:
                        noticia.Filtro = String.Format("NTC_TIPO = {0}", (int)TipoNoticiaCartaz.Rodape);
                        break;
                    case TipoConteudo.NoticiaTexto:
                        noticia.Filtro = String.Format("NTC_TIPO = {0}", (int)TipoNoticiaCartaz.Texto);
                        break;
                    case TipoConteudo.NoticiaRapida:
                        noticia.Filtro = String.Format("NTC_TIPO = {0}", (int)TipoNoticiaCartaz.Rapida);
                        break;
                    case TipoConteudo.PrevisaoTempo:
                        noticia.Filtro = String.Format("NTC_TIPO = {0}", (int)TipoNoticiaCartaz.Clima);
                        break;
                    default:
                        noticia.Filtro = string.Empty;
                        break;
                }
                return noticia.ListaRegistros(false).Tables[0];
            }
        }

        /// <summary>
        /// Fromata a Grid e cria a Lisat de arquivos
        /// </summary>
        private void TrataDadosMidia(int coluna, int linha)
        {
            // Only a change in the type column (0) rebinds the content combo; other columns leave
            // it as it is.
            if (coluna == 0)
            {
                TipoConteudo tipo = (TipoConteudo)dgConteudo.Rows[linha].Cells[coluna].Value;
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dgConteudo.Rows[linha].Cells[coluna + 1];
                // The current content is kept so it can be restored after the list is replaced.
                object value = cell.Value;
                switch (tipo)
                {
                    case TipoConteudo.Video:
                    case TipoConteudo.Imagem:
                        // The data source is dropped before ValueMember and DisplayMember change,
                        // so the new member names are not checked against the old list.
                        cell.DataSource = null;
                        cell.ValueMember = "MID_SEQUENCIAL";
                        cell.DisplayMember = "MID_DESCRICAO";
                        cell.DataSource = TabelaMidia(tipo);
                        break;
                    case TipoConteudo.NoticiaRapida:
                    case TipoConteudo.NoticiaRodape:
                    case TipoConteudo.NoticiaTexto:
                    case TipoConteudo.NoticiaVideo:                    
                    case TipoConteudo.PrevisaoTempo:
                        cell.DataSource = null;
                        cell.ValueMember = "NTC_SEQUENCIAL";
                        cell.DisplayMember = "NTC_TITULO";
                        cell.DataSource = TabelaNoticia(tipo);
                        break;
                    case TipoConteudo.Preco:
                        cell.DataSource = null;
                        TabelaPreco tabelaPreco = new TabelaPreco();
                        cell.ValueMember = "TPR_SEQUENCIAL";
                        cell.DisplayMember = "TPR_DESCRICAO";
                        // Only price tables whose TPR_TIPO_TABELA is the Precos kind are offered.
                        cell.DataSource = tabelaPreco.ListaRegistros(tabelaPreco.Tabela, String.Format("{0} = {1}", "TPR_TIPO_TABELA", ((int)TipoTabelaPrecoEnum.Precos)), false).Tables[0];
                        break;
                    case TipoConteudo.VideoWEB:
                    case TipoConteudo.ConteudoWEB:                        
                        cell.DataSource = null;
                        cell.ValueMember = "WEB_SEQUENCIAL";
                        cell.DisplayMember = "WEB_DESCRICAO";
                        cell.DataSource = TabelaConteudoWEB(tipo);
                        break;
                }
                // The earlier content goes back in; when there is none, the first item of the new
                // list is chosen, and an empty list leaves the cell empty.
                cell.Value = value;
                if (cell.Value == null && (cell.DataSource as DataTable).Rows.Count > 0)
                    cell.Value = (int)((cell.DataSource as DataTable).Rows[0][cell.ValueMember]);
            }
        }

        /// <summary>
        /// Lists web content filtered by WEB_TIPO for the video or page type; any other type gets
        /// an empty filter.
        /// </summary>
        private static object TabelaConteudoWEB(TipoConteudo tipo)
        {
            using (ConteudoWebNegocio conteudo = new ConteudoWebNegocio())
            {                
                switch (tipo)
                {
                    case TipoConteudo.VideoWEB:
                        conteudo.Filtro = String.Format("WEB_TIPO = {0}", (int)TipoConteudoWEBEnum.Video);
                        break;
                    case TipoConteudo.ConteudoWEB:
                        conteudo.Filtro = String.Format("WEB_TIPO = {0}", (int)TipoConteudoWEBEnum.Pagina);
                        break;
                    default:
                        conteudo.Filtro = string.Empty;
                        break;
                }
                return conteudo.ListaRegistros(false).Tables[0];
            }
        }

        /// <summary>
        /// Efetua os ajustes no campo tempo de execução conforme o tipo de conteúdo selecionado na grade
        /// </summary>
        private void TrataInfoMidia(int coluna, int linha)
        {
            // Acts only on edits to the type or content column, and sets the row's time and zone
            // cells from its type.
            if (coluna == clConteudo.Index || coluna == clTipo.Index)
            {
                TipoConteudo tipo = (TipoConteudo)dgConteudo.Rows[linha].Cells[clTipo.Index].Value;
                DataGridViewComboBoxCell cellConteudo = (DataGridViewComboBoxCell)dgConteudo.Rows[linha].Cells[clConteudo.Index];
                DataGridViewTextBoxCell cellExibicao = (DataGridViewTextBoxCell)dgConteudo.Rows[linha].Cells[clExibicao.Index];
                DataGridViewComboBoxCell cellZona = (DataGridViewComboBoxCell)dgConteudo.Rows[linha].Cells[clZona.Index];

                switch (tipo)
                {
                    // A video's time is the media file's duration and cannot be edited; with no
                    // content chosen it shows "---" and so is skipped by ValidaTempo.
                    case TipoConteudo.Video:
                        if (cellConteudo.Value != null)
                        {
                            cellExibicao.Value = ObtemTempo((int)cellConteudo.Value);
                            cellExibicao.ReadOnly = true;
                            cellZona.ReadOnly = false;
                        }                            
                        else                                                   
                            cellExibicao.Value = "---";
                        break;
                    // News video and footer rows use no time: "---" is shown and locked, and the
                    // zone stays editable.
                    case TipoConteudo.NoticiaRodape:
                    case TipoConteudo.NoticiaVideo:
                        cellExibicao.ReadOnly = true;
                        cellExibicao.Value = "---";
                        cellZona.ReadOnly = false;
                        break;                    
                    // Weather rows use no zone: "---" is shown and locked, and ValidaZona later
                    // assigns its fixed value.
                    case TipoConteudo.PrevisaoTempo:
                        cellExibicao.ReadOnly = false;
                        cellZona.ReadOnly = true;
                        cellZona.Value = "---";
                        break;
                    default:
                        // Coming from a type that used "---", the time restarts at "00:00:00" and
                        // becomes editable again, as does the zone.
                        if (cellExibicao.Value.ToString() == "---")
                            cellExibicao.Value = "00:00:00";
                        cellExibicao.ReadOnly = false;                        
                        cellZona.ReadOnly = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Looks up the media by sequential and returns its duration as text, or "---" when it is
        /// not found.
        /// </summary>
        private static string ObtemTempo(int midiaSequencial)
        {
            using (Midia midia = new Midia())
            {
                if (midia.Localiza("MID_SEQUENCIAL", midiaSequencial.ToString()))
                    return FuncoesGerais.TempoString(midia.Entidade.Duracao);
                return "---";
            }
        }

        private void dgConteudo_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Order matters: the content list is rebound for a new type before the time and zone
            // are recomputed from it.
            TrataDadosMidia(e.ColumnIndex, e.RowIndex);
            TrataInfoMidia(e.ColumnIndex, e.RowIndex);
        }

        private void ModificacaoMouseDown(object sender, MouseEventArgs e)
        {
            // A click first ends the pending edit, then marks the record as being edited.
            TerminaEdicao();
            navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Ends the grid's edit before a click picks another cell or a row goes in (see frCadastroPadrao.TerminaEdicao):
        /// a combo's value then goes through CellEndEdit as an ended edit does, since Mono raises none for the
        /// cancelled edit.
        /// </summary>
        private void TerminaEdicao()
        {
            // The cell is captured before the edit ends, since IsCurrentCellInEditMode is false
            // afterwards.
            DataGridViewCell celula = dgConteudo.IsCurrentCellInEditMode ? dgConteudo.CurrentCell : null;
            TerminaEdicao(dgConteudo);
            if (celula != null)
                dgConteudo_CellEndEdit(dgConteudo, new DataGridViewCellEventArgs(celula.ColumnIndex, celula.RowIndex));
        }

        /// <summary>
        /// Inibe a exibição de erros na grid devida a alteração do padrão de midia pelo usuario
        /// </summary>
        /// <param name="sender">DataGridView chamadora</param>
        private void dgConteudo_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // The error is dropped so the grid shows no dialog when a cell's value is not in its
            // combo's list.
            e.Cancel = true;
        }

        /// <summary>
        /// Shows the type's and the content's name in their columns: Mono formats the combo cell with its own value (the
        /// code or the sequential) without looking it up in the data source. The name comes from the cell's own data
        /// source.
        /// </summary>
        private void dgConteudo_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only type and content cells with a value are renamed; the header row (-1) and empty
            // cells keep the default formatting.
            if ((e.ColumnIndex != clConteudo.Index && e.ColumnIndex != clTipo.Index) || e.RowIndex < 0 || e.Value == null)
                return;
            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dgConteudo.Rows[e.RowIndex].Cells[e.ColumnIndex];
            DataTable tabela = cell.DataSource as DataTable;
            if (tabela == null)
                return;
            // The cell's value is compared with each row's ValueMember; a match replaces it with
            // that row's DisplayMember, so type code 2 shows the Preco name.
            foreach (DataRow linha in tabela.Rows)
                if (e.Value.Equals(linha[cell.ValueMember]))
                {
                    e.Value = linha[cell.DisplayMember].ToString();
                    e.FormattingApplied = true;
                }
        }

        /// <summary>
        /// Movimenta a linha corrente da lista de conteúdo para a posição informada.
        /// </summary>
        /// <param name="indiceRowParaInserir">Índice onde a cópia da linha corrente será inserida.</param>
        /// <param name="indiceRowCorrente">Índice da linha que passa a ser a corrente após a movimentação.</param>
        private void MovimentaLinhas(int indiceRowParaInserir, int indiceRowCorrente)
        {
            // The copy's cells are filled one by one; the type goes first and TrataDadosMidia
            // binds its content list before the content value is set, and TrataInfoMidia then
            // adjusts time and zone. The original row is then removed.
            dgConteudo.Rows.InsertCopy(dgConteudo.CurrentRow.Index, indiceRowParaInserir);
            dgConteudo.Rows[indiceRowParaInserir].Cells[0].Value = dgConteudo.Rows[dgConteudo.CurrentRow.Index].Cells[0].Value;
            TrataDadosMidia(0, indiceRowParaInserir);
            dgConteudo.Rows[indiceRowParaInserir].Cells[1].Value = dgConteudo.Rows[dgConteudo.CurrentRow.Index].Cells[1].Value;
            dgConteudo.Rows[indiceRowParaInserir].Cells[2].Value = dgConteudo.Rows[dgConteudo.CurrentRow.Index].Cells[2].Value;
            dgConteudo.Rows[indiceRowParaInserir].Cells[3].Value = dgConteudo.Rows[dgConteudo.CurrentRow.Index].Cells[3].Value;
            TrataInfoMidia(1, indiceRowParaInserir);
            dgConteudo.Rows.Remove(dgConteudo.CurrentRow);
            dgConteudo.CurrentCell = dgConteudo.Rows[indiceRowCorrente].Cells[0];
            navegacao.EstadoInsercaoEdicao();
        }

        private void btnAcima_Click(object sender, EventArgs e)
        {
            // Moving up from index 1: a copy goes in at 0, the original, now at 2, is removed, and
            // the copy at 0 becomes current. The first row does not move.
            if (dgConteudo.CurrentRow != null && dgConteudo.Rows.Count > 1)
            {
                if (dgConteudo.CurrentRow.Index != 0)
                    MovimentaLinhas(dgConteudo.CurrentRow.Index - 1, dgConteudo.CurrentRow.Index - 1);
            }

        }

        private void btnAbaixo_Click(object sender, EventArgs e)
        {
            // Moving down from index 0 in A,B,C: the copy goes in at 2 (A,B,A',C), removing A
            // gives B,A',C, and index 1 becomes current. The last row does not move.
            if (dgConteudo.CurrentRow != null && dgConteudo.Rows.Count > 1)
            {
                if (dgConteudo.CurrentRow.Index != dgConteudo.Rows.Count - 1)
                    MovimentaLinhas(dgConteudo.CurrentRow.Index + 2, dgConteudo.CurrentRow.Index + 1);
            }
        }

        private void dgConteudo_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Changing a row's type clears its content, so TrataDadosMidia then picks the first
            // item of the new type's list.
            if (e.ColumnIndex == 0)
                if (e.RowIndex >= 0)
                    dgConteudo.Rows[e.RowIndex].Cells[1].Value = null;
        }

        /// <summary>
        /// Exports every grade returned by FuncoesGerais.ObtemGrades, not only the one on screen,
        /// as one zip each, and then opens the export folder.
        /// </summary>
        private void BtnExportar_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Deseja prosseguir com a exportação?", "Atenção!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
                return;

            frWaitScreen wait = new frWaitScreen("Aguarde, compactando arquivos...");
            
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The form is disabled while the export runs, and the finally block enables it
                // again on every path; DoEvents lets the wait window paint first.
                this.Enabled = false;
                wait.Show();
                Application.DoEvents();
                List<string> arquivos = new List<string>();
                string pathsSucesso = string.Empty;
                
                List<GradeVO> grades = FuncoesGerais.ObtemGrades(InformacoesMIT.LojaLogadaConnectionString);
                if (grades == null || grades.Count == 0)
                {
                    wait.Close();
                    MessageBox.Show("Não há grades cadastradas para exportação.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                foreach (GradeVO vo in grades)
                {
                    int codGrade = Convert.ToInt32(vo.Codigo);
                    
                    string nomeArea = string.Format("Exportacao_Grade_{0}", codGrade);
                    // Each grade gets its own folder under EXPORTACAO\Loja{store}\ named from the
                    // code without leading zeros: code 000012 gives Exportacao_Grade_12.
                    string areaSalvacaoExportacao = string.Format(@"{0}\{1}\Loja{2}\{3}", InfoProduto.AreaSalvacaoDadosComum(), "EXPORTACAO", InformacoesMIT.LojaLogada, nomeArea);
                    // The folder is wiped and recreated, so leftovers from an earlier run do not
                    // end up in the zip.
                    if (Directory.Exists(areaSalvacaoExportacao))
                        Directory.Delete(areaSalvacaoExportacao, true);
                    if (!Directory.Exists(areaSalvacaoExportacao))
                        Directory.CreateDirectory(areaSalvacaoExportacao);
                    DataSet dsExportacao = ObtemDadosExportacao(codGrade);
                    if (File.Exists(String.Format(@"{0}\{1}", areaSalvacaoExportacao, "DadosExportacao.xml")))
                        File.Delete(String.Format(@"{0}\{1}", areaSalvacaoExportacao, "DadosExportacao.xml"));
                    // The grade's data is written to the folder as an XML file, and the folder's
                    // top-level files are then zipped.
                    dsExportacao.WriteXml(String.Format(@"{0}\{1}", areaSalvacaoExportacao, "DadosExportacao.xml"));

                    foreach (string arquivo in Directory.GetFiles(areaSalvacaoExportacao, "*.*", SearchOption.TopDirectoryOnly))
                        arquivos.Add(arquivo);

                    // The zip sits next to the folder, as Exportacao_Grade_12.zip; the folder is
                    // deleted afterwards.
                    ZipUtil.AddToZipFile(string.Format("{0}.zip", areaSalvacaoExportacao), arquivos);
                    if (Directory.Exists(areaSalvacaoExportacao))
                        Directory.Delete(areaSalvacaoExportacao, true);
                    pathsSucesso += string.Format("{0}.zip\n", areaSalvacaoExportacao);
                    // The list is restarted so the next zip holds only its own grade's files.
                    arquivos = new List<string>();
                }
                wait.Close();
                MessageBox.Show(string.Format("Processo finalizado com sucesso. Arquivo(s) gerado(s) na exportação: \n\n {0}", pathsSucesso), "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Explorer opens at the EXPORTACAO root, above the per-store folders.
                Process.Start("Explorer", String.Format(@"{0}\{1}", InfoProduto.AreaSalvacaoDadosComum(), "EXPORTACAO"));
            }
            catch (Exception ex)
            {
                // A failure stops the remaining grades; zips already written stay on disk.
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.Erro);
                wait.Close();
                MessageBox.Show(string.Format("Ocorreu um erro durante o processo:\n\n Erro: {0}", ex.Message), "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Collects a grade and everything it refers to into one DataSet: the grade row and its
        /// content, media, music lists, news, web content, price tables, media files, and the whole
        /// configuration and tbUpdConfigura tables.
        /// </summary>
        private DataSet ObtemDadosExportacao(int codGrade)
        {
            DataSet dataSet = new DataSet("dsExportacao");

            //Grade
            Grade grade1 = new Grade();
            DataTable dataTable = grade1.ListaRegistros("*", grade1.Tabela, "grd_codigo = " + codGrade, false).Tables[0];
            // Tables tied to the grade are filtered by its grd_sequencial, taken from the first
            // row found for the code.
            int codSequencial = Convert.ToInt32(dataTable.Rows[0]["grd_sequencial"]);
            // Each new empty table takes both the schema and the rows of the query result through
            // Merge, under the export name.
            dataSet.Tables.Add("tbGrade").Merge(dataTable);

            //ConteudoGrade
            Conteudo conteudo = new Conteudo();
            DataTable dataTable1 = conteudo.ListaRegistros("*", conteudo.Tabela, "grd_sequencial = " + codSequencial, false).Tables[0];
            dataSet.Tables.Add("tbConteudoGrade").Merge(dataTable1);

            Midia midia = new Midia();
            DataTable tbMidia = midia.SelecionaMidiasDaGrade(codSequencial);
            dataSet.Tables.Add("tbMidia").Merge(tbMidia);

            DataTable tbListaMusica = midia.SelecionaListaDeMusicasDaGrade(codSequencial);
            dataSet.Tables.Add("tbListaMusica").Merge(tbListaMusica);

            Noticia noticia = new Noticia();
            DataTable tbNoticia = noticia.SelecionaNoticiasDaGrade(codSequencial);
            dataSet.Tables.Add("tbNoticia").Merge(tbNoticia);

            ConteudoWebNegocio conteudoWeb = new ConteudoWebNegocio();
            DataTable tbConteudoWEB = conteudoWeb.SelecionaCoteudoWEBDaGrade(codSequencial);
            dataSet.Tables.Add("tbConteudoWEB").Merge(tbConteudoWEB);

            TabelaPreco tabelaPreco = new TabelaPreco();
            DataTable tbPreco = tabelaPreco.SelecionaTabelasPrecoDaGrade(codSequencial);
            dataSet.Tables.Add("tbTabelaPreco").Merge(tbPreco);

            ArquivoMidia arquivo = new ArquivoMidia();
            DataTable tbArquivo = arquivo.SelecionaArquivoDaGrade(codSequencial);
            // The clone has the schema but no rows, so the file content column can be changed to
            // string before import; each row's bytes are then stored as a Base64 string.
            DataTable conteudoModificado = tbArquivo.Clone();
            conteudoModificado.Columns["ARQ_CONTEUDO"].DataType = typeof(System.String);
            foreach (DataRow row in tbArquivo.Rows)
            {
                conteudoModificado.ImportRow(row); ;
                int indice = conteudoModificado.Rows.Count - 1;
                string tempString = Convert.ToBase64String((byte[])row["ARQ_CONTEUDO"]);
                conteudoModificado.Rows[indice]["ARQ_CONTEUDO"] = tempString;
            }
            dataSet.Tables.Add("tbArquivoMidia").Merge(conteudoModificado);

            Configuracao config = new Configuracao();
            DataTable tbConfiguracao = config.ListaRegistros(false).Tables[0];
            dataSet.Tables.Add("tbConfiguracao").Merge(tbConfiguracao);

            // tbUpdConfigura is exported whole, ordered by cfu_versao.
            DataTable tbUpdConfigura = config.ListaRegistros("*", "tbUpdConfigura", "", "cfu_versao", false).Tables[0];
            dataSet.Tables.Add("tbUpdConfigura").Merge(tbUpdConfigura);

            return dataSet;
        }

        /// <summary>
        /// Adds each non-blank value of a column, upper-cased, to the list after checking that the
        /// file (Valida) or the folder (ValidarPasta) exists; a value whose file name already
        /// appears in an entry is not added again.
        /// </summary>
        private static void PreencheLista(List<string> lista, DataTable tabela, string campo, bool TipoPasta)
        {
            for (int i = 0; i < tabela.Rows.Count; i++)
            {
                if (tabela.Rows[i][campo].ToString().Trim().Length > 0)
                {
                    DataRow row = tabela.Rows[i];
                    string arquivo = row[campo].ToString().ToUpper();
                    if (!TipoPasta)
                        Valida(arquivo, lista);
                    else
                        ValidarPasta(arquivo);

                    bool igual = false;
                    foreach (string item in lista)
                        if (item.ToUpper().IndexOf(Path.GetFileName(arquivo)) >= 0)
                        {
                            igual = true;
                            break;
                        }

                    if (!igual)
                    {
                        lista.Add(arquivo);
                    }
                }
            }
        }

        /// <summary>
        /// Throws DirectoryNotFoundException when the folder does not exist.
        /// </summary>
        private static void ValidarPasta(string arquivo)
        {
            if (!Directory.Exists(arquivo))
                throw new DirectoryNotFoundException(String.Format("Pasta {0} não existe!", arquivo));
        }

        /// <summary>
        /// Throws when the new file is missing, or when an entry with the same file name (ignoring
        /// case) is missing or differs in size; same-name files of equal size pass.
        /// </summary>
        private static void Valida(string novoItem, List<string> lista)
        {
            string arquivo = novoItem;
            string nomeArq = Path.GetFileName(novoItem).ToUpper();            
            
            FileInfo fileInfo1 = new FileInfo(arquivo);

            if (!File.Exists(arquivo))
                throw new FileNotFoundException(String.Format("Arquivo {0} não existe!", arquivo));

            for (int i = 0; i < lista.Count; i++)
            {
                if (lista[i].Trim().Length > 0)
                {
                    string arquivoTemp = lista[i].ToUpper();
                    string nomeAqrquivo = Path.GetFileName(arquivoTemp).ToUpper();
                    if (nomeArq.Equals(nomeAqrquivo))
                    {
                        if (!File.Exists(arquivoTemp))
                            throw new FileNotFoundException(String.Format("Arquivo {0} não existe!", arquivoTemp));

                        FileInfo fileInfo2 = new FileInfo(arquivoTemp);
                        // Only the byte lengths are compared: X.JPG of 100 bytes against another
                        // X.JPG of 120 bytes throws the rename message.
                        if (fileInfo1.Length != fileInfo2.Length)
                        {
                            throw new Exception(
                                String.Format(
                                    "Os seguintes arquivos possuem nomes iguais, porém com conteúdos diferentes. Para efetuar a exportação, um desses arquivos deve ser renomeado. \n\nArquivos: \n\n{0}\n{1}",
                                    arquivo,
                                    arquivoTemp));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows a wait window with "{current} de {total}" text; the window is disposed when the
        /// method returns.
        /// </summary>
        public void AtualizaProgressBarDelegate(String arquivo, int indiceAtual, int total)
        {
            using (frWaitScreen tela = new frWaitScreen())
            {
                tela.SetText(String.Format("Desconpactando arquicos {0} de {1}...", indiceAtual, total));
                tela.Show();
            }
        }

        /// <summary>
        /// As AtualizaProgressBarDelegate, with the text for web content files.
        /// </summary>
        public void AtualizaProgressBarDelegateCW(String arquivo, int indiceAtual, int total)
        {
            using (frWaitScreen tela = new frWaitScreen())
            {
                tela.SetText(String.Format("Descompactando arquivo de conteúdo web {0} de {1}...", indiceAtual, total));
                tela.Show();
            }
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            // Importing is allowed only while browsing or querying, not in the middle of an insert
            // or edit.
            if (navegacao.StatusNavegacao != StatusNavegacao.Consultando && navegacao.StatusNavegacao != StatusNavegacao.OperQuery)
            {
                MessageBox.Show("Termine a edição do registro antes de efetuar a importação", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (frImportaGrade form = new frImportaGrade(TipoImportacao.GradePlayer))
            {
                form.ShowDialog();
                // After a successful import the screen moves to the last record.
                if (form.ImportadoComSucesso)
                    navegacao.FazUltimo();
            }
        }

        /// <summary>
        /// Rewrites each non-blank path to importDir + ConteudoWEB\{code}\ + file name: importDir
        /// C:\Imp\, code 7 and D:\w\index.html give C:\Imp\ConteudoWEB\7\index.html; importDir must
        /// end with a backslash.
        /// </summary>
        private static void CorrigePathWeb(DataTable tabela, string campo, string importDir, string campoCodigo)
        {
            foreach (DataRow row in tabela.Rows)
            {
                string importDirNovoPath = string.Format(@"{0}{1}\{2}\", importDir, "ConteudoWEB", row[campoCodigo]);
                string tempPath = row[campo].ToString();
                if (tempPath.Trim().Length > 0)
                {
                    tempPath = importDirNovoPath + Path.GetFileName(tempPath);
                    row[campo] = tempPath;
                }
            }
        }

        /// <summary>
        /// Uses the DataTable's own name as the database table to check against.
        /// </summary>
        private static void CorrigeDescricao(DataTable tabela, string campoDescricao, string campoLocal, string campoChave, string campoTipo)
        {
            CorrigeDescricao(tabela, tabela.TableName, campoDescricao, campoLocal, campoChave, campoTipo);
        }
        /// <summary>
        /// Makes descriptions unique per type against the database: the key is "type|description"
        /// and maps to the stored location.
        /// </summary>
        private static void CorrigeDescricao(DataTable tabela, string tabelaPesquisa, string campoDescricao, string campoLocal, string campoChave, string campoTipo)
        {
            Hashtable equal = ObtemTabelaDescricao(tabelaPesquisa, campoDescricao, campoLocal, campoChave, campoTipo);

            int itemAtual = 0;

            foreach (DataRow row in tabela.Rows)
            {
                itemAtual = 0;
                string descricao = row[campoDescricao].ToString();
                string local = row[campoLocal].ToString();
                string Tipo = row[campoTipo].ToString();
                string key = String.Format("{0}|{1}", Tipo, descricao);
                // A key held by another location gets a suffix: "2|Promo" taken by another path
                // turns the row into "Promo 1", then "Promo 2" if that is taken too; the same
                // location reuses its name.
                while (equal.Contains(key) && equal[key].ToString() != local)
                {
                    itemAtual++;
                    descricao = String.Format("{0} {1}", row[campoDescricao], itemAtual);
                    key = String.Format("{0}|{1}", Tipo, descricao);
                }

                // The chosen name is recorded, so later rows in the same table also avoid it.
                if (!equal.Contains(key))
                    equal.Add(key, local);

                if (row[campoDescricao].ToString() != descricao)
                    row[campoDescricao] = descricao;
            }
        }

        /// <summary>
        /// Reads type, description and location from the table, ordered by the key column, into a
        /// "type|description" to location map; for a repeated key the first row wins, and the
        /// connection is closed even when the query fails.
        /// </summary>
        private static Hashtable ObtemTabelaDescricao(string nomeTabela, string campoDescricao, string campoLocal, string campoChave, string campoTipo)
        {
            Hashtable tabelaDescricao = new Hashtable();
            AcessoBanco acesso = new AcessoBanco();
            acesso.AbreConexao();
            try
            {
                using (DataSet tabela = acesso.ListaRegistros(string.Format("{0},{1},{2}", campoTipo, campoDescricao, campoLocal), nomeTabela, string.Empty, campoChave, false))
                {
                    if (tabela != null && tabela.Tables.Count == 1 && tabela.Tables[0] != null && tabela.Tables[0].Rows != null)
                        foreach (DataRow row in tabela.Tables[0].Rows)
                        {
                            string local = row[campoLocal].ToString();
                            string descricao = row[campoDescricao].ToString();
                            string CodTipo = row[campoTipo].ToString();
                            string key = String.Format("{0}|{1}", CodTipo, descricao);
                            if (!tabelaDescricao.Contains(key))
                                tabelaDescricao.Add(key, local);
                        }
                }
            }
            finally
            {
                acesso.FechaConexao();
            }

            return tabelaDescricao;
        }

        /// <summary>
        /// Points each non-blank path at importDir + file name when novaMidia is set or the file
        /// does not exist: C:\Imp\ and D:\m\a.jpg give C:\Imp\a.jpg. Existing files keep their path
        /// otherwise.
        /// </summary>
        private static void CorrigePath(DataTable tabela, string campo, string importDir, bool novaMidia)
        {
            foreach (DataRow row in tabela.Rows)
            {
                string filePath = row[campo].ToString();
                string importDirNovoPath = importDir + Path.GetFileName(filePath);

                if (filePath.Trim().Length > 0)
                {
                    if (novaMidia || !File.Exists(filePath))
                    {
                        row[campo] = importDirNovoPath;
                    }
                }
            }
        }

        /// <summary>
        /// Runs "delete from {table} where {condition}" on the transaction's connection and inside
        /// it; committing or rolling back is left to the caller.
        /// </summary>
        private static void ApagaTabela(string tabela, string where, SqlTransaction transacao)
        {
            SqlConnection conexao = transacao.Connection;
            string sql = String.Format("delete from {0} where {1}", tabela, where);
            SqlCommand cmd = new SqlCommand(sql, conexao);
            cmd.Transaction = transacao;
            cmd.ExecuteNonQuery();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Opens the viewer with the model name and the path of the picture shown.
            using (frImageViewer form = new frImageViewer(cbModelos.Text, imgModelo.ImageLocation))
                form.ShowDialog();
        }

        private void dgConteudo_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == clExibicao.Index)
            {
                // Accepts H:MM or HH:MM with optional :SS, hours 0 to 24 and minutes and seconds
                // 00 to 59: "1:30" and "00:01:30" pass, while "25:00" and "00:60" fail.
                Regex regex = new Regex(@"^([0-1]?[0-9]|2[0-4]):([0-5][0-9])(:[0-5][0-9])?$");
                DataGridViewCell cell = this.dgConteudo.CurrentCell;
                if (cell.IsInEditMode)
                {
                    Match match = regex.Match(cell.EditedFormattedValue.ToString());
                    if (!match.Success)
                    {
                        // Cancelling keeps the user in the cell until the time is valid.
                        e.Cancel = true;
                        MessageBox.Show("Tempo de exibição inválido.");
                    }
                }
            }                        
        }

        private void dgConteudo_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The editing control is reused between cells, so the handler is removed before it is
            // added again to avoid attaching it twice.
            e.Control.KeyPress -= new KeyPressEventHandler(CellValidation);
            e.Control.KeyPress += new KeyPressEventHandler(CellValidation); 
            // Mono reuses the combo from cell to cell and leaves it on the value chosen before: it starts on the cell's.
            if (e.Control is ComboBox && dgConteudo.CurrentCell.Value != null)
                ((ComboBox)e.Control).SelectedValue = dgConteudo.CurrentCell.Value;
        }

        public void CellValidation(object sender, KeyPressEventArgs e)
        {            
            // Only the time column filters keys: Enter is swallowed, Backspace passes, and so do
            // character codes 48 to 58, the digits 0 to 9 and ':'.
            if (this.dgConteudo.CurrentCell.ColumnIndex == clExibicao.Index)
            {
                if (Convert.ToInt32(e.KeyChar) == Convert.ToInt32(Keys.Enter))
                {
                    e.Handled = true;
                }
                else if (Convert.ToInt32(e.KeyChar) == Convert.ToInt32(Keys.Back))
                {
                    e.Handled = false;
                }
                else if ((Convert.ToInt32(e.KeyChar) >= 48 && Convert.ToInt32(e.KeyChar) <= 58))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        private void dgConteudo_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == clExibicao.Index)
            {
                DataGridViewTextBoxCell txt = (DataGridViewTextBoxCell)dgConteudo.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // An empty time, as on a newly added row, starts at "00:00:00" so the edit begins
                // from a valid value.
                if (txt.Value.ToString() == string.Empty)
                    txt.Value = "00:00:00";
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer's components, then lets the base form dispose the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: it links the navigation bar to the grade record, wires the events used
        /// above and adds the grid columns in the order type, content, time, zone, which is the 0
        /// to 3 order the code relies on.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCodigoGrade = new System.Windows.Forms.TextBox();
            this.txtDataAlteracaoGrade = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDescricaoGrade = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.grade = new Alnolor.MIT.Comuns.Grade();
            this.label4 = new System.Windows.Forms.Label();
            this.btnAdicionar = new System.Windows.Forms.Button();
            this.btnRemover = new System.Windows.Forms.Button();
            this.dgConteudo = new System.Windows.Forms.DataGridView();
            this.clTipo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.clConteudo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.clExibicao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clZona = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.cbModelos = new System.Windows.Forms.ComboBox();
            this.btnAcima = new System.Windows.Forms.Button();
            this.btnAbaixo = new System.Windows.Forms.Button();
            this.BtnExportar = new System.Windows.Forms.Button();
            this.btnImportar = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.imgModelo = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pPrincipal.SuspendLayout();
            this.pPesquisa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgConteudo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgModelo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // navegacao
            // 
            this.navegacao.Cadastro = this.grade;
            this.navegacao.EditControlado = this.txtCodigoGrade;
            this.navegacao.Location = new System.Drawing.Point(743, 50);
            this.navegacao.Size = new System.Drawing.Size(91, 423);
            this.navegacao.AntesDeSalvar += new System.EventHandler(this.navegacao_AntesDeSalvar);
            this.navegacao.AposSalvar += new System.EventHandler(this.navegacao_AposSalvar);
            // 
            // pPrincipal
            // 
            this.pPrincipal.Controls.Add(this.pictureBox1);
            this.pPrincipal.Controls.Add(this.imgModelo);
            this.pPrincipal.Controls.Add(this.btnAcima);
            this.pPrincipal.Controls.Add(this.btnAbaixo);
            this.pPrincipal.Controls.Add(this.cbModelos);
            this.pPrincipal.Controls.Add(this.label5);
            this.pPrincipal.Controls.Add(this.dgConteudo);
            this.pPrincipal.Controls.Add(this.btnRemover);
            this.pPrincipal.Controls.Add(this.btnAdicionar);
            this.pPrincipal.Controls.Add(this.label4);
            this.pPrincipal.Controls.Add(this.txtDescricaoGrade);
            this.pPrincipal.Controls.Add(this.label3);
            this.pPrincipal.Controls.Add(this.txtDataAlteracaoGrade);
            this.pPrincipal.Controls.Add(this.label2);
            this.pPrincipal.Controls.Add(this.txtCodigoGrade);
            this.pPrincipal.Controls.Add(this.label1);
            this.pPrincipal.Size = new System.Drawing.Size(743, 423);
            // 
            // pPesquisa
            // 
            this.pPesquisa.Size = new System.Drawing.Size(834, 50);
            // 
            // btnProcurar
            // 
            this.btnProcurar.Click += new System.EventHandler(this.btnProcurar_Click);
            // 
            // txtPesquisa
            // 
            this.txtPesquisa.MaxLength = 6;
            // 
            // btnBusca
            // 
            this.btnBusca.Location = new System.Drawing.Point(710, 13);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Código";
            // 
            // txtCodigoGrade
            // 
            this.txtCodigoGrade.Enabled = false;
            this.txtCodigoGrade.Location = new System.Drawing.Point(9, 24);
            this.txtCodigoGrade.MaxLength = 6;
            this.txtCodigoGrade.Name = "txtCodigoGrade";
            this.txtCodigoGrade.Size = new System.Drawing.Size(95, 20);
            this.txtCodigoGrade.TabIndex = 1;
            this.txtCodigoGrade.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodigoGrade_Validating);
            this.txtCodigoGrade.Validated += new System.EventHandler(this.txtCodigoGrade_Validated);
            // 
            // txtDataAlteracaoGrade
            // 
            this.txtDataAlteracaoGrade.Enabled = false;
            this.txtDataAlteracaoGrade.Location = new System.Drawing.Point(365, 24);
            this.txtDataAlteracaoGrade.Name = "txtDataAlteracaoGrade";
            this.txtDataAlteracaoGrade.Size = new System.Drawing.Size(185, 20);
            this.txtDataAlteracaoGrade.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(362, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Data de alteração";
            // 
            // txtDescricaoGrade
            // 
            this.txtDescricaoGrade.Location = new System.Drawing.Point(9, 80);
            this.txtDescricaoGrade.MaxLength = 1024;
            this.txtDescricaoGrade.Name = "txtDescricaoGrade";
            this.txtDescricaoGrade.Size = new System.Drawing.Size(327, 20);
            this.txtDescricaoGrade.TabIndex = 5;
            this.txtDescricaoGrade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownAlteracao);
            this.txtDescricaoGrade.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressAlteracao);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Descrição";
            // 
            // grade
            // 
            this.grade.CamposCadastro = "*";
            this.grade.CamposListaRegistro = "*";
            this.grade.Chave = "GRD_CODIGO";
            this.grade.Codigo = null;
            this.grade.Conexao = null;
            this.grade.ControleTransacionalViaSQLTransaction = true;
            this.grade.Filtro = null;
            this.grade.GroupBy = null;
            this.grade.IndiceAtual = "";
            this.grade.Join = null;
            this.grade.MensagemErroCadastro = null;
            this.grade.NomeCampoSequencial = null;
            this.grade.NovoRegistro = false;
            this.grade.Ordem = "GRD_CODIGO";
            this.grade.RealizaAuditoria = false;
            this.grade.StringConexao = null;
            this.grade.Tabela = "tbGrade";
            this.grade.TrabalharDesconectado = true;
            this.grade.UltimaExcecao = null;
            this.grade.UtilizaSP = false;
            this.grade.ValorCampoSequencial = 0;
            this.grade.OnCadastroVazio += new System.EventHandler(this.grade_OnCadastroVazio);
            this.grade.OnDadoAtualizado += new System.EventHandler(this.grade_OnDadoAtualizado);
            this.grade.OnErroCadastro += new System.EventHandler(this.grade_OnErroCadastro);
            this.grade.OnErroConexao += new System.EventHandler(this.grade_OnErroConexao);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 107);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Conteúdo";
            // 
            // btnAdicionar
            // 
            this.btnAdicionar.Image = Properties.Resources.icobtAssociar;
            this.btnAdicionar.Location = new System.Drawing.Point(387, 390);
            this.btnAdicionar.Name = "btnAdicionar";
            this.btnAdicionar.Size = new System.Drawing.Size(80, 25);
            this.btnAdicionar.TabIndex = 12;
            this.btnAdicionar.Text = "Adicionar";
            this.btnAdicionar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAdicionar.UseVisualStyleBackColor = true;
            this.btnAdicionar.Click += new System.EventHandler(this.btnAdicionar_Click);
            // 
            // btnRemover
            // 
            this.btnRemover.Image = Properties.Resources.icobtDesassociar;
            this.btnRemover.Location = new System.Drawing.Point(473, 390);
            this.btnRemover.Name = "btnRemover";
            this.btnRemover.Size = new System.Drawing.Size(80, 25);
            this.btnRemover.TabIndex = 13;
            this.btnRemover.Text = "Remover";
            this.btnRemover.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemover.UseVisualStyleBackColor = true;
            this.btnRemover.Click += new System.EventHandler(this.btnRemover_Click);
            // 
            // dgConteudo
            // 
            this.dgConteudo.AllowUserToAddRows = false;
            this.dgConteudo.AllowUserToDeleteRows = false;
            this.dgConteudo.AllowUserToResizeColumns = false;
            this.dgConteudo.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgConteudo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgConteudo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgConteudo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clTipo,
            this.clConteudo,
            this.clExibicao,
            this.clZona});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgConteudo.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgConteudo.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgConteudo.Location = new System.Drawing.Point(9, 127);
            this.dgConteudo.Name = "dgConteudo";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgConteudo.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgConteudo.RowHeadersVisible = false;
            this.dgConteudo.Size = new System.Drawing.Size(541, 257);
            this.dgConteudo.TabIndex = 9;
            this.dgConteudo.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgConteudo_CellBeginEdit);
            this.dgConteudo.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgConteudo_CellEndEdit);
            this.dgConteudo.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgConteudo_CellValidating);
            this.dgConteudo.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgConteudo_CellValueChanged);
            this.dgConteudo.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgConteudo_DataError);
            this.dgConteudo.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgConteudo_CellFormatting);
            this.dgConteudo.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgConteudo_EditingControlShowing);
            this.dgConteudo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownAlteracao);
            this.dgConteudo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressAlteracao);
            this.dgConteudo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ModificacaoMouseDown);
            // 
            // clTipo
            // 
            this.clTipo.HeaderText = "Tipo de conteúdo";
            this.clTipo.Name = "clTipo";
            this.clTipo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clTipo.Width = 180;
            // 
            // clConteudo
            // 
            this.clConteudo.HeaderText = "Conteúdo";
            this.clConteudo.Name = "clConteudo";
            this.clConteudo.Width = 180;
            // 
            // clExibicao
            // 
            this.clExibicao.HeaderText = "Tempo de exibição";
            this.clExibicao.MaxInputLength = 8;
            this.clExibicao.Name = "clExibicao";
            this.clExibicao.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clExibicao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clExibicao.Width = 110;
            // 
            // clZona
            // 
            this.clZona.HeaderText = "Zona";
            this.clZona.Name = "clZona";
            this.clZona.Width = 45;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(362, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Modelo";
            // 
            // cbModelos
            // 
            this.cbModelos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModelos.FormattingEnabled = true;
            this.cbModelos.Items.AddRange(new object[] {
            "Modelo 1",
            "Modelo 2",
            "Modelo 3",
            "Modelo 4",
            "Modelo 5",
            "Modelo 6",
            "Modelo 7",
            "Modelo 8",
            "Modelo 9",
            "Modelo 10",
            "Modelo 11",
            "Modelo 12",
            "Modelo 13",
            "Modelo 14",
            "Modelo 15",
            "Modelo 16",
            "Modelo 17",
            "Modelo 18",
            "Modelo 19",
            "Modelo 20",
            "Modelo 21",
            "Modelo 22"});
            this.cbModelos.Location = new System.Drawing.Point(365, 79);
            this.cbModelos.MaxDropDownItems = 18;
            this.cbModelos.Name = "cbModelos";
            this.cbModelos.Size = new System.Drawing.Size(185, 21);
            this.cbModelos.TabIndex = 7;
            this.cbModelos.SelectedIndexChanged += new System.EventHandler(this.cbModelos_SelectedIndexChanged);
            this.cbModelos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownAlteracao);
            this.cbModelos.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressAlteracao);
            this.cbModelos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ModificacaoMouseDown);
            this.cbModelos.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ModificacaoMouseDown);
            // 
            // btnAcima
            // 
            this.btnAcima.Image = Properties.Resources.icobtordemacima;
            this.btnAcima.Location = new System.Drawing.Point(225, 390);
            this.btnAcima.Name = "btnAcima";
            this.btnAcima.Size = new System.Drawing.Size(75, 25);
            this.btnAcima.TabIndex = 10;
            this.btnAcima.Text = "Acima";
            this.btnAcima.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAcima.UseVisualStyleBackColor = true;
            this.btnAcima.Click += new System.EventHandler(this.btnAcima_Click);
            // 
            // btnAbaixo
            // 
            this.btnAbaixo.Image = Properties.Resources.icobtordemabaixo1;
            this.btnAbaixo.Location = new System.Drawing.Point(306, 390);
            this.btnAbaixo.Name = "btnAbaixo";
            this.btnAbaixo.Size = new System.Drawing.Size(75, 25);
            this.btnAbaixo.TabIndex = 11;
            this.btnAbaixo.Text = "Abaixo";
            this.btnAbaixo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAbaixo.UseVisualStyleBackColor = true;
            this.btnAbaixo.Click += new System.EventHandler(this.btnAbaixo_Click);
            // 
            // BtnExportar
            // 
            this.BtnExportar.Image = Properties.Resources.export;
            this.BtnExportar.Location = new System.Drawing.Point(750, 234);
            this.BtnExportar.Name = "BtnExportar";
            this.BtnExportar.Size = new System.Drawing.Size(75, 25);
            this.BtnExportar.TabIndex = 4;
            this.BtnExportar.Text = "Exportar";
            this.BtnExportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnExportar.UseVisualStyleBackColor = true;
            this.BtnExportar.Click += new System.EventHandler(this.BtnExportar_Click);
            // 
            // btnImportar
            // 
            this.btnImportar.Image = Properties.Resources.import;
            this.btnImportar.Location = new System.Drawing.Point(750, 262);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(75, 25);
            this.btnImportar.TabIndex = 5;
            this.btnImportar.Text = "Importar";
            this.btnImportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Arquivos ZIP |*.ZIP";
            this.openFileDialog1.Title = "Selecione o arquivo para importar";
            // 
            // imgModelo
            // 
            this.imgModelo.ImageLocation = "";
            this.imgModelo.Location = new System.Drawing.Point(560, 7);
            this.imgModelo.Name = "imgModelo";
            this.imgModelo.Size = new System.Drawing.Size(172, 324);
            this.imgModelo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgModelo.TabIndex = 14;
            this.imgModelo.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = Properties.Resources.Zoom_16;
            this.pictureBox1.Location = new System.Drawing.Point(711, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // frCadGrades
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CamposPesquisaAvancada = "GRD_CODIGO [Código], GRD_DESCRICAO [Descrição], GRD_MODELO [Modelo]";
            this.ClientSize = new System.Drawing.Size(834, 495);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.BtnExportar);
            this.Name = "frCadGrades";
            this.Text = "Cadastro de grades MIT Player";
            this.Load += new System.EventHandler(this.frCadGrades_Load);
            this.Controls.SetChildIndex(this.pPesquisa, 0);
            this.Controls.SetChildIndex(this.navegacao, 0);
            this.Controls.SetChildIndex(this.pPrincipal, 0);
            this.Controls.SetChildIndex(this.BtnExportar, 0);
            this.Controls.SetChildIndex(this.btnImportar, 0);
            this.pPrincipal.ResumeLayout(false);
            this.pPrincipal.PerformLayout();
            this.pPesquisa.ResumeLayout(false);
            this.pPesquisa.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgConteudo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgModelo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
