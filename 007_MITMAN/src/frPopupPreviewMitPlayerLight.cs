/*
 * Shows a borderless, topmost, maximized popup whose embedded browser loads a page from a local
 * web server. The popup closes on Escape or on any mouse press inside the loaded page. On load it
 * builds the URL from three parts: the configured communication computer (or localhost if none is
 * set), a port read from the store configuration row, and an encrypted session token. The token
 * holds the MAC address and a timestamp 30 minutes ahead. Errors during load are logged to the
 * database instead of being thrown.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Helpers;

namespace MIT_MAN
{
    public class frPopupPreviewMitPlayerLight : Form
    {
        struct CONSTANTES
        {
            public const int MINUTOS_EXPIRACAO_QUERY_STRING = 30;
            public const string FORMATO_DATA_STRING = "yyyyMMddHHmmss";
        }

        private string macAddress;
        private WebBrowser webPreview;

        public frPopupPreviewMitPlayerLight(string macAddress)
        {
            InitializeComponent();
            this.macAddress = macAddress;
        }

        private void InitializeComponent()
        {
            webPreview = new WebBrowser();
            SuspendLayout();
            webPreview.Dock = DockStyle.Fill;
            webPreview.Location = new System.Drawing.Point(0, 0);
            webPreview.MinimumSize = new System.Drawing.Size(20, 20);
            webPreview.Name = "webPreview";
            webPreview.ScriptErrorsSuppressed = true;
            webPreview.ScrollBarsEnabled = false;
            webPreview.Size = new System.Drawing.Size(83, 85);
            webPreview.TabIndex = 1;
            webPreview.PreviewKeyDown += new PreviewKeyDownEventHandler(webPreview_PreviewKeyDown);
            ClientSize = new System.Drawing.Size(83, 85);
            Controls.Add(webPreview);
            FormBorderStyle = FormBorderStyle.None;
            KeyPreview = true;
            Name = "frPopupPreviewMitPlayerLight";
            ShowIcon = false;
            ShowInTaskbar = false;
            TopMost = true;
            WindowState = FormWindowState.Maximized;
            Load += new System.EventHandler(frPopupPreviewMitPlayerLight_Load);
            KeyDown += new KeyEventHandler(frPopupPreviewMitPlayerLight_KeyDown);
            ResumeLayout(false);
        }

        private void frPopupPreviewMitPlayerLight_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
        }

        private void webPreview_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // The browser control takes keystrokes itself while it has focus, so Escape is also
            // caught here.
            if (e.KeyCode == Keys.Escape) Close();
        }

        private void frPopupPreviewMitPlayerLight_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The handler is attached before Navigate so the completion of the first page is
                // not missed.
                webPreview.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(WebPrincipal_DocumentCompleted);
                string urlAtualMit = ObtemUrlDoMit();
                webPreview.Navigate(urlAtualMit);
            }
            catch (System.Exception ex)
            {
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Catastrofico);
            }
        }

        private string ObtemUrlDoMit()
        {
            string nomeComputadorMitManager = "localhost";
            using (Configuracao configuracao = new Configuracao())
            {
                // Only the first configuration record is consulted.
                configuracao.Primeiro();
                if (!string.IsNullOrEmpty(configuracao.Entidade.ComputadorResponsavelComunicacao))
                    nomeComputadorMitManager = configuracao.Entidade.ComputadorResponsavelComunicacao;
            }

            DataRow configuracaoLoja = Lojas.CarregaConfigMitManager();
            // A missing or non-numeric port throws here, which ends in the Load catch without
            // navigating.
            int port = Convert.ToInt32(configuracaoLoja["PORTAMITW"]);
            string sessao = ObtemSessaoAtualizada(DateTime.Now.AddMinutes(CONSTANTES.MINUTOS_EXPIRACAO_QUERY_STRING), macAddress);
            string url = $"http://{nomeComputadorMitManager}:{port}/?dadosSessao={sessao}&preview=1";
            return url;
        }

        public static string ObtemSessaoAtualizada(DateTime dataCriacao, string macAddress)
        {
            // The plain session text is the MAC address, a pipe, then a 14-digit yyyyMMddHHmmss
            // timestamp.
            string sessaoStringComDataCriacaoString = macAddress + "|" + dataCriacao.ToString(CONSTANTES.FORMATO_DATA_STRING);
            string criptografadaStr = CriptografiaHelper.CriptografarSessao(sessaoStringComDataCriacaoString);
            // URL-encoding keeps characters of the encrypted text that are reserved in a query
            // string intact.
            string criptografadaStrUrlEncoded = System.Web.HttpUtility.UrlEncode(criptografadaStr);
            return criptografadaStrUrlEncoded;
        }

        private void WebPrincipal_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            webPreview.Document.Body.MouseDown += new HtmlElementEventHandler(Body_MouseDown);
        }

        private void Body_MouseDown(object sender, HtmlElementEventArgs e)
        {
            Close();
        }
    }
}
