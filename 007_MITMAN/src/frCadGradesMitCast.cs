/*
 * Provides a Windows Forms screen for maintaining grid records (table tbGradeCastPro, keyed by
 * GCP_CODIGO) on top of the shared frCadastroPadrao record screen. The `grade` object is the
 * record bound to the `navegacao` navigator. Its events (OnDadoAtualizado, OnCadastroVazio and the
 * error events) drive AtualizaInterface, which copies the record into the text boxes, the model
 * combo and the ucModelo1 preview, then restores each region's content from the JSON in
 * DadosConfiguracao. Clicking a region opens a popup that attaches content to it. On save,
 * navegacao_AntesDeSalvar runs the validations in order, builds one DadosAssociadosRegiao per
 * region, and SalvarDados serializes them back into the entity. Every failed step sets
 * navegacao.CancelaProximaAcao so the navigator does not complete the save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MIT_MAN.Controles;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.GradeLight;
using Alnolor.MIT.MobileLib.GradeLight;
using Alnolor.MIT.Comuns.Telas;
using Alnolor.MIT.MobileLib.Implementation;
using MIT_MAN.Properties;
using Alnolor.Componentes;
using System.Reflection;
using GradeLight = Alnolor.MIT.MobileLib.GradeLight;

namespace MIT_MAN
{
    public class frCadGradesMitCast : frCadastroPadrao
    {
        #region Variaveis
        private System.Windows.Forms.TextBox txtDescricaoGrade;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDataAlteracaoGrade;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCodigoGrade;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// The record being edited. InitializeComponent sets it as navegacao.Cadastro and
        /// subscribes this form to its OnCadastroVazio, OnDadoAtualizado, OnErroCadastro and
        /// OnErroConexao events.
        /// </summary>
        private GradeCastPro grade;
        /// <summary>
        /// Configured in InitializeComponent with a ZIP filter and an import title.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        #endregion

        public frCadGradesMitCast()
        {
            // PreencheModelosDeGrade must run after InitializeComponent, because it reads
            // ucModelo1's font and size to build each model's fonts and preview dimensions.
            InitializeComponent();
            
            PreencheModelosDeGrade();
        }

        #region Funcoes basicas
        #region Funções Para a Interface
        /// <summary>
        /// Atualiza todos os componentes da interface com o valor vindo do Banco. 
        /// Chamar esse método depois de cada NOVA busca no banco.
        /// </summary>
        private void AtualizaInterface()
        {
            // AtualizaInterface dos componentes da Grade
            txtCodigoGrade.Text = grade.Codigo;
            // Formatted as day/month/year followed by the time on a 24-hour clock.
            txtDataAlteracaoGrade.Text = grade.Entidade.Data.ToString("dd/MM/yyyy - HH:mm:ss");
            txtDescricaoGrade.Text = grade.Entidade.Descricao;
            // Looks up the combo's own Modelo instance by the entity's enum value. This gives null
            // when the stored model is not among the MIT Light models loaded into the combo.
            GradeLight.Modelo modelo = ObtemModeloDoCombo((int)grade.Entidade.Modelo);
            // Setting SelectedItem can raise cbModelo_SelectedIndexChanged, which clears every
            // region's associated content. The associations must therefore be restored afterwards,
            // at the AtualizaAssociacoesDaGrade call below, and not before.
            cbModelo.SelectedItem = modelo;
            this.ucModelo1.Modelo = modelo;

            this.AtualizaAssociacoesDaGrade(modelo, grade.Entidade.DadosConfiguracao);
        }

        /// <summary>
        /// Returns true when the code must be rejected; txtCodigoGrade_Validating assigns this
        /// value straight to e.Cancel. The base key validation decides first, and only when it
        /// passes is the length check consulted.
        /// </summary>
        private bool FazValidacoesCodigo(GradeCastPro grade, TextBox txtCodigoGrade, ErrorProvider errorProvider)
        {
            bool retorno = this.ValidaChave(grade, txtCodigoGrade, errorProvider, true);
            if (!retorno)
            {
                // The length check is skipped while an existing record is being edited, so it
                // applies only outside that state, such as when inserting.
                if (navegacao.StatusNavegacao != StatusNavegacao.Editando)
                {
                    retorno = CodigoExecedeuTamanho();
                }
            }
            return retorno;
        }


        /// <summary>
        /// Returns true (reject) only when the code is longer than 6 characters and the user
        /// answers No. In that case the error provider marks the field. Answering Yes calls
        /// navegacao.FazIgnorar and returns false.
        /// </summary>
        private bool CodigoExecedeuTamanho()
        {
            bool retorno = false;
            if (txtCodigoGrade.Text.Length > 6)
            {
                if (MessageBox.Show("Limite de códigos excedidos Deseja ignorar?", "Erro", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    navegacao.FazIgnorar();
                }
                else
                {
                    errorProvider.SetError(txtCodigoGrade, "Limite de códigos excedidos");
                    retorno = true;
                }
            }
            return retorno;
        }

        #endregion

        #region Funções para buscar dados na APIs
        /// <summary>
        /// Realiza a navegação do cadastro para o registro passado como parâmetro
        /// </summary>
        /// <param name="Codigo">Código a ser buscado</param>
        public override void PesquisaCodigo(string Codigo)
        {
            // Guarda o sequencial do ultimo registro de usuario.
            int ultimoRegistro = Convert.ToInt32(grade.Codigo);

            // Realiza a busca do novo registro e caso ele seja invalido/exceção, continua buscando do ultimo registro de usuario carregado.
            if (!grade.Localiza(grade.Chave, Codigo))
            {
                // When the lookup fails, the screen goes back to the record that was loaded
                // before, found by its code converted to a number. For example, "000042" returns
                // to sequence 42.
                grade.Localiza(ultimoRegistro);
                MessageBox.Show("Código não encontrado!!!", "Erro");
            }
            // Refreshes the navigator's buttons and state after either outcome of the search.
            navegacao.EstadoNavegacao();
        }

        /// <summary>
        /// Reloads the model combo on load. PreencheModelosDeGrade clears the items first, so this
        /// second call from the constructor path does not duplicate entries. Any exception is
        /// logged as critical against the logged-in store and shown to the user instead of being
        /// propagated.
        /// </summary>
        protected override void PreencheCamposTelaNoLoad()
        {
            base.PreencheCamposTelaNoLoad();
           
            try
            {
                 this.PreencheModelosDeGrade();
                ucModelo1.BackColor = Color.Transparent;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name,
                ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Critica);
                Mensagem.Erro(this, "Ocorreu um erro: " + ex.Message);
            }
        }

        #endregion

        #region salvar informações no Banco
        /// <summary>
        /// Função responsavel pelo salvamento dos dados no banco
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void navegacao_AntesDeSalvar(object sender, EventArgs e)
        {
            // Save pipeline. The && chain stops at the first failed validation, so ValidaModelo
            // and ValidaAssociacaoDeConteudo do not run when the description is empty. Each
            // validator also sets CancelaProximaAcao itself.
            bool ok = true;

            // Verifica se tem grade selecionada assim e acessível so o pass (cast pro)
            bool GradeComSenha = this.VerificaGradeComSenha();

            // valida descricao
            ok = this.ValidaDescricao();
            // Must run before anything that casts cbModelo.SelectedItem, since it rejects an empty
            // selection (index -1).
            ok = ok && ValidaModelo();
            ok = ok && ValidaAssociacaoDeConteudo();
            
            if (ok)
            {
                string erro = string.Empty;
                // ValidaModelo has already ensured there is a selection here. The method returns
                // null together with a non-empty message when the department check between
                // password zones fails.
                var dadosRegioes = ObtemDadosSobreRegioesDaGrade((GradeLight.Modelo)cbModelo.SelectedItem, out erro);
                if (dadosRegioes == null && erro != string.Empty)
                {
                    MessageBox.Show(erro, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Cancels the navigator's pending save, so the record stays in edit mode with
                    // the user's changes.
                    navegacao.CancelaProximaAcao = true;
                }
                else
                {
                    // Ao final de tudo salva os dados da grade
                    this.SalvarDados(dadosRegioes);
                }
            }
            else
            {
                // Reached when any validation failed; the validators have already shown their own
                // messages.
                navegacao.CancelaProximaAcao = true;
            }

        }

        /// <summary>
        /// Functção que faz a atribualçao dos campos da tela para o Objeto Cadastro
        /// </summary>
        /// <returns></returns>
        private void SalvarDados(List<DadosAssociadosRegiao> dadosRegioes)
        {
            // Ao final de tudo salva os dados da grade
            try
            {
                // Copies the screen into the entity: the code, the description, the selected
                // model's enum, and the per-region list serialized as JSON.
                // AtualizaAssociacoesDaGrade later reads that JSON back by IdentificadorArea.
                grade.Codigo = txtCodigoGrade.Text;
                grade.Entidade.Descricao = txtDescricaoGrade.Text;
                GradeLight.Modelo modeloAssociado = (GradeLight.Modelo)cbModelo.SelectedItem;
                grade.Entidade.Modelo = modeloAssociado.EnumModelo;
                var dadosSerializados = FuncoesGerais.SerializaEmJSON(dadosRegioes);
                grade.Entidade.DadosConfiguracao = dadosSerializados;
                // Called only after all entity fields are assigned, using the record's current
                // Sequencial.
                this.grade.AtualizaHashMITs(grade.Entidade.Sequencial);
            }
            catch (Exception ex)
            {
                // Any exception while filling the entity cancels the save; the error is logged as
                // critical and shown in a message box.
                navegacao.CancelaProximaAcao = true;
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name,
                    ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Critica);
                MessageBox.Show("Aconteceu um erro no cadastro!!! Verifique os campos e volte a salvar!!!",
                "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Realiza a atualização das informações da Interface apos a operação de salvamento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void navegacao_AposSalvar(object sender, EventArgs e)
        {
            // Redraws the screen from the saved record, including the stored date and the region
            // associations read back from DadosConfiguracao.
            this.AtualizaInterface();
        }

        /// <summary>
        /// Realiza as validações em cima da descrição da grade
        /// </summary>
        private bool ValidaDescricao()
        {
            bool ok = true;
            // Trimmed, so a description made only of spaces is treated as empty.
            if (txtDescricaoGrade.Text.Trim().Length == 0)
            {
                MessageBox.Show("Por favor, informe a descrição da grade.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ok = false;
                navegacao.CancelaProximaAcao = true;
                txtDescricaoGrade.Focus();
            }
            return ok;
        }

        private bool ValidaModelo()
        {
            bool ok = true;

            if (cbModelo.SelectedIndex == -1)
            {
                MessageBox.Show("Por favor, informe o modelo de grade que será utilizado no MIT Cast Pro.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ok = false;
                navegacao.CancelaProximaAcao = true;
                cbModelo.Focus();
            }

            return ok;
        }

        /// <summary>
        /// Returns false when any of four checks fails. Unlike the save chain, the later checks
        /// still run after an earlier one fails, so the user can see several messages for one save.
        /// </summary>
        private bool ValidaAssociacaoDeConteudo()
        {
            bool ok = true;
            int totVideos = 0;
            int totMidias = 0;
            foreach (var regiao in ucModelo1.Modelo.Regioes)
            {
                // Only regions that are mandatory, editable by the user and not mirrored are
                // required to have content.
                if (!regiao.PreenchimentoObrigatorio || !regiao.EditavelPeloUsuario || regiao.Espelhada)
                    continue;

                // A required region counts as empty when it has no association, no content list,
                // an empty list or no content description. The first such region shows a message
                // and ends the loop.
                if (regiao.DadosConteudoAssociado == null
                    || regiao.DadosConteudoAssociado.ConteudoCustomizado == null
                    || regiao.DadosConteudoAssociado.ConteudoCustomizado.Count == 0
                    || string.IsNullOrEmpty(regiao.DadosConteudoAssociado.DescricaoConteudo))
                {
                    MessageBox.Show(String.Format("A região \"{0}\" da grade precisa ter conteúdo associado.",
                                        regiao.Descricao),
                                        "Associe conteúdo a grade",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                    ok = false;
                    navegacao.CancelaProximaAcao = true;
                    break;
                }

                // Find returns at most one item per region, so each counter grows by at most one
                // per region. The URL-video counter therefore counts regions, not videos.
                var conteudo = regiao.DadosConteudoAssociado.ConteudoCustomizado.Find(x => x.TipoConteudo == (int)TipoConteudoLight.VideoViaCaminho);
                if (conteudo != null)
                    totVideos++;
                conteudo = regiao.DadosConteudoAssociado.ConteudoCustomizado.Find(x => x.TipoConteudo == (int)TipoConteudoLight.VideoPelaURL);
                if (conteudo != null)
                    totMidias++;
            }

            // For example, two regions that each hold one URL video give totMidias = 2, and the
            // save is refused.
            if (totMidias > 1)
            {
                MessageBox.Show("Só é permitido associar vídeos em uma única região.\nMantenha os vídeos em uma única região.",
                    "Utilize vídeos apenas em uma região",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                ok = false;
                navegacao.CancelaProximaAcao = true;
            }

            // The password-zone ordering check applies only to the two MitBar models.
            if (ucModelo1.Modelo.EnumModelo == ModeloGrade.MitBar_1080_43 || ucModelo1.Modelo.EnumModelo == ModeloGrade.MitBar_768_169)
            {
                List<Regiao> zonasDeSenha = ucModelo1.Modelo.Regioes.FindAll(t => t.ConteudosPermitidos.Contains(TipoConteudoLight.CNPJDisplay));
                // The password zones are the regions that accept CNPJDisplay, in the order of the
                // model's region list. The first zone counts as empty when it has no association,
                // no content item, or when its first content item has no department (0 or less).
                // Only item [0] of each zone is read.
                if (zonasDeSenha[0].DadosConteudoAssociado == null || ((zonasDeSenha[0].DadosConteudoAssociado != null) && (zonasDeSenha[0].DadosConteudoAssociado.ConteudoCustomizado.Count == 0 || zonasDeSenha[0].DadosConteudoAssociado.ConteudoCustomizado[0].DepartamentoAssociado <= 0)))
                {
                    MessageBox.Show("Ao menos a primeira zona de senha deve ser preenchida.",
                        "Atenção",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    ok = false;
                    navegacao.CancelaProximaAcao = true;
                }
                else
                {
                    // Becomes true once an empty zone has been seen after the first zone. A filled
                    // zone found after that point shows the alternation message. Example: zones
                    // [filled, empty, filled] fail at i = 2, while [filled, filled, empty] pass.
                    bool regiaoAnterior = false;
                    for (int i = 1; i < zonasDeSenha.Count; i++)
                    {
                        if (zonasDeSenha[i].DadosConteudoAssociado == null || ((zonasDeSenha[i].DadosConteudoAssociado != null) && (zonasDeSenha[i].DadosConteudoAssociado.ConteudoCustomizado.Count == 0 || zonasDeSenha[i].DadosConteudoAssociado.ConteudoCustomizado[0].DepartamentoAssociado <= 0)))
                            regiaoAnterior = true;
                        else
                        {
                            // There is no break here, so the message is shown again for every
                            // later filled zone after a gap.
                            if (regiaoAnterior)
                            {
                                MessageBox.Show("Não é possível configurar as zonas de senha de forma alternada",
                                   "Atenção",
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Warning);
                                ok = false;
                                navegacao.CancelaProximaAcao = true;

                            }
                        }

                    }
                }
            }

            // Rejects the grid when the same poster appears in more than one place.
            if (!this.ValidaAssociacaoCartaz())
            {
                MessageBox.Show("Não é possível configurar o mesmo cartaz em mais de uma zona",
                   "Atenção",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Warning);
                ok = false;
                navegacao.CancelaProximaAcao = true;
            }

            return ok;
        }

        /// <summary>
        /// Gathers the SequencialConteudo of every Cartaz item in every region, whatever the
        /// region's flags, and returns false if any value occurs twice. The same poster twice in
        /// one region also counts.
        /// </summary>
        private bool ValidaAssociacaoCartaz()
        {
            bool retorno = true;

            List<int> sequencialCartazes = new List<int>();
            for (int i = 0; i < ucModelo1.Modelo.Regioes.Count; i++)
            {
                if (ucModelo1.Modelo.Regioes[i].DadosConteudoAssociado != null && ucModelo1.Modelo.Regioes[i].DadosConteudoAssociado.ConteudoCustomizado != null && ucModelo1.Modelo.Regioes[i].DadosConteudoAssociado.ConteudoCustomizado.Exists(x => x.TipoConteudo == (int)TipoConteudoLight.Cartaz))
                {
                    for (int j = 0; j < ucModelo1.Modelo.Regioes[i].DadosConteudoAssociado.ConteudoCustomizado.Count; j++)
                    {
                        if (ucModelo1.Modelo.Regioes[i].DadosConteudoAssociado.ConteudoCustomizado[j].TipoConteudo == (int)TipoConteudoLight.Cartaz)
                        {
                            sequencialCartazes.Add(ucModelo1.Modelo.Regioes[i].DadosConteudoAssociado.ConteudoCustomizado[j].SequencialConteudo);
                        }
                    }
                }
            }
            // For example, collected values [5, 8, 5] give a count of 2 for 5, so duplicates is
            // {5} and the method returns false.
            var duplicates = sequencialCartazes.Where(n => sequencialCartazes.Count(n1 => n1 == n) >= 2).Distinct();
            if (duplicates.Count() > 0)
                retorno = false;

            return retorno;
        }

        /// <summary>
        /// Função que identifica se o modelo selecionado possui alguma região de senha.
        /// </summary>
        /// <returns></returns>
        private bool VerificaGradeComSenha()
        {
            // Returns false when no model is selected; otherwise returns true on the first region
            // that accepts CNPJDisplay.
            if (this.cbModelo.SelectedItem == null)
                return false;

            GradeLight.Modelo modeloAssociado = (GradeLight.Modelo)cbModelo.SelectedItem;
            foreach (Regiao regiao in modeloAssociado.Regioes)
            {
                if (regiao.ConteudosPermitidos.Contains(TipoConteudoLight.CNPJDisplay))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Função responsável por realizar a validação desta grade em cima das configurações de senha para mais de uma zona
        /// </summary>
        /// <param name="dadosRegioes">Dados configurados para a grade</param>
        /// <returns></returns>
        private static string ValidaConfiguracoesRegioes(List<DadosAssociadosRegiao> dadosRegioes)
        {
            string erro = string.Empty;
            // Only entries whose content type is SenhaPorDepartamento take part, and of those only
            // the ones with at least one item whose department is greater than 0.
            List<DadosAssociadosRegiao> regioes = dadosRegioes.FindAll(o => o.TipoConteudo == (int)TipoConteudoLight.SenhaPorDepartamento);
            List<DadosAssociadosRegiao> regioesComDepto = regioes.FindAll(r => r.ConteudoCustomizado.Exists(c => c.DepartamentoAssociado > 0));

            for (int i = 0; i < regioesComDepto.Count; i++)
            {
                // The department of each zone's first item is searched for in all zones. For
                // example, zones A and B both holding department 3 give a count of 2, and the
                // error message is returned.
                if (regioesComDepto.FindAll(r => r.ConteudoCustomizado.Exists(d => d.DepartamentoAssociado == regioesComDepto[i].ConteudoCustomizado[0].DepartamentoAssociado)).Count > 1)
                {
                    erro = "Não é possível associar o mesmo departamento em mais de uma zona de senha. Verifique as configurações!";
                    dadosRegioes = null;
                    break;
                }
            }
            return erro;
        }

        #endregion

        #region eventos
        /// <summary>
        /// Notifica que houve alteração no campo
        /// </summary>
        private void KeyPressAlteracao(object sender, KeyPressEventArgs e)
        {
            // Any character typed into the description switches the navigator into insert/edit
            // state.
            this.navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Notifica que houve alteração no campo
        /// </summary>
        private void KeyDownAlteracao(object sender, KeyEventArgs e)
        {
            // Delete does not raise KeyPress in Windows Forms, so it is caught on KeyDown to flag
            // the change as well.
            if (e.KeyCode == Keys.Delete)
                this.navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Mostra o erro de cadastro. Irá ocorrer quando a função atualiza retorna falso, ou seja, erro no banco de dados
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grade_OnErroCadastro(object sender, EventArgs e)
        {
            MessageBox.Show("Aconteceu um erro no cadastro!!! Verifique os campos e volte a salvar!!!",
            "Erro");
        }

        /// <summary>
        /// Evento executado no caso de não haver informações na base de dados em uma busca. Faz o tratamento do campo de data da alteração.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grade_OnCadastroVazio(object sender, EventArgs e)
        {
            // Clears the fields when a search finds no record. Selecting index 0 can raise
            // cbModelo_SelectedIndexChanged, which loads that model into the preview with its
            // regions cleared.
            this.txtCodigoGrade.Text = string.Empty;
            this.txtDescricaoGrade.Text = string.Empty;
            this.txtDataAlteracaoGrade.Text = string.Empty;
            this.cbModelo.SelectedIndex = 0;
        }

        /// <summary>
        /// Evento usado para atualizar os dados da interface para uma nova busca.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grade_OnDadoAtualizado(object sender, EventArgs e)
        {
            // Raised by the record after each new load, keeping the screen in step with whichever
            // record the navigator moved to.
            this.AtualizaInterface();
        }

        /// <summary>
        /// Evento que é executado quando ocorre algum erro de conexão seja da aplicação para o servidor ou do servidor para o banco de dados
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grade_OnErroConexao(object sender, EventArgs e)
        {
            this.ErroConexao();
        }

        /// <summary>
        /// Evento criado para poder realizar as operações iniciais da tela. Eventos de inicialização da tela nao podem 
        /// ser criados dentro do construtor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frCadGrades_Load(object sender, EventArgs e)
        {
            // Fills the screen from the record already positioned when the form loads, then
            // configures the buttons for the given access type.
            this.AtualizaInterface();
            
            ConfiguraBotoes(TipoAcessoEnum.Administradron);
        }

        /// <summary>
        /// Realiza todos os procedimentos para realizar uma nova pesquisa no banco.
        /// </summary>
        private void btnProcurar_Click(object sender, EventArgs e)
        {
            // Any failure, whether a non-numeric search text or an exception inside
            // PesquisaCodigo, ends in the same "invalid code" message.
            try
            {
                int cod = Convert.ToInt32(this.txtPesquisa.Text);
                // Pads the number to six digits, so a search for 42 looks up "000042".
                this.PesquisaCodigo(string.Format("{0:000000}", cod));
            }
            catch
            {
                MessageBox.Show("Código inválido!!!", "Erro");
            }
        }

        private void txtCodigoGrade_Validating(object sender, CancelEventArgs e)
        {
            // A true result from FazValidacoesCodigo keeps focus in the field.
            e.Cancel = this.FazValidacoesCodigo(grade, this.txtCodigoGrade, this.errorProvider);
            if (!e.Cancel && this.txtCodigoGrade.Text.Trim() != string.Empty)
            {
                // Normalizes an accepted, non-blank code to six digits; for example "7" becomes
                // "000007".
                this.txtCodigoGrade.Text = string.Format("{0:000000}", Convert.ToInt32(this.txtCodigoGrade.Text));
            }
        }

        private void txtCodigoGrade_Validated(object sender, EventArgs e)
        {
            // Once a code passes validation, the field is locked again.
            this.txtCodigoGrade.Enabled = false;
        }

        private void cbModelo_SelectedIndexChanged(object sender, EventArgs e)
        {
            var modeloAnterior = ObtemModeloDoCombo((int)grade.Entidade.Modelo);
            // The combo holds the same Modelo instances that ucModelo1 draws, so the clearing
            // below also changes the instance stored in the combo.
            this.ucModelo1.Modelo = (GradeLight.Modelo)this.cbModelo.SelectedItem;

            // limpa as configuracoes do modelo selecionado anteriormente
            foreach (var slot in ucModelo1.Modelo.Regioes)
            {
                // Drops content attached under the previous model. When a record is being loaded,
                // AtualizaInterface restores the stored associations after this runs.
                slot.DadosConteudoAssociado = null;
            }
            // Forces the preview to repaint so the cleared regions no longer show content
            // captions.
            ucModelo1.Invalidate();
            
            // The designer starts the preview hidden; it becomes visible once a model has been
            // chosen.
            this.ucModelo1.Visible = true;
            navegacao.EstadoInsercaoEdicao();
        }

        private void ucModelo1_NoCliqueDaRegiao(object sender, ModeloEventArgs e)
        {
            // Only regions with a description that are editable and not mirrored open the content
            // popup; any other click just beeps.
            if (e.RegiaoSelecionada != null && !string.IsNullOrEmpty(e.RegiaoSelecionada.Descricao)
                                            && e.RegiaoSelecionada.EditavelPeloUsuario
                                            && !e.RegiaoSelecionada.Espelhada)
            {
                // The popup receives the model's enum, the content types the region allows and the
                // configured password sending type. It is disposed when the block ends.
                using (frPopupSelecaoModeloLight popupSelecaoModelo = new frPopupSelecaoModeloLight(((GradeLight.Modelo)this.cbModelo.SelectedItem).EnumModelo, e.RegiaoSelecionada.ConteudosPermitidos, this.TipoEnvioSenha, true))
                {
                    popupSelecaoModelo.StartPosition = FormStartPosition.CenterParent;
                    // A new association is keyed by the region's OrdemDesenho.
                    // AtualizaAssociacoesDaGrade matches on that key when the JSON is read back.
                    popupSelecaoModelo.DadosConteudoSelecionado = e.RegiaoSelecionada.DadosConteudoAssociado ?? new DadosAssociadosRegiao() { IdentificadorArea = e.RegiaoSelecionada.OrdemDesenho };
                    if (popupSelecaoModelo.ShowDialog() == DialogResult.OK)
                    {
                        // The region keeps the popup's result only when the dialog closes with OK;
                        // cancelling leaves the previous content untouched.
                        e.RegiaoSelecionada.DadosConteudoAssociado = popupSelecaoModelo.DadosConteudoSelecionado;
                        navegacao.EstadoInsercaoEdicao();
                    }
                }
            }
            else
            {
                System.Media.SystemSounds.Beep.Play();
            }
        }

        /// <summary>
        /// Retorna o tipo de envio de senha
        /// </summary>
        public Alnolor.MIT.Comuns.Enumerates.TipoEnvioSenhaEnum TipoEnvioSenha
        {
            get
            {
                // Each read creates a new Configuracao, moves to its first record, returns that
                // record's TipoEnvioSenha and disposes the object.
                using (Alnolor.MIT.Comuns.Configuracao config = new Alnolor.MIT.Comuns.Configuracao())
                {
                    config.Primeiro();
                    return config.Entidade.TipoEnvioSenha;
                }
            }
        }
        #endregion
        #endregion

        #region FUNCOES UTILS

        /// <summary>
        /// Linear search over the combo items by enum value. Returns null when the combo is empty
        /// or no item matches.
        /// </summary>
        private GradeLight.Modelo ObtemModeloDoCombo(int sequencial)
        {
            if (cbModelo.Items.Count == 0)
                return null;

            foreach (GradeLight.Modelo modelo in cbModelo.Items)
            {
                if ((int)modelo.EnumModelo == sequencial)
                {
                    return modelo;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds one Modelo per ModeloGrade value that Enumerador reports as an MIT Light model, in
        /// enum order. Video-wall models get " - VIDEOWALL" appended to the description.
        /// </summary>
        private void PreencheModelosDeGrade()
        {
            cbModelo.Items.Clear();
            foreach (var val in Enum.GetValues(typeof(Alnolor.MIT.MobileLib.Enumerates.ModeloGrade)))
            {
                var modeloGrade = (Alnolor.MIT.MobileLib.Enumerates.ModeloGrade)val;
                bool ehModeloDeGrade = Enumerador.RecuperaSeModeloEhDoMITLight(modeloGrade);
                if (ehModeloDeGrade)
                {
                    var modelo = DetalhesModeloLight.ObtemDefinicoesIniciaisDoModelo(modeloGrade);
                    if (Enumerador.RecuperaVideoWall(modeloGrade))
                        modelo.Descricao += " - VIDEOWALL";

                    if (Enumerador.RecuperaRotacao(modeloGrade))
                    {
                        // Rotated models use a 768x1360 portrait screen and swap the preview's
                        // width and height, scaled by 0.68. With the designer size of 375x253, the
                        // preview becomes 172x255.
                        modelo.Fonte = new Font(ucModelo1.Font.Name, 6, ucModelo1.Font.Style);
                        modelo.DimensaoTela = new Size(768, 1360);
                        modelo.DimensaoPreview = new Size((int)(ucModelo1.Height * 0.68f), (int)(ucModelo1.Width * 0.68f));
                    }
                    else
                    {
                        // Landscape models use a 1360x768 screen, a size-9 font and a preview
                        // equal to the control's current size.
                        modelo.Fonte = new Font(ucModelo1.Font.Name, 9, ucModelo1.Font.Style);
                        modelo.DimensaoTela = new Size(1360, 768);
                        modelo.DimensaoPreview = new Size(ucModelo1.Width, ucModelo1.Height);
                    }
                    // Legenda do conteúdo associado desenhada em cada região (ucModelo)
                    modelo.FonteConteudoAssociado = new Font(ucModelo1.Font.Name, 6, ucModelo1.Font.Style);

                    cbModelo.Items.Add(modelo);
                }
            }
        }

        /// <summary>
        /// Recupera regiões marcadas como editável, depois os dados associados a cada uma delas e cria a lista para envio (para cada região) dos dados
        /// </summary>        
        /// <param name="modelo">Modelo da grade Lite</param>
        /// <param name="erro">Erro que ocorreu durante o processo</param>
        /// <returns>Dados configurados para a grade</returns>
        private static List<DadosAssociadosRegiao> ObtemDadosSobreRegioesDaGrade(GradeLight.Modelo modelo, out string erro)
        {
            // Builds the list that will be saved. An editable region with described content keeps
            // what the user configured. Any other region gets a default entry from its first
            // allowed content type, and a region with no allowed types is left out.
            var dadosRegioes = new List<DadosAssociadosRegiao>();
            erro = string.Empty;
            foreach (Regiao regiao in modelo.Regioes)
            {
                if (regiao.EditavelPeloUsuario && regiao.DadosConteudoAssociado != null && !string.IsNullOrEmpty(regiao.DadosConteudoAssociado.DescricaoConteudo))
                {
                    // adiciona o conteudo configurado pelo usuario
                    dadosRegioes.Add(regiao.DadosConteudoAssociado);
                    continue;
                }

                // se o usuario nao alterou as configuracoes, entao adicionamos o caract possivel (primeira caracterizacao)
                if (regiao.ConteudosPermitidos.Length > 0)
                {
                    int idCaract = (int)(regiao.ConteudosPermitidos[0]);
                    // The default entry's description is the enum name of that first allowed
                    // content type.
                    string descricao = Enum.GetName(typeof(Alnolor.MIT.MobileLib.GradeLight.TipoConteudoLight), regiao.ConteudosPermitidos[0]);
                    var conteudoCustomizado = ObtemConteudoNaoEditavel(idCaract, descricao);

                    dadosRegioes.Add(new DadosAssociadosRegiao() { IdentificadorArea = regiao.OrdemDesenho, TipoConteudo = idCaract, DescricaoConteudo = descricao, ConteudoCustomizado = conteudoCustomizado });
                }
            }
            // On a department conflict between password zones, the method returns null and hands
            // the message back through erro.
            erro = ValidaConfiguracoesRegioes(dadosRegioes);
            if (erro != string.Empty)
                dadosRegioes = null;
            return dadosRegioes;
        }

        /// <summary>
        /// Obtem um item de conteudo minimo para caractizacoes de midia, textual ou cartaz em regiao que nao foi possivel a configuracao pelo usuario
        /// </summary>
        /// <param name="tipo">Tipo da caracterizacao da area</param>
        /// <param name="descricao">Descricao da area</param>
        /// <returns></returns>
        private static List<ConteudoCustomizado> ObtemConteudoNaoEditavel(int tipo, string descricao)
        {
            // Creates a single placeholder item: order 1, the seven day values 0 to 6, time 0 and
            // content sequence 0.
            var retorno = new List<ConteudoCustomizado>();
            var item = new ConteudoCustomizado();
            item.Ordem = 1;
            item.DiasSemana = new List<int>() { 0, 1, 2, 3, 4, 5, 6 };
            item.DescricaoConteudo = descricao;
            item.TipoConteudo = tipo;
            item.Tempo = 0;
            item.SequencialConteudo = 0;
            retorno.Add(item);
            return retorno;
        }

        /// <summary>
        /// Faz a atualizacao das associacoes configuradas pelo usuario entre regiao X conteudo (midia, textual ou cartaz)
        /// </summary>
        /// <param name="modeloCarregado">Modelo associado a grade</param>
        /// <param name="dadosSerializados">Dados serializados da grade de configuracoes de caracterizacao por regiao</param>
        private void AtualizaAssociacoesDaGrade(GradeLight.Modelo modeloCarregado, string dadosSerializados)
        {
            // Gives null when the stored JSON is null or empty; in that case every region's
            // association is cleared.
            List<DadosAssociadosRegiao> itensCarregados = DeserializaDadosDasRegioes(dadosSerializados);
            if (modeloCarregado != null && modeloCarregado.Regioes != null)
            {
                foreach (var regiao in modeloCarregado.Regioes)
                {
                    // Mirrored regions never keep stored content. A region with no matching
                    // IdentificadorArea also ends with null, because Find returns null.
                    if (itensCarregados == null || regiao.Espelhada)
                    {
                        regiao.DadosConteudoAssociado = null;
                    }
                    else
                    {
                        var itemExistente = itensCarregados.Find(x => x.IdentificadorArea == regiao.OrdemDesenho);
                        regiao.DadosConteudoAssociado = itemExistente;
                    }
                }
            }
        }

        /// <summary>
        /// Realiza o processo de deserialização da lista de item associado a região
        /// </summary>
        /// <param name="strDadosSerializados">Dados serializados</param>
        /// <returns>Lista deserializada</returns>
        private static List<DadosAssociadosRegiao> DeserializaDadosDasRegioes(string strDadosSerializados)
        {
            // Returns null instead of an empty list for a blank value, which
            // AtualizaAssociacoesDaGrade treats as "clear every region".
            if (string.IsNullOrEmpty(strDadosSerializados))
                return null;
            return (List<DadosAssociadosRegiao>)FuncoesGerais.DeserializaDeJSON(strDadosSerializados, typeof(List<DadosAssociadosRegiao>));
        }
        #endregion

        #region Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on an explicit Dispose, not from
            // the finalizer path, and then lets the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtCodigoGrade = new System.Windows.Forms.TextBox();
            this.txtDataAlteracaoGrade = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDescricaoGrade = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.grade = new Alnolor.MIT.Comuns.GradeCastPro();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btHelpPreview = new System.Windows.Forms.Button();
            this.lblResponsavel = new System.Windows.Forms.Label();
            this.btnPreview = new System.Windows.Forms.Button();
            this.ucModelo1 = new MIT_MAN.Controles.ucModelo();
            this.cbModelo = new System.Windows.Forms.ComboBox();
            this.pPrincipal.SuspendLayout();
            this.pPesquisa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // navegacao
            // 
            this.navegacao.AntesDeSalvar += new System.EventHandler(this.navegacao_AntesDeSalvar);
            this.navegacao.AposSalvar += new System.EventHandler(this.navegacao_AposSalvar);
            this.navegacao.Cadastro = this.grade;
            this.navegacao.EditControlado = this.txtCodigoGrade;
            this.navegacao.Location = new System.Drawing.Point(428, 50);
            this.navegacao.Size = new System.Drawing.Size(91, 489);
            // 
            // pPrincipal
            // 
            this.pPrincipal.Controls.Add(this.groupBox2);
            this.pPrincipal.Controls.Add(this.txtDescricaoGrade);
            this.pPrincipal.Controls.Add(this.label3);
            this.pPrincipal.Controls.Add(this.txtDataAlteracaoGrade);
            this.pPrincipal.Controls.Add(this.label2);
            this.pPrincipal.Controls.Add(this.txtCodigoGrade);
            this.pPrincipal.Controls.Add(this.label1);
            this.pPrincipal.Size = new System.Drawing.Size(428, 489);
            // 
            // pPesquisa
            // 
            this.pPesquisa.Size = new System.Drawing.Size(519, 50);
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
            this.txtDataAlteracaoGrade.Location = new System.Drawing.Point(235, 24);
            this.txtDataAlteracaoGrade.Name = "txtDataAlteracaoGrade";
            this.txtDataAlteracaoGrade.Size = new System.Drawing.Size(178, 20);
            this.txtDataAlteracaoGrade.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(232, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Data de alteração";
            // 
            // txtDescricaoGrade
            // 
            this.txtDescricaoGrade.Location = new System.Drawing.Point(110, 24);
            this.txtDescricaoGrade.MaxLength = 1024;
            this.txtDescricaoGrade.Name = "txtDescricaoGrade";
            this.txtDescricaoGrade.Size = new System.Drawing.Size(119, 20);
            this.txtDescricaoGrade.TabIndex = 5;
            this.txtDescricaoGrade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownAlteracao);
            this.txtDescricaoGrade.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressAlteracao);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(110, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Descrição";
            // 
            // grade
            // 
            this.grade.CamposCadastro = "*";
            this.grade.CamposListaRegistro = "*";
            this.grade.Chave = "GCP_CODIGO";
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
            this.grade.Ordem = "GCP_CODIGO";
            this.grade.RealizaAuditoria = false;
            this.grade.StringConexao = null;
            this.grade.Tabela = "tbGradeCastPro";
            this.grade.TrabalharDesconectado = true;
            this.grade.UltimaExcecao = null;
            this.grade.UtilizaSP = false;
            this.grade.ValorCampoSequencial = 0;
            this.grade.OnCadastroVazio += new System.EventHandler(this.grade_OnCadastroVazio);
            this.grade.OnDadoAtualizado += new System.EventHandler(this.grade_OnDadoAtualizado);
            this.grade.OnErroCadastro += new System.EventHandler(this.grade_OnErroCadastro);
            this.grade.OnErroConexao += new System.EventHandler(this.grade_OnErroConexao);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Arquivos ZIP |*.ZIP";
            this.openFileDialog1.Title = "Selecione o arquivo para importar";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btHelpPreview);
            this.groupBox2.Controls.Add(this.lblResponsavel);
            this.groupBox2.Controls.Add(this.btnPreview);
            this.groupBox2.Controls.Add(this.ucModelo1);
            this.groupBox2.Controls.Add(this.cbModelo);
            this.groupBox2.Location = new System.Drawing.Point(9, 55);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(404, 372);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Modelo de Grade";
            // 
            // btHelpPreview
            // 
            this.btHelpPreview.Image = global::MIT_MAN.Properties.Resources.helpicon;
            this.btHelpPreview.Location = new System.Drawing.Point(346, 72);
            this.btHelpPreview.Name = "btHelpPreview";
            this.btHelpPreview.Size = new System.Drawing.Size(43, 25);
            this.btHelpPreview.TabIndex = 27;
            this.btHelpPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btHelpPreview.UseVisualStyleBackColor = true;
            // 
            // lblResponsavel
            // 
            this.lblResponsavel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblResponsavel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblResponsavel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResponsavel.ForeColor = System.Drawing.Color.Black;
            this.lblResponsavel.Location = new System.Drawing.Point(14, 21);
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
            this.btnPreview.Location = new System.Drawing.Point(264, 72);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(78, 25);
            this.btnPreview.TabIndex = 25;
            this.btnPreview.Text = "Preview";
            this.btnPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPreview.UseVisualStyleBackColor = true;
            // 
            // ucModelo1
            // 
            this.ucModelo1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ucModelo1.BackColor = System.Drawing.Color.Gray;
            this.ucModelo1.CorContorno = System.Drawing.Color.Black;
            this.ucModelo1.EspessuraContorno = 2;
            this.ucModelo1.Location = new System.Drawing.Point(14, 103);            
            this.ucModelo1.Modelo = new Alnolor.MIT.MobileLib.GradeLight.Modelo() { Descricao = "Modelo X", DimensaoPreview = new Size(0,0), DimensaoTela = new Size(0,0), EnumModelo = 0, Fonte = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold), FonteConteudoAssociado = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular), Regioes = null };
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
            this.cbModelo.Location = new System.Drawing.Point(14, 74);
            this.cbModelo.Name = "cbModelo";
            this.cbModelo.Size = new System.Drawing.Size(244, 21);
            this.cbModelo.TabIndex = 0;
            this.cbModelo.SelectedIndexChanged += new System.EventHandler(this.cbModelo_SelectedIndexChanged);
            // 
            // frCadGradesMitCast
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CamposPesquisaAvancada = "GCP_CODIGO [Código], GCP_DESCRICAO [Descrição], GCP_MODELO [Modelo]";
            this.ClientSize = new System.Drawing.Size(519, 561);
            this.Name = "frCadGradesMitCast";
            this.Text = "Cadastro de Grades MIT Cast - Pro";
            this.Load += new System.EventHandler(this.frCadGrades_Load);
            this.pPrincipal.ResumeLayout(false);
            this.pPrincipal.PerformLayout();
            this.pPesquisa.ResumeLayout(false);
            this.pPesquisa.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion

        /// <summary>
        /// Designer container for non-visual components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private Button btnPreview;
        private Label lblResponsavel;
        private Button btHelpPreview;
        #region componentes
        /// <summary>
        /// Groups the model combo, the preview control and the preview buttons under "Modelo de
        /// Grade".
        /// </summary>
        private GroupBox groupBox2;
        /// <summary>
        /// The preview control: this form assigns its Modelo and handles its NoCliqueDaRegiao event
        /// to attach content to a region.
        /// </summary>
        private Controles.ucModelo ucModelo1;
        /// <summary>
        /// A drop-down list of the Modelo objects built by PreencheModelosDeGrade; its selection
        /// decides which model is saved in the entity.
        /// </summary>
        private ComboBox cbModelo;
        #endregion
    }
}
