using System.Windows.Forms;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Janela "aguarde" com a mensagem da operação em andamento, aberta com Show e fechada pelo chamador
    /// </summary>
    public partial class frWaitScreen : Form
    {
        public frWaitScreen()
        {
            InitializeComponent();
        }

        public frWaitScreen(string mensagem)
            : this()
        {
            SetText(mensagem);
        }

        public void SetText(string mensagem)
        {
            lbMensagem.Text = mensagem;
            Application.DoEvents();
        }
    }
}
