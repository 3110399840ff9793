/*
 * Adds two buttons that check or uncheck every item of the list assigned by the host form. Both
 * click handlers call Marca, which updates the CheckedListBox and then the ListView, so either
 * list, both or neither may be set.
 */
using System;
using System.Windows.Forms;

namespace MIT_MAN.Controles
{
    /// <summary>
    /// Botões "Marcar todos" / "Desmarcar todos" para a lista informada (CheckedListBoxParam ou
    /// ListViewParam com CheckBoxes)
    /// </summary>
    public partial class ucMarcaDesmarcaTodos : UserControl
    {
        public CheckedListBox CheckedListBoxParam { get; set; }

        public ListView ListViewParam { get; set; }

        public ucMarcaDesmarcaTodos()
        {
            InitializeComponent();
        }

        private void Marca(bool marcado)
        {
            // A property left null is skipped, so with neither set a click changes nothing.
            if (CheckedListBoxParam != null)
                for (int i = 0; i < CheckedListBoxParam.Items.Count; i++)
                    CheckedListBoxParam.SetItemChecked(i, marcado);
            if (ListViewParam != null)
                foreach (ListViewItem item in ListViewParam.Items)
                    item.Checked = marcado;
        }

        private void btnMarcarTodos_Click(object sender, EventArgs e)
        {
            Marca(true);
        }

        private void btnDesmarcarTodos_Click(object sender, EventArgs e)
        {
            Marca(false);
        }
    }
}
