/*
 * Extends the WinForms TextBox so it filters keystrokes, checks the text when focus leaves,
 * zero-pads numeric text and strips quotes from pasted text. Both constructors run
 * InitializeComponent and then Inicializa, which wires the KeyPress, Leave, Validating, KeyDown
 * and MouseDown handlers and sets the default error texts. KeyPress rejects characters through
 * ValidaCaractere, Leave pads through DeterminaQuantidadeCaracteres, and Validating runs
 * ValidaDados. Errors go to ErrorProvider only when one is assigned.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace Alnolor.Componentes.Controls
{
    public partial class AlnolorTextBox : TextBox
    {
        private System.ComponentModel.IContainer components = null;
        public AlnolorTextBox()
        {
            // Event wiring and default texts are set up only when DesignMode is false at
            // construction.
            if (!DesignMode)
            {
                InitializeComponent();
                Inicializa();
            }
        }

        public AlnolorTextBox(IContainer container)
        {
            if (!DesignMode)
            {
                // Adding the control to the container lets the container dispose it.
                container.Add(this);

                InitializeComponent();
                Inicializa();
            }
        }

        #region CONTROLE CONTEÚDO

        private void AlnolorTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true discards the keystroke, so a true result from
            // ValidaCaractere means the character is rejected.
            e.Handled = ValidaCaractere(e.KeyChar);
        }
        #endregion

        private bool ValidaCaractere(char caractere)
        {
            if (SomenteNumeros)
                return ValidaSomenteNumeros(caractere);
            else
                return ValidaSomenteCaracteres(caractere);
        }

        /// <summary>
        /// Blocks only single and double quotes in text fields; every other character is accepted.
        /// </summary>
        private static bool ValidaSomenteCaracteres(char caractere)
        {
            switch (caractere)
            {
                case '\'':
                    return true;
                case '"':
                    return true;
            }
            return false;
        }

        private bool ValidaSomenteNumeros(char caractere)
        {
            var accept = SomenteNumeros;
            if (accept)
                if (AceitaSeparadorDecimal)
                {
                    var formatoMoeda = CultureInfo.CurrentCulture.NumberFormat;
                    char separadorDecimal = formatoMoeda.NumberDecimalSeparator.ToCharArray()[0];
                    // Control characters such as Backspace, digits and the culture's decimal
                    // separator get false and are typed; anything else, such as '-', is discarded.
                    // In a culture whose separator is ',' only ',' passes, not '.'.
                    accept = !char.IsControl(caractere) && !char.IsDigit(caractere) && (caractere != separadorDecimal);
                }
                else
                    accept = !char.IsControl(caractere) && !char.IsDigit(caractere);

            return accept;
        }

        private bool ValidaSomenteNumeros(string conteudo)
        {
            var accept = true;
            // Empty text is valid here, and pasted text can contain non-digits, which is why the
            // whole content is parsed again.
            if (SomenteNumeros && conteudo != string.Empty)
            {
                if (AceitaSeparadorDecimal)
                {
                    float valor;
                    // float.TryParse uses the current culture, so "12,5" parses only where ',' is
                    // the decimal separator.
                    accept = float.TryParse(conteudo, out valor);
                }
                else
                {
                    long valor;
                    accept = Int64.TryParse(conteudo, out valor);
                }
                if (!accept)
                    DefineErro(TextoErroSomenteNumeros);
            }
            return accept;
        }

        #region CONTROLE VALIDAÇÃO
        private void AlnolorTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the event keeps focus in the control until the text passes.
            e.Cancel = !ValidaDados();
        }

        public bool ValidaDados()
        {
            var retorno = false;
            // The && chain stops at the first failed test, so only that test's message is shown.
            // The error is cleared only when all three pass.
            if (TesteObrigatorio() && TesteTamanhoMinimo() && ValidaSomenteNumeros(Text))
            {
                retorno = true;
                DefineErro(string.Empty);
            }
            return retorno;
        }

        private bool TesteTamanhoMinimo()
        {
            var retorno = true;
            // Empty text passes this test; an empty required field is reported by TesteObrigatorio
            // instead.
            if (!string.IsNullOrEmpty(Text) && Text.Length < MinLength)
            {
                DefineErro(String.Format("{0}: {1}", TextoErroTamanhoMinimo, MinLength));
                retorno = false;
            }
            return retorno;
        }

        private bool TesteObrigatorio()
        {
            var retorno = true;
            if (Obrigatorio && string.IsNullOrEmpty(Text))
            {
                DefineErro(TextoErroPreenchimentoObrigatorio);
                retorno = false;
            }
            return retorno;
        }

        #endregion
        #region CONTROLE AUTOPREENCHIMENTO
        private void AlnolorTextBox_Leave(object sender, EventArgs e)
        {
            VerificaAutoPreenchimento();
        }

        private void AlnolorTextBox_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void AlnolorTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void VerificaAutoPreenchimento()
        {
            DeterminaQuantidadeCaracteres();
        }

        public void DeterminaQuantidadeCaracteres()
        {
            if (SomenteNumeros)
            {
                if (!string.IsNullOrEmpty(Text))
                {
                    // The total width works out to MinLength, so with MinLength 5 the text " 42 "
                    // becomes "00042". Text that is already longer is only trimmed. Leave runs
                    // before Validating, so the minimum-length test sees the padded text.
                    Text = Text.Trim().PadLeft(Text.Trim().Length + (MinLength - (Text.Trim().Length)), '0');
                }
            }
        }
        #endregion

        protected override void WndProc(ref Message winMsg)
        {
            // 770 is WM_PASTE. The whole text is replaced with the clipboard text minus ' and "
            // instead of being inserted at the caret. A clipboard with no text falls through to
            // the default paste.
            if (winMsg.Msg == 770 && Clipboard.ContainsText())
            {
                Text =
                    Clipboard.GetText().Replace(Convert.ToChar(39).ToString(), string.Empty).Replace(
                        Convert.ToChar(34).ToString(), string.Empty);
            }
            else
                base.WndProc(ref winMsg);
        }

        #region Component Designer generated code

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
