using System.Windows.Forms;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Mostra uma imagem (a do modelo da grade) ampliada, com o título informado
    /// </summary>
    public partial class frImageViewer : Form
    {
        public frImageViewer(string titulo, string caminhoImagem)
        {
            InitializeComponent();
            Text = titulo;
            if (!string.IsNullOrEmpty(caminhoImagem))
                imgVisualizacao.ImageLocation = caminhoImagem;
        }
    }
}
