/*
 * Edits one text field of a poster in a modal dialog. The caller sets the settable properties,
 * shows the form and reads the results when it returns OK. Load copies the inputs into the
 * controls, and a single handler enables each editor from its checkbox. The OK button writes every
 * control back into the properties. Only OK writes the outputs, except Cor, which changes as soon
 * as a color is picked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Edição de um campo de texto do cartaz: texto, item associado, cor, tamanho e efeito. Modelos da
    /// versão 1 só aceitam texto, cor e efeito.
    /// </summary>
    public partial class frPopupEditaCampo : Form
    {
        public string TextoEditado { get; set; } = string.Empty;

        public string Label { get; set; } = string.Empty;

        public bool TextoAindaEhOriginal { get; set; }

        public int CodigoItem { get; set; }

        public bool AssociarItem { get; set; }

        public bool SoPermiteLimpeza { get; set; }

        /// <summary>
        /// Holds the text only when the field ends up tied to an item; otherwise it is empty.
        /// </summary>
        public string ConteudoComItemAssociado { get; private set; } = string.Empty;

        public bool AlterarCor { get; private set; }

        /// <summary>
        /// Starts black to match btnCor's back color, and also seeds the color dialog.
        /// </summary>
        public Color Cor { get; private set; } = Color.Black;

        public bool AlterarTamanho { get; private set; }

        public float Tamanho { get; private set; }

        public bool AlterarEfeito { get; private set; }

        public string Efeito { get; private set; } = string.Empty;

        public int DuracaoEfeito { get; private set; }

        public int DelayEfeito { get; private set; }

        public int RepeticoesEfeito { get; private set; }

        public frPopupEditaCampo(int versaoDoCartaz)
        {
            InitializeComponent();
            // Version 1 posters get the item group and the size checkbox disabled.
            grpItem.Enabled = ckAlterarTamanho.Enabled = versaoDoCartaz >= 2;
        }

        private void frPopupEditaCampo_Load(object sender, EventArgs e)
        {
            lbCampo.Text = Label;
            txtTexto.Text = TextoEditado;
            txtTexto.ReadOnly = SoPermiteLimpeza;
            btnLimpar.Visible = SoPermiteLimpeza;
            ckAssociarItem.Checked = AssociarItem;
            // A negative code is shown as 0, which OK treats as no item.
            edCodigoItem.Value = Math.Max(CodigoItem, 0);
            // Preselects the first effect, so Efeito is never empty after OK.
            cbEfeito.SelectedIndex = 0;
            // CheckedChanged fires only when a value changes, so the enabled states are synced
            // here once for the loaded values.
            ck_CheckedChanged(null, EventArgs.Empty);
        }

        private void frPopupEditaCampo_Shown(object sender, EventArgs e)
        {
            // O texto original do modelo é trocado ao digitar
            if (TextoAindaEhOriginal)
                txtTexto.SelectAll();
            txtTexto.Focus();
        }

        /// <summary>
        /// Shared by all four checkboxes. It works from the current checks rather than from the
        /// sender, which lets Load call it with a null sender.
        /// </summary>
        private void ck_CheckedChanged(object sender, EventArgs e)
        {
            edCodigoItem.Enabled = ckAssociarItem.Checked;
            btnCor.Enabled = ckAlterarCor.Checked;
            edTamanho.Enabled = ckAlterarTamanho.Checked;
            cbEfeito.Enabled = edDuracao.Enabled = edDelay.Enabled = edRepeticoes.Enabled = ckAlterarEfeito.Checked;
        }

        private void btnCor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialogo = new ColorDialog())
            {
                dialogo.Color = Cor;
                // The color changes only on OK, and the change sticks even if the popup is
                // cancelled later.
                if (dialogo.ShowDialog(this) == DialogResult.OK)
                {
                    Cor = dialogo.Color;
                    btnCor.BackColor = Cor;
                }
            }
        }

        private void btnLimpar_Click(object sender, EventArgs e)
        {
            // The button is visible only when SoPermiteLimpeza makes the text read-only, so
            // clearing is then the only possible edit.
            txtTexto.Clear();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            TextoEditado = txtTexto.Text;
            // For example, a checked box with code 0 gives false, a code of 0 and empty content,
            // while code 123 gives true, 123 and the text.
            AssociarItem = ckAssociarItem.Checked && edCodigoItem.Value > 0;
            CodigoItem = AssociarItem ? (int)edCodigoItem.Value : 0;
            ConteudoComItemAssociado = AssociarItem ? txtTexto.Text : string.Empty;
            AlterarCor = ckAlterarCor.Checked;
            // The Enabled check keeps version 1 posters from reporting a size change.
            AlterarTamanho = ckAlterarTamanho.Enabled && ckAlterarTamanho.Checked;
            // Read even when no size change is chosen, so it may hold the default of 12.
            Tamanho = (float)edTamanho.Value;
            AlterarEfeito = ckAlterarEfeito.Checked;
            Efeito = cbEfeito.Text;
            DuracaoEfeito = (int)edDuracao.Value;
            DelayEfeito = (int)edDelay.Value;
            RepeticoesEfeito = (int)edRepeticoes.Value;
            DialogResult = DialogResult.OK;
        }
    }
}
