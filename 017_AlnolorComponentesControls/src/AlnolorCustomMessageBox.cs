/*
 * Shows modal MessageBox dialogs owned by a form, in four styles (alert, error, exclamation and
 * confirmation), each with a fixed icon. Each style's core overload takes its caption from
 * CustomTraducao.Objeto.TraduzTag with a fixed tag number, and falls back to "Mensagem de erro"
 * when the lookup returns its "could not translate" text. The int-tag overloads translate the
 * message first and then delegate to the string overloads. The shortest overloads supply default
 * buttons, and every path ends in Custom, whose DialogResult is returned to the caller.
 */
using System.Windows.Forms;

namespace Alnolor.Componentes.Controls
{
    public class AlnolorCustomMessageBox
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated, since every member is
        /// static.
        /// </summary>
        private AlnolorCustomMessageBox()
        {
        }

        /// <summary>
        /// Passing form as the owner makes the dialog modal to that window; the button the user
        /// clicks comes back as the DialogResult.
        /// </summary>
        public static DialogResult Custom(Form form, string mensagem, string titulo, MessageBoxButtons botoes, MessageBoxIcon tipoMensagem)
        {
            return MessageBox.Show(form, mensagem, titulo, botoes, tipoMensagem);
        }

        public static DialogResult Alerta(Form form, string mensagem, MessageBoxButtons botoes)
        {
            // The caption comes from tag 44. The fallback only applies when the result equals
            // exactly the formatted failure text, here "Não foi possível traduzir a tag 44.".
            var result = CustomTraducao.Objeto.TraduzTag(44);
            var erroTag = string.Format("Não foi possível traduzir a tag {0}.", 44);

            if (result.Equals(erroTag))
            {
                result = "Mensagem de erro";
            }

            return Custom(form, mensagem, result, botoes, MessageBoxIcon.Asterisk);
        }
        
        public static DialogResult Alerta(Form form, string mensagem)
        {
            return Alerta(form, mensagem, MessageBoxButtons.OK);
        }

        /// <summary>
        /// The message itself is translated here with no fallback, so if the message tag fails, its
        /// failure text is shown as the body.
        /// </summary>
        public static DialogResult Alerta(Form form, int tag, MessageBoxButtons botoes)
        {
            string mensagem = CustomTraducao.Objeto.TraduzTag(tag);
            return Alerta(form, mensagem, botoes);
        }

        public static DialogResult Alerta(Form form, int tag)
        {
            string mensagem = CustomTraducao.Objeto.TraduzTag(tag);
            return Alerta(form, mensagem);
        }
        
        public static DialogResult Erro(Form form, string mensagem, MessageBoxButtons botoes)
        {
            // Error dialogs use tag 45 for the caption and the Hand icon, with the same exact-text
            // fallback as Alerta.
            var result = CustomTraducao.Objeto.TraduzTag(45);
            var erroTag = string.Format("Não foi possível traduzir a tag {0}.", 45);

            if (result.Equals(erroTag))
            {
                result = "Mensagem de erro";    
            }


            return Custom(form, mensagem, result, botoes, MessageBoxIcon.Hand);
        }

        public static DialogResult Erro(Form form, string mensagem)
        {
            return Erro(form, mensagem, MessageBoxButtons.OK);
        }

        public static DialogResult Erro(Form form, int tag, MessageBoxButtons botoes)
        {
            string mensagem = CustomTraducao.Objeto.TraduzTag(tag);
            return Erro(form, mensagem, botoes);
        }

        public static DialogResult Erro(Form form, int tag)
        {
            string mensagem = CustomTraducao.Objeto.TraduzTag(tag);
            return Erro(form, mensagem);
        }

        public static DialogResult Exclamacao(Form form, string mensagem, MessageBoxButtons botoes)
        {
            // Exclamation dialogs use tag 48 for the caption, with the same fallback rule.
            var result = CustomTraducao.Objeto.TraduzTag(48);
            var erroTag = string.Format("Não foi possível traduzir a tag {0}.", 48);

            if (result.Equals(erroTag))
            {
                result = "Mensagem de erro";
            }

            return Custom(form, mensagem, result, botoes, MessageBoxIcon.Exclamation);
        }

        public static DialogResult Exclamacao(Form form, string mensagem)
        {
            return Exclamacao(form, mensagem, MessageBoxButtons.OK);
        }

        public static DialogResult Exclamacao(Form form, int tag, MessageBoxButtons botoes)
        {
            string mensagem = CustomTraducao.Objeto.TraduzTag(tag);
            return Exclamacao(form, mensagem, botoes);
        }

        public static DialogResult Exclamacao(Form form, int tag)
        {
            string mensagem = CustomTraducao.Objeto.TraduzTag(tag);
            return Exclamacao(form, mensagem);
        }
        
        public static DialogResult Confirmacao(Form form, string mensagem, MessageBoxButtons botoes)
        {
            // Confirmation dialogs use tag 49 and the Question icon.
            var result = CustomTraducao.Objeto.TraduzTag(49);
            var erroTag = string.Format("Não foi possível traduzir a tag {0}.", 49);

            if (result.Equals(erroTag))
            {
                result = "Mensagem de erro";
            }

            return Custom(form, mensagem, result, botoes, MessageBoxIcon.Question);
        }

        public static DialogResult Confirmacao(Form form, string mensagem)
        {
            // Confirmation defaults to YesNo rather than OK, so callers should test the result for
            // DialogResult.Yes or DialogResult.No.
            return Confirmacao(form, mensagem, MessageBoxButtons.YesNo);
        }

        public static DialogResult Confirmacao(Form form, int tag, MessageBoxButtons botoes)
        {
            string mensagem = CustomTraducao.Objeto.TraduzTag(tag);
            return Confirmacao(form, mensagem, botoes);
        }

        public static DialogResult Confirmacao(Form form, int tag)
        {
            string mensagem = CustomTraducao.Objeto.TraduzTag(tag);
            return Confirmacao(form, mensagem);
        }
    }
}
