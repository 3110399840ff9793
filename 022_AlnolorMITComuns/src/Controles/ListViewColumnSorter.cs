/*
 * Compares two ListView items by the text of one subitem, trying decimal, then date, then
 * case-insensitive current-culture text, and reverses the result for descending order. SortColumn
 * and Order are read on every call.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Ordena os itens de um ListView pelo texto da coluna SortColumn, na ordem Order (números e datas
    /// pelo valor)
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn { get; set; }

        public SortOrder Order { get; set; }

        public ListViewColumnSorter()
        {
            SortColumn = 0;
            Order = SortOrder.None;
        }

        public int Compare(object x, object y)
        {
            // With no order, every pair compares equal, so the sort prefers no order.
            if (Order == SortOrder.None)
                return 0;
            string textoX = Texto(x as ListViewItem);
            string textoY = Texto(y as ListViewItem);
            int resultado;
            decimal numeroX, numeroY;
            DateTime dataX, dataY;
            // Both texts must parse for a numeric or date comparison. For example, "10" against
            // "9" compares as 10 > 9, where plain text would put "10" first. A mixed pair such as
            // "10" and "abc" falls through to text.
            if (decimal.TryParse(textoX, out numeroX) && decimal.TryParse(textoY, out numeroY))
                resultado = numeroX.CompareTo(numeroY);
            else if (DateTime.TryParse(textoX, out dataX) && DateTime.TryParse(textoY, out dataY))
                resultado = dataX.CompareTo(dataY);
            else
                resultado = string.Compare(textoX, textoY, StringComparison.CurrentCultureIgnoreCase);
            return Order == SortOrder.Ascending ? resultado : -resultado;
        }

        private string Texto(ListViewItem item)
        {
            // A missing item, or a column beyond that item's subitems, compares as empty text.
            if (item == null || SortColumn >= item.SubItems.Count)
                return string.Empty;
            return item.SubItems[SortColumn].Text;
        }
    }
}
