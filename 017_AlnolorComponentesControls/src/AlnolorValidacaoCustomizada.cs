/*
 * A DevExpress validation rule whose Validate method runs one test on the control's text, chosen
 * by TipoDeValidacao: required, integer only, decimal only, maximum length or minimum length. Any
 * kind without a test, including the two "greater than zero" kinds and unlisted values, returns
 * false, so a control given such a rule never validates. MinLength is read only by the
 * minimum-length test.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using Alnolor.Componentes.Enum;

namespace Alnolor.Componentes.Controls
{
    public class AlnolorValidacaoCustomizada : ValidationRule
    {
        /// <summary>
        /// Returns a new rule on each call, so the TipoDeValidacao and MinLength set on it apply
        /// only to the control that it is given to.
        /// </summary>
        public static AlnolorValidacaoCustomizada ObtemInstancia()
        {
            return new AlnolorValidacaoCustomizada();
        }

        public EnumAlnolorTipoValidacao TipoDeValidacao { get; set; }
        /// <summary>
        /// MinLength defaults to 0, so the minimum-length test passes any text until it is set.
        /// </summary>
        public int MinLength { get; set; }
        #region Métodos de teste

        /// <summary>
        /// The length, integer and decimal tests expect an AlnolorDXTextBoxValidacao. Any other
        /// control makes the cast null and the call throws.
        /// </summary>
        private bool TestaTamanhoMinimo(Control control)
        {
            return (control as AlnolorDXTextBoxValidacao).Text.Length >= this.MinLength;
        }

        private bool TestaTamanhoMaximo(Control control)
        {
            // Compares against the editor's MaxLength, so a MaxLength of 0 lets only empty text
            // pass.
            return (control as AlnolorDXTextBoxValidacao).Text.Length <= (control as AlnolorDXTextBoxValidacao).Properties.MaxLength;
        }

        private bool TestaSomenteNumeros(Control control)
        {
            bool retorno = true;

            // Empty text passes, so pair this with the required rule when a value is mandatory.
            // Int32.TryParse accepts "-5" but rejects "12a" and values beyond the Int32 range,
            // such as "3000000000".
            if ((control as AlnolorDXTextBoxValidacao).Text != String.Empty)
            {
                int t;
                retorno = Int32.TryParse((control as AlnolorDXTextBoxValidacao).Text, out t);
            }

            return retorno;
        }

        private bool TestaSomenteNumerosDecimais(Control control)
        {
            bool retorno = true;

            if ((control as AlnolorDXTextBoxValidacao).Text != String.Empty)
            {
                float t;
                // float.TryParse uses the current culture, so the decimal separator it accepts
                // follows that culture; empty text passes here as well.
                retorno = float.TryParse((control as AlnolorDXTextBoxValidacao).Text, out t);
            }

            return retorno;
        }
        #endregion

        #region Prove
        // Método Validate - Indica se o valor do controle segue o tipo de validação escolhido
        public override bool Validate(Control control, object value)
        {
            // The result starts as false, so kinds that only break out of the switch fail
            // validation.
            bool retorno=false;

            string txt = (string)value;

            switch (TipoDeValidacao)
            {
                case EnumAlnolorTipoValidacao.NUMERO_DECIMAL:
                    retorno = TestaSomenteNumerosDecimais(control);
                    break;
                case EnumAlnolorTipoValidacao.NUMERO_INTEIRO_MAIOR_QUE_ZERO:
                    break;
                case EnumAlnolorTipoValidacao.NUMERO_INTEIRO_MAIOR_QUE_ZERO_E_DIFERENTE_DE_NULO:
                    break;
                case EnumAlnolorTipoValidacao.PREENCHIMENTO_OBRIGATORIO:
                    retorno = TestaPreenchimentoObrigatorio(control);
                    break;
                case EnumAlnolorTipoValidacao.SO_NUMEROS:
                    retorno = TestaSomenteNumeros(control);
                    break;
                case EnumAlnolorTipoValidacao.TAMANHO_MAXIMO:
                    retorno = TestaTamanhoMaximo(control);
                    break;
                case EnumAlnolorTipoValidacao.TAMANHO_MINIMO:
                    retorno = TestaTamanhoMinimo(control);
                    break;
                default:
                    break;
            }

            return retorno;
        }

        public bool TestaCaractereNumero(char caractere)
        {
            // Returns true for characters to reject, e.g. 'a' gives true while '5' and the
            // backspace control character give false, which suits a key-press filter where editing
            // keys must pass.
            return !Char.IsControl(caractere) && !Char.IsDigit(caractere);
        }

        private bool TestaPreenchimentoObrigatorio(Control control)
        {
            bool retorno = true;

            // Trim makes whitespace-only text count as empty; this reads control.Text, so it works
            // on any Control, unlike the other tests.
            if (control.Text.Trim() == String.Empty)
            {
                retorno = false;
            }

            return retorno;
        }
        #endregion

       
    }
}
