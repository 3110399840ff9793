using System.Windows.Forms;

namespace Alnolor.UpdateDB.Controles
{
    // incluído por causa da necessidade de exibir progresso em grids
    public class DataGridViewProgressColumn : DataGridViewImageColumn
    {
        public DataGridViewProgressColumn()
        {
            // New cells in this column are cloned from this template.
            CellTemplate = new DataGridViewProgressCell();
        }
    }
}
