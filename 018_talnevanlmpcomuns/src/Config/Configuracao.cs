using System.Diagnostics;

namespace talnevan.lmp.comuns.Config
{
    /// <summary>
    /// Representa a forma como os dados da configuração da aplicação LMP microserviço são armazenados.
    /// </summary>
    public class Configuracao
    {
        #region Atributos

        /// <summary>
        /// Linguagem selecionada como principal
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string fLinguagemDefault;

        #endregion Atributos

        #region Propriedades

        /// <summary>
        /// Obtém ou define a linguagem default
        /// </summary>
        public string LinguagemDefault
        {
            // Plain pass-through with no default, so the value stays null until something sets it.
            get { return fLinguagemDefault; }
            set { fLinguagemDefault = value; }
        }
        #endregion Propriedades

    }
}
