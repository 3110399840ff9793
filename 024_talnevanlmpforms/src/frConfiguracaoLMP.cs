using System;
using System.Windows.Forms;
using Alnolor.Componentes;
using cloud.zalvivik.comuns.Constantes;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.TOs;
using talnevan.lmp.comuns.Translate;

namespace talnevan.lmp.forms
{
    /// <summary>
    /// Configuração do servidor de licenças: porta e intervalo de consulta do S9091.INI e os dados
    /// da ConfiguracaoLMP (licença cloud, ambiente, log IoT e as licenças configuradas).
    /// </summary>
    public partial class frConfiguracaoLMP : frTranslate
    {
        private readonly ConfiguracaoLMP _configuracao = new ConfiguracaoLMP();
        private readonly INI _ini;

        public frConfiguracaoLMP()
        {
            InitializeComponent();
            Text = Translate.TraduzTag(Convert.ToInt32(Tag), Text);
            clIdentificacao.Text = Translate.TraduzTag(Convert.ToInt32(clIdentificacao.Tag), clIdentificacao.Text);
            clProduto.Text = Translate.TraduzTag(Convert.ToInt32(clProduto.Tag), clProduto.Text);
            _ini = new INI(Metodos.CompositeFullPath(InfoProduto.AreaSalvacaoDadosComum(), "S9091.INI"));
            cbAmbiente.Items.AddRange(new object[] { AmbienteExecucao._DEV_, AmbienteExecucao._HOMOLOG_, AmbienteExecucao._OFICIAL_ });
        }

        private void frConfiguracaoLMP_Load(object sender, EventArgs e)
        {
            edPorta.Value = int.Parse(_ini.LeINI("SETUP", "PORT", "4000"));
            edIntervalo.Value = Math.Max(edIntervalo.Minimum, int.Parse(_ini.LeINI("SETUP", "TMP", "10000")));

            _configuracao.Le();
            ckLicencaCloud.Checked = _configuracao.LicencaCloud;
            ckGeraLogIoT.Checked = _configuracao.GeraLogIoT;
            cbAmbiente.SelectedItem = string.IsNullOrEmpty(_configuracao.AmbienteIoT) ? Portais.GetAmbiente() : _configuracao.AmbienteIoT;

            lvLicencas.Items.Clear();
            foreach (DadoLicencaLMP licenca in _configuracao.DadosLicencaLMP)
            {
                lvLicencas.Items.Add(licenca.Id);
                lvLicencas.Items[lvLicencas.Items.Count - 1].SubItems.Add(licenca.ProdutoDescricao ?? string.Empty);
                lvLicencas.Items[lvLicencas.Items.Count - 1].Tag = licenca;
            }
        }

        private void btnRemover_Click(object sender, EventArgs e)
        {
            if (lvLicencas.SelectedItems.Count == 0)
            {
                HelperLMP.MostrarMensagem(Translate.TraduzTag(172, "Selecione uma licença!"), MessageBoxIcon.Warning);
                return;
            }

            _configuracao.DadosLicencaLMP.Remove((DadoLicencaLMP)lvLicencas.SelectedItems[0].Tag);
            lvLicencas.Items.Remove(lvLicencas.SelectedItems[0]);
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            _ini.EscreveINI("SETUP", "PORT", edPorta.Value.ToString());
            _ini.EscreveINI("SETUP", "TMP", edIntervalo.Value.ToString());

            _configuracao.LicencaCloud = ckLicencaCloud.Checked;
            _configuracao.GeraLogIoT = ckGeraLogIoT.Checked;
            _configuracao.AmbienteIoT = Convert.ToString(cbAmbiente.SelectedItem);
            _configuracao.Salva(false);

            DialogResult = DialogResult.OK;
        }
    }
}
