using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Lista os endereços IPv4 deste computador para escolher um; SelectedIp fica vazio quando nada é escolhido
    /// </summary>
    public partial class frConsultaIps : Form
    {
        public string SelectedIp { get; private set; } = string.Empty;

        public frConsultaIps()
        {
            InitializeComponent();
        }

        private void frConsultaIps_Load(object sender, EventArgs e)
        {
            lbIps.Items.Clear();
            foreach (NetworkInterface placa in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (placa.OperationalStatus != OperationalStatus.Up)
                    continue;
                foreach (UnicastIPAddressInformation endereco in placa.GetIPProperties().UnicastAddresses)
                    if (endereco.Address.AddressFamily == AddressFamily.InterNetwork && !lbIps.Items.Contains(endereco.Address.ToString()))
                        lbIps.Items.Add(endereco.Address.ToString());
            }
            if (lbIps.Items.Count > 0)
                lbIps.SelectedIndex = 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (lbIps.SelectedItem != null)
                SelectedIp = lbIps.SelectedItem.ToString();
            DialogResult = DialogResult.OK;
        }

        private void lbIps_DoubleClick(object sender, EventArgs e)
        {
            btnOk_Click(sender, e);
        }
    }
}
