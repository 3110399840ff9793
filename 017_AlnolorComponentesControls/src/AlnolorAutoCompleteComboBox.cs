/*
 * Extends the standard ComboBox with optional auto-completion, required-field and list-membership
 * checks, and an overlay that keeps the text readable while disabled. PreencheDrop loads rows from
 * Cadastro.ListaRegistros and binds them by the Field and Value column names. It either binds the
 * source view directly or builds a copy with a blank first row, depending on Obrigatorio.
 * Validating, Leave and SelecionouItemCadastradoNaLista check the text against the list items.
 * Results go to the ErrorProvider, and committed selections are passed to Navegacao. The Digitar
 * flag decides whether the user may type, by switching DropDownStyle whenever it is set, on Enter
 * and before each fill.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Alnolor.Componentes.Controls
{
    public class AlnolorAutoCompleteComboBox : ComboBox
    {
        /// <summary>
        /// Read-only TextBox laid over the control while it is disabled and visible; created and
        /// disposed only by AjustaTextBoxEnabled.
        /// </summary>
        private TextBox txtTmp = null;
        private bool _inEditMode = false;
        private String regExpressions;

        bool FDigitar;

        [System.ComponentModel.Description("Error provider utilizado para sinalizar problemas")]
        [Category("Controles Alnolor")]
        public ErrorProvider ErrorProvider
        {
            get;
            set;
        }

        [System.ComponentModel.Description("Propriedade Do Componente Alnolor Nav_Geral")]
        [Category("Controles Alnolor")]
        public Navegacao Navegacao { get; set; }

        [System.ComponentModel.Description("Texto informativo preenchimento obrigatório")]
        [Category("Controles Alnolor")]
        public string TextoErroPreenchimentoObrigatorio { get; set; }

        public AlnolorAutoCompleteComboBox()
        {
            InitializeComponent();
            setDropDownStyle();
        }

        private bool VerificaChange { get; set; }

        public int Inteiros
        {
            get { return _inteiros; }
            set
            {
                if (value > 12)
                    _inteiros = 12;
                else
                    _inteiros = value;
            }
        }
        public int Decimais
        {
            get
            {
                return _decimais;
            }
            set
            {
                if (value > 6)
                    _decimais = 6;
                else
                    _decimais = value;
            }
        }



        public DataGridView CustomDataGridView
        {
            get;
            set;
        }

        public string RegularExpression
        {
            get
            {
                // Appending String.Empty turns a null expression into an empty string, so callers
                // never get null.
                return regExpressions + String.Empty;
            }
            set
            {

                regExpressions = value;
            }
        }

        /// <summary>
        /// Re-entry guard, because assigning Text inside OnTextChanged raises TextChanged again.
        /// </summary>
        private bool flagCarrega = false;

        public bool Status { get; set; }
        public string Value { get; set; }
        public string Field { get; set; }

        public Cadastro Cadastro { get; set; }

        /// <summary>
        /// Defaults to true, so Validating and SelecionouItemCadastradoNaLista check the text
        /// against the items unless this is switched off.
        /// </summary>
        bool _limitToList = true;

        event CancelEventHandler NotInList;

        [Category("Behavior")]
        public bool LimitToList
        {
            get { return _limitToList; }
            set { _limitToList = value; }
        }

        public bool Obrigatorio { get; set; }

        /// <summary>
        /// Setting this also sets the edit-mode flag and applies the style at once: true gives the
        /// editable DropDown, false gives the select-only DropDownList.
        /// </summary>
        public bool Digitar
        {
            get
            {
                return FDigitar;
            }
            set
            {
                FDigitar = value;
                _inEditMode = value;
                setDropDownStyle();
            }
        }

        public bool AutoCompletar { get; set; }

        public bool KeyEntre { get; set; }

        public bool FormatarPlacaQuandoDigitar { get; set; }

        public int TipoPlaca { get; set; }

        /// <summary>
        /// Upper bounds are enforced by the setters only: Inteiros above 12 becomes 12 and Decimais
        /// above 6 becomes 6, while negative values are stored unchanged.
        /// </summary>
        private int _inteiros = 12;
        private int _decimais = 2;
        /// <summary>
        /// Cleared briefly while the auto-complete step sets SelectedIndex, so the TextChanged that
        /// this raises does not start another lookup.
        /// </summary>
        private bool _mAutoCompletar = true;

        public EventHandler SelectedItemChanged { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            setDropDownStyle();
            base.OnEnter(e);
        }

        /// <summary>
        /// Does nothing when no ErrorProvider is assigned; an empty string clears the error shown.
        /// </summary>
        private void DefineErro(String erro)
        {
            if (ErrorProvider != null)
                ErrorProvider.SetError(this, erro);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            DefineErro(String.Empty);

            if (Navegacao != null)
                Navegacao.EstadoInsercaoEdicao();

            base.OnSelectionChangeCommitted(e);
        }

        /// <summary>
        /// With LimitToList on, the lookup uses the text, or the SelectedValue string when the text
        /// is empty. A miss raises NotInList with the same CancelEventArgs, so a handler can set
        /// Cancel and keep focus here.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            if (_limitToList)
            {
                // Starting at 0 means an empty text with a null SelectedValue selects the first
                // item when there are items.
                int n = 0;

                if (!string.IsNullOrEmpty(this.Text))
                    n = this.FindStringExact(this.Text);

                else if (this.SelectedValue != null)
                    n = this.FindStringExact(this.SelectedValue.ToString());


                if (n == -1)
                    this.OnNotInList(e);
                else if (Items.Count > 0)
                    this.SelectedIndex = n;
            }
            base.OnValidating(e);

        }

        protected override void OnLeave(EventArgs e)
        {
            // A blank required field only sets the error and skips base.OnLeave, so the Leave
            // event is not raised. Otherwise text that is not in the list is cleared after Leave.
            if (Obrigatorio && this.Text.Trim() == String.Empty)
            {
                DefineErro(TextoErroPreenchimentoObrigatorio);
            }
            else
            {
                base.OnLeave(e);
                if (!SelecionouItemCadastradoNaLista)
                {
                    this.Text = "";
                }
            }
        }

        protected virtual void OnNotInList(CancelEventArgs e)
        {
            if (NotInList != null)
                this.NotInList(this, e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {


            // Key value 46 is Keys.Delete; pressing it clears the whole text when it is exactly
            // eight characters long.
            if (e.KeyValue == 46 && this.Text.Length == 8)
                this.Text = string.Empty;

            base.OnKeyDown(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (flagCarrega)
                return;

            if (VerificaChange)
            {
                // Upper-cases the text and puts the caret past its end; the guard stops the Text
                // assignment from re-entering this method.
                flagCarrega = true;

                if (_inEditMode)
                {
                    string b;

                    if (FormatarPlacaQuandoDigitar && this.Text.Length == 3)
                        b = this.Text + "-";
                    else
                        b = this.Text;

                    this.Text = this.Text.ToUpper();
                    this.SelectionStart = (this.Text.Length) + 1;
                }
                else
                {
                    this.Text = this.Text.ToUpper();
                    this.SelectionStart = (this.Text.Length) + 1;
                }

                flagCarrega = false;
                base.OnTextChanged(e);
            }


            if (AutoCompletar)
            {
                if (_mAutoCompletar && Items.Count > 0)
                {
                    int n;
                    String strCurr = this.Text;
                    // FindString is a prefix search. For example, typing "AB" with an item "ABC"
                    // selects that item, and the text becomes "ABC". The selection then starts at
                    // position 2, so the completed tail is highlighted and the next keystroke
                    // replaces it.
                    n = FindString(strCurr);

                    if (n >= 0)
                    {
                        this._mAutoCompletar = false;
                        this.SelectedIndex = n;
                        this._mAutoCompletar = true;
                        this.Select(strCurr.Length, this.Text.Length);
                    }
                    base.OnTextChanged(e);
                }
            }

            // Raises TextChanged here only when neither of the branches above has already called
            // the base method.
            if (!VerificaChange && !(AutoCompletar && _mAutoCompletar && Items.Count > 0))
                base.OnTextChanged(e);

        }

        public int PegaValorComboViaSelectedValue()
        {
            // A SelectedValue of "0" or "-100" is treated like no selection, and the value is then
            // found from the typed text.
            if (this.SelectedValue != null && this.SelectedValue.ToString() != "0" && this.SelectedValue.ToString() != "-100")
            {
                return Convert.ToInt32(this.SelectedValue);
            }
            else
            {
                if (DataSource != null && (DataSource is DataTable || DataSource is DataView))
                {
                    // A DataView is converted with ToTable, so its rows come in the view's order,
                    // the same order the combo shows them in.
                    DataTable tabela = DataSource is DataView ? (DataSource as DataView).ToTable() : DataSource as DataTable;
                    try
                    {
                        this.SelectedIndex = EncontraIndice(this.Text, tabela);
                        // An unmatched text gives index -1, and the row access throws. The catch
                        // turns that into 0, and 0 is also the result with no table or view source.
                        return Convert.ToInt32(tabela.Rows[this.SelectedIndex][Value]);
                    }
                    catch
                    {
                        return 0;
                    }
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Returns the first row whose Field column matches the text exactly; List.IndexOf compares
        /// strings with case, and no match gives -1.
        /// </summary>
        private int EncontraIndice(string texto, DataTable dataTable)
        {
            List<string> lst = new List<string>();
            foreach (DataRow row in dataTable.Rows)
            {
                lst.Add(row[Field].ToString());
            }

            return lst.IndexOf(texto);
        }

        public void LimpaDrop()
        {
            // A list without a required value carries the blank row with Value -1 added by
            // MontaDataset, so setting SelectedValue to -1 selects that row. A required list has
            // no such row, so the selection is cleared by index instead.
            if (Obrigatorio)
                this.SelectedIndex = -1;
            else
                this.SelectedValue = -1;

            this.Text = String.Empty;
        }

        /// <summary>
        /// Runs the Leave checks on demand, for example before saving, but only while the control
        /// is enabled.
        /// </summary>
        public void ValidaDados()
        {
            if (Enabled)
                OnLeave(new EventArgs());
        }


        private void setDropDownStyle()
        {
            DropDownStyle = FDigitar ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Builds a two-column table named after Cadastro.Tabela; Columns.Add with only a name
        /// creates string columns.
        /// </summary>
        private void MontaDataset(DataSet Ds)
        {
            DataTable tabela = new DataTable(Cadastro.Tabela);
            tabela.Columns.Add(Field);
            tabela.Columns.Add(Value);

            if (Ds.Tables.Count > 0 && Ds.Tables[0].Rows.Count > 0)
            {
                // Starting at -1 puts a blank row with Value -1 first. For example, three source
                // rows give four rows, and an empty source gives an empty table with no blank row.
                for (int j = -1; j < Ds.Tables[0].Rows.Count; j++)
                {
                    DataRow linha = null;
                    if (j == -1)
                    {
                        linha = tabela.NewRow();
                        linha[Value] = -1;
                        linha[Field] = String.Empty;
                    }
                    else
                    {
                        // Source rows are copied only when the first table has the Field column.
                        if (Ds.Tables[0].Columns.Contains(Field))
                        {
                            linha = tabela.NewRow();
                            linha[Field] = Ds.Tables[0].Rows[j][Field].ToString();
                            linha[Value] = Ds.Tables[0].Rows[j][Value].ToString();
                        }
                    }

                    if (linha != null)
                        tabela.Rows.Add(linha);
                }
            }

            DataSource = tabela;
            // Binding a new source selects its first row, so the selection is cleared afterwards.
            this.SelectedIndex = -1;
        }

        public void PreencheDrop()
        {
            PreencheDrop(false);
        }

        /// <summary>
        /// With PreencherVazio false, an empty result returns early and leaves the current source
        /// bound. The text typed before the reload is put back at the end if it was not empty.
        /// </summary>
        public void PreencheDrop(bool PreencherVazio)
        {
            string _Texto = this.Text;
            setDropDownStyle();

            if (Cadastro == null) return;

            DataSet Ds = Cadastro.ListaRegistros(false);

            if (!PreencherVazio && (Ds.Tables.Count == 0 || Ds.Tables[0].Rows.Count == 0))
                return;

            // The member names are set before DataSource, so the binding already uses the right
            // columns.
            this.ValueMember = this.Value;
            this.DisplayMember = this.Field;

            // Required lists bind the source view directly, with no blank row; in the editable
            // style the text is also cleared.
            if (Cadastro != null && Obrigatorio)
            {
                DataSource = Ds.Tables[0].DefaultView;
                this.SelectedIndex = -1;
                if (this.DropDownStyle == ComboBoxStyle.DropDown)
                    this.Text = string.Empty;
            }
            else
            {
                MontaDataset(Ds);
            }

            if (_Texto != string.Empty)
                this.Text = _Texto;
        }


        /// <summary>
        /// Esse código e destinado a não perder o texto da caixa de texto quando desabilitado o mesmo.
        /// </summary>
        private void AjustaTextBoxEnabled()
        {
            // When the control is enabled or hidden, any overlay is disposed. Otherwise the
            // overlay is placed on the same parent at the same position, narrower by the drop-down
            // button width, so the button stays visible.
            if (Enabled || !Visible)
            {
                if (txtTmp != null)
                {
                    txtTmp.Visible = false;
                    txtTmp.Dispose();
                    txtTmp = null;
                }
            }
            else
            {
                if (txtTmp == null)
                    txtTmp = new TextBox();

                txtTmp.BackColor = SystemColors.ButtonFace;
                txtTmp.Parent = Parent;
                txtTmp.Top = Top;
                txtTmp.Left = Left;
                txtTmp.Width = Width - SystemInformation.MenuButtonSize.Width;
                txtTmp.ReadOnly = true;
                txtTmp.TabStop = false;
                txtTmp.Visible = true;
                txtTmp.BringToFront();
                txtTmp.Font = Font;
                txtTmp.Text = Text;
            }
        }
        #region Codigo Desabilitado

        /// <summary>
        /// Each change of enabled state, location, font, visibility, size, parent, text or selected
        /// value refreshes the overlay, so it keeps matching the control.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            AjustaTextBoxEnabled();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            AjustaTextBoxEnabled();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            AjustaTextBoxEnabled();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            AjustaTextBoxEnabled();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            AjustaTextBoxEnabled();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            AjustaTextBoxEnabled();
        }

        protected override void OnTextUpdate(EventArgs e)
        {
            base.OnTextUpdate(e);
            AjustaTextBoxEnabled();
        }

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            base.OnSelectedValueChanged(e);
            AjustaTextBoxEnabled();
        }
        #endregion Codigo Desabilitado

        /// <summary>
        /// True for blank text or when LimitToList is off; otherwise true only when an item's text
        /// matches exactly.
        /// </summary>
        public bool SelecionouItemCadastradoNaLista
        {
            get
            {
                if (this.Text.Trim() != string.Empty)
                {
                    if (LimitToList)
                    {
                        int n = this.FindStringExact(this.Text);
                        if (n == -1)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }


        /// <summary>
        /// Disposes the designer components container when disposing and it exists, then the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }
    }
}
