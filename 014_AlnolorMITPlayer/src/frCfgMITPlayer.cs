/*
 * Edits the player configuration held by ConfiguracaoController. Loading copies the Manager IP and
 * the validation flag into the fields, and Salvar writes them back into that same object, asks the
 * controller to persist it, and closes only when saving succeeds.
 */
using System;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Alnolor.MIT.Player.VO;

namespace Alnolor.MIT.Player
{
    /// <summary>
    /// Tela de configuração do MIT Player (Ctrl+T): IP do MIT Manager responsável e se o player
    /// só aceita comunicação vinda desse IP.
    /// </summary>
    public partial class frCfgMITPlayer : Form
    {
        public frCfgMITPlayer()
        {
            InitializeComponent();
            Cursor.Show();
        }

        private void frCfgMITPlayer_Load(object sender, EventArgs e)
        {
            ConfiguracaoMITTO configuracao = ConfiguracaoController.Instancia.ConfiguracaoMIT;
            txtIPServidorMITManager.Text = configuracao.IPServidorMITManager;
            chkValidaIPdoMITManager.Checked = configuracao.ValidaIPdoMITManager;
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            IPAddress ip;
            if (!IPAddress.TryParse(txtIPServidorMITManager.Text.Trim(), out ip))
            {
                MessageBox.Show("Informe um IP válido para o MIT Manager.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                ConfiguracaoMITTO configuracao = ConfiguracaoController.Instancia.ConfiguracaoMIT;
                configuracao.IPServidorMITManager = ip.ToString();
                configuracao.ValidaIPdoMITManager = chkValidaIPdoMITManager.Checked;

                // The values are written into the shared object before saving, so on failure they
                // stay set in memory and the form stays open.
                if (ConfiguracaoController.Instancia.SalvaConfiguracao())
                    this.Close();
                else
                    MessageBox.Show("Não foi possível salvar a configuração.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // An exception is only logged under the method name, with no message box, and the
                // form stays open.
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }

        private void btCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
