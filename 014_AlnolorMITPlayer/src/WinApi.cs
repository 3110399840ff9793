namespace Alnolor.MIT.Core.Util
{
    using System.Windows.Forms;

    /// <summary>
    /// Funções de janela usadas pelos formulários do player.
    /// </summary>
    public static class WinApi
    {
        /// <summary>
        /// Mantém o formulário acima de todas as outras janelas.
        /// </summary>
        public static void MakeTopMost(Form formulario)
        {
            formulario.TopMost = true;
            formulario.BringToFront();
        }
    }
}
