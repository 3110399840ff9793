using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using cloud.zalvivik.comuns.Constantes;
using cloud.zalvivik.comuns.portable.Implementation;
using cloud.zalvivik.comuns.portable.Static;
using priralix.iot.cloud.prix.core.Constantes;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.API;
using talnevan.lmp.comuns.Translate;

namespace talnevan.lmp.forms
{
    /// <summary>
    /// Login na Cloud Prix (usuário, senha e código MFA). Valido só fica verdadeiro depois que a
    /// cloud aceitou o login e o código MFA. Com escolherAmbiente, o ambiente escolhido é gravado
    /// na ConfiguracaoLMP.
    /// </summary>
    public partial class frLoginStatus : frTranslate
    {
        private const string PORTAL = "cloudprix";

        private readonly bool _escolherAmbiente;
        private bool _loginAceito;

        public bool Valido { get; private set; }

        public string Usuario
        {
            get { return txtUsuario.Text.Trim(); }
        }

        public string Ambiente
        {
            get { return Convert.ToString(cbAmbiente.SelectedItem); }
        }

        public frLoginStatus(bool escolherAmbiente = false, string ambiente = null)
        {
            InitializeComponent();
            Text = Translate.TraduzTag(Convert.ToInt32(Tag), Text);

            _escolherAmbiente = escolherAmbiente;
            lblAmbiente.Visible = escolherAmbiente;
            cbAmbiente.Visible = escolherAmbiente;
            cbAmbiente.Items.AddRange(new object[] { AmbienteExecucao._DEV_, AmbienteExecucao._HOMOLOG_, AmbienteExecucao._OFICIAL_ });

            if (string.IsNullOrEmpty(ambiente))
            {
                var configuracao = new ConfiguracaoLMP();
                configuracao.Le();
                ambiente = string.IsNullOrEmpty(configuracao.AmbienteIoT) ? Portais.GetAmbiente() : configuracao.AmbienteIoT;
            }
            cbAmbiente.SelectedItem = ambiente;
            if (cbAmbiente.SelectedIndex < 0)
                cbAmbiente.SelectedItem = AmbienteExecucao._OFICIAL_;
        }

        /// <summary>
        /// Endereço de um método de usuário do portal no ambiente escolhido, por exemplo
        /// http://127.0.0.1:8091/cloudprix-dev/usuario/api/login.
        /// </summary>
        private string MontaUrlUsuario(string metodo)
        {
            var portal = new Uri(Canais.CanalCloudPrix(Ambiente)).AbsolutePath.Trim('/');
            if (string.IsNullOrEmpty(portal))
                portal = PORTAL;
            return Portais.Protocolo + "://" + metodo.Replace("{portal}", portal);
        }

        /// <summary>
        /// Primeiro passo envia usuário e senha; aceito o login, o segundo envia o código MFA.
        /// Devolve falso quando a cloud recusa um dos dois.
        /// </summary>
        public async Task<bool> EfetuaLogin()
        {
            lblMensagem.Text = string.Empty;

            if (!_loginAceito)
            {
                ResultCallApi login = await MetodosShared.ExecPostAPIAsync(MontaUrlUsuario(Portais.MetodosUsuario.DominioLogin),
                                                                         new { obj = new { Email = Usuario, Senha = txtSenha.Text } }, 1, 30);
                if (!login.IsSuccessStatusCode)
                {
                    lblMensagem.Text = Translate.TraduzTag(211, "Usuário ou senha inválidos!");
                    return false;
                }

                // Login aceito: falta o código MFA.
                _loginAceito = true;
                txtUsuario.Enabled = false;
                txtSenha.Enabled = false;
                cbAmbiente.Enabled = false;
                txtCodigoMFA.Enabled = true;
                txtCodigoMFA.Focus();
                return false;
            }

            ResultCallApi mfa = await MetodosShared.ExecPostAPIAsync(MontaUrlUsuario(Portais.MetodosUsuario.DominioVerificarMFA),
                                                                   new { obj = new { Email = Usuario, CodigoMFA = txtCodigoMFA.Text.Trim() } }, 1, 30);
            if (!mfa.IsSuccessStatusCode)
            {
                lblMensagem.Text = Translate.TraduzTag(212, "Código MFA inválido!");
                return false;
            }

            Valido = true;
            APICallLMP.PortalCloudPrix = Canais.CanalCloudPrix(Ambiente);

            if (_escolherAmbiente)
            {
                var configuracao = new ConfiguracaoLMP();
                configuracao.Le();
                configuracao.AmbienteIoT = Ambiente;
                configuracao.Salva(false);
            }
            return true;
        }

        private async void btnEntrar_Click(object sender, EventArgs e)
        {
            btnEntrar.Enabled = false;
            try
            {
                if (await EfetuaLogin())
                    DialogResult = DialogResult.OK;
            }
            finally
            {
                btnEntrar.Enabled = true;
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Valido = false;
            DialogResult = DialogResult.Cancel;
        }
    }
}
