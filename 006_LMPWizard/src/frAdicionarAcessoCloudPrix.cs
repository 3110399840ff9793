/*
 * Shows a modal dialog where the user picks a subscription from APICallLMP.AssinaturasComPermissao
 * and links a database connection to it, then exposes the choice through LicencaLMPGerada. The
 * connection comes either from an encoded constructor argument or from the CheckBanco
 * configuration, and in both cases ends up in txtBaseDeDados.Tag, which is the only place the add
 * and free-license handlers read it. Adicionar asks the API whether the chosen license needs a
 * database before closing with OK. The free-license path opens a sub-dialog, appends the returned
 * license to the list, selects it and triggers Adicionar programmatically.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using Alnolor.Componentes;
using System.Data;
using System.Data.SqlClient;
using talnevan.lmp.comuns.TOs;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.API;
using talnevan.lmp.comuns.Translate;
using talnevan.lmp.forms;
using cloud.zalvivik.comuns.portable;
using cloud.zalvivik.comuns.portable.Implementation;

namespace LMPWizard
{
    public class frAdicionarAcessoCloudPrix : frTranslate
    {
        #region [ Atributos ]
        /// <summary>
        /// Holds the decrypted connection string, or null when the constructor received none.
        /// </summary>
        private string _connectionString;

        private Button btnConfigurar;
        private TextBox txtBaseDeDados;
        private Label label7;
        private Button btnCancelar;
        private Button btnAdicionar;
        private Button btnSolicitarLicencaGratuita;

        /// <summary>
        /// Rebuilt by Pesquisa on each search; no other member here reads it.
        /// </summary>
        private Dictionary<string, string> filteredList = new Dictionary<string, string>();

        private ListView lvAssinaturas;
        private ColumnHeader clProduto;
        private ColumnHeader clIdentificacao;

        /// <summary>
        /// Assigned once Adicionar finds a selected row, before the API check, so it can stay set
        /// even when the dialog does not close; only Cancel resets it to null.
        /// </summary>
        public DadoLicencaLMP LicencaLMPGerada { get; private set; }

        private TextBox tbPesquisa;
        private Button button1; 

        private IContainer components = null;
        #endregion

        public frAdicionarAcessoCloudPrix(bool _licencaGratuita = false, string connectionString = null)
        {
            InitializeComponent();
            FormBorderStyle = FormBorderStyle.FixedSingle;

            btnSolicitarLicencaGratuita.Visible = _licencaGratuita;

            _connectionString = DecodificaParametro(connectionString);

            //Tradução
            btnAdicionar.Text = Translate.TraduzTag(Convert.ToInt32(btnAdicionar.Tag), btnAdicionar.Text);
            btnConfigurar.Text = Translate.TraduzTag(Convert.ToInt32(btnConfigurar.Tag), btnConfigurar.Text);
            Text = Translate.TraduzTag(Convert.ToInt32(Tag), Text);
            btnCancelar.Text = Translate.TraduzTag(Convert.ToInt32(btnCancelar.Tag), btnCancelar.Text);
            btnSolicitarLicencaGratuita.Text = Translate.TraduzTag(Convert.ToInt32(btnSolicitarLicencaGratuita.Tag), btnSolicitarLicencaGratuita.Text);
            clProduto.Text = Translate.TraduzTag(Convert.ToInt32(clProduto.Tag), clProduto.Text);
            clIdentificacao.Text = Translate.TraduzTag(Convert.ToInt32(clIdentificacao.Tag), clIdentificacao.Text);
            button1.Text = Translate.TraduzTag(Convert.ToInt32(button1.Tag), button1.Text);

            // The SqlConnection is only used to parse server and database names for display and is
            // not opened; disabling Configurar keeps the supplied connection from being replaced.
            if (!string.IsNullOrEmpty(_connectionString))
            {
                btnConfigurar.Enabled = false;

                var connection = new SqlConnection(_connectionString);

                txtBaseDeDados.Text = string.Format("{0}:{1}", connection.DataSource, connection.Database);
                txtBaseDeDados.Tag = _connectionString;
            }

            // Each entry becomes one row: the value fills the product column and the key goes into
            // the second column, which Adicionar later reads as the license Id.
            foreach (var item in APICallLMP.AssinaturasComPermissao)
            {
                lvAssinaturas.Items.Add(item.Value);
                lvAssinaturas.Items[lvAssinaturas.Items.Count - 1].SubItems.Add(item.Key);
            }
        }

        /// <summary>
        /// Returning null for null or empty input lets the constructor's IsNullOrEmpty check skip
        /// the connection setup.
        /// </summary>
        string DecodificaParametro(string parametroCodificado)
        {
            if (string.IsNullOrEmpty(parametroCodificado))
                return null;

            return Metodos.DescriptografaValor(parametroCodificado);
        }

        void btnConfigurar_Click(object sender, EventArgs e)
        {
            using (var CheckBanco = new CheckBanco())
            {
                if (CheckBanco.ScriptCriacao == null)
                    CheckBanco.ScriptCriacao = string.Empty;

                CheckBanco.Reconfigura(CheckBanco.TipoConexaoEnum.SqlServer);
                // The display text and Tag change only when a configuration exists and the
                // connection tests valid; otherwise the previous values stay.
                if (CheckBanco.ExisteConfiguracao() && CheckBanco.ConexaoValida())
                {
                    txtBaseDeDados.Text = string.Format("{0}:{1}", CheckBanco.ServidorConfigurado, CheckBanco.BancoConfigurado);
                    txtBaseDeDados.Tag = CheckBanco.ConfiguracaoAtual();
                }
            }
        }

        /// <summary>
        /// Every failure path returns without setting DialogResult, so the form stays open for
        /// another attempt.
        /// </summary>
        private async void btnAdicionar_Click(object sender, EventArgs e)
        {
            if (lvAssinaturas.SelectedItems.Count == 0)
            {
                HelperLMP.MostrarMensagem(Translate.TraduzTag(172, "Selecione uma licença!"), MessageBoxIcon.Warning);
                return;
            }

            var selectedItem = lvAssinaturas.SelectedItems[0];

            // When no connection was configured, StringConexao becomes an empty string rather than
            // null, which the later IsNullOrEmpty check treats as missing.
            LicencaLMPGerada = new DadoLicencaLMP()
            {
                Id = selectedItem.SubItems[1].Text,
                StringConexao = (txtBaseDeDados.Tag?.ToString() ?? string.Empty)
            };

            DadosRetornoAPI verificaObrigatoriedade = await APICallLMP.VerificaObrigatoriedadeBancoDados(LicencaLMPGerada.Id, null);

            if (verificaObrigatoriedade.Sucesso)
            {
                // RetornoString is parsed as a boolean; "True" together with an empty connection
                // blocks closing.
                if (Convert.ToBoolean(verificaObrigatoriedade.RetornoString) && string.IsNullOrEmpty(LicencaLMPGerada.StringConexao))
                {
                    HelperLMP.MostrarMensagem(Translate.TraduzTag(51, "Defina primeiramente a conexão com o banco de dados!"), MessageBoxIcon.Warning);
                    return;
                }
                // Setting DialogResult on a modal form closes it with OK.
                DialogResult = DialogResult.OK;
            }
            else
            {
                // The API error text is concatenated into the fallback string passed for
                // translation.
                HelperLMP.MostrarMensagem(Translate.TraduzTag(184, "Sem conexão com a internet! " + verificaObrigatoriedade.MsgErro), MessageBoxIcon.Error);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            LicencaLMPGerada = null;
            DialogResult = DialogResult.Cancel;
        }

        private void btnSolicitarLicencaGratuita_Click(object sender, EventArgs e)
        {
            bool abreLicencaGratuita = false;

            // Tag is non-null only after a connection came from the constructor or from
            // Configurar.
            if (txtBaseDeDados.Tag != null)
            {
                using (var solicitarLicencaGratuita = new frSolicitarLicencaGratuita())
                {
                    // The portal channel is assigned before the sub-dialog is shown.
                    APICallLMP.PortalCloudPrix = priralix.iot.cloud.prix.core
                                                    .Constantes.Canais
                                                    .CanalCloudPrix(cloud.zalvivik.comuns.Constantes.Portais.GetAmbiente());

                    if (solicitarLicencaGratuita.ShowDialog() == DialogResult.OK)
                    {
                        // The new row gets a fixed product label and is selected, so Adicionar's
                        // SelectedItems[0] picks it up.
                        lvAssinaturas.Items.Add("MGV 7");
                        lvAssinaturas.Items[lvAssinaturas.Items.Count - 1].SubItems.Add(solicitarLicencaGratuita.LicencaLMPGerada.Id);
                        lvAssinaturas.Items[lvAssinaturas.Items.Count - 1].Selected = true;

                        abreLicencaGratuita = true;
                    }
                }

                // The click runs after the sub-dialog is disposed; the Id was already copied into
                // the list row.
                if (abreLicencaGratuita)
                    btnAdicionar.PerformClick();
            }
            else
                HelperLMP.MostrarMensagem(Translate.TraduzTag(51, "Defina primeiramente a conexão com o banco de dados!") ?? "", MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Filters by case-insensitive substring on the key (identification), not the product name:
        /// "ab" matches key "XAB1", and empty text matches every entry. Clearing first drops rows
        /// added through the free-license path.
        /// </summary>
        public void Pesquisa()
        {
            lvAssinaturas.Items.Clear();
            filteredList = APICallLMP.AssinaturasComPermissao
                    .Where(item => item.Key.ToLower().Contains(tbPesquisa.Text.ToLower()))
                    .ToDictionary(item => item.Key, item => item.Value);
            foreach (var item in filteredList)
            {
                lvAssinaturas.Items.Add(item.Value);
                lvAssinaturas.Items[lvAssinaturas.Items.Count - 1].SubItems.Add(item.Key);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Pesquisa();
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
        /// Each Tag holds a numeric translation id that the constructor passes to
        /// Translate.TraduzTag, with the designer Text used as fallback; AcceptButton and
        /// CancelButton map Enter and Esc to Adicionar and Cancelar.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frAdicionarAcessoCloudPrix));
            txtBaseDeDados = new TextBox();
            label7 = new Label();
            btnAdicionar = new Button();
            btnCancelar = new Button();
            btnSolicitarLicencaGratuita = new Button();
            btnConfigurar = new Button();
            lvAssinaturas = new ListView();
            clProduto = new ColumnHeader();
            clIdentificacao = new ColumnHeader();
            tbPesquisa = new TextBox();
            button1 = new Button();
            SuspendLayout();
            // 
            // txtBaseDeDados
            // 
            txtBaseDeDados.Enabled = false;
            txtBaseDeDados.Location = new Point(8, 25);
            txtBaseDeDados.Name = "txtBaseDeDados";
            txtBaseDeDados.Size = new Size(440, 20);
            txtBaseDeDados.TabIndex = 1;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(12, 9);
            label7.Name = "label7";
            label7.Size = new Size(153, 13);
            label7.TabIndex = 0;
            label7.Tag = "47";
            label7.Text = "Base de dados do produtoXXX";
            // 
            // btnAdicionar
            // 
            btnAdicionar.Image = Properties.Resources.ok_16;
            btnAdicionar.Location = new Point(373, 222);
            btnAdicionar.Name = "btnAdicionar";
            btnAdicionar.Size = new Size(75, 25);
            btnAdicionar.TabIndex = 8;
            btnAdicionar.Tag = "24";
            btnAdicionar.Text = "AdicionarXXX";
            btnAdicionar.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnAdicionar.UseVisualStyleBackColor = true;
            btnAdicionar.Click += new EventHandler(btnAdicionar_Click);
            // 
            // btnCancelar
            // 
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Image = Properties.Resources.cancel_16;
            btnCancelar.Location = new Point(460, 222);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(77, 25);
            btnCancelar.TabIndex = 9;
            btnCancelar.Tag = "45";
            btnCancelar.Text = "CancelarXXX";
            btnCancelar.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += new EventHandler(btnCancelar_Click);
            // 
            // btnSolicitarLicencaGratuita
            // 
            btnSolicitarLicencaGratuita.Image = Properties.Resources.email_16;
            btnSolicitarLicencaGratuita.Location = new Point(374, 192);
            btnSolicitarLicencaGratuita.Margin = new Padding(4, 4, 4, 4);
            btnSolicitarLicencaGratuita.Name = "btnSolicitarLicencaGratuita";
            btnSolicitarLicencaGratuita.Size = new Size(163, 25);
            btnSolicitarLicencaGratuita.TabIndex = 7;
            btnSolicitarLicencaGratuita.Tag = "48";
            btnSolicitarLicencaGratuita.Text = "Solicitar Licença GratuitaXXX";
            btnSolicitarLicencaGratuita.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnSolicitarLicencaGratuita.UseVisualStyleBackColor = true;
            btnSolicitarLicencaGratuita.Click += new EventHandler(btnSolicitarLicencaGratuita_Click);
            // 
            // btnConfigurar
            // 
            btnConfigurar.Image = Properties.Resources.config_16;
            btnConfigurar.Location = new Point(455, 21);
            btnConfigurar.Name = "btnConfigurar";
            btnConfigurar.Size = new Size(79, 25);
            btnConfigurar.TabIndex = 2;
            btnConfigurar.Tag = "49";
            btnConfigurar.Text = "ConfigurarXXX";
            btnConfigurar.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnConfigurar.UseVisualStyleBackColor = true;
            btnConfigurar.Click += new EventHandler(btnConfigurar_Click);
            // 
            // lvAssinaturas
            // 
            lvAssinaturas.Columns.AddRange(new ColumnHeader[] { clProduto, clIdentificacao });
            lvAssinaturas.FullRowSelect = true;
            lvAssinaturas.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvAssinaturas.HideSelection = false;
            lvAssinaturas.Location = new Point(12, 80);
            lvAssinaturas.Margin = new Padding(2, 2, 2, 2);
            lvAssinaturas.MultiSelect = false;
            lvAssinaturas.Name = "lvAssinaturas";
            lvAssinaturas.Size = new Size(527, 106);
            lvAssinaturas.TabIndex = 11;
            lvAssinaturas.UseCompatibleStateImageBehavior = false;
            lvAssinaturas.View = View.Details;
            // 
            // clProduto
            // 
            clProduto.Tag = "43";
            clProduto.Text = "ProdutoXXX";
            clProduto.Width = 95;
            // 
            // clIdentificacao
            // 
            clIdentificacao.Tag = "19";
            clIdentificacao.Text = "IdentificaçãoXXX";
            clIdentificacao.Width = 378;
            // 
            // tbPesquisa
            // 
            tbPesquisa.Location = new Point(315, 55);
            tbPesquisa.Name = "tbPesquisa";
            tbPesquisa.Size = new Size(133, 20);
            tbPesquisa.TabIndex = 12;
            // 
            // button1
            // 
            button1.Location = new Point(455, 52);
            button1.Name = "button1";
            button1.Size = new Size(79, 25);
            button1.TabIndex = 14;
            button1.Text = "Pesquisar";
            button1.Tag = "60";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            // 
            // frAdicionarAcessoCloudPrix
            // 
            AcceptButton = btnAdicionar;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancelar;
            ClientSize = new Size(544, 259);
            Controls.Add(button1);
            Controls.Add(tbPesquisa);
            Controls.Add(lvAssinaturas);
            Controls.Add(btnSolicitarLicencaGratuita);
            Controls.Add(btnCancelar);
            Controls.Add(btnAdicionar);
            Controls.Add(btnConfigurar);
            Controls.Add(txtBaseDeDados);
            Controls.Add(label7);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frAdicionarAcessoCloudPrix";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Tag = 19;
            Text = "Informações para Acesso à Cloud PrixXXX";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
