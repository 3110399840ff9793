/*
 * A DevExpress check box that, whenever its value changes, asks the attached Navegacao to switch
 * into insert/edit state. This does not happen when real-time validation is off, no Navegacao is
 * attached, the control is disabled, or the navigation is in the Leitura state. The designer
 * constructors create the components container that Dispose releases.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace Alnolor.Componentes.Controls
{
    public class AlnolorDXCheckEdit : CheckEdit
    {
        #region Construtores

        public AlnolorDXCheckEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding the control to the designer container lets that container dispose it together
        /// with its other components.
        /// </summary>
        public AlnolorDXCheckEdit(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }

        #endregion

        #region Placeholder - Tem que estar sempre no começo do componente visual

        public Navegacao ControleNavegacao { get; set; }
        /// <summary>
        /// Defaults to true, so a newly created check box reports edits to its Navegacao until this
        /// is turned off.
        /// </summary>
        private bool validaEmTempoDeDigitacao = true;

        public bool ValidaEmTempoDeDigitacao
        {
            get { return validaEmTempoDeDigitacao; }
            set { validaEmTempoDeDigitacao = value; }
        }
        
        /// <summary>
        /// Metodo que colocar o controle em edição
        /// </summary>
        private void EntaModoEdicao()
        {
            // Reading mode is skipped so that loading or displaying values does not flip the
            // navigation into editing; a disabled control never triggers the switch.
            if (validaEmTempoDeDigitacao)
            {
                if (ControleNavegacao != null && this.Enabled)
                    if (ControleNavegacao.StatusNavegacao != DataSetNavegacao.Estados.Leitura)
                        ControleNavegacao.EstadoInsercaoEdicao();
            }
        }

        #endregion

        #region Sobrescrita de métodos

        protected override void OnEditValueChanged()
        {
            // The base call runs first, so the base class finishes handling the value change
            // before the navigation state changes.
            base.OnEditValueChanged();
            this.EntaModoEdicao();
        }
        #endregion

        #region Clean up any resources being used.

        /// <summary>
        /// Releases the container created in InitializeComponent, then lets the base editor clean
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        #region Atributos

        private IContainer components = null;

        #endregion

    }
}
