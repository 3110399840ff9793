using System.Windows.Forms;

using Alnolor.Componentes;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Tratamentos de tela comuns aos cadastros do MIT.
    /// </summary>
    public static partial class TratamentoUIComuns
    {
        /// <summary>
        /// Exclusão pela tela que trata o botão excluir da navegação: pede a mesma confirmação
        /// que a barra pediria e exclui o registro atual.
        /// </summary>
        public static void FazExcluir(Navegacao navegacao)
        {
            if (MessageBox.Show(navegacao.MensagemExcluir, navegacao.CaptionExcluir, MessageBoxButtons.YesNo) == DialogResult.Yes)
                navegacao.FazExcluir();
        }
    }
}
