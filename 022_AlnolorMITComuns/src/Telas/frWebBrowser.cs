using System;
using System.IO;
using System.Windows.Forms;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Visualiza um conteúdo web: um endereço (link) ou a página principal de um site salvo em pasta
    /// </summary>
    public partial class frWebBrowser : Form
    {
        private Uri FEndereco;

        public frWebBrowser()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prepara o endereço; false (com a mensagem) quando o link é inválido ou o arquivo local não existe
        /// </summary>
        public bool Inicializa(string endereco, bool ehLink)
        {
            if (ehLink)
            {
                if (!Uri.TryCreate(FuncoesFormularios.IncluiPrefixoHTTP(endereco.Trim()), UriKind.Absolute, out FEndereco))
                {
                    MessageBox.Show("Endereço inválido.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                if (!File.Exists(endereco))
                {
                    MessageBox.Show("Arquivo não encontrado: " + endereco, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                FEndereco = new Uri(Path.GetFullPath(endereco));
            }
            Text = FEndereco.ToString();
            return true;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            webNavegador.Navigate(FEndereco);
        }
    }
}
