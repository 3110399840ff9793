/*
 * Opens a live message view for one player and shows the text that a SinoticoController receives
 * from IPPlayer on the synoptic port. Each received message is appended to a shared StringBuilder,
 * and the whole buffer is then pushed into the text box on the UI thread. The log button stops the
 * controller and appends the buffer to a per-player file under the common data area. Closing the
 * form unsubscribes the handler and stops the controller. IPPlayer must be set before the form
 * loads, because Load trims it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Alnolor.Componentes;
using Logger = Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Controller;
using Alnolor.MIT.MobileLib;

namespace MIT_MAN
{
    public class frSinotico : Form
    {
        private System.Windows.Forms.Label lbMitDesc;
        private System.Windows.Forms.Label lbMitPlayerIP;
        private System.Windows.Forms.TextBox txtMensagens;
        private System.Windows.Forms.Button btnGerarArquivo;
        private System.ComponentModel.IContainer components = null;

        private SinoticoController sinotico { get; set; }

        public string IPPlayer { get; set; }

        /// <summary>
        /// Accumulates every message since the form opened, and nothing here clears it. The text
        /// box and each generated file therefore contain the full history.
        /// </summary>
        readonly StringBuilder sbMensagens = new StringBuilder();

        #region Construtores
        public frSinotico()
        {
            InitializeComponent();

            sinotico = new SinoticoController();

        }
        #endregion Construtores

        #region Eventos

        private void frSinotico_Load(object sender, EventArgs e)
        {
            lbMitPlayerIP.Text = IPPlayer.Trim();
            sinotico.Inicializa(IPPlayer.Trim(), ConstantesMIT.PORTA_SINOTICO);

            // Removing the handler first means a second Load does not subscribe twice, which would
            // append each message two times.
            sinotico.OnMensagemRecebida -= Sinotico_OnMensagemRecebida;
            sinotico.OnMensagemRecebida += Sinotico_OnMensagemRecebida;

        }

        private void Sinotico_OnMensagemRecebida(object sender, EventArgs e)
        {
            sbMensagens.Append(sinotico.MensagemRecebida);
            SetNovaMensagem();
        }
        #endregion Eventos

        #region Metodos
        private delegate void SetTextDisplayCallback();

        private void SetNovaMensagem()
        {
            try
            {
                // Messages can arrive on a thread other than the UI thread. In that case Invoke
                // reruns this method synchronously on the UI thread, where the else branch sets
                // the text. Failures are logged and not rethrown.
                if (this.txtMensagens.InvokeRequired)
                {
                    
                    SetTextDisplayCallback process = SetNovaMensagem;
                    this.Invoke(process, new object[] { });
                }
                else
                {
                    txtMensagens.Text = sbMensagens.ToString();
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.MITPlayer);
            }
        }



        private void btnGerarArquivo_Click(object sender, EventArgs e)
        {
            sinotico.Encerra();

            string areaSalvMIT = string.Format(@"{0}\{1}", InfoProduto.AreaSalvacaoDadosComum(), @"\LOG\SINOTICO\");

            if (!(System.IO.Directory.Exists(areaSalvMIT)))
                System.IO.Directory.CreateDirectory(areaSalvMIT);

            string NomeFile = string.Format(ConstantesMIT.ARQUIVO_LOG_SINOTICO, IPPlayer.Trim().Replace(".", ""));
            string CaminhoDestino = string.Format(@"{0}\{1}", areaSalvMIT, NomeFile);

            // The file is opened in append mode, so a second click writes the whole buffer again
            // after the first copy.
            using (StreamWriter w = new StreamWriter(CaminhoDestino, true)) // True Acrescenta para não sobrepor o que ja existe
            {
                w.WriteLine(sbMensagens.ToString());
            }

            MessageBox.Show(string.Format("Arquivo gerado com sucesso: {0}.", CaminhoDestino));
        }
        #endregion Metodos

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            sinotico.OnMensagemRecebida -= Sinotico_OnMensagemRecebida;
            sinotico.Encerra();
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frSinotico));
            this.lbMitDesc = new System.Windows.Forms.Label();
            this.lbMitPlayerIP = new System.Windows.Forms.Label();
            this.txtMensagens = new System.Windows.Forms.TextBox();
            this.btnGerarArquivo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lbMitDesc
            //
            this.lbMitDesc.AutoSize = true;
            this.lbMitDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMitDesc.Location = new System.Drawing.Point(5, 13);
            this.lbMitDesc.Name = "lbMitDesc";
            this.lbMitDesc.Size = new System.Drawing.Size(85, 13);
            this.lbMitDesc.TabIndex = 1;
            this.lbMitDesc.Text = "MIT-PLAYER:";
            //
            // lbMitPlayerIP
            //
            this.lbMitPlayerIP.AutoSize = true;
            this.lbMitPlayerIP.Location = new System.Drawing.Point(93, 13);
            this.lbMitPlayerIP.Name = "lbMitPlayerIP";
            this.lbMitPlayerIP.Size = new System.Drawing.Size(64, 13);
            this.lbMitPlayerIP.TabIndex = 2;
            this.lbMitPlayerIP.Text = "192.168.2.0";
            //
            // txtMensagens
            //
            this.txtMensagens.Location = new System.Drawing.Point(5, 37);
            this.txtMensagens.Multiline = true;
            this.txtMensagens.Name = "txtMensagens";
            this.txtMensagens.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMensagens.Size = new System.Drawing.Size(827, 427);
            this.txtMensagens.TabIndex = 0;
            //
            // btnGerarArquivo
            //
            this.btnGerarArquivo.Location = new System.Drawing.Point(355, 470);
            this.btnGerarArquivo.Name = "btnGerarArquivo";
            this.btnGerarArquivo.Size = new System.Drawing.Size(128, 23);
            this.btnGerarArquivo.TabIndex = 4;
            this.btnGerarArquivo.Text = "Gerar arquivo de Log";
            this.btnGerarArquivo.UseVisualStyleBackColor = true;
            this.btnGerarArquivo.Click += new System.EventHandler(this.btnGerarArquivo_Click);
            //
            // frSinotico
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(839, 498);
            this.Controls.Add(this.btnGerarArquivo);
            this.Controls.Add(this.lbMitPlayerIP);
            this.Controls.Add(this.lbMitDesc);
            this.Controls.Add(this.txtMensagens);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(855, 536);
            this.MinimizeBox = false;
            this.Name = "frSinotico";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sinótico MIT-PLAYER";
            this.Load += new System.EventHandler(this.frSinotico_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
