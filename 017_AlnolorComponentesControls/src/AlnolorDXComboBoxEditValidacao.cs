/*
 * A DevExpress combo box whose items are the list-column values of the first table of a DataSet,
 * and which tracks the key of the row matching the current text. MontaCampos fills the items from
 * a supplied DataSet, or from the internal one that AdicionaLinha fills, whose table has an int
 * TAG column and a string DESCRICAO column. Each text change runs the navigation edit-state check
 * and then re-reads KeyValue and ListValue from the first row whose list column equals the text.
 * SelecionaLinha goes the other way, from a key to the displayed text. When no row matches,
 * KeyValue is "-1" and ListValue is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using DevExpress.XtraEditors;
using Alnolor.Componentes.VO;

namespace Alnolor.Componentes.Controls
{
    public class AlnolorDXComboBoxEditValidacao : ComboBoxEdit
    {
        #region Construtores

        public AlnolorDXComboBoxEditValidacao()
        {
            InitializeComponent();
        }
        #endregion

        #region Placeholder - Tem que estar sempre no começo do componente visual

        public Navegacao ControleNavegacao { get; set; }

        private bool validaEmTempoDeDigitacao = true;

        public bool ValidaEmTempoDeDigitacao
        {
            get { return validaEmTempoDeDigitacao; }
            set { validaEmTempoDeDigitacao = value; }
        }

        #endregion

        #region Atributos

        private List<AlnolorCampo> _ConfiguracaoItems;

        public List<AlnolorCampo> ConfiguracaoItems
        {
            get { return _ConfiguracaoItems; }
            set { _ConfiguracaoItems = value; }
        }
     
        /// <summary>
        /// The string "-1" marks "no row selected"; each lookup resets to it before searching.
        /// </summary>
        private string keyValue = (-1).ToString();
        
        public string KeyValue
        {
            get { return keyValue; }
            private set { keyValue = value; }
        }

        /// <summary>
        /// The key and list column names are set by MontaCampos(dataSet, ...) or by ConfiguraFields
        /// when the internal table is created, and stay null until then.
        /// </summary>
        private string keyField = null;

        private string listField = null;

        public string ListValue { get; private set; }

        #endregion

        #region Sobrescrita de métodos

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The edit-state check runs before the lookup, so it happens even when the text
            // matches no row.
            this.EntraModoEdicao();
            AtualizaCampoAtual();
        }
        #endregion

        #region Métodos Privados

        private void EntraModoEdicao()
        {
            if (validaEmTempoDeDigitacao)
            {
                if (ControleNavegacao != null && Enabled)
                    if (ControleNavegacao.StatusNavegacao != DataSetNavegacao.Estados.Leitura)
                        ControleNavegacao.EstadoInsercaoEdicao();
            }
        }

        private void AtualizaCampoAtual()
        {
            // Runs only if the source has at least one row; otherwise KeyValue and ListValue keep
            // their previous values.
            if (ListSourceValido())
            {
                KeyValue = (-1).ToString();
                ListValue = string.Empty;

                // Single quotes are doubled to keep the filter literal intact, e.g. the text a'b
                // gives "DESCRICAO = 'a''b'". The column name is inserted as it is.
                string filterExpression = string.Format("{0} = '{1}'", listField, (Text ?? string.Empty).Replace("'", "''"));
                // Select can return several rows; FirstOrDefault takes the first one, so repeated
                // descriptions map to the first row's key, and no match gives null.
                var row = ObtemDataSet().Tables[0].Select(filterExpression).FirstOrDefault();

                if (row != null)
                {
                    KeyValue = row[keyField].ToString();
                    ListValue = row[listField].ToString();
                }
            }
        }

        #endregion

        #region Construtores

        public AlnolorDXComboBoxEditValidacao(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }

        #endregion

       
        #region Métodos Públicos

        public void SelecionaLinha(int ValorLinha)
        {
            if (ListSourceValido())
            {
                KeyValue = (-1).ToString();
                ListValue = string.Empty;

                // The value is not quoted, so it is compared as a number, e.g. keyField TAG and 7
                // give "TAG = 7".
                string filterExpression = string.Format("{0} = {1}", keyField, ValorLinha);
                var row = ObtemDataSet().Tables[0].Select(filterExpression).FirstOrDefault();

                if (row != null)
                {
                    KeyValue = row[keyField].ToString();
                    ListValue = row[listField].ToString();
                }
                // When the text changes, the assignment raises OnTextChanged, which repeats the
                // lookup by description. With no matching row the text becomes empty.
                Text = ListValue;
            }
        }

        /// <summary>
        /// This replaces the source and column names, then appends items. Existing items are not
        /// cleared, so call Limpa first to avoid duplicates.
        /// </summary>
        public void MontaCampos(System.Data.DataSet dataSet, string keyFieldComboBox, string listFielComboBox)
        {
            listSource = dataSet;
            keyField = keyFieldComboBox;
            listField = listFielComboBox;

            if (ListSourceValido())
            {
                foreach (var row in ObtemDataSet().Tables[0].Rows)
                {
                    // Rows that are not DataRow instances are skipped.
                    if ((row as System.Data.DataRow) != null)
                    {
                        Properties.Items.Add((row as System.Data.DataRow)[listField].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Uses whatever source is already set, such as the internal table filled by AdicionaLinha
        /// with its TAG and DESCRICAO columns.
        /// </summary>
        public void MontaCampos()
        {
            if (ListSourceValido())
            {
                foreach (var row in ObtemDataSet().Tables[0].Rows)
                {
                    if ((row as System.Data.DataRow) != null)
                    {
                        Properties.Items.Add((row as System.Data.DataRow)[listField].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Only the displayed items are cleared; the DataSet rows, KeyValue and ListValue stay as
        /// they are.
        /// </summary>
        public void Limpa()
        {
            Properties.Items.Clear();
        }

        /// <summary>
        /// If no source exists yet, ObtemDataSet creates the empty internal table first, and that
        /// table is then cleared.
        /// </summary>
        public void LimpaDataSet()
        {
            ObtemDataSet().Tables[0].Rows.Clear();
        }

        private void ConfiguraFields()
        {
            keyField = "TAG";
            listField = "DESCRICAO";
        }

        private DataTable CriaTabela()
        {
            var tabela = new DataTable("TabelaComboBox");
            tabela.Columns.Add("TAG", typeof(int));
            tabela.Columns.Add("DESCRICAO", typeof(string));

            // Setting the column names together with the table keeps keyField and listField
            // matched to TAG and DESCRICAO.
            this.ConfiguraFields();

            return tabela;
        }
        
        /// <summary>
        /// The internal DataSet is created lazily on first use; a DataSet passed to MontaCampos is
        /// returned unchanged.
        /// </summary>
        public DataSet ObtemDataSet()
        {
            if (listSource == null)
            {
                listSource = new DataSet();
                listSource.Tables.Add(this.CriaTabela());
            }
            return listSource;
        }

        public void AdicionaLinha(int tag, string descricao)
        {
            // The values are positional, so they fill the first two columns of whichever table is
            // the source.
            ObtemDataSet().Tables[0].Rows.Add(new object[] { tag, descricao });
        }

        /// <summary>
        /// Adds a blank item to the list only; no data row is added, and KeyValue is reset through
        /// its field.
        /// </summary>
        public void AdicionaLinha()
        {
            keyValue = (-1).ToString();
            Properties.Items.Add(string.Empty);
        }
        
        #endregion

        #region Métodos Auxiliares

        /// <summary>
        /// An empty table counts as invalid, so lookups, SelecionaLinha and MontaCampos do nothing
        /// until rows exist.
        /// </summary>
        private bool ListSourceValido()
        {
            return (listSource != null && listSource.Tables != null && listSource.Tables.Count > 0 && listSource.Tables[0].Rows != null && listSource.Tables[0].Rows.Count > 0);
        }

        #endregion

        #region Clean up any resources being used.

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        #region Atributos

        private System.Data.DataSet listSource = null;
        private IContainer components = null;

        #endregion
    }
}
