/*
 * Text editor that, like the spin editor, calls EstadoInsercaoEdicao on a linked Navegacao when a
 * key is pressed, validation while typing is on, the editor is enabled and the status is not
 * NEMINCLUINDO_NEMALTERANDO; here text changes do not trigger it. Setting TipoValidacao switches
 * the DevExpress mask type. Setting ProvedorValidacao hooks the controller's AposIncluir event so
 * the error provider is cleared after an insert. That hook is made only if ControleNavegacao is
 * already assigned when ProvedorValidacao is set, so the order of these two assignments matters.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using Alnolor.Componentes.Atributos.ProvedoresValidacao;

namespace Alnolor.Componentes.Controls
{
    public class AlnolorDXTextBoxValidacao : TextEdit
    {
        private bool validaEmTempoDeDigitacao = true;

        private ErrorProvider _ProvedorErros;
        private AbstractProvedorValidacao FProvedorValidacao = null;
        private System.ComponentModel.IContainer components = null;
        public Navegacao ControleNavegacao { get; set; }

        public bool ValidaEmTempoDeDigitacao
        {
            get { return validaEmTempoDeDigitacao; }
            set { validaEmTempoDeDigitacao = value; }
        }

        public bool Obrigatorio { get; set; }

        public Alnolor.Componentes.Enum.EnumAlnolorPesquisaMascaraCampo Preset { get; set; }

        public Alnolor.Componentes.Atributos.ProvedoresValidacao.AbstractProvedorValidacao ProvedorValidacao 
        {
            get
            {
                return FProvedorValidacao;
            }

            set
            {
                FProvedorValidacao = value;

                // Removing before adding keeps exactly one subscription however often the provider
                // is set; without the removal each assignment would add another handler and Clear
                // would run once per extra handler.
                if (ControleNavegacao != null)
                {
                    ControleNavegacao.AposIncluir -= new EventHandler(ControleNavegacao_AposIncluir);
                    ControleNavegacao.AposIncluir += new EventHandler(ControleNavegacao_AposIncluir);
                }
            }
        }

        /// <summary>
        /// Clears all errors shown by the provider and does nothing when there is no provider.
        /// </summary>
        void ControleNavegacao_AposIncluir(object sender, EventArgs e)
        {
            if (ProvedorErros != null)
                ProvedorErros.Clear();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            if (validaEmTempoDeDigitacao)
            {
                if (ControleNavegacao != null && Enabled)
                    if (ControleNavegacao.StatusNavegacao != EnumStatusNavegador.NEMINCLUINDO_NEMALTERANDO)
                        ControleNavegacao.EstadoInsercaoEdicao();
            }       
        }

        public ErrorProvider ProvedorErros
        {
            get { return _ProvedorErros; }
        }

        public AlnolorDXTextBoxValidacao()
        {
            InitializeComponent();
        }

        public AlnolorDXTextBoxValidacao(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }


        private EnumTipoValidacao _TipoValidacao = EnumTipoValidacao.Nenhuma;


        public EnumTipoValidacao TipoValidacao
        {
            get { return _TipoValidacao; }
            set
            {
                _TipoValidacao = value;
                DefineRegularExpression();
            }
        }

        /// <summary>
        /// Nenhuma maps to no mask and SomenteNumeros to a Numeric mask; any other value leaves the
        /// current mask type unchanged. The default Nenhuma is not applied at construction, only
        /// when the TipoValidacao setter runs.
        /// </summary>
        private void DefineRegularExpression()
        {
            switch (TipoValidacao)
            {
                case EnumTipoValidacao.Nenhuma:
                    Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
                    break;
                case EnumTipoValidacao.SomenteNumeros:
                    Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                    break;
            }
        }


        public string ExpressaoRegular { get; set; }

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
