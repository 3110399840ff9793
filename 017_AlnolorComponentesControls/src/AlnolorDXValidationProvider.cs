using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Alnolor.Componentes.Controls
{
    public class AlnolorDXValidationProvider : DXValidationProvider
    {
        public AlnolorDXValidationProvider()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding itself to the designer's container lets the form dispose this provider together
        /// with its other components.
        /// </summary>
        public AlnolorDXValidationProvider(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the private container first, then lets DXValidationProvider release its own
            // resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

        #region Atributos

        private IContainer components = null;

        #endregion
    }
}
