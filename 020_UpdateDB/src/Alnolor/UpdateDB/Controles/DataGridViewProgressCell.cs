using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alnolor.UpdateDB.Controles
{
    /// <summary>
    /// Célula que desenha o valor (percentual de 0 a 100) como uma barra de progresso com o texto "nn%".
    /// </summary>
    public class DataGridViewProgressCell : DataGridViewImageCell
    {
        // o valor da célula é o percentual, não uma imagem: a parte de imagem fica vazia
        private static Image imagemVazia = new Bitmap(1, 1);

        public DataGridViewProgressCell()
        {
            this.ValueType = typeof(int);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return imagemVazia;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            int percentual = (value is int) ? (int)value : 0;

            // fundo e bordas da célula
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, (paintParts & ~DataGridViewPaintParts.ContentForeground));

            if (percentual > 0)
            {
                using (Brush barra = new SolidBrush(Color.FromArgb(163, 189, 242)))
                    graphics.FillRectangle(barra, cellBounds.X + 2, cellBounds.Y + 2, Convert.ToInt32(Math.Min(percentual, 100) / 100.0 * (cellBounds.Width - 4)), cellBounds.Height - 4);
            }

            using (Brush texto = new SolidBrush(cellStyle.ForeColor))
            using (StringFormat formato = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                graphics.DrawString(percentual.ToString() + "%", cellStyle.Font, texto, cellBounds, formato);
        }
    }
}
