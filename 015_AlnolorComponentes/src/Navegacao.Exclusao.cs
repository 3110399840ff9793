using System;

namespace Alnolor.Componentes
{
    public partial class Navegacao
    {
        /// <summary>
        /// Quando associado, o botão Excluir chama este evento em vez de pedir confirmação e
        /// excluir; a tela decide e chama FazExcluir.
        /// </summary>
        public event EventHandler OnBotaoExcluirPressionado;

        /// <summary>
        /// Ocorre depois de uma exclusão bem sucedida
        /// </summary>
        public event EventHandler AposExcluir;

        private bool FModoReadOnly;

        /// <summary>
        /// Somente consulta: Incluir, Salvar e Excluir ficam desabilitados
        /// </summary>
        public bool ModoReadOnly
        {
            get { return FModoReadOnly; }
            set
            {
                FModoReadOnly = value;
                ControlaEstadoBotoes();
            }
        }
    }
}
