/*
 * Lets the user choose which record types (cbCadastros) are mirrored between stores, and which
 * item fields (cbCamposIgnorarItens) are skipped during mirroring. Each list is built from an
 * enum's descriptions and filled from, then saved to, the CfgEspelhoLoja entity as a JSON array of
 * the ticked texts. Ticking a row in cbCadastros runs dependency rules through the ItemCheck
 * handler, and the same rules are checked again in btnSalvar_Click before anything is saved. The
 * rules refer to rows by fixed index, so the row order must match these indices.
 */
using MIT_MAN.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.Helpers;
using Alnolor.MIT.Comuns.Telas;
using Alnolor.Componentes.Logger;

namespace MIT_MAN
{
    public class frCfgCadastroEspelho : frPadrao
    {
        /// <summary>
        /// Holds the mirroring configuration. The constructor replaces the instance created in
        /// InitializeComponent with the one passed in, so the property values and the
        /// OnDadoAtualizado/OnCadastroVazio subscriptions set there stay on that first instance.
        /// </summary>
        CfgEspelhoLoja configuracao;
        private System.Windows.Forms.ImageList imageList;
        public System.Windows.Forms.Panel pPrincipal;
        public System.Windows.Forms.Panel pBotoes;
        public System.Windows.Forms.Button btnSair;
        public System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private ImageList imageList_Large;
        private ImageList imgList_MitPlayer;
        private System.Windows.Forms.CheckBox chkDesmarcarTodosIgnorar;
        private System.Windows.Forms.CheckBox chkMarcarTodosIgnorar;
        private System.Windows.Forms.CheckedListBox cbCadastros;
        private System.Windows.Forms.Label lbCamposIgnorar;
        private System.Windows.Forms.CheckedListBox cbCamposIgnorarItens;
        private System.Windows.Forms.CheckBox chkDesmarcarTodosConteudos;
        private System.Windows.Forms.CheckBox chkMarcarTodosConteudos;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs InitializeComponent first, so cfg overwrites the designer-built configuracao object
        /// rather than being overwritten by it.
        /// </summary>
        public frCfgCadastroEspelho(CfgEspelhoLoja cfg)
        {
            InitializeComponent();

            this.configuracao = cfg;
            // Replaces whatever connection string cfg carried with the global one, so saving
            // always uses the global connection.
            configuracao.StringConexao = FuncoesBanco.ObtemConnectionStringGlobal();
        }

        /// <summary>
        /// On load, fills both lists and restores the saved ticks. Any failure is only written to
        /// the text log, so the form still opens, possibly with empty or partly filled lists.
        /// </summary>
        private void frConfiguracao_Load(object sender, EventArgs e)
        {
            try
            {
                PreencheDados();
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.Erro, "");
            }
        }

        #region Programacao dos Botoes

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The order of the checks matters. If the user declines the content-group question,
        /// nothing is saved and no ticks are added. If the user accepts, the ticks that were added
        /// stay even when the second rule check fails.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks run in this order: empty selection, then dependency rules, then the
                // content group, whose added ticks go through the rules again. Only cbCadastros
                // counts, so field exclusions alone cannot be saved.
                if (NenhumItemEstaChecado())
                {
                    MessageBox.Show("Nenhum conteúdo foi selecionado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (!ValidaRegras(out string msg))
                {
                    string stringMensagem = "As regras de seleção de conteúdo não foram atendidas." + Environment.NewLine + Environment.NewLine
                                + msg;
                    MessageBox.Show(stringMensagem, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!ValidaConteudos())
                {
                    string stringMensagem = "Por conta dos arquivos salvos em cartazes, conteúdos web, notícias e tabelas, só é possível selecionar todos juntos. Deseja continuar?" + Environment.NewLine;

                    DialogResult result = MessageBox.Show(stringMensagem, "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                    if (result == DialogResult.No)
                        return;

                    // Ticking rows 4 to 7 raises ItemCheck for each one. If the selected row is 4
                    // or 5, ValidaCartaz or ValidaTabela can also tick rows 1 and 3 here.
                    SelecionaConteudosParaArquivo();

                    if (!ValidaRegras(out msg))
                    {
                        stringMensagem = "As regras de seleção de conteúdo não foram atendidas." + Environment.NewLine + Environment.NewLine
                                    + msg;
                        MessageBox.Show(stringMensagem, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // Both lists are saved as JSON arrays of their visible texts, and
                // CarregarItensMarcadosDoBanco matches those texts when the form is reloaded.
                configuracao.Entidade.CadastrosParaEspelhamento = SerializarItensMarcados(cbCadastros);
                configuracao.Entidade.CamposParaIgnorar = SerializarItensMarcados(cbCamposIgnorarItens);

                configuracao.Salva();

                MessageBox.Show("As configurações de espelhamento foram salvas com sucesso.\nTalvez seja necessário configurar o MIT Player W novamente.", "Sucesso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Writes an audit entry to the database log for the logged-in store after a
                // successful save. Exceptions thrown here are caught below and shown as a save
                // error, even though Salva has already run.
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name,
                $"As configurações de espelhamento foram salvas! " + 
                    "Atenção: Talvez seja necessário ajustar as configurações de MIT Player W, caso tenha algum conteúdo espelhado que foi associado a ele.",
                    CategoriaLogAplicacao.Complementar);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Erro ao salvar as configurações de espelhamento: {ex.Message}", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion


        #region Eventos do CadastroConfiguracao.cs

        /// <summary>
        /// Clears every tick in both lists when the configuration reports an empty record.
        /// </summary>
        private void configuracao_OnCadastroVazio(object sender, EventArgs e)
        {
            MarcarTodosItensCbCadastros(false);
            MarcarTodosItensCbCamposIgnorarItens(false);
        }

        private void configuracao_OnDadoAtualizado(object sender, EventArgs e)
        {
            PreencheDados();
        }
        #endregion

        /// <summary>
        /// Adds rows in the order Enum.GetValues returns them. The fixed indices 1 to 8 used below,
        /// and the cast of e.Index in cbCadastros_ItemCheck, depend on that order.
        /// </summary>
        private void PreencherCbCadastros()
        {
            cbCadastros.Items.Clear();
            foreach (EnumOrdemDeSincronizacao enumeracao in Enum.GetValues(typeof(EnumOrdemDeSincronizacao)))
            {
                string descricao = ObterDescricaoEnum(enumeracao);
                cbCadastros.Items.Add(descricao);
            }
        }

        private void PreencherCbCamposParaIgnorar()
        {
            cbCamposIgnorarItens.Items.Clear();
            foreach (EnumCamposParaIgnorar enumeracao in Enum.GetValues(typeof(EnumCamposParaIgnorar)))
            {
                string descricao = ObterDescricaoEnum(enumeracao);
                cbCamposIgnorarItens.Items.Add(descricao);
            }
        }

        /// <summary>
        /// Returns the text of the value's DescriptionAttribute, or the enum member name when there
        /// is none. This text is also the key that is stored in the database, so renaming a
        /// description drops its saved tick on the next load.
        /// </summary>
        private string ObterDescricaoEnum(Enum valor)
        {
            FieldInfo campo = valor.GetType().GetField(valor.ToString());
            DescriptionAttribute descricao = campo.GetCustomAttributes(typeof(DescriptionAttribute), false)
                                                  .Cast<DescriptionAttribute>()
                                                  .FirstOrDefault();

            return descricao == null ? valor.ToString() : descricao.Description;
        }

        /// <summary>
        /// Acts only on the transition to checked, so ticking this box while it is already ticked
        /// does nothing. Unticking the opposite box fires that box's handler, but the handler
        /// returns at once because it is now unchecked.
        /// </summary>
        private void ChkMarcarTodosConteudos_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMarcarTodosConteudos.Checked)
            {
                chkDesmarcarTodosConteudos.Checked = false;
                MarcarTodosItensCbCadastros(true);
            }
        }

        /// <summary>
        /// Also clears the field-ignore list, because ignored fields only make sense when item
        /// mirroring is selected.
        /// </summary>
        private void ChkDesmarcarTodosConteudos_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDesmarcarTodosConteudos.Checked)
            {
                chkMarcarTodosConteudos.Checked = false;
                MarcarTodosItensCbCadastros(false);
                MarcarTodosItensCbCamposIgnorarItens(false);
            }
        }

        /// <summary>
        /// With incluiGrade false, the last row is skipped. For example, with nine rows maximo
        /// becomes 8 and only rows 0 to 7 are ticked, which leaves row 8 (grade) to the pending
        /// check that triggered the call.
        /// </summary>
        private void MarcarTodosItensCbCadastros(bool marcar, bool incluiGrade = true)
        {
            var maximo = cbCadastros.Items.Count;

            if (!incluiGrade)
                maximo--;

            // Each SetItemChecked raises ItemCheck again. The SelectedIndex guards in the Valida
            // methods keep these calls from re-running the rules for other rows.
            for (int i = 0; i < maximo; i++)
            {
                cbCadastros.SetItemChecked(i, marcar);
            }
        }

        private void ChkMarcarTodosIgnorar_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMarcarTodosIgnorar.Checked)
            {
                chkDesmarcarTodosIgnorar.Checked = false;
                MarcarTodosItensCbCamposIgnorarItens(true);
            }
        }

        private void ChkDesmarcarTodosIgnorar_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDesmarcarTodosIgnorar.Checked)
            {
                chkMarcarTodosIgnorar.Checked = false;
                MarcarTodosItensCbCamposIgnorarItens(false);
            }
        }

        private void MarcarTodosItensCbCamposIgnorarItens(bool marcar)
        {
            for (int i = 0; i < cbCamposIgnorarItens.Items.Count; i++)
            {
                cbCamposIgnorarItens.SetItemChecked(i, marcar);
            }
        }

        /// <summary>
        /// The lists must be repopulated before ticks are restored, because matching is done
        /// against the row texts. Items.Clear also drops the earlier ticks.
        /// </summary>
        private void PreencheDados()
        {
            PreencherCbCadastros();
            PreencherCbCamposParaIgnorar();
            CarregarItensMarcadosDoBanco(cbCadastros,configuracao.Entidade.CadastrosParaEspelhamento);
            CarregarItensMarcadosDoBanco(cbCamposIgnorarItens, configuracao.Entidade.CamposParaIgnorar);

            InicializaCamposItem();
        }

        /// <summary>
        /// Sets every row's tick from the saved list by comparing texts. Rows whose text is not in
        /// the list are unticked, and saved names that match no row are ignored. A null or empty
        /// json leaves the ticks unchanged.
        /// </summary>
        private void CarregarItensMarcadosDoBanco(CheckedListBox chk, string json)
        {
            var itens = DesserializarItensMarcados(json);

            if (itens != null)
            {
                for (int i = 0; i < chk.Items.Count; i++)
                {
                    if (itens.Contains(chk.Items[i].ToString()))
                    {
                        chk.SetItemChecked(i, true);
                    }
                    else
                    {
                        chk.SetItemChecked(i, false);
                    }
                }
            }
        }

        /// <summary>
        /// Produces a JSON string array in list order. When nothing is ticked the result is "[]",
        /// not null.
        /// </summary>
        private string SerializarItensMarcados(CheckedListBox chk)
        {
            List<string> itensMarcados = ObterItensMarcados(chk);
            return JsonConvert.SerializeObject(itensMarcados);
        }

        /// <summary>
        /// An empty or null string yields null, which CarregarItensMarcadosDoBanco treats as "leave
        /// ticks as they are".
        /// </summary>
        private List<string> DesserializarItensMarcados(string itensMarcadosJson)
        {
            if (string.IsNullOrEmpty(itensMarcadosJson))
                return null;

            return JsonConvert.DeserializeObject<List<string>>(itensMarcadosJson);
        }

        private List<string> ObterItensMarcados(CheckedListBox chk)
        {
            List<string> itensSelecionados = new List<string>();
            foreach (var item in chk.CheckedItems)
            {
                itensSelecionados.Add(item.ToString());
            }
            return itensSelecionados;
        }

        private void cbCadastros_SelectedIndexChanged(object sender, EventArgs e)
        {
            InicializaCamposItem();
        }

        /// <summary>
        /// ItemCheck fires before the new state is applied, so GetItemChecked(e.Index) still
        /// returns the old value inside the rule methods. Only checking triggers the rules;
        /// unticking a row never cascades.
        /// </summary>
        private void cbCadastros_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked)
            {
                switch ((EnumOrdemDeSincronizacao)e.Index)
                {
                    case EnumOrdemDeSincronizacao.Departamento:
                        ValidaDepartamento();
                        break;

                    case EnumOrdemDeSincronizacao.Item:
                        ValidaItem();
                        break;

                    case EnumOrdemDeSincronizacao.Tabela:
                        ValidaTabela();
                        break;

                    case EnumOrdemDeSincronizacao.Cartaz:
                        ValidaCartaz();
                        break;

                    case EnumOrdemDeSincronizacao.Grade:
                        ValidaGrades();
                        break;
                }

                // Runs after every check, including checks set by code, so the field-ignore
                // controls follow the selected row.
                InicializaCamposItem();
            }
        }

        /// <summary>
        /// The field-ignore list can be edited only while row 3 (item) is selected. Disabling it
        /// resets the two toggle boxes, but ticks already present in cbCamposIgnorarItens are kept
        /// and saved.
        /// </summary>
        private void InicializaCamposItem()
        {
            if (cbCadastros.SelectedIndex == 3)
            {
                cbCamposIgnorarItens.Enabled = true;
                chkMarcarTodosIgnorar.Enabled = true;
                chkDesmarcarTodosIgnorar.Enabled = true;
            }
            else
            {
                cbCamposIgnorarItens.Enabled = false;
                chkMarcarTodosIgnorar.Enabled = false;
                chkMarcarTodosIgnorar.Checked = false;
                chkDesmarcarTodosIgnorar.Enabled = false;
                chkDesmarcarTodosIgnorar.Checked = false;
            }
        }

        /// <summary>
        /// Only warns and ticks nothing, so departments can be mirrored without media (row 1).
        /// </summary>
        private void ValidaDepartamento()
        {
            if (cbCadastros.SelectedIndex == 2)
            {
                if (!cbCadastros.GetItemChecked(1))
                {
                    MessageBox.Show("Caso você não selecione as mídias, perderá a associação entre os departamentos e as mídias salvas.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Ticking row 2 here raises ItemCheck for index 2. ValidaDepartamento then sees
        /// SelectedIndex 3, not 2, so no second message appears.
        /// </summary>
        private void ValidaItem()
        {
            if (cbCadastros.SelectedIndex == 3)
            {
                if (!cbCadastros.GetItemChecked(2))
                {
                    cbCadastros.SetItemChecked(2, true);
                    MessageBox.Show("O cadastro de item está vinculado ao cadastro de departamento, portanto o cadastro de departamento foi marcado automaticamente. Caso o departamento tenha mídias associadas e você deseje trazê-las com o departamento, por favor, selecione a opção de mídias.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Ticks media (1) and item (3) only when the user is on row 5. Ticking item this way does
        /// not pull in department (2), so ValidaRegras can still reject the save.
        /// </summary>
        private void ValidaTabela()
        {
            if (cbCadastros.SelectedIndex == 5)
            {
                if (!MidiaEItemChecados())
                {
                    if (!cbCadastros.GetItemChecked(1))
                        cbCadastros.SetItemChecked(1, true);

                    if (!cbCadastros.GetItemChecked(3))
                        cbCadastros.SetItemChecked(3, true);

                    MessageBox.Show("O cadastro de tabela está vinculado ao cadastro de mídias e itens, portanto essas opções foram marcadas automaticamente.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void ValidaCartaz()
        {
            if (cbCadastros.SelectedIndex == 4)
            {
                if (!MidiaEItemChecados())
                {
                    if (!cbCadastros.GetItemChecked(1))
                        cbCadastros.SetItemChecked(1, true);

                    if (!cbCadastros.GetItemChecked(3))
                        cbCadastros.SetItemChecked(3, true);

                    MessageBox.Show("O cadastro de cartaz está vinculado ao cadastro de mídias e itens, portanto essas opções são marcadas automaticamente.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// During ItemCheck the grade row is not yet counted as checked, so CheckedItems.Count is
        /// below Items.Count. As a result, every user tick on row 8 ticks all the other rows and
        /// shows the message.
        /// </summary>
        private void ValidaGrades()
        {
            if (cbCadastros.SelectedIndex == 8)
            {
                var todosOsItensEstaoChecados = (cbCadastros.CheckedItems.Count == cbCadastros.Items.Count);

                if (!todosOsItensEstaoChecados)
                {
                    MarcarTodosItensCbCadastros(true, false);
                    MessageBox.Show("O cadastro de grade deve ter todos os conteúdos marcados.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Ticks the four rows that ValidaConteudos requires together: cartaz 4, notícia 6, tabela
        /// 5 and web content 7.
        /// </summary>
        private void SelecionaConteudosParaArquivo()
        {
            if (!cbCadastros.GetItemChecked(4))
                cbCadastros.SetItemChecked(4, true);

            if (!cbCadastros.GetItemChecked(6))
                cbCadastros.SetItemChecked(6, true);

            if (!cbCadastros.GetItemChecked(5))
                cbCadastros.SetItemChecked(5, true);

            if (!cbCadastros.GetItemChecked(7))
                cbCadastros.SetItemChecked(7, true);
        }

        /// <summary>
        /// Collects every broken rule instead of stopping at the first one, one line per rule. For
        /// example, item ticked without department plus grade with one row missing returns false
        /// with two lines.
        /// </summary>
        private bool ValidaRegras(out string erroValidacao)
        {
            bool validado = true;
            erroValidacao = string.Empty;

            if (cbCadastros.GetItemChecked(3))
            {
                if (!cbCadastros.GetItemChecked(2))
                {
                    erroValidacao += "- Para espelhar um item, é necessário marcar o departamento." + Environment.NewLine;
                    validado = false;
                }
            }

            if (cbCadastros.GetItemChecked(5))
            {
                if (!MidiaEItemChecados())
                {
                    erroValidacao += "- Para espelhar uma tabela, é necessário marcar o item e a mídia." + Environment.NewLine;
                    validado = false;
                }
            }

            if (cbCadastros.GetItemChecked(4))
            {
                if (!MidiaEItemChecados())
                {
                    erroValidacao += "- Para espelhar um cartaz, é necessário marcar o item e a mídia." + Environment.NewLine;
                    validado = false;
                }
            }

            if (cbCadastros.GetItemChecked(8) && !TodosItensEstaoChecados())
            {
                erroValidacao += "- Para espelhar uma grade, é necessário marcar todos os conteúdos." + Environment.NewLine;
                validado = false;
            }

            return validado;
        }

        /// <summary>
        /// All or none of rows 4 to 7 must be ticked. For example, if only cartaz is ticked, the
        /// first test is true and the second finds notícia missing, so the method returns false. If
        /// none are ticked, it returns true.
        /// </summary>
        private bool ValidaConteudos()
        {
            bool validado = true;

            bool cartazChecked = cbCadastros.GetItemChecked(4);
            bool noticiaChecked = cbCadastros.GetItemChecked(6);
            bool tabelaChecked = cbCadastros.GetItemChecked(5);
            bool conteudoWebChecked = cbCadastros.GetItemChecked(7);

            if (cartazChecked || noticiaChecked || tabelaChecked || conteudoWebChecked)
            {
                if (!cartazChecked || !noticiaChecked || !tabelaChecked || !conteudoWebChecked)
                {
                    validado = false;
                }
            }

            return validado;
        }

        /// <summary>
        /// True only when both media (row 1) and item (row 3) are ticked.
        /// </summary>
        private bool MidiaEItemChecados()
        {
            if (cbCadastros.GetItemChecked(1) && cbCadastros.GetItemChecked(3))
                return true;
            else
                return false;
        }

        private bool TodosItensEstaoChecados()
        {
            for (int i = 0; i < cbCadastros.Items.Count; i++)
            {
                if (!cbCadastros.GetItemChecked(i))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Also returns true for a list with no rows, so an unpopulated list cannot be saved.
        /// </summary>
        private bool NenhumItemEstaChecado()
        {
            for (int i = 0; i < cbCadastros.Items.Count; i++)
            {
                if (cbCadastros.GetItemChecked(i))
                {
                    return false;
                }
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two panels, the two checked lists with their mark-all and unmark-all boxes,
        /// and the Salvar and Sair buttons. It also creates a configuration object bound to
        /// tbCfgEspelhoLoja, keyed and ordered by CEL_SEQUENCIAL, and subscribes to its update and
        /// empty-record events. The event wiring here is what connects the toggle boxes and the
        /// cbCadastros rules to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frCfgCadastroEspelho));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.imageList_Large = new System.Windows.Forms.ImageList(this.components);
            this.imgList_MitPlayer = new System.Windows.Forms.ImageList(this.components);
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.pPrincipal = new System.Windows.Forms.Panel();
            this.cbCamposIgnorarItens = new System.Windows.Forms.CheckedListBox();
            this.lbCamposIgnorar = new System.Windows.Forms.Label();
            this.cbCadastros = new System.Windows.Forms.CheckedListBox();
            this.chkDesmarcarTodosIgnorar = new System.Windows.Forms.CheckBox();
            this.chkMarcarTodosIgnorar = new System.Windows.Forms.CheckBox();
            this.chkDesmarcarTodosConteudos = new System.Windows.Forms.CheckBox();
            this.chkMarcarTodosConteudos = new System.Windows.Forms.CheckBox();
            this.pBotoes = new System.Windows.Forms.Panel();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.configuracao = new Alnolor.MIT.Comuns.CfgEspelhoLoja();
            this.pPrincipal.SuspendLayout();
            this.pBotoes.SuspendLayout();
            this.SuspendLayout();
            // imageList
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList.Images.SetKeyName(0, "NAV_SALVAR.bmp");
            this.imageList.Images.SetKeyName(1, "NAV_EXCLUIR.bmp");
            this.imageList.Images.SetKeyName(2, "NAV_INCLUIR.bmp");
            this.imageList.Images.SetKeyName(3, "NAV_IGNORAR.bmp");
            this.imageList.Images.SetKeyName(4, "NAV_SAIR.bmp");
            this.imageList.Images.SetKeyName(5, "NAV_ULTIMO.bmp");
            this.imageList.Images.SetKeyName(6, "NAV_ANTERIOR.bmp");
            this.imageList.Images.SetKeyName(7, "NAV_PRIMEIRO.bmp");
            this.imageList.Images.SetKeyName(8, "NAV_PROXIMO.bmp");
            this.imageList.Images.SetKeyName(9, "users.png");
            this.imageList.Images.SetKeyName(10, "profiler.png");
            // imageList_Large
            this.imageList_Large.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_Large.ImageStream")));
            this.imageList_Large.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList_Large.Images.SetKeyName(0, "profiler.png");
            this.imageList_Large.Images.SetKeyName(1, "users.png");
            this.imageList_Large.Images.SetKeyName(2, "login_manager.png");
            this.imageList_Large.Images.SetKeyName(3, "backup.png");
            // imgList_MitPlayer
            this.imgList_MitPlayer.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList_MitPlayer.ImageStream")));
            this.imgList_MitPlayer.TransparentColor = System.Drawing.Color.Magenta;
            this.imgList_MitPlayer.Images.SetKeyName(0, "atualizacao.png");
            // folderBrowserDialog
            this.folderBrowserDialog.Description = "Selecione a pasta para integração";
            // pPrincipal
            this.pPrincipal.Controls.Add(this.cbCamposIgnorarItens);
            this.pPrincipal.Controls.Add(this.lbCamposIgnorar);
            this.pPrincipal.Controls.Add(this.cbCadastros);
            this.pPrincipal.Controls.Add(this.chkDesmarcarTodosIgnorar);
            this.pPrincipal.Controls.Add(this.chkMarcarTodosIgnorar);
            this.pPrincipal.Controls.Add(this.chkDesmarcarTodosConteudos);
            this.pPrincipal.Controls.Add(this.chkMarcarTodosConteudos);
            this.pPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPrincipal.Location = new System.Drawing.Point(0, 0);
            this.pPrincipal.Margin = new System.Windows.Forms.Padding(4);
            this.pPrincipal.Name = "pPrincipal";
            this.pPrincipal.Size = new System.Drawing.Size(651, 591);
            this.pPrincipal.TabIndex = 0;
            // cbCamposIgnorarItens
            this.cbCamposIgnorarItens.FormattingEnabled = true;
            this.cbCamposIgnorarItens.Location = new System.Drawing.Point(26, 313);
            this.cbCamposIgnorarItens.Name = "cbCamposIgnorarItens";
            this.cbCamposIgnorarItens.Size = new System.Drawing.Size(587, 225);
            this.cbCamposIgnorarItens.TabIndex = 8;
            // lbCamposIgnorar
            this.lbCamposIgnorar.AutoSize = true;
            this.lbCamposIgnorar.Location = new System.Drawing.Point(23, 294);
            this.lbCamposIgnorar.Name = "lbCamposIgnorar";
            this.lbCamposIgnorar.Size = new System.Drawing.Size(334, 16);
            this.lbCamposIgnorar.TabIndex = 7;
            this.lbCamposIgnorar.Text = "Campos para ignorar na replicação dos dados do item";
            // cbCadastros
            this.cbCadastros.FormattingEnabled = true;
            this.cbCadastros.Location = new System.Drawing.Point(26, 15);
            this.cbCadastros.Name = "cbCadastros";
            this.cbCadastros.Size = new System.Drawing.Size(587, 242);
            this.cbCadastros.TabIndex = 6;
            this.cbCadastros.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.cbCadastros_ItemCheck);
            this.cbCadastros.SelectedIndexChanged += new System.EventHandler(this.cbCadastros_SelectedIndexChanged);
            // chkDesmarcarTodosIgnorar
            this.chkDesmarcarTodosIgnorar.AutoSize = true;
            this.chkDesmarcarTodosIgnorar.Location = new System.Drawing.Point(162, 544);
            this.chkDesmarcarTodosIgnorar.Name = "chkDesmarcarTodosIgnorar";
            this.chkDesmarcarTodosIgnorar.Size = new System.Drawing.Size(133, 20);
            this.chkDesmarcarTodosIgnorar.TabIndex = 5;
            this.chkDesmarcarTodosIgnorar.Text = "Desmarcar todos";
            this.chkDesmarcarTodosIgnorar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkDesmarcarTodosIgnorar.UseVisualStyleBackColor = true;
            this.chkDesmarcarTodosIgnorar.CheckedChanged += new System.EventHandler(this.ChkDesmarcarTodosIgnorar_CheckedChanged);
            // chkMarcarTodosIgnorar
            this.chkMarcarTodosIgnorar.AutoSize = true;
            this.chkMarcarTodosIgnorar.Location = new System.Drawing.Point(26, 544);
            this.chkMarcarTodosIgnorar.Name = "chkMarcarTodosIgnorar";
            this.chkMarcarTodosIgnorar.Size = new System.Drawing.Size(108, 20);
            this.chkMarcarTodosIgnorar.TabIndex = 4;
            this.chkMarcarTodosIgnorar.Text = "Marcar todos";
            this.chkMarcarTodosIgnorar.UseVisualStyleBackColor = true;
            this.chkMarcarTodosIgnorar.CheckedChanged += new System.EventHandler(this.ChkMarcarTodosIgnorar_CheckedChanged);
            // chkDesmarcarTodosConteudos
            this.chkDesmarcarTodosConteudos.AutoSize = true;
            this.chkDesmarcarTodosConteudos.Location = new System.Drawing.Point(162, 263);
            this.chkDesmarcarTodosConteudos.Name = "chkDesmarcarTodosConteudos";
            this.chkDesmarcarTodosConteudos.Size = new System.Drawing.Size(133, 20);
            this.chkDesmarcarTodosConteudos.TabIndex = 3;
            this.chkDesmarcarTodosConteudos.Text = "Desmarcar todos";
            this.chkDesmarcarTodosConteudos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkDesmarcarTodosConteudos.UseVisualStyleBackColor = true;
            this.chkDesmarcarTodosConteudos.CheckedChanged += new System.EventHandler(this.ChkDesmarcarTodosConteudos_CheckedChanged);
            // chkMarcarTodosConteudos
            this.chkMarcarTodosConteudos.AutoSize = true;
            this.chkMarcarTodosConteudos.Location = new System.Drawing.Point(26, 263);
            this.chkMarcarTodosConteudos.Name = "chkMarcarTodosConteudos";
            this.chkMarcarTodosConteudos.Size = new System.Drawing.Size(108, 20);
            this.chkMarcarTodosConteudos.TabIndex = 2;
            this.chkMarcarTodosConteudos.Text = "Marcar todos";
            this.chkMarcarTodosConteudos.UseVisualStyleBackColor = true;
            this.chkMarcarTodosConteudos.CheckedChanged += new System.EventHandler(this.ChkMarcarTodosConteudos_CheckedChanged);
            // pBotoes
            this.pBotoes.Controls.Add(this.btnSair);
            this.pBotoes.Controls.Add(this.btnSalvar);
            this.pBotoes.Dock = System.Windows.Forms.DockStyle.Right;
            this.pBotoes.Location = new System.Drawing.Point(651, 0);
            this.pBotoes.Margin = new System.Windows.Forms.Padding(4);
            this.pBotoes.Name = "pBotoes";
            this.pBotoes.Size = new System.Drawing.Size(128, 591);
            this.pBotoes.TabIndex = 0;
            // btnSair
            this.btnSair.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnSair.Image = global::MIT_MAN.Properties.Resources.Sair;
            this.btnSair.Location = new System.Drawing.Point(15, 496);
            this.btnSair.Margin = new System.Windows.Forms.Padding(4);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(100, 31);
            this.btnSair.TabIndex = 1;
            this.btnSair.Tag = "0026";
            this.btnSair.Text = "Sair";
            this.btnSair.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // btnSalvar
            this.btnSalvar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnSalvar.Image = global::MIT_MAN.Properties.Resources.Salvar;
            this.btnSalvar.Location = new System.Drawing.Point(15, 15);
            this.btnSalvar.Margin = new System.Windows.Forms.Padding(4);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(100, 31);
            this.btnSalvar.TabIndex = 0;
            this.btnSalvar.Tag = "0026";
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSalvar.UseVisualStyleBackColor = false;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // configuracao
            this.configuracao.CamposCadastro = "*";
            this.configuracao.CamposListaRegistro = "*";
            this.configuracao.Chave = "CEL_SEQUENCIAL";
            this.configuracao.Codigo = null;
            this.configuracao.Conexao = null;
            this.configuracao.ControleTransacionalViaSQLTransaction = true;
            this.configuracao.Filtro = null;
            this.configuracao.GroupBy = null;
            this.configuracao.IndiceAtual = "";
            this.configuracao.Join = null;
            this.configuracao.MensagemErroCadastro = null;
            this.configuracao.NomeCampoSequencial = null;
            this.configuracao.NovoRegistro = false;
            this.configuracao.Ordem = "CEL_SEQUENCIAL";
            this.configuracao.RealizaAuditoria = false;
            this.configuracao.StringConexao = null;
            this.configuracao.Tabela = "tbCfgEspelhoLoja";
            this.configuracao.TrabalharDesconectado = true;
            this.configuracao.UltimaExcecao = null;
            this.configuracao.UtilizaSP = false;
            this.configuracao.ValorCampoSequencial = 0;
            this.configuracao.OnDadoAtualizado += new System.EventHandler(this.configuracao_OnDadoAtualizado);
            this.configuracao.OnCadastroVazio += new System.EventHandler(this.configuracao_OnCadastroVazio);
            // frCfgCadastroEspelho
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 591);
            this.ControlBox = false;
            this.Controls.Add(this.pPrincipal);
            this.Controls.Add(this.pBotoes);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "frCfgCadastroEspelho";
            this.Text = "Espelho de Loja - Configuração de cadastros";
            this.Load += new System.EventHandler(this.frConfiguracao_Load);
            this.pPrincipal.ResumeLayout(false);
            this.pPrincipal.PerformLayout();
            this.pBotoes.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
