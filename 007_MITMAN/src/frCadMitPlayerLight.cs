/*
 * A Windows Forms registration screen for MIT Player W device records. The navigation control is
 * bound to mitPlayerLight, and its events drive the flow: AtualizaInterface copies the loaded
 * entity into the controls; the user picks a grid model and assigns content to its regions through
 * ucModelo1; navegacao_AntesDeSalvar runs a chain of validations and then SalvarDados writes the
 * controls back into the entity, with region data serialized as JSON. The selected Modelo's Regiao
 * objects carry the per-region content and mirror flags, and that state is shared by every method
 * here. Changing the model clears those associations, so saved associations must always be applied
 * after the model is selected. Optionally, a record can mirror another player's grid, and only its
 * non-mirrored regions stay editable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Web;
using System.Windows.Forms;
using MIT_MAN.Controles;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Controller;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.GradeLight;
using Alnolor.MIT.MobileLib.GradeLight;
using Alnolor.MIT.MobileLib.Implementation;
using Alnolor.MIT.Comuns.Telas;
using Alnolor.MIT.Comuns.VO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Data.SqlClient;

namespace MIT_MAN
{
    /// <summary>
    /// Inherits from frCadastroPadrao the navegacao, pPrincipal, pPesquisa, txtPesquisa,
    /// btnProcurar and errorProvider members, plus ValidaChave and ErroConexao. InitializeComponent
    /// sets navegacao.Cadastro to mitPlayerLight, makes txtCodigo its controlled edit, and wires
    /// its before/after save, insert and delete events to the handlers below.
    /// </summary>
    public class frCadMitPlayerLight : frCadastroPadrao
    {
        private TextBox txtMacAddress;
        private Label label4;
        private TextBox txtDescricaoMIT;
        private Label label3;
        private TextBox txtDataAlteracao;
        private Label label2;
        private TextBox txtCodigo;
        private GroupBox gbPosicaoDisplay;
        private PictureBox imgRotacao;
        private ComboBox cbRotacao;
        private GroupBox grpAssociaBalancas;
        private TextBox txtListaBalancas;
        private Button btnSelecionaBalanca;
        /// <summary>
        /// True when espelhamentoNegocio reports that other players mirror this record. While true,
        /// the record cannot itself mirror another player or be deleted, and changing its model
        /// asks for confirmation. AtualizaInterface recomputes it on each load, and
        /// navegacao_AntesDeInserir resets it to false for a new record.
        /// </summary>
        private bool UtilizadoComoMITMestre = false;
        /// <summary>
        /// Answers the mirroring queries: whether a player is used as a master, and which players
        /// may serve as a mirror base.
        /// </summary>
        private MITPlayerEspelhamento espelhamentoNegocio = new MITPlayerEspelhamento();
        private GroupBox grpDepto;
        private Button btnDepartamento;
        private ComboBox cbDepartamento;
        private Label label1;
        /// <summary>
        /// Scale numbers associated with the record. AtualizaInterface replaces this list with the
        /// entity's list, the scale picker replaces it on OK, and SalvarDados assigns it to the
        /// entity as is. LimparCampos swaps in a new empty list.
        /// </summary>
        private List<int> listaBalancasSelecionadas = new List<int>();
        private GroupBox groupBox2;
        private ComboBox cbModelo;
        private ToolTip toolTip;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem notíciasGloboToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem notíciasDrámaticasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propagandaNossaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propagandaPatrocionador1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propagandaPatrocionador2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propagandaPatrocionador3ToolStripMenuItem;
        /// <summary>
        /// Draws the selected Modelo's regions and raises NoCliqueDaRegiao on a click. Its Modelo
        /// is the instance whose Regiao objects hold DadosConteudoAssociado, and the validations
        /// and serialization read that same instance.
        /// </summary>
        private ucModelo ucModelo1;
        /// <summary>
        /// Data access object for table tbMitPlayerLight, keyed and ordered by MPL_CODIGO (set in
        /// InitializeComponent). Entidade is the record being shown or edited, and it raises
        /// OnDadoAtualizado, OnCadastroVazio and OnErroConexao.
        /// </summary>
        private MITPlayerLight mitPlayerLight;
        private Label label5;
        private GroupBox grpLegendaDepto;
        private TextBox txtLegendaDepto;
        private Label lblLicencaMITW;
        private CheckBox cbEspelharMIT;
        private ComboBox cbMITPlayerBase;
        private GroupBox groupBox3;
        private Button btnPreview;
        private Label lblResponsavel;
        private GroupBox grpTecladoSenha;
        private NumericUpDown edDispositivo;
        private Label lblIdentTeclado;
        private CheckBox ckNaoUtilizado;
        private Button btHelpPreview;
        private CheckBox cbExibePopUpSenha;
        private GroupBox gbSenhaPopup;
        private CheckBox chkOcultaTituloBal;
        private CheckBox cbExibePopUpSenhaZonaUnica;
        private ComboBox cbPopupZonaUnica;

        /// <summary>
        /// Método construtor da classe.
        /// </summary>
        public frCadMitPlayerLight()
        {
            InitializeComponent();
        }       

        #region Propriedades

        /// <summary>
        /// Each read creates and disposes a new Configuracao and reads its first record. Every use
        /// therefore repeats the lookup, for example on each navigation-state change through
        /// ControleTecladoEMit and HabilitaSelecaoBalancas.
        /// </summary>
        public TipoEnvioSenhaEnum TipoEnvioSenha
        {
            get
            {
                using (Configuracao configuracao = new Configuracao())
                {
                    configuracao.Primeiro();
                    return configuracao.Entidade.TipoEnvioSenha;
                }
            }
        }

        /// <summary>
        /// Read the same way as TipoEnvioSenha. Its value is shown in lblResponsavel as the server
        /// the preview depends on.
        /// </summary>
        public string MaquinaResponsavelIntegracao
        {
            get
            {
                using (Configuracao configuracao = new Configuracao())
                {
                    configuracao.Primeiro();
                    return configuracao.Entidade.ComputadorResponsavelComunicacao;
                }
            }
        }        


        #endregion

        /// <summary>
        /// Evento disparado ao carregar a interface para controle do widget de quantidade de mitslights cadastrados
        /// </summary>
        private void VerificaTipoLicenca()
        {
            try
            {
                // The warning label starts hidden, and the navigation button settings are replaced
                // by a fresh EstadoBotoesNavegacao on every call. Insertion is re-enabled unless
                // the check below disables it again.
                lblLicencaMITW.Visible = false;
                EstadoBotoesNavegacao _ConfigBotoesNavegacao = new EstadoBotoesNavegacao();
                navegacao.ConfigBotoesNavegacao = _ConfigBotoesNavegacao;

                Boolean _InclusaoPermitida = true;
                // Disables insertion once the registered count reaches the licensed count. For
                // example, with 3 licences and 3 players, 3 >= 3 turns the insert button off. A
                // count of 0 licences always satisfies this test, because the count cannot be
                // negative.
                if (FuncoesGerais.QuantidadeMitsPlayerCadastrados() >= HKController.Instancia.ObtemDadosHK().NumeroLicencasMITPlayerLight)
                {
                    _InclusaoPermitida = false;
                    navegacao.ConfigBotoesNavegacao.botaoInclusao = _InclusaoPermitida;
                    lblLicencaMITW.Text = "A quantidade de MIT Player W possíveis de cadastro para a sua licença já foi atingida.";
                    lblLicencaMITW.Visible = true;
                }

                // With zero licences, the first test has already shown the limit message. This one
                // overwrites it with the "licence does not allow" text.
                if (HKController.Instancia.ObtemDadosHK().NumeroLicencasMITPlayerLight == 0)
                {
                    lblLicencaMITW.Text = "A sua licença atual não permite o cadastro de MIT Player W";
                    lblLicencaMITW.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Failures here are only logged to the store database. No message is shown, so the
                // screen keeps whatever button state it had.
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }

        private bool SenhaComDepto()
        {
            bool xRetorno = true;
            // Only the per-equipment password mode needs a registered department. An empty
            // department combo in that mode blocks the save with a message. Any other mode passes
            // without looking at the combo.
            if(TipoEnvioSenha == TipoEnvioSenhaEnum.POREQUIPAMENTO)
            {
                if(!(cbDepartamento.Items.Count > 0))
                {
                    MessageBox.Show("É necessário cadastrar ao menos um departamento, para utilizar a configuração de senha por MIT-Player.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    xRetorno = false;
                    navegacao.CancelaProximaAcao = true;
                }
            }
            return xRetorno;
        }

        private void ucModelo1_NoCliqueDaRegiao(object sender, ModeloEventArgs e)
        {
            // Regions without a description, regions not editable by the user and mirrored regions
            // cannot be configured. Clicking them only beeps.
            if (e.RegiaoSelecionada != null && !string.IsNullOrEmpty(e.RegiaoSelecionada.Descricao) &&
                e.RegiaoSelecionada.EditavelPeloUsuario && !e.RegiaoSelecionada.Espelhada)
            {
                string erro = string.Empty;
                // The popup receives the current content of every region, built the same way the
                // save builds it. If the department check fails, this list is null.
                List<DadosAssociadosRegiao> dadosRegioes = ObtemDadosSobreRegioesDaGrade((cbModelo.SelectedItem as Modelo), out erro);

                using (frPopupSelecaoModeloLight _Selecao = new frPopupSelecaoModeloLight(((Modelo)cbModelo.SelectedItem).EnumModelo, e.RegiaoSelecionada.ConteudosPermitidos, TipoEnvioSenha, true, dadosRegioes))
                {
                    _Selecao.StartPosition = FormStartPosition.CenterParent;
                    // A region with no content yet gets a new DadosAssociadosRegiao whose
                    // IdentificadorArea is the region's OrdemDesenho. AtualizaAssociacoesDaGrade
                    // matches saved data back to regions by that number when the record is
                    // reloaded.
                    _Selecao.DadosConteudoSelecionado = e.RegiaoSelecionada.DadosConteudoAssociado == null ? new DadosAssociadosRegiao() { IdentificadorArea = e.RegiaoSelecionada.OrdemDesenho } : e.RegiaoSelecionada.DadosConteudoAssociado;
                    if (_Selecao.ShowDialog() == DialogResult.OK)
                    {
                        e.RegiaoSelecionada.DadosConteudoAssociado = _Selecao.DadosConteudoSelecionado;
                        navegacao.EstadoInsercaoEdicao();
                    }
                }
            }
            else
            {
                // Audible feedback for a click on a region that cannot be configured.
                SystemSounds.Beep.Play();
            }
        }

        #region Eventos

        private void frCadMitPlayerLight_Load(object sender, EventArgs e)
        {
            // Without a connection to the logged-in store, the handler reports the error and skips
            // all setup, including the model combo's value-changed handler.
            if (!Lojas.ValidaConexaoLojaLogada())
            {
                ErroConexao();
            }
            else
            {
                toolTip.SetToolTip(btnPreview, "Abre uma janela de preview para visualização dos resultados salvos." + Environment.NewLine + "O design de exibição pode parecer ligeiramente diferente" + Environment.NewLine + "do exibido no dispositivo final." + Environment.NewLine + "Pressione a tecla<ESC> para fechar a janela e retornar a tela anterior.");
                lblResponsavel.Text = "Informação: A função de preview depende que o servidor " + MaquinaResponsavelIntegracao + " esteja operante.";
                toolTip.SetToolTip(lblResponsavel, "Este também é o computador responsável pela integração." +
                    "\nPode ser configurado na aba de 'Comunicação' da tela de 'Configurações'." +
                    "\nAssim como o MIT Player, o preview também depende" +
                    "\nque este servidor esteja corretamente configurado e funcionando.");
                // Removing before adding leaves exactly one subscription, even if Load runs again.
                cbModelo.SelectedValueChanged -= cbModelo_SelectedValueChanged;
                cbModelo.SelectedValueChanged += cbModelo_SelectedValueChanged;
            }
        }

        protected override void PreencheCamposTelaNoLoad()
        {
            try
            {
                // Both combos are filled before the base load, so the record it shows can select
                // its department and model among the items.
                PreencheDepartamento();
                PreencheModelosDeGrade();
                // O primeiro registro (ou a tela vazia) seleciona o modelo e o departamento nos combos já preenchidos
                base.PreencheCamposTelaNoLoad();
                ucModelo1.BackColor = Color.Transparent;
                VerificaTipoLicenca();
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, ex.Message);
                Mensagem.Erro(this, "Ocorreu um erro: " + ex.Message);
            }

        }

        private void cbRotacao_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes 0 to 3 map to the four position images. SalvarDados stores this index plus 1
            // as PosicaoDisplay, and AtualizaInterface subtracts 1 again.
            switch (cbRotacao.SelectedIndex)
            {
                case 0:
                    imgRotacao.Image = MIT_MAN.Properties.Resources.Posicao1;
                    break;
                case 1:
                    imgRotacao.Image = MIT_MAN.Properties.Resources.Posicao2;
                    break;
                case 2:
                    imgRotacao.Image = MIT_MAN.Properties.Resources.Posicao3;
                    break;
                case 3:
                    imgRotacao.Image = MIT_MAN.Properties.Resources.Posicao4;
                    break;
                default:
                    imgRotacao.Image = null;
                    break;
            }
            // Every edit handler on this screen calls EstadoInsercaoEdicao on the navigation
            // control after changing a value.
            navegacao.EstadoInsercaoEdicao();
        }

        private void btnDepartamento_Click(object sender, EventArgs e)
        {
            // The selection is remembered before the department editor opens, because
            // PreencheDepartamento rebinds the combo and loses it. A deleted department simply
            // stays unselected.
            int? _DeptoSelecionado = (int?)cbDepartamento.SelectedValue;
            using (frCadDepartamento _Depto = new frCadDepartamento())
            {
                _Depto.ShowDialog();
            }
            PreencheDepartamento();
            if (_DeptoSelecionado.HasValue)
                cbDepartamento.SelectedValue = _DeptoSelecionado;
        }

        private void PreencheDepartamento()
        {
            Departamento _Depto = new Departamento();
            DataTable _dtDepto = _Depto.ListaRegistros(false).Tables[0];

            // Binds the whole DataTable. Items are shown by DPT_NOME, and SelectedValue yields
            // DPT_SEQUENCIAL, which SalvarDados stores as CodigoDepartamento.
            cbDepartamento.DataSource = _dtDepto;
            cbDepartamento.DisplayMember = "DPT_NOME";
            cbDepartamento.ValueMember = "DPT_SEQUENCIAL";                        
        }

        private void PreencheZonasPopup(Modelo modeloCarregado)
        {
            // Lists the regions that can host the single-zone popup. The position of a description
            // in this list is what PopUpSenhaZonaUnica stores, so this list must be rebuilt before
            // that index is restored.
            cbPopupZonaUnica.Items.Clear();
            foreach (Regiao regiao in modeloCarregado.Regioes)
            {
                // Keeps descriptions that contain "ZONA" but not "Rodapé". Both tests are
                // case-sensitive. For example, "ZONA 1" is kept and "ZONA Rodapé" is skipped.
                if (regiao.Descricao.Contains("ZONA") && !regiao.Descricao.Contains("Rodapé"))
                    cbPopupZonaUnica.Items.Add(regiao.Descricao);
            }
        }

        private void btnSelecionaBalanca_Click(object sender, EventArgs e)
        {
            // The picker receives the current list, the record's Sequencial and the player type.
            // It is not disposed after ShowDialog.
            frSelecionaBalancas _SelecionaBalanca = new frSelecionaBalancas(this.listaBalancasSelecionadas, mitPlayerLight.Entidade.Sequencial, TipoMITPlayer.MIT_PLAYER_LIGHT);
            if (_SelecionaBalanca.ShowDialog() == DialogResult.OK)
            {
                // On OK the list is replaced by the picker's result, then the summary text is
                // rebuilt.
                this.listaBalancasSelecionadas = _SelecionaBalanca.RetornaListaBalancasSelecionadas();
                this.AtualizaListaBalancas();
                navegacao.EstadoInsercaoEdicao();
            }
        }

        private void AtualizaListaBalancas()
        {
            // Writes each scale number as two digits followed by a comma. For example, [1, 12]
            // gives "Balanças: 01,12," and then "Balanças: 01,12".
            txtListaBalancas.Text = "Balanças: ";
            foreach (int _Item in this.listaBalancasSelecionadas)
            {
                txtListaBalancas.Text += _Item.ToString("00") + ",";
            }

            // Remove cuts from the last comma to the end. An empty list keeps just "Balanças: ",
            // because that prefix contains no comma.
            if (this.listaBalancasSelecionadas.Count > 0)
                txtListaBalancas.Text = txtListaBalancas.Text.Remove(txtListaBalancas.Text.LastIndexOf(","));
        }

        private void mitPlayerLight_OnCadastroVazio(object sender, EventArgs e)
        {
            // Called when the table has no records. The controls are reset, and the licence check
            // runs again to decide whether insertion is allowed.
            LimparCampos();
            VerificaTipoLicenca();
        }
        private void LimparCampos()
        {
            txtCodigo.Text = string.Empty;
            txtDataAlteracao.Text = string.Empty;
            txtDescricaoMIT.Text = string.Empty;
            txtMacAddress.Text = string.Empty;
            // Picks the first department when any exists, otherwise no selection.
            cbDepartamento.SelectedIndex = cbDepartamento.Items.Count > 0 ? 0 : -1;
            this.listaBalancasSelecionadas = new List<int>();  
            cbRotacao.SelectedIndex = 0;
            // Selecting index 0 fires cbModelo_SelectedIndexChanged when the index changes. That
            // handler swaps the grid and clears its region content.
            cbModelo.SelectedIndex = 0;
            txtLegendaDepto.Clear();
            AtualizaListaBalancas();
            cbExibePopUpSenha.Checked = false;
            chkOcultaTituloBal.Checked = false;
            cbEspelharMIT.Checked = false;
            ckNaoUtilizado.Checked = false;
            edDispositivo.Value = 0;
        }
        private void mitPlayerLight_OnDadoAtualizado(object sender, EventArgs e)
        {
            // Each record change reloads the controls from the entity and reapplies the licence
            // state.
            AtualizaInterface();
            VerificaTipoLicenca();
        }

        private void mitPlayerLight_OnErroConexao(object sender, EventArgs e)
        {
            ErroConexao();
        }

        private void navegacao_AntesDeSalvar(object sender, EventArgs e)
        {
            // The validations are joined with &&, so they stop at the first failure. Only that
            // check's message is shown, and later checks, including the multi-store MAC lookup, do
            // not run.
            bool _ValoresCorretos = true;

            //Verifica se a grade selecionada possui associação com senha.
            bool _GradeSenha = VerificaGradeComSenha();            

            _ValoresCorretos = ValidaDepartamento(_GradeSenha);

            // The department check uses the password-grid result computed above and runs first, so
            // its result seeds the chain.
            _ValoresCorretos = _ValoresCorretos && ValidaPrenchementoMITBase();

            _ValoresCorretos = _ValoresCorretos && ValidaDescricao();

            _ValoresCorretos = _ValoresCorretos && SenhaComDepto();

            _ValoresCorretos = _ValoresCorretos && ValidaMac();
            
            _ValoresCorretos = _ValoresCorretos && ValidaModelo();

            _ValoresCorretos = _ValoresCorretos && ValidaAssociacaoDeConteudo();

            // Runs after ValidaMac, so the text it searches for has already been normalized to
            // hyphen form.
            _ValoresCorretos = _ValoresCorretos && MacAddressNaoCadastrado();

            _ValoresCorretos = _ValoresCorretos && ValidaDispositivo();

            _ValoresCorretos = _ValoresCorretos && ValidaPopupZonaUnica();

            // SalvarDados is reached only when every check passed and the region data builds
            // without a department-conflict error. Otherwise CancelaProximaAcao is set.
            if (_ValoresCorretos)
            {
                string _Errorz = string.Empty;
                List<DadosAssociadosRegiao> dadosRegioes = ObtemDadosSobreRegioesDaGrade((cbModelo.SelectedItem as Modelo), out _Errorz);
                // A null list with a message means ValidaConfiguracoesRegioes found the same
                // department in two password zones.
                if (dadosRegioes == null && _Errorz != string.Empty)
                {
                    MessageBox.Show(_Errorz, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    navegacao.CancelaProximaAcao = true;
                }
                else
                {
                    SalvarDados(dadosRegioes);
                }
            }
            else
            {
                navegacao.CancelaProximaAcao = true;
            }
        }

        private bool ValidaExibicaoSenhaEspecifica()
        {
            // With no model selected, this returns false without a message, so ValidaModelo fails.
            if (cbModelo.SelectedItem == null)
                return false;

            //Valida se o modelo é especial e o check senha preferêncial+ não está marcado nas configurações
            Modelo _ModeloSelecionado = (Modelo)cbModelo.SelectedItem;
            // Only these four models offer a specific password type per zone. Every other model
            // passes.
            if (_ModeloSelecionado.EnumModelo == ModeloGrade.Obsoleto_LIGHT_SENHA_P_PLUS_1 ||
                _ModeloSelecionado.EnumModelo == ModeloGrade.Obsoleto_LIGHT_SENHA_P_PLUS_2 ||
                _ModeloSelecionado.EnumModelo == ModeloGrade.Obsoleto_LIGHT_SENHA_P_PLUS_3
                || _ModeloSelecionado.EnumModelo == ModeloGrade.MITLIGHT_SENHA_P_PLUS_HIBRIDO)
            {
                using (Configuracao _Configuracoes = new Configuracao())
                {
                    _Configuracoes.Primeiro();
                    // The zone check runs only when the store configuration leaves
                    // AtivaSenhaPreferencialMais off.
                    if (!_Configuracoes.Entidade.AtivaSenhaPreferencialMais)
                    {
                        if (ExisteSenhaPreferencialMaisNasZonas())
                        {
                            MessageBox.Show("Você selecionou a opção de senha preferencial +, mas ela não está ativa nas configurações de senha. Por favor, permita a configuração de senha preferencial+.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        private bool ExisteSenhaPreferencialMaisNasZonas()
        {
            List<DadosAssociadosRegiao> dadosRegioes;
            string erro;

            // Uses the grid currently drawn in ucModelo1. For the four models that reach this
            // method, ModeloComTipoEspecifo is true, so the department check is skipped and the
            // list comes back non-null.
            dadosRegioes = ObtemDadosSobreRegioesDaGrade(ucModelo1.Modelo, out erro);

            if (dadosRegioes == null)
                return false;       

            // True when any content item in any region enables a specific password type and sets
            // it to 2.
            return dadosRegioes.Any(t => t.ConteudoCustomizado.Any(x => x.HabilitaExibicaoTipoEspecificoDeSenha && x.TipoDeSenhaParaSerExibido == 2));
        }

        private bool ValidaPopupZonaUnica()
        {
            // The zone combo is required only when both the password popup and its single-zone
            // option are checked.
            if (cbExibePopUpSenha.Checked && cbExibePopUpSenhaZonaUnica.Checked && cbPopupZonaUnica.SelectedItem == null)
            {
                MessageBox.Show("Por favor, informe a zona única em que o popup será exibido.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        private bool ValidaPrenchementoMITBase()
        {
            bool validacao = true;

            // A mirrored record must name its base player. An empty base combo, which happens when
            // no player is available to mirror, blocks the save.
            if (cbEspelharMIT.Checked && cbMITPlayerBase.SelectedValue == null)
            {
                MessageBox.Show("Por favor, informe o MIT-Player W para copia dos dados.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                validacao = false;
                navegacao.CancelaProximaAcao = true;
            }

            return validacao;
        }

        private bool MacAddressNaoCadastrado()
        {
            bool validacao = true;
            // The MAC must be unused across every store in the local store configuration file, not
            // just the logged-in store.
            Lojas _Lojas = new Lojas();
            _Lojas.CarregaArquivoCFGLojas();
            List<LojaVO> _LojasCadastradas = _Lojas.LojasCadastradas;
            
            using (CheckBanco _ChecaBanco = new CheckBanco())
            {
                // Each store gets its own connection built from its stored configuration, and the
                // lookup uses MPL_ENDERECO_MAC as the search key.
                foreach (LojaVO _Loja in _LojasCadastradas)
                {

                    using (MITPlayerLight _MIT = new MITPlayerLight())
                    {                        
                        // The finally block closes the connection whether Localiza succeeds,
                        // throws or the loop breaks.
                        string _Conexao = _ChecaBanco.CarregaStringViaConfiguracaoViaStream(_Loja.Configuracao);
                        _MIT.Conexao = new SqlConnection(_Conexao);
                        _MIT.Chave = "MPL_ENDERECO_MAC";

                        try
                        {
                            _MIT.Conexao.Open();
                            // An empty MAC is never looked up, so it passes here. ValidaMac is the
                            // check that rejects it.
                            if (!string.IsNullOrEmpty(txtMacAddress.Text) && _MIT.Localiza(txtMacAddress.Text))
                            {
                                // A match is accepted when it equals this entity's own saved MAC,
                                // so re-saving an unchanged record passes.
                                if (mitPlayerLight.Entidade.EnderecoMAC != txtMacAddress.Text)
                                {
                                    MessageBox.Show(string.Format("O Mac Address \"{0}\" já está sendo usado em outro cadastro.", txtMacAddress.Text), "Mac Address já cadastrado.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    validacao = false;
                                    // Restoring the saved MAC fires txtMacAddress_TextChanged,
                                    // which runs this lookup again with the record's own address.
                                    txtMacAddress.Text = mitPlayerLight.Entidade.EnderecoMAC;
                                    break;
                                }
                            }
                        }
                        finally
                        {
                            _MIT.Conexao.Close();
                        }
                        
                    }
                }
            }

            return validacao;
	 }

        public bool ValidaAssociacaoDeConteudo()
        {
            bool _ValoresCorretos = true;
            int _ContadorRegioesComVideo = 0;
            int _ContadorRegioesComImagem = 0;
            ConteudoCustomizado _ConteudoCustomizado;

            // Only required, user-editable and non-mirrored regions must have content. The first
            // empty one stops the loop with a message naming it.
            foreach (Regiao regiao in ucModelo1.Modelo.Regioes)
            {
                // Content counts for the checks below come only from these same regions.
                if (regiao.PreenchimentoObrigatorio && regiao.EditavelPeloUsuario && !regiao.Espelhada)
                {
                    if (regiao.DadosConteudoAssociado == null ||
                        regiao.DadosConteudoAssociado.ConteudoCustomizado == null ||
                        regiao.DadosConteudoAssociado.ConteudoCustomizado.Count == 0 ||
                        string.IsNullOrEmpty(regiao.DadosConteudoAssociado.DescricaoConteudo))
                    {
                        MessageBox.Show(string.Format("A região \"{0}\" da grade precisa ter conteúdo associado.", regiao.Descricao), "Associe conteúdo a grade", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _ValoresCorretos = false;
                        navegacao.CancelaProximaAcao = true;
                        break;
                    }

                    // Counts regions that hold at least one item of type 3 or type 2. A region
                    // with several such items still counts once.
                    _ConteudoCustomizado = regiao.DadosConteudoAssociado.ConteudoCustomizado.Find(new Predicate<ConteudoCustomizado>(x => x.TipoConteudo == 3));
                    if (_ConteudoCustomizado != null)
                        _ContadorRegioesComImagem++;

                    _ConteudoCustomizado = regiao.DadosConteudoAssociado.ConteudoCustomizado.Find(new Predicate<ConteudoCustomizado>(x => x.TipoConteudo == 2));
                    if (_ConteudoCustomizado != null)
                        _ContadorRegioesComVideo++;
                }
            }

            // Type 2 content may occupy only one region. For example, two regions each holding a
            // type 2 item make the count 2, which fails.
            if (_ContadorRegioesComVideo > 1)
            {
                MessageBox.Show("Só é permitido associar vídeos em uma única região.\nMantenha os vídeos em uma única região.", "Utilize vídeos apenas em uma região", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _ValoresCorretos = false;
                navegacao.CancelaProximaAcao = true;
            }

            // For the two SUP_INF password models, password zones must be filled in order from the
            // first. This rule is skipped while mirroring.
            if ((ucModelo1.Modelo.EnumModelo == ModeloGrade.LIGHT_SENHA_SUP_INF_1 || ucModelo1.Modelo.EnumModelo == ModeloGrade.LIGHT_SENHA_SUP_INF_2) && !cbEspelharMIT.Checked)
            {
                List<Regiao> _ZonasDeSenha = ucModelo1.Modelo.Regioes.FindAll(t => t.ConteudosPermitidos.Contains(TipoConteudoLight.SENHA));
                // The first zone fails when it has no content or when its first item has no
                // department greater than 0.
                if (((DadosAssociadosRegiao)_ZonasDeSenha[0].DadosConteudoAssociado) == null || (((DadosAssociadosRegiao)_ZonasDeSenha[0].DadosConteudoAssociado) != null && !(((DadosAssociadosRegiao)_ZonasDeSenha[0].DadosConteudoAssociado).ConteudoCustomizado[0].DepartamentoAssociado > 0)))
                {
                    MessageBox.Show("Ao menos a primeira zona de senha deve ser preenchida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _ValoresCorretos = false;
                    navegacao.CancelaProximaAcao = true;
                }
                else
                {
                    bool _ConteudoFoiEditado = false;
                    // After an empty zone has been seen, a later filled zone is an error. For
                    // example, zones filled/empty/filled fail, while filled/filled/empty pass.
                    for (int _Indice = 1; _Indice < _ZonasDeSenha.Count; _Indice++)
                    {
                        if (((DadosAssociadosRegiao)_ZonasDeSenha[_Indice].DadosConteudoAssociado) == null || (((DadosAssociadosRegiao)_ZonasDeSenha[_Indice].DadosConteudoAssociado) != null && !(((DadosAssociadosRegiao)_ZonasDeSenha[_Indice].DadosConteudoAssociado).ConteudoCustomizado[0].DepartamentoAssociado > 0)))
                            _ConteudoFoiEditado = true;
                        else
                        {
                            if (_ConteudoFoiEditado)
                            {
                                MessageBox.Show("Não é possível configurar as zonas de senha de forma alternada", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                _ValoresCorretos = false;
                                navegacao.CancelaProximaAcao = true;
                            }
                        }
                    }
                }
            }

            // The poster check always runs and can add its own message after any message above.
            if (!ValidaAssociacaoCartaz())
            {
                MessageBox.Show("Não é possível configurar o mesmo cartaz em mais de uma zona", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _ValoresCorretos = false;
                navegacao.CancelaProximaAcao = true;
            }

            return _ValoresCorretos;
        }

        private bool ValidaAssociacaoCartaz()
        {
            List<int> sequencialCartazes = new List<int>();
            bool dadosValidosCartaz = true;

            // Scans every region, including mirrored and non-editable ones, and gathers the
            // SequencialConteudo of each type 10 item.
            for (int indiceConteudo = 0; indiceConteudo < ucModelo1.Modelo.Regioes.Count; indiceConteudo++)
            {
                if (ucModelo1.Modelo.Regioes[(indiceConteudo)].DadosConteudoAssociado != null &&
                   ucModelo1.Modelo.Regioes[(indiceConteudo)].DadosConteudoAssociado.ConteudoCustomizado != null &&                   
                   ucModelo1.Modelo.Regioes[(indiceConteudo)].DadosConteudoAssociado.ConteudoCustomizado.Exists(x => x.TipoConteudo == 10))
                {
                    for (int indiceZona = 0; indiceZona < ucModelo1.Modelo.Regioes[indiceConteudo].DadosConteudoAssociado.ConteudoCustomizado.Count; indiceZona++)
                    {
                        if (ucModelo1.Modelo.Regioes[indiceConteudo].DadosConteudoAssociado.ConteudoCustomizado[indiceZona].TipoConteudo == 10)
                        {
                            sequencialCartazes.Add(ucModelo1.Modelo.Regioes[indiceConteudo].DadosConteudoAssociado.ConteudoCustomizado[indiceZona].SequencialConteudo);
                        }
                    }
                }
            }

            // Keeps the values that occur twice or more. For example, [4, 7, 4] yields {4}, so the
            // check fails; a repeat inside a single region also counts.
            IEnumerable<int> duplicates = sequencialCartazes.Where(n => sequencialCartazes.Count(n1 => n1 == n) >= 2).Distinct();
            if (duplicates.Count() > 0)
                dadosValidosCartaz = false;  

            return dadosValidosCartaz;
        }

        public bool ValidaDepartamento(bool usaSenha)
        {
            bool _ValoresCorretos = true;

            // Requires a department only when the combo is enabled and the grid has a password
            // region. An enabled combo with no selection then fails.
            if (cbDepartamento.SelectedIndex == -1 && cbDepartamento.Enabled && usaSenha)            
            {
                MessageBox.Show("Por favor, informe o departamento.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ValoresCorretos = false;
                navegacao.CancelaProximaAcao = true;
                cbDepartamento.Focus();
            }

            return _ValoresCorretos;
        }

        private bool ValidaDescricao()
        {
            bool _ValoresCorretos = true;

            // A description of only spaces counts as empty.
            if (txtDescricaoMIT.Text.Trim().Length == 0)
            {
                MessageBox.Show("Por favor, informe a descrição do MIT.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ValoresCorretos = false;
                navegacao.CancelaProximaAcao = true;
                txtDescricaoMIT.Focus();
            }

            return _ValoresCorretos;
        }

        private bool ValidaMac()
        {
            // An empty MAC fails first with its own message. Otherwise the format check runs, and
            // it rewrites the text box.
            if (txtMacAddress.Text.Trim().Length == 0)
            {
                MessageBox.Show("Por favor, informe o MAC Address do MIT Light Player Cadastrado.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                navegacao.CancelaProximaAcao = true;
                txtMacAddress.Focus();
                return false;
            }
            else if (!FormataEValidaMacAddress())
            {
                // Reached when the normalized text lacks five separators or is not twelve hex
                // digits.
                MessageBox.Show("Por favor, verifique o MAC Address informado.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                navegacao.CancelaProximaAcao = true;
                txtMacAddress.Focus();
                return false;
            }
            else
            {
                return true;
            }
        }

        private bool FormataEValidaMacAddress()
        {
            // Spaces and colons become hyphens. For example, "aa:bb:cc:dd:ee:ff" becomes
            // "aa-bb-cc-dd-ee-ff". Writing the text fires TextChanged, which runs the multi-store
            // lookup.
            txtMacAddress.Text = txtMacAddress.Text.Trim().Replace(" ", "-").Replace(":", "-");
            // Exactly five hyphens are required. A bare "aabbccddeeff" has none and fails, even
            // though its digits are valid.
            int _QtdeDeElementos = txtMacAddress.Text.Count(x => x == '-');
            if (_QtdeDeElementos != 5)
                return false;

            // After the hyphens are stripped, exactly twelve hexadecimal characters must remain,
            // in either case.
            string _MacSemHifen = txtMacAddress.Text.Replace("-", string.Empty);
            Regex _RegexMAC = new Regex("^[a-fA-F0-9]{12}$");
            return _RegexMAC.IsMatch(_MacSemHifen);
        }

        public bool ValidaModelo()
        {
            bool _ValoresCorretos = true;

            // Both checks run even when the first fails. With no selection, the specific-password
            // check also returns false, without a second message.
            if (cbModelo.SelectedIndex == -1)
            {
                MessageBox.Show("Por favor, informe o modelo de grade que será utilizado no MIT Player W.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ValoresCorretos = false;
                navegacao.CancelaProximaAcao = true;
                cbModelo.Focus();
            }

            // Adds the rule that preferred-plus zones need that option active in the
            // configuration.
            if (!ValidaExibicaoSenhaEspecifica())
            {
                _ValoresCorretos = false;
                navegacao.CancelaProximaAcao = true;
            }

            return _ValoresCorretos;
        }

        /// <summary>
        /// Verifica se na grade existe região "SENHA".
        /// </summary>
        /// <returns>True caso exista senha.</returns>
        private bool VerificaGradeComSenha()
        {
            // Looks at the permitted types of the selected model's regions, not at the content
            // assigned to them.
            if (cbModelo.SelectedItem == null)
                return false;

            Modelo _ModeloSelecionado = (Modelo)cbModelo.SelectedItem;

            // The first region that permits SENHA is enough to return true.
            foreach (Regiao _Regiao in _ModeloSelecionado.Regioes)
            {
                if (_Regiao.ConteudosPermitidos.Contains(TipoConteudoLight.SENHA))
                    return true;
            }

            return false;
        }

        private void SalvarDados(List<DadosAssociadosRegiao> dadosRegioes)
        {
            try
            {
                // Only fills mitPlayerLight from the controls. No write to the database happens in
                // this method.
                mitPlayerLight.Codigo = txtCodigo.Text;
                mitPlayerLight.Entidade.Descricao = txtDescricaoMIT.Text;
                mitPlayerLight.Entidade.EnderecoMAC = txtMacAddress.Text;

                // With no department selected, the code is null and the name is empty.
                if (cbDepartamento.SelectedIndex == -1)
                {
                    mitPlayerLight.Entidade.CodigoDepartamento = null;
                    mitPlayerLight.Entidade.NomeDeptoMitPlayer = string.Empty;
                }
                else
                {
                    mitPlayerLight.Entidade.CodigoDepartamento = Convert.ToInt32(cbDepartamento.SelectedValue);
                    mitPlayerLight.Entidade.NomeDeptoMitPlayer = cbDepartamento.Text;
                }
               
                // The combo shows empty text when nothing is selected, for example in
                // per-equipment mode. The free-text legend then becomes the stored department
                // name.
                if(cbDepartamento.Text == string.Empty)
                    mitPlayerLight.Entidade.NomeDeptoMitPlayer = txtLegendaDepto.Text;

                mitPlayerLight.Entidade.CodigoLoja = InformacoesMIT.LojaLogada;
                mitPlayerLight.Entidade.ListaBalancasAssociadas = this.listaBalancasSelecionadas;
                // Combo indexes 0 to 3 are stored as PosicaoDisplay values 1 to 4.
                mitPlayerLight.Entidade.PosicaoDisplay = (PosicaoDisplayEnum)(cbRotacao.SelectedIndex + 1);
                mitPlayerLight.Entidade.UtilizaPopUpSenha = cbExibePopUpSenha.Checked;
                mitPlayerLight.Entidade.EspelhaMITPlayer = cbEspelharMIT.Checked;
                mitPlayerLight.Entidade.OcultarTituloTecladoBalanca = chkOcultaTituloBal.Checked;
                mitPlayerLight.Entidade.UtilizaPopUpSenhaZonaUnica = cbExibePopUpSenhaZonaUnica.Checked;
                // Stores the index within the list built by PreencheZonasPopup, or -1 when no zone
                // is chosen.
                mitPlayerLight.Entidade.PopUpSenhaZonaUnica = cbPopupZonaUnica.SelectedIndex;

                // When the keyboard is marked as not used, the device code is stored as 0,
                // whatever the numeric box shows.
                mitPlayerLight.Entidade.UtilizaTeclado = !ckNaoUtilizado.Checked;
                if(mitPlayerLight.Entidade.UtilizaTeclado)
                    mitPlayerLight.Entidade.CodigoDispositivo = (int)edDispositivo.Value;
                else
                    mitPlayerLight.Entidade.CodigoDispositivo = 0;

                // The unboxing cast assumes a bound value; ValidaPrenchementoMITBase has already
                // required one when mirroring.
                if(cbEspelharMIT.Checked)
                {
                    mitPlayerLight.Entidade.MITPlayerBase = (int)cbMITPlayerBase.SelectedValue;
                }
                else
                    mitPlayerLight.Entidade.MITPlayerBase = null;

                if (cbModelo.SelectedItem != null)
                {
                    Modelo _ModeloSelecionado = (Modelo)cbModelo.SelectedItem;
                    mitPlayerLight.Entidade.Modelo = (int)_ModeloSelecionado.EnumModelo;

                    // A mirrored record stores an empty grid configuration. Its own editable
                    // content goes to ConteudoEditavelEspelhamento instead, and AtualizaInterface
                    // reads it back from there.
                    if (cbEspelharMIT.Checked)
                    {
                        mitPlayerLight.Entidade.DadosConfiguracaoModelo = string.Empty;
                        List<DadosAssociadosRegiao> dadosConteudoSemSerializar = new List<DadosAssociadosRegiao>();
                        dadosConteudoSemSerializar = ObtemConteudoEditavelEspelhamento(_ModeloSelecionado);
                        mitPlayerLight.Entidade.ConteudoEditavelEspelhamento = FuncoesGerais.SerializaEmJSON(dadosConteudoSemSerializar);
                    }
                    else
                        mitPlayerLight.Entidade.DadosConfiguracaoModelo = SerializaDadosDasRegioes(dadosRegioes);

                }
                    // Estado is set to 1 on every save, whatever the selected model.
                    mitPlayerLight.Entidade.Estado = 1;
            }
            catch (Exception ex)
            {
                // On any exception the action is cancelled, the error is logged and a generic
                // message is shown. The entity may already hold some of the new values.
                navegacao.CancelaProximaAcao = true;
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, ex.Message);
                MessageBox.Show("Aconteceu um erro no cadastro!!! Verifique os campos e volte a salvar!!!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private static List<DadosAssociadosRegiao> ObtemDadosSobreRegioesDaGrade(Modelo modelo, out string erro)
        {
            List<DadosAssociadosRegiao> dadosRegioes = new List<DadosAssociadosRegiao>();
            erro = string.Empty;

            // Builds one entry for each region. A region with a user description keeps that
            // content; otherwise the region gets default content from its first permitted type.
            // Regions with no permitted type produce no entry.
            foreach (Regiao regiao in modelo.Regioes)
            {
                // Non-editable regions always take the default branch, even if they carry content.
                if (regiao.EditavelPeloUsuario && regiao.DadosConteudoAssociado != null && !string.IsNullOrEmpty(regiao.DadosConteudoAssociado.DescricaoConteudo))
                {
                    dadosRegioes.Add(regiao.DadosConteudoAssociado);
                }
                else if (regiao.ConteudosPermitidos.Length > 0)
                {
                    // The default uses the first permitted type, as an int, and its enum name as
                    // the description. For example, a region allowing SENHA first is described as
                    // "SENHA".
                    int _TipoConteudo = (int)regiao.ConteudosPermitidos[0];
                    string _Descricao = Enum.GetName(typeof(Alnolor.MIT.MobileLib.GradeLight.TipoConteudoLight), regiao.ConteudosPermitidos[0]);
                    List<ConteudoCustomizado> _ConteudoNaoEditavel = ObtemConteudoNaoEditavel(_TipoConteudo, _Descricao);

                    dadosRegioes.Add(new DadosAssociadosRegiao()
                    {
                        IdentificadorArea = regiao.OrdemDesenho,
                        TipoConteudo = _TipoConteudo,
                        DescricaoConteudo = _Descricao,
                        ConteudoCustomizado = _ConteudoNaoEditavel
                    });
                }                
            }

            // The four specific-password models skip the department-uniqueness check.
            if (!ModeloComTipoEspecifo(modelo))
                erro = ValidaConfiguracoesRegioes(dadosRegioes);

            // Any error turns the result into null, and callers treat a null list together with a
            // non-empty message as failure.
            if (erro != string.Empty)
                dadosRegioes = null;

            return dadosRegioes;
        }

        private static bool ModeloComTipoEspecifo(Modelo modelo)
        {
            // True for the three obsolete preferred-plus models and the hybrid one. These are the
            // same four that ValidaExibicaoSenhaEspecifica treats specially.
            if ((modelo.EnumModelo == ModeloGrade.Obsoleto_LIGHT_SENHA_P_PLUS_1 ||
                    modelo.EnumModelo == ModeloGrade.Obsoleto_LIGHT_SENHA_P_PLUS_2 ||
                    modelo.EnumModelo == ModeloGrade.Obsoleto_LIGHT_SENHA_P_PLUS_3) ||
                    modelo.EnumModelo == ModeloGrade.MITLIGHT_SENHA_P_PLUS_HIBRIDO)
            {
                return true;
            }
            return false;
        }

        private static string ValidaConfiguracoesRegioes(List<DadosAssociadosRegiao> dadosRegioes)
        {
             string erro = string.Empty;

            // Works on regions whose TipoConteudo is 12 and that have any item with a department
            // above 0.
            List<DadosAssociadosRegiao> _ZonasSenha = dadosRegioes.FindAll(o => o.TipoConteudo == 12);
            // Regions with no department are ignored, so empty zones never conflict with each
            // other.
            List<DadosAssociadosRegiao> regioesComDepto = _ZonasSenha.FindAll(r => r.ConteudoCustomizado.Exists(c => c.DepartamentoAssociado > 0));

            for (int i = 0; i < regioesComDepto.Count; i++)
            {
                // Takes the first item's department of zone i and counts zones holding that
                // department in any item. For example, departments 5 and 5 give a count of 2 for i
                // = 0, which is an error.
                if (regioesComDepto.FindAll(r => r.ConteudoCustomizado.Exists(d => d.DepartamentoAssociado == regioesComDepto[i].ConteudoCustomizado[0].DepartamentoAssociado)).Count > 1)
                {
                    erro = "Não é possível associar o mesmo departamento em mais de uma zona de senha. Verifique as configurações!";
                    dadosRegioes = null;
                    break;
                } 
            }


            return erro;
        }

        private static List<ConteudoCustomizado> ObtemConteudoNaoEditavel(int tipo, string descricao)
        {           
            List<ConteudoCustomizado> lista = new List<ConteudoCustomizado>();
            ConteudoCustomizado c = new ConteudoCustomizado();

            // Preenchimento padrão das regiões que não podem possuir conteúdo customizado
            c.Ordem = 1;
            // The default entry runs on all seven days, 0 through 6, with order 1, time 0 and
            // content sequence 0.
            c.DiasSemana = new List<int>() { 0, 1, 2, 3, 4, 5, 6 };
            c.DescricaoConteudo = descricao;
            c.TipoConteudo = tipo;
            c.Tempo = 0;
            c.SequencialConteudo = 0;

            lista.Add(c);
            return lista;
        }

        private static List<DadosAssociadosRegiao> ObtemConteudoEditavelEspelhamento(Modelo modelo)
        {
            List<DadosAssociadosRegiao> dadosRegioes = new List<DadosAssociadosRegiao>();
            foreach (Regiao regiao in modelo.Regioes)
            {
                // Collects every region that still has described content. Regions whose
                // association was cleared, as AtualizaAssociacoesDaGrade does for mirrored ones,
                // drop out.
                if (regiao.DadosConteudoAssociado != null && !string.IsNullOrEmpty(regiao.DadosConteudoAssociado.DescricaoConteudo))
                {
                    dadosRegioes.Add(regiao.DadosConteudoAssociado);
                }
            }
            return dadosRegioes;
        }

        private static string SerializaDadosDasRegioes(List<DadosAssociadosRegiao> dadosRegioes)
        {
            return FuncoesGerais.SerializaEmJSON(dadosRegioes);
        }

        private static List<DadosAssociadosRegiao> DeserializaDadosDasRegioes(string strDadosSerializados)
        {
            // Null or empty text gives null, which AtualizaAssociacoesDaGrade treats as clearing
            // every region.
            if (string.IsNullOrEmpty(strDadosSerializados))
                return null;

            return (List<DadosAssociadosRegiao>)FuncoesGerais.DeserializaDeJSON(strDadosSerializados, typeof(List<DadosAssociadosRegiao>));
        }

        private void navegacao_AposSalvar(object sender, EventArgs e)
        {
            // After a save the controls are reloaded from the entity, which also recomputes the
            // master flag and the licence state.
            AtualizaInterface();
            VerificaTipoLicenca();
        }

        private void navegacao_OnAlteracaoEstadoNavegacao(object sender, EventArgs e)
        {
            HabilitaSelecaoBalancas();
            ControleTecladoEMit();
        }

        private void ControleTecladoEMit()
        {
            // In per-equipment mode the department combo is disabled and the free-text legend is
            // enabled; any other mode does the reverse.
            grpDepto.Enabled = TipoEnvioSenha != TipoEnvioSenhaEnum.POREQUIPAMENTO;
            cbDepartamento.Enabled = grpDepto.Enabled;
            grpLegendaDepto.Enabled = !grpDepto.Enabled;
        }

        private void HabilitaSelecaoBalancas()
        {
            // Scales can be picked only in per-equipment mode, for a saved record in a non-empty
            // table, because the picker is given this record's Sequencial.
            grpAssociaBalancas.Enabled = TipoEnvioSenha == TipoEnvioSenhaEnum.POREQUIPAMENTO && !mitPlayerLight.NovoRegistro && (mitPlayerLight.QuantidadeRegistros() != 0);
        }

        private void AtualizaInterface()
        {
            // Computed first, so the model and mirror handlers fired by the assignments below
            // already see the current value.
            UtilizadoComoMITMestre = espelhamentoNegocio.MITPlayerUtilizadoComoMestre(mitPlayerLight.Entidade.Sequencial);
            this.listaBalancasSelecionadas = mitPlayerLight.Entidade.ListaBalancasAssociadas;
            AtualizaListaBalancas();          
            txtCodigo.Text = mitPlayerLight.Codigo;
            txtDataAlteracao.Text = mitPlayerLight.Entidade.Data.ToString("dd/MM/yyyy - HH:mm:ss");
            txtDescricaoMIT.Text = mitPlayerLight.Entidade.Descricao;
            txtMacAddress.Text = mitPlayerLight.Entidade.EnderecoMAC;            
            // Turns the stored position, 1 to 4, back into combo index 0 to 3.
            cbRotacao.SelectedIndex = (int)mitPlayerLight.Entidade.PosicaoDisplay - 1;
            cbExibePopUpSenha.Checked = mitPlayerLight.Entidade.UtilizaPopUpSenha;
            chkOcultaTituloBal.Checked = mitPlayerLight.Entidade.OcultarTituloTecladoBalanca;
            cbExibePopUpSenhaZonaUnica.Checked = mitPlayerLight.Entidade.UtilizaPopUpSenhaZonaUnica;

            
            // Setting this fires cbEspelharMIT_CheckedChanged. When it is true, that handler fills
            // the base combo and that combo's handler loads the base data, which the lines below
            // then overwrite.
            cbEspelharMIT.Checked = mitPlayerLight.Entidade.EspelhaMITPlayer;

            int sequencialModelo = mitPlayerLight.Entidade.Modelo;
            string dadosSerializados = mitPlayerLight.Entidade.DadosConfiguracaoModelo;

            // A mirrored record takes its model from the base player, but its region content from
            // its own ConteudoEditavelEspelhamento.
            if (mitPlayerLight.Entidade.EspelhaMITPlayer)
            {
                // Está espelhando um dispositivo
                MitPlayerLightVO playerBase = mitPlayerLight.SelecionaPlayerPorSequencial(mitPlayerLight.Entidade.MITPlayerBase.Value);
                sequencialModelo = playerBase.Modelo;
                cbMITPlayerBase.SelectedValue = playerBase.Sequencial;
                dadosSerializados = mitPlayerLight.Entidade.ConteudoEditavelEspelhamento;
            }

            // Resolves the combo's own Modelo instance, so the SelectedItem assignment matches by
            // reference. An unknown model gives null.
            Modelo modelo = ObtemModeloDoCombo(sequencialModelo);
            
            // A changed selection fires cbModelo_SelectedIndexChanged, which clears every region's
            // content. The associations must therefore be applied after this line.
            cbModelo.SelectedItem = modelo;
            ucModelo1.Modelo = modelo;

            // The mirror flags are set before the associations, because AtualizaAssociacoesDaGrade
            // leaves mirrored regions empty.
            AtualizaRegioesEspelhadas();
            AtualizaAssociacoesDaGrade(modelo, dadosSerializados);
            

            // The saved department is selected only when the combo is enabled. Otherwise the
            // selection is cleared and the stored name appears in the legend box.
            if (mitPlayerLight.Entidade.CodigoDepartamento.HasValue && cbDepartamento.Enabled)
            {
                cbDepartamento.SelectedValue = mitPlayerLight.Entidade.CodigoDepartamento;
            }
            else
            {
                cbDepartamento.SelectedIndex = -1;
                txtLegendaDepto.Text = mitPlayerLight.Entidade.NomeDeptoMitPlayer;
            }


            // The zone list is rebuilt for this model before the saved index is restored into it.
            PreencheZonasPopup(modelo);
            cbPopupZonaUnica.SelectedIndex = mitPlayerLight.Entidade.PopUpSenhaZonaUnica;

            ckNaoUtilizado.Checked = !mitPlayerLight.Entidade.UtilizaTeclado;

            // The stored device code is shown only when the keyboard is in use.
            if(mitPlayerLight.Entidade.UtilizaTeclado)
                edDispositivo.Value = mitPlayerLight.Entidade.CodigoDispositivo;
            else
                edDispositivo.Value = 0;

            // Refreshes the navigation state, which fires OnAlteracaoEstadoNavegacao and reapplies
            // the scale and department enabling.
            navegacao.EstadoNavegacao();
            VerificaTipoLicenca();
        }

        private void AtualizaRegioesEspelhadas()
        {
            if (ucModelo1.Modelo != null && ucModelo1.Modelo.Regioes != null)
            {
                foreach (Regiao regiao in ucModelo1.Modelo.Regioes)
                {
                    // While mirroring, every region that does not permit content type 3 becomes
                    // mirrored and read-only. With mirroring off, all flags are cleared.
                    if (cbEspelharMIT.Checked && !(regiao.ConteudosPermitidos as TipoConteudoLight[]).ToList().Contains((TipoConteudoLight)3))
                        regiao.Espelhada = true;
                    else
                        regiao.Espelhada = false;
                }
            }
        }

        private void AtualizaAssociacoesDaGrade(Modelo modeloCarregado, string dadosSerializados)
        {         
            List<DadosAssociadosRegiao> dados = DeserializaDadosDasRegioes(dadosSerializados);

            if (modeloCarregado != null && modeloCarregado.Regioes != null)
            {
                foreach (Regiao regiao in modeloCarregado.Regioes)
                {
                    // A missing data list or a mirrored region leaves that region with no content.
                    if (dados == null || regiao.Espelhada)
                    {
                        regiao.DadosConteudoAssociado = null;
                        continue;
                    }

                    // Matches by IdentificadorArea against OrdemDesenho. A region with no saved
                    // entry gets null.
                    DadosAssociadosRegiao dar = dados.Find(x => x.IdentificadorArea == regiao.OrdemDesenho);
                    regiao.DadosConteudoAssociado = dar;
                }
            }
        }

        private Modelo ObtemModeloDoCombo(int sequencial)
        {
            if (cbModelo.Items.Count == 0)
                return null;

            // Compares the stored int with each item's EnumModelo. An empty combo or no match
            // returns null.
            foreach (Modelo m in cbModelo.Items)
            {
                if ((int)m.EnumModelo == sequencial)
                    return m;
            }

            return null;
        }

        private void PreencheModelosDeGrade()
        {
            cbModelo.Items.Clear();

            // Walks every ModeloGrade value and keeps only the models that belong to MIT Light.
            Array modelos = Enum.GetValues(typeof(ModeloGrade));

            foreach (int ienuModelo in modelos)
            {
                ModeloGrade enuModelo = (ModeloGrade)ienuModelo;
                // Each kept model starts from its default definitions, and the extra settings
                // below are added on top.
                bool ehModeloDoMITLight = Enumerador.RecuperaSeModeloEhDoMITLight(enuModelo);
                
                if (ehModeloDoMITLight)
                {
                    Modelo m = DetalhesModeloLight.ObtemDefinicoesIniciaisDoModelo(enuModelo);
                    // Video-wall models get " - VIDEOWALL" appended to the description shown in
                    // the combo.
                    if (Enumerador.RecuperaVideoWall(enuModelo))
                        m.Descricao += " - VIDEOWALL";

                    // Rotated models use a 768x1360 screen and a preview of the control's height
                    // and width scaled by 0.68, swapped. With the designer size of 375x253, this
                    // gives a preview of 172x255.
                    if (Enumerador.RecuperaRotacao(enuModelo))
                    {
                        m.Fonte = new Font(ucModelo1.Font.Name, 6, ucModelo1.Font.Style);
                        m.DimensaoTela = new Size(768, 1360);
                        m.DimensaoPreview = new Size((int)(ucModelo1.Height * 0.68f), (int)(ucModelo1.Width * 0.68f)); 
                    }
                    else
                    {
                        // Unrotated models use a 1360x768 screen and the control's full size as
                        // the preview, with a size 9 font instead of size 6.
                        m.Fonte = new Font(ucModelo1.Font.Name, 9, ucModelo1.Font.Style);
                        m.DimensaoTela = new Size(1360, 768);
                        m.DimensaoPreview = new Size(ucModelo1.Width, ucModelo1.Height); 
                    }
                    // Legenda do conteúdo associado desenhada em cada região (ucModelo)
                    m.FonteConteudoAssociado = new Font(ucModelo1.Font.Name, 6, ucModelo1.Font.Style);

                    cbModelo.Items.Add(m);
                }
                
            }
        }

        private void cbModelo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection, the handler forces the first item.
            if (cbModelo.SelectedIndex == -1)
            {
                cbModelo.SelectedIndex = 0;
            }

            //Verificar se a grade selecionada possui conteudo de senha.
            if (Enumerador.RecuperaGradeComSenha(((Modelo)cbModelo.SelectedItem).EnumModelo))
            {
                // Grids with password content disable the whole popup group and clear all its
                // options and the zone choice.
                cbExibePopUpSenha.Checked = false;
                chkOcultaTituloBal.Checked = false;
                gbSenhaPopup.Enabled = false;
                cbExibePopUpSenhaZonaUnica.Checked = false;
                cbPopupZonaUnica.SelectedIndex = -1;
            }
            else
            {
                gbSenhaPopup.Enabled = true;
            }

            // The record's saved model, used both to detect a change and to put it back.
            Modelo iModeloOriginal = ObtemModeloDoCombo(mitPlayerLight.Entidade.Modelo);

            // The prompt appears only for a master record whose model really changes.
            if (UtilizadoComoMITMestre && iModeloOriginal != cbModelo.SelectedItem)
            {
                // Answering No puts the original model back in the combo and returns before the
                // grid is replaced.
                if (MessageBox.Show("Esse cadastro serve de referência para outros Players. O troca do Modelo implica na dessasociação desses players, deseja continuar mesmo assim ?", "MIT - Manager", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    // The handler is detached while the original model is restored, so restoring
                    // does not run this handler again.
                    cbModelo.SelectedIndexChanged -= cbModelo_SelectedIndexChanged;
                    cbModelo.SelectedItem = iModeloOriginal;
                    cbModelo.SelectedIndexChanged += cbModelo_SelectedIndexChanged;
                    return;
                }
            }

            // Replaces the drawn grid. Any content assigned to the previous grid is dropped by the
            // loop below.
            ucModelo1.Modelo = (Modelo)cbModelo.SelectedItem;
            
            // Every region loses its content. While mirroring, regions not permitting type 3 are
            // marked mirrored again.
            foreach (Regiao regiao in ucModelo1.Modelo.Regioes)
            {
                regiao.DadosConteudoAssociado = null;
                if (cbEspelharMIT.Checked && !(regiao.ConteudosPermitidos as TipoConteudoLight[]).ToList().Contains((TipoConteudoLight)3))
                    regiao.Espelhada = true;
            }

            ucModelo1.Invalidate();
            ucModelo1.Visible = true;

            navegacao.EstadoInsercaoEdicao();

            // The single-zone popup options depend on the new model being a video wall, and the
            // zone list depends on its regions.
            ConfiguraExibicaoPopupZonaUnica();
            PreencheZonasPopup(ucModelo1.Modelo);
        }
        

        private void cbDepartamento_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any department change counts as an edit.
            navegacao.EstadoInsercaoEdicao();
        }

        private void txtCodigo_Validated(object sender, EventArgs e)
        {
            // The code box is locked once its value passes validation.
            txtCodigo.Enabled = false;
        }

        private void txtCodigo_Validating(object sender, CancelEventArgs e)
        {
            // Cancels the focus change when any code check fails.
            e.Cancel = FazValidacoesCodigo(mitPlayerLight, txtCodigo, errorProvider);
            // A valid numeric code is padded to six digits, for example "42" becomes "000042".
            if (!e.Cancel && txtCodigo.Text.Trim() != String.Empty)
                txtCodigo.Text = string.Format("{0:000000}", Convert.ToInt32(txtCodigo.Text));
        }

        private bool FazValidacoesCodigo(MITPlayerLight mit, TextBox txtCodigoMIT, ErrorProvider errorProvider)
        {
            using (MITCastPro _Preferencial = new MITCastPro())
            {
                int _Codigo;
                // Returns true to cancel. The base key check runs first, and then a numeric code
                // must not exist among the Light and Pro players.
                bool _excelaoErroProvider = ValidaChave(mit, txtCodigoMIT, errorProvider, true);
                if (!_excelaoErroProvider && int.TryParse(txtCodigoMIT.Text, out _Codigo))
                {
                    // Any numeric code found there is reported as already registered.
                    _excelaoErroProvider = _Preferencial.ChecaExistenciaCodigoEntreLightEPro(_Codigo);
                    if (_excelaoErroProvider)
                    {
                        MessageBox.Show("Código já cadastrado.");
                    }
                }

                // The length limit is checked only outside editing, that is, for a new code.
                if (!_excelaoErroProvider && navegacao.StatusNavegacao != StatusNavegacao.Editando)
                    _excelaoErroProvider = CodigoExecedeuTamanho();

                return _excelaoErroProvider;
            }
        }

        private bool CodigoExecedeuTamanho()
        {
            bool _ExecedeuTamanho = false;
            // Codes longer than six characters ask whether to ignore. Yes calls FazIgnorar on the
            // navigation control; No marks the box with an error and cancels.
            if (txtCodigo.Text.Length > 6)
            {
                if (MessageBox.Show("Limite de códigos excedidos Deseja ignorar?", "Erro", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    navegacao.FazIgnorar();
                else
                {
                    errorProvider.SetError(txtCodigo, "Limite de códigos excedidos");
                    _ExecedeuTamanho = true;
                }
            }

            return _ExecedeuTamanho;
        }

        private void txtMacAddress_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke counts as an edit.
            navegacao.EstadoInsercaoEdicao();
            // Runs the full multi-store MAC lookup on each text change; a duplicate shows the
            // warning and restores the saved MAC.
            MacAddressNaoCadastrado();
        }

        private void txtDescricaoMIT_TextChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        private void txtLegendaDepto_TextChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        private void cbExibePopUpSenha_CheckedChanged(object sender, EventArgs e)
        {

            navegacao.EstadoInsercaoEdicao();
            ConfiguraExibicaoPopupZonaUnica();
        }

        private void btnProcurar_Click(object sender, EventArgs e)
        {
            try
            {
                {
                    // A non-numeric search text throws and shows the invalid-code message. The
                    // parsed value is searched without leading zeros, and PesquisaCodigo pads it
                    // again.
                    int _ObelidoCodigo = Convert.ToInt32(txtPesquisa.Text);
                    PesquisaCodigo(_ObelidoCodigo.ToString());
                }
            }
            catch
            {
                MessageBox.Show("Código inválido!!!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override void PesquisaCodigo(string Codigo)
        {
            // Convert.ToInt32 of a null string gives 0, so with no current record the fallback
            // search uses "000000".
            int _CodigoAtual = Convert.ToInt32(mitPlayerLight.Codigo);

            // Searches by the navigation key with the code padded to six digits, for example "7"
            // becomes "000007".
            if (!mitPlayerLight.Localiza(navegacao.Cadastro.Chave,string.Format("{0:000000}", Convert.ToInt32(Codigo))))
            {
                // When nothing is found, the previously shown record is located again before the
                // message.
                mitPlayerLight.Localiza(navegacao.Cadastro.Chave, string.Format("{0:000000}", _CodigoAtual));
                MessageBox.Show("Código não encontrado!!!", "Erro");
            }
            
        }

        private void navegacao_AntesDeInserir(object sender, EventArgs e)
        {
            // Same licence limit as VerificaTipoLicenca; reaching it blocks the new record.
            if (FuncoesGerais.QuantidadeMitsPlayerCadastrados() >= HKController.Instancia.ObtemDadosHK().NumeroLicencasMITPlayerLight)
            {
                MessageBox.Show("A quantidade de MIT Player W possíveis de cadastro para a sua licença já foi atingida.", "Erro");
                navegacao.CancelaProximaAcao = true;
            }
            else
            {
                // A new record is never a master, and the grid is shown for it.
                UtilizadoComoMITMestre = false;
                ucModelo1.Visible = true;
            }
        }

        private void cbEspelharMIT_CheckedChanged(object sender, EventArgs e)
        {
            // A master record cannot mirror. Unchecking here re-enters this handler through its
            // else branch before the message is shown.
            if (UtilizadoComoMITMestre && cbEspelharMIT.Checked)
            {
                // Unchecking re-enters this handler, which clears the mirror flags, hides the base
                // combo and re-enables the model and position controls.
                cbEspelharMIT.Checked = false;
                MessageBox.Show("Esse cadastro não permite espelhamento. O mesmo esta sendo usado como referência para outros players.", "MIT - Manager", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (cbEspelharMIT.Checked)
            {
                // Binding a non-empty list selects its first entry, which runs
                // cbMITPlayerBase_SelectedIndexChanged and copies that player's model, position
                // and content.
                PreencheComboxMITPlayerBase();
                gbPosicaoDisplay.Enabled = false;
            }
            else
            {
                // Turning mirroring off clears every region's mirror flag, so all regions become
                // editable again.
                AtualizaRegioesEspelhadas();
                cbMITPlayerBase.Visible = false;
                cbModelo.Enabled = true;
                gbPosicaoDisplay.Enabled = true;
            }

            navegacao.EstadoInsercaoEdicao();
        }

        private void PreencheComboxMITPlayerBase()
        {
            // The DataSource is cleared first, so a previous list never stays bound when the new
            // query returns nothing.
            cbMITPlayerBase.DataSource = null;
            Dictionary<int, string> _Lista = espelhamentoNegocio.SelecionaPlayerDisponiveisParaEspelhamento(mitPlayerLight.Entidade.Sequencial);

            // Keys are player sequence numbers and values are their display text. SelectedValue
            // therefore yields the Sequencial stored as MITPlayerBase.
            if (_Lista.Count > 0)
            {
                cbMITPlayerBase.ValueMember = "Key";
                cbMITPlayerBase.DisplayMember = "Value";
                cbMITPlayerBase.DataSource = new BindingSource(_Lista, null);
            }

            // The combo is shown even when empty. Saving then fails ValidaPrenchementoMITBase.
            cbMITPlayerBase.Visible = true;
        }

        private async void navegacao_OnBotaoExcluirPressionado(object sender, EventArgs e)
        {
            // A master record cannot be deleted.
            if (UtilizadoComoMITMestre)
            {
                MessageBox.Show("Não foi possível excluir o registro. O mesmo esta sendo usado como referência para outros players.", navegacao.CaptionExcluir);
                navegacao.CancelaProximaAcao = true;
                return;
            }

            if (System.Windows.Forms.MessageBox.Show(navegacao.MensagemExcluir, navegacao.CaptionExcluir, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The passwords that reference this player are removed and awaited before the
                // navigation control deletes the record.
                await mitPlayerLight.DeletaSenhasQueContemMit();
                navegacao.FazExcluir();
            }
        }

        private void cbMITPlayerBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the change when no value is bound, as happens while the DataSource is
            // cleared.
            if ((sender as ComboBox).SelectedValue != null)
            {
                int sequencial = (int)(sender as ComboBox).SelectedValue;
                PrencheDadosEspelhamento(sequencial);                
            }
        }

        private void PrencheDadosEspelhamento(int mitPlayerSequencial)
        {
            // Copies the base player's model, position and grid content into this screen.
            MitPlayerLightVO playerBase = mitPlayerLight.SelecionaPlayerPorSequencial(mitPlayerSequencial);

            Modelo modelo = ObtemModeloDoCombo(playerBase.Modelo);             
            // The model is locked to the base player's model. Setting it fires
            // cbModelo_SelectedIndexChanged, which clears the region content before it is reloaded
            // below.
            cbModelo.SelectedItem = modelo;
            cbModelo.Enabled = false;

            // The base player's stored position, 1 to 4, becomes combo index 0 to 3.
            cbRotacao.SelectedIndex = (int)playerBase.PosicaoDisplay - 1;

            string dadosSerializados = playerBase.DadosConfiguracaoModelo;            
            // The mirror flags are set first, so the base's content fills only the non-mirrored
            // regions.
            AtualizaRegioesEspelhadas();
            AtualizaAssociacoesDaGrade(modelo, dadosSerializados);
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // ValidaMac shows its own message and also normalizes the text, so the preview gets
            // the hyphen form.
            if(!ValidaMac())
            {
                MessageBox.Show("Favor preencher corretamente o mac address do servidor ou " +
                                "efetuar instalação pelo assistente do dispositivo de MIT Player W", "MAC Address inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Video-wall models ask for confirmation, because the preview may differ from the
            // device.
            if(Enumerador.RecuperaVideoWall(((Modelo)cbModelo.SelectedItem).EnumModelo))
            {
                if(MessageBox.Show("O preview de modelos videowall não representa 100% o resultado obtido no hardware. Deseja continuar?", "Atenção!!!", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }

            // The preview is modal and is identified only by the MAC address.
            using (frPopupPreviewMitPlayerLight frPopUp = new frPopupPreviewMitPlayerLight(txtMacAddress.Text))
            {
                frPopUp.ShowDialog();
            }
        }

        private void ckNaoUtilizado_CheckedChanged(object sender, EventArgs e)
        {
            // Marking the keyboard as unused disables its identifier input. That also skips
            // ValidaDispositivo, which checks only an enabled box.
            edDispositivo.Enabled= !ckNaoUtilizado.Checked;
            lblIdentTeclado.Enabled = !ckNaoUtilizado.Checked;
            navegacao.EstadoInsercaoEdicao();
        }

        private void edDispositivo_Leave(object sender, EventArgs e)
        {
            // An emptied box is refilled with its Minimum, so the text never stays blank.
            if ((sender as NumericUpDown).Text.Length == 0)
                (sender as NumericUpDown).Text = (sender as NumericUpDown).Minimum.ToString();
        }

        private void edDispositivo_KeyPress(object sender, KeyPressEventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        private void edDispositivo_ValueChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        private void edDispositivo_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Delete)
                navegacao.EstadoInsercaoEdicao();
        }

        private bool ValidaDispositivo()
        {
            bool _ValoresCorretos = true;

            // An enabled identifier must be at least 1. The designer caps it at 99.
            if (edDispositivo.Value <= 0  && edDispositivo.Enabled)
            {
                MessageBox.Show("O código do identificador do teclado deve ser um valor entre 1 e 99.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ValoresCorretos = false;
                navegacao.CancelaProximaAcao = true;
                edDispositivo.Focus();
            }

            return _ValoresCorretos;
        }

        /// <summary>
        /// Evento de estado de navegação alterado
        /// </summary>
        private void chkOcultaTituloBal_CheckedChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();            
        }

        /// <summary>
        /// Botão de ajuda de preview
        /// </summary>
        private void btHelpPreview_Click(object sender, EventArgs e)
        {
            try
            {
                // The help page lives under the common data area, with a fragment pointing to the
                // preview section.
                string _PathAjuda = string.Format(@"{0}\{1}", InfoProduto.AreaSalvacaoDadosComum(), @"Help\HTML_PAGES\cad_mitplayer_w.html#preview_conteudo");

                // Decodes any escaped characters in the path before it is launched.
                string _Retorno = HttpUtility.UrlDecode(_PathAjuda);

                // On Windows 10 the page is opened directly with its default handler; otherwise a
                // browser executable is started with the page as its argument.
                if (FuncoesGerais.IsWindows10())
                    Metodos.ExecutaPrograma(_Retorno, "", false, true, true, ProcessWindowStyle.Normal);
                else
                    Metodos.ExecutaPrograma("iexplore.exe", _Retorno, false, true, true, ProcessWindowStyle.Normal);
                

            }
            catch (Exception _Erro)
            {
                // Only the built-in administrator case produces a message. Any other launch error
                // is swallowed silently.
                if (_Erro.Message == "Este aplicativo não pode ser ativado pelo Administrador Interno")
                    MessageBox.Show("Este aplicativo não pode ser ativado pelo Administrador Interno. Defina outro navegador padrão, ou utilize outro usuário do sistema", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        private void chkOcultaTituloBal_CheckedChanged_1(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        private void cbModelo_SelectedValueChanged(object sender, EventArgs e)
        {
            // Multiple-password models are allowed only when the password mode is CONVENTIONAL. In
            // any other mode the saved model is put back.
            if (cbModelo.SelectedItem != null && (Enumerador.RecuperaSeModeloEhDeMultiplasSenhas((cbModelo.SelectedItem as Modelo).EnumModelo) && TipoEnvioSenha != TipoEnvioSenhaEnum.CONVENCIONAL))
            {
                MessageBox.Show("Esse modelo só pode ser utilizado quando o envio de senha for por departamento", "Atenção!!!", System.Windows.Forms.MessageBoxButtons.OK);
                // The index handler is detached, so reverting does not clear the grid or raise the
                // master prompt.
                cbModelo.SelectedIndexChanged -= cbModelo_SelectedIndexChanged;
                cbModelo.SelectedItem = ObtemModeloDoCombo(mitPlayerLight.Entidade.Modelo);
                cbModelo.SelectedIndexChanged += cbModelo_SelectedIndexChanged;
                // Calls FazIgnorar on the navigation control after the revert.
                navegacao.FazIgnorar();
                return;
            }
        }

        private void pPrincipal_Paint(object sender, PaintEventArgs e)
        {

        }

        private void ConfiguraExibicaoPopupZonaUnica()
        {
            // Needs a selected model, because the model decides whether the option applies.
            if (cbModelo.SelectedIndex == -1)
                return;

            // Single-zone popups are offered only when the password popup is on and the model is a
            // video wall.
            if (cbExibePopUpSenha.Checked && Enumerador.RecuperaVideoWall((cbModelo.SelectedItem as Modelo).EnumModelo))
                cbExibePopUpSenhaZonaUnica.Enabled = true;
            else
            {
                // Otherwise the option and the zone choice are cleared and disabled, so a stale
                // zone is never saved.
                cbExibePopUpSenhaZonaUnica.Checked = false;
                cbExibePopUpSenhaZonaUnica.Enabled = false;
                cbPopupZonaUnica.Enabled = false;
                cbPopupZonaUnica.SelectedIndex = -1;
            }
        }

        private void cbExibePopUpSenhaZonaUnica_CheckedChanged(object sender, EventArgs e)
        {
            // The zone combo follows this checkbox. ValidaPopupZonaUnica then requires a zone when
            // both popup options are checked.
            if (cbExibePopUpSenhaZonaUnica.Checked)
                cbPopupZonaUnica.Enabled = true;
            else
                cbPopupZonaUnica.Enabled = false;

            navegacao.EstadoInsercaoEdicao();
        }

        private void cbPopupZonaUnica_SelectedIndexChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        private void navegacao_AposIncluir(object sender, EventArgs e)
        {
            using (MITPlayerLight _Preferencial = new MITPlayerLight())
            {
                // A new record gets the next free code for Light players straight after insertion.
                txtCodigo.Text = _Preferencial.ProximoCodigoCadastroLightCast().ToString();
            }
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Alnolor.MIT.MobileLib.GradeLight.Modelo modelo1 = new Alnolor.MIT.MobileLib.GradeLight.Modelo();
            Alnolor.MIT.Comuns.VO.MitPlayerLightVO mitPlayerLightVO1 = new Alnolor.MIT.Comuns.VO.MitPlayerLightVO();
            this.txtMacAddress = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDescricaoMIT = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDataAlteracao = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbPosicaoDisplay = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbRotacao = new System.Windows.Forms.ComboBox();
            this.imgRotacao = new System.Windows.Forms.PictureBox();
            this.grpAssociaBalancas = new System.Windows.Forms.GroupBox();
            this.txtListaBalancas = new System.Windows.Forms.TextBox();
            this.btnSelecionaBalanca = new System.Windows.Forms.Button();
            this.grpDepto = new System.Windows.Forms.GroupBox();
            this.btnDepartamento = new System.Windows.Forms.Button();
            this.cbDepartamento = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btHelpPreview = new System.Windows.Forms.Button();
            this.lblResponsavel = new System.Windows.Forms.Label();
            this.btnPreview = new System.Windows.Forms.Button();
            this.cbEspelharMIT = new System.Windows.Forms.CheckBox();
            this.cbMITPlayerBase = new System.Windows.Forms.ComboBox();
            this.ucModelo1 = new MIT_MAN.Controles.ucModelo();
            this.cbModelo = new System.Windows.Forms.ComboBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.notíciasGloboToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notíciasDrámaticasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propagandaNossaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propagandaPatrocionador1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propagandaPatrocionador2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propagandaPatrocionador3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mitPlayerLight = new Alnolor.MIT.Comuns.MITPlayerLight();
            this.grpLegendaDepto = new System.Windows.Forms.GroupBox();
            this.txtLegendaDepto = new System.Windows.Forms.TextBox();
            this.lblLicencaMITW = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.grpTecladoSenha = new System.Windows.Forms.GroupBox();
            this.edDispositivo = new System.Windows.Forms.NumericUpDown();
            this.lblIdentTeclado = new System.Windows.Forms.Label();
            this.ckNaoUtilizado = new System.Windows.Forms.CheckBox();
            this.gbSenhaPopup = new System.Windows.Forms.GroupBox();
            this.cbPopupZonaUnica = new System.Windows.Forms.ComboBox();
            this.cbExibePopUpSenhaZonaUnica = new System.Windows.Forms.CheckBox();
            this.chkOcultaTituloBal = new System.Windows.Forms.CheckBox();
            this.cbExibePopUpSenha = new System.Windows.Forms.CheckBox();
            this.pPrincipal.SuspendLayout();
            this.pPesquisa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.gbPosicaoDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgRotacao)).BeginInit();
            this.grpAssociaBalancas.SuspendLayout();
            this.grpDepto.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.grpLegendaDepto.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpTecladoSenha.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edDispositivo)).BeginInit();
            this.gbSenhaPopup.SuspendLayout();
            this.SuspendLayout();
            // 
            // navegacao
            // 
            this.navegacao.Cadastro = this.mitPlayerLight;
            this.navegacao.EditControlado = this.txtCodigo;
            this.navegacao.Location = new System.Drawing.Point(758, 50);
            this.navegacao.Size = new System.Drawing.Size(91, 525);
            this.navegacao.OnBotaoExcluirPressionado += new System.EventHandler(this.navegacao_OnBotaoExcluirPressionado);
            this.navegacao.OnAlteracaoEstadoNavegacao += new System.EventHandler(this.navegacao_OnAlteracaoEstadoNavegacao);
            this.navegacao.AntesDeSalvar += new System.EventHandler(this.navegacao_AntesDeSalvar);
            this.navegacao.AntesDeInserir += new System.EventHandler(this.navegacao_AntesDeInserir);
            this.navegacao.AposIncluir += new System.EventHandler(this.navegacao_AposIncluir);
            this.navegacao.AposSalvar += new System.EventHandler(this.navegacao_AposSalvar);
            // 
            // pPrincipal
            // 
            this.pPrincipal.Controls.Add(this.gbSenhaPopup);
            this.pPrincipal.Controls.Add(this.groupBox3);
            this.pPrincipal.Controls.Add(this.lblLicencaMITW);
            this.pPrincipal.Controls.Add(this.groupBox2);
            this.pPrincipal.Controls.Add(this.gbPosicaoDisplay);
            this.pPrincipal.Controls.Add(this.txtMacAddress);
            this.pPrincipal.Controls.Add(this.label4);
            this.pPrincipal.Controls.Add(this.txtDescricaoMIT);
            this.pPrincipal.Controls.Add(this.label3);
            this.pPrincipal.Controls.Add(this.txtDataAlteracao);
            this.pPrincipal.Controls.Add(this.label2);
            this.pPrincipal.Controls.Add(this.txtCodigo);
            this.pPrincipal.Controls.Add(this.label1);
            this.pPrincipal.Size = new System.Drawing.Size(758, 525);
            this.pPrincipal.TabIndex = 1;
            this.pPrincipal.Paint += new System.Windows.Forms.PaintEventHandler(this.pPrincipal_Paint);
            // 
            // pPesquisa
            // 
            this.pPesquisa.Size = new System.Drawing.Size(849, 50);
            this.pPesquisa.TabIndex = 0;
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
            this.btnBusca.Location = new System.Drawing.Point(754, 12);
            this.btnBusca.TabIndex = 2;
            // 
            // txtMacAddress
            // 
            this.txtMacAddress.Location = new System.Drawing.Point(423, 74);
            this.txtMacAddress.MaxLength = 17;
            this.txtMacAddress.Name = "txtMacAddress";
            this.txtMacAddress.Size = new System.Drawing.Size(329, 20);
            this.txtMacAddress.TabIndex = 3;
            this.txtMacAddress.TextChanged += new System.EventHandler(this.txtMacAddress_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(420, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(142, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "MAC Address da Rede Wi-Fi";
            // 
            // txtDescricaoMIT
            // 
            this.txtDescricaoMIT.Location = new System.Drawing.Point(22, 74);
            this.txtDescricaoMIT.MaxLength = 50;
            this.txtDescricaoMIT.Name = "txtDescricaoMIT";
            this.txtDescricaoMIT.Size = new System.Drawing.Size(370, 20);
            this.txtDescricaoMIT.TabIndex = 2;
            this.txtDescricaoMIT.TextChanged += new System.EventHandler(this.txtDescricaoMIT_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Descrição";
            // 
            // txtDataAlteracao
            // 
            this.txtDataAlteracao.BackColor = System.Drawing.SystemColors.Menu;
            this.txtDataAlteracao.Enabled = false;
            this.txtDataAlteracao.Location = new System.Drawing.Point(601, 28);
            this.txtDataAlteracao.Name = "txtDataAlteracao";
            this.txtDataAlteracao.Size = new System.Drawing.Size(121, 20);
            this.txtDataAlteracao.TabIndex = 1;
            this.txtDataAlteracao.Text = "24/06/2010 08:21";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(598, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Data de alteração";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Location = new System.Drawing.Point(22, 28);
            this.txtCodigo.MaxLength = 6;
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(136, 20);
            this.txtCodigo.TabIndex = 0;
            this.txtCodigo.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodigo_Validating);
            this.txtCodigo.Validated += new System.EventHandler(this.txtCodigo_Validated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Código";
            // 
            // gbPosicaoDisplay
            // 
            this.gbPosicaoDisplay.Controls.Add(this.label5);
            this.gbPosicaoDisplay.Controls.Add(this.cbRotacao);
            this.gbPosicaoDisplay.Controls.Add(this.imgRotacao);
            this.gbPosicaoDisplay.Location = new System.Drawing.Point(210, 106);
            this.gbPosicaoDisplay.Name = "gbPosicaoDisplay";
            this.gbPosicaoDisplay.Size = new System.Drawing.Size(132, 342);
            this.gbPosicaoDisplay.TabIndex = 6;
            this.gbPosicaoDisplay.TabStop = false;
            this.gbPosicaoDisplay.Text = "Posição do display:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(7, 249);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(119, 83);
            this.label5.TabIndex = 2;
            this.label5.Text = "A mudança desta configuração pode exigir que o MIT Player W (Android) seja reiniciado.";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbRotacao
            // 
            this.cbRotacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRotacao.FormattingEnabled = true;
            this.cbRotacao.Items.AddRange(new object[] {
            "Posição 1",
            "Posição 2",
            "Posição 3",
            "Posição 4"});
            this.cbRotacao.Location = new System.Drawing.Point(10, 28);
            this.cbRotacao.Name = "cbRotacao";
            this.cbRotacao.Size = new System.Drawing.Size(103, 21);
            this.cbRotacao.TabIndex = 0;
            this.cbRotacao.SelectedIndexChanged += new System.EventHandler(this.cbRotacao_SelectedIndexChanged);
            // 
            // imgRotacao
            // 
            this.imgRotacao.Image = global::MIT_MAN.Properties.Resources.Posicao2;
            this.imgRotacao.Location = new System.Drawing.Point(10, 62);
            this.imgRotacao.Name = "imgRotacao";
            this.imgRotacao.Size = new System.Drawing.Size(103, 177);
            this.imgRotacao.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgRotacao.TabIndex = 1;
            this.imgRotacao.TabStop = false;
            // 
            // grpAssociaBalancas
            // 
            this.grpAssociaBalancas.Controls.Add(this.txtListaBalancas);
            this.grpAssociaBalancas.Controls.Add(this.btnSelecionaBalanca);
            this.grpAssociaBalancas.Location = new System.Drawing.Point(7, 15);
            this.grpAssociaBalancas.Name = "grpAssociaBalancas";
            this.grpAssociaBalancas.Size = new System.Drawing.Size(179, 94);
            this.grpAssociaBalancas.TabIndex = 4;
            this.grpAssociaBalancas.TabStop = false;
            this.grpAssociaBalancas.Text = "Balança para senha:";
            // 
            // txtListaBalancas
            // 
            this.txtListaBalancas.BackColor = System.Drawing.SystemColors.Menu;
            this.txtListaBalancas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtListaBalancas.Location = new System.Drawing.Point(6, 47);
            this.txtListaBalancas.Multiline = true;
            this.txtListaBalancas.Name = "txtListaBalancas";
            this.txtListaBalancas.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtListaBalancas.Size = new System.Drawing.Size(154, 41);
            this.txtListaBalancas.TabIndex = 1;
            this.txtListaBalancas.TabStop = false;
            this.txtListaBalancas.Text = "1,2,3\r\n4,5,6";
            // 
            // btnSelecionaBalanca
            // 
            this.btnSelecionaBalanca.Image = global::MIT_MAN.Properties.Resources.balanca_16;
            this.btnSelecionaBalanca.Location = new System.Drawing.Point(6, 19);
            this.btnSelecionaBalanca.Name = "btnSelecionaBalanca";
            this.btnSelecionaBalanca.Size = new System.Drawing.Size(154, 23);
            this.btnSelecionaBalanca.TabIndex = 0;
            this.btnSelecionaBalanca.Text = "Selecionar balanças...";
            this.btnSelecionaBalanca.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSelecionaBalanca.UseVisualStyleBackColor = true;
            this.btnSelecionaBalanca.Click += new System.EventHandler(this.btnSelecionaBalanca_Click);
            // 
            // grpDepto
            // 
            this.grpDepto.Controls.Add(this.btnDepartamento);
            this.grpDepto.Controls.Add(this.cbDepartamento);
            this.grpDepto.Location = new System.Drawing.Point(7, 253);
            this.grpDepto.Name = "grpDepto";
            this.grpDepto.Size = new System.Drawing.Size(179, 79);
            this.grpDepto.TabIndex = 8;
            this.grpDepto.TabStop = false;
            this.grpDepto.Text = "Departamento:";
            // 
            // btnDepartamento
            // 
            this.btnDepartamento.Image = global::MIT_MAN.Properties.Resources.Departamentos_16;
            this.btnDepartamento.Location = new System.Drawing.Point(7, 48);
            this.btnDepartamento.Name = "btnDepartamento";
            this.btnDepartamento.Size = new System.Drawing.Size(153, 23);
            this.btnDepartamento.TabIndex = 1;
            this.btnDepartamento.Text = "Departamentos...";
            this.btnDepartamento.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDepartamento.UseVisualStyleBackColor = true;
            this.btnDepartamento.Click += new System.EventHandler(this.btnDepartamento_Click);
            // 
            // cbDepartamento
            // 
            this.cbDepartamento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDepartamento.FormattingEnabled = true;
            this.cbDepartamento.Location = new System.Drawing.Point(7, 21);
            this.cbDepartamento.Name = "cbDepartamento";
            this.cbDepartamento.Size = new System.Drawing.Size(153, 21);
            this.cbDepartamento.TabIndex = 0;
            this.cbDepartamento.SelectedIndexChanged += new System.EventHandler(this.cbDepartamento_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btHelpPreview);
            this.groupBox2.Controls.Add(this.lblResponsavel);
            this.groupBox2.Controls.Add(this.btnPreview);
            this.groupBox2.Controls.Add(this.cbEspelharMIT);
            this.groupBox2.Controls.Add(this.cbMITPlayerBase);
            this.groupBox2.Controls.Add(this.ucModelo1);
            this.groupBox2.Controls.Add(this.cbModelo);
            this.groupBox2.Location = new System.Drawing.Point(348, 106);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(404, 410);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Modelo de Grade";
            // 
            // btHelpPreview
            // 
            this.btHelpPreview.Image = global::MIT_MAN.Properties.Resources.Ajuda;
            this.btHelpPreview.Location = new System.Drawing.Point(346, 103);
            this.btHelpPreview.Name = "btHelpPreview";
            this.btHelpPreview.Size = new System.Drawing.Size(43, 25);
            this.btHelpPreview.TabIndex = 27;
            this.btHelpPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btHelpPreview.UseVisualStyleBackColor = true;
            this.btHelpPreview.Click += new System.EventHandler(this.btHelpPreview_Click);
            // 
            // lblResponsavel
            // 
            this.lblResponsavel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblResponsavel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblResponsavel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResponsavel.ForeColor = System.Drawing.Color.Black;
            this.lblResponsavel.Location = new System.Drawing.Point(14, 18);
            this.lblResponsavel.Name = "lblResponsavel";
            this.lblResponsavel.Padding = new System.Windows.Forms.Padding(3);
            this.lblResponsavel.Size = new System.Drawing.Size(375, 39);
            this.lblResponsavel.TabIndex = 26;
            this.lblResponsavel.Text = "Informação: A função de preview depende que o servidor 000.000.000.000 esteja ope" +
    "rante.";
            this.lblResponsavel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnPreview
            // 
            this.btnPreview.Image = global::MIT_MAN.Properties.Resources.search_16_h;
            this.btnPreview.Location = new System.Drawing.Point(264, 103);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(78, 25);
            this.btnPreview.TabIndex = 25;
            this.btnPreview.Text = "Preview";
            this.btnPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // cbEspelharMIT
            // 
            this.cbEspelharMIT.AutoSize = true;
            this.cbEspelharMIT.Location = new System.Drawing.Point(14, 74);
            this.cbEspelharMIT.Name = "cbEspelharMIT";
            this.cbEspelharMIT.Size = new System.Drawing.Size(182, 17);
            this.cbEspelharMIT.TabIndex = 24;
            this.cbEspelharMIT.Text = "Espelhar Grade do MIT Player W";
            this.cbEspelharMIT.UseVisualStyleBackColor = true;
            this.cbEspelharMIT.CheckedChanged += new System.EventHandler(this.cbEspelharMIT_CheckedChanged);
            // 
            // cbMITPlayerBase
            // 
            this.cbMITPlayerBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbMITPlayerBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMITPlayerBase.FormattingEnabled = true;
            this.cbMITPlayerBase.Location = new System.Drawing.Point(202, 70);
            this.cbMITPlayerBase.Name = "cbMITPlayerBase";
            this.cbMITPlayerBase.Size = new System.Drawing.Size(187, 21);
            this.cbMITPlayerBase.TabIndex = 2;
            this.cbMITPlayerBase.Visible = false;
            this.cbMITPlayerBase.SelectedIndexChanged += new System.EventHandler(this.cbMITPlayerBase_SelectedIndexChanged);
            // 
            // ucModelo1
            // 
            this.ucModelo1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ucModelo1.BackColor = System.Drawing.Color.Gray;
            this.ucModelo1.CorContorno = System.Drawing.Color.Black;
            this.ucModelo1.EspessuraContorno = 2;
            this.ucModelo1.Location = new System.Drawing.Point(14, 134);
            modelo1.Descricao = "Modelo X";
            modelo1.DimensaoPreview = new System.Drawing.Size(0, 0);
            modelo1.DimensaoTela = new System.Drawing.Size(0, 0);
            modelo1.EnumModelo = ((Alnolor.MIT.MobileLib.Enumerates.ModeloGrade)(0));
            modelo1.Fonte = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            modelo1.FonteConteudoAssociado = new System.Drawing.Font("Arial", 6F);
            modelo1.Regioes = null;
            this.ucModelo1.Modelo = modelo1;
            this.ucModelo1.Name = "ucModelo1";
            this.ucModelo1.Size = new System.Drawing.Size(375, 253);
            this.ucModelo1.TabIndex = 1;
            this.ucModelo1.Visible = false;
            this.ucModelo1.NoCliqueDaRegiao += new System.EventHandler<MIT_MAN.Controles.ModeloEventArgs>(this.ucModelo1_NoCliqueDaRegiao);
            // 
            // cbModelo
            // 
            this.cbModelo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbModelo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModelo.FormattingEnabled = true;
            this.cbModelo.Location = new System.Drawing.Point(14, 105);
            this.cbModelo.Name = "cbModelo";
            this.cbModelo.Size = new System.Drawing.Size(244, 21);
            this.cbModelo.TabIndex = 0;
            this.cbModelo.SelectedIndexChanged += new System.EventHandler(this.cbModelo_SelectedIndexChanged);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.notíciasGloboToolStripMenuItem,
            this.notíciasDrámaticasToolStripMenuItem,
            this.propagandaNossaToolStripMenuItem,
            this.propagandaPatrocionador1ToolStripMenuItem,
            this.propagandaPatrocionador2ToolStripMenuItem,
            this.propagandaPatrocionador3ToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(226, 136);
            // 
            // notíciasGloboToolStripMenuItem
            // 
            this.notíciasGloboToolStripMenuItem.Name = "notíciasGloboToolStripMenuItem";
            this.notíciasGloboToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.notíciasGloboToolStripMenuItem.Text = "Notícias Globo";
            // 
            // notíciasDrámaticasToolStripMenuItem
            // 
            this.notíciasDrámaticasToolStripMenuItem.Name = "notíciasDrámaticasToolStripMenuItem";
            this.notíciasDrámaticasToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.notíciasDrámaticasToolStripMenuItem.Text = "Notícias Drámaticas";
            // 
            // propagandaNossaToolStripMenuItem
            // 
            this.propagandaNossaToolStripMenuItem.Name = "propagandaNossaToolStripMenuItem";
            this.propagandaNossaToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.propagandaNossaToolStripMenuItem.Text = "Propaganda Nossa";
            // 
            // propagandaPatrocionador1ToolStripMenuItem
            // 
            this.propagandaPatrocionador1ToolStripMenuItem.Name = "propagandaPatrocionador1ToolStripMenuItem";
            this.propagandaPatrocionador1ToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.propagandaPatrocionador1ToolStripMenuItem.Text = "Propaganda Patrocionador 1";
            // 
            // propagandaPatrocionador2ToolStripMenuItem
            // 
            this.propagandaPatrocionador2ToolStripMenuItem.Name = "propagandaPatrocionador2ToolStripMenuItem";
            this.propagandaPatrocionador2ToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.propagandaPatrocionador2ToolStripMenuItem.Text = "Propaganda Patrocionador 2";
            // 
            // propagandaPatrocionador3ToolStripMenuItem
            // 
            this.propagandaPatrocionador3ToolStripMenuItem.Name = "propagandaPatrocionador3ToolStripMenuItem";
            this.propagandaPatrocionador3ToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.propagandaPatrocionador3ToolStripMenuItem.Text = "Propaganda Patrocionador 3";
            // 
            // mitPlayerLight
            // 
            this.mitPlayerLight.CamposCadastro = "*";
            this.mitPlayerLight.CamposListaRegistro = "*";
            this.mitPlayerLight.Chave = "MPL_CODIGO";
            this.mitPlayerLight.Codigo = null;
            this.mitPlayerLight.Conexao = null;
            this.mitPlayerLight.ControleTransacionalViaSQLTransaction = true;
            mitPlayerLightVO1.Codigo = null;
            mitPlayerLightVO1.CodigoDepartamento = null;
            mitPlayerLightVO1.CodigoDispositivo = 0;
            mitPlayerLightVO1.CodigoLoja = 1;
            mitPlayerLightVO1.ConteudoEditavelEspelhamento = null;
            mitPlayerLightVO1.DadosConfiguracaoModelo = null;
            mitPlayerLightVO1.DadosSenha = null;
            mitPlayerLightVO1.Data = new System.DateTime(((long)(0)));
            mitPlayerLightVO1.Descricao = null;
            mitPlayerLightVO1.EnderecoIP = null;
            mitPlayerLightVO1.EnderecoMAC = null;
            mitPlayerLightVO1.EspelhaMITPlayer = false;
            mitPlayerLightVO1.Estado = 0;
            mitPlayerLightVO1.HistoricoSenha = null;
            mitPlayerLightVO1.ImagemSemConexao = null;
            mitPlayerLightVO1.ListaBalancasAssociadas = null;
            mitPlayerLightVO1.MITFazUsoDeSenha = false;
            mitPlayerLightVO1.MITPlayerBase = null;
            mitPlayerLightVO1.Modelo = 0;
            mitPlayerLightVO1.ModeloPossuiSenha = false;
            mitPlayerLightVO1.NomeDeptoMitPlayer = null;
            mitPlayerLightVO1.OcultarTituloTecladoBalanca = false;
            mitPlayerLightVO1.PopUpSenhaZonaUnica = 0;
            mitPlayerLightVO1.PosicaoDisplay = Alnolor.MIT.MobileLib.Enumerates.PosicaoDisplayEnum.POSICAO1;
            mitPlayerLightVO1.Sequencial = 0;
            mitPlayerLightVO1.TipoMITLight = ((Alnolor.MIT.Comuns.Enumerates.EnumTipoMITLight)(0));
            mitPlayerLightVO1.UltimaRequisicao = new System.DateTime(((long)(0)));
            mitPlayerLightVO1.UltimaSenhaNormal = null;
            mitPlayerLightVO1.UltimaSenhaPreferencial = null;
            mitPlayerLightVO1.UltimaSenhaPreferencialMais = null;
            mitPlayerLightVO1.UtilizaPopUpSenha = false;
            mitPlayerLightVO1.UtilizaPopUpSenhaZonaUnica = false;
            mitPlayerLightVO1.UtilizaTeclado = false;
            mitPlayerLightVO1.ValidacaoDeSeguranca = null;
            mitPlayerLightVO1.Versao = null;
            this.mitPlayerLight.Entidade = mitPlayerLightVO1;
            this.mitPlayerLight.Filtro = null;
            this.mitPlayerLight.GroupBy = null;
            this.mitPlayerLight.IndiceAtual = "";
            this.mitPlayerLight.Join = null;
            this.mitPlayerLight.MensagemErroCadastro = null;
            this.mitPlayerLight.NomeCampoSequencial = null;
            this.mitPlayerLight.NovoRegistro = false;
            this.mitPlayerLight.Ordem = "MPL_CODIGO";
            this.mitPlayerLight.RealizaAuditoria = false;
            this.mitPlayerLight.StringConexao = null;
            this.mitPlayerLight.Tabela = "tbMitPlayerLight";
            this.mitPlayerLight.TrabalharDesconectado = true;
            this.mitPlayerLight.UltimaExcecao = null;
            this.mitPlayerLight.UtilizaSP = false;
            this.mitPlayerLight.ValorCampoSequencial = 0;
            this.mitPlayerLight.OnCadastroVazio += new System.EventHandler(this.mitPlayerLight_OnCadastroVazio);
            this.mitPlayerLight.OnDadoAtualizado += new System.EventHandler(this.mitPlayerLight_OnDadoAtualizado);
            this.mitPlayerLight.OnErroConexao += new System.EventHandler(this.mitPlayerLight_OnErroConexao);
            // 
            // grpLegendaDepto
            // 
            this.grpLegendaDepto.Controls.Add(this.txtLegendaDepto);
            this.grpLegendaDepto.Location = new System.Drawing.Point(7, 115);
            this.grpLegendaDepto.Name = "grpLegendaDepto";
            this.grpLegendaDepto.Size = new System.Drawing.Size(179, 60);
            this.grpLegendaDepto.TabIndex = 22;
            this.grpLegendaDepto.TabStop = false;
            this.grpLegendaDepto.Text = "Legenda do departamento para exibição no MIT Player:";
            // 
            // txtLegendaDepto
            // 
            this.txtLegendaDepto.Location = new System.Drawing.Point(6, 34);
            this.txtLegendaDepto.MaxLength = 50;
            this.txtLegendaDepto.Name = "txtLegendaDepto";
            this.txtLegendaDepto.Size = new System.Drawing.Size(153, 20);
            this.txtLegendaDepto.TabIndex = 3;
            this.txtLegendaDepto.TextChanged += new System.EventHandler(this.txtLegendaDepto_TextChanged);
            // 
            // lblLicencaMITW
            // 
            this.lblLicencaMITW.AutoSize = true;
            this.lblLicencaMITW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLicencaMITW.ForeColor = System.Drawing.Color.Red;
            this.lblLicencaMITW.Location = new System.Drawing.Point(168, 28);
            this.lblLicencaMITW.Name = "lblLicencaMITW";
            this.lblLicencaMITW.Padding = new System.Windows.Forms.Padding(3);
            this.lblLicencaMITW.Size = new System.Drawing.Size(299, 21);
            this.lblLicencaMITW.TabIndex = 5;
            this.lblLicencaMITW.Text = "A sua licença atual não permite o cadastro de MIT Player W";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.grpTecladoSenha);
            this.groupBox3.Controls.Add(this.grpAssociaBalancas);
            this.groupBox3.Controls.Add(this.grpDepto);
            this.groupBox3.Controls.Add(this.grpLegendaDepto);
            this.groupBox3.Location = new System.Drawing.Point(12, 106);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(192, 342);
            this.groupBox3.TabIndex = 24;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Configurações de Senha";
            // 
            // grpTecladoSenha
            // 
            this.grpTecladoSenha.Controls.Add(this.edDispositivo);
            this.grpTecladoSenha.Controls.Add(this.lblIdentTeclado);
            this.grpTecladoSenha.Controls.Add(this.ckNaoUtilizado);
            this.grpTecladoSenha.Location = new System.Drawing.Point(6, 181);
            this.grpTecladoSenha.Name = "grpTecladoSenha";
            this.grpTecladoSenha.Size = new System.Drawing.Size(179, 66);
            this.grpTecladoSenha.TabIndex = 24;
            this.grpTecladoSenha.TabStop = false;
            this.grpTecladoSenha.Text = "Teclado para senha";
            // 
            // edDispositivo
            // 
            this.edDispositivo.Location = new System.Drawing.Point(12, 41);
            this.edDispositivo.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.edDispositivo.Name = "edDispositivo";
            this.edDispositivo.Size = new System.Drawing.Size(40, 20);
            this.edDispositivo.TabIndex = 1;
            this.edDispositivo.ValueChanged += new System.EventHandler(this.edDispositivo_ValueChanged);
            this.edDispositivo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edDispositivo_KeyDown);
            this.edDispositivo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edDispositivo_KeyPress);
            this.edDispositivo.Leave += new System.EventHandler(this.edDispositivo_Leave);
            // 
            // lblIdentTeclado
            // 
            this.lblIdentTeclado.AutoSize = true;
            this.lblIdentTeclado.Location = new System.Drawing.Point(54, 45);
            this.lblIdentTeclado.Name = "lblIdentTeclado";
            this.lblIdentTeclado.Size = new System.Drawing.Size(118, 13);
            this.lblIdentTeclado.TabIndex = 2;
            this.lblIdentTeclado.Text = "Identificador do teclado";
            // 
            // ckNaoUtilizado
            // 
            this.ckNaoUtilizado.AutoSize = true;
            this.ckNaoUtilizado.Location = new System.Drawing.Point(12, 18);
            this.ckNaoUtilizado.Name = "ckNaoUtilizado";
            this.ckNaoUtilizado.Size = new System.Drawing.Size(87, 17);
            this.ckNaoUtilizado.TabIndex = 0;
            this.ckNaoUtilizado.Text = "Não utilizado";
            this.ckNaoUtilizado.UseVisualStyleBackColor = true;
            this.ckNaoUtilizado.CheckedChanged += new System.EventHandler(this.ckNaoUtilizado_CheckedChanged);
            // 
            // gbSenhaPopup
            // 
            this.gbSenhaPopup.Controls.Add(this.cbPopupZonaUnica);
            this.gbSenhaPopup.Controls.Add(this.cbExibePopUpSenhaZonaUnica);
            this.gbSenhaPopup.Controls.Add(this.chkOcultaTituloBal);
            this.gbSenhaPopup.Controls.Add(this.cbExibePopUpSenha);
            this.gbSenhaPopup.Location = new System.Drawing.Point(12, 454);
            this.gbSenhaPopup.Name = "gbSenhaPopup";
            this.gbSenhaPopup.Size = new System.Drawing.Size(330, 65);
            this.gbSenhaPopup.TabIndex = 25;
            this.gbSenhaPopup.TabStop = false;
            this.gbSenhaPopup.Text = "Configurações Pop-Up";
            // 
            // cbPopupZonaUnica
            // 
            this.cbPopupZonaUnica.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPopupZonaUnica.Enabled = false;
            this.cbPopupZonaUnica.FormattingEnabled = true;
            this.cbPopupZonaUnica.Location = new System.Drawing.Point(208, 37);
            this.cbPopupZonaUnica.Name = "cbPopupZonaUnica";
            this.cbPopupZonaUnica.Size = new System.Drawing.Size(106, 21);
            this.cbPopupZonaUnica.TabIndex = 31;
            this.cbPopupZonaUnica.SelectedIndexChanged += new System.EventHandler(this.cbPopupZonaUnica_SelectedIndexChanged);
            // 
            // cbExibePopUpSenhaZonaUnica
            // 
            this.cbExibePopUpSenhaZonaUnica.AutoSize = true;
            this.cbExibePopUpSenhaZonaUnica.Location = new System.Drawing.Point(192, 19);
            this.cbExibePopUpSenhaZonaUnica.Name = "cbExibePopUpSenhaZonaUnica";
            this.cbExibePopUpSenhaZonaUnica.Size = new System.Drawing.Size(129, 17);
            this.cbExibePopUpSenhaZonaUnica.TabIndex = 30;
            this.cbExibePopUpSenhaZonaUnica.Text = "Popup em zona única";
            this.cbExibePopUpSenhaZonaUnica.UseVisualStyleBackColor = true;
            this.cbExibePopUpSenhaZonaUnica.CheckedChanged += new System.EventHandler(this.cbExibePopUpSenhaZonaUnica_CheckedChanged);
            // 
            // chkOcultaTituloBal
            // 
            this.chkOcultaTituloBal.AutoSize = true;
            this.chkOcultaTituloBal.Location = new System.Drawing.Point(10, 42);
            this.chkOcultaTituloBal.Name = "chkOcultaTituloBal";
            this.chkOcultaTituloBal.Size = new System.Drawing.Size(173, 17);
            this.chkOcultaTituloBal.TabIndex = 29;
            this.chkOcultaTituloBal.Text = "Ocultar título Teclado/Balança";
            this.chkOcultaTituloBal.UseVisualStyleBackColor = true;
            this.chkOcultaTituloBal.CheckedChanged += new System.EventHandler(this.chkOcultaTituloBal_CheckedChanged_1);
            // 
            // cbExibePopUpSenha
            // 
            this.cbExibePopUpSenha.AutoSize = true;
            this.cbExibePopUpSenha.Location = new System.Drawing.Point(10, 19);
            this.cbExibePopUpSenha.Name = "cbExibePopUpSenha";
            this.cbExibePopUpSenha.Size = new System.Drawing.Size(167, 17);
            this.cbExibePopUpSenha.TabIndex = 3;
            this.cbExibePopUpSenha.Text = "Utiliza pop up de senha digital";
            this.cbExibePopUpSenha.UseVisualStyleBackColor = true;
            this.cbExibePopUpSenha.CheckedChanged += new System.EventHandler(this.cbExibePopUpSenha_CheckedChanged);
            // 
            // frCadMitPlayerLight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CamposPesquisaAvancada = "MPL_CODIGO [Código],MPL_DESCRICAO [Descrição],MPL_ENDERECO_MAC [Mac Address],MPL_" +
    "ENDERECO_IP [Endereço IP],MPL_NOME_DEPTO [Departamento],MPL_DATA [Data]";
            this.ClientSize = new System.Drawing.Size(849, 597);
            this.DoubleBuffered = true;
            this.Name = "frCadMitPlayerLight";
            this.Text = "Cadastro de MIT-Player W";
            this.Load += new System.EventHandler(this.frCadMitPlayerLight_Load);
            this.Controls.SetChildIndex(this.pPesquisa, 0);
            this.Controls.SetChildIndex(this.navegacao, 0);
            this.Controls.SetChildIndex(this.pPrincipal, 0);
            this.pPrincipal.ResumeLayout(false);
            this.pPrincipal.PerformLayout();
            this.pPesquisa.ResumeLayout(false);
            this.pPesquisa.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.gbPosicaoDisplay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgRotacao)).EndInit();
            this.grpAssociaBalancas.ResumeLayout(false);
            this.grpAssociaBalancas.PerformLayout();
            this.grpDepto.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.grpLegendaDepto.ResumeLayout(false);
            this.grpLegendaDepto.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.grpTecladoSenha.ResumeLayout(false);
            this.grpTecladoSenha.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edDispositivo)).EndInit();
            this.gbSenhaPopup.ResumeLayout(false);
            this.gbSenhaPopup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion



    }
}
