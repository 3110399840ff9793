/*
 * Defines a DataGridView column whose cells show and edit only the time of day, using
 * CalendarCell's editing path with time formats.
 */
using System;
using System.Windows.Forms;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Coluna de DataGridView com hora (a hora do dia de um DateTime) editada num DateTimePicker
    /// </summary>
    public class TimeColumn : DataGridViewColumn
    {
        public TimeColumn()
            : base(new TimeCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // Accepts only TimeCell templates, so every cell in the column uses the time
                // formats. Null passes through.
                if (value != null && !(value is TimeCell))
                    throw new InvalidCastException("A célula da coluna deve ser uma TimeCell");
                base.CellTemplate = value;
            }
        }
    }

    public class TimeCell : CalendarCell
    {
        /// <summary>
        /// Shows 24-hour time, e.g. 14:05:09. The CalendarCell constructor copies this into
        /// Style.Format.
        /// </summary>
        protected override string FormatoExibicao
        {
            get { return "HH:mm:ss"; }
        }

        /// <summary>
        /// The time format also turns on the picker's up-down arrows.
        /// </summary>
        protected override DateTimePickerFormat FormatoEdicao
        {
            get { return DateTimePickerFormat.Time; }
        }
    }
}
