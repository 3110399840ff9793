using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using cloud.zalvivik.comuns.portable.Implementation;
using priralix.iot.cloud.prix.core.Enums;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.API;
using talnevan.lmp.comuns.TOs;
using talnevan.lmp.comuns.Translate;

namespace talnevan.lmp.forms
{
    /// <summary>
    /// Pede à cloud uma licença gratuita do MGV. Quem abre define APICallLMP.PortalCloudPrix antes.
    /// Aceito o pedido, LicencaLMPGerada traz o Id da licença.
    /// </summary>
    public partial class frSolicitarLicencaGratuita : frTranslate
    {
        public DadoLicencaLMP LicencaLMPGerada { get; private set; }

        public frSolicitarLicencaGratuita()
        {
            InitializeComponent();
            Text = Translate.TraduzTag(Convert.ToInt32(Tag), Text);
        }

        private async void btnSolicitar_Click(object sender, EventArgs e)
        {
            if (txtNome.Text.Trim().Length == 0 || txtEmail.Text.Trim().Length == 0)
            {
                HelperLMP.MostrarMensagem(Translate.TraduzTag(113, "Campo vazio!XXX") ?? "", MessageBoxIcon.Error);
                return;
            }

            btnSolicitar.Enabled = false;
            try
            {
                var dados = JsonConvert.SerializeObject(new
                {
                    Nome = txtNome.Text.Trim(),
                    Email = txtEmail.Text.Trim(),
                    Produto = EnumProdutoTALNEVAN.Mgv.ToString(),
                    MacAddress = HelperLMP.GetMacAddress()
                });
                DadosRetornoAPI retorno = await APICallLMP.ExecVerificaCreditoAtivacao(dados);

                if (retorno != null && retorno.Sucesso && !string.IsNullOrEmpty(retorno.RetornoString))
                {
                    LicencaLMPGerada = new DadoLicencaLMP() { Id = retorno.RetornoString };
                    DialogResult = DialogResult.OK;
                }
                else
                    HelperLMP.MostrarMensagem(Translate.TraduzTag(226, "Licença gratuita recusada: ") + (retorno?.MsgErro ?? string.Empty), MessageBoxIcon.Error);
            }
            finally
            {
                btnSolicitar.Enabled = true;
            }
        }
    }
}
