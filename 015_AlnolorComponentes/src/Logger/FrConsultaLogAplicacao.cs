/*
 * A log viewer form that builds an SQL filter from its controls, asks NVSLogAplicacao for the most
 * recent matching log rows, binds them to the grid, and shows the details of the current row. The
 * details are fetched again by sequence number through ConsultaLog. FpreenchendoGrid is shared
 * between RealizaConsulta and the RowEnter handler so that binding does not start one detail
 * lookup per row. A first query runs inside construction. The same query runs again when Consultar
 * is clicked or the row limit changes. The translating constructors also set captions and tags
 * through Traducao.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Globalization;

namespace Alnolor.Componentes.Logger
{
    public partial class FrConsultaLogAplicacao : Form
    {
        /// <summary>
        /// {0} is the column name, and {1} and {2} are dates already formatted as dd/MM/yyyy HH:mm.
        /// Style 103 makes SQL Server read them as day/month/year.
        /// </summary>
        private const string CONDICAO_SQL_BETWEEN = " {0} Between Convert(DateTime,'{1}',103) AND Convert(DateTime,'{2}',103)";
        /// <summary>
        /// Stays true while the grid is being rebound, so RowEnter only clears the detail panel.
        /// RealizaConsulta then fills the detail for the first row itself.
        /// </summary>
        bool FpreenchendoGrid = false;
        /// <summary>
        /// Only InicializaForm assigns this field; the list-only constructor leaves it empty. Each
        /// NVSLogAplicacao created here receives it.
        /// </summary>
        string stringConexao = string.Empty;

        TraducaoCampos TagsParaTraducao;
        /// <summary>
        /// When this is null, the peripheral controls are hidden. opTodosPerifericos keeps its
        /// designer default of Checked, so MontaFiltro never adds a peripheral condition.
        /// </summary>
        List<DadosPerifericoVO> ListaPerifericos = null;
        #region Métodos Privados
        /// <summary>
        /// Runs InitializeComponent first, then binds the peripheral list, then runs the initial
        /// query. Any field the query depends on, such as stringConexao, must already be set before
        /// this is called.
        /// </summary>
        private void FazInicializacaoBasica(List<DadosPerifericoVO> listaPerifericos)
        {
            InitializeComponent();
            ListaPerifericos = listaPerifericos;

            if (ListaPerifericos == null)
            {
                lblDescPeriferico.Visible = false;
                lblPeriferico.Visible = false;
                groupBoxPeriferico.Visible = false;
            }
            else
            {
                cbPeriferico.DataSource = ListaPerifericos;
                cbPeriferico.ValueMember = "Codigo";
                cbPeriferico.DisplayMember = "Descricao";
            }

            //Exibe o resultado inicial da consulta
            this.btnConsultar_Click(this.btnConsultar, new EventArgs());
            // Switched on only after the first bind. Until then, the designer's fixed width of 400
            // applies.
            colInformacao.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        }
        #endregion
        #region Construtores
        public FrConsultaLogAplicacao(List<DadosPerifericoVO> listaPerifericos)
        {
            FazInicializacaoBasica(listaPerifericos);
        }
        /// <summary>
        /// stringConexao is stored before FazInicializacaoBasica because that call already queries
        /// the log. Grid headers are translated directly. Every other control gets its tag first,
        /// and RealizaTraducao(this) runs last.
        /// </summary>
        private void InicializaForm(TraducaoCampos tagsParaTraducao, List<DadosPerifericoVO> listaPerifericos, string stringConexao)
        {
            this.stringConexao = stringConexao;
            FazInicializacaoBasica(listaPerifericos);
                
            this.TagsParaTraducao = tagsParaTraducao;

            Traducao traducao = new Traducao();
            traducao.StringConexao = stringConexao;
            Idioma idioma = new Idioma();
            idioma.StringConexao = stringConexao;
            traducao.Idioma = idioma.IdiomaDefault();

            //Traduz campos do grid
            this.colInformacao.HeaderText = traducao.PegaMensagem(this.TagsParaTraducao.TagGrid_colInformacao);
            this.colData.HeaderText = traducao.PegaMensagem(this.TagsParaTraducao.TagGrid_colData);
            this.colCategoria.HeaderText = traducao.PegaMensagem(this.TagsParaTraducao.TagGrid_colCategoria);

            //Tags para tradução dos controles
            this.LblDescCodigo.Tag = this.TagsParaTraducao.TagCodigo;
            this.lblDescPeriferico.Tag = this.TagsParaTraducao.TagPeriferico;
            this.lblUsuarioDesc.Tag = this.TagsParaTraducao.TagUsuario;
            this.lblDescReferencia.Tag = this.TagsParaTraducao.TagReferencia;
            this.lblDescCategoria.Tag = this.TagsParaTraducao.TagCategoria;
            this.lblDescInformacoes.Tag = this.TagsParaTraducao.TagInformacoes;
            this.lblDescData.Tag = this.TagsParaTraducao.TagData;
            this.groupBoxPeriferico.Tag = this.TagsParaTraducao.TagGrpPerif;
            this.opTodosPerifericos.Tag = this.TagsParaTraducao.TagGrpPerif_Todos;
            this.opSelectPeriferico.Tag = this.TagsParaTraducao.TagGrpPerif_Selecione;
            this.grpData.Tag = this.TagsParaTraducao.TagGrpData;
            this.opTodoPeriodo.Tag = this.TagsParaTraducao.TagGrpData_Todos;
            this.opDataIni.Tag = this.TagsParaTraducao.TagGrpData_DataInicial;
            this.lblDataFinal.Tag = this.TagsParaTraducao.TagGrpData_Datafinal;
            this.grpDetalhes.Tag = this.TagsParaTraducao.TagDetalhesLog;
            this.grpFiltroInfo.Tag = this.TagsParaTraducao.TagGrpFiltroInf;
            this.opInicio.Tag = this.TagsParaTraducao.TagGrpFiltroInf_Inicio;
            this.opMeio.Tag = this.TagsParaTraducao.TagGrpFiltroInf_Meio;
            this.opFim.Tag = this.TagsParaTraducao.TagGrpFiltroInf_Fim;
            this.lblLimiteRegEsquerda.Tag=tagsParaTraducao.TagLimiteRegistrosLadoEsquerdo;
            this.lblLimiteRegDireita.Tag=tagsParaTraducao.TagLimiteRegistrosLadoDireito;

            this.btnConsultar.Tag = this.TagsParaTraducao.TagBotaoConsultar;
            this.btnSair.Tag = this.TagsParaTraducao.TagBotaoSair;
            this.Tag = this.TagsParaTraducao.TagForm;

            traducao.RealizaTraducao(this);
        }

        public FrConsultaLogAplicacao(TraducaoCampos tagsParaTraducao,List<DadosPerifericoVO> listaPerifericos, string stringConexao)
        {
            InicializaForm(tagsParaTraducao,listaPerifericos, stringConexao);
        }

        public FrConsultaLogAplicacao(TraducaoCampos tagsParaTraducao, List<DadosPerifericoVO> listaPerifericos)
        {
            InicializaForm(tagsParaTraducao,listaPerifericos, string.Empty);
        }
        #endregion

        /// <summary>
        /// AutoGenerateColumns is off, so only these four mapped DataTable columns appear.
        /// colCodigo is hidden but still carries the sequence number that PreencheDetalhe reads.
        /// </summary>
        private void MontaGrid()
        {
            colCodigo.DataPropertyName = "LAP_SEQUENCIAL";
            colData.DataPropertyName = "LAP_DATA";
            colInformacao.DataPropertyName = "LAP_INFO";
            colCategoria.DataPropertyName = "CATEG_DESCRICAO_TRADUZIDA";
        }
        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void LimpaCamposDetalhe()
        {
            lblCodigo.Text = string.Empty;
            lblData.Text = string.Empty;
            lblPeriferico.Text = string.Empty;
            lblReferencia.Text = string.Empty;
            lblUsuario.Text = string.Empty;
            lblCategoria.Text = string.Empty;
            lblInformacoes.Text = string.Empty;

        }
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            RealizaConsulta();
        }

        /// <summary>
        /// The finally block clears FpreenchendoGrid even when the query throws, and the exception
        /// still reaches the caller. The value of edLimitador caps how many rows are requested.
        /// </summary>
        private void RealizaConsulta()
        {
            try
            {
                FpreenchendoGrid = true;
                NVSLogAplicacao logAplicacao = new NVSLogAplicacao(this.stringConexao);
                DataTable dtbLogs = logAplicacao.ListaLogAplicacao(MontaFiltro(),(int)edLimitador.Value);

                this.dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = dtbLogs;

                MontaGrid();
                dataGridView1.Refresh();
                // A nonempty result shows the first row's details. An empty result blanks every
                // detail field so no values from a previous query remain.
                if (dataGridView1.Rows.Count > 0)
                    PreencheDetalhe(dataGridView1.Rows[0]);
                else
                    LimpaCamposDetalhe();
            }
            finally
            {
                FpreenchendoGrid = false;
            }
        }
        /// <summary>
        /// Starts from "1=1 " so each active filter can be appended as " AND ...". For example, the
        /// text "erro" with Meio selected and no date or peripheral filter gives "1=1  AND LAP_INFO
        /// LIKE '%erro%'".
        /// </summary>
        private string MontaFiltro()
        {
            StringBuilder sBuilder = new StringBuilder();
            sBuilder.Append("1=1 ");

            // The second test also skips text made only of spaces.
            if (!String.IsNullOrEmpty(txtConteudoLog.Text) && !String.IsNullOrEmpty(txtConteudoLog.Text.Trim()))
            {
                // Single quotes are doubled so the text stays inside the SQL string literal. For
                // example, d'x becomes d''x.
                string conteudo = txtConteudoLog.Text.Trim().Replace("'", "''");
                if (opInicio.Checked)
                {
                    sBuilder.Append(String.Format(" AND LAP_INFO LIKE '{0}%'",conteudo));
                }
                else if (opFim.Checked)
                {
                    sBuilder.Append(String.Format(" AND LAP_INFO LIKE '%{0}'",conteudo));
                }
                else
                {
                    sBuilder.Append(String.Format(" AND LAP_INFO LIKE '%{0}%'",conteudo));
                }
            }

            if (!opTodoPeriodo.Checked)
            {
                // The invariant culture keeps the "/" and ":" separators fixed, whatever the
                // user's regional settings are.
                string dataInicial = dtpDataInicial.Value.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
                string dataFinal = dtpDataFinal.Value.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
                sBuilder.Append(" AND " + String.Format(CONDICAO_SQL_BETWEEN, "LAP_DATA",dataInicial,dataFinal));
            }

            if (!opTodosPerifericos.Checked)
            {
                // SelectedValue is the Codigo of the chosen DadosPerifericoVO, because of the
                // ValueMember set in FazInicializacaoBasica. It is appended without quotes.
                sBuilder.Append(" AND LAP_PERIFERICO = " + cbPeriferico.SelectedValue.ToString());
            }

            return sBuilder.ToString();
        }
        /// <summary>
        /// Both date radio buttons share this handler, and each raises CheckedChanged when the
        /// choice flips. The handler therefore reads only opTodoPeriodo.
        /// </summary>
        private void opTodoPeriodo_CheckedChanged(object sender, EventArgs e)
        {
            dtpDataFinal.Enabled = !opTodoPeriodo.Checked;
            dtpDataInicial.Enabled = !opTodoPeriodo.Checked;
        }
        private void opTodosPerifericos_CheckedChanged(object sender, EventArgs e)
        {
            cbPeriferico.Enabled = !opTodosPerifericos.Checked;
        }

        /// <summary>
        /// Rows entered while FpreenchendoGrid is set are ignored here; only rows the user enters
        /// later load details.
        /// </summary>
        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if ((dataGridView1.Rows.Count == 0) || (FpreenchendoGrid))
            {
                LimpaCamposDetalhe();
            }
            else
                PreencheDetalhe(dataGridView1.Rows[e.RowIndex]);
        }

        private void PreencheDetalhe(DataGridViewRow linha)
        {
            // Reads the hidden colCodigo cell. The detail panel always comes from a fresh
            // ConsultaLog call rather than from the grid row.
            int codigo = Convert.ToInt32(linha.Cells[colCodigo.Name].Value);
            NVSLogAplicacao nvsLogAplicacao = new NVSLogAplicacao(this.stringConexao);
            LogAplicacaoEntidade logAplicacaoEntidade = nvsLogAplicacao.ConsultaLog(codigo);
            if (logAplicacaoEntidade != null)
            {
                lblCodigo.Text = codigo.ToString();
                // Shows seconds, unlike the minute precision used by the date filter.
                lblData.Text = logAplicacaoEntidade.DataRegistro.ToString("dd/MM/yyyy HH:mm:ss");
                lblPeriferico.Text = Metodos.NullAsString(logAplicacaoEntidade.Periferico);
                lblReferencia.Text = Metodos.NullAsString(logAplicacaoEntidade.Referencia);
                lblUsuario.Text = Metodos.NullAsString(logAplicacaoEntidade.LoginUser);
                lblCategoria.Text = Metodos.NullAsString(logAplicacaoEntidade.DescricaoCategoriaTraduzida);
                lblInformacoes.Text = Metodos.NullAsString(logAplicacaoEntidade.InfoLog);
            }
            else
            {
                LimpaCamposDetalhe();
            }
        }

        /// <summary>
        /// If the field is left empty, it is reset to Minimum (1). This keeps the row limit passed
        /// to ListaLogAplicacao from coming from an empty box.
        /// </summary>
        private void edLimitador_Leave(object sender, EventArgs e)
        {
            if (edLimitador.Text.Trim().Length == 0)
                edLimitador.Value = edLimitador.Minimum;
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void edLimitador_ValueChanged(object sender, EventArgs e)
        {
            // TryConvert falls back to 0 when the text cannot be read, and 0 skips the requery.
            // Any other value reruns the query with the new limit. The designer sets Value to 10
            // before subscribing this handler, so construction does not fire it.
            int novoValor=Metodos.TryConvert(((NumericUpDown)sender).Text,0);
            if (novoValor!=0)
            {
                btnConsultar_Click(this.btnConsultar,new EventArgs());
            }
        }
    }
}
