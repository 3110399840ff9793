namespace Alnolor.MIT.Util
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Captura o teclado da aplicação (teclado numérico do BALMIT) mesmo quando outra janela do
    /// player, como as zonas de vídeo, está com o foco. As mensagens de tecla passam pelo filtro de
    /// mensagens da aplicação antes de chegar ao controle focado e seguem adiante.
    /// </summary>
    public class UserActivityHook : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_CHAR = 0x102;
        private const int WM_SYSKEYDOWN = 0x104;

        private bool instalado;

        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;

        public UserActivityHook(bool instalaMouse, bool instalaTeclado)
        {
            if (instalaMouse || instalaTeclado)
                Start(instalaMouse, instalaTeclado);
        }

        /// <summary>
        /// Somente o teclado é capturado; o player não trata eventos de mouse.
        /// </summary>
        public void Start(bool instalaMouse, bool instalaTeclado)
        {
            if (instalaTeclado && !instalado)
            {
                Application.AddMessageFilter(this);
                instalado = true;
            }
        }

        public void Stop()
        {
            if (instalado)
            {
                Application.RemoveMessageFilter(this);
                instalado = false;
            }
        }

        public bool PreFilterMessage(ref Message m)
        {
            if ((m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN) && KeyDown != null)
                KeyDown(this, new KeyEventArgs((Keys)(m.WParam.ToInt64() & 0xFFFF) | Control.ModifierKeys));
            else if (m.Msg == WM_CHAR && KeyPress != null)
                KeyPress(this, new KeyPressEventArgs((char)m.WParam.ToInt64()));

            return false;
        }
    }
}
