/*
 * Two-step wizard for the license server. Step 0 shows the environment and, on Avançar, runs the
 * login dialog and loads the user's subscriptions into APICallLMP.AssinaturasComPermissao. Step 1
 * lists the licenses held in _configuracao and lets the user add or remove them; on Concluir it
 * saves the configuration and starts the LMP service. _configuracao is read once in the
 * constructor and changed only in memory until SalvaConfiguracao writes it, and MostraPasso
 * rebuilds the whole list from it after every change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using cloud.zalvivik.comuns.Constantes;
using cloud.zalvivik.comuns.Enums;
using cloud.zalvivik.comuns.portable.Implementation;
using priralix.iot.cloud.prix.core.Constantes;
using priralix.iot.cloud.prix.core.Enums;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.API;
using talnevan.lmp.comuns.TOs;
using talnevan.lmp.comuns.Translate;
using talnevan.lmp.forms;

namespace LMPWizard
{
    /// <summary>
    /// Assistente do servidor de licenças: login na Cloud Prix, assinaturas do usuário
    /// (frAdicionarAcessoCloudPrix, com a base de dados de cada uma), gravação da ConfiguracaoLMP
    /// e início do serviço.
    /// </summary>
    public partial class frWizardPrincipal : frTranslate
    {
        private readonly EnumProdutoTALNEVAN _ambiente;
        private readonly bool _licencaGratuitaMGV;
        private readonly string _omcCaminhoArquivoDB;
        private readonly bool _iniciarServicoCriarUsuario;

        /// <summary>
        /// Single in-memory copy edited by add and remove; nothing reaches storage until Concluir,
        /// and Cancelar discards it.
        /// </summary>
        private readonly ConfiguracaoLMP _configuracao = new ConfiguracaoLMP();
        /// <summary>
        /// Not readonly because the login can switch the environment.
        /// </summary>
        private string _ambienteCloud;
        /// <summary>
        /// Current step, 0 or 1; Voltar is disabled at 0, so the step never goes below 0.
        /// </summary>
        private int _passo;

        public frWizardPrincipal(bool iniciarModoWizardMGV, EnumProdutoTALNEVAN ambiente, EnumTipoIdioma idioma, bool licencaGratuitaMGV, string omcCaminhoArquivoDB, bool iniciarServicoCriarUsuario)
        {
            InitializeComponent();
            Text = Translate.TraduzTag(Convert.ToInt32(Tag), Text);
            clIdentificacao.Text = Translate.TraduzTag(Convert.ToInt32(clIdentificacao.Tag), clIdentificacao.Text);
            clProduto.Text = Translate.TraduzTag(Convert.ToInt32(clProduto.Tag), clProduto.Text);

            _ambiente = ambiente;
            _licencaGratuitaMGV = licencaGratuitaMGV;
            _omcCaminhoArquivoDB = omcCaminhoArquivoDB;
            _iniciarServicoCriarUsuario = iniciarServicoCriarUsuario;

            _ambienteCloud = AmbienteCloud(ambiente);
            // The static portal must match _ambienteCloud before any API call is made.
            APICallLMP.PortalCloudPrix = Canais.CanalCloudPrix(_ambienteCloud);

            // Loads the stored licenses so that step 1 starts from what is already saved.
            _configuracao.Le();
            MostraPasso(0);
        }

        /// <summary>
        /// Dev e Homolog usam as clouds de teste; os demais produtos, a oficial.
        /// </summary>
        internal static string AmbienteCloud(EnumProdutoTALNEVAN ambiente)
        {
            switch (ambiente)
            {
                case EnumProdutoTALNEVAN.Dev: return AmbienteExecucao._DEV_;
                case EnumProdutoTALNEVAN.Homolog: return AmbienteExecucao._HOMOLOG_;
                default: return AmbienteExecucao._OFICIAL_;
            }
        }

        /// <summary>
        /// Grava a configuração (registro e base de cada licença), inicia o serviço LMP e diz se ele ficou
        /// em execução (Util.IniciaServicoLMPSeNaoTiverAtivo só registra a falha no log).
        /// </summary>
        internal static bool SalvaConfiguracao(ConfiguracaoLMP configuracao, string ambienteCloud)
        {
            try
            {
                // The configuration is marked as cloud-licensed and tagged with its environment
                // before the write, so both are saved with it.
                configuracao.LicencaCloud = true;
                configuracao.AmbienteIoT = ambienteCloud;
                configuracao.Salva(true);
            }
            catch (Exception ex)
            {
                HelperLMP.MostrarMensagem(ex.Message, MessageBoxIcon.Error);
                // When the write fails the service is not started, and callers keep their form
                // open.
                return false;
            }

            // The status is checked afterwards because the start call reports failure only to the
            // log; the method still returns true, since the configuration was saved.
            Util.IniciaServicoLMPSeNaoTiverAtivo();
            if (ServicoLMPEmExecucao())
                HelperLMP.MostrarMensagem(Translate.TraduzTag(233, "Configuração salva e serviço iniciado."), MessageBoxIcon.Information);
            else
                HelperLMP.MostrarMensagem(Translate.TraduzTag(236, "Configuração salva, mas o serviço LMP não foi iniciado."), MessageBoxIcon.Warning);
            return true;
        }

        private static bool ServicoLMPEmExecucao()
        {
            try
            {
                // Any error, such as the service not being installed, counts as not running.
                using (var servico = new ServiceController("LMPService"))
                    return servico.Status == ServiceControllerStatus.Running;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void MostraPasso(int passo)
        {
            _passo = passo;
            // Both panels share one location, so visibility alone switches between the steps.
            pBoasVindas.Visible = passo == 0;
            pAssinaturas.Visible = passo == 1;
            btnVoltar.Enabled = passo > 0;
            btnAvancar.Text = passo == 0 ? Translate.TraduzTag(230, "Avançar") : Translate.TraduzTag(231, "Concluir");
            lblAmbiente.Text = string.Format("{0}: {1}", Translate.TraduzTag(205, "Ambiente"), _ambienteCloud);

            // The list is rebuilt from _configuracao on every call; each item's Tag holds the very
            // license object, so removal can find it by reference.
            lvLicencas.Items.Clear();
            foreach (DadoLicencaLMP licenca in _configuracao.DadosLicencaLMP)
            {
                lvLicencas.Items.Add(licenca.Id);
                lvLicencas.Items[lvLicencas.Items.Count - 1].SubItems.Add(licenca.ProdutoDescricao ?? string.Empty);
                lvLicencas.Items[lvLicencas.Items.Count - 1].Tag = licenca;
            }
        }

        /// <summary>
        /// Passo 0: login (frLoginStatus) e busca das assinaturas do usuário. Passo 1: grava e conclui.
        /// </summary>
        public async Task Avancar()
        {
            if (_passo == 0)
            {
                using (var login = new frLoginStatus(_iniciarServicoCriarUsuario, _ambienteCloud))
                {
                    // Cancelling or an invalid login leaves the wizard on step 0.
                    if (login.ShowDialog(this) != DialogResult.OK || !login.Valido)
                        return;

                    // The login may switch the environment, so the portal is reset before the
                    // subscriptions are fetched.
                    _ambienteCloud = login.Ambiente;
                    APICallLMP.PortalCloudPrix = Canais.CanalCloudPrix(_ambienteCloud);
                    await CarregaAssinaturas(login.Usuario);
                }
                // This is reached even when CarregaAssinaturas failed; in that case it only showed
                // an error and left AssinaturasComPermissao unchanged.
                MostraPasso(1);
            }
            else if (SalvaConfiguracao(_configuracao, _ambienteCloud))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// As assinaturas vêm como lista de { Id, ProdutoDescricao } e vão para
        /// APICallLMP.AssinaturasComPermissao (Id → produto), que frAdicionarAcessoCloudPrix lista.
        /// </summary>
        private async Task CarregaAssinaturas(string usuario)
        {
            DadosRetornoAPI retorno = await APICallLMP.ExecBuscaAssinaturas(JsonConvert.SerializeObject(new { Email = usuario }));
            if (retorno == null || !retorno.Sucesso)
            {
                HelperLMP.MostrarMensagem(Translate.TraduzTag(184, "Sem conexão com a internet! ") + (retorno?.MsgErro ?? string.Empty), MessageBoxIcon.Error);
                return;
            }

            // RetornoObj is deserialized from its string form; a missing or JSON-null body ends as
            // an empty list through the final fallback.
            var assinaturas = JsonConvert.DeserializeObject<List<DadoLicencaLMP>>(Convert.ToString(retorno.RetornoObj) ?? "[]") ?? new List<DadoLicencaLMP>();
            // Entries without an Id are dropped and repeated Ids keep the first product, so
            // [{A,X},{A,Y},{empty,Z}] gives {A: X}; a null product becomes empty.
            APICallLMP.AssinaturasComPermissao = assinaturas.Where(x => !string.IsNullOrEmpty(x.Id))
                                                            .GroupBy(x => x.Id)
                                                            .ToDictionary(x => x.Key, x => x.First().ProdutoDescricao ?? string.Empty);
        }

        private async void btnAvancar_Click(object sender, EventArgs e)
        {
            // The button is disabled while the await runs, so a second click cannot start another
            // login or save; finally re-enables it even when Avancar throws.
            btnAvancar.Enabled = false;
            try
            {
                await Avancar();
            }
            finally
            {
                btnAvancar.Enabled = true;
            }
        }

        private void btnVoltar_Click(object sender, EventArgs e)
        {
            MostraPasso(_passo - 1);
        }

        private void btnAdicionar_Click(object sender, EventArgs e)
        {
            using (var form = new frAdicionarAcessoCloudPrix(_licencaGratuitaMGV, _omcCaminhoArquivoDB))
            {
                if (form.ShowDialog(this) == DialogResult.OK && form.LicencaLMPGerada != null)
                {
                    var licenca = form.LicencaLMPGerada;
                    // Chave e licenças chegam depois, do serviço; o registro não aceita valor nulo.
                    licenca.Chave = licenca.Chave ?? string.Empty;
                    licenca.LicencasAtuais = licenca.LicencasAtuais ?? string.Empty;
                    // An Id missing from the map leaves produto null, which shows as an empty
                    // product column.
                    APICallLMP.AssinaturasComPermissao.TryGetValue(licenca.Id, out string produto);
                    licenca.ProdutoDescricao = produto;

                    // A license with the same Id replaces the existing one instead of being added
                    // as a duplicate.
                    _configuracao.DadosLicencaLMP.RemoveAll(x => x.Id == licenca.Id);
                    _configuracao.DadosLicencaLMP.Add(licenca);
                    // Redraws the current step so the list shows the change.
                    MostraPasso(_passo);
                }
            }
        }

        private void btnRemover_Click(object sender, EventArgs e)
        {
            if (lvLicencas.SelectedItems.Count == 0)
            {
                HelperLMP.MostrarMensagem(Translate.TraduzTag(172, "Selecione uma licença!"), MessageBoxIcon.Warning);
                return;
            }

            // Remove matches by reference; this works because MostraPasso stored the same object
            // in the item's Tag.
            _configuracao.DadosLicencaLMP.Remove((DadoLicencaLMP)lvLicencas.SelectedItems[0].Tag);
            MostraPasso(_passo);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Closes without saving, so any edits to _configuracao are lost.
            Close();
        }
    }
}
