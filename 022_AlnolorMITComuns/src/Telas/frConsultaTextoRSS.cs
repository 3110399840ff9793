using System;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Lê o RSS do endereço, na página de código escolhida na notícia (Default, UTF7, UTF8, ASCII), e lista
    /// as notícias (título, data e descrição)
    /// </summary>
    public partial class frConsultaTextoRSS : Form
    {
        private readonly string FEnderecoRSS;
        private readonly string FPaginaCodigo;

        public frConsultaTextoRSS(string enderecoRSS, string paginaCodigo)
        {
            InitializeComponent();
            FEnderecoRSS = enderecoRSS;
            FPaginaCodigo = paginaCodigo;
        }

        private Encoding Codificacao()
        {
            switch (FPaginaCodigo)
            {
                case "UTF7": return Encoding.UTF7;
                case "UTF8": return Encoding.UTF8;
                case "ASCII": return Encoding.ASCII;
                default: return Encoding.Default;
            }
        }

        private void frConsultaTextoRSS_Load(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                string conteudo;
                using (WebClient cliente = new WebClient())
                {
                    cliente.Encoding = Codificacao();
                    conteudo = cliente.DownloadString(FuncoesFormularios.IncluiPrefixoHTTP(FEnderecoRSS.Trim()));
                }
                XmlDocument documento = new XmlDocument();
                documento.LoadXml(conteudo);
                foreach (XmlNode item in documento.SelectNodes("//item"))
                {
                    ListViewItem linha = new ListViewItem(Texto(item, "title"));
                    linha.SubItems.Add(Texto(item, "pubDate"));
                    linha.Tag = Texto(item, "description");
                    lvNoticias.Items.Add(linha);
                }
                Text = string.Format("Consulta de notícias RSS - {0} notícia(s)", lvNoticias.Items.Count);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Não foi possível ler o RSS: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private static string Texto(XmlNode item, string campo)
        {
            XmlNode no = item.SelectSingleNode(campo);
            return no != null ? no.InnerText.Trim() : string.Empty;
        }

        private void lvNoticias_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtDescricao.Text = lvNoticias.SelectedItems.Count > 0 ? (string)lvNoticias.SelectedItems[0].Tag : string.Empty;
        }
    }
}
