/*
 * Opening screen for the MGV mode: one button requests a free license and saves it straight into
 * the stored LMP configuration, and the other hides this form and runs frWizardPrincipal modally.
 * Both paths reuse frWizardPrincipal's static AmbienteCloud and SalvaConfiguracao. The constructor
 * points the shared APICallLMP.PortalCloudPrix at the chosen cloud before any button can be used.
 */
using System;
using System.Windows.Forms;
using cloud.zalvivik.comuns.Enums;
using priralix.iot.cloud.prix.core.Constantes;
using priralix.iot.cloud.prix.core.Enums;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.API;
using talnevan.lmp.comuns.Translate;

namespace LMPWizard
{
    /// <summary>
    /// Tela inicial do modo MGV com licença gratuita: pede a licença gratuita
    /// (frAdicionarAcessoCloudPrix) ou, para quem já tem assinatura, abre o assistente.
    /// </summary>
    public partial class frTelaInicialMGV : frTranslate
    {
        /// <summary>
        /// Only forwarded to frWizardPrincipal.
        /// </summary>
        private readonly bool _iniciarModoWizardMGV;
        private readonly EnumProdutoTALNEVAN _ambiente;
        private readonly EnumTipoIdioma _idioma;
        private readonly bool _licencaGratuitaMGV;
        private readonly string _omcCaminhoArquivoDB;
        private readonly bool _iniciarServicoCriarUsuario;
        private readonly string _ambienteCloud;

        public frTelaInicialMGV(bool iniciarModoWizardMGV, EnumProdutoTALNEVAN ambiente, EnumTipoIdioma idioma, bool licencaGratuitaMGV, string omcCaminhoArquivoDB, bool iniciarServicoCriarUsuario, bool iniciarModoColetorMGV)
        {
            InitializeComponent();
            Text = Translate.TraduzTag(Convert.ToInt32(Tag), Text);

            _iniciarModoWizardMGV = iniciarModoWizardMGV;
            _ambiente = ambiente;
            _idioma = idioma;
            _licencaGratuitaMGV = licencaGratuitaMGV;
            _omcCaminhoArquivoDB = omcCaminhoArquivoDB;
            _iniciarServicoCriarUsuario = iniciarServicoCriarUsuario;

            // APICallLMP.PortalCloudPrix is static, so this choice stays in effect for the API
            // calls that follow.
            _ambienteCloud = frWizardPrincipal.AmbienteCloud(ambiente);
            APICallLMP.PortalCloudPrix = Canais.CanalCloudPrix(_ambienteCloud);
        }

        private void btnLicencaGratuita_Click(object sender, EventArgs e)
        {
            using (var form = new frAdicionarAcessoCloudPrix(_licencaGratuitaMGV, _omcCaminhoArquivoDB))
            {
                if (form.ShowDialog(this) != DialogResult.OK || form.LicencaLMPGerada == null)
                    return;

                // Chave e licenças chegam depois, do serviço; o registro não aceita valor nulo.
                form.LicencaLMPGerada.Chave = form.LicencaLMPGerada.Chave ?? string.Empty;
                form.LicencaLMPGerada.LicencasAtuais = form.LicencaLMPGerada.LicencasAtuais ?? string.Empty;

                // The stored configuration is read first so licenses already saved are kept;
                // RemoveAll then Add replaces any entry with the same Id instead of duplicating
                // it.
                var configuracao = new ConfiguracaoLMP();
                configuracao.Le();
                configuracao.DadosLicencaLMP.RemoveAll(x => x.Id == form.LicencaLMPGerada.Id);
                configuracao.DadosLicencaLMP.Add(form.LicencaLMPGerada);
                // The form stays open when saving fails, so the user can retry.
                if (frWizardPrincipal.SalvaConfiguracao(configuracao, _ambienteCloud))
                    Close();
            }
        }

        private void btnJaTenhoAssinatura_Click(object sender, EventArgs e)
        {
            // The form is hidden rather than closed while the wizard runs modally; it closes
            // afterwards whatever the wizard's result.
            Hide();
            using (var wizard = new frWizardPrincipal(_iniciarModoWizardMGV, _ambiente, _idioma, _licencaGratuitaMGV, _omcCaminhoArquivoDB, _iniciarServicoCriarUsuario))
            {
                wizard.ShowDialog();
            }
            Close();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
