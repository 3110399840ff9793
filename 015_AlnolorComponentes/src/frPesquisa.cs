/*
 * A modal WinForms search dialog runs a caller-supplied SELECT against SQL Server and returns one
 * cell of the row the user picks. The static PreparaTraducaoTela has to run before any dialog is
 * used, because it sets the static connection string and the caption struct that every instance
 * shares. The constructor binds the search fields to the combo, and Load applies the captions and
 * runs an empty query so the grid gets its columns before it gets any rows. Typing, Enter, the
 * search button or a radio click call RealizaConsulta(false), which adds a LIKE filter on the
 * chosen column. Confirming copies the CampoRetorno cell of the selected row into ValorRetorno,
 * which ShowDialog returns after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Alnolor.Componentes
{
	#region Classes

	/// <summary>
	/// Tela de pesquisa do sistema
	/// </summary>
    public class frPesquisa : Form
    {
        #region Variaves

        /// <summary>
        /// Contém o valor retornado pela pesquisa
        /// </summary>
        string ValorRetorno = string.Empty;

		#region Atributos


		/// <summary>
		/// Bound to cbCampos; the selected item's TabelaECampo is inserted as text into both the
		/// LIKE condition and the ORDER BY of every query.
		/// </summary>
		private List<CamposDaPesquisa> CamposPesquisa;
        private int CampoDefault;
        /// <summary>
        /// Base SELECT text; RealizaConsulta appends a where/and condition and an ORDER BY to it,
        /// so it must end where such a clause can follow.
        /// </summary>
        private string SQLConsulta;
        /// <summary>
        /// Name of the grid column whose cell is returned; it must match a column name produced by
        /// SQLConsulta.
        /// </summary>
        private string CampoRetorno;
        /// <summary>
        /// Format string applied only to decimal grid columns; null or empty keeps the grid's
        /// default formatting.
        /// </summary>
        private string FormatoDecimal;
        /// <summary>
        /// When true, every text change runs a query, and Load hides the search button and widens
        /// the text box.
        /// </summary>
        private bool PesquisaAoDigitar;
        /// <summary>
        /// Header per grid column, by position; numeric entries are translated as tags and any
        /// other entry is shown as written.
        /// </summary>
        private List<string> TraducaoCamposGrid;
        /// <summary>
        /// Static, so every dialog and every CamposDaPesquisa uses the value last given to
        /// PreparaTraducaoTela.
        /// </summary>
        private static string StringConexao;
        /// <summary>
        /// Static and shared by all dialogs; its fields stay null until PreparaTraducaoTela fills
        /// them.
        /// </summary>
        private static CamposTraduzidos camposTraduzidos;

		#endregion

		#region Estructs

		/// <summary>
		/// One translated caption per screen element, plus an error message whose {0} receives the
		/// field caption.
		/// </summary>
		struct CamposTraduzidos
        {
            public string captionTela;
            public string btnConfirmar;
            public string btnCancelar;
            public string gbOpcoesPesquisa;
            public string lblCampos;
            public string gbTipo;
            public string tipoComeco;
            public string tipoContem;
            public string tipoFinaliza;
            public string lblQtdeRegistros;
            public string lblTituloGrid;
            public string MsgValorInvalidoParaOCampo;
        }

		#endregion

		#region Classes

		/// <summary>
		/// Pairs a combo caption, either given as text or taken from a numeric tag, with the column
		/// expression that is used in the SQL.
		/// </summary>
		public class CamposDaPesquisa
        {
            private string tagTraducao;
            private string tabelaECampo;
            private string campoTraduzido;

			/// <summary>
			/// An item built from a tag has no caption, so the first read opens a lookup through
			/// Traducao with the static connection string and caches the result; an empty result is
			/// looked up again on the next read.
			/// </summary>
			public string CampoTraduzido
            {
                get
                {
                    if (string.IsNullOrEmpty(campoTraduzido))
                    {
                        Traducao traducao = new Traducao ();
                        traducao.StringConexao = StringConexao;
                        string texto = traducao.PegaMensagem (Convert.ToInt32 (tagTraducao));
                        campoTraduzido = texto;
                    }

                    return campoTraduzido;
                }
            }

            public string TagTraducao
            {
                get { return tagTraducao; }
            }

            public string TabelaECampo
            {
                get { return tabelaECampo; }
            }

            /// <summary>
            /// The tag is kept as a string and parsed back with Convert.ToInt32 when the caption is
            /// first read.
            /// </summary>
            public CamposDaPesquisa(Int32 tag, string tabelaECampo)
            {
                this.tagTraducao = tag.ToString();
                this.tabelaECampo = tabelaECampo;
            }

            /// <summary>
            /// A caption given here is returned directly, so no lookup ever happens for this item.
            /// </summary>
            public CamposDaPesquisa(string traducaoDoCampo, string tabelaECampo)
            {
                this.campoTraduzido = traducaoDoCampo;
                this.tabelaECampo = tabelaECampo;
            }

            /// <summary>
            /// Private, so outside code can only create an item with a column expression.
            /// </summary>
            private CamposDaPesquisa()
            {

            }
        }

		#endregion		

		#endregion

		#region Vars

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox gbOpcoesPesquisa;
		private System.Windows.Forms.ComboBox cbCampos;
		private System.Windows.Forms.Label lbCampos;
		private System.Windows.Forms.GroupBox gbTipo;
		private System.Windows.Forms.RadioButton rbMeio;
		private System.Windows.Forms.RadioButton rbInicio;
		private System.Windows.Forms.RadioButton rbFim;
		private System.Windows.Forms.Label lblTituloGrid;
		private System.Windows.Forms.Button btnCacelar;
		private System.Windows.Forms.Button btnConfirmar;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.MaskedTextBox txtValor;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Button btnbuscar;
		private System.Windows.Forms.DataGridView dataGridGeneric;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label lbPalavra;
		private System.Windows.Forms.Label lbRegistros;
		private System.ComponentModel.IContainer components = null;

		#endregion

		/// <summary>
		/// Traduz as Variavéis de Campo da Pesquisa
		/// </summary>
		/// <param name="stringConexao">String de Conexão</param>
		public static void PreparaTraducaoTela(string stringConexao, int captionTela, int btnConfirmar, int btnCancelar, int gbOpcoesPesquisa, int lblCampos, int gbTipo,
            int tipoComeco, int tipoContem, int tipoFinaliza, int lblQtdeRegistros, int lblTituloGrid, int MsgValorInvalidoParaOCampo)
        {
            // Stored for later use by RealizaConsulta, TraduzColunasGrid and the lazy captions of
            // CamposDaPesquisa.
            StringConexao = stringConexao;
            // One connection serves all twelve lookups, and the finally block closes it even when
            // a lookup throws.
            SqlConnection cx = new SqlConnection(stringConexao);
            try
            {
                cx.Open();

                Traducao traducao = new Traducao();
                traducao.Conexao = cx;

                camposTraduzidos.captionTela = traducao.PegaTexto(captionTela.ToString(), "Tela de Pesquisa");
                camposTraduzidos.btnConfirmar = traducao.PegaTexto(btnConfirmar.ToString(), "Confirmar");
                camposTraduzidos.btnCancelar = traducao.PegaTexto(btnCancelar.ToString(), "Cancelar");
                camposTraduzidos.gbOpcoesPesquisa = traducao.PegaTexto(gbOpcoesPesquisa.ToString(), "Opções de Pesquisa");
                camposTraduzidos.lblCampos = traducao.PegaTexto(lblCampos.ToString(), "Campos:");
                camposTraduzidos.gbTipo = traducao.PegaTexto(gbTipo.ToString(), "Tipo");
                camposTraduzidos.tipoComeco = traducao.PegaTexto(tipoComeco.ToString(), "Inicia");
                camposTraduzidos.tipoContem = traducao.PegaTexto(tipoContem.ToString(), "Contém");
                camposTraduzidos.tipoFinaliza = traducao.PegaTexto(tipoFinaliza.ToString(), "Finaliza");
                camposTraduzidos.lblQtdeRegistros = traducao.PegaTexto(lblQtdeRegistros.ToString(), "Quantidade de registros encontrados:");
                camposTraduzidos.lblTituloGrid = traducao.PegaTexto(lblTituloGrid.ToString(), "Dados Filtrados:");
                // The {0} is filled with the field caption by string.Format in RealizaConsulta; a
                // translation without it just leaves the name out.
                camposTraduzidos.MsgValorInvalidoParaOCampo = traducao.PegaTexto(MsgValorInvalidoParaOCampo.ToString(), "Valor inválido para o campo: {0}");
            }
            finally
            {
                cx.Close();
            }
        }

		#region Traduz

		/// <summary>
		/// Traduz a tela
		/// </summary>
		private void TraduzTela()
        {
            // Copies the shared captions onto the controls; the quantity caption goes to
            // lbPalavra, and the error message is kept for RealizaConsulta.
            this.Text = camposTraduzidos.captionTela;
            btnConfirmar.Text = camposTraduzidos.btnConfirmar;
            btnCacelar.Text = camposTraduzidos.btnCancelar;
            gbOpcoesPesquisa.Text = camposTraduzidos.gbOpcoesPesquisa;
            lbCampos.Text = camposTraduzidos.lblCampos;
            gbTipo.Text = camposTraduzidos.gbTipo;
            rbInicio.Text = camposTraduzidos.tipoComeco;
            rbMeio.Text = camposTraduzidos.tipoContem;
            rbFim.Text = camposTraduzidos.tipoFinaliza;
            lblTituloGrid.Text = camposTraduzidos.lblTituloGrid;
            lbPalavra.Text = camposTraduzidos.lblQtdeRegistros;
        }

		#endregion

		#region Construtores

		/// <summary>
		/// renderiza a tela
		/// </summary>
		private frPesquisa()
        {
            InitializeComponent();
        }

        

        /// <summary>
        /// Cria a tela de Pesquisa com os campos e Multiplas Colunas
        /// </summary>
        /// <param name="CamposPesquisa">Item do Combobox para fazer as Pesquisas</param>
        /// <param name="TraducaoCamposGrid">Lista com as Tags dos Campos repassados no SQL Separados por virgula</param>
        /// <param name="SQLConsulta">Sql que trará os registros</param>
        /// <param name="indexCampoDefault">Index do combobox que será usado</param>
        /// <param name="campoRetorno">Campo do registro que será Retornado</param>
        /// <param name="formatoDecimal">Formato Decimal do Campo Retornado</param>
        /// <param name="pesquisaAoDigitar">Dispara a pesquisa a cada alteração do texto digitado</param>
        public frPesquisa(List<CamposDaPesquisa> CamposPesquisa, List<string> TraducaoCamposGrid, string SQLConsulta, int indexCampoDefault, string campoRetorno,
                          string formatoDecimal, bool pesquisaAoDigitar)
        {
            // The designer controls have to exist before the combo can be bound below.
            InitializeComponent();
            this.CampoDefault = indexCampoDefault;
            this.SQLConsulta = SQLConsulta;
            this.TraducaoCamposGrid = TraducaoCamposGrid;
            this.CamposPesquisa = CamposPesquisa;
            this.CampoRetorno = campoRetorno;
            this.FormatoDecimal = formatoDecimal;
            this.PesquisaAoDigitar = pesquisaAoDigitar;

            // Binding DataSource and setting SelectedIndex both raise SelectedIndexChanged; the
            // flag stops that handler from clearing the text and querying while the form is still
            // being built. indexCampoDefault must be a valid index of CamposPesquisa.
            carregandoCombo = true;
            cbCampos.DataSource = CamposPesquisa;
            // These property names make SelectedValue return TabelaECampo and make the list show
            // CampoTraduzido.
            cbCampos.DisplayMember = "CampoTraduzido";
            cbCampos.ValueMember = "TabelaECampo";
            cbCampos.SelectedIndex = indexCampoDefault;
            carregandoCombo = false;
        }

		#endregion

		#region Metodos

        /// <summary>
        /// Exibe a tela e retorna o valor selecionado
        /// </summary>
        public string ShowDialog()
        {
            // Blocks until the dialog closes, then returns ValorRetorno, which stays empty unless
            // Confirmar set it. A call through a Form reference runs the base method instead and
            // returns a DialogResult.
            base.ShowDialog();
            return ValorRetorno;
        }
        
        /// <summary>
        /// Faz a consulta na base, pois a princípio não trazemos registros nenhum
        /// </summary>
        /// <param name="zeraConsulta">Diz se a consulta trará algum registro ou não</param>
        private void RealizaConsulta(bool zeraConsulta)
        {
            // Example: SQL "select cod, nome from cliente", field "cliente.nome", Contém checked,
            // text "ab" gives "select cod, nome from cliente where  1 = 1 and cliente.nome Like
            // @valorPesquisa ORDER BY cliente.nome" with @valorPesquisa = "%ab%". With
            // zeraConsulta the condition is " 1 = 2", which returns the columns with no rows.
            SqlConnection cx = new SqlConnection(StringConexao);
            try
            {
                //Trata Where interno no sql
                string sqlWhere = string.Empty;
                // The " where " keyword is added only when the SQL text has no WHERE in any letter
                // case; otherwise the condition below is joined to the caller's SQL with " and ".
                if (!SQLConsulta.ToUpper().Contains("WHERE"))
                    sqlWhere = " where ";
                else
                    sqlWhere = " and ";

                //Pega os registros no Grid de acordo com a consulta
                if (zeraConsulta)
                    sqlWhere += " 1 = 2"; //passa resultado vazio
                else
                    sqlWhere += " 1 = 1";

                //trata a clausula WHERE
                string valorFiltro = null;
                // Blank text adds no filter, so a search with an empty box lists every row of the
                // base query; the parameter takes the text untrimmed.
                if (txtValor.Text.Trim().Length > 0 && !zeraConsulta)
                {
                    sqlWhere += " and " + cbCampos.SelectedValue + " Like @valorPesquisa";
                    if (rbInicio.Checked)
                        valorFiltro = txtValor.Text + "%";
                    else if (rbMeio.Checked)
                        valorFiltro = "%" + txtValor.Text + "%";
                    else
                        valorFiltro = "%" + txtValor.Text;
                }

                //Consulta troca o atributo
                string SQL = SQLConsulta + sqlWhere + " ORDER BY " + cbCampos.SelectedValue.ToString();
                // The value is added as a parameter only when a filter exists, so the
                // @valorPesquisa name is only in the SQL when it is also bound.
                SqlDataAdapter ad = new SqlDataAdapter(SQL, cx);
                if (valorFiltro != null)
                    ad.SelectCommand.Parameters.AddWithValue("@valorPesquisa", valorFiltro);
                DataTable dt = new DataTable();

                // If Fill fails, for example when the text does not fit the column's type, the
                // message names the field and the method returns; the grid and count keep the
                // previous results, and finally still closes cx.
                try
                {
                    //realiza a consulta
                    ad.Fill(dt);
                }
                catch
                {
                    MessageBox.Show(string.Format(camposTraduzidos.MsgValorInvalidoParaOCampo, cbCampos.Text));
                    return;
                }

                //atualiza a quantidade de registros na tela
                lbRegistros.Text = dt.Rows.Count.ToString();

                //troca a DataSource do grid
                this.dataGridGeneric.DataSource = dt;
                // Rebinding the DataSource regenerates the columns with database names, so the
                // headers have to be translated again after every query.
                TraduzColunasGrid(cx);

                #region Troca a formatação do Campo

                //Troca o formato de exibição
                if (!string.IsNullOrEmpty(FormatoDecimal))
                {

                    // Only columns whose value type is decimal are changed; with "N2", 1234.5 is
                    // shown as 1,234.50 in an English culture.
                    foreach (DataGridViewColumn coluna in dataGridGeneric.Columns)
                    {
                        if (coluna.ValueType == System.Type.GetType("System.Decimal"))
                            coluna.DefaultCellStyle.Format = FormatoDecimal;
                    }

                } 
                #endregion

            }
            catch (Exception ex)
            {
                // Any other failure, including one while connecting, ends here after the grid has
                // been left as it was.
                MessageBox.Show("Ocorreu um erro inesperado. Erro: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                cx.Close();
            }
        }

        /// <summary>
        /// Traduz o Caption da Coluna do Grid
        /// </summary>
        private void TraduzColunasGrid(SqlConnection cx)
        {
            // A null argument is replaced by a new connection built from the static connection
            // string.
            if (cx == null)
            {
                cx = new SqlConnection(StringConexao);
            }

            Traducao traducao = new Traducao();
            traducao.Conexao = cx;

            //Traduz as colunas do grid
            int cont = 0;
            string captionColuna;
            // The i-th entry goes to the i-th grid column, so the list must not hold more entries
            // than the query returns columns; extra grid columns keep their database names.
            foreach (var campo in TraducaoCamposGrid)
            {
                //Verifica se the valor que veio da propriedade TraducaoCamposGrid é uma Tag válida
                //caso não seja será assumido o valor em texto
                captionColuna = campo;
                
                // Only an entry that TryConvert turns into a nonzero number is treated as a tag,
                // so "0" and plain text are shown as written.
                if (Alnolor.Componentes.Metodos.TryConvert(captionColuna, 0) != 0)
                    captionColuna = traducao.PegaMensagem(Convert.ToInt32(campo));

                //seta o texto
                dataGridGeneric.Columns[cont].HeaderText = captionColuna;
                cont++;
            }
        }

		#endregion

		#region Eventos

		/// <summary>
		/// Enter starts a search even when PesquisaAoDigitar has hidden the search button.
		/// </summary>
		private void txtValor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnbuscar_Click(btnbuscar, new EventArgs());
            }
        }

        #region Grid Multi-colunas
        /// <summary>
        /// Dispara consulta sem zerar a grid para que possar ler todos os dados
        /// e aplica os filtros necessários
        /// </summary>
        private void btnbuscar_Click(object sender, EventArgs e)
        {
            // Focus goes back to the text box so the user can keep typing after a click on the
            // button.
            RealizaConsulta(false);
            txtValor.Focus();
        }

        /// <summary>
        /// Se mudar de campo pesquisa zera a consulta e volta o foco pro TextBox
        /// </summary>
        private void cbCampos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the field clears the text and then empties the grid. With
            // PesquisaAoDigitar, Clear first fires TextChanged and a full unfiltered query, and
            // the empty query that follows then clears the grid.
            if (!carregandoCombo)
            {
                txtValor.Clear();
                RealizaConsulta(true);
                txtValor.Focus();
            }
        }

        /// <summary>
        /// Double-clicking a cell acts like Confirmar on the row that is currently selected.
        /// </summary>
        private void dataGridGeneric_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btnConfirmar_Click(btnConfirmar, new EventArgs());
        }
        #endregion
        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // With no selected row nothing happens and the dialog stays open; MultiSelect is off,
            // so index 0 is the only selected row.
            if (dataGridGeneric.SelectedRows.Count > 0)
            {
                // Looks the column up by name, which comes from the DataTable column name, not
                // from the translated header.
                int columIndex = dataGridGeneric.Columns[CampoRetorno].Index;
                int rowIndex = dataGridGeneric.SelectedRows[0].Index;
                // A database NULL becomes an empty string through DBNull.ToString.
                ValorRetorno = dataGridGeneric.Rows[rowIndex].Cells[columIndex].Value.ToString();
                this.Close();
            }
        }

        /// <summary>
        /// All three radio buttons use this handler, so changing the match type re-runs the search
        /// when there is text.
        /// </summary>
        private void rbInicio_Click(object sender, EventArgs e)
        {
            //Foca o campo de Pesquisa
            txtValor.Focus();

            //Dispara o Botão buscar caso tenha algum texto no textbox
            if (txtValor.Text.Trim().Length > 0)
                btnbuscar_Click(btnbuscar, new EventArgs());
        }

        private void txtValor_TextChanged(object sender, EventArgs e)
        {
            if (PesquisaAoDigitar)
            {
                btnbuscar_Click(btnbuscar, new EventArgs());
            }
        }

        /// <summary>
        /// Runs every time the dialog becomes active again, not only the first time, and returns
        /// focus to the text box.
        /// </summary>
        private void frPesquisa_Activated(object sender, EventArgs e)
        {
            txtValor.Focus();
        }

        /// <summary>
        /// The order matters: the captions come first, and the empty query then builds the columns
        /// and headers before the user can search.
        /// </summary>
        private void frPesquisa_Load(object sender, EventArgs e)
        {
            //traduz a tela
            TraduzTela();

            //zera a consulta inicialmente
            RealizaConsulta(true);

            //foca o campo de valor da pesquisa
            txtValor.Focus();

            //Esconde o botão Buscar
            this.btnbuscar.Visible = !PesquisaAoDigitar;

            //Trata o botão buscar para que o textbox tenha um tamanho maior
            if (!this.btnbuscar.Visible)
                txtValor.Width = txtValor.Width + btnbuscar.Width + 5;
        }

		#endregion

		#region Meus

		/// <summary>
		/// Set only by the constructor while the combo is being bound; it is read by
		/// cbCampos_SelectedIndexChanged.
		/// </summary>
		private bool carregandoCombo = false;
        private void lbRegistros_Click(object sender, EventArgs e)
        {

        }

		#endregion

		#region Designer

		/// <summary>
		/// Disposes the designer's component container when it exists, then the form itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. rbMeio starts checked, so the default match is "contains"; btnCacelar
		/// has DialogResult.Cancel, so it closes the modal dialog without setting ValorRetorno. The
		/// design-time texts are replaced by TraduzTela and by the record count when the form
		/// loads.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle estiloCabecalho = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle estiloCelula = new System.Windows.Forms.DataGridViewCellStyle();
			this.panel1 = new System.Windows.Forms.Panel();
			this.gbOpcoesPesquisa = new System.Windows.Forms.GroupBox();
			this.btnbuscar = new System.Windows.Forms.Button();
			this.txtValor = new System.Windows.Forms.MaskedTextBox();
			this.cbCampos = new System.Windows.Forms.ComboBox();
			this.lbCampos = new System.Windows.Forms.Label();
			this.gbTipo = new System.Windows.Forms.GroupBox();
			this.rbMeio = new System.Windows.Forms.RadioButton();
			this.rbInicio = new System.Windows.Forms.RadioButton();
			this.rbFim = new System.Windows.Forms.RadioButton();
			this.lblTituloGrid = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnConfirmar = new System.Windows.Forms.Button();
			this.btnCacelar = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.lbPalavra = new System.Windows.Forms.Label();
			this.lbRegistros = new System.Windows.Forms.Label();
			this.dataGridGeneric = new System.Windows.Forms.DataGridView();
			this.panel1.SuspendLayout();
			this.gbOpcoesPesquisa.SuspendLayout();
			this.gbTipo.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridGeneric)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.gbOpcoesPesquisa);
			this.panel1.Controls.Add(this.gbTipo);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(697, 101);
			this.panel1.TabIndex = 0;
			// 
			// gbOpcoesPesquisa
			// 
			this.gbOpcoesPesquisa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbOpcoesPesquisa.Controls.Add(this.btnbuscar);
			this.gbOpcoesPesquisa.Controls.Add(this.txtValor);
			this.gbOpcoesPesquisa.Controls.Add(this.cbCampos);
			this.gbOpcoesPesquisa.Controls.Add(this.lbCampos);
			this.gbOpcoesPesquisa.Location = new System.Drawing.Point(9, 15);
			this.gbOpcoesPesquisa.Name = "gbOpcoesPesquisa";
			this.gbOpcoesPesquisa.Size = new System.Drawing.Size(543, 80);
			this.gbOpcoesPesquisa.TabIndex = 0;
			this.gbOpcoesPesquisa.TabStop = false;
			this.gbOpcoesPesquisa.Tag = "37";
			this.gbOpcoesPesquisa.Text = "Opção de PesquisaXX";
			// 
			// btnbuscar
			// 
			this.btnbuscar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnbuscar.Image = Properties.Resources.raio_16x16;
			this.btnbuscar.Location = new System.Drawing.Point(511, 47);
			this.btnbuscar.Name = "btnbuscar";
			this.btnbuscar.Size = new System.Drawing.Size(26, 22);
			this.btnbuscar.TabIndex = 52;
			this.btnbuscar.Tag = "034";
			this.btnbuscar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnbuscar.UseVisualStyleBackColor = true;
			this.btnbuscar.Click += new System.EventHandler(this.btnbuscar_Click);
			// 
			// txtValor
			// 
			this.txtValor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtValor.Location = new System.Drawing.Point(13, 49);
			this.txtValor.Name = "txtValor";
			this.txtValor.Size = new System.Drawing.Size(492, 20);
			this.txtValor.TabIndex = 0;
			this.txtValor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValor_KeyDown);
			this.txtValor.TextChanged += new System.EventHandler(this.txtValor_TextChanged);
			// 
			// cbCampos
			// 
			this.cbCampos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbCampos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCampos.FormattingEnabled = true;
			this.cbCampos.Location = new System.Drawing.Point(78, 17);
			this.cbCampos.Name = "cbCampos";
			this.cbCampos.Size = new System.Drawing.Size(459, 21);
			this.cbCampos.TabIndex = 1;
			this.cbCampos.SelectedIndexChanged += new System.EventHandler(this.cbCampos_SelectedIndexChanged);
			// 
			// lbCampos
			// 
			this.lbCampos.AutoSize = true;
			this.lbCampos.Location = new System.Drawing.Point(10, 20);
			this.lbCampos.Name = "lbCampos";
			this.lbCampos.Size = new System.Drawing.Size(62, 13);
			this.lbCampos.TabIndex = 22;
			this.lbCampos.Tag = "029";
			this.lbCampos.Text = "Campos:XX";
			this.lbCampos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// gbTipo
			// 
			this.gbTipo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gbTipo.Controls.Add(this.rbMeio);
			this.gbTipo.Controls.Add(this.rbInicio);
			this.gbTipo.Controls.Add(this.rbFim);
			this.gbTipo.Location = new System.Drawing.Point(556, 15);
			this.gbTipo.Name = "gbTipo";
			this.gbTipo.Size = new System.Drawing.Size(131, 80);
			this.gbTipo.TabIndex = 45;
			this.gbTipo.TabStop = false;
			this.gbTipo.Tag = "0036";
			this.gbTipo.Text = "TipoXX";
			// 
			// rbMeio
			// 
			this.rbMeio.Checked = true;
			this.rbMeio.Location = new System.Drawing.Point(10, 38);
			this.rbMeio.Name = "rbMeio";
			this.rbMeio.Size = new System.Drawing.Size(63, 16);
			this.rbMeio.TabIndex = 2;
			this.rbMeio.TabStop = true;
			this.rbMeio.Tag = "032";
			this.rbMeio.Text = "MeioXX";
			this.rbMeio.Click += new System.EventHandler(this.rbInicio_Click);
			// 
			// rbInicio
			// 
			this.rbInicio.Location = new System.Drawing.Point(10, 17);
			this.rbInicio.Name = "rbInicio";
			this.rbInicio.Size = new System.Drawing.Size(86, 17);
			this.rbInicio.TabIndex = 1;
			this.rbInicio.Tag = "031";
			this.rbInicio.Text = "IniciadaXX";
			this.rbInicio.Click += new System.EventHandler(this.rbInicio_Click);
			// 
			// rbFim
			// 
			this.rbFim.Location = new System.Drawing.Point(10, 58);
			this.rbFim.Name = "rbFim";
			this.rbFim.Size = new System.Drawing.Size(97, 17);
			this.rbFim.TabIndex = 3;
			this.rbFim.Tag = "033";
			this.rbFim.Text = "Finalizada PXX";
			this.rbFim.Click += new System.EventHandler(this.rbInicio_Click);
			// 
			// lblTituloGrid
			// 
			this.lblTituloGrid.AutoSize = true;
			this.lblTituloGrid.Location = new System.Drawing.Point(6, 5);
			this.lblTituloGrid.Name = "lblTituloGrid";
			this.lblTituloGrid.Size = new System.Drawing.Size(97, 13);
			this.lblTituloGrid.TabIndex = 53;
			this.lblTituloGrid.Tag = "38";
			this.lblTituloGrid.Text = "Dados Filtrados:XX";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnConfirmar);
			this.panel2.Controls.Add(this.btnCacelar);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(697, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(97, 368);
			this.panel2.TabIndex = 55;
			// 
			// btnConfirmar
			// 
			this.btnConfirmar.Image = Properties.Resources.ok_16_hot;
			this.btnConfirmar.Location = new System.Drawing.Point(5, 12);
			this.btnConfirmar.Name = "btnConfirmar";
			this.btnConfirmar.Size = new System.Drawing.Size(87, 25);
			this.btnConfirmar.TabIndex = 51;
			this.btnConfirmar.Tag = "034";
			this.btnConfirmar.Text = "ConfirmarX";
			this.btnConfirmar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnConfirmar.UseVisualStyleBackColor = true;
			this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
			// 
			// btnCacelar
			// 
			this.btnCacelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCacelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCacelar.Image = Properties.Resources.stop_16_h;
			this.btnCacelar.Location = new System.Drawing.Point(5, 331);
			this.btnCacelar.Name = "btnCacelar";
			this.btnCacelar.Size = new System.Drawing.Size(87, 25);
			this.btnCacelar.TabIndex = 52;
			this.btnCacelar.Tag = "035";
			this.btnCacelar.Text = "CancelarX";
			this.btnCacelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnCacelar.UseVisualStyleBackColor = true;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.dataGridGeneric);
			this.panel3.Controls.Add(this.panel5);
			this.panel3.Controls.Add(this.panel7);
			this.panel3.Controls.Add(this.panel6);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 101);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(697, 267);
			this.panel3.TabIndex = 56;
			// 
			// panel7
			// 
			this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel7.Location = new System.Drawing.Point(0, 22);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(7, 245);
			this.panel7.TabIndex = 57;
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.lblTituloGrid);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel6.Location = new System.Drawing.Point(0, 0);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(697, 22);
			this.panel6.TabIndex = 55;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.panel3);
			this.panel4.Controls.Add(this.panel1);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(697, 368);
			this.panel4.TabIndex = 57;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.lbPalavra);
			this.panel5.Controls.Add(this.lbRegistros);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel5.Location = new System.Drawing.Point(7, 249);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(690, 18);
			this.panel5.TabIndex = 60;
			// 
			// lbPalavra
			// 
			this.lbPalavra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbPalavra.AutoSize = true;
			this.lbPalavra.Location = new System.Drawing.Point(428, 3);
			this.lbPalavra.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.lbPalavra.Name = "lbPalavra";
			this.lbPalavra.Size = new System.Drawing.Size(210, 13);
			this.lbPalavra.TabIndex = 38;
			this.lbPalavra.Tag = "42";
			this.lbPalavra.Text = "Quantidade de registro(s) encontrado(s):XX";
			this.lbPalavra.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbRegistros
			// 
			this.lbRegistros.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbRegistros.AutoSize = true;
			this.lbRegistros.Location = new System.Drawing.Point(647, 3);
			this.lbRegistros.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.lbRegistros.Name = "lbRegistros";
			this.lbRegistros.Size = new System.Drawing.Size(37, 13);
			this.lbRegistros.TabIndex = 39;
			this.lbRegistros.Text = "99999";
			this.lbRegistros.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dataGridGeneric
			// 
			this.dataGridGeneric.AllowUserToAddRows = false;
			this.dataGridGeneric.AllowUserToDeleteRows = false;
			this.dataGridGeneric.AllowUserToOrderColumns = true;
			this.dataGridGeneric.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
			estiloCabecalho.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			estiloCabecalho.BackColor = System.Drawing.SystemColors.Control;
			estiloCabecalho.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			estiloCabecalho.ForeColor = System.Drawing.SystemColors.WindowText;
			estiloCabecalho.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			estiloCabecalho.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			estiloCabecalho.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridGeneric.ColumnHeadersDefaultCellStyle = estiloCabecalho;
			estiloCelula.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			estiloCelula.BackColor = System.Drawing.SystemColors.Window;
			estiloCelula.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			estiloCelula.ForeColor = System.Drawing.SystemColors.ControlText;
			estiloCelula.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			estiloCelula.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			estiloCelula.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridGeneric.DefaultCellStyle = estiloCelula;
			this.dataGridGeneric.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridGeneric.Location = new System.Drawing.Point(7, 22);
			this.dataGridGeneric.MultiSelect = false;
			this.dataGridGeneric.Name = "dataGridGeneric";
			this.dataGridGeneric.ReadOnly = true;
			this.dataGridGeneric.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridGeneric.Size = new System.Drawing.Size(690, 227);
			this.dataGridGeneric.TabIndex = 61;
			this.dataGridGeneric.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridGeneric_CellDoubleClick);
			// 
			// frPesquisa
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(794, 368);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frPesquisa";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frPesquisa";
			this.Load += new System.EventHandler(this.frPesquisa_Load);
			this.Activated += new System.EventHandler(this.frPesquisa_Activated);
			this.panel1.ResumeLayout(false);
			this.gbOpcoesPesquisa.ResumeLayout(false);
			this.gbOpcoesPesquisa.PerformLayout();
			this.gbTipo.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridGeneric)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#endregion
	}
}
