/*
 * Translates the visible texts of a Windows Forms form or control tree. Each control, menu item,
 * column or group whose Tag is set uses the Tag text as a code. PegaTexto looks that code up in
 * DataSetTextoIdioma when one is assigned; otherwise it queries tbTextoIdioma through the
 * connection inherited from AcessoBanco, falling back to the default language and then to the
 * current text. RealizaTraducao walks the form recursively, handing menus, tool strips, ListViews,
 * Navegacao controls and, when enabled, ComboBox items to their own helpers. FazTraducaoDataSet
 * and TraduzDataGridView apply the same lookup to data rows and grid headers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Alnolor.Componentes
{
    /// <summary>
    ///     ToolBox
    /// </summary>
    public class Traducao : AcessoBanco
    {
        private System.ComponentModel.IContainer components = null;
        private Form FFormulario;
        private int FIdioma;
        /// <summary>
        /// When true, ComboBox items are translated too, each item's own text serving as its code.
        /// </summary>
        private bool _TraducaoConteudoComboBox;

        public bool TraducaoConteudoComboBox
        {
            get { return _TraducaoConteudoComboBox; }
            set { _TraducaoConteudoComboBox = value; }
        }

        public int Idioma
        {
            get { return FIdioma; }
            set { FIdioma = value; }
        }

        /// <summary>
        /// When set, lookups read only this DataSet and the database is never queried, even for
        /// codes missing from it.
        /// </summary>
        private DataSet FDataSetTextoIdioma = null;

        /// <summary>Construtor do componente Traducao</summary>
        public Traducao()
        {
            InitializeComponent();
        }

        /// <summary>Construtor do componente Traducao</summary>
        public Traducao(IContainer container)
        {
            // Registers with the designer container so the component is disposed together with it.
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>Propriedade usada para informar o Formulario que será traduzido</summary>
        public Form Formulario
        {
            get { return FFormulario; }
            set { FFormulario = value; }
        }

        /// <summary>Propriedade usada para informar o Dataset contendo os textos do Idioma que será traduzido</summary>
        public DataSet DataSetTextoIdioma
        {
            get { return FDataSetTextoIdioma; }
            set { FDataSetTextoIdioma = value; }
        }

        private string PegaTextoDataset(string Codigo, string TextoOriginal)
        {
            DataSet DataSetTextoIdioma = this.DataSetTextoIdioma;

            // This exception also escapes PegaTexto, since the DataSet branch there has no catch.
            if (DataSetTextoIdioma.Tables.Count == 0)
                throw new Exception("Dataset Empty!");

            // Quotes are doubled for the Select filter syntax, so the code O'K becomes 'O''K'. A
            // null code filters on an empty string.
            string codigoFiltro = Codigo == null ? null : Codigo.Replace("'", "''");
            // Only the first table is searched and no Idioma filter is applied, so this DataSet
            // should hold just the target language.
            DataRow[] Row = DataSetTextoIdioma.Tables[0].Select(String.Format("TID_NUM = '{0}'", codigoFiltro));
            // Only the first matching row counts, and TID_TEXTO holds the translated text.
            if (Row.Length > 0)
                return Row[0]["TID_TEXTO"].ToString();
            else
                return TextoOriginal;
        }


        /// <summary>Usado para capturar a tradução para os itens nao traduzidos no banco </summary>
        public string PegaTexto(string Codigo, string TextoOriginal)
        {
            if (DataSetTextoIdioma != null)
            {
                return PegaTextoDataset(Codigo, TextoOriginal);
            }
            else
            {

                // With no connection string yet, it is filled from the InfoBanco configuration and
                // kept for later calls.
                if (String.IsNullOrEmpty(StringConexao))
                {
                    InfoBanco infoBanco = new InfoBanco();
                    infoBanco.Inicializa(InfoProduto.AreaSalvacaoDadosComum());
                    StringConexao = infoBanco.ConexaoConfigurada();
                }
                if (!string.IsNullOrEmpty(StringConexao))
                {
                    try
                    {
                        // Without a DataSet, every lookup opens its own connection and runs one or
                        // two queries.
                        AbreConexao();

                        // Parameters keep the code and the language out of the SQL text.
                        string strSQL = "select * from tbTextoIdioma where TID_NUM = @Codigo and IDM_CODIGO = @Idioma";
                        SqlDataAdapter Da1 = new SqlDataAdapter(strSQL, Conexao);
                        Da1.SelectCommand.Parameters.AddWithValue("@Codigo", Codigo);
                        Da1.SelectCommand.Parameters.AddWithValue("@Idioma", Idioma);
                        DataSet ds1 = new DataSet();
                        Da1.Fill(ds1);
                        if (ds1.Tables[0].Rows.Count > 0)
                            return ds1.Tables[0].Rows[0]["TID_TEXTO"].ToString();
                        else
                        {
                            // When there is no text in the chosen language, the row for the
                            // language flagged IDM_DEFAULT = 1 is tried next.
                            strSQL = "select * from tbTextoIdioma where TID_NUM = @Codigo and IDM_CODIGO = (select IDM_CODIGO from tbIdioma where IDM_DEFAULT = 1)";
                            SqlDataAdapter Da2 = new SqlDataAdapter(strSQL, Conexao);
                            Da2.SelectCommand.Parameters.AddWithValue("@Codigo", Codigo);
                            DataSet ds2 = new DataSet();
                            Da2.Fill(ds2);
                            if (ds2.Tables[0].Rows.Count > 0)
                                return ds2.Tables[0].Rows[0]["TID_TEXTO"].ToString();
                            else
                                return TextoOriginal;
                        }

                    }
                    catch (Exception)
                    {
                        // Any database error leaves the original text in place instead of stopping
                        // the translation.
                        return TextoOriginal;
                    }
                    finally
                    {
                        // Runs after each return above, so the connection is closed on every path.
                        FechaConexao();
                    }
                }
                else
                {
                    return TextoOriginal;
                }
            }
        }

        /// <summary>Usado para capturar mensagens com codigos diferenciado dos controles </summary>
        public string PegaMensagem(int Mensagem)
        {
            // Message codes are numbers, and an unknown one yields an empty string.
            return PegaTexto(Mensagem.ToString(), "");
        }

        private void FazTraducaoMenuItem(System.Windows.Forms.ToolStripItem menuItem)
        {
            if (menuItem.Tag != null)
                menuItem.Text = PegaTexto(menuItem.Tag.ToString(), menuItem.Text);

            // Recurses through submenus of any depth; other item types are translated only at
            // their own level.
            if (menuItem is ToolStripMenuItem)
            {
                for (int j = 0; j < (menuItem as ToolStripMenuItem).DropDownItems.Count; j++)
                    FazTraducaoMenuItem((menuItem as ToolStripMenuItem).DropDownItems[j]);
            }
        }

        private void FazTraducaoToolStrip(ToolStrip tool)
        {
            // Only top-level items are handled, so drop-down contents of tool strip buttons are
            // not visited.
            for (int j = 0; j < tool.Items.Count; j++)
                if (tool.Items[j].Tag != null)
                    tool.Items[j].Text = PegaTexto(tool.Items[j].Tag.ToString(), tool.Items[j].Text);
        }

        private void FazTraducaoNavegacao(Navegacao nav)
        {
            // Each caption is used as its own code and fallback, so texts with no entry stay
            // unchanged.
            nav.TextoAnterior = PegaTexto(nav.TextoAnterior, nav.TextoAnterior);
            nav.TextoExcluir = PegaTexto(nav.TextoExcluir, nav.TextoExcluir);
            nav.TextoIgnorar = PegaTexto(nav.TextoIgnorar, nav.TextoIgnorar);
            nav.TextoIncluir = PegaTexto(nav.TextoIncluir, nav.TextoIncluir);
            nav.TextoPrimeiro = PegaTexto(nav.TextoPrimeiro, nav.TextoPrimeiro);
            nav.TextoProximo = PegaTexto(nav.TextoProximo, nav.TextoProximo);
            nav.TextoSair = PegaTexto(nav.TextoSair, nav.TextoSair);
            nav.TextoSalvar = PegaTexto(nav.TextoSalvar, nav.TextoSalvar);
            nav.TextoUltimo = PegaTexto(nav.TextoUltimo, nav.TextoUltimo);

            //mensagens da Navegacao
            nav.CaptionExcluir = PegaTexto(nav.CaptionExcluir, nav.CaptionExcluir);
            nav.MensagemExcluir = PegaTexto(nav.MensagemExcluir, nav.MensagemExcluir);
        }

        private void FazTraducaoListView(ListView list)
        {
            //groups
            for (int j = 0; j < list.Groups.Count; j++)
                if (list.Groups[j].Tag != null)
                    list.Groups[j].Header = PegaTexto(list.Groups[j].Tag.ToString(), list.Groups[j].Header);

            //cabecalho
            for (int j = 0; j < list.Columns.Count; j++)
                if (list.Columns[j].Tag != null)
                    list.Columns[j].Text = PegaTexto(list.Columns[j].Tag.ToString(), list.Columns[j].Text);
        }

        private void FazTraducaoDoControle(System.Windows.Forms.Control.ControlCollection Controles)
        {
            for (int i = 0; i < Controles.Count; i++)
            {
                // A MenuStrip or ContextMenuStrip is also a ToolStrip, so its top items are looked
                // up again below with the same Tags, which gives the same result.
                if (Controles[i] is ContextMenuStrip)
                    TraduzMenu(Controles[i] as ContextMenuStrip);

                if (Controles[i] is MenuStrip)
                    TraduzMenu(Controles[i] as MenuStrip);

                if (Controles[i] is Navegacao)
                    FazTraducaoNavegacao(Controles[i] as Navegacao);

                if (Controles[i] is ToolStrip)
                    FazTraducaoToolStrip(Controles[i] as ToolStrip);

                if (Controles[i] is ListView)
                    FazTraducaoListView(Controles[i] as ListView);

                // The control's own Text is translated after its specialised items, whatever its
                // type.
                if (Controles[i].Tag != null)
                    Controles[i].Text = this.PegaTexto(Controles[i].Tag.ToString(), Controles[i].Text);

                // Depth-first recursion into child controls covers panels, group boxes and tab
                // pages.
                if (Controles[i].Controls.Count > 0)
                    FazTraducaoDoControle(Controles[i].Controls);


                // Runs after the recursion. Each item is replaced with the translated string, so
                // item objects become strings.
                if (Controles[i] is ComboBox && TraducaoConteudoComboBox)
                    FazTraducaoComboBox(Controles[i] as ComboBox);
            }
        }

        private void FazTraducaoComboBox(ComboBox comboBox)
        {
            for (int j = 0; j < comboBox.Items.Count; j++)
            {
                comboBox.Items[j] = PegaTexto(comboBox.Items[j].ToString(), comboBox.Items[j].ToString());
            }
        }


        /// <summary>Executa a traducao do Formulario com base nas propriedades Formulario e DataSetTextoIdioma</summary>
        public void RealizaTraducao()
        {
            //traduz o titulo do formulario
            if (this.Formulario.Tag != null)
                this.Formulario.Text = PegaTexto(this.Formulario.Tag.ToString(), Formulario.Text);

            //inicia traducao dos outros controles do formulario
            FazTraducaoDoControle(Formulario.Controls);
        }

        /// <summary>
        /// Translates each top-level item of a menu; FazTraducaoMenuItem handles the levels below.
        /// </summary>
        private void TraduzMenu(System.Windows.Forms.Control controle)
        {
            if (controle is ContextMenuStrip)
            {
                for (int j = 0; j < (controle as ContextMenuStrip).Items.Count; j++)
                    FazTraducaoMenuItem((controle as ContextMenuStrip).Items[j]);
            }
            if (controle is MenuStrip)
            {
                for (int j = 0; j < (controle as MenuStrip).Items.Count; j++)
                    FazTraducaoMenuItem((controle as MenuStrip).Items[j]);
            }
        }

        /// <summary>
        ///     Executa a traducao do controle informado
        /// </summary>
        /// <param name="controle">Controle a ser traduzido</param>
        public void RealizaTraducao(System.Windows.Forms.Control controle)
        {
            // Unlike the form overload, this needs no Formulario and can translate a single
            // control created later.
            if (controle.Tag != null)
                controle.Text = PegaTexto(controle.Tag.ToString(), controle.Text);

            if (controle is ContextMenuStrip || controle is MenuStrip)
                TraduzMenu(controle);

            // Child controls are walked even when the control itself has no Tag.
            FazTraducaoDoControle(controle.Controls);
        }

        /// <summary>Faz a Tradução do Dataset informado</summary>
        public DataSet FazTraducaoDataSet(DataSet valDataSet)
        {
            DataSet vDatasetRetorno = new DataSet();

            // The received DataSet itself is changed and returned, and the new one created above
            // is not used.
            vDatasetRetorno = valDataSet;

            if (vDatasetRetorno.Tables.Count > 0)
            {
                // Needs TAG and DESCRICAO columns in the first table: TAG is the code and
                // DESCRICAO is the text replaced.
                foreach (DataRow SR in vDatasetRetorno.Tables[0].Rows)
                    SR["DESCRICAO"] = PegaTexto(SR["TAG"].ToString(), SR["DESCRICAO"].ToString());
            }

            return vDatasetRetorno;
        }

        public void TraduzDataGridView(DataGridView dgv)
        {
            int col, val;
            foreach (DataGridViewColumn dataGridViewColumn in dgv.Columns)
            {
                try
                {
                    // Only numeric headers are translated, so "007" converts to 7 and is looked up
                    // as code "7". A non-numeric header throws and is caught, and that column,
                    // combo items included, is skipped.
                    col = Convert.ToInt32(dataGridViewColumn.HeaderText);
                    dataGridViewColumn.HeaderText = PegaTexto(col.ToString(), dataGridViewColumn.HeaderText);

                    if (dataGridViewColumn is DataGridViewComboBoxColumn)
                    {
                        for (val = 0; val < (dataGridViewColumn as DataGridViewComboBoxColumn).Items.Count; val++)
                        {
                            try
                            {
                                // Each combo item is tried on its own, so a non-numeric item is
                                // skipped without stopping the others.
                                col = Convert.ToInt32((dataGridViewColumn as DataGridViewComboBoxColumn).Items[val].ToString());
                                (dataGridViewColumn as DataGridViewComboBoxColumn).Items[val] = PegaTexto(col.ToString(), (dataGridViewColumn as DataGridViewComboBoxColumn).Items[val].ToString());
                            }
                            catch { }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called through Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Required method for Designer support - do not modify
        /// the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
