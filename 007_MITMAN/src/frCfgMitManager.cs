/*
 * Edits the connection settings for the server: its IP or host name, four communication ports, a
 * four-digit encryption key, an ICMP flag and whether the Web Service uses HTTP or TCP. The
 * constructor starts from fixed defaults and then overlays whatever the stored configuration row
 * holds. Saving runs a chain of checks, each of which stops at the first bad value and puts focus
 * on that field. It then rewrites the endpoint in the web hoster's appsettings.json and persists
 * everything through Lojas. The "advanced" checkbox switches the form between a compact height and
 * a tall one that shows the panel with all fields except the IP.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Net.Sockets;
using Newtonsoft.Json;
using System.ServiceProcess;

using Alnolor.MIT.Comuns.Telas;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.Componentes.Logger;
using Alnolor.Componentes;



namespace MIT_MAN
{
    public class frCfgMitManager : frPadrao
    {
        /// <summary>
        /// Window heights for the two layouts. At MIN_WINDOWS_SIZE only the IP row and the
        /// advanced-options checkbox fit; MAX_WINDOWS_SIZE makes room for pnlAvancado.
        /// </summary>
        private struct CONSTANTES
        {
			// estados do form
			public const int MAX_WINDOWS_SIZE = 570;
			public const int MIN_WINDOWS_SIZE = 118;
        }

        public System.Windows.Forms.Panel pBotoes;
        public System.Windows.Forms.Button btnSair;
        public System.Windows.Forms.Button btnSalvar;
        private ImageList imageList;
        private TextBox txtIpMitManager;
        private Label label8;
        /// <summary>
        /// Has no control on the form. Its value is read from the stored configuration when that
        /// column exists, otherwise it stays true, and it is passed back unchanged on save.
        /// </summary>
        private bool permiteIPRepetido = true;
        private Label label7;
        private NumericUpDown edPortaComMitManager;
        private TextBox txtChaveCriptografia;
        private Label label1;
        private CheckBox ckICMPHabilitado;
        private Label label2;
        private System.ComponentModel.IContainer components = null;
        private Button btnIps;
        private Label label3;
        private NumericUpDown txtPortaComMITW;
        private Label label4;
        private NumericUpDown txtPortaWcfTcp;
        private Label label5;
        private NumericUpDown txtPortaWcfHttp;
        private CheckBox ckOpcoesAvançadas;
        private ToolTip toolTip1;
        private Panel pnlAvancado;
        private RadioButton rbHTTP;
        private RadioButton rbTCP;
        private Label label6;

        /// <summary>
        /// Sets the defaults first so a missing configuration row, or a row without the optional
        /// columns, still leaves every field filled.
        /// </summary>
        public frCfgMitManager()
        {
            InitializeComponent();
            // StartPosition is Manual in the designer, so this fixed top and horizontal centring
            // on the primary screen's working area are what place the window.
            this.Top = 100;
            this.Left = ((Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2);
            this.Height = CONSTANTES.MIN_WINDOWS_SIZE;

            // Returns null when there is no stored configuration, in which case the defaults below
            // stay.
            DataRow DadosConfig = Lojas.CarregaConfigMitManager();

            edPortaComMitManager.Value = 9050;
            txtChaveCriptografia.Text = "0000";
            ckICMPHabilitado.Checked = false;
            txtPortaComMITW.Value = 5000;
            txtPortaWcfTcp.Value = 6015;
            txtPortaWcfHttp.Value = 6010;
            rbTCP.Checked = true;


            permiteIPRepetido = true;

            if (DadosConfig != null)
            {
                // IP and PORTA are read without a column check, so the row must have them; DataRow
                // throws on an unknown column name. Every later column is optional and keeps its
                // default when absent.
                txtIpMitManager.Text = DadosConfig["IP"].ToString();
                edPortaComMitManager.Value = Convert.ToInt32(DadosConfig["PORTA"]);
                if (DadosConfig.Table.Columns.Contains("PORTAMITW"))
                {
                    txtPortaComMITW.Value = Convert.ToInt32(DadosConfig["PORTAMITW"]);
                }

                if (DadosConfig.Table.Columns.Contains("UTILIZA_ICMP"))
                    ckICMPHabilitado.Checked = Convert.ToBoolean(DadosConfig["UTILIZA_ICMP"]);
                if (DadosConfig.Table.Columns.Contains("CHAVE_CRIPTO"))
                {
                    txtChaveCriptografia.Text = DadosConfig["CHAVE_CRIPTO"].ToString();
                }
                if (DadosConfig.Table.Columns.Contains("PORTA_WCF_TCP"))
                {
                    txtPortaWcfTcp.Value = Convert.ToInt32(DadosConfig["PORTA_WCF_TCP"]);
                }
                if (DadosConfig.Table.Columns.Contains("PORTA_WCF_HTTP"))
                {
                    txtPortaWcfHttp.Value = Convert.ToInt32(DadosConfig["PORTA_WCF_HTTP"]);
                }
                if (DadosConfig.Table.Columns.Contains("USA_HTTP"))
                {
                    // Setting one radio button of the pair clears the other, so only the button
                    // matching the stored flag ends up checked.
                    if (Convert.ToBoolean(DadosConfig["USA_HTTP"]))
                        rbHTTP.Checked = true;
                    else
                        rbTCP.Checked = true;
                }
                if (DadosConfig.Table.Columns.Contains("PERMITE_IP_REPETIDO"))
                {
                    permiteIPRepetido = Convert.ToBoolean(DadosConfig["PERMITE_IP_REPETIDO"]);
                }
            }
        }
        
        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Points the web hoster's client at the Web Service by writing the CaminhoWCF key in
        /// appsettings.json. It is either an http address on localhost using portaHTTP or a net.tcp
        /// address using portaTCP. Errors are shown and logged but not rethrown, so the caller's
        /// save carries on either way.
        /// </summary>
        private void AtualizaClientDoServicoWebHoster(bool UsarHttp,int portaHTTP,int portaTCP)
        {
            try
            {
                string CaminhoArquivo = Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), "WEB_SITES\\appsettings.json");

                // With no file there is nothing to update: the user is warned and the method
                // returns without writing.
                if(!File.Exists(CaminhoArquivo))
                {
                    string msg = "Não foi encontrado o arquivo " + CaminhoArquivo
                                              + string.Format($" o serviço de Web Hoster pode não subir nas portas {portaHTTP} e {portaTCP}");
                    MessageBox.Show(msg, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    LoggerApp.GeraLogTXT("AtualizaClientDoServicoWebHoster",msg,CategoriaLogAplicacao.Erro,"");

                    return;
                }

                string caminhoHTTP = string.Format($"http://localhost:{portaHTTP}/MIT_WCF/");
                string caminhoTCP  = string.Format($"net.tcp://localhost:{portaTCP}/MITWCF/MITWCF/");


                FuncoesGerais.AtualizaAppSettingsArquivoJson(CaminhoArquivo,"CaminhoWCF", UsarHttp ? caminhoHTTP : caminhoTCP);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                LoggerApp.GeraLogTXT("AtualizaClientDoServicoWebHoster", ex.Message, CategoriaLogAplicacao.Erro, "");

                return;
            }

        }



        /// <summary>
        /// Each check below returns on the first failure, so the user fixes one field at a time.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            bool usaHTTP = false;
            if (txtIpMitManager.Text.Trim().Length == 0 || !FuncoesGerais.ValidaIPHostName(txtIpMitManager.Text.Trim()))
            {
                MessageBox.Show("Defina um endereço IP ou nome de computador válido antes de salvar!!!", "Erro");
                txtIpMitManager.Focus();
                return;
            }
            // The NumericUpDown controls already limit values to 1024–65000, so these range checks
            // mirror the designer limits.
            if (edPortaComMitManager.Value < 1024 || edPortaComMitManager.Value > 65000)
            {
                MessageBox.Show("Porta de comunicação deve estar entre 1024 e 65000", "Erro");
                edPortaComMitManager.Focus();
                return;
            }
            if (txtPortaComMITW.Value < 1024 || txtPortaComMITW.Value > 65000)
            {
                MessageBox.Show("Porta de comunicação deve estar entre 1024 e 65000", "Erro");
                txtPortaComMITW.Focus();
                return;
            }
            if (txtPortaWcfTcp.Value < 1024 || txtPortaWcfTcp.Value > 65000)
            {
                MessageBox.Show("Porta de comunicação deve estar entre 1024 e 65000", "Erro");
                txtPortaWcfTcp.Focus();
                return;
            }
            if (txtPortaWcfHttp.Value < 1024 || txtPortaWcfHttp.Value > 65000)
            {
                MessageBox.Show("Porta de comunicação deve estar entre 1024 e 65000", "Erro");
                txtPortaWcfHttp.Focus();
                return;
            }
            // The value 8880 is rejected for each of the four ports, checked in the order shown.
            if (edPortaComMitManager.Value == 8880)
            {
                MessageBox.Show("Porta de comunicação não pode ser 8880.", "Erro");
                edPortaComMitManager.Focus();
                return;
            }
            if (txtPortaWcfTcp.Value == 8880)
            {
                MessageBox.Show("Porta de comunicação não pode ser 8880.", "Erro");
                txtPortaWcfTcp.Focus();
                return;
            }
            if (txtPortaComMITW.Value == 8880)
            {
                MessageBox.Show("Porta de comunicação não pode ser 8880.", "Erro");
                txtPortaComMITW.Focus();
                return;
            }
            if (txtPortaWcfHttp.Value == 8880)
            {
                MessageBox.Show("Porta de comunicação não pode ser 8880.", "Erro");
                txtPortaWcfHttp.Focus();
                return;
            }

            if (rbHTTP.Checked)
                usaHTTP = true;

            // This runs before the duplicate-port and key checks below, so appsettings.json is
            // rewritten even when one of those checks later stops the save.
            AtualizaClientDoServicoWebHoster(usaHTTP, (int)txtPortaWcfHttp.Value, (int)txtPortaWcfTcp.Value);

            // The dictionary is used only to detect repeats: Add throws on an existing key. For
            // example, with the server port at 5000 and the HTTP port also at 5000, the third Add
            // throws and the message is shown.
            Dictionary<int,int> portas = new Dictionary<int, int>();
            try
            {
                portas.Add((int)txtPortaComMITW.Value, (int)txtPortaComMITW.Value);
                portas.Add((int)edPortaComMitManager.Value, (int)edPortaComMitManager.Value);
                portas.Add((int)txtPortaWcfHttp.Value, (int)txtPortaWcfHttp.Value);
                portas.Add((int)txtPortaWcfTcp.Value, (int)txtPortaWcfTcp.Value);
            }
            catch
            {
                MessageBox.Show("As Portas de comunicação não podem ser iguais.", "Erro");
                return;
            }

            try
            {
                // The key must both parse as an integer and be exactly four characters after
                // trimming. "0421" passes, "12" parses but fails the length test, and "12a4" fails
                // to parse. Any of these exceptions lands in the catch.
                Convert.ToInt32(txtChaveCriptografia.Text);
                if (txtChaveCriptografia.Text.Trim().Length != 4)
                    throw new Exception("");
            }
            catch
            {
                MessageBox.Show("Por favor, informe a chave de criptografia. Ela deve possuir 4 caracteres numéricos.", "Erro");
                txtChaveCriptografia.Focus();
                return;
            }

            Lojas.SalvaCfgMitManagerToXml(txtIpMitManager.Text.Trim(), (int)edPortaComMitManager.Value,
                                          txtChaveCriptografia.Text.Trim(), ckICMPHabilitado.Checked
                                         , (int)txtPortaComMITW.Value, (int)txtPortaWcfTcp.Value, (int)txtPortaWcfHttp.Value, usaHTTP,permiteIPRepetido);


            // Shown after every successful save, not only when the protocol choice changed.
            MessageBox.Show("Após a mudança do tipo de comunicação com o Web Service, os serviços devem ser reiniciados para que a mudança tenha efeito.", "Atenção!!!");
            Close();
        }



        /// <summary>
        /// Opens the IP lookup dialog modally. An empty SelectedIp means nothing was chosen, so the
        /// current text is kept.
        /// </summary>
        private void btnIps_Click(object sender, EventArgs e)
        {
            frConsultaIps fCon = new frConsultaIps();
            fCon.ShowDialog();

            if (fCon.SelectedIp.Length > 0)
                txtIpMitManager.Text = fCon.SelectedIp;
        }

        /// <summary>
        /// Removing the handler before adding it keeps exactly one subscription if Load runs again;
        /// removing a handler that is not attached does nothing.
        /// </summary>
        private void frCfgMitManager_Load(object sender, EventArgs e)
        {
            txtChaveCriptografia.KeyPress -= new KeyPressEventHandler(FuncoesFormularios.txtCodigo_KeyPress);
            txtChaveCriptografia.KeyPress += new KeyPressEventHandler(FuncoesFormularios.txtCodigo_KeyPress);
        }

        /// <summary>
        /// For a CheckBox the Checked state is already toggled when Click fires, so this reads the
        /// new state.
        /// </summary>
        private void ckOpcoesAvançadas_Click(object sender, EventArgs e)
        {
            if (ckOpcoesAvançadas.Checked)
            {
                Height = CONSTANTES.MAX_WINDOWS_SIZE;
                pnlAvancado.Visible = true;
            }
            else
            {
                Height = CONSTANTES.MIN_WINDOWS_SIZE;
                pnlAvancado.Visible = false;
            }
        }




        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. All ports, the key (MaxLength 4), the ICMP flag and the HTTP/TCP choice
        /// live inside pnlAvancado, whose visibility the advanced checkbox controls. The four port
        /// editors are bounded to 1024–65000.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frCfgMitManager));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ckOpcoesAvançadas = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPortaWcfHttp = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPortaWcfTcp = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPortaComMITW = new System.Windows.Forms.NumericUpDown();
            this.btnIps = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.ckICMPHabilitado = new System.Windows.Forms.CheckBox();
            this.txtChaveCriptografia = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtIpMitManager = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.edPortaComMitManager = new System.Windows.Forms.NumericUpDown();
            this.pBotoes = new System.Windows.Forms.Panel();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.pnlAvancado = new System.Windows.Forms.Panel();
            this.rbHTTP = new System.Windows.Forms.RadioButton();
            this.rbTCP = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtPortaWcfHttp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPortaWcfTcp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPortaComMITW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPortaComMitManager)).BeginInit();
            this.pBotoes.SuspendLayout();
            this.pnlAvancado.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList.Images.SetKeyName(0, "NAV_SALVAR.bmp");
            this.imageList.Images.SetKeyName(1, "NAV_EXCLUIR.bmp");
            this.imageList.Images.SetKeyName(2, "NAV_INCLUIR.bmp");
            this.imageList.Images.SetKeyName(3, "NAV_IGNORAR.bmp");
            this.imageList.Images.SetKeyName(4, "NAV_SAIR.bmp");
            this.imageList.Images.SetKeyName(5, "NAV_ULTIMO.bmp");
            this.imageList.Images.SetKeyName(6, "NAV_ANTERIOR.bmp");
            this.imageList.Images.SetKeyName(7, "NAV_PRIMEIRO.bmp");
            this.imageList.Images.SetKeyName(8, "NAV_PROXIMO.bmp");
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 100;
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 20;
            this.toolTip1.ShowAlways = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
            this.toolTip1.ToolTipTitle = "Atenção";
            // 
            // ckOpcoesAvançadas
            // 
            this.ckOpcoesAvançadas.AutoSize = true;
            this.ckOpcoesAvançadas.Location = new System.Drawing.Point(10, 57);
            this.ckOpcoesAvançadas.Name = "ckOpcoesAvançadas";
            this.ckOpcoesAvançadas.Size = new System.Drawing.Size(145, 17);
            this.ckOpcoesAvançadas.TabIndex = 21;
            this.ckOpcoesAvançadas.Text = "Exibir opções avançadas";
            this.toolTip1.SetToolTip(this.ckOpcoesAvançadas, "Cuidado! A alteração das opções avançadas pode causar a interrupção da comunicação" +
        " com os MIT Players!");
            this.ckOpcoesAvançadas.UseVisualStyleBackColor = true;
            this.ckOpcoesAvançadas.Click += new System.EventHandler(this.ckOpcoesAvançadas_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 182);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(226, 13);
            this.label5.TabIndex = 20;
            this.label5.Text = "Porta de comunicação do Web Service HTTP";
            // 
            // txtPortaWcfHttp
            // 
            this.txtPortaWcfHttp.Location = new System.Drawing.Point(12, 198);
            this.txtPortaWcfHttp.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.txtPortaWcfHttp.Minimum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.txtPortaWcfHttp.Name = "txtPortaWcfHttp";
            this.txtPortaWcfHttp.Size = new System.Drawing.Size(154, 20);
            this.txtPortaWcfHttp.TabIndex = 4;
            this.txtPortaWcfHttp.Value = new decimal(new int[] {
            6010,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 122);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(218, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "Porta de comunicação do Web Service TCP";
            // 
            // txtPortaWcfTcp
            // 
            this.txtPortaWcfTcp.Location = new System.Drawing.Point(12, 138);
            this.txtPortaWcfTcp.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.txtPortaWcfTcp.Minimum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.txtPortaWcfTcp.Name = "txtPortaWcfTcp";
            this.txtPortaWcfTcp.Size = new System.Drawing.Size(154, 20);
            this.txtPortaWcfTcp.TabIndex = 3;
            this.txtPortaWcfTcp.Value = new decimal(new int[] {
            6015,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(195, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Porta de comunicação do servidor Web";
            // 
            // txtPortaComMITW
            // 
            this.txtPortaComMITW.Location = new System.Drawing.Point(12, 82);
            this.txtPortaComMITW.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.txtPortaComMITW.Minimum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.txtPortaComMITW.Name = "txtPortaComMITW";
            this.txtPortaComMITW.Size = new System.Drawing.Size(154, 20);
            this.txtPortaComMITW.TabIndex = 2;
            this.txtPortaComMITW.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            // 
            // btnIps
            // 
            this.btnIps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIps.Location = new System.Drawing.Point(170, 28);
            this.btnIps.Name = "btnIps";
            this.btnIps.Size = new System.Drawing.Size(27, 19);
            this.btnIps.TabIndex = 14;
            this.btnIps.Text = "...";
            this.btnIps.UseCompatibleTextRendering = true;
            this.btnIps.UseVisualStyleBackColor = false;
            this.btnIps.Click += new System.EventHandler(this.btnIps_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(9, 364);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(252, 75);
            this.label2.TabIndex = 13;
            this.label2.Text = "Marque esta opção caso o protocolo ICMP (Internet Control Message Protocol) estej" +
    "a habilitado no computador onde o serviço do MIT 7 está sendo executado. Consult" +
    "e a ajuda para maiores informações.";
            // 
            // ckICMPHabilitado
            // 
            this.ckICMPHabilitado.AutoSize = true;
            this.ckICMPHabilitado.Location = new System.Drawing.Point(12, 334);
            this.ckICMPHabilitado.Name = "ckICMPHabilitado";
            this.ckICMPHabilitado.Size = new System.Drawing.Size(226, 17);
            this.ckICMPHabilitado.TabIndex = 6;
            this.ckICMPHabilitado.Text = "Protocolo ICMP está habilitado no servidor";
            this.ckICMPHabilitado.UseVisualStyleBackColor = true;
            // 
            // txtChaveCriptografia
            // 
            this.txtChaveCriptografia.Location = new System.Drawing.Point(12, 306);
            this.txtChaveCriptografia.MaxLength = 4;
            this.txtChaveCriptografia.Name = "txtChaveCriptografia";
            this.txtChaveCriptografia.Size = new System.Drawing.Size(154, 20);
            this.txtChaveCriptografia.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 289);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Chave de Criptografia";
            // 
            // txtIpMitManager
            // 
            this.txtIpMitManager.Location = new System.Drawing.Point(10, 28);
            this.txtIpMitManager.Name = "txtIpMitManager";
            this.txtIpMitManager.Size = new System.Drawing.Size(154, 20);
            this.txtIpMitManager.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 12);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "IP Servidor ";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(200, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Porta de comunicação com o MIT Player";
            // 
            // edPortaComMitManager
            // 
            this.edPortaComMitManager.Location = new System.Drawing.Point(12, 26);
            this.edPortaComMitManager.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.edPortaComMitManager.Minimum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.edPortaComMitManager.Name = "edPortaComMitManager";
            this.edPortaComMitManager.Size = new System.Drawing.Size(154, 20);
            this.edPortaComMitManager.TabIndex = 1;
            this.edPortaComMitManager.Value = new decimal(new int[] {
            9050,
            0,
            0,
            0});
            // 
            // pBotoes
            // 
            this.pBotoes.Controls.Add(this.btnSair);
            this.pBotoes.Controls.Add(this.btnSalvar);
            this.pBotoes.Dock = System.Windows.Forms.DockStyle.Right;
            this.pBotoes.Location = new System.Drawing.Point(279, 0);
            this.pBotoes.Name = "pBotoes";
            this.pBotoes.Size = new System.Drawing.Size(96, 526);
            this.pBotoes.TabIndex = 5;
            // 
            // btnSair
            // 
            this.btnSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSair.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnSair.Image = global::MIT_MAN.Properties.Resources.Sair;
            this.btnSair.Location = new System.Drawing.Point(9, 493);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 25);
            this.btnSair.TabIndex = 8;
            this.btnSair.Tag = "0026";
            this.btnSair.Text = "Sair";
            this.btnSair.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnSalvar.Image = global::MIT_MAN.Properties.Resources.Salvar;
            this.btnSalvar.Location = new System.Drawing.Point(9, 9);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(75, 25);
            this.btnSalvar.TabIndex = 7;
            this.btnSalvar.Tag = "0026";
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSalvar.UseVisualStyleBackColor = false;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // pnlAvancado
            // 
            this.pnlAvancado.Controls.Add(this.rbHTTP);
            this.pnlAvancado.Controls.Add(this.rbTCP);
            this.pnlAvancado.Controls.Add(this.label6);
            this.pnlAvancado.Controls.Add(this.label7);
            this.pnlAvancado.Controls.Add(this.edPortaComMitManager);
            this.pnlAvancado.Controls.Add(this.label5);
            this.pnlAvancado.Controls.Add(this.label1);
            this.pnlAvancado.Controls.Add(this.txtPortaWcfHttp);
            this.pnlAvancado.Controls.Add(this.txtChaveCriptografia);
            this.pnlAvancado.Controls.Add(this.label4);
            this.pnlAvancado.Controls.Add(this.ckICMPHabilitado);
            this.pnlAvancado.Controls.Add(this.txtPortaWcfTcp);
            this.pnlAvancado.Controls.Add(this.label2);
            this.pnlAvancado.Controls.Add(this.label3);
            this.pnlAvancado.Controls.Add(this.txtPortaComMITW);
            this.pnlAvancado.Location = new System.Drawing.Point(-3, 84);
            this.pnlAvancado.Name = "pnlAvancado";
            this.pnlAvancado.Size = new System.Drawing.Size(276, 441);
            this.pnlAvancado.TabIndex = 22;
            // 
            // rbHTTP
            // 
            this.rbHTTP.AutoSize = true;
            this.rbHTTP.Location = new System.Drawing.Point(104, 260);
            this.rbHTTP.Name = "rbHTTP";
            this.rbHTTP.Size = new System.Drawing.Size(54, 17);
            this.rbHTTP.TabIndex = 23;
            this.rbHTTP.TabStop = true;
            this.rbHTTP.Text = "HTTP";
            this.rbHTTP.UseVisualStyleBackColor = true;
            // 
            // rbTCP
            // 
            this.rbTCP.AutoSize = true;
            this.rbTCP.Location = new System.Drawing.Point(13, 260);
            this.rbTCP.Name = "rbTCP";
            this.rbTCP.Size = new System.Drawing.Size(46, 17);
            this.rbTCP.TabIndex = 22;
            this.rbTCP.TabStop = true;
            this.rbTCP.Text = "TCP";
            this.rbTCP.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 235);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(190, 13);
            this.label6.TabIndex = 21;
            this.label6.Text = "Tipo de comunicação do Web Service";
            // 
            // frCfgMitManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 526);
            this.ControlBox = false;
            this.Controls.Add(this.pnlAvancado);
            this.Controls.Add(this.ckOpcoesAvançadas);
            this.Controls.Add(this.btnIps);
            this.Controls.Add(this.txtIpMitManager);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.pBotoes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frCfgMitManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Configuração de acesso ao MIT 7";
            this.Load += new System.EventHandler(this.frCfgMitManager_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtPortaWcfHttp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPortaWcfTcp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPortaComMITW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPortaComMitManager)).EndInit();
            this.pBotoes.ResumeLayout(false);
            this.pnlAvancado.ResumeLayout(false);
            this.pnlAvancado.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
