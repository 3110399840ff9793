/*
 * Spin editor that, while typing-time validation is on, calls EstadoInsercaoEdicao on a linked
 * Navegacao on key presses and on text changes, and can filter typed characters through a numeric
 * test. Both overrides run the base handler first and then the same three-part check. The check
 * needs a controller, an enabled editor and a status other than NEMINCLUINDO_NEMALTERANDO. Any
 * keystroke or text change that passes it makes the call again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Alnolor.Componentes.Controls
{
    public class AlnolorDXSpinEdit : SpinEdit
    {
        /// <summary>
        /// Starts true, so the navigation call is active unless a caller turns it off.
        /// </summary>
        private bool validaEmTempoDeDigitacao = true;

        private System.ComponentModel.IContainer components = null;

        public Navegacao ControleNavegacao { get; set; }

        public bool ValidaEmTempoDeDigitacao
        {
            get { return validaEmTempoDeDigitacao; }
            set { validaEmTempoDeDigitacao = value; }
        }

        public bool SomenteNumeros { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (validaEmTempoDeDigitacao)
            {
                if (ControleNavegacao != null && Enabled)
                    if (ControleNavegacao.StatusNavegacao != EnumStatusNavegador.NEMINCLUINDO_NEMALTERANDO)
                        ControleNavegacao.EstadoInsercaoEdicao();
            }

            // The test's result becomes Handled, where true discards the character; it overwrites
            // any Handled value the base handler set earlier in this call.
            if (SomenteNumeros)
                e.Handled = AlnolorValidacaoCustomizada.ObtemInstancia().TestaCaractereNumero(e.KeyChar);

        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (validaEmTempoDeDigitacao)
            {
                if (ControleNavegacao != null && Enabled)
                    if (ControleNavegacao.StatusNavegacao != EnumStatusNavegador.NEMINCLUINDO_NEMALTERANDO)
                        ControleNavegacao.EstadoInsercaoEdicao();
            } 
        }

        public AlnolorDXSpinEdit()
        {
            InitializeComponent();
        }

        public AlnolorDXSpinEdit(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
