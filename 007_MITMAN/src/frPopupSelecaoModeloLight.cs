/*
 * Modal dialog that decides what one region of a grid model shows: an ordered roteiro of content
 * items edited in dgRoteiro, or, when CONFIG_SENHA is among the allowed types, a password display
 * configuration on its own tab. Load fills the type combo, whose change handler swaps the visible
 * tab and reloads lstConteudo; Seleciona and AddRoteiro turn list picks into grid rows. On Ok, the
 * rows or the password controls become ConteudoCustomizado items, are validated and are stored in
 * DadosConteudoSelecionado, which the caller must set before the form loads because loading reads
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Alnolor.MIT.Comuns.GradeLight;
using Alnolor.MIT.MobileLib.GradeLight;
using Alnolor.MIT.MobileLib.Implementation;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Helpers;
using System.Reflection;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.VO;
using Newtonsoft.Json;

namespace MIT_MAN
{
    public class frPopupSelecaoModeloLight : Form
    {
        
        /// <summary>
        /// Names used to address grid cells; each string matches the Name of a dgRoteiro column set
        /// in InitializeComponent, so renaming either side breaks every lookup by name. DIAS_SEMANA
        /// formatted with 0 to 6 gives ROT_D0 to ROT_D6, where 0 is Domingo in the day list shown
        /// by btnSelecionar_Click. QTD_COLUNAS_GRID counts the leading columns, ROT_TIPO_IMAGE to
        /// ROT_D6, that MovimentaLinhas copies by index.
        /// </summary>
        struct CONSTANTES
        {
            public const string ROT_TIPO = "ROT_TIPO";
            public const string ROT_TIPO_IMAGE = "ROT_TIPO_IMAGE";
            public const string ROT_COD_SEQUENCIAL = "ROT_COD_SEQUENCIAL";
            public const string ROT_DESCRICAO = "ROT_DESCRICAO";
            public const string ROT_TEMPO = "ROT_TEMPO";
            public const string ROT_D0 = "ROT_D0";
            public const string ROT_D1 = "ROT_D1";
            public const string ROT_D2 = "ROT_D2";
            public const string ROT_D3 = "ROT_D3";
            public const string ROT_D4 = "ROT_D4";
            public const string ROT_D5 = "ROT_D5";
            public const string ROT_D6 = "ROT_D6";
            public const string DIAS_SEMANA = "ROT_D{0}";
            public const string ROT_OPCOES_AVANCADAS = "ROT_OPCOES_AVANCADAS";
            public const string ROT_AGENDAMENTO = "ROT_AGENDAMENTO";
            public const int QTD_COLUNAS_GRID = 12;
            /// <summary>
            /// Description written into DadosConteudoSelecionado whenever Ok produces a non-empty
            /// roteiro, together with the SELECIONADOS type.
            /// </summary>
            public const string DESCRICACAO_SELECIONADOS = "Selecionados";
            /// <summary>
            /// Display time limits in seconds checked by VerificaRoteiro: an item must last at
            /// least 5 and at most 36000 seconds.
            /// </summary>
            public const int TEMPO_EXICAO_DEFAULT_EM_SEGUNDOS = 5;
            public const int TEMPO_EXICAO_MAXIMO_EM_SEGUNDOS = 36000;
        }

        /// <summary>
        /// Both tab pages are kept here because cbTipoConteudo_SelectedIndexChanged clears
        /// tcConfiguracoes and re-adds only one of them; a page that has been removed can no longer
        /// be found by name in TabPages.
        /// </summary>
        TabPage _tbConfigSenha;
        TabPage _tbRoteiro;

        /// <summary>
        /// Modelo de grade que está atualmente sendo configurado
        /// </summary>
        ModeloGrade _modelo;
        
        /// <summary>
        /// Habilitado quando processa senha por MIT-Player ou outra regra que precisa definir
        /// o comportamento do filtro ROT_DIA.
        /// </summary>
        bool _filtraDiasEnabled;

        /// <summary>
        /// Lista que armazena o conteúdo da List<DataRowView> lstConteudo.Items
        /// Este objeto será usado comparar quais foram os itens que o usuário inseriu
        /// </summary>
        List<object> ultimosSequenciaisDaListaConteudo;

        /// <summary>
        /// Lista de tipo de conteúdos que podem ser selecionados na janela de configuração do modelo de grade
        /// </summary>
        TipoConteudoLight[] conteudosPermitidos;
        /// <summary>
        /// Lista de tipo de conteúdos que podem ser selecionados na janela de configuração do modelo de grade
        /// </summary>
        public TipoConteudoLight[] ConteudosPermitidos
        {
            get { return conteudosPermitidos; }
        }

        /// <summary>
        /// Propriedade que informa se deve enviar senha pelo MIT-POP ou MIT-SH
        /// </summary>
        TipoEnvioSenhaEnum _tipoEnvioSenha;

        /// <summary>
        /// Objeto da classe DadosAssociadosRegiao, populado com as informações do conteúdo da região do modelo de grade
        /// que está sendo selecionado nesta janela <see cref="frPopupSelecaoModeloLight"/>
        /// </summary>
        DadosAssociadosRegiao dadosConteudoSelecionado;
        /// <summary>
        /// Objeto da classe DadosAssociadosRegiao, populado com as informações do conteúdo da região do modelo de grade
        /// que está sendo selecionado nesta janela <see cref="frPopupSelecaoModeloLight"/>
        /// </summary>
        public DadosAssociadosRegiao DadosConteudoSelecionado
        {
            get { return dadosConteudoSelecionado; }
            set { dadosConteudoSelecionado = value; }
        }

        List<ConteudoCustomizado> lstConteudoCustom = new List<ConteudoCustomizado>();

        // Dados de todas as regiões (grupo de exibição) do modelo de grade
        List<DadosAssociadosRegiao> dadosRegioes;

        /// <summary>
        /// Set by AddRoteiro when a row's type lacks multi selection permission; while true,
        /// Seleciona refuses every further row. Only emptying the grid, through btnLimpar_Click or
        /// btDesassociarItens_Click removing the last row, resets it.
        /// </summary>
        bool RoteiroContemItemExclusivo = false;
        // Cores de fundo dos grupos de exibição do modelo de grade
        CoresLinha coresLinhaGrid;

        /// <summary>
        /// Set by PreencheTiposMidia when CONFIG_SENHA is among the allowed types; Load then builds
        /// the password tab instead of the roteiro grid.
        /// </summary>
        bool estaConfigurandoZonaSenha = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox lstConteudo;
        private System.Windows.Forms.ComboBox cbTipoConteudo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCadastrar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btAssociar;
        private System.Windows.Forms.Button btnSelecionar;
        private System.Windows.Forms.Button btDesassociarItens;
        private System.Windows.Forms.Button btOrdenarParaBaixo;
        private System.Windows.Forms.Button btOrdenarParaCima;
        private System.Windows.Forms.Button btnLimpar;
        private System.Windows.Forms.DataGridView dgRoteiro;
        private System.Windows.Forms.ImageList lstImageTipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private Alnolor.MIT.Comuns.TimeColumn timeColumn1;
        private System.Windows.Forms.GroupBox gbPreviwer;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.Panel pnlConteudoTipo;
        private System.Windows.Forms.CheckBox chkOcultaTituloBal;
        private System.Windows.Forms.GroupBox grpDepto;
        private System.Windows.Forms.ComboBox cbDepartamento;
        private System.Windows.Forms.TabControl tcConfiguracoes;
        private System.Windows.Forms.TabPage tpRoteiro;
        private System.Windows.Forms.TabPage tpConfigSenha;
        private System.Windows.Forms.Button btnDepartamento;
        private System.Windows.Forms.CheckBox cbExibePopUpSenha;
        private System.Windows.Forms.DataGridViewImageColumn ROT_TIPO_IMAGE;
        private System.Windows.Forms.DataGridViewTextBoxColumn ROT_TIPO;
        private System.Windows.Forms.DataGridViewTextBoxColumn ROT_COD_SEQUENCIAL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ROT_DESCRICAO;
        private Alnolor.MIT.Comuns.TimeColumn ROT_TEMPO;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ROT_D0;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ROT_D1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ROT_D2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ROT_D3;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ROT_D4;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ROT_D5;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ROT_D6;
        private System.Windows.Forms.DataGridViewButtonColumn ROT_OPCOES_AVANCADAS;
        private System.Windows.Forms.DataGridViewTextBoxColumn ROT_AGENDAMENTO;
        private System.Windows.Forms.Button btLimparSenha;
        private System.Windows.Forms.CheckBox cbExibeHistoricoSenha;
        private System.Windows.Forms.CheckBox cbOcultarHorario;
        private System.Windows.Forms.Label lbNumColunasHistorico;
        private System.Windows.Forms.ComboBox cbNumColunasHistorico;
        private System.Windows.Forms.Button btnCorFundoSenhaAlternada;
        private System.Windows.Forms.Button btCorSenhaDegrade;
        private System.Windows.Forms.Label lbCorSenhaDegrade;
        private System.Windows.Forms.CheckBox chkExibePopupZona;
        private System.Windows.Forms.ComboBox cbPopupZonaUnica;
        private System.Windows.Forms.ComboBox cbHabilitaSenhaEspecifica;
        private System.Windows.Forms.CheckBox chkHabilitaTipoSenha;

        /// <summary>
        /// Instancia frPopupSelecaoModeloLight
        /// </summary>
        /// <param name="modeloGrade">Modelo de grade que está atualmente sendo configurado</param>
        /// <param name="conteudosPermitidos">Lista de objetos da enum TipoConteudoLight, 
        /// essa lista determina os tipos de conteúdos que podem ser apresentados na combo cbTiposConteudo.</param>
        /// <param name="TipoEnvioSenha">Forma de envio da senha.</param>
        /// <param name="filtraDiasEnabled">Informa se o grid de roteiro possui filtro por dia da semana.</param>
        /// <param name="dadosRegioes">Dados de todas as regiões do modelo de grade.</param>
        public frPopupSelecaoModeloLight(ModeloGrade modeloGrade, TipoConteudoLight[] conteudosPermitidos, TipoEnvioSenhaEnum TipoEnvioSenha, bool filtraDiasEnabled = true, List<DadosAssociadosRegiao> dadosRegioes = null)
        {
            // Must run first: every following step reads designer-created controls, and the two
            // tab pages are captured here while both are still inside tcConfiguracoes.
            InitializeComponent();
            this.conteudosPermitidos = conteudosPermitidos;
            this.ultimosSequenciaisDaListaConteudo = new List<object>();
            _tbConfigSenha = tcConfiguracoes.TabPages["tpConfigSenha"];
            _tbRoteiro = tcConfiguracoes.TabPages["tpRoteiro"];
            _tipoEnvioSenha = TipoEnvioSenha;
            _modelo = modeloGrade;
            // The history checkbox starts unchecked, so this hides the history sub-options until
            // the user turns history on.
            AjustaVisibilidadeConfiguracaoHistorico();
            _filtraDiasEnabled = filtraDiasEnabled;
            // Runs after _modelo is assigned, so the specific password type controls are already
            // disabled and cleared before Load for every model outside 36 to 39.
            TrataVisibilidadeDeExibicaoDeSenhaEspecifica();

            // When no list is given the field stays null; ValidaModelosTipoEspecificoSenha reads
            // it for models 36 to 39, so callers configuring those models have to pass the
            // regions.
            if (dadosRegioes != null)
                this.dadosRegioes = dadosRegioes;
        }

        private void frPopupSelecaoModeloLight_Load(object sender, EventArgs e)
        {


            // Runs first: it fills cbTipoConteudo, whose SelectedIndexChanged handler picks the
            // tab and loads lstConteudo, and it sets estaConfigurandoZonaSenha, which is read just
            // below.
            PreencheTiposMidia();

            // Se for configuração de senha por MIT-Player deixa botão limpar habilitado
            // para permitir manutenção da config de exibição
            btLimparSenha.Enabled = _tipoEnvioSenha != TipoEnvioSenhaEnum.MIT_PLAYER;

            // A password region shows the password tab and hides the register button; any other
            // region replays its stored roteiro into the grid.
            if (estaConfigurandoZonaSenha)
            {
                btnCadastrar.Visible = false;
                MontaConfiguracaoSenha();
            }
            else
            {
                btnCadastrar.Visible = true;
                MontaGrid();
            }

            // Tratando visibilidade dos components do dg_Roteiro
            if (!_filtraDiasEnabled)
            {
                // With the weekday filter off, the seven day columns and the advanced options
                // column are dropped, leaving six columns. AddRoteiro already skipped those cells,
                // its Contains check guards ROT_OPCOES_AVANCADAS from now on, and MovimentaLinhas
                // switches to copying by ColumnCount. ROT_AGENDAMENTO stays in the grid.
                dgRoteiro.Columns.Remove("ROT_D0");
                dgRoteiro.Columns.Remove("ROT_D1");
                dgRoteiro.Columns.Remove("ROT_D2");
                dgRoteiro.Columns.Remove("ROT_D3");
                dgRoteiro.Columns.Remove("ROT_D4");
                dgRoteiro.Columns.Remove("ROT_D5");
                dgRoteiro.Columns.Remove("ROT_D6");
                dgRoteiro.Columns.Remove("ROT_OPCOES_AVANCADAS");
            }
        }

        /// <summary>
        /// Snapshots the key (ValueMember) of every row now in lstConteudo so that, after a
        /// registration dialog, NovosItemsForamCadastrados can tell which row is new. An empty or
        /// unbound list leaves the snapshot empty.
        /// </summary>
        void AualizaEstadoAtualDaLista()
        {
            ultimosSequenciaisDaListaConteudo.Clear();
            if (lstConteudo.Items == null || lstConteudo.Items.Count == 0)
                return;

            foreach (DataRowView drv in lstConteudo.Items)
            {          
                ultimosSequenciaisDaListaConteudo.Add(drv[lstConteudo.ValueMember]);
            }
        }

        /// <summary>
        /// Returns the key of the first lstConteudo row missing from the snapshot, in list order,
        /// or false when every row was already there. Keys are compared as boxed objects, so the
        /// list must be reloaded with the same ValueMember used for the snapshot. With an empty
        /// snapshot, the first row of a non-empty list counts as new.
        /// </summary>
        bool NovosItemsForamCadastrados(out object novoItem)
        {
            novoItem = null;
            foreach (DataRowView drv in lstConteudo.Items )
            {
                if (!ultimosSequenciaisDaListaConteudo.Contains(drv[lstConteudo.ValueMember]))
                {
                    novoItem = drv[lstConteudo.ValueMember];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the registration dialog for the selected type, reloads that type's list and, when
        /// a row appears that was not there before, selects it and adds it to the roteiro.
        /// </summary>
        private void btnCadastrar_Click(object sender, EventArgs e)
        {
            if (cbTipoConteudo.Items.Count == 0 || cbTipoConteudo.SelectedItem == null)
                return;

            // The snapshot must be taken before the dialog opens; taken afterwards, the newly
            // registered row would already be part of it.
            AualizaEstadoAtualDaLista();


            var valor = ((ItemComboTipoConteudo)cbTipoConteudo.SelectedItem).Valor;

            // IMAGEM, VIDEO and both video wall types share the media registration; a type with no
            // case, such as DEPARTAMENTO, throws. For MIDIA_NATIVA the button caption reads
            // Visualizar... but it still opens frMidiasNativas.
            switch (valor)
            {
                case TipoConteudoLight.IMAGEM:
                case TipoConteudoLight.VIDEO:
                case TipoConteudoLight.VIDEO_WALL_4K:
                case TipoConteudoLight.VIDEO_WALL:
                    using (frCadMidias tipoMidias = new frCadMidias())
                    {
                        tipoMidias.ShowDialog();
                    } break;
                case TipoConteudoLight.MIDIA_NATIVA:
                    using (frMidiasNativas frMidia = new frMidiasNativas())
                    {
                        frMidia.ShowDialog();
                    }                    
                    break;
                case TipoConteudoLight.TEXTO:
                case TipoConteudoLight.TEXTO_AUTOMATICO:
                case TipoConteudoLight.NOTICIA:
                    using (frCadNoticias tipoMidias = new frCadNoticias())
                    {
                        tipoMidias.ShowDialog();
                    } break;
                case TipoConteudoLight.TAB_PRECO:
                    using (frCadTabelaPrecos cadTabelaPrecos = new frCadTabelaPrecos())
                    {
                        cadTabelaPrecos.ShowDialog();
                    } break;
                case TipoConteudoLight.WEB_SITE:
                    using (frCadConteudoWeb cadWebSite = new frCadConteudoWeb())
                    {
                        cadWebSite.ShowDialog();
                    } break;
                case TipoConteudoLight.CARTAZ_VITRINE:
                    using (frCadCartaz cadCartaz = new frCadCartaz())
                    {
                        cadCartaz.ShowDialog();
                    } break;
                default:
                    throw new NotImplementedException("O cadastro deste conteúdo não foi implementado na classe frPopupSelecaoModeloLight");
            }
            // Reloads lstConteudo for the same type, so its ValueMember matches the one used for
            // the snapshot.
            PreencheConteudosDoTipo(valor);
            // Se um novo item foi cadastrado, seleciona o item automaticamente
            object novoItem = null;
            if (NovosItemsForamCadastrados(out novoItem))
            {
                // Setting SelectedValue moves the list selection to the new row, which Seleciona
                // then reads.
                lstConteudo.SelectedValue = novoItem;
                Seleciona();
            }
        }

        /// <summary>
        /// A double click adds the selected row to the roteiro, like the associate button; with no
        /// selection nothing happens.
        /// </summary>
        private void lstConteudo_DoubleClick(object sender, EventArgs e)
        {
            if (lstConteudo.SelectedIndex < 0)
                return;
            Seleciona();                      
    
        }

        /// <summary>
        /// Builds the region's content from whichever tab is active, validates it and, when every
        /// check passes, stores it in DadosConteudoSelecionado and closes with DialogResult.OK.
        /// Each failed check shows a message and returns with the dialog still open.
        /// </summary>
        private void btnSelecionar_Click(object sender, EventArgs e)
        {
            // Salva os dados da região (atribuição de conteúdo) no label que comentando no topo da janela.
            List<ConteudoCustomizado> roteiro = new List<ConteudoCustomizado>();
            // For CONFIG_SENHA the department rules come first, and models 36 to 39 add the
            // specific password type checks; failing either aborts without saving.
            if (TipoConteudoAtual() == TipoConteudoLight.CONFIG_SENHA)
            {
                if (ValidaRegrasDepto())
                {
                    roteiro = ObtemConteudoSenha();
                    if(_modelo == ModeloGrade.MODELOLIGHT_36
                        || _modelo == ModeloGrade.MODELOLIGHT_37
                        || _modelo == ModeloGrade.MODELOLIGHT_38
                        || _modelo == ModeloGrade.MODELOLIGHT_39)
                    {
                        if (!ValidaModelosTipoEspecificoSenha())
                            return;
                    }

                }
                else
                    return;
            }
            else
                roteiro = ObtemConteudoGrid();

            // A password configuration always yields one item, so this message can only come from
            // an empty grid.
            if (roteiro.Count <= 0)
            {
                MessageBox.Show("Atenção! Selecione o conteúdo do roteiro.", "Roteiro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // VerificaRoteiro returns one message per broken rule; all of them are joined into a
            // single message box below.
            var mensagemErro = VerificaRoteiro(roteiro);
            if (mensagemErro.Count <= 0)
            {
                DadosConteudoSelecionado.ConteudoCustomizado = roteiro;
                if (DadosConteudoSelecionado.ConteudoCustomizado.Count > 0)
                {

                    // With the filter on, days that no item covers are listed and need
                    // confirmation. Example: items covering only days 1 to 5 make
                    // VerificaDiasSemNadaAExibir return 0 and 6, listed as Domingo and Sábado.
                    if (_filtraDiasEnabled)
                    {
                        int[] diasSemRoteiro = VerificaDiasSemNadaAExibir(roteiro);

                        if (diasSemRoteiro.Length > 0)
                        {
                            // Indexed by day number, so the order must match ROT_D0 to ROT_D6 and
                            // the numbers stored in DiasSemana.
                            string[] dias = new string[] { "Domingo", "Segunda-Feira", "Terça-Feira", "Quarta-Feira", "Quinta-Feira", "Sexta-Feira", "Sábado" };
                            string diasExibicaoFalhou = string.Empty;

                            foreach (int dia in diasSemRoteiro)
                                diasExibicaoFalhou = diasExibicaoFalhou + " - " + dias[dia] + "\n";

                            string msg = "O(s) seguinte(s) dia(s) da semana não possuem conteúdo de exibição:\n\n"
                                + diasExibicaoFalhou + "\n" + "Nada será exibido nestes dias.\n" + "Confirma esta operação?";

                            var result = MessageBox.Show(msg, "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (result != DialogResult.Yes)
                                return; //Se retornar não, cancela o processo.
                        }
                    }


                    // Sequencial: usa sequencial 12 - Selecionados, que não é utilizado por nenhum outro tipo de conteúdo.
                    DadosConteudoSelecionado.SequencialConteudo = 0;

                    //Se ...Selecionado.ConteudoCustomizado.Count >0 indepente da quantidade de itens selecionados
                    // sempre o tipo de conteúdo será "TipoConteudo.SELECIONADOS"
                    DadosConteudoSelecionado.TipoConteudo = (int)TipoConteudoLight.SELECIONADOS;
                    DadosConteudoSelecionado.DescricaoConteudo = CONSTANTES.DESCRICACAO_SELECIONADOS;

                }
                
                DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                string mensagemJuncao = string.Join("\n", mensagemErro);
                MessageBox.Show(mensagemJuncao, "Roteiro", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Extra checks for models 36 to 39, where several regions may show passwords of the same
        /// department split by password type. It compares the form's choices with the CONFIG_SENHA
        /// items of the selected department held by every other region (another IdentificadorArea),
        /// and needs dadosRegioes to have been passed to the constructor.
        /// </summary>
        private bool ValidaModelosTipoEspecificoSenha()
        {
            // Enabling the specific type without choosing one is rejected before the cross-region
            // checks run.
            if(chkHabilitaTipoSenha.Checked && cbHabilitaSenhaEspecifica.SelectedIndex == -1)
            {
                MessageBox.Show("Selecione um tipo de senha específica.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // The query is deferred, so each Any below re-runs it against the current control
            // values; a region with a null content list counts as empty. Convert.ToInt32 of a null
            // SelectedValue gives 0.
            var regioesOutrosDeptos = dadosRegioes.Where(d => d.IdentificadorArea != dadosConteudoSelecionado.IdentificadorArea)
                                           .SelectMany(d => d.ConteudoCustomizado ?? new List<ConteudoCustomizado>())
                                           .Where(c => c.DepartamentoAssociado == Convert.ToInt32(cbDepartamento.SelectedValue) && c.TipoConteudo == (int)TipoConteudoLight.CONFIG_SENHA);

            // Se já há algum conteúdo para o mesmo departamento sem exibição de tipo específico habilitada - nao permite continuar.
            if (regioesOutrosDeptos.Any(c => !c.HabilitaExibicaoTipoEspecificoDeSenha))
            {
                MessageBox.Show("O departamento selecionado já possui conteúdo de senha sem exibição específica.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Se tentar habilitar sem senha específica, e já há uma região com exibição específica - nao permite continuar
            if(regioesOutrosDeptos.Any(c => c.HabilitaExibicaoTipoEspecificoDeSenha && chkHabilitaTipoSenha.Checked == false))
            {
                MessageBox.Show("Não é possível deixar o conteúdo sem senha específica, pois existe outro conteúdo de mesmo departamento com senha específica habilitada.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Se o tipo de senha específica estiver com uma opcao que já for usada por outra região - nao permite continuar.
            if(regioesOutrosDeptos.Any(c =>  c.TipoDeSenhaParaSerExibido == cbHabilitaSenhaEspecifica.SelectedIndex && c.HabilitaExibicaoTipoEspecificoDeSenha == true))
            {
                MessageBox.Show("Já existe uma região de mesmo departamento com o mesmo tipo de senha específica configurado.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Department rule for password content. With MIT_PLAYER the department combo is locked by
        /// MontaConfiguracaoSenha, so only the existence of at least one department is checked;
        /// otherwise a department must be chosen, and a missing selection converts to 0 and fails.
        /// </summary>
        private bool ValidaRegrasDepto()
        {
            bool ok = true;
            if (_tipoEnvioSenha == TipoEnvioSenhaEnum.MIT_PLAYER)
            {
                if (cbDepartamento.Items.Count <= 0)
                {
                    MessageBox.Show("É necessário cadastrar ao menos um departamento, para utilizar a configuração de senha por MIT-Player.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ok = false;
                }
            }
            else
            {
                if (Convert.ToInt32(cbDepartamento.SelectedValue) <= 0)
                {
                    MessageBox.Show("É necessário selecionar o departamento associado a senha!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ok = false;
                }
            }

            return ok;
        }

        /// <summary>
        /// Este método verifica se os dias da semana dentro do roteiro possuem algum conteúdo para serem exibidos.
        /// Caso não encontre em nenhum dos itens do roteiro exibição num dia da semana o método retorna o número deste do dia.
        /// Exemplo: Se o método retornou os inteiros 0, 3 tem-se que o Domingo e Quarta-Feira não possuem itens do roteiro associados.
        /// </summary>
        private static int[] VerificaDiasSemNadaAExibir(List<ConteudoCustomizado> roteiro)
        {
            List<int> diasSemRoteiro = new List<int>();
            bool conteudoEncontrado = false;
            for (int i = 0; i < 7; i++)
            {
                // The flag is true when no item's DiasSemana contains day i, and that day is then
                // collected. Every item must have a non-null DiasSemana, which holds here because
                // this only runs with the weekday filter on, where grid items get their days and
                // password items get all seven.
                conteudoEncontrado = roteiro.Count(x => x.DiasSemana.Contains(i)) == 0;

                if (conteudoEncontrado)
                    diasSemRoteiro.Add(i);
            }
            return diasSemRoteiro.ToArray();
        }

        /// <summary>
        /// Método que valida os itens do roteiro que se encontram dentro do grid. Caso possua algum erro, o 
        /// user (usuário) será avisado sobre os erros que há nos itens do roteiro.
        /// </summary>
        /// <param name="roteiro"></param>
        /// <returns></returns>
        private List<string> VerificaRoteiro(List<ConteudoCustomizado> roteiro)
        {
            List<string> mensagemErro = new List<string>();
            
            foreach (ConteudoCustomizado conteudoCustom in roteiro)
            {
                // Only items whose type allows multi selection are checked; any other item passes.
                // A time of 0 breaks two rules and yields two messages for the same item, the
                // empty time one and the 5 second minimum one. DiasSemana is null when the weekday
                // filter is off, so the day rule only applies with the filter on.
                if (TipoDeConteudoPermiteAssociacao(conteudoCustom.TipoConteudo))
                {
                    if (conteudoCustom.Tempo <= 0)
                        mensagemErro.Add(string.Format("Item {0} - Preencha o campo tempo.", conteudoCustom.Ordem));

                    if (conteudoCustom.Tempo < CONSTANTES.TEMPO_EXICAO_DEFAULT_EM_SEGUNDOS)
                        mensagemErro.Add(string.Format("Item {0} - Tempo mínimo permitido é de {1} segundos.", conteudoCustom.Ordem, CONSTANTES.TEMPO_EXICAO_DEFAULT_EM_SEGUNDOS));

                    if (conteudoCustom.Tempo > CONSTANTES.TEMPO_EXICAO_MAXIMO_EM_SEGUNDOS)
                        mensagemErro.Add(string.Format("Item {0} - Tempo máximo permitido é de 1 hora.", conteudoCustom.Ordem));

                    if (conteudoCustom.DiasSemana != null && !(conteudoCustom.DiasSemana.Count > 0)) // Senha não tem horário
                        mensagemErro.Add(string.Format("Item {0} - Selecine ao menos um dia da semana para exibição.", conteudoCustom.Ordem));
                }
            }

            return mensagemErro;
        }

        /// <summary>
        /// Obtem os conteúdos selecionados pelo utilaizdor, realiza alguns tratamentos e serializa a lista de conteúdo
        /// </summary>
        /// <returns></returns>
        private List<ConteudoCustomizado> ObtemConteudoGrid()
        {
            List<ConteudoCustomizado> lstRoteiro = new List<ConteudoCustomizado>();
            if (dgRoteiro.Rows.Count > 0)
            {                
                for (int i = 0; i < dgRoteiro.Rows.Count; i++)
                {
                    DataGridViewRow dados = dgRoteiro.Rows[i];
                    // Ordem is the 1-based grid position, so the visible row order becomes the
                    // item order: the third row gets Ordem 3.
                    lstRoteiro.Add(MontaConteudoPadrao(dados, (i + 1)));
                }
            }

            return lstRoteiro;
        }

        /// <summary>
        /// Monta a lista de conteudos com os dados inseridos na tela do tipo Configuração de Senha.
        /// </summary>
        private List<ConteudoCustomizado> ObtemConteudoSenha()
        {
            // Password content is always a single item.
            List<ConteudoCustomizado> conteudoSenha = new List<ConteudoCustomizado>();

            conteudoSenha.Add(MontaConteudoSenha());


            return conteudoSenha;
        }

        /// <summary>
        /// Builds the one password item from the password tab controls. It covers all seven days,
        /// so the empty day check never flags it, and an empty column count text is stored as 0.
        /// </summary>
        private ConteudoCustomizado MontaConteudoSenha()
        {
            ConteudoCustomizado conteudoSenha = new ConteudoCustomizado();
            conteudoSenha.TipoConteudo = (int)TipoConteudoLight.CONFIG_SENHA;
            conteudoSenha.DiasSemana = new List<int>() { 0, 1, 2, 3, 4, 5, 6 };
            conteudoSenha.DepartamentoAssociado = Convert.ToInt32(cbDepartamento.SelectedValue);
            conteudoSenha.ExibePopUp = cbExibePopUpSenha.Checked;
            conteudoSenha.OcultarTitulo = chkOcultaTituloBal.Checked;
            conteudoSenha.ExibeHistoricoSenha = cbExibeHistoricoSenha.Checked;
            conteudoSenha.OcultarHorarioHistorico = cbOcultarHorario.Checked;
            conteudoSenha.NrColunasHistorico = string.IsNullOrEmpty(cbNumColunasHistorico.Text) ? 0 : Convert.ToInt32(cbNumColunasHistorico.Text);
            // coresLinhaGrid holds the colors picked with the two color buttons; once the preview
            // label has painted, empty colors have already been replaced by black.
            conteudoSenha.CorFundo = coresLinhaGrid.CorFundo.ToArgb();
            conteudoSenha.CorFundoAlternado = coresLinhaGrid.CorFundoAlternado.ToArgb();
            conteudoSenha.ExibePopupZonaUnica = chkExibePopupZona.Checked;
            conteudoSenha.ZonaUnicaSelecionada = cbPopupZonaUnica.SelectedIndex;
            conteudoSenha.HabilitaExibicaoTipoEspecificoDeSenha = chkHabilitaTipoSenha.Checked;
            conteudoSenha.TipoDeSenhaParaSerExibido = cbHabilitaSenhaEspecifica.SelectedIndex;

            // The prefix is resolved now from the logged store's configuration. With the specific
            // type off, the type index is forced to -1 and the prefix to empty, whatever the combo
            // held.
            if (conteudoSenha.HabilitaExibicaoTipoEspecificoDeSenha)
                conteudoSenha.PrefixoTipoEspecificoSenha = ObtemPrefixoTipoSenha(conteudoSenha.TipoDeSenhaParaSerExibido, InformacoesMIT.LojaLogadaConnectionString);
            else
            {
                conteudoSenha.TipoDeSenhaParaSerExibido = -1;
                conteudoSenha.PrefixoTipoEspecificoSenha = string.Empty;
            }

            return conteudoSenha;
        }

        /// <summary>
        /// Maps the password type to the code prefix in the store configuration. The combo index is
        /// cast straight to EnumTipoAtendimento, so index i is read as the enum member whose value
        /// is i, and the combo's item order decides which prefix each option gets. The super
        /// priority prefix is the preferential code plus a '+', e.g. a code P gives P+; unmapped
        /// values give an empty prefix.
        /// </summary>
        private string ObtemPrefixoTipoSenha(int tipoSenha, string cnxLoja)
        {
            ConfiguracaoVO configVO = FuncoesGerais.ObtemConfiguracao(cnxLoja);          
            switch ((EnumTipoAtendimento)tipoSenha)
            {
                case EnumTipoAtendimento.Prioritaria:
                    return configVO.CodigoParaSenhaPreferencial;
                case EnumTipoAtendimento.SuperPrioritaria:
                    return configVO.CodigoParaSenhaPreferencial + "+" ;
                case EnumTipoAtendimento.Normal:
                    return configVO.CodigoParaSenhaNormal;
                default:
                    return string.Empty;
            }                
        }

        /// <summary>
        /// Este método é usado para montar um objeto de conteúdo genérico independente do tipo de conteúdo selecionado.
        /// </summary>
        /// <param name="dados"></param>
        /// <param name="ordem"></param>
        /// <returns></returns>
        public ConteudoCustomizado MontaConteudoPadrao(DataGridViewRow dados, int ordem)
        {
            // Converts one grid row back into a ConteudoCustomizado; cells are read by name, so
            // this works with or without the weekday columns.
            ConteudoCustomizado conteudoPadrao = new ConteudoCustomizado();

            conteudoPadrao.TipoConteudo = Convert.ToInt32(dados.Cells[CONSTANTES.ROT_TIPO].Value);
            conteudoPadrao.DescricaoConteudo = dados.Cells[CONSTANTES.ROT_DESCRICAO].Value.ToString();
            conteudoPadrao.Ordem = ordem;
            conteudoPadrao.SequencialConteudo = Convert.ToInt32(dados.Cells[CONSTANTES.ROT_COD_SEQUENCIAL].Value);
            // The time cell holds a DateTime whose time of day is the duration: 00:01:30 becomes
            // 90 seconds.
            conteudoPadrao.Tempo = (int)Convert.ToDateTime(dados.Cells[CONSTANTES.ROT_TEMPO].Value).TimeOfDay.TotalSeconds;

            // With the filter off DiasSemana is not set here, and VerificaRoteiro skips its day
            // rule when it is null.
            if (_filtraDiasEnabled)
            {
                List<int> dias = MontaDiasSemana(dados);
                conteudoPadrao.DiasSemana = dias;
            }
            
            // A null schedule cell leaves OpcoesAgendamento null; otherwise the cell's JSON text
            // is deserialized.
            if(dados.Cells[CONSTANTES.ROT_AGENDAMENTO].Value != null)
            conteudoPadrao.OpcoesAgendamento = JsonConvert.DeserializeObject<OpcoesAgendamento>(dados.Cells[CONSTANTES.ROT_AGENDAMENTO].Value.ToString());
            else
                conteudoPadrao.OpcoesAgendamento = null;

            // Confg - senha por MIT-SH
            conteudoPadrao.DepartamentoAssociado = -1;
            // The password fields get fixed neutral values for roteiro items: department -1, two
            // history columns, black colors and no specific type.
            conteudoPadrao.ExibePopUp = false;
            conteudoPadrao.OcultarTitulo = false;
            conteudoPadrao.ExibeHistoricoSenha = false;
            conteudoPadrao.OcultarHorarioHistorico = false;
            conteudoPadrao.NrColunasHistorico = 2;
            conteudoPadrao.CorFundo = Color.Black.ToArgb();
            conteudoPadrao.CorFundoAlternado = Color.Black.ToArgb();
            conteudoPadrao.ExibePopupZonaUnica = false;
            conteudoPadrao.HabilitaExibicaoTipoEspecificoDeSenha = false;
            conteudoPadrao.TipoDeSenhaParaSerExibido = 0;
            conteudoPadrao.PrefixoTipoEspecificoSenha = "";

            return conteudoPadrao;
        }

        /// <summary>
        /// Collects the day numbers whose ROT_D{i} checkbox is checked; Convert.ToBoolean of a
        /// never-set (null) cell gives false, so an untouched day counts as off.
        /// </summary>
        private List<int> MontaDiasSemana(DataGridViewRow dados)
        {
            List<int> dias = new List<int>();

            for (int i = 0; i < 7; i++)
            {
                if (Convert.ToBoolean(dados.Cells[string.Format(CONSTANTES.DIAS_SEMANA, i)].Value))
                    dias.Add(i);
            }

            return dias;
        }
        
        /// <summary>
        /// Adds the content selected in lstConteudo as a new roteiro row. A type without multi
        /// selection permission is accepted only into an empty grid, and then AddRoteiro marks the
        /// roteiro exclusive, so no further row of any type can be added until the grid is emptied.
        /// </summary>
        void Seleciona()
        {
            // Pega o id do conteudo para inserir no grid de roteiro
            if (cbTipoConteudo.SelectedItem != null && lstConteudo.SelectedItem != null)
            {
                int idConteudo = Convert.ToInt32(((DataRowView)lstConteudo.SelectedItem)[lstConteudo.ValueMember]);
                int tipoConteudo = (int)((ItemComboTipoConteudo)cbTipoConteudo.SelectedItem).Valor;
                // Example: with one row already in the grid, a second item whose type lacks the
                // attribute is refused here.
                var permiteAssociarVarios = TipoDeConteudoPermiteAssociacao(tipoConteudo) || dgRoteiro.Rows.Count <= 0;

                if(!permiteAssociarVarios)
                {
                    System.Windows.Forms.MessageBox.Show("Esse tipo de conteúdo, não pode ser associado!", "Associação não permitida.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                if (RoteiroContemItemExclusivo)
                {
                    System.Windows.Forms.MessageBox.Show("Roteiro trabalhando com conteúdo exclusivo, associação não permitida.", "Associação não permitida.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                // New items start at 5 seconds on all seven days; a price table item is raised to
                // at least 15 seconds.
                ConteudoCustomizado item = MontaItemConteudo(idConteudo, tipoConteudo);
                // Tabela de preço não pode ter o tempo inferior a 15 segundos.
                if (tipoConteudo == (int)TipoConteudoLight.TAB_PRECO)
                    item.Tempo = Math.Max(item.Tempo, 15);
                AddRoteiro(item);           
            }                                  
        }

        private ConteudoCustomizado MontaItemConteudo(int sequencial, int tipoConteudo, int tempo = 5)
        {

            List<int> dias = new List<int>() { 0, 1, 2, 3, 4, 5, 6 };
         
            // The description is lstConteudo.Text, the display text of the selected row.
            ConteudoCustomizado item = new ConteudoCustomizado()
                                                {
                                                    DiasSemana = dias,
                                                    SequencialConteudo = sequencial,
                                                    Tempo = tempo,
                                                    TipoConteudo = tipoConteudo,
                                                    DescricaoConteudo = lstConteudo.Text
                                                };

            return item;
        }

        /// <summary>
        /// Reads the PermiteMultiSelecao attribute declared on the enum member for this value; a
        /// member without it counts as not allowed, so a content type needs the attribute to be
        /// placed beside other rows.
        /// </summary>
        bool TipoDeConteudoPermiteAssociacao(int valor)
        {
            bool permiteAssociar = false;
            TipoConteudoLight tipoConteudo = (TipoConteudoLight)valor;

            FieldInfo field = tipoConteudo.GetType().GetField(tipoConteudo.ToString());
            PermiteMultiSelecaoAttribute[] attrdevice = (PermiteMultiSelecaoAttribute[])field.GetCustomAttributes(typeof(PermiteMultiSelecaoAttribute), false);
            if (attrdevice.Length > 0)
            {
                permiteAssociar = attrdevice[0].Permite;
            }

            return permiteAssociar;
        }
        
        /// <summary>
        /// Appends one row. Cells are addressed by name, and the weekday and schedule cells are
        /// written only while the weekday filter is on. A row of a type that allows no other rows
        /// marks the roteiro as exclusive.
        /// </summary>
        void AddRoteiro(ConteudoCustomizado conteudo)
        {
            // The check runs for every added row, including rows replayed by MontaGrid, which adds
            // them without Seleciona's checks.
            if (!TipoDeConteudoPermiteAssociacao(conteudo.TipoConteudo))
                RoteiroContemItemExclusivo = true;
            // The new row is always the last one, so its index is Count - 1.
            dgRoteiro.Rows.Add();
            int indexUltimoRow = dgRoteiro.Rows.Count - 1;
            dgRoteiro.Rows[indexUltimoRow].Cells[CONSTANTES.ROT_TIPO].Value = conteudo.TipoConteudo;
            dgRoteiro.Rows[indexUltimoRow].Cells[CONSTANTES.ROT_TIPO_IMAGE].Value = ObtemImagem(conteudo.TipoConteudo);
            dgRoteiro.Rows[indexUltimoRow].Cells[CONSTANTES.ROT_TIPO_IMAGE].ToolTipText = DescricaoTipo(conteudo.TipoConteudo);
            dgRoteiro.Rows[indexUltimoRow].Cells[CONSTANTES.ROT_COD_SEQUENCIAL].Value = conteudo.SequencialConteudo;
            dgRoteiro.Rows[indexUltimoRow].Cells[CONSTANTES.ROT_DESCRICAO].Value = conteudo.DescricaoConteudo;
            dgRoteiro.Rows[indexUltimoRow].Cells[CONSTANTES.ROT_TEMPO].Value = FuncoesGerais.SegundosToDateTime(conteudo.Tempo);
            if (_filtraDiasEnabled)
            {
                dgRoteiro.Rows[indexUltimoRow].Cells[CONSTANTES.ROT_D0].Value = conteudo.DiasSemana.Contains(0);
                dgRoteiro.Rows[indexUltimoRow].Cells[CONSTANTES.ROT_D1].Value = conteudo.DiasSemana.Contains(1);
                dgRoteiro.Rows[indexUltimoRow].Cells[CONSTANTES.ROT_D2].Value = conteudo.DiasSemana.Contains(2);
                dgRoteiro.Rows[indexUltimoRow].Cells[CONSTANTES.ROT_D3].Value = conteudo.DiasSemana.Contains(3);
                dgRoteiro.Rows[indexUltimoRow].Cells[CONSTANTES.ROT_D4].Value = conteudo.DiasSemana.Contains(4);
                dgRoteiro.Rows[indexUltimoRow].Cells[CONSTANTES.ROT_D5].Value = conteudo.DiasSemana.Contains(5);
                dgRoteiro.Rows[indexUltimoRow].Cells[CONSTANTES.ROT_D6].Value = conteudo.DiasSemana.Contains(6);
                // The schedule is kept as JSON in the hidden ROT_AGENDAMENTO cell and read back by
                // MontaConteudoPadrao and dgRoteiro_CellClick.
                dgRoteiro.Rows[indexUltimoRow].Cells[CONSTANTES.ROT_AGENDAMENTO].Value = JsonConvert.SerializeObject(conteudo.OpcoesAgendamento);
            }

            // Adding any TEXTO row hides the whole advanced options column for every row; Contains
            // guards the case where Load has removed that column.
            if (conteudo.TipoConteudo == (int)TipoConteudoLight.TEXTO && dgRoteiro.Columns.Contains(CONSTANTES.ROT_OPCOES_AVANCADAS))
                dgRoteiro.Columns[CONSTANTES.ROT_OPCOES_AVANCADAS].Visible = false;

        }

        /// <summary>
        /// Tipo de verificação do tipo de conteúdo
        /// Montando o grid com as imagens dos tipos de conteúdos
        /// </summary>
        /// <param name="tipoConteudo"></param>
        /// <returns></returns>
        private object ObtemImagem(int tipoConteudo)
        {
            // Icons are looked up by the key tipoConteudo{n}.png, with n the numeric type,
            // matching the keys set on lstImageTipo in InitializeComponent. MIDIA_NATIVA and
            // VIDEO_WALL_4K reuse the IMAGEM icon, and VIDEO_WALL reuses the VIDEO icon.
            int picIndex = -1;
            if (tipoConteudo == (int)TipoConteudoLight.MIDIA_NATIVA || tipoConteudo == (int)TipoConteudoLight.VIDEO_WALL_4K)
            {
                picIndex = lstImageTipo.Images.IndexOfKey(string.Format("tipoConteudo{0}.png", (int)TipoConteudoLight.IMAGEM));
                return lstImageTipo.Images[picIndex];
            }
            else if(tipoConteudo == (int)TipoConteudoLight.VIDEO_WALL)
            {
                picIndex = lstImageTipo.Images.IndexOfKey(string.Format("tipoConteudo{0}.png", (int)TipoConteudoLight.VIDEO));
                return lstImageTipo.Images[picIndex];
            }

            picIndex = lstImageTipo.Images.IndexOfKey(string.Format("tipoConteudo{0}.png", tipoConteudo));
            return lstImageTipo.Images[picIndex];
        }

        private string DescricaoTipo(int tipoConteudo)
        {

            // The tooltip shows the enum member name; a value with no member gives null.
            return Enum.GetName(typeof(TipoConteudoLight), tipoConteudo);
        }

        void cbTipoConteudo_SelectedIndexChanged(object sender, EventArgs e)
        {
            TipoConteudoLight tipoConteudo = TipoConteudoAtual();

            // Only the tab matching the new type stays in tcConfiguracoes. This handler also runs
            // when PreencheTiposMidia binds and selects the type list.
            tcConfiguracoes.TabPages.Clear();
            
            
            if (tipoConteudo == TipoConteudoLight.CONFIG_SENHA)
            {
                tcConfiguracoes.TabPages.Add(_tbConfigSenha);
                // For passwords the department list is reloaded; lstConteudo ends up unbound below
                // because no branch of PreencheConteudosDoTipo handles CONFIG_SENHA.
                PreencheDepartamento();             
            }
            else
            {
                tcConfiguracoes.TabPages.Add(_tbRoteiro);
                // The register button shows only when the user may open that type's registration
                // screen.
                btnCadastrar.Visible = UsuarioPossuiPermissao(tipoConteudo);
            }
            
            // The preview box shows only for IMAGEM and MIDIA_NATIVA, the two types
            // lstConteudo_SelectedIndexChanged previews.
            gbPreviwer.Visible = (tipoConteudo == TipoConteudoLight.IMAGEM || tipoConteudo == TipoConteudoLight.MIDIA_NATIVA);

            PreencheConteudosDoTipo(tipoConteudo);
        }

        /// <summary>
        /// Binds departments to cbDepartamento; the value is DPT_SEQUENCIAL, the id stored in
        /// DepartamentoAssociado and compared by the validations.
        /// </summary>
        private void PreencheDepartamento()
        {
            Departamento dados = new Departamento();
            DataTable dtConsulta = dados.ListaRegistros(false).Tables[0];
            cbDepartamento.DataSource = dtConsulta;
            cbDepartamento.DisplayMember = "DPT_NOME";
            cbDepartamento.ValueMember = "DPT_SEQUENCIAL";
        }

        /// <summary>
        /// Método para verificar se o usuário que está acessando o MIT envio possui permissão para utilizar esta janela específica, relacionado ao tipo de conteúdo desta janela.
        /// </summary>
        /// <param name="tipoConteudoAtual"></param>
        /// <returns></returns>
        private bool UsuarioPossuiPermissao(TipoConteudoLight tipoConteudoAtual)
        {
            // With access control off every type is allowed; otherwise the type is mapped to an
            // access right that must be in the logged user's list.
            if (!Configuracao.ControleAcessoAtivo())
                return true;


            TipoAcessoEnum tipoAcessoJanela = ConverteEnumTipoConteudoParaTipoAcesso(tipoConteudoAtual);
            return InformacoesMIT.ListaAcessosUsuario.Contains(tipoAcessoJanela);
        }

        private static TipoAcessoEnum ConverteEnumTipoConteudoParaTipoAcesso(TipoConteudoLight tipoConteudoAtual)
        {
            TipoAcessoEnum tipoAcessoJanela;
            // Several content types share one right, e.g. every image and video type needs Midias.
            // A type without a case, such as CONFIG_SENHA, throws, so callers must not pass it.
            switch (tipoConteudoAtual)
            {
                case TipoConteudoLight.IMAGEM:
                case TipoConteudoLight.VIDEO:
                case TipoConteudoLight.MIDIA_NATIVA:
                case TipoConteudoLight.VIDEO_WALL_4K:
                case TipoConteudoLight.VIDEO_WALL:
                    tipoAcessoJanela = TipoAcessoEnum.Midias;
                    break;
                case TipoConteudoLight.TEXTO:
                case TipoConteudoLight.TEXTO_AUTOMATICO:
                case TipoConteudoLight.NOTICIA:
                    tipoAcessoJanela = TipoAcessoEnum.MidiaTexto;
                    break;
                case TipoConteudoLight.TAB_PRECO:
                    tipoAcessoJanela = TipoAcessoEnum.MidiaTabelaPreco;
                    break;
                case TipoConteudoLight.WEB_SITE:
                    tipoAcessoJanela = TipoAcessoEnum.MidiaWebSite;
                    break;
                case TipoConteudoLight.CARTAZ_VITRINE:
                    tipoAcessoJanela = TipoAcessoEnum.MidiaCartaz;
                    break;
                case TipoConteudoLight.DEPARTAMENTO:
                    tipoAcessoJanela = TipoAcessoEnum.MidiaDepto;
                    break;
                
                default:
                    throw new NotImplementedException("O cadastro deste conteúdo não foi implementado na classe frPopupSelecaoModeloLight, método ConverteEnumTipoConteudoParaTipoAcesso");
            }

            return tipoAcessoJanela;
        }

        private TipoConteudoLight TipoConteudoAtual()
        {
            // With nothing selected the result is -1 cast to the enum, which matches no content
            // type and makes every CONFIG_SENHA test false.
            if (cbTipoConteudo.SelectedItem == null)
                return (TipoConteudoLight)(-1);
            
            return ((ItemComboTipoConteudo)cbTipoConteudo.SelectedItem).Valor;
        }

        private void PreencheConteudosDoTipo(TipoConteudoLight tipoConteudo)
        {
            // The previous table is disposed and unbound before rebinding; every branch below
            // binds a DataTable, which this cast relies on.
            if (lstConteudo.DataSource != null)
            {
                ((DataTable)lstConteudo.DataSource).Dispose();
                lstConteudo.DataSource = null;
            }

            // Each type picks its data class, query, display column and key column; a type with no
            // branch, e.g. CONFIG_SENHA, leaves the list unbound.
            if (tipoConteudo == TipoConteudoLight.IMAGEM)
            {
                using (Midia img = new Midia())
                {
                    DataSet dts = img.SelecionaMidiaPorTipo(TipoMidia.Imagem);
                    lstConteudo.DataSource = dts.Tables[0];
                    lstConteudo.DisplayMember = "MID_DESCRICAO";
                    lstConteudo.ValueMember = "MID_SEQUENCIAL";
                }
            }
            else if (tipoConteudo == TipoConteudoLight.VIDEO_WALL_4K)
            {
                using (Midia img = new Midia())
                {
                    DataSet dts = img.SelecionaMidiaPorTipo(TipoMidia.TelaCheiaVideoWall);
                    lstConteudo.DataSource = dts.Tables[0];
                    lstConteudo.DisplayMember = "MID_DESCRICAO";
                    lstConteudo.ValueMember = "MID_SEQUENCIAL";
                }
            }
            else if (tipoConteudo == TipoConteudoLight.MIDIA_NATIVA)
            {
                using (ArquivoMidiaNativa img = new ArquivoMidiaNativa())
                {
                    img.StringConexao = FuncoesBanco.ObtemConnectionStringGlobal();
                    DataSet dts = img.SelecionaMidiaPorTipo();
                    lstConteudo.DataSource = dts.Tables[0];
                    lstConteudo.DisplayMember = "ARQ_DESCRICAO";
                    lstConteudo.ValueMember = "ARQ_SEQUENCIAL";
                }
            }
            else if (tipoConteudo == TipoConteudoLight.TEXTO_AUTOMATICO)
            {
                using (Noticia midiaNoticia = new Noticia())
                {
                    DataTable dtNoticias = midiaNoticia.SelecionaNoticiasPorTipo(TipoNoticia.TextoAutomaticoBackground, TipoNoticia.TextoAutomatico);
                    lstConteudo.DataSource = dtNoticias;
                    lstConteudo.DisplayMember = "NTC_TITULO";
                    lstConteudo.ValueMember = "NTC_SEQUENCIAL";
                }
            }
            else if (tipoConteudo == TipoConteudoLight.NOTICIA)
            {
                using (Noticia midiaNoticia = new Noticia())
                {
                    DataTable dtNoticias = midiaNoticia.SelecionaNoticiasPorTipo(TipoNoticia.Noticia);
                    DataTable dtComunicados = midiaNoticia.SelecionaNoticiasPorTipo(TipoNoticia.Comunicado);
                    // News and communiqués share the NTC columns, so merging gives one list
                    // holding both.
                    dtNoticias.Merge(dtComunicados);
                    lstConteudo.DataSource = dtNoticias;
                    lstConteudo.DisplayMember = "NTC_TITULO";
                    lstConteudo.ValueMember = "NTC_SEQUENCIAL";
                }
            }
            else if (tipoConteudo == TipoConteudoLight.VIDEO)
            {
                using (Midia img = new Midia())
                {
                    DataSet dts = img.SelecionaMidiaPorTipo(TipoMidia.Video, ".mp4");
                    lstConteudo.DataSource = dts.Tables[0];
                    lstConteudo.DisplayMember = "MID_DESCRICAO";
                    lstConteudo.ValueMember = "MID_SEQUENCIAL";
                }
            }
            else if (tipoConteudo == TipoConteudoLight.VIDEO_WALL)
            {
                using (Midia img = new Midia())
                {
                    DataSet dts = img.SelecionaMidiaPorTipo(TipoMidia.TelaCheiaPlayerVideoWall, ".mp4");
                    lstConteudo.DataSource = dts.Tables[0];
                    lstConteudo.DisplayMember = "MID_DESCRICAO";
                    lstConteudo.ValueMember = "MID_SEQUENCIAL";
                }
            }
            else if (tipoConteudo == TipoConteudoLight.TAB_PRECO)
            {
                using (TabelaPreco tbp = new TabelaPreco())
                {
                    System.Data.DataSet dts = tbp.ListaRegistros(false);
                    lstConteudo.DataSource = dts.Tables[0];
                    lstConteudo.DisplayMember = "TPR_DESCRICAO";
                    lstConteudo.ValueMember = "TPR_SEQUENCIAL";
                }
            }
            else if (tipoConteudo == TipoConteudoLight.TEXTO)
            {
                using (Noticia midiaNoticia = new Noticia())
                {
                    DataTable dtNoticias = midiaNoticia.SelecionaNoticiasPorTipo(TipoNoticia.Texto);
                    lstConteudo.DataSource = dtNoticias;
                    lstConteudo.DisplayMember = "NTC_TITULO";
                    lstConteudo.ValueMember = "NTC_SEQUENCIAL";
                }
            }
            else if (tipoConteudo == TipoConteudoLight.WEB_SITE)
            {
                using (ConteudoWebNegocio web = new ConteudoWebNegocio())
                {
                    System.Data.DataSet dts = web.ListaRegistros(false);
                    lstConteudo.DataSource = dts.Tables[0];
                    lstConteudo.DisplayMember = "WEB_DESCRICAO";
                    lstConteudo.ValueMember = "WEB_SEQUENCIAL";
                }
            }
            else if (tipoConteudo == TipoConteudoLight.CARTAZ_VITRINE)
            {
                using (Cartaz cartaz = new Cartaz())
                {
                    System.Data.DataSet dts = cartaz.ListaRegistros(false);
                    lstConteudo.DataSource = dts.Tables[0];
                    lstConteudo.DisplayMember = "CAR_DESCRICAO";
                    lstConteudo.ValueMember = "CAR_SEQUENCIAL";
                }
            }
            else if (tipoConteudo == TipoConteudoLight.DEPARTAMENTO)
            {
                using (Departamento web = new Departamento())
                {
                    System.Data.DataSet dts = web.ListaRegistros(false);
                    lstConteudo.DataSource = dts.Tables[0];
                    lstConteudo.DisplayMember = "DPT_NOME";
                    lstConteudo.ValueMember = "DPT_SEQUENCIAL";
                }
            } 

            // Reselects the region's current content when it has one; a SequencialConteudo of 0
            // means none.
            if (dadosConteudoSelecionado != null && dadosConteudoSelecionado.SequencialConteudo != 0)
                lstConteudo.SelectedValue = dadosConteudoSelecionado.SequencialConteudo;
        }

        /// <summary>
        /// Replays the stored items into the grid in list order, refreshing each description from
        /// its current record; when the lookup returns empty, the stored description is kept.
        /// </summary>
        private void MontaGrid()
        {
            dgRoteiro.Rows.Clear();

            if (DadosConteudoSelecionado.ConteudoCustomizado != null)
            {
                // Find returns only the first match, so at most one item with SequencialConteudo
                // -1 is dropped, and it is removed from the stored list itself, not only from the
                // grid.
                ConteudoCustomizado itemRemover = DadosConteudoSelecionado.ConteudoCustomizado.Find(o => o.SequencialConteudo == -1);
                if (itemRemover != null)
                    DadosConteudoSelecionado.ConteudoCustomizado.Remove(itemRemover);

                foreach (ConteudoCustomizado item in DadosConteudoSelecionado.ConteudoCustomizado)
                {
                    string tempDescricao = ObtemDescricaoAtualDoRegistro((TipoConteudoLight)item.TipoConteudo, item.SequencialConteudo.ToString());

                    if (!string.IsNullOrEmpty(tempDescricao))
                        item.DescricaoConteudo = tempDescricao;

                    AddRoteiro(item);
                }
            }
        }

        /// <summary>
        /// Prepares the password tab; the department combo is already bound by the type combo's
        /// handler. Stored items are replayed through PreencheConfigSenha, so with several items
        /// the last one's values remain. Without stored content MIT_PLAYER preselects the first
        /// department, or none when the list is empty, and other modes start with none.
        /// Model-specific rules then override individual controls.
        /// </summary>
        private void MontaConfiguracaoSenha()
        {
            cbDepartamento.Enabled = _tipoEnvioSenha != TipoEnvioSenhaEnum.MIT_PLAYER;
            btnDepartamento.Enabled = _tipoEnvioSenha != TipoEnvioSenhaEnum.MIT_PLAYER;
            cbExibePopUpSenha.Enabled = true;
            // The zone list must be filled before PreencheConfigSenha restores
            // ZonaUnicaSelecionada, which is an index into it.
            PreencheZonasPopup(_modelo);
            PermiteExibicaoDeOpcoesSenha();

            // Carregando dados

            if (DadosConteudoSelecionado.ConteudoCustomizado != null)
            {
                foreach (ConteudoCustomizado item in DadosConteudoSelecionado.ConteudoCustomizado)
                {
                    string tempDescricao = ObtemDescricaoAtualDoRegistro((TipoConteudoLight)item.TipoConteudo, item.SequencialConteudo.ToString());

                    if (!string.IsNullOrEmpty(tempDescricao))
                        item.DescricaoConteudo = tempDescricao;
                    
                    PreencheConfigSenha(item);
                }
            }
            else
            {
                // Se não houver nenhuma configuração e for MIT-Player já deixa o primeiro item do cb depto selecionado
                if (_tipoEnvioSenha == TipoEnvioSenhaEnum.MIT_PLAYER)
                    cbDepartamento.SelectedIndex = cbDepartamento.Items.Count > 0 ? 0 : -1;
                else
                    cbDepartamento.SelectedIndex = - 1;

            }

            // Especifico para o modelo 18 - configuração default padrão
            if (_modelo == ModeloGrade.MODELOLIGHT_17
                || _modelo == ModeloGrade.MODELOLIGHT_18
                || _modelo == ModeloGrade.MODELOLIGHT_20
                || _modelo == ModeloGrade.MODELOLIGHT_21
                || _modelo == ModeloGrade.MODELOLIGHT_23
                || _modelo == ModeloGrade.MODELOLIGHT_34)
            {
                // History is forced off for these models; unchecking raises the history handler,
                // which hides its sub-options.
                cbExibeHistoricoSenha.Enabled = false;
                cbExibeHistoricoSenha.Checked = false;
            }
            else if (_modelo == ModeloGrade.MODELOLIGHT_24)
            {
                // Modelo deixa oculto o titulo teclado/balança por padrão e desabilita o campo
                // para que o usuário não possa habilitar.
                chkOcultaTituloBal.Checked = true;
                chkOcultaTituloBal.Enabled = false;
                // Ficar oculto o historico de senhas
                cbExibeHistoricoSenha.Enabled = false;
                cbExibeHistoricoSenha.Checked = false;
            }
            else if(_modelo == ModeloGrade.MODELOLIGHT_33)
            {
                // For model 33 the hide-time option is usable only while the title is hidden.
                cbOcultarHorario.Enabled = chkOcultaTituloBal.Checked;
            }
            else if (_modelo == ModeloGrade.MODELOLIGHT_36 || _modelo == ModeloGrade.MODELOLIGHT_37)
            {
                // Re-applies the specific type enabling after the stored values were restored.
                TrataVisibilidadeDeExibicaoDeSenhaEspecifica();
            }
            else if (_modelo == ModeloGrade.MODELOLIGHT_38 || _modelo == ModeloGrade.MODELOLIGHT_39)
            {
                cbExibeHistoricoSenha.Enabled = false;
                cbExibeHistoricoSenha.Checked = false;
                TrataVisibilidadeDeExibicaoDeSenhaEspecifica();
            }
        }

        /// <summary>
        /// Setting Checked raises the matching handlers, so the order matters: the popup and zone
        /// checkboxes are set before the zone index, and chkHabilitaTipoSenha before the type
        /// index, because their handlers enable, disable or reset the dependent combo.
        /// cbExibeHistoricoSenha comes before the column count text because its handler rebinds the
        /// column options.
        /// </summary>
        private void PreencheConfigSenha(ConteudoCustomizado conteudoCustomizado)
        {
            cbDepartamento.SelectedValue = conteudoCustomizado.DepartamentoAssociado;
            chkOcultaTituloBal.Checked = conteudoCustomizado.OcultarTitulo;
            cbExibePopUpSenha.Checked = conteudoCustomizado.ExibePopUp;
            cbExibeHistoricoSenha.Checked = conteudoCustomizado.ExibeHistoricoSenha;
            cbOcultarHorario.Checked = conteudoCustomizado.OcultarHorarioHistorico;
            cbNumColunasHistorico.Text = conteudoCustomizado.NrColunasHistorico.ToString();
            coresLinhaGrid.CorFundo = Color.FromArgb(conteudoCustomizado.CorFundo);
            coresLinhaGrid.CorFundoAlternado = Color.FromArgb(conteudoCustomizado.CorFundoAlternado);
            chkExibePopupZona.Checked = conteudoCustomizado.ExibePopupZonaUnica;
            cbPopupZonaUnica.SelectedIndex = conteudoCustomizado.ZonaUnicaSelecionada;
            chkHabilitaTipoSenha.Checked = conteudoCustomizado.HabilitaExibicaoTipoEspecificoDeSenha;
            cbHabilitaSenhaEspecifica.SelectedIndex = conteudoCustomizado.TipoDeSenhaParaSerExibido;
        }

        /// <summary>
        /// Returns the current description or title of the record behind a stored item, looked up
        /// by that type's key column; returns an empty string when the record is not found or the
        /// type has no branch, such as CONFIG_SENHA or SELECIONADOS.
        /// </summary>
        private string ObtemDescricaoAtualDoRegistro(TipoConteudoLight tipoConteudo, string sequencial)
        {
            if (tipoConteudo == TipoConteudoLight.IMAGEM || tipoConteudo == TipoConteudoLight.VIDEO || tipoConteudo == TipoConteudoLight.VIDEO_WALL_4K || tipoConteudo == TipoConteudoLight.VIDEO_WALL)
            {
                using (Midia midia = new Midia())
                {
                    if (midia.Localiza("MID_SEQUENCIAL", sequencial, true))
                        return midia.Entidade.Descricao;
                }
            }
            else if (tipoConteudo == TipoConteudoLight.MIDIA_NATIVA)
            {
                using (ArquivoMidiaNativa midia = new ArquivoMidiaNativa())
                {
                    midia.StringConexao = FuncoesBanco.ObtemConnectionStringGlobal();
                    if (midia.Localiza("ARQ_SEQUENCIAL", sequencial, true))
                        return midia.Entidade.Descricao;
                }
            }
            else if (tipoConteudo == TipoConteudoLight.NOTICIA || tipoConteudo == TipoConteudoLight.TEXTO || tipoConteudo == TipoConteudoLight.TEXTO_AUTOMATICO)
            {
                using (Noticia noti = new Noticia())
                {
                    if (noti.Localiza("NTC_SEQUENCIAL", sequencial, true))
                        return noti.Entidade.Titulo;
                }
            }
            else if (tipoConteudo == TipoConteudoLight.TAB_PRECO)
            {
                using (TabelaPreco noti = new TabelaPreco())
                {
                    if (noti.Localiza("TPR_SEQUENCIAL", sequencial, true))
                        return noti.Entidade.Descricao;
                }
            }
            else if (tipoConteudo == TipoConteudoLight.WEB_SITE)
            {
                using (ConteudoWebNegocio noti = new ConteudoWebNegocio())
                {
                    if (noti.Localiza("WEB_SEQUENCIAL", sequencial, true))
                        return noti.Entidade.Descricao;
                }
            }
            else if (tipoConteudo == TipoConteudoLight.CARTAZ_VITRINE)
            {
                using (Cartaz noti = new Cartaz())
                {
                    if (noti.Localiza("CAR_SEQUENCIAL", sequencial, true))
                        return noti.Entidade.Descricao;
                }
            }
            else if (tipoConteudo == TipoConteudoLight.DEPARTAMENTO)
            {
                using (Departamento noti = new Departamento())
                {
                    if (noti.Localiza("DPT_SEQUENCIAL", sequencial, true))
                        return noti.Entidade.Nome;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Fills cbTipoConteudo with the allowed types in the order given, each shown by its enum
        /// description.
        /// </summary>
        private void PreencheTiposMidia()
        {
            cbTipoConteudo.Items.Clear();                     
            var lista = new List<ItemComboTipoConteudo>();

            foreach (TipoConteudoLight tipoConteudoPermitido in ConteudosPermitidos)
            {
                // A single CONFIG_SENHA entry switches the whole form to password mode.
                if (tipoConteudoPermitido == TipoConteudoLight.CONFIG_SENHA)
                    estaConfigurandoZonaSenha = true;
                
                lista.Add(new ItemComboTipoConteudo() { Texto = Enumerador.RecuperaDescricao(tipoConteudoPermitido), Valor = tipoConteudoPermitido });
            }

            // Display and value members are set before DataSource, so the binding uses them from
            // the start; binding then selects an item and raises SelectedIndexChanged.
            cbTipoConteudo.DisplayMember = "Texto";
            cbTipoConteudo.ValueMember = "Valor";
            cbTipoConteudo.DataSource = lista;

            //Seleciono sempre o primeiro item da lista.
            if (cbTipoConteudo.Items.Count > 0)
            {
                // SELECIONADOS (a saved roteiro) or -1 (a region never configured) selects the
                // first type; any other stored type is reselected by value.
                if (DadosConteudoSelecionado.TipoConteudo == (int)TipoConteudoLight.SELECIONADOS || DadosConteudoSelecionado.TipoConteudo == -1) // NEW REGION
                    cbTipoConteudo.SelectedIndex = 0;
                else
                    cbTipoConteudo.SelectedValue = (TipoConteudoLight)DadosConteudoSelecionado.TipoConteudo;
            }
        }

        /// <summary>
        /// Shows the watermarked preview of the selected native media file, or the placeholder
        /// image when the key is DBNull, with its size in the tooltip.
        /// </summary>
        void ExibePreviewImagemNativa()
        {
            object codigo = ((DataRowView)lstConteudo.SelectedItem)["ARQ_SEQUENCIAL"];
            Image preview;
            if (codigo == DBNull.Value)
            {
                preview = Properties.Resources.sem_imagem;
            }
            else
                preview = ArquivoMidiaNativa.SelecionaMidiaNativaComMarcaDaguaPorId(Convert.ToInt32(codigo));
            // The old image is disposed first, so each new selection releases the previous bitmap.
            if (picPreview.Image != null)
            {
                picPreview.Image.Dispose();
                picPreview.Image = null;
            }
            // Errors while assigning the image or reading its size are logged to the store
            // database and shown to the user.
            try
            {
                picPreview.Image = preview;
                string mensagem = string.Format("Tamanho: {0}x{1} pixels", picPreview.Image.Width, picPreview.Image.Height);
                toolTip.SetToolTip(picPreview, mensagem );
            }
            catch (Exception e)
            {
                string msg = string.Format("Não foi possível exibir preview para o arquivo de imagem {0}, certifique-se que o arquivo não está corrompido.\nO Ocorreu o erro [{1}]", codigo, e.Message);
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, msg, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Error);
                MessageBox.Show(msg, "Impossível carregar imagem", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

       
        /// <summary>
        /// Same flow as ExibePreviewImagemNativa, but the bitmap comes from ArquivoMidia for the
        /// logged store.
        /// </summary>
        void ExibePreviewImagem()
        {
            object codigo = ((DataRowView)lstConteudo.SelectedItem)["ARQ_SEQUENCIAL"];
            Image preview;
            
            if (codigo == DBNull.Value)
            {                
                preview = Properties.Resources.sem_imagem;
            }
            else
                preview = ArquivoMidia.ObtemArquivoImagem(Convert.ToInt32(codigo), InformacoesMIT.LojaLogadaConnectionString);

            if (picPreview.Image != null)
            {
                picPreview.Image.Dispose();
                picPreview.Image = null;
            }
            try
            {
                picPreview.Image = preview;
                string mensagem = string.Format("Tamanho: {0}x{1} pixels", picPreview.Image.Width, picPreview.Image.Height);
                toolTip.SetToolTip(picPreview, mensagem);
            }
            catch (Exception e)
            {
                string msg = string.Format("Não foi possível exibir preview para o arquivo de imagem {0}, certifique-se que o arquivo não está corrompido.\nO Ocorreu o erro [{1}]", codigo, e.Message);
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, msg, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Error);
                MessageBox.Show(msg, "Impossível carregar imagem", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Releases the last preview bitmap, since PictureBox does not dispose its Image.
        /// </summary>
        private void frPopupSelecaoModeloLight_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (picPreview.Image != null)
                picPreview.Image.Dispose();
        }

        /// <summary>
        /// Same as a double click, but warns when nothing is selected.
        /// </summary>
        private void btAssociar_Click(object sender, EventArgs e)
        {
            if (lstConteudo.SelectedIndex < 0)
            {
                MessageBox.Show("Você deve selecionar um conteúdo antes de confirmar.", "Selecione um conteúdo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Seleciona();            
        }

        /// <summary>
        /// Removes the focused row. An exclusive roteiro built through Seleciona holds a single
        /// row, so removing it empties the grid and clears the flag.
        /// </summary>
        private void btDesassociarItens_Click(object sender, EventArgs e)
        {
            if (dgRoteiro.CurrentRow != null)
            {
                dgRoteiro.Rows.Remove(dgRoteiro.CurrentRow);
                if (dgRoteiro.Rows.Count == 0)
                    RoteiroContemItemExclusivo = false;
            }
        }

        /// <summary>
        /// Example: rows A,B,C with C current call MovimentaLinhas(1,1); a row inserted at 1 gives
        /// A,new,B,C, it is filled from C, and C is removed, leaving A,C,B with focus on index 1.
        /// The first row cannot move up.
        /// </summary>
        private void btOrdenarParaCima_Click(object sender, EventArgs e)
        {
            if (dgRoteiro.CurrentRow != null && dgRoteiro.Rows.Count > 1)
                if (dgRoteiro.CurrentRow.Index != 0)
                    MovimentaLinhas(dgRoteiro.CurrentRow.Index - 1, dgRoteiro.CurrentRow.Index - 1);
        }

        /// <summary>
        /// Uses index + 2 because the current row still sits above the insert point until it is
        /// removed: A current in A,B,C calls MovimentaLinhas(2,1), giving A,B,new,C and then B,A,C
        /// with focus on index 1.
        /// </summary>
        private void btOrdenarParaBaixo_Click(object sender, EventArgs e)
        {
            if (dgRoteiro.CurrentRow != null && dgRoteiro.Rows.Count > 1)
                if (dgRoteiro.CurrentRow.Index != dgRoteiro.Rows.Count - 1)
                    MovimentaLinhas(dgRoteiro.CurrentRow.Index + 2, dgRoteiro.CurrentRow.Index + 1);            
        }

        /// <summary>
        /// InsertCopy adds a row at indiceRowParaInserir based on the current row, and the loops
        /// copy its cell values. The current row keeps its identity while indices shift, so
        /// CurrentRow.Index keeps pointing at the original until it is removed.
        /// </summary>
        void MovimentaLinhas(int indiceRowParaInserir, int indiceRowCorrente)
        {
            dgRoteiro.Rows.InsertCopy(dgRoteiro.CurrentRow.Index, indiceRowParaInserir);

            if (!_filtraDiasEnabled)
            {
                // With the filter off the grid has six columns; ColumnCount - 1 copies the first
                // five and skips the last, ROT_AGENDAMENTO, which AddRoteiro leaves empty in that
                // mode.
                for (int col = 0; col < dgRoteiro.ColumnCount - 1; col++)
                {
                    dgRoteiro.Rows[indiceRowParaInserir].Cells[col].Value =
                                        dgRoteiro.Rows[dgRoteiro.CurrentRow.Index].Cells[col].Value;
                }
            }
            else
            {
                // With the filter on, the first twelve columns (ROT_TIPO_IMAGE to ROT_D6) are
                // copied by index, the button column is skipped because it shows fixed text, and
                // the schedule cell is copied by name.
                for (int col = 0; col < CONSTANTES.QTD_COLUNAS_GRID; col++)
                {
                    dgRoteiro.Rows[indiceRowParaInserir].Cells[col].Value =
                                        dgRoteiro.Rows[dgRoteiro.CurrentRow.Index].Cells[col].Value;
                }
                dgRoteiro.Rows[indiceRowParaInserir].Cells[CONSTANTES.ROT_AGENDAMENTO].Value =
                                    dgRoteiro.Rows[dgRoteiro.CurrentRow.Index].Cells[CONSTANTES.ROT_AGENDAMENTO].Value;
            }

            dgRoteiro.Rows.Remove(dgRoteiro.CurrentRow);
            // Focus lands on the moved row, so repeated clicks keep moving the same item.
            dgRoteiro.CurrentCell = dgRoteiro.Rows[indiceRowCorrente].Cells[0];
        }

        /// <summary>
        /// Asks before emptying the grid and clears the exclusive flag along with it.
        /// </summary>
        private void btnLimpar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja realmente apagar o roteiro ?", "Notificação do MIT", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                RoteiroContemItemExclusivo = false;
                dgRoteiro.Rows.Clear();
            }
        }

        /// <summary>
        /// Resets the register caption, then previews the selection for IMAGEM and MIDIA_NATIVA;
        /// only MIDIA_NATIVA renames the button.
        /// </summary>
        private void lstConteudo_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tipoConteudo = this.TipoConteudoAtual();
            btnCadastrar.Text = "Cadastrar...";

            if (lstConteudo.SelectedItem != null)
            {
                if (tipoConteudo == TipoConteudoLight.IMAGEM)
                    ExibePreviewImagem();

                else if (tipoConteudo == TipoConteudoLight.MIDIA_NATIVA)
                {
                    btnCadastrar.Text = "Visualizar...";
                    ExibePreviewImagemNativa(); // Preview do arquivo vem do banco nao é possível acesso direto.
                }
            }
        }
        
        /// <summary>
        /// Opens the department registration, reloads the combo and restores the previous selection
        /// by value when there was one.
        /// </summary>
        private void btnDepartamento_Click(object sender, EventArgs e)
        {
            int? deptoSelecionado = ((int?)cbDepartamento.SelectedValue);
            using (frCadDepartamento cadDepto = new frCadDepartamento())
            {
                
                cadDepto.ShowDialog();
            }
            PreencheDepartamento();
            if (deptoSelecionado != null)
                cbDepartamento.SelectedValue = deptoSelecionado;

        }

        /// <summary>
        /// Only clicks on the advanced options column inside a data row open the scheduling dialog;
        /// header clicks come with row index -1. The row's type and stored JSON options are passed
        /// in, and after the dialog closes its options are serialized back into the hidden cell
        /// whatever way it was closed.
        /// </summary>
        private void dgRoteiro_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if(dgRoteiro.Columns[e.ColumnIndex].Name == CONSTANTES.ROT_OPCOES_AVANCADAS)
            {
                if(e.RowIndex != -1)
                {
                    using (frAgendamentoAvancado frAgendamentoAvancado = new frAgendamentoAvancado())
                    {
                        frAgendamentoAvancado.TipoConteudo = (TipoConteudoLight)dgRoteiro.Rows[e.RowIndex].Cells[CONSTANTES.ROT_TIPO].Value;
                        if (dgRoteiro.Rows[e.RowIndex].Cells[CONSTANTES.ROT_AGENDAMENTO].Value != null)
                            frAgendamentoAvancado.OpcoesAgendamento = JsonConvert.DeserializeObject<OpcoesAgendamento>(dgRoteiro.Rows[e.RowIndex].Cells[CONSTANTES.ROT_AGENDAMENTO].Value.ToString());
                        frAgendamentoAvancado.ShowDialog();
                        dgRoteiro.Rows[e.RowIndex].Cells[CONSTANTES.ROT_AGENDAMENTO].Value = JsonConvert.SerializeObject(frAgendamentoAvancado.OpcoesAgendamento);
                    }
                }
            }
        }

        /// <summary>
        /// Resets department, popup, hidden title and history; the other password settings keep
        /// their values.
        /// </summary>
        private void btLimparSenha_Click(object sender, EventArgs e)
        {
            cbDepartamento.SelectedIndex = -1;
            cbExibePopUpSenha.Checked = false;
            chkOcultaTituloBal.Checked = false;
            cbExibeHistoricoSenha.Checked = false;
        }      

        /// <summary>
        /// Rebuilds everything that depends on the history checkbox and makes sure a column count
        /// is chosen after the options were rebound.
        /// </summary>
        private void cbExibeHistoricoSenha_CheckedChanged(object sender, EventArgs e)
        {
            AjustaVisibilidadeConfiguracaoHistorico();
            AjustaQtdMaximaSenhasHistorico();
            AjustaEstadoOcultarHorario();
            TrataVisibilidadeDeExibicaoDeSenhaEspecifica();
            if (cbNumColunasHistorico.SelectedIndex == -1)
                cbNumColunasHistorico.SelectedIndex = 0;
        }

        /// <summary>
        /// Hiding the title changes both the allowed column counts and whether the hide-time option
        /// can be used.
        /// </summary>
        private void chkOcultaTituloBal_CheckedChanged(object sender, EventArgs e)
        {
            AjustaQtdMaximaSenhasHistorico();
            AjustaEstadoOcultarHorario();
        }

        private void cbOcultarHorario_CheckedChanged(object sender, EventArgs e)
        {
            AjustaQtdMaximaSenhasHistorico();
        }

        /// <summary>
        /// The hide-time option, column count and both color buttons with their preview are visible
        /// only while history is shown.
        /// </summary>
        private void AjustaVisibilidadeConfiguracaoHistorico()
        {
            var exibeHistorico = cbExibeHistoricoSenha.Checked;

            cbOcultarHorario.Visible = exibeHistorico;

            lbNumColunasHistorico.Visible = exibeHistorico;
            cbNumColunasHistorico.Visible = exibeHistorico;
            btnCorFundoSenhaAlternada.Visible = exibeHistorico;
            btCorSenhaDegrade.Visible = exibeHistorico;
            lbCorSenhaDegrade.Visible = exibeHistorico;
        }

        /// <summary>
        /// Rebinds the column count options: with both title and time hidden the choices are 2 or 3
        /// (only 2 for model 33); in every other case only 1. Rebinding replaces the designer's
        /// items 1, 2 and 3, and MontaConteudoSenha reads the count from the combo text.
        /// </summary>
        private void AjustaQtdMaximaSenhasHistorico()
        {
            var listaQtdMaxSenhaHistorico = new List<int>();

            if (chkOcultaTituloBal.Checked && cbOcultarHorario.Checked)
            {
                if (_modelo == ModeloGrade.MODELOLIGHT_33)
                    listaQtdMaxSenhaHistorico.Add(2);
                else
                    listaQtdMaxSenhaHistorico.AddRange(new int[2] { 2, 3 });
            }
            else
                listaQtdMaxSenhaHistorico.Add(1);

            cbNumColunasHistorico.DataSource = listaQtdMaxSenhaHistorico;
        }

        /// <summary>
        /// Se exibir histórico de senha estiver true
        /// - Se oculta o título estiver false desabilita o check e desmarca
        /// - Se oculta o título estiver true, só habilita se o historico de senha estiver habilitado
        /// </summary>
        private void AjustaEstadoOcultarHorario()
        {
            // Model 33: hiding the title enables the option and unchecks it, while showing the
            // title checks and locks it. Other models: the option is usable only with the title
            // hidden and is unchecked whenever the title shows.
            if(_modelo == ModeloGrade.MODELOLIGHT_33)
            {
                cbOcultarHorario.Checked = !chkOcultaTituloBal.Checked;
                cbOcultarHorario.Enabled = chkOcultaTituloBal.Checked;
            }
            else
            {
                cbOcultarHorario.Enabled = chkOcultaTituloBal.Checked;

                if (!chkOcultaTituloBal.Checked)
                    cbOcultarHorario.Checked = chkOcultaTituloBal.Checked;
            }
        }

        /// <summary>
        /// Draws the two-band color preview: the label's back color fills the top half, a rectangle
        /// from a = Height / 2 fills the lower half with the alternate color, and MIT is drawn
        /// centered in corTexto. A height of 39 gives a = 19, so the band covers rows 19 to 38. The
        /// label text is cleared so only this drawing shows.
        /// </summary>
        private void DesenhaFundoDuasCoresLabel(PaintEventArgs e, Label lbl, Color corFundo, Color corAlternada, Color corTexto)
        {
            lbl.Text = string.Empty;
            lbl.BackColor = corFundo;

            int a = lbl.Height / 2;
            int largura = 5;
            int margemEsquerda = lbl.Width / 2;
            Point[] pnts = new Point[4];
            Color sombra = Color.FromArgb
                        (corFundo.A,
                        (byte) Math.Max(corFundo.R - 40, 0),
                        (byte) Math.Max(corFundo.G - 40, 0),
                        (byte) Math.Max(corFundo.B - 40, 0));

            // Height a + 1 keeps an odd label height from leaving an unpainted bottom row.
            Rectangle retangulo = new Rectangle(0, a, lbl.Width, a+1);

            using (SolidBrush skyblueBrush = new SolidBrush(corAlternada))
            {
                e.Graphics.FillRectangle(skyblueBrush, retangulo);
            }

            // Create string to draw.
            using (StringFormat sf = new StringFormat())
            {
                // Define how the brush will behave with the graphics object.
                sf.Alignment = StringAlignment.Center;

                using (SolidBrush fontBrush = new SolidBrush(corTexto))
                    e.Graphics.DrawString("MIT", lbl.Font, fontBrush, lbl.ClientRectangle, sf);
            }
        }

        private void lbCorSenhaDegrade_Paint(object sender, PaintEventArgs e)
        {
            Label lbl = (Label)sender;

            // Empty colors default to black and are written back into coresLinhaGrid, so black is
            // saved until a color is picked.
            coresLinhaGrid.CorFundo = coresLinhaGrid.CorFundo.IsEmpty ? Color.Black : coresLinhaGrid.CorFundo; 
            coresLinhaGrid.CorFundoAlternado = coresLinhaGrid.CorFundoAlternado.IsEmpty? Color.Black : coresLinhaGrid.CorFundoAlternado;

            this.DesenhaFundoDuasCoresLabel(e, lbl, coresLinhaGrid.CorFundo, coresLinhaGrid.CorFundoAlternado, Color.Red);
        }

        /// <summary>
        /// Picks the main background color starting from the current one; a confirmed choice
        /// repaints the preview label.
        /// </summary>
        private void btCorSenhaDegrade_Click(object sender, EventArgs e)
        {
            var dlg = new System.Windows.Forms.ColorDialog();
            dlg.AllowFullOpen = true;
            dlg.FullOpen = true;
            dlg.Color = coresLinhaGrid.CorFundo;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                coresLinhaGrid.CorFundo = dlg.Color;
                lbCorSenhaDegrade.Invalidate();
            }
        }

        /// <summary>
        /// Picks the alternate background color in the same way.
        /// </summary>
        private void btnCorFundoSenhaAlternada_Click(object sender, EventArgs e)
        {
            var dlg = new System.Windows.Forms.ColorDialog();
            dlg.AllowFullOpen = true;
            dlg.FullOpen = true;
            dlg.Color = coresLinhaGrid.CorFundoAlternado;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                coresLinhaGrid.CorFundoAlternado = dlg.Color;
                lbCorSenhaDegrade.Invalidate();
            }
        }

        /// <summary>
        /// The single-zone popup is offered only when the digital popup is on and RecuperaVideoWall
        /// is true for the model; otherwise it is unchecked and its zone cleared.
        /// </summary>
        private void cbExibePopUpSenha_CheckedChanged(object sender, EventArgs e)
        {
            if (cbExibePopUpSenha.Checked && Enumerador.RecuperaVideoWall(_modelo))
            {
                chkExibePopupZona.Enabled = true;
            }
            else
            {
                chkExibePopupZona.Enabled = false;
                chkExibePopupZona.Checked = false;
                cbPopupZonaUnica.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Checking selects the first zone by default; unchecking only disables the combo and
        /// leaves its index for MontaConteudoSenha to store.
        /// </summary>
        private void chkExibePopupZona_CheckedChanged(object sender, EventArgs e)
        {
            if (chkExibePopupZona.Checked)
            {
                cbPopupZonaUnica.Enabled = true;
                cbPopupZonaUnica.SelectedIndex = 0;
            }
            else
                cbPopupZonaUnica.Enabled = false;
        }

        /// <summary>
        /// Handler of chkHabilitaTipoSenha.
        /// </summary>
        private void chkExibeOpcoesSenha_CheckedChanged(object sender, EventArgs e)
        {
            PermiteExibicaoDeOpcoesSenha();        
        }

        /// <summary>
        /// Clearing the type index on disable makes ValidaModelosTipoEspecificoSenha and
        /// MontaConteudoSenha see -1.
        /// </summary>
        private void PermiteExibicaoDeOpcoesSenha()
        {
            if (chkHabilitaTipoSenha.Checked)
            {
                cbHabilitaSenhaEspecifica.Enabled = true;
            }
            else
            {
                cbHabilitaSenhaEspecifica.Enabled = false;
                cbHabilitaSenhaEspecifica.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Lists the zones a popup may use, taken from the model's initial region definitions:
        /// descriptions containing SENHA once upper-cased, or containing ZONA but not Rodapé as
        /// written. ZonaUnicaSelecionada stores the combo index, so it depends on this order.
        /// </summary>
        private void PreencheZonasPopup(ModeloGrade modeloCarregado)
        {
            Modelo ModeloCarregado = DetalhesModeloLight.ObtemDefinicoesIniciaisDoModelo(modeloCarregado);
            cbPopupZonaUnica.Items.Clear();

            foreach(Regiao regiao in ModeloCarregado.Regioes)
            {
                if (((RegiaoImplementation)regiao).Descricao.ToUpper().Contains("SENHA") ||
                    (((RegiaoImplementation)regiao).Descricao.Contains("ZONA")) && !((RegiaoImplementation)regiao).Descricao.Contains("Rodapé"))
                    cbPopupZonaUnica.Items.Add(((RegiaoImplementation)regiao).Descricao);
            }
        }

        /// <summary>
        /// The specific password type options exist only for models 36 to 39; for every other model
        /// they are unchecked, disabled and cleared.
        /// </summary>
        private void TrataVisibilidadeDeExibicaoDeSenhaEspecifica()
        {
            if(_modelo == ModeloGrade.MODELOLIGHT_36
                || _modelo == ModeloGrade.MODELOLIGHT_37
                || _modelo == ModeloGrade.MODELOLIGHT_38
                || _modelo == ModeloGrade.MODELOLIGHT_39)
            {
                chkHabilitaTipoSenha.Enabled = true;
                if(chkHabilitaTipoSenha.Checked)
                    cbHabilitaSenhaEspecifica.Enabled = true;
                else
                {
                    cbHabilitaSenhaEspecifica.Enabled = false;
                    cbHabilitaSenhaEspecifica.SelectedIndex = -1;
                }
            }
            else
            {
                chkHabilitaTipoSenha.Enabled = false;
                chkHabilitaTipoSenha.Checked = false;
                cbHabilitaSenhaEspecifica.Enabled = false;
                cbHabilitaSenhaEspecifica.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Libera os recursos usados.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container, which holds the tooltip and the image
            // list.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Grid column order matters: ROT_TIPO_IMAGE to ROT_D6 are indices 0 to 11
        /// for MovimentaLinhas, followed by the button column and the hidden ROT_AGENDAMENTO.
        /// lstImageTipo keys follow the tipoConteudo{n}.png pattern used by ObtemImagem, and the
        /// item order of cbHabilitaSenhaEspecifica is the type index stored and cast in
        /// ObtemPrefixoTipoSenha.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frPopupSelecaoModeloLight));
            this.lstConteudo = new System.Windows.Forms.ListBox();
            this.cbTipoConteudo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCadastrar = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlConteudoTipo = new System.Windows.Forms.Panel();
            this.gbPreviwer = new System.Windows.Forms.GroupBox();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btAssociar = new System.Windows.Forms.Button();
            this.btDesassociarItens = new System.Windows.Forms.Button();
            this.chkOcultaTituloBal = new System.Windows.Forms.CheckBox();
            this.grpDepto = new System.Windows.Forms.GroupBox();
            this.btnDepartamento = new System.Windows.Forms.Button();
            this.cbDepartamento = new System.Windows.Forms.ComboBox();
            this.btOrdenarParaBaixo = new System.Windows.Forms.Button();
            this.btOrdenarParaCima = new System.Windows.Forms.Button();
            this.dgRoteiro = new System.Windows.Forms.DataGridView();
            this.ROT_TIPO_IMAGE = new System.Windows.Forms.DataGridViewImageColumn();
            this.ROT_TIPO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ROT_COD_SEQUENCIAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ROT_DESCRICAO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ROT_TEMPO = new Alnolor.MIT.Comuns.TimeColumn();
            this.ROT_D0 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ROT_D1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ROT_D2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ROT_D3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ROT_D4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ROT_D5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ROT_D6 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ROT_OPCOES_AVANCADAS = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ROT_AGENDAMENTO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnLimpar = new System.Windows.Forms.Button();
            this.btnSelecionar = new System.Windows.Forms.Button();
            this.lstImageTipo = new System.Windows.Forms.ImageList(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timeColumn1 = new Alnolor.MIT.Comuns.TimeColumn();
            this.tcConfiguracoes = new System.Windows.Forms.TabControl();
            this.tpRoteiro = new System.Windows.Forms.TabPage();
            this.tpConfigSenha = new System.Windows.Forms.TabPage();
            this.cbHabilitaSenhaEspecifica = new System.Windows.Forms.ComboBox();
            this.chkHabilitaTipoSenha = new System.Windows.Forms.CheckBox();
            this.cbPopupZonaUnica = new System.Windows.Forms.ComboBox();
            this.chkExibePopupZona = new System.Windows.Forms.CheckBox();
            this.btnCorFundoSenhaAlternada = new System.Windows.Forms.Button();
            this.btCorSenhaDegrade = new System.Windows.Forms.Button();
            this.lbCorSenhaDegrade = new System.Windows.Forms.Label();
            this.lbNumColunasHistorico = new System.Windows.Forms.Label();
            this.cbOcultarHorario = new System.Windows.Forms.CheckBox();
            this.cbNumColunasHistorico = new System.Windows.Forms.ComboBox();
            this.cbExibeHistoricoSenha = new System.Windows.Forms.CheckBox();
            this.btLimparSenha = new System.Windows.Forms.Button();
            this.cbExibePopUpSenha = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.pnlConteudoTipo.SuspendLayout();
            this.gbPreviwer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.grpDepto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRoteiro)).BeginInit();
            this.tcConfiguracoes.SuspendLayout();
            this.tpRoteiro.SuspendLayout();
            this.tpConfigSenha.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstConteudo
            // 
            this.lstConteudo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstConteudo.FormattingEnabled = true;
            this.lstConteudo.ItemHeight = 16;
            this.lstConteudo.Location = new System.Drawing.Point(0, 0);
            this.lstConteudo.Margin = new System.Windows.Forms.Padding(0);
            this.lstConteudo.Name = "lstConteudo";
            this.lstConteudo.Size = new System.Drawing.Size(303, 250);
            this.lstConteudo.TabIndex = 2;
            this.lstConteudo.SelectedIndexChanged += new System.EventHandler(this.lstConteudo_SelectedIndexChanged);
            this.lstConteudo.DoubleClick += new System.EventHandler(this.lstConteudo_DoubleClick);
            // 
            // cbTipoConteudo
            // 
            this.cbTipoConteudo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTipoConteudo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTipoConteudo.FormattingEnabled = true;
            this.cbTipoConteudo.Location = new System.Drawing.Point(147, 20);
            this.cbTipoConteudo.Margin = new System.Windows.Forms.Padding(4);
            this.cbTipoConteudo.Name = "cbTipoConteudo";
            this.cbTipoConteudo.Size = new System.Drawing.Size(176, 24);
            this.cbTipoConteudo.TabIndex = 1;
            this.cbTipoConteudo.SelectedIndexChanged += new System.EventHandler(this.cbTipoConteudo_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 23);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tipo de Conteúdo";
            // 
            // btnCadastrar
            // 
            this.btnCadastrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCadastrar.Location = new System.Drawing.Point(185, 500);
            this.btnCadastrar.Margin = new System.Windows.Forms.Padding(4);
            this.btnCadastrar.Name = "btnCadastrar";
            this.btnCadastrar.Size = new System.Drawing.Size(139, 31);
            this.btnCadastrar.TabIndex = 4;
            this.btnCadastrar.Text = "Cadastrar...";
            this.btnCadastrar.UseVisualStyleBackColor = true;
            this.btnCadastrar.Click += new System.EventHandler(this.btnCadastrar_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlConteudoTipo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnCadastrar);
            this.panel1.Controls.Add(this.cbTipoConteudo);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(353, 545);
            this.panel1.TabIndex = 0;
            // 
            // pnlConteudoTipo
            // 
            this.pnlConteudoTipo.Controls.Add(this.lstConteudo);
            this.pnlConteudoTipo.Controls.Add(this.gbPreviwer);
            this.pnlConteudoTipo.Location = new System.Drawing.Point(21, 50);
            this.pnlConteudoTipo.Margin = new System.Windows.Forms.Padding(4);
            this.pnlConteudoTipo.Name = "pnlConteudoTipo";
            this.pnlConteudoTipo.Size = new System.Drawing.Size(303, 443);
            this.pnlConteudoTipo.TabIndex = 6;
            // 
            // gbPreviwer
            // 
            this.gbPreviwer.Controls.Add(this.picPreview);
            this.gbPreviwer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbPreviwer.Location = new System.Drawing.Point(0, 250);
            this.gbPreviwer.Margin = new System.Windows.Forms.Padding(4);
            this.gbPreviwer.Name = "gbPreviwer";
            this.gbPreviwer.Padding = new System.Windows.Forms.Padding(4);
            this.gbPreviwer.Size = new System.Drawing.Size(303, 193);
            this.gbPreviwer.TabIndex = 5;
            this.gbPreviwer.TabStop = false;
            this.gbPreviwer.Text = "Preview";
            // 
            // picPreview
            // 
            this.picPreview.BackColor = System.Drawing.Color.White;
            this.picPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPreview.Location = new System.Drawing.Point(5, 33);
            this.picPreview.Margin = new System.Windows.Forms.Padding(4);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(289, 152);
            this.picPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPreview.TabIndex = 18;
            this.picPreview.TabStop = false;
            // 
            // btAssociar
            // 
            this.btAssociar.Image = global::MIT_MAN.Properties.Resources.arrow_right;
            this.btAssociar.Location = new System.Drawing.Point(9, 167);
            this.btAssociar.Margin = new System.Windows.Forms.Padding(4);
            this.btAssociar.Name = "btAssociar";
            this.btAssociar.Size = new System.Drawing.Size(41, 39);
            this.btAssociar.TabIndex = 13;
            this.btAssociar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.btAssociar, "Associar");
            this.btAssociar.UseVisualStyleBackColor = true;
            this.btAssociar.Click += new System.EventHandler(this.btAssociar_Click);
            // 
            // btDesassociarItens
            // 
            this.btDesassociarItens.Image = global::MIT_MAN.Properties.Resources.arrow_left;
            this.btDesassociarItens.Location = new System.Drawing.Point(9, 214);
            this.btDesassociarItens.Margin = new System.Windows.Forms.Padding(4);
            this.btDesassociarItens.Name = "btDesassociarItens";
            this.btDesassociarItens.Size = new System.Drawing.Size(41, 39);
            this.btDesassociarItens.TabIndex = 14;
            this.btDesassociarItens.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.btDesassociarItens, "Desassociar");
            this.btDesassociarItens.UseVisualStyleBackColor = true;
            this.btDesassociarItens.Click += new System.EventHandler(this.btDesassociarItens_Click);
            // 
            // chkOcultaTituloBal
            // 
            this.chkOcultaTituloBal.AutoSize = true;
            this.chkOcultaTituloBal.Location = new System.Drawing.Point(21, 247);
            this.chkOcultaTituloBal.Margin = new System.Windows.Forms.Padding(4);
            this.chkOcultaTituloBal.Name = "chkOcultaTituloBal";
            this.chkOcultaTituloBal.Size = new System.Drawing.Size(209, 20);
            this.chkOcultaTituloBal.TabIndex = 28;
            this.chkOcultaTituloBal.Text = "Ocultar título Teclado/Balança";
            this.chkOcultaTituloBal.UseVisualStyleBackColor = true;
            this.chkOcultaTituloBal.CheckedChanged += new System.EventHandler(this.chkOcultaTituloBal_CheckedChanged);
            // 
            // grpDepto
            // 
            this.grpDepto.Controls.Add(this.btnDepartamento);
            this.grpDepto.Controls.Add(this.cbDepartamento);
            this.grpDepto.Location = new System.Drawing.Point(21, 52);
            this.grpDepto.Margin = new System.Windows.Forms.Padding(4);
            this.grpDepto.Name = "grpDepto";
            this.grpDepto.Padding = new System.Windows.Forms.Padding(4);
            this.grpDepto.Size = new System.Drawing.Size(675, 79);
            this.grpDepto.TabIndex = 26;
            this.grpDepto.TabStop = false;
            this.grpDepto.Text = "Departamento Associado:";
            // 
            // btnDepartamento
            // 
            this.btnDepartamento.Image = global::MIT_MAN.Properties.Resources.Departamentos_16;
            this.btnDepartamento.Location = new System.Drawing.Point(399, 32);
            this.btnDepartamento.Margin = new System.Windows.Forms.Padding(4);
            this.btnDepartamento.Name = "btnDepartamento";
            this.btnDepartamento.Size = new System.Drawing.Size(251, 28);
            this.btnDepartamento.TabIndex = 2;
            this.btnDepartamento.Text = "Departamentos...";
            this.btnDepartamento.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDepartamento.UseVisualStyleBackColor = true;
            this.btnDepartamento.Click += new System.EventHandler(this.btnDepartamento_Click);
            // 
            // cbDepartamento
            // 
            this.cbDepartamento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDepartamento.FormattingEnabled = true;
            this.cbDepartamento.Location = new System.Drawing.Point(23, 34);
            this.cbDepartamento.Margin = new System.Windows.Forms.Padding(4);
            this.cbDepartamento.Name = "cbDepartamento";
            this.cbDepartamento.Size = new System.Drawing.Size(320, 24);
            this.cbDepartamento.TabIndex = 0;
            // 
            // btOrdenarParaBaixo
            // 
            this.btOrdenarParaBaixo.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btOrdenarParaBaixo.Image = global::MIT_MAN.Properties.Resources.arrow_down;
            this.btOrdenarParaBaixo.Location = new System.Drawing.Point(59, 404);
            this.btOrdenarParaBaixo.Margin = new System.Windows.Forms.Padding(4);
            this.btOrdenarParaBaixo.Name = "btOrdenarParaBaixo";
            this.btOrdenarParaBaixo.Size = new System.Drawing.Size(97, 31);
            this.btOrdenarParaBaixo.TabIndex = 11;
            this.btOrdenarParaBaixo.Text = "Abaixo";
            this.btOrdenarParaBaixo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btOrdenarParaBaixo.UseVisualStyleBackColor = true;
            this.btOrdenarParaBaixo.Click += new System.EventHandler(this.btOrdenarParaBaixo_Click);
            // 
            // btOrdenarParaCima
            // 
            this.btOrdenarParaCima.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btOrdenarParaCima.Image = global::MIT_MAN.Properties.Resources.arrow_up;
            this.btOrdenarParaCima.Location = new System.Drawing.Point(164, 404);
            this.btOrdenarParaCima.Margin = new System.Windows.Forms.Padding(4);
            this.btOrdenarParaCima.Name = "btOrdenarParaCima";
            this.btOrdenarParaCima.Size = new System.Drawing.Size(97, 31);
            this.btOrdenarParaCima.TabIndex = 12;
            this.btOrdenarParaCima.Text = "Acima";
            this.btOrdenarParaCima.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btOrdenarParaCima.UseVisualStyleBackColor = true;
            this.btOrdenarParaCima.Click += new System.EventHandler(this.btOrdenarParaCima_Click);
            // 
            // dgRoteiro
            // 
            this.dgRoteiro.AllowUserToAddRows = false;
            this.dgRoteiro.AllowUserToDeleteRows = false;
            this.dgRoteiro.AllowUserToResizeColumns = false;
            this.dgRoteiro.AllowUserToResizeRows = false;
            this.dgRoteiro.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgRoteiro.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgRoteiro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgRoteiro.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ROT_TIPO_IMAGE,
            this.ROT_TIPO,
            this.ROT_COD_SEQUENCIAL,
            this.ROT_DESCRICAO,
            this.ROT_TEMPO,
            this.ROT_D0,
            this.ROT_D1,
            this.ROT_D2,
            this.ROT_D3,
            this.ROT_D4,
            this.ROT_D5,
            this.ROT_D6,
            this.ROT_OPCOES_AVANCADAS,
            this.ROT_AGENDAMENTO});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgRoteiro.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgRoteiro.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgRoteiro.Location = new System.Drawing.Point(59, 54);
            this.dgRoteiro.Margin = new System.Windows.Forms.Padding(4);
            this.dgRoteiro.Name = "dgRoteiro";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgRoteiro.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgRoteiro.RowHeadersVisible = false;
            this.dgRoteiro.RowHeadersWidth = 62;
            this.dgRoteiro.Size = new System.Drawing.Size(647, 342);
            this.dgRoteiro.TabIndex = 10;
            this.dgRoteiro.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgRoteiro_CellClick);
            // 
            // ROT_TIPO_IMAGE
            // 
            this.ROT_TIPO_IMAGE.HeaderText = "Tipo";
            this.ROT_TIPO_IMAGE.MinimumWidth = 8;
            this.ROT_TIPO_IMAGE.Name = "ROT_TIPO_IMAGE";
            this.ROT_TIPO_IMAGE.ReadOnly = true;
            this.ROT_TIPO_IMAGE.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ROT_TIPO_IMAGE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ROT_TIPO_IMAGE.Width = 40;
            // 
            // ROT_TIPO
            // 
            this.ROT_TIPO.HeaderText = "Tipo";
            this.ROT_TIPO.MinimumWidth = 8;
            this.ROT_TIPO.Name = "ROT_TIPO";
            this.ROT_TIPO.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ROT_TIPO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ROT_TIPO.Visible = false;
            this.ROT_TIPO.Width = 40;
            // 
            // ROT_COD_SEQUENCIAL
            // 
            this.ROT_COD_SEQUENCIAL.HeaderText = "Sequencial";
            this.ROT_COD_SEQUENCIAL.MinimumWidth = 8;
            this.ROT_COD_SEQUENCIAL.Name = "ROT_COD_SEQUENCIAL";
            this.ROT_COD_SEQUENCIAL.Visible = false;
            this.ROT_COD_SEQUENCIAL.Width = 150;
            // 
            // ROT_DESCRICAO
            // 
            this.ROT_DESCRICAO.HeaderText = "Descrição";
            this.ROT_DESCRICAO.MinimumWidth = 8;
            this.ROT_DESCRICAO.Name = "ROT_DESCRICAO";
            this.ROT_DESCRICAO.ReadOnly = true;
            this.ROT_DESCRICAO.Width = 150;
            // 
            // ROT_TEMPO
            // 
            this.ROT_TEMPO.HeaderText = "Tempo";
            this.ROT_TEMPO.MinimumWidth = 8;
            this.ROT_TEMPO.Name = "ROT_TEMPO";
            this.ROT_TEMPO.Width = 80;
            // 
            // ROT_D0
            // 
            this.ROT_D0.HeaderText = "D";
            this.ROT_D0.MinimumWidth = 8;
            this.ROT_D0.Name = "ROT_D0";
            this.ROT_D0.Width = 20;
            // 
            // ROT_D1
            // 
            this.ROT_D1.HeaderText = "S";
            this.ROT_D1.MinimumWidth = 8;
            this.ROT_D1.Name = "ROT_D1";
            this.ROT_D1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ROT_D1.Width = 20;
            // 
            // ROT_D2
            // 
            this.ROT_D2.HeaderText = "T";
            this.ROT_D2.MinimumWidth = 8;
            this.ROT_D2.Name = "ROT_D2";
            this.ROT_D2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ROT_D2.Width = 20;
            // 
            // ROT_D3
            // 
            this.ROT_D3.HeaderText = "Q";
            this.ROT_D3.MinimumWidth = 8;
            this.ROT_D3.Name = "ROT_D3";
            this.ROT_D3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ROT_D3.Width = 20;
            // 
            // ROT_D4
            // 
            this.ROT_D4.HeaderText = "Q";
            this.ROT_D4.MinimumWidth = 8;
            this.ROT_D4.Name = "ROT_D4";
            this.ROT_D4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ROT_D4.Width = 20;
            // 
            // ROT_D5
            // 
            this.ROT_D5.HeaderText = "S";
            this.ROT_D5.MinimumWidth = 8;
            this.ROT_D5.Name = "ROT_D5";
            this.ROT_D5.Width = 20;
            // 
            // ROT_D6
            // 
            this.ROT_D6.HeaderText = "S";
            this.ROT_D6.MinimumWidth = 8;
            this.ROT_D6.Name = "ROT_D6";
            this.ROT_D6.Width = 20;
            // 
            // ROT_OPCOES_AVANCADAS
            // 
            this.ROT_OPCOES_AVANCADAS.HeaderText = "Opções Avançadas";
            this.ROT_OPCOES_AVANCADAS.MinimumWidth = 8;
            this.ROT_OPCOES_AVANCADAS.Name = "ROT_OPCOES_AVANCADAS";
            this.ROT_OPCOES_AVANCADAS.Text = "Opções Avançadas";
            this.ROT_OPCOES_AVANCADAS.UseColumnTextForButtonValue = true;
            this.ROT_OPCOES_AVANCADAS.Width = 120;
            // 
            // ROT_AGENDAMENTO
            // 
            this.ROT_AGENDAMENTO.HeaderText = "Agendamento";
            this.ROT_AGENDAMENTO.MinimumWidth = 8;
            this.ROT_AGENDAMENTO.Name = "ROT_AGENDAMENTO";
            this.ROT_AGENDAMENTO.Visible = false;
            this.ROT_AGENDAMENTO.Width = 150;
            // 
            // btnLimpar
            // 
            this.btnLimpar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLimpar.Location = new System.Drawing.Point(577, 7);
            this.btnLimpar.Margin = new System.Windows.Forms.Padding(4);
            this.btnLimpar.Name = "btnLimpar";
            this.btnLimpar.Size = new System.Drawing.Size(128, 31);
            this.btnLimpar.TabIndex = 5;
            this.btnLimpar.Text = "Limpar";
            this.btnLimpar.UseVisualStyleBackColor = true;
            this.btnLimpar.Click += new System.EventHandler(this.btnLimpar_Click);
            // 
            // btnSelecionar
            // 
            this.btnSelecionar.Location = new System.Drawing.Point(961, 501);
            this.btnSelecionar.Margin = new System.Windows.Forms.Padding(4);
            this.btnSelecionar.Name = "btnSelecionar";
            this.btnSelecionar.Size = new System.Drawing.Size(128, 31);
            this.btnSelecionar.TabIndex = 3;
            this.btnSelecionar.Text = "Ok";
            this.btnSelecionar.UseVisualStyleBackColor = true;
            this.btnSelecionar.Click += new System.EventHandler(this.btnSelecionar_Click);
            // 
            // lstImageTipo
            // 
            this.lstImageTipo.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("lstImageTipo.ImageStream")));
            this.lstImageTipo.TransparentColor = System.Drawing.Color.Transparent;
            this.lstImageTipo.Images.SetKeyName(0, "tipoConteudo0.png");
            this.lstImageTipo.Images.SetKeyName(1, "tipoConteudo1.png");
            this.lstImageTipo.Images.SetKeyName(2, "tipoConteudo2.png");
            this.lstImageTipo.Images.SetKeyName(3, "tipoConteudo3.png");
            this.lstImageTipo.Images.SetKeyName(4, "tipoConteudo4.png");
            this.lstImageTipo.Images.SetKeyName(5, "tipoConteudo11.png");
            this.lstImageTipo.Images.SetKeyName(6, "tipoConteudo8.png");
            this.lstImageTipo.Images.SetKeyName(7, "tipoConteudo10.png");
            this.lstImageTipo.Images.SetKeyName(8, "tipoConteudo13.png");
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Tipo";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 8;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 40;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Descrição";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 8;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 150;
            // 
            // timeColumn1
            // 
            this.timeColumn1.HeaderText = "Tempo";
            this.timeColumn1.MinimumWidth = 8;
            this.timeColumn1.Name = "timeColumn1";
            this.timeColumn1.Width = 80;
            // 
            // tcConfiguracoes
            // 
            this.tcConfiguracoes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tcConfiguracoes.Controls.Add(this.tpRoteiro);
            this.tcConfiguracoes.Controls.Add(this.tpConfigSenha);
            this.tcConfiguracoes.Location = new System.Drawing.Point(361, 20);
            this.tcConfiguracoes.Margin = new System.Windows.Forms.Padding(4);
            this.tcConfiguracoes.Name = "tcConfiguracoes";
            this.tcConfiguracoes.SelectedIndex = 0;
            this.tcConfiguracoes.Size = new System.Drawing.Size(729, 474);
            this.tcConfiguracoes.TabIndex = 29;
            // 
            // tpRoteiro
            // 
            this.tpRoteiro.Controls.Add(this.btAssociar);
            this.tpRoteiro.Controls.Add(this.dgRoteiro);
            this.tpRoteiro.Controls.Add(this.btDesassociarItens);
            this.tpRoteiro.Controls.Add(this.btnLimpar);
            this.tpRoteiro.Controls.Add(this.btOrdenarParaBaixo);
            this.tpRoteiro.Controls.Add(this.btOrdenarParaCima);
            this.tpRoteiro.Location = new System.Drawing.Point(4, 25);
            this.tpRoteiro.Margin = new System.Windows.Forms.Padding(4);
            this.tpRoteiro.Name = "tpRoteiro";
            this.tpRoteiro.Padding = new System.Windows.Forms.Padding(4);
            this.tpRoteiro.Size = new System.Drawing.Size(721, 445);
            this.tpRoteiro.TabIndex = 0;
            this.tpRoteiro.Text = "Roteiro de Exibição";
            this.tpRoteiro.UseVisualStyleBackColor = true;
            // 
            // tpConfigSenha
            // 
            this.tpConfigSenha.Controls.Add(this.cbHabilitaSenhaEspecifica);
            this.tpConfigSenha.Controls.Add(this.chkHabilitaTipoSenha);
            this.tpConfigSenha.Controls.Add(this.cbPopupZonaUnica);
            this.tpConfigSenha.Controls.Add(this.chkExibePopupZona);
            this.tpConfigSenha.Controls.Add(this.btnCorFundoSenhaAlternada);
            this.tpConfigSenha.Controls.Add(this.btCorSenhaDegrade);
            this.tpConfigSenha.Controls.Add(this.lbCorSenhaDegrade);
            this.tpConfigSenha.Controls.Add(this.lbNumColunasHistorico);
            this.tpConfigSenha.Controls.Add(this.cbOcultarHorario);
            this.tpConfigSenha.Controls.Add(this.cbNumColunasHistorico);
            this.tpConfigSenha.Controls.Add(this.cbExibeHistoricoSenha);
            this.tpConfigSenha.Controls.Add(this.btLimparSenha);
            this.tpConfigSenha.Controls.Add(this.cbExibePopUpSenha);
            this.tpConfigSenha.Controls.Add(this.grpDepto);
            this.tpConfigSenha.Controls.Add(this.chkOcultaTituloBal);
            this.tpConfigSenha.Location = new System.Drawing.Point(4, 25);
            this.tpConfigSenha.Margin = new System.Windows.Forms.Padding(4);
            this.tpConfigSenha.Name = "tpConfigSenha";
            this.tpConfigSenha.Padding = new System.Windows.Forms.Padding(4);
            this.tpConfigSenha.Size = new System.Drawing.Size(721, 445);
            this.tpConfigSenha.TabIndex = 1;
            this.tpConfigSenha.Text = "Configurações da Senha";
            this.tpConfigSenha.UseVisualStyleBackColor = true;
            // 
            // cbHabilitaSenhaEspecifica
            // 
            this.cbHabilitaSenhaEspecifica.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHabilitaSenhaEspecifica.FormattingEnabled = true;
            this.cbHabilitaSenhaEspecifica.Items.AddRange(new object[] {
            "Normal",
            "Preferencial",
            "Preferencial+"});
            this.cbHabilitaSenhaEspecifica.Location = new System.Drawing.Point(303, 182);
            this.cbHabilitaSenhaEspecifica.Name = "cbHabilitaSenhaEspecifica";
            this.cbHabilitaSenhaEspecifica.Size = new System.Drawing.Size(135, 24);
            this.cbHabilitaSenhaEspecifica.TabIndex = 39;
            // 
            // chkHabilitaTipoSenha
            // 
            this.chkHabilitaTipoSenha.AutoSize = true;
            this.chkHabilitaTipoSenha.Location = new System.Drawing.Point(303, 153);
            this.chkHabilitaTipoSenha.Name = "chkHabilitaTipoSenha";
            this.chkHabilitaTipoSenha.Size = new System.Drawing.Size(253, 20);
            this.chkHabilitaTipoSenha.TabIndex = 38;
            this.chkHabilitaTipoSenha.Text = "Habilita exibição de senha específica";
            this.chkHabilitaTipoSenha.UseVisualStyleBackColor = true;
            this.chkHabilitaTipoSenha.CheckedChanged += new System.EventHandler(this.chkExibeOpcoesSenha_CheckedChanged);
            // 
            // cbPopupZonaUnica
            // 
            this.cbPopupZonaUnica.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPopupZonaUnica.Enabled = false;
            this.cbPopupZonaUnica.FormattingEnabled = true;
            this.cbPopupZonaUnica.Location = new System.Drawing.Point(80, 209);
            this.cbPopupZonaUnica.Margin = new System.Windows.Forms.Padding(4);
            this.cbPopupZonaUnica.Name = "cbPopupZonaUnica";
            this.cbPopupZonaUnica.Size = new System.Drawing.Size(140, 24);
            this.cbPopupZonaUnica.TabIndex = 37;
            // 
            // chkExibePopupZona
            // 
            this.chkExibePopupZona.AutoSize = true;
            this.chkExibePopupZona.Enabled = false;
            this.chkExibePopupZona.Location = new System.Drawing.Point(59, 182);
            this.chkExibePopupZona.Margin = new System.Windows.Forms.Padding(4);
            this.chkExibePopupZona.Name = "chkExibePopupZona";
            this.chkExibePopupZona.Size = new System.Drawing.Size(158, 20);
            this.chkExibePopupZona.TabIndex = 36;
            this.chkExibePopupZona.Text = "Popup em zona única";
            this.chkExibePopupZona.UseVisualStyleBackColor = true;
            this.chkExibePopupZona.CheckedChanged += new System.EventHandler(this.chkExibePopupZona_CheckedChanged);
            // 
            // btnCorFundoSenhaAlternada
            // 
            this.btnCorFundoSenhaAlternada.Image = global::MIT_MAN.Properties.Resources.art_class_16;
            this.btnCorFundoSenhaAlternada.Location = new System.Drawing.Point(405, 386);
            this.btnCorFundoSenhaAlternada.Margin = new System.Windows.Forms.Padding(4);
            this.btnCorFundoSenhaAlternada.Name = "btnCorFundoSenhaAlternada";
            this.btnCorFundoSenhaAlternada.Size = new System.Drawing.Size(168, 31);
            this.btnCorFundoSenhaAlternada.TabIndex = 35;
            this.btnCorFundoSenhaAlternada.Text = "Fundo Alternado...";
            this.btnCorFundoSenhaAlternada.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCorFundoSenhaAlternada.UseVisualStyleBackColor = true;
            this.btnCorFundoSenhaAlternada.Click += new System.EventHandler(this.btnCorFundoSenhaAlternada_Click);
            // 
            // btCorSenhaDegrade
            // 
            this.btCorSenhaDegrade.Image = global::MIT_MAN.Properties.Resources.art_class_16;
            this.btCorSenhaDegrade.Location = new System.Drawing.Point(216, 386);
            this.btCorSenhaDegrade.Margin = new System.Windows.Forms.Padding(4);
            this.btCorSenhaDegrade.Name = "btCorSenhaDegrade";
            this.btCorSenhaDegrade.Size = new System.Drawing.Size(168, 31);
            this.btCorSenhaDegrade.TabIndex = 34;
            this.btCorSenhaDegrade.Text = "Fundo...";
            this.btCorSenhaDegrade.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btCorSenhaDegrade.UseVisualStyleBackColor = true;
            this.btCorSenhaDegrade.Click += new System.EventHandler(this.btCorSenhaDegrade_Click);
            // 
            // lbCorSenhaDegrade
            // 
            this.lbCorSenhaDegrade.BackColor = System.Drawing.Color.Black;
            this.lbCorSenhaDegrade.Font = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCorSenhaDegrade.ForeColor = System.Drawing.Color.Red;
            this.lbCorSenhaDegrade.Location = new System.Drawing.Point(51, 379);
            this.lbCorSenhaDegrade.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCorSenhaDegrade.Name = "lbCorSenhaDegrade";
            this.lbCorSenhaDegrade.Size = new System.Drawing.Size(139, 39);
            this.lbCorSenhaDegrade.TabIndex = 33;
            this.lbCorSenhaDegrade.Text = "MIT";
            this.lbCorSenhaDegrade.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbCorSenhaDegrade.Paint += new System.Windows.Forms.PaintEventHandler(this.lbCorSenhaDegrade_Paint);
            // 
            // lbNumColunasHistorico
            // 
            this.lbNumColunasHistorico.AutoSize = true;
            this.lbNumColunasHistorico.Location = new System.Drawing.Point(55, 345);
            this.lbNumColunasHistorico.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbNumColunasHistorico.Name = "lbNumColunasHistorico";
            this.lbNumColunasHistorico.Size = new System.Drawing.Size(117, 16);
            this.lbNumColunasHistorico.TabIndex = 7;
            this.lbNumColunasHistorico.Text = "Colunas de Senha";
            this.lbNumColunasHistorico.Visible = false;
            // 
            // cbOcultarHorario
            // 
            this.cbOcultarHorario.AutoSize = true;
            this.cbOcultarHorario.Location = new System.Drawing.Point(59, 313);
            this.cbOcultarHorario.Margin = new System.Windows.Forms.Padding(4);
            this.cbOcultarHorario.Name = "cbOcultarHorario";
            this.cbOcultarHorario.Size = new System.Drawing.Size(212, 20);
            this.cbOcultarHorario.TabIndex = 32;
            this.cbOcultarHorario.Text = "Ocultar horário de atendimento";
            this.cbOcultarHorario.UseVisualStyleBackColor = true;
            this.cbOcultarHorario.Visible = false;
            this.cbOcultarHorario.CheckedChanged += new System.EventHandler(this.cbOcultarHorario_CheckedChanged);
            // 
            // cbNumColunasHistorico
            // 
            this.cbNumColunasHistorico.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbNumColunasHistorico.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNumColunasHistorico.FormattingEnabled = true;
            this.cbNumColunasHistorico.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cbNumColunasHistorico.Location = new System.Drawing.Point(216, 341);
            this.cbNumColunasHistorico.Margin = new System.Windows.Forms.Padding(4);
            this.cbNumColunasHistorico.Name = "cbNumColunasHistorico";
            this.cbNumColunasHistorico.Size = new System.Drawing.Size(56, 24);
            this.cbNumColunasHistorico.TabIndex = 8;
            this.cbNumColunasHistorico.Visible = false;
            // 
            // cbExibeHistoricoSenha
            // 
            this.cbExibeHistoricoSenha.AutoSize = true;
            this.cbExibeHistoricoSenha.Location = new System.Drawing.Point(21, 284);
            this.cbExibeHistoricoSenha.Margin = new System.Windows.Forms.Padding(4);
            this.cbExibeHistoricoSenha.Name = "cbExibeHistoricoSenha";
            this.cbExibeHistoricoSenha.Size = new System.Drawing.Size(180, 20);
            this.cbExibeHistoricoSenha.TabIndex = 31;
            this.cbExibeHistoricoSenha.Text = "Exibe Histórico de Senha";
            this.cbExibeHistoricoSenha.UseVisualStyleBackColor = true;
            this.cbExibeHistoricoSenha.CheckedChanged += new System.EventHandler(this.cbExibeHistoricoSenha_CheckedChanged);
            // 
            // btLimparSenha
            // 
            this.btLimparSenha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btLimparSenha.Location = new System.Drawing.Point(568, 14);
            this.btLimparSenha.Margin = new System.Windows.Forms.Padding(4);
            this.btLimparSenha.Name = "btLimparSenha";
            this.btLimparSenha.Size = new System.Drawing.Size(128, 31);
            this.btLimparSenha.TabIndex = 30;
            this.btLimparSenha.Text = "Limpar";
            this.btLimparSenha.UseVisualStyleBackColor = true;
            this.btLimparSenha.Click += new System.EventHandler(this.btLimparSenha_Click);
            // 
            // cbExibePopUpSenha
            // 
            this.cbExibePopUpSenha.AutoSize = true;
            this.cbExibePopUpSenha.Location = new System.Drawing.Point(21, 154);
            this.cbExibePopUpSenha.Margin = new System.Windows.Forms.Padding(4);
            this.cbExibePopUpSenha.Name = "cbExibePopUpSenha";
            this.cbExibePopUpSenha.Size = new System.Drawing.Size(208, 20);
            this.cbExibePopUpSenha.TabIndex = 29;
            this.cbExibePopUpSenha.Text = "Utiliza pop up de senha digital";
            this.cbExibePopUpSenha.UseVisualStyleBackColor = true;
            this.cbExibePopUpSenha.CheckedChanged += new System.EventHandler(this.cbExibePopUpSenha_CheckedChanged);
            // 
            // frPopupSelecaoModeloLight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1096, 545);
            this.Controls.Add(this.tcConfiguracoes);
            this.Controls.Add(this.btnSelecionar);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "frPopupSelecaoModeloLight";
            this.Text = "Selecione o conteúdo desta região da grade";
            this.Load += new System.EventHandler(this.frPopupSelecaoModeloLight_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlConteudoTipo.ResumeLayout(false);
            this.gbPreviwer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.grpDepto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgRoteiro)).EndInit();
            this.tcConfiguracoes.ResumeLayout(false);
            this.tpRoteiro.ResumeLayout(false);
            this.tpConfigSenha.ResumeLayout(false);
            this.tpConfigSenha.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
