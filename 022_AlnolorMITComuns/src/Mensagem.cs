/*
 * Wraps MessageBox.Show so these dialogs share the same title and an OK button, or Yes and No for
 * confirmations, differing only in icon.
 */
using System.Windows.Forms;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Caixas de mensagem padrão das telas do MIT.
    /// </summary>
    public static class Mensagem
    {
        private const string TITULO = "MIT";

        public static void Erro(IWin32Window janela, string mensagem)
        {
            MessageBox.Show(janela, mensagem, TITULO, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Uses the Information icon; the exclamation icon belongs to Exclamacao.
        /// </summary>
        public static void Alerta(IWin32Window janela, string mensagem)
        {
            MessageBox.Show(janela, mensagem, TITULO, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void Exclamacao(IWin32Window janela, string mensagem)
        {
            MessageBox.Show(janela, mensagem, TITULO, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static DialogResult Confirmacao(IWin32Window janela, string mensagem)
        {
            // Returns DialogResult.Yes or DialogResult.No, the only two buttons offered.
            return MessageBox.Show(janela, mensagem, TITULO, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
