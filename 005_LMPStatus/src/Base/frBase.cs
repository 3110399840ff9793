/*
 * Base form that keeps every live frBase in a static registry and runs a validation pass whose
 * outcome controls can report. ValidaDados sets the valid flag and a fresh invalid-control list,
 * then calls ValidateChildren. Any Invalida call made during that pass records the control and
 * raises OnInvalida, whose own handler clears the flag. If the flag ends false,
 * OnFormularioInvalido receives the recorded controls. TrataException sends database-access
 * failures to ErroConexao, which shows one message and closes every registered form not marked as
 * principal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LMPStatus.Base.Argumentos;
using talnevan.lmp.comuns;
using Alnolor.Componentes;

namespace LMPStatus.Base
{
    public class frBase : talnevan.lmp.comuns.Translate.frTranslate
    {
        public delegate void OnFormularioInvalidoDelegate(object sender, ListaControlesEventArgs e);
        public delegate void OnInvalidaDelegate(object sender, EventArgs e);

        /// <summary>
        /// Static registry shared by all frBase instances: the constructor adds to it, OnClosed
        /// removes from it, and ErroConexao replaces it with an empty list.
        /// </summary>
        private static IList<Form> FFormularios = new List<Form>();

        private bool FFormularioValido;
        private bool _IgnoraAlteracaoSituacaoCadastro = false;
        private bool _FormularioPrincipal = false;
        private object FSincronismo = new object();
        /// <summary>
        /// Stays null until the first ValidaDados, so an earlier Invalida call raises OnInvalida
        /// without recording the control.
        /// </summary>
        private IList<Control> FControlesInvalidos = null;
        private IContainer Fcomponents = null;

        public bool IgnoraAlteracaoSituacaoCadastro { get { return _IgnoraAlteracaoSituacaoCadastro; } set { _IgnoraAlteracaoSituacaoCadastro = value; } }
        public bool FormularioPrincipal { get { return _FormularioPrincipal; } set { _FormularioPrincipal = value; } }

        public event OnInvalidaDelegate OnInvalida;
        public event OnFormularioInvalidoDelegate OnFormularioInvalido;

        public frBase()
        {
            FFormularios.Add(this);
            // Subscribing its own handler means every Invalida call clears FFormularioValido, even
            // when no outside code listens to OnInvalida.
            OnInvalida += new OnInvalidaDelegate(frBase_OnInvalidate);
        }

        private void frBase_OnInvalidate(object sender, EventArgs e)
        {
            FFormularioValido = false;
        }

        public bool FormularioValido
        {
            get { return FFormularioValido; }
        }

        public bool ValidaDados()
        {
            lock (FSincronismo)
            {
                // The flag and list are reset before ValidateChildren so that Invalida calls made
                // by validating handlers write into this pass's state.
                FFormularioValido = true;
                FControlesInvalidos = new List<Control>();
                this.ValidateChildren();
                if (!FFormularioValido)
                {
                    FormularioInvalido();
                }
            }
            return FFormularioValido;
        }

        private void FormularioInvalido()
        {
            if (OnFormularioInvalido != null)
            {
                OnFormularioInvalido(this, new ListaControlesEventArgs(FControlesInvalidos));
            }
        }

        public void Invalida(Control control)
        {
            if (FControlesInvalidos != null)
            {
                FControlesInvalidos.Add(control);
            }
            if (OnInvalida != null)
            {
                OnInvalida(this, EventArgs.Empty);
            }
        }

        protected internal virtual void ErroConexao()
        {
            // The registry is swapped out before closing forms, so the Remove in each form's
            // OnClosed acts on the new list and not on the one being enumerated; removing from it
            // mid-foreach would throw InvalidOperationException.
            IList<Form> formularios = FFormularios;
            FFormularios = new List<Form>();
            // The message appears once when any form was registered or this form is principal; an
            // empty registry on a non-principal form shows nothing.
            if (formularios.Count > 0 || FormularioPrincipal)
            {
                HelperLMP.MostrarMensagem(talnevan.lmp.comuns.Translate.Translate.TraduzTag(110, "Banco de dados inacessível!XXX") ?? "", MessageBoxIcon.Error);
            }
            foreach (Form form in formularios)
            {
                if (form is frBase)
                {
                    // Principal forms stay open, but they drop out of the registry anyway because
                    // the old list is discarded.
                    if (!(form as frBase).FormularioPrincipal)
                        TryFecharFormulario(form);
                }
            }
        }

        protected internal virtual void TrataException(Exception erro)
        {
            // Only the exception itself and its direct InnerException are checked, one level deep;
            // anything else is shown in full with ToString.
            if (erro is ImpossivelAcessarBancoDeDadosException || erro.InnerException is ImpossivelAcessarBancoDeDadosException)
                ErroConexao();
            else
            {
                HelperLMP.MostrarMensagem(erro.ToString(), MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Exceptions thrown while closing, for example by FormClosing handlers, are swallowed and
        /// reported as false.
        /// </summary>
        private bool TryFecharFormulario(Form form)
        {
            try
            {
                form.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            if (FFormularios.Contains(this))
            {
                FFormularios.Remove(this);
            }
            base.OnClosed(e);
        }

        public virtual void LimpaErrosForm()
        {
            LimpaErrosFormRecursivo(this);
        }

        /// <summary>
        /// Visits every descendant control depth-first by recursing into each child's Controls
        /// collection.
        /// </summary>
        private void LimpaErrosFormRecursivo(Control controle)
        {
            if (controle.Controls.Count > 0)
            {
                for (int i = 0; i < controle.Controls.Count; i++)
                    LimpaErrosFormRecursivo(controle.Controls[i]);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Fcomponents != null)
            {
                Fcomponents.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 273);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frBase";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FrmBase";
            this.ResumeLayout(false);
        }
    }
}
