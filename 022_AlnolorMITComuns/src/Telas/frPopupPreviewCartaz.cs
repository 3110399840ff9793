using System;
using System.IO;
using System.Windows.Forms;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Mostra em tela cheia o HTML do cartaz gravado em disco; qualquer tecla fecha
    /// </summary>
    public partial class frPopupPreviewCartaz : Form
    {
        private readonly string FCaminhoHTML;

        public frPopupPreviewCartaz(string caminhoHTML)
        {
            InitializeComponent();
            FCaminhoHTML = caminhoHTML;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!string.IsNullOrEmpty(FCaminhoHTML) && File.Exists(FCaminhoHTML))
                webPreview.Navigate(new Uri(Path.GetFullPath(FCaminhoHTML)));
        }

        private void frPopupPreviewCartaz_KeyDown(object sender, KeyEventArgs e)
        {
            Close();
        }

        private void webPreview_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Com o foco na página as teclas não chegam ao formulário
            Close();
        }
    }
}
