using System;
using System.Windows.Forms;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Coluna de DataGridView com data (DateTime) editada num DateTimePicker
    /// </summary>
    public class CalendarColumn : DataGridViewColumn
    {
        public CalendarColumn()
            : base(new CalendarCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                if (value != null && !(value is CalendarCell))
                    throw new InvalidCastException("A célula da coluna deve ser uma CalendarCell");
                base.CellTemplate = value;
            }
        }
    }

    /// <summary>
    /// Célula com DateTime mostrada no formato curto (data); TimeCell mostra a hora
    /// </summary>
    public class CalendarCell : DataGridViewTextBoxCell
    {
        public CalendarCell()
        {
            Style.Format = FormatoExibicao;
        }

        protected virtual string FormatoExibicao
        {
            get { return "d"; }
        }

        protected virtual DateTimePickerFormat FormatoEdicao
        {
            get { return DateTimePickerFormat.Short; }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // O Mono publica EditingControl só depois desta chamada (o controle é procurado entre os da grade) e pode
            // editar com uma caixa de texto, cujo texto vira DateTime pelo ValueType
            CalendarEditingControl controle = DataGridView.EditingControl as CalendarEditingControl ?? ControleDeEdicao(DataGridView);
            if (controle == null)
                return;
            controle.Format = FormatoEdicao;
            controle.ShowUpDown = FormatoEdicao == DateTimePickerFormat.Time;
            // Célula vazia (linha nova) começa com a data atual; uma hora guardada com data anterior à
            // mínima do DateTimePicker (SegundosToDateTime) é editada sobre a data atual
            DateTime valor = Value is DateTime ? (DateTime)Value : DateTime.Today;
            if (valor < DateTimePicker.MinimumDateTime)
                valor = DateTime.Today + valor.TimeOfDay;
            controle.Value = valor;
        }

        private static CalendarEditingControl ControleDeEdicao(Control pai)
        {
            foreach (Control controle in pai.Controls)
            {
                CalendarEditingControl edicao = controle as CalendarEditingControl ?? ControleDeEdicao(controle);
                if (edicao != null)
                    return edicao;
            }
            return null;
        }

        public override Type EditType
        {
            get { return typeof(CalendarEditingControl); }
        }

        public override Type ValueType
        {
            get { return typeof(DateTime); }
        }

        public override object DefaultNewRowValue
        {
            get { return DateTime.Today; }
        }
    }

    /// <summary>
    /// DateTimePicker que edita as células de CalendarColumn e TimeColumn
    /// </summary>
    public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private bool valorAlterado;

        public object EditingControlFormattedValue
        {
            get { return Format == DateTimePickerFormat.Time ? Value.ToLongTimeString() : Value.ToShortDateString(); }
            set
            {
                if (value is string)
                {
                    DateTime data;
                    if (DateTime.TryParse((string)value, out data))
                        Value = data;
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            CalendarForeColor = dataGridViewCellStyle.ForeColor;
            CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public bool EditingControlValueChanged
        {
            get { return valorAlterado; }
            set { valorAlterado = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // Avisa a grade que a célula mudou, para gravar o valor ao sair dela
            valorAlterado = true;
            if (EditingControlDataGridView != null)
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
