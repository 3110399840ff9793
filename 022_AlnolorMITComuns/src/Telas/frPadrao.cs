using System.Windows.Forms;

namespace Alnolor.MIT.Comuns.Telas
{
    /// <summary>
    /// Base das telas do MIT Manager
    /// </summary>
    public partial class frPadrao : Form
    {
        public frPadrao()
        {
            InitializeComponent();
        }
    }
}
