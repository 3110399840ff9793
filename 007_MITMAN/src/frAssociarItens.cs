/*
 * A Windows Forms screen that reads items from the item registry and attaches them to, or detaches
 * them from, the item list of a price table (Tabela.Entidade.ItensTabela), which it edits in
 * memory. The top list shows registry items filtered by department, text and composite flag, and
 * can hide items already attached. The bottom list mirrors ItensTabela. Each action detaches the
 * column sorters, changes ItensTabela, rebuilds both lists from it and then attaches the sorters
 * again. Ordem is renumbered from list position on each rebuild and on close. Tabela must be set
 * before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.VO;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns.Telas;

namespace MIT_MAN
{
    /// <summary>
    /// The form works on the caller's Tabela object directly. Its changes live in
    /// Tabela.Entidade.ItensTabela and are not persisted here.
    /// </summary>
    public class frAssociarItens : frPadrao
    {
        /// <summary>
        /// Static, so every instance of the form shares one sorter for lvItens, and each
        /// constructor replaces it.
        /// </summary>
        private static ListViewColumnSorter lvwColumnSorter;
        private readonly ListViewColumnSorter lvwColumnSorterAssociados;
        /// <summary>
        /// Backing field for Ordenacao. Read after an association to decide whether ItensTabela is
        /// re-sorted by code.
        /// </summary>
        private Alnolor.MIT.Comuns.Enumerates.Ordenacao ordenacao;
        /// <summary>
        /// Must be set by the caller before the form is shown. Load, the loaders and every button
        /// handler dereference Tabela.Entidade.ItensTabela.
        /// </summary>
        public TabelaPreco Tabela { get; set; }
        /// <summary>
        /// Only EnumTipoTabela.Composta changes behaviour: CarregaDadosItem then lists composite
        /// items (ITN_COMPOSTO = 1) instead of simple ones.
        /// </summary>
        public Alnolor.MIT.Comuns.Enumerates.EnumTipoTabela TipoTabelaPreço { get; set; }
        /// <summary>
        /// Row in lvItensAssociados last hit by a mouse-down, or null when the click fell on empty
        /// space. Ordenar moves this row, and DestacaLinhaSelecionada paints it.
        /// </summary>
        private ListViewItem listViewItem;
        private GroupBox gbItensAssociados;
        private RichTextBox richTextBox2;
        private GroupBox gbItensAAssociar;
        private RichTextBox richTextBox1;
        private ImageList imageList;
        /// <summary>
        /// Data-access component configured in InitializeComponent against tbItem. Its Entidade is
        /// refilled by GetData for each row read.
        /// </summary>
        private Item item;
        private GroupBox gbAAssociar;
        private Panel panel1;
        private Button btSair;
        public ListView lvItens;
        private ColumnHeader chCodigo;
        private ColumnHeader chDescricao;
        private ColumnHeader chDepartamento;
        private ColumnHeader chValorVigor;
        private GroupBox gbFiltroItem;
        private Label label2;
        private TextBox txtFiltroItem;
        private Label label1;
        private ComboBox cbDeptoItem;
        private Panel panel4;
        private Splitter splitter1;
        private GroupBox gbAssociados;
        private Panel panTool;
        private Button btAssociarItens;
        private Button btDesassociarItens;
        private Button btFiltrar;
        private GroupBox grpTipoExibicao;
        private RadioButton rbNaoAssociados;
        private RadioButton tbTodosItens;
        public ListView lvItensAssociados;
        private ColumnHeader chCodigoAssociado;
        private ColumnHeader chDescricaoAssociado;
        private ColumnHeader chDepartamentoAssociado;
        private Panel panel2;
        private Button btnRemovePromocao;
        private ColumnHeader chItemPromocionalAssociado;
        private Button btnColocaPromocao;
        private Panel panCentralizaBtnAssocia;
        private Panel panCentralizaBtnPromo;
        private Panel panelOrdenacao;
        private Button btOrdenarParaBaixo;
        private Button btOrdenarParaCima;
        private ColumnHeader chOrdemAssociado;
        private ColumnHeader chValorVigorTabPreco;
        private Label label3;
        private Label lblTotalAssociados;
        private Label lblTotalDisponiveis;

        /// <summary>
        /// Setting this is the only thing besides the constructor that toggles the up/down panel.
        /// Manual ordering is possible only when the value is Ordenacao.Manual.
        /// </summary>
        public Ordenacao Ordenacao {
            get { return ordenacao; }
            set
            {
                    ordenacao = value;
                    panelOrdenacao.Enabled = value == Ordenacao.Manual;
            }
        }
            
        public frAssociarItens()
        {
            InitializeComponent();
            lvwColumnSorter = new ListViewColumnSorter();
            lvwColumnSorterAssociados = new ListViewColumnSorter();
            AssociaOrdenadores();
            PreencheDepto();
            panelOrdenacao.Enabled = false;
            // Column 4 holds the Ordem text that Ordenar sorts on. Its width is forced to 0 so it
            // stays hidden while still carrying data.
            lvItensAssociados.Columns[4].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            lvItensAssociados.Columns[4].Width = 0;
        }

        /// <summary>
        /// Re-attaching a sorter makes the ListView sort its items again. The handlers call this
        /// only after the lists are rebuilt.
        /// </summary>
        private void AssociaOrdenadores()
        {
            lvItens.ListViewItemSorter = lvwColumnSorter;
            lvItensAssociados.ListViewItemSorter = lvwColumnSorterAssociados;
        }

        /// <summary>
        /// With no sorter, items added in bulk are not compared one by one during a rebuild. Each
        /// handler pairs this call with AssociaOrdenadores at the end.
        /// </summary>
        private void RemoveOrdenadores()
        {
            lvItens.ListViewItemSorter = null;
            lvItensAssociados.ListViewItemSorter = null;
        }

        private void PreencheDepto()
        {
            Departamento dpto = new Departamento();
            DataTable dt = dpto.ListaRegistros(false).Tables[0];
            DataRow dr = dt.NewRow();
            dr["DPT_SEQUENCIAL"] = -1;
            dr["DPT_NOME"] = "TODOS";
            dt.Rows.InsertAt(dr, 0);
            cbDeptoItem.DataSource = dt;
            cbDeptoItem.DisplayMember = "DPT_NOME";
            cbDeptoItem.ValueMember = "DPT_SEQUENCIAL"; 
        }

        /// <summary>
        /// Removes the first entry whose numeric code matches. Returns false when nothing matches,
        /// in which case the list is left as it was.
        /// </summary>
        private bool ApagaDaTabela(string Codigo)
        {
            
            ItemVO vo = EncontraItemTabela(Codigo);
            if (vo != null)
            {
                Tabela.Entidade.ItensTabela.Remove(vo);
                return true;
            }
            else
                return false;            
        }

        private bool ExisteItemTabela(ItemVO vo)
        {
            return EncontraItemTabela(vo.Codigo) != null;
        }
	
        private bool ExisteItemTabela(string codigo)
        {
            return EncontraItemTabela(codigo) != null;
        }
        
        /// <summary>
        /// Returns null for a null or empty list. Codes are compared as integers, so "007" and "7"
        /// match. A code that int.Parse cannot read throws FormatException, both for the argument
        /// and for any list entry reached during the search.
        /// </summary>
        private ItemVO EncontraItemTabela(string codigo)
        {
            if (Tabela.Entidade.ItensTabela == null || Tabela.Entidade.ItensTabela.Count == 0)
                return null;

            int codigoInt = int.Parse(codigo);
            return Tabela.Entidade.ItensTabela.Find(obj => int.Parse(obj.Codigo) == codigoInt);
        }

        /// <summary>
        /// The caller must pass a list already ordered by code, because List.BinarySearch assumes
        /// sorted input. A negative index means not found, and the method then returns null instead
        /// of the insertion point.
        /// </summary>
        private ItemVO BuscaBinariaTabelaAssociados(string codigo, List<ItemVO> listaOrdenada)
        {
            if (listaOrdenada == null || listaOrdenada.Count == 0)
                return null;

            ItemVO itemL = new ItemVO();
            itemL.Codigo = codigo;
            int index = listaOrdenada.BinarySearch(itemL, new ComparadorCodigo());
            if (index < 0)
            {
                return null;
            }
            else
                return listaOrdenada[index];
        }

        /// <summary>
        /// Verifica nos cadastros de item se o item associado à tabela como item principal
        /// está em promoção.
        /// </summary>
        /// <param name="codigo">Código do item a ser verificado.</param>
        /// <returns>True se o preço estiver em promoção no cadastro de item. Caso contrário, false.</returns>
        private bool ItemPromocionalNaRetaguarda(string codigo)
        {
            // Single quotes are doubled so the code can sit inside the quoted literal of the
            // filter string. A null code stays null and is formatted as an empty literal.
            string codigoSeguro = codigo == null ? null : codigo.Replace("'", "''");
            using (DataSet ds = item.ListaRegistros("tbItem", string.Format("itn_codigo = '{0}' and itn_promocao = 1 ", codigoSeguro), false))
            {
                // True only for one table holding exactly one row. Zero rows, or several rows for
                // the same code, give false.
                if (ds.Tables.Count == 1 && ds.Tables[0].Rows.Count == 1)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// The registry items selected in the top list are copied into ItensTabela, skipping codes
        /// already there. Both lists are then rebuilt.
        /// </summary>
        private void btAssociarItens_Click(object sender, EventArgs e)
        {
            if (lvItens.SelectedItems != null)
            {
                RemoveOrdenadores();
                using (frGauge frg = new frGauge())
                {
                    // The gauge maximum is the selection count divided by 3, and it advances on
                    // every third item. For 10 selected items the maximum is 3, with steps at c =
                    // 3, 6 and 9.
                    frg.Prepara("Associando itens...", lvItens.SelectedItems.Count / 3);
                    int c = 0;
                    // A sorted snapshot taken once before the loop. Items added during the loop
                    // are not in it, so duplicate codes inside the same selection are not detected
                    // by this search.
                    List<ItemVO> itensOrdenados = Tabela.Entidade.ItensTabela.OrderBy(o => o.Codigo).ToList();
                    for (int i = 0; i < lvItens.SelectedItems.Count; i++)
                    {
                        ItemVO itemSelecionado = lvItens.SelectedItems[i].Tag as ItemVO;
                        if (BuscaBinariaTabelaAssociados(itemSelecionado.Codigo, itensOrdenados) == null)
                        {
                            ItemVO itemTabela = new ItemVO();
                            itemTabela.Codigo = itemSelecionado.Codigo;
                            itemTabela.Data = itemSelecionado.Data;
                            itemTabela.Descricao = itemSelecionado.Descricao;
                            itemTabela.Preco = itemSelecionado.Preco;
                            itemTabela.PrecoPromocao = itemSelecionado.PrecoPromocao;
                            itemTabela.Promocao = itemSelecionado.Promocao;
                            itemTabela.ValorEmPromocaoInformadoNoItem = itemSelecionado.Promocao;
                            itemTabela.Sequencial = itemSelecionado.Sequencial;
                            itemTabela.Departamento = new DepartamentoVO();
                            itemTabela.Departamento.Data = itemSelecionado.Departamento.Data;
                            itemTabela.Departamento.Nome = itemSelecionado.Departamento.Nome;
                            itemTabela.Departamento.Sequencial = itemSelecionado.Departamento.Sequencial;
                            // All items added in one click get the same provisional Ordem.
                            // CarregaDadosTabela later renumbers every entry from its list
                            // position.
                            itemTabela.Ordem = lvItensAssociados.Items.Count + 1;
                            Tabela.Entidade.ItensTabela.Add(itemTabela);    
                        }

                        if (++c % 3 == 0)
                            frg.Incrementa();
                    }

                    // Under alphabetical ordering the whole list is re-sorted by code text.
                    // Otherwise, new entries stay at the end in selection order.
                    if(Ordenacao == Ordenacao.Alfabetica)
                        Tabela.Entidade.ItensTabela = Tabela.Entidade.ItensTabela.OrderBy(o => o.Codigo).ToList();
                }
                lvItens.SelectedItems.Clear();
                // The item list is rebuilt before the table list because it reads ItensTabela to
                // hide entries that are already attached.
                CarregaDadosItem();
                CarregaDadosTabela();
                AssociaOrdenadores();
            }
        }
        
        private void CarregaDadosItem()
        {
            try
            {
                lvItens.BeginUpdate();
                lvItens.Items.Clear();
            // Composite and simple items are never listed together. Only the table type decides
            // which set is read.
            string filtro = "ITN_COMPOSTO = 0";
            if (TipoTabelaPreço == EnumTipoTabela.Composta)
                filtro = "ITN_COMPOSTO = 1";
            using (DataSet ds = item.ListaRegistros(item.Tabela, filtro, false))
            {
                if (ds.Tables != null && ds.Tables.Count == 1)
                {
                    using (frGauge f = new frGauge())
                    {
                        f.Prepara("Carregando itens associados...", ds.Tables[0].Rows.Count / 3);
                        // Sorted once per load so the not-associated filter can binary-search each
                        // registry row instead of scanning ItensTabela.
                        List<ItemVO> itensOrdenados = Tabela.Entidade.ItensTabela.OrderBy(o => o.Codigo).ToList();
                        string texto = txtFiltroItem.Text.Trim().ToUpper();
                        int deptoItem;
                        string textoItem;
                        int c = 0;

                        List<ListViewItem> listaR = new List<ListViewItem>();

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            bool add = true;

                            deptoItem = Convert.ToInt32(dr["dpt_sequencial"]);
                            textoItem = dr["Itn_descricao"].ToString();

                            if (cbDeptoItem.SelectedIndex > 0)
                            {
                                // SelectedValue comes from the DPT_SEQUENCIAL column and is
                                // unboxed as int. Rows whose department differs are dropped.
                                if ((int)cbDeptoItem.SelectedValue != deptoItem)
                                    add = false;
                            }

                            // A case-insensitive substring test against the trimmed, upper-cased
                            // filter text. An empty filter keeps every row.
                            if (add && texto.Length > 0)
                            {
                                if (!textoItem.ToUpper().Contains(texto))
                                    add = false;
                            }

                            if (add && rbNaoAssociados.Checked)
                            {
                                string codigoDoItem = dr["itn_codigo"].ToString();
                                if (BuscaBinariaTabelaAssociados(codigoDoItem, itensOrdenados) != null)
                                    add = false;
                            }

                            if (add)
                            {
                                // The row is loaded into item.Entidade, and the Tag keeps that
                                // entity for btAssociarItens_Click to copy fields from.
                                item.GetData(dr);
                                ListViewItem l = new ListViewItem(item.Entidade.Codigo);
                                l.Tag = item.Entidade;
                                l.SubItems.Add(item.Entidade.Descricao);
                                l.SubItems.Add(item.Entidade.Departamento.Nome);
                                if (item.Entidade.Promocao)
                                    l.SubItems.Add("Preço Promocional");
                                else
                                    l.SubItems.Add("Preço");
                                listaR.Add(l);
                            }

                            if (++c%3 == 0)
                                f.Incrementa();
                        }
                        // The rows are added in a single call inside BeginUpdate, so the control
                        // repaints once after EndUpdate.
                        lvItens.Items.AddRange(listaR.ToArray());
                        
                    }
                    // The count is padded to five digits, so 42 rows are shown as "00042".
                    lblTotalDisponiveis.Text =  "Total de registros: " + lvItens.Items.Count.ToString("00000");
                }
            }
            }
            finally
            {
                lvItens.EndUpdate();
            }
        }

        private void CarregaDadosTabela()
        {
            try
            {
                lvItensAssociados.BeginUpdate();
                int index = 0;
                // Renumbers Ordem as 0, 1, 2 … in list order on every reload. Position in
                // ItensTabela is therefore the real order, and Ordem only mirrors it.
                Tabela.Entidade.ItensTabela.ForEach(p => p.Ordem = index++);
                lvItensAssociados.Items.Clear();
                using (frGauge frg = new frGauge())
                {
                    frg.Prepara("Carregando itens associados...", Tabela.Entidade.ItensTabela.Count / 3);
                    bool usarFiltro;
                    string texto = txtFiltroItem.Text.Trim().ToUpper();
                    int c = 0;
                    List<ListViewItem> list = new List<ListViewItem>();

                    foreach (ItemVO i in Tabela.Entidade.ItensTabela)
                    {
                        usarFiltro = true;
                        // Only the department filter is applied to attached items. Hidden entries
                        // still keep their place in ItensTabela.
                        if (cbDeptoItem.SelectedIndex > 0)
                        {
                            if ((int)cbDeptoItem.SelectedValue != i.Departamento.Sequencial)
                                usarFiltro = false;
                        }

                        if (usarFiltro)
                        {
                            ListViewItem l = new ListViewItem(i.Codigo);
                            l.SubItems.Add(i.Descricao);
                            l.SubItems.Add(i.Departamento.Nome);
                            if (i.Promocao)
                                l.SubItems.Add("Sim");
                            else
                                l.SubItems.Add("Não");
                            // Zero-padded to six digits so ordinal string order matches numeric
                            // order: 7 becomes "000007" and sorts before "000012". Ordenar relies
                            // on this when it sorts the texts.
                            l.SubItems.Add(string.Format("{0:000000}", i.Ordem));
                            // The Promocao flag fills the "Item Promocional" column. This flag
                            // fills "Valor em Vigor" from the value copied at association time.
                            if (i.ValorEmPromocaoInformadoNoItem)
                                l.SubItems.Add("Preço Promocional");
                            else
                                l.SubItems.Add("Preço");
                            list.Add(l);
                        }


                        if (++c%3 == 0)
                            frg.Incrementa();
                    }

                    lvItensAssociados.Items.AddRange(list.ToArray());
                    lblTotalAssociados.Text = "Total de registros: " + lvItensAssociados.Items.Count.ToString("00000");
                }

            }
            finally
            {
                lvItensAssociados.EndUpdate();
            }
        }

        /// <summary>
        /// Destaca a linha referente ao ItemVO que está selecionado na tela.
        /// </summary>
        private void DestacaLinhaSelecionada()
        {
            // Colours are set by hand on every row, comparing codes in column 0. This keeps the
            // clicked row visibly marked after sorting, where the ListView selection alone may not
            // follow it.
            if (listViewItem != null)
            {
                foreach (ListViewItem item in lvItensAssociados.Items)
                {
                    if (item.SubItems[0].Text.Equals(listViewItem.SubItems[0].Text))
                    {
                        item.BackColor = SystemColors.Highlight;
                        item.ForeColor = SystemColors.HighlightText;
                    }
                    else
                    {
                        item.BackColor = SystemColors.Window;
                        item.ForeColor = SystemColors.WindowText;
                    }
                }
            }
        }

        private void frAssociarItens_Load(object sender, EventArgs e)
        {
            // The title is extended with the table description. Both lists are filled only here,
            // so Tabela has to be assigned before Show.
            this.Text = this.Text + " - " + Tabela.Entidade.Descricao;
            CarregaDadosItem();
            CarregaDadosTabela();
        }

        /// <summary>
        /// Entries selected in the bottom list are removed from ItensTabela by code. Both lists are
        /// then rebuilt, so removed items reappear in the top list.
        /// </summary>
        private void btDesassociarItens_Click(object sender, EventArgs e)
        {
            if (lvItensAssociados.SelectedItems != null)
            {
                try
                {
                    lvItensAssociados.BeginUpdate();
                    RemoveOrdenadores();
                    // When every entry is selected, the list is cleared in one call instead of
                    // searched item by item. This only matches when no department filter hides
                    // entries, since the count compares visible selections with the full list.
                    if (lvItensAssociados.SelectedItems.Count == Tabela.Entidade.ItensTabela.Count)
                        Tabela.Entidade.ItensTabela.Clear();
                    else
                    {
                        using (frGauge frg = new frGauge())
                        {
                            frg.Prepara("Desassociando itens...", lvItensAssociados.SelectedItems.Count / 3);
                            // The loop walks the selection backwards. Each code is looked up in
                            // ItensTabela, so removal does not depend on the ListView rows.
                            for (int i = lvItensAssociados.SelectedItems.Count - 1; i >= 0; i--)
                            {
                                ApagaDaTabela(lvItensAssociados.SelectedItems[i].Text);
                                if (i % 3 == 0)
                                    frg.Incrementa();
                            }
                        }
                    }
                    CarregaDadosItem();
                    CarregaDadosTabela();
                    AssociaOrdenadores();
                }
                finally
                {
                    lvItensAssociados.EndUpdate();
                }
                
            }
        }

        private void frAssociarItens_SizeChanged(object sender, EventArgs e)
        {
            // The top group takes half the form height minus half the button strip and the filter
            // box. With Height 740, a 39-pixel strip and a 78-pixel filter box, the result is 370
            // - 19 - 78 = 273.
            gbAAssociar.Height = this.Height / 2 - panTool.Height / 2 - gbFiltroItem.Height;
            // Centres the panel horizontally: a 717-wide form and a 337-wide panel give Left =
            // 190.
            panCentralizaBtnAssocia.Left = (this.Width - panCentralizaBtnAssocia.Width) / 2;
            panCentralizaBtnPromo.Left = (this.Width - panCentralizaBtnPromo.Width) / 2;
            panelOrdenacao.Left = (this.Width - panelOrdenacao.Width) / 2;
        }

        /// <summary>
        /// Shared by both lists. Each column header's Tag remembers the last direction: null or 0
        /// sorts descending and stores 1, and 1 sorts ascending and stores 0. A header clicked for
        /// the first time therefore sorts descending.
        /// </summary>
        private void lvItens_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Realiza a comparação dos valores da coluna para ordenação.
            ListViewColumnSorter lvwColumnSorter = ((ListView)sender).ListViewItemSorter as ListViewColumnSorter;

            // Descobre se a ordenação deve ser a mesma da última vez o invertida.
            if (((ListView)sender).Columns[e.Column].Tag == null || (int)((ListView)sender).Columns[e.Column].Tag == 0)
            {
                lvwColumnSorter.Order = SortOrder.Descending;
                ((ListView)sender).Columns[e.Column].Tag = 1;
            }
            else
            {
                lvwColumnSorter.Order = SortOrder.Ascending;
                ((ListView)sender).Columns[e.Column].Tag = 0;
            }

            // Realiza a ordenação de acordo com os parâmetros passados.
            lvwColumnSorter.SortColumn = e.Column;
            ((ListView)sender).Sort();
        }

        private void btSair_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handler of the Filtrar button. Only the top list is reloaded, so new filter values reach
        /// the bottom list on its next rebuild.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            RemoveOrdenadores();
            CarregaDadosItem();
            AssociaOrdenadores();
        }

        /// <summary>
        /// Clears Promocao on the selected attached entries, unless the registry still marks the
        /// item as promotional. Those entries are kept as they are and listed in a warning.
        /// </summary>
        private void btnPromocao_Click(object sender, EventArgs e)
        {
            List<ItemVO> lista = new List<ItemVO>();


            if (lvItensAssociados.SelectedItems == null || lvItensAssociados.SelectedItems.Count == 0)
            {
                MessageBox.Show("Não há itens selecionados.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                RemoveOrdenadores();
                using (frGauge frg = new frGauge())
                {
                    frg.Prepara("Removendo itens da promoção...", lvItensAssociados.SelectedItems.Count/3);
                    int totalItens = lvItensAssociados.SelectedItems.Count;
                    for (int i = 0; i < totalItens; i++)
                    {
                        ItemVO itemRemover = EncontraItemTabela(lvItensAssociados.SelectedItems[i].Text);
                        // If EncontraItemTabela finds no entry for the row's code, itemRemover is
                        // null and this call throws.
                        if (ItemPromocionalNaRetaguarda(itemRemover.Codigo))
                        {
                            lista.Add(itemRemover);
                        }
                        else
                            itemRemover.Promocao = false;

                        if (i % 3 == 0)
                            frg.Incrementa();
                    }
                }
                CarregaDadosTabela();
                AssociaOrdenadores();

                if(lista.Count > 0)
                {
                    string log = string.Empty;
                    foreach (ItemVO itemVO in lista)
                    {
                        // Each skipped item is appended as a new line with its code and
                        // description, building the list shown in the warning.
                        log = string.Format("{0}\n  {1}  -  {2}", log, itemVO.Codigo, itemVO.Descricao);
                    }

                    MessageBox.Show(string.Format("{0}\n\n{1}\n{2}"
                        , "Alguns itens não foram alterados, pois no cadastro de item o preço em vigor está como preço promocional."
                        , "Itens que não foram alterados:"
                        , log)
                        , "Erro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Sets Promocao on every selected attached entry without consulting the registry, then
        /// rebuilds the bottom list.
        /// </summary>
        private void btnColocaPromocao_Click(object sender, EventArgs e)
        {
            if (lvItensAssociados.SelectedItems == null || lvItensAssociados.SelectedItems.Count == 0)
            {
                MessageBox.Show("Não há itens selecionados.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                RemoveOrdenadores();
                using (frGauge frg = new frGauge())
                {
                    frg.Prepara("Colocando itens em promoção...", lvItensAssociados.SelectedItems.Count/3);
                    int totalItens = lvItensAssociados.SelectedItems.Count;
                    for (int i = 0; i < totalItens; i++)
                    {
                        ItemVO itemRemover = EncontraItemTabela(lvItensAssociados.SelectedItems[i].Text);
                        itemRemover.Promocao = true;
                        lvItensAssociados.SelectedItems[i].ForeColor = Color.Red;
                        if (i % 3 == 0)
                            frg.Incrementa();
                    }
                }
                CarregaDadosTabela();
                AssociaOrdenadores();
            }
        }

        private void btOrdenarParaBaixo_Click(object sender, EventArgs e)
        {
            Ordenar(true);
        }
        
        private void btOrdenarParaCima_Click(object sender, EventArgs e)
        {
            Ordenar(false);
        }

        /// <summary>
        /// Moves the clicked row one place down or up by swapping hidden Ordem texts in column 4.
        /// It then sorts on that column and writes the new values back into ItensTabela.
        /// </summary>
        private void Ordenar(bool paraBaixo)
        {
            lvItensAssociados.BeginUpdate();
            try
            {
                if (listViewItem == null || listViewItem.Index < 0)
                {
                    MessageBox.Show("Selecione um item");
                    return;
                }

// Gravo a posição atual do registro, para que depois eu tenha certeza que não
                // haverá itens com a mesma ordenação e poder manter a ordem do usuário.
                List<string> posicoes = new List<string>();
                foreach (ListViewItem itemPosicao in lvItensAssociados.Items)
                    posicoes.Add(itemPosicao.SubItems[4].Text);
                // After an ordinal sort, the texts are handed back to the rows in display order,
                // so row i holds the i-th smallest value. This makes Index-based swaps line up
                // with the order values.
                posicoes.Sort(StringComparer.Ordinal);
                for (int i = 0; i < lvItensAssociados.Items.Count; i++)
                {
                    ListViewItem item = lvItensAssociados.Items[i];
                    item.SubItems[4].Text = posicoes[i];
                }

                if (paraBaixo)
                {
                    if ((listViewItem.Index + 1) < lvItensAssociados.Items.Count)
                    {
                        // Example with rows A, B, C holding 000000, 000001, 000002 and A selected:
                        // B receives 000000 and A receives posicoes[1] = 000001. Sorting then
                        // shows B, A, C.
                        lvItensAssociados.Items[listViewItem.Index + 1].SubItems[4].Text =
                            lvItensAssociados.Items[listViewItem.Index].SubItems[4].Text;
                        lvItensAssociados.Items[listViewItem.Index].SubItems[4].Text =
                            posicoes[listViewItem.Index + 1];
                    }
                }
                else
                {
                    if ((listViewItem.Index - 1) >= 0)
                    {
                        lvItensAssociados.Items[listViewItem.Index - 1].SubItems[4].Text =
                            lvItensAssociados.Items[listViewItem.Index].SubItems[4].Text;
                        lvItensAssociados.Items[listViewItem.Index].SubItems[4].Text =
                            posicoes[listViewItem.Index - 1];
                    }
                }
                // The Tag is set to 1 so the column-click handler flips it to ascending. Rows then
                // always sort smallest order first.
                lvItensAssociados.Columns[4].Tag = 1;
                lvItens_ColumnClick(lvItensAssociados, new ColumnClickEventArgs(4));
                for (int i = 0; i < lvItensAssociados.Items.Count; i++)
                {
                    ListViewItem item = lvItensAssociados.Items[i];
                    string codigoDoItem = item.SubItems[0].Text;
                    // Each visible row's order is copied to the ItensTabela entry with the same
                    // code text. FirstOrDefault returns null when no entry matches, and the
                    // assignment below would then throw.
                    var listaFiltro =
                        Tabela.Entidade.ItensTabela.Where(p => p.Codigo.Equals(codigoDoItem));

                    ItemVO itemv = listaFiltro.FirstOrDefault();
                    itemv.Ordem = Convert.ToInt32(item.SubItems[4].Text);
                }

                // Re-sorting by Ordem makes list position match the new order, which the reload
                // and OnFormClosed renumber from.
                Tabela.Entidade.ItensTabela =
                    Tabela.Entidade.ItensTabela.OrderBy(p => p.Ordem).ToList();

                // The moved row has a new position after sorting, so the highlight is repainted by
                // code.
                DestacaLinhaSelecionada();
            }
            finally
            {
                lvItensAssociados.EndUpdate();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Before the form closes, Ordem is rewritten as 0, 1, 2 … from list position, so the
            // caller receives a gap-free sequence matching the final order.
            if (Tabela.Entidade != null && Tabela.Entidade.ItensTabela != null && Tabela.Entidade.ItensTabela.Count > 0)
            {
                for (int i = 0; i < Tabela.Entidade.ItensTabela.Count; i++)
                    Tabela.Entidade.ItensTabela[i].Ordem = i;
            }
            base.OnFormClosed(e);
        }

        private void lvItensAssociados_MouseDown(object sender, MouseEventArgs e)
            {
                // problemas com a lstView.GetItemAt nos eventos mousidown,up e click
                //http://social.msdn.microsoft.com/Forums/en/winforms/thread/4ac3afd5-b4e0-44bc-b11e-5d50fc1d5422
                lvItensAssociados.AutoArrange = false;
                
                // GetItemAt returns null when the click misses every row. DestacaLinhaSelecionada
                // then does nothing, and Ordenar asks for a selection.
                listViewItem = lvItensAssociados.GetItemAt(e.X, e.Y);
                DestacaLinhaSelecionada();
            }

            private void lvItensAssociados_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
            {
            }

		#region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not when called from
            // a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frAssociarItens));
            Alnolor.MIT.Comuns.VO.ItemVO itemVO1 = new Alnolor.MIT.Comuns.VO.ItemVO();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.gbItensAAssociar = new System.Windows.Forms.GroupBox();
            this.gbItensAssociados = new System.Windows.Forms.GroupBox();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.gbAAssociar = new System.Windows.Forms.GroupBox();
            this.lvItens = new System.Windows.Forms.ListView();
            this.chCodigo = new System.Windows.Forms.ColumnHeader();
            this.chDescricao = new System.Windows.Forms.ColumnHeader();
            this.chDepartamento = new System.Windows.Forms.ColumnHeader();
            this.chValorVigor = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.btSair = new System.Windows.Forms.Button();
            this.gbFiltroItem = new System.Windows.Forms.GroupBox();
            this.grpTipoExibicao = new System.Windows.Forms.GroupBox();
            this.rbNaoAssociados = new System.Windows.Forms.RadioButton();
            this.tbTodosItens = new System.Windows.Forms.RadioButton();
            this.btFiltrar = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFiltroItem = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbDeptoItem = new System.Windows.Forms.ComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.gbAssociados = new System.Windows.Forms.GroupBox();
            this.lvItensAssociados = new System.Windows.Forms.ListView();
            this.chCodigoAssociado = new System.Windows.Forms.ColumnHeader();
            this.chDescricaoAssociado = new System.Windows.Forms.ColumnHeader();
            this.chDepartamentoAssociado = new System.Windows.Forms.ColumnHeader();
            this.chItemPromocionalAssociado = new System.Windows.Forms.ColumnHeader();
            this.chOrdemAssociado = new System.Windows.Forms.ColumnHeader();
            this.chValorVigorTabPreco = new System.Windows.Forms.ColumnHeader();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblTotalAssociados = new System.Windows.Forms.Label();
            this.panelOrdenacao = new System.Windows.Forms.Panel();
            this.btOrdenarParaBaixo = new System.Windows.Forms.Button();
            this.btOrdenarParaCima = new System.Windows.Forms.Button();
            this.panCentralizaBtnPromo = new System.Windows.Forms.Panel();
            this.btnColocaPromocao = new System.Windows.Forms.Button();
            this.btnRemovePromocao = new System.Windows.Forms.Button();
            this.panTool = new System.Windows.Forms.Panel();
            this.lblTotalDisponiveis = new System.Windows.Forms.Label();
            this.panCentralizaBtnAssocia = new System.Windows.Forms.Panel();
            this.btAssociarItens = new System.Windows.Forms.Button();
            this.btDesassociarItens = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.item = new Alnolor.MIT.Comuns.Item();
            this.gbItensAAssociar.SuspendLayout();
            this.gbItensAssociados.SuspendLayout();
            this.gbAAssociar.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbFiltroItem.SuspendLayout();
            this.grpTipoExibicao.SuspendLayout();
            this.panel4.SuspendLayout();
            this.gbAssociados.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelOrdenacao.SuspendLayout();
            this.panCentralizaBtnPromo.SuspendLayout();
            this.panTool.SuspendLayout();
            this.panCentralizaBtnAssocia.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(6, 19);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(434, 109);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // gbItensAAssociar
            // 
            this.gbItensAAssociar.Controls.Add(this.richTextBox1);
            this.gbItensAAssociar.Location = new System.Drawing.Point(12, 6);
            this.gbItensAAssociar.Name = "gbItensAAssociar";
            this.gbItensAAssociar.Size = new System.Drawing.Size(446, 134);
            this.gbItensAAssociar.TabIndex = 1;
            this.gbItensAAssociar.TabStop = false;
            this.gbItensAAssociar.Text = "Itens a Associar";
            // 
            // gbItensAssociados
            // 
            this.gbItensAssociados.Controls.Add(this.richTextBox2);
            this.gbItensAssociados.Location = new System.Drawing.Point(12, 146);
            this.gbItensAssociados.Name = "gbItensAssociados";
            this.gbItensAssociados.Size = new System.Drawing.Size(446, 134);
            this.gbItensAssociados.TabIndex = 2;
            this.gbItensAssociados.TabStop = false;
            this.gbItensAssociados.Text = "Itens Associados";
            // 
            // richTextBox2
            // 
            this.richTextBox2.Location = new System.Drawing.Point(6, 19);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.Size = new System.Drawing.Size(434, 109);
            this.richTextBox2.TabIndex = 0;
            this.richTextBox2.Text = "";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList.Images.SetKeyName(0, "NAV_SALVAR.bmp");
            this.imageList.Images.SetKeyName(1, "NAV_EXCLUIR.bmp");
            this.imageList.Images.SetKeyName(2, "NAV_INCLUIR.bmp");
            this.imageList.Images.SetKeyName(3, "NAV_IGNORAR.bmp");
            this.imageList.Images.SetKeyName(4, "NAV_SAIR.bmp");
            this.imageList.Images.SetKeyName(5, "NAV_ULTIMO.bmp");
            this.imageList.Images.SetKeyName(6, "NAV_ANTERIOR.bmp");
            this.imageList.Images.SetKeyName(7, "NAV_PRIMEIRO.bmp");
            this.imageList.Images.SetKeyName(8, "NAV_PROXIMO.bmp");
            // 
            // gbAAssociar
            // 
            this.gbAAssociar.Controls.Add(this.lvItens);
            this.gbAAssociar.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbAAssociar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAAssociar.Location = new System.Drawing.Point(0, 0);
            this.gbAAssociar.Name = "gbAAssociar";
            this.gbAAssociar.Size = new System.Drawing.Size(717, 211);
            this.gbAAssociar.TabIndex = 6;
            this.gbAAssociar.TabStop = false;
            this.gbAAssociar.Text = "Itens a Associar";
            // 
            // lvItens
            // 
            this.lvItens.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chCodigo,
            this.chDescricao,
            this.chDepartamento,
            this.chValorVigor});
            this.lvItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvItens.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvItens.FullRowSelect = true;
            this.lvItens.HideSelection = false;
            this.lvItens.Location = new System.Drawing.Point(3, 16);
            this.lvItens.Name = "lvItens";
            this.lvItens.Size = new System.Drawing.Size(711, 192);
            this.lvItens.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvItens.TabIndex = 2;
            this.lvItens.UseCompatibleStateImageBehavior = false;
            this.lvItens.View = System.Windows.Forms.View.Details;
            this.lvItens.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvItens_ColumnClick);
            // 
            // chCodigo
            // 
            this.chCodigo.Text = "Código";
            this.chCodigo.Width = 72;
            // 
            // chDescricao
            // 
            this.chDescricao.Text = "Descrição";
            this.chDescricao.Width = 214;
            // 
            // chDepartamento
            // 
            this.chDepartamento.Text = "Departamento";
            this.chDepartamento.Width = 170;
            // 
            // chValorVigor
            // 
            this.chValorVigor.Text = "Valor em Vigor";
            this.chValorVigor.Width = 152;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.btSair);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 669);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(717, 33);
            this.panel1.TabIndex = 15;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(12, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(494, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "* Itens em promoção indicam que eles serão exibidos em destaque na tabela de preç" +
    "o";
            // 
            // btSair
            // 
            this.btSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSair.Image = global::MIT_MAN.Properties.Resources.Sair;
            this.btSair.Location = new System.Drawing.Point(636, 4);
            this.btSair.Name = "btSair";
            this.btSair.Size = new System.Drawing.Size(74, 25);
            this.btSair.TabIndex = 8;
            this.btSair.Text = "Sair";
            this.btSair.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btSair.UseVisualStyleBackColor = true;
            this.btSair.Click += new System.EventHandler(this.btSair_Click_1);
            // 
            // gbFiltroItem
            // 
            this.gbFiltroItem.Controls.Add(this.grpTipoExibicao);
            this.gbFiltroItem.Controls.Add(this.btFiltrar);
            this.gbFiltroItem.Controls.Add(this.label2);
            this.gbFiltroItem.Controls.Add(this.txtFiltroItem);
            this.gbFiltroItem.Controls.Add(this.label1);
            this.gbFiltroItem.Controls.Add(this.cbDeptoItem);
            this.gbFiltroItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbFiltroItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbFiltroItem.Location = new System.Drawing.Point(0, 0);
            this.gbFiltroItem.Name = "gbFiltroItem";
            this.gbFiltroItem.Size = new System.Drawing.Size(717, 78);
            this.gbFiltroItem.TabIndex = 0;
            this.gbFiltroItem.TabStop = false;
            this.gbFiltroItem.Text = "Filtro:";
            // 
            // grpTipoExibicao
            // 
            this.grpTipoExibicao.Controls.Add(this.rbNaoAssociados);
            this.grpTipoExibicao.Controls.Add(this.tbTodosItens);
            this.grpTipoExibicao.Location = new System.Drawing.Point(373, 12);
            this.grpTipoExibicao.Name = "grpTipoExibicao";
            this.grpTipoExibicao.Size = new System.Drawing.Size(173, 55);
            this.grpTipoExibicao.TabIndex = 11;
            this.grpTipoExibicao.TabStop = false;
            this.grpTipoExibicao.Text = "Exibir:";
            // 
            // rbNaoAssociados
            // 
            this.rbNaoAssociados.AutoSize = true;
            this.rbNaoAssociados.Checked = true;
            this.rbNaoAssociados.Location = new System.Drawing.Point(6, 32);
            this.rbNaoAssociados.Name = "rbNaoAssociados";
            this.rbNaoAssociados.Size = new System.Drawing.Size(125, 17);
            this.rbNaoAssociados.TabIndex = 1;
            this.rbNaoAssociados.TabStop = true;
            this.rbNaoAssociados.Text = "Itens não associados";
            this.rbNaoAssociados.UseVisualStyleBackColor = true;
            // 
            // tbTodosItens
            // 
            this.tbTodosItens.AutoSize = true;
            this.tbTodosItens.Location = new System.Drawing.Point(6, 14);
            this.tbTodosItens.Name = "tbTodosItens";
            this.tbTodosItens.Size = new System.Drawing.Size(94, 17);
            this.tbTodosItens.TabIndex = 0;
            this.tbTodosItens.TabStop = true;
            this.tbTodosItens.Text = "Todos os itens";
            this.tbTodosItens.UseVisualStyleBackColor = true;
            // 
            // btFiltrar
            // 
            this.btFiltrar.Image = global::MIT_MAN.Properties.Resources.refresh_window_16;
            this.btFiltrar.Location = new System.Drawing.Point(570, 22);
            this.btFiltrar.Name = "btFiltrar";
            this.btFiltrar.Size = new System.Drawing.Size(74, 25);
            this.btFiltrar.TabIndex = 12;
            this.btFiltrar.Text = "Filtrar";
            this.btFiltrar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btFiltrar.UseVisualStyleBackColor = true;
            this.btFiltrar.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(202, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(116, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Itens contendo o texto:";
            // 
            // txtFiltroItem
            // 
            this.txtFiltroItem.Location = new System.Drawing.Point(205, 39);
            this.txtFiltroItem.Name = "txtFiltroItem";
            this.txtFiltroItem.Size = new System.Drawing.Size(154, 20);
            this.txtFiltroItem.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Departamento:";
            // 
            // cbDeptoItem
            // 
            this.cbDeptoItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDeptoItem.FormattingEnabled = true;
            this.cbDeptoItem.Location = new System.Drawing.Point(6, 39);
            this.cbDeptoItem.Name = "cbDeptoItem";
            this.cbDeptoItem.Size = new System.Drawing.Size(185, 21);
            this.cbDeptoItem.TabIndex = 6;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.gbAssociados);
            this.panel4.Controls.Add(this.panTool);
            this.panel4.Controls.Add(this.splitter1);
            this.panel4.Controls.Add(this.gbAAssociar);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 78);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(717, 591);
            this.panel4.TabIndex = 17;
            // 
            // gbAssociados
            // 
            this.gbAssociados.Controls.Add(this.lvItensAssociados);
            this.gbAssociados.Controls.Add(this.panel2);
            this.gbAssociados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAssociados.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAssociados.Location = new System.Drawing.Point(0, 253);
            this.gbAssociados.Name = "gbAssociados";
            this.gbAssociados.Size = new System.Drawing.Size(717, 338);
            this.gbAssociados.TabIndex = 19;
            this.gbAssociados.TabStop = false;
            this.gbAssociados.Text = "Itens Associados";
            // 
            // lvItensAssociados
            // 
            this.lvItensAssociados.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chCodigoAssociado,
            this.chDescricaoAssociado,
            this.chDepartamentoAssociado,
            this.chItemPromocionalAssociado,
            this.chOrdemAssociado,
            this.chValorVigorTabPreco});
            this.lvItensAssociados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvItensAssociados.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvItensAssociados.FullRowSelect = true;
            this.lvItensAssociados.HideSelection = false;
            this.lvItensAssociados.Location = new System.Drawing.Point(3, 16);
            this.lvItensAssociados.Name = "lvItensAssociados";
            this.lvItensAssociados.Size = new System.Drawing.Size(711, 235);
            this.lvItensAssociados.TabIndex = 6;
            this.lvItensAssociados.UseCompatibleStateImageBehavior = false;
            this.lvItensAssociados.View = System.Windows.Forms.View.Details;
            this.lvItensAssociados.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvItens_ColumnClick);
            this.lvItensAssociados.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lvItensAssociados_DrawSubItem);
            this.lvItensAssociados.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvItensAssociados_MouseDown);
            // 
            // chCodigoAssociado
            // 
            this.chCodigoAssociado.Text = "Código";
            // 
            // chDescricaoAssociado
            // 
            this.chDescricaoAssociado.Text = "Descrição";
            this.chDescricaoAssociado.Width = 220;
            // 
            // chDepartamentoAssociado
            // 
            this.chDepartamentoAssociado.Text = "Departamento";
            this.chDepartamentoAssociado.Width = 140;
            // 
            // chItemPromocionalAssociado
            // 
            this.chItemPromocionalAssociado.Text = "Item Promocional";
            this.chItemPromocionalAssociado.Width = 121;
            // 
            // chOrdemAssociado
            // 
            this.chOrdemAssociado.Text = "Ordem";
            this.chOrdemAssociado.Width = 0;
            // 
            // chValorVigorTabPreco
            // 
            this.chValorVigorTabPreco.Text = "Valor em Vigor";
            this.chValorVigorTabPreco.Width = 129;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblTotalAssociados);
            this.panel2.Controls.Add(this.panelOrdenacao);
            this.panel2.Controls.Add(this.panCentralizaBtnPromo);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new System.Drawing.Point(3, 251);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(711, 84);
            this.panel2.TabIndex = 5;
            // 
            // lblTotalAssociados
            // 
            this.lblTotalAssociados.AutoSize = true;
            this.lblTotalAssociados.Location = new System.Drawing.Point(4, 10);
            this.lblTotalAssociados.Name = "lblTotalAssociados";
            this.lblTotalAssociados.Size = new System.Drawing.Size(35, 13);
            this.lblTotalAssociados.TabIndex = 9;
            this.lblTotalAssociados.Text = "label5";
            // 
            // panelOrdenacao
            // 
            this.panelOrdenacao.Controls.Add(this.btOrdenarParaBaixo);
            this.panelOrdenacao.Controls.Add(this.btOrdenarParaCima);
            this.panelOrdenacao.Location = new System.Drawing.Point(187, 7);
            this.panelOrdenacao.Name = "panelOrdenacao";
            this.panelOrdenacao.Size = new System.Drawing.Size(337, 30);
            this.panelOrdenacao.TabIndex = 8;
            // 
            // btOrdenarParaBaixo
            // 
            this.btOrdenarParaBaixo.Image = global::MIT_MAN.Properties.Resources.arrow_down;
            this.btOrdenarParaBaixo.Location = new System.Drawing.Point(15, 3);
            this.btOrdenarParaBaixo.Name = "btOrdenarParaBaixo";
            this.btOrdenarParaBaixo.Size = new System.Drawing.Size(147, 25);
            this.btOrdenarParaBaixo.TabIndex = 5;
            this.btOrdenarParaBaixo.Text = "Abaixo";
            this.btOrdenarParaBaixo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btOrdenarParaBaixo.UseVisualStyleBackColor = true;
            this.btOrdenarParaBaixo.Click += new System.EventHandler(this.btOrdenarParaBaixo_Click);
            // 
            // btOrdenarParaCima
            // 
            this.btOrdenarParaCima.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOrdenarParaCima.Image = global::MIT_MAN.Properties.Resources.arrow_up;
            this.btOrdenarParaCima.Location = new System.Drawing.Point(175, 3);
            this.btOrdenarParaCima.Name = "btOrdenarParaCima";
            this.btOrdenarParaCima.Size = new System.Drawing.Size(147, 25);
            this.btOrdenarParaCima.TabIndex = 6;
            this.btOrdenarParaCima.Text = "Acima";
            this.btOrdenarParaCima.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btOrdenarParaCima.UseVisualStyleBackColor = true;
            this.btOrdenarParaCima.Click += new System.EventHandler(this.btOrdenarParaCima_Click);
            // 
            // panCentralizaBtnPromo
            // 
            this.panCentralizaBtnPromo.Controls.Add(this.btnColocaPromocao);
            this.panCentralizaBtnPromo.Controls.Add(this.btnRemovePromocao);
            this.panCentralizaBtnPromo.Location = new System.Drawing.Point(187, 46);
            this.panCentralizaBtnPromo.Name = "panCentralizaBtnPromo";
            this.panCentralizaBtnPromo.Size = new System.Drawing.Size(337, 30);
            this.panCentralizaBtnPromo.TabIndex = 2;
            // 
            // btnColocaPromocao
            // 
            this.btnColocaPromocao.Image = global::MIT_MAN.Properties.Resources.money_dollar;
            this.btnColocaPromocao.Location = new System.Drawing.Point(15, 3);
            this.btnColocaPromocao.Name = "btnColocaPromocao";
            this.btnColocaPromocao.Size = new System.Drawing.Size(147, 25);
            this.btnColocaPromocao.TabIndex = 1;
            this.btnColocaPromocao.Text = "Colocar em promoção*";
            this.btnColocaPromocao.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnColocaPromocao.UseVisualStyleBackColor = true;
            this.btnColocaPromocao.Click += new System.EventHandler(this.btnColocaPromocao_Click);
            // 
            // btnRemovePromocao
            // 
            this.btnRemovePromocao.Image = global::MIT_MAN.Properties.Resources.money_dollar_Cancel;
            this.btnRemovePromocao.Location = new System.Drawing.Point(175, 3);
            this.btnRemovePromocao.Name = "btnRemovePromocao";
            this.btnRemovePromocao.Size = new System.Drawing.Size(147, 25);
            this.btnRemovePromocao.TabIndex = 0;
            this.btnRemovePromocao.Text = "Remover da promoção";
            this.btnRemovePromocao.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemovePromocao.UseVisualStyleBackColor = true;
            this.btnRemovePromocao.Click += new System.EventHandler(this.btnPromocao_Click);
            // 
            // panTool
            // 
            this.panTool.Controls.Add(this.lblTotalDisponiveis);
            this.panTool.Controls.Add(this.panCentralizaBtnAssocia);
            this.panTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTool.Location = new System.Drawing.Point(0, 214);
            this.panTool.Name = "panTool";
            this.panTool.Size = new System.Drawing.Size(717, 39);
            this.panTool.TabIndex = 18;
            // 
            // lblTotalDisponiveis
            // 
            this.lblTotalDisponiveis.AutoSize = true;
            this.lblTotalDisponiveis.Location = new System.Drawing.Point(7, 7);
            this.lblTotalDisponiveis.Name = "lblTotalDisponiveis";
            this.lblTotalDisponiveis.Size = new System.Drawing.Size(35, 13);
            this.lblTotalDisponiveis.TabIndex = 8;
            this.lblTotalDisponiveis.Text = "label4";
            // 
            // panCentralizaBtnAssocia
            // 
            this.panCentralizaBtnAssocia.Controls.Add(this.btAssociarItens);
            this.panCentralizaBtnAssocia.Controls.Add(this.btDesassociarItens);
            this.panCentralizaBtnAssocia.Location = new System.Drawing.Point(190, 4);
            this.panCentralizaBtnAssocia.Name = "panCentralizaBtnAssocia";
            this.panCentralizaBtnAssocia.Size = new System.Drawing.Size(337, 30);
            this.panCentralizaBtnAssocia.TabIndex = 7;
            // 
            // btAssociarItens
            // 
            this.btAssociarItens.Image = global::MIT_MAN.Properties.Resources.arrow_down;
            this.btAssociarItens.Location = new System.Drawing.Point(15, 3);
            this.btAssociarItens.Name = "btAssociarItens";
            this.btAssociarItens.Size = new System.Drawing.Size(147, 25);
            this.btAssociarItens.TabIndex = 5;
            this.btAssociarItens.Text = "Associar";
            this.btAssociarItens.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btAssociarItens.UseVisualStyleBackColor = true;
            this.btAssociarItens.Click += new System.EventHandler(this.btAssociarItens_Click);
            // 
            // btDesassociarItens
            // 
            this.btDesassociarItens.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btDesassociarItens.Image = global::MIT_MAN.Properties.Resources.arrow_up;
            this.btDesassociarItens.Location = new System.Drawing.Point(175, 3);
            this.btDesassociarItens.Name = "btDesassociarItens";
            this.btDesassociarItens.Size = new System.Drawing.Size(147, 25);
            this.btDesassociarItens.TabIndex = 6;
            this.btDesassociarItens.Text = "Desassociar";
            this.btDesassociarItens.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDesassociarItens.UseVisualStyleBackColor = true;
            this.btDesassociarItens.Click += new System.EventHandler(this.btDesassociarItens_Click);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 211);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(717, 3);
            this.splitter1.TabIndex = 17;
            this.splitter1.TabStop = false;
            // 
            // item
            // 
            this.item.CamposCadastro = "*";
            this.item.CamposListaRegistro = "*";
            this.item.Chave = "ITN_CODIGO";
            this.item.Codigo = null;
            this.item.Conexao = null;
            this.item.ControleTransacionalViaSQLTransaction = true;
            itemVO1.Codigo = null;
            itemVO1.ColunaExibicaoItemPrincipal = 0;
            itemVO1.Data = new System.DateTime(((long)(0)));
            itemVO1.Departamento = null;
            itemVO1.Descricao = null;
            itemVO1.ItemColuna01 = 0;
            itemVO1.ItemColuna02 = 0;
            itemVO1.ItemColuna03 = 0;
            itemVO1.ItemColuna04 = 0;
            itemVO1.ItemComposto = false;
            itemVO1.itensFilhosCompostos = null;
            itemVO1.Ordem = 0;
            itemVO1.Preco = 0F;
            itemVO1.PrecoPromocao = 0F;
            itemVO1.Promocao = false;
            itemVO1.Sequencial = 0;
            itemVO1.ValorEmPromocaoInformadoNoItem = false;
            this.item.Entidade = itemVO1;
            this.item.Filtro = null;
            this.item.GroupBy = null;
            this.item.IndiceAtual = "";
            this.item.Join = null;
            this.item.MensagemErroCadastro = null;
            this.item.NomeCampoSequencial = null;
            this.item.NovoRegistro = false;
            this.item.Ordem = "ITN_CODIGO";
            this.item.RealizaAuditoria = false;
            this.item.StringConexao = null;
            this.item.Tabela = "tbItem";
            this.item.TrabalharDesconectado = true;
            this.item.UltimaExcecao = null;
            this.item.UtilizaSP = false;
            this.item.ValorCampoSequencial = ((short)(0));
            // 
            // frAssociarItens
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 702);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.gbFiltroItem);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = true;
            this.Name = "frAssociarItens";
            this.Text = "Associação de Itens";
            this.Load += new System.EventHandler(this.frAssociarItens_Load);
            this.SizeChanged += new System.EventHandler(this.frAssociarItens_SizeChanged);
            this.gbItensAAssociar.ResumeLayout(false);
            this.gbItensAssociados.ResumeLayout(false);
            this.gbAAssociar.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbFiltroItem.ResumeLayout(false);
            this.gbFiltroItem.PerformLayout();
            this.grpTipoExibicao.ResumeLayout(false);
            this.grpTipoExibicao.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.gbAssociados.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelOrdenacao.ResumeLayout(false);
            this.panCentralizaBtnPromo.ResumeLayout(false);
            this.panTool.ResumeLayout(false);
            this.panTool.PerformLayout();
            this.panCentralizaBtnAssocia.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
