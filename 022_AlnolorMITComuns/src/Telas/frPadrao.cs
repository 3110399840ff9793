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

        /// <summary>
        /// O Mono chama ValidateChildren ao fechar a tela e valida todos os campos, até os desabilitados (o código
        /// vazio de um cadastro sem registros recusava o fechamento); no Windows o fechamento valida só o
        /// controle ativo (Validate), como aqui.
        /// </summary>
        public override bool ValidateChildren()
        {
            return Validate(true);
        }
    }
}
