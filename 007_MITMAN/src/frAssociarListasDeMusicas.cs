/*
 * Lets the user choose which music lists are associated with a player by editing the public
 * ListaAssociadasAoPlayer in memory. On load, every music-list media row is read into dadosListas
 * and shown in the upper view, optionally hiding lists already in ListaAssociadasAoPlayer. The
 * lower view shows ListaAssociadasAoPlayer sorted by Ordem, with its total duration. Associating
 * builds new entries from dadosListas and adds them to the list; disassociating removes entries
 * and renumbers Ordem; the up and down buttons swap Ordem with a neighbour. After each change the
 * affected views are rebuilt from the list, and both views apply the same case-insensitive
 * description filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.VO;
using MIT_MAN.Properties;

namespace MIT_MAN
{
    public partial class frAssociarListasDeMusicas : Form
    {

        /// <summary>
        /// Holds the whole table from the latest CarregaListasNaoAssociadas, before any filtering,
        /// so LocalizarItemDadosListas can find any list the upper view has shown.
        /// </summary>
        private DataTable dadosListas { get; set; }
        /// <summary>
        /// The associated lists this form edits; both load methods read it, so it has to be filled
        /// before the form's Load event runs for existing associations to appear.
        /// </summary>
        public List<MITListaDeMusicaVO> ListaAssociadasAoPlayer = new List<MITListaDeMusicaVO>();

        private readonly ListViewColumnSorter lvwColumnSorter;
        private readonly ListViewColumnSorter lvwColumnSorterAssociados;

        public frAssociarListasDeMusicas()
        {
            // InitializeComponent must come first, because AssociaOrdenadores needs the list views
            // it creates.
            InitializeComponent();
            lvwColumnSorter = new ListViewColumnSorter();
            lvwColumnSorterAssociados = new ListViewColumnSorter();
            AssociaOrdenadores();
        }

        private void AssociaOrdenadores()
        {
            // Only the upper view gets the sorter; it is detached during bulk reloads and
            // reattached afterwards.
            lvListaNaoAssociadas.ListViewItemSorter = lvwColumnSorter;
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
            DialogResult = DialogResult.Cancel;
        }

        private void frAssociarListasDeMusicas_Load(object sender, EventArgs e)
        {
            // Both views are filled from ListaAssociadasAoPlayer as it stands when the form opens.
            CarregaListasNaoAssociadas();
            CarregaDadosListaMIT();
        }

        private void RemoveOrdenadores()
        {
            lvListaNaoAssociadas.ListViewItemSorter = null;
        }

        private void CarregaDadosListaMIT()
        {
            lvListaAssociadas.ListViewItemSorter = null;
            lvListaAssociadas.Items.Clear();
            int _duracaoTotal = 0;
            using (frGauge gauge = new frGauge())
            {
                gauge.Prepara("Carregando listas associadas...", ListaAssociadasAoPlayer.Count);
                // The filter is upper-cased here and compared against upper-cased descriptions, so
                // matching ignores case; an empty or blank filter keeps every list.
                string filtro = txtFiltroLista.Text.Trim().ToUpper();
                // Sorts the shared list in place and keeps it in Ordem order, which
                // AlteraOrdemLista later relies on when it renumbers by position.
                ListaAssociadasAoPlayer = OrdenaLista(ListaAssociadasAoPlayer);

                foreach (MITListaDeMusicaVO lista in ListaAssociadasAoPlayer)
                {
                    bool bAtende = true;
                    if (bAtende)
                    {
                        if (filtro.Length > 0)
                        {
                            if (!lista.Descricao.ToUpper().Contains(filtro))
                                bAtende = false;
                        }
                    }
                    if (bAtende)
                    {
                        // Only lists that pass the filter are added, so the label shows the
                        // duration of the visible rows; with two matches of 600 and 300,
                        // TempoString receives 900.
                        _duracaoTotal += lista.Duracao;
                        var item = new ListViewItem(lista.CodigoLista.ToString());
                        item.SubItems.Add(lista.Descricao);
                        item.SubItems.Add(FuncoesGerais.TempoString(lista.Duracao));

                        lvListaAssociadas.Items.Add(item);
                    }
                    // The gauge advances for filtered-out lists too, so it still reaches the count
                    // given to Prepara.
                    gauge.Incrementa();
                }
                gauge.Close();
            }
            lblDuracaoTotalListaValue.Text = FuncoesGerais.TempoString(_duracaoTotal);
        }

        private static List<MITListaDeMusicaVO> OrdenaLista(List<MITListaDeMusicaVO> lista)
        {
            // List.Sort is not stable, so lists with equal Ordem can come out in any relative
            // order.
            lista.Sort(delegate (MITListaDeMusicaVO lista1, MITListaDeMusicaVO lista2)
            {
                return lista1.Ordem.CompareTo(lista2.Ordem);
            });
            return lista;
        }

        private void CarregaListasNaoAssociadas()
        {
            int DuracaoLista;
            int CodigoLista;
            string DescricaoLista;
            string filtro = txtFiltroLista.Text.Trim().ToUpper();
            lvListaNaoAssociadas.Items.Clear();
            using (frGauge gauge = new frGauge())
            {
                using (Midia midia = new Midia())
                {
                    using (var listas = midia.SelecionaMidiaPorTipo(Alnolor.MIT.MobileLib.Enumerates.TipoMidia.MidiaListaMusica))
                    {
                        // The unfiltered table is kept so that associating can later rebuild a
                        // full entry from a row code.
                        dadosListas = listas.Tables[0];
                        foreach (DataRow linha in listas.Tables[0].Rows)
                        {
                            bool bAtende = true;
                            CodigoLista = Convert.ToInt32(linha["MID_SEQUENCIAL"]);
                            DescricaoLista = linha["MID_DESCRICAO"].ToString();
                            // A null duration counts as 0 and is shown as zero time.
                            DuracaoLista = Metodos.DBNullAsInt(linha["MID_DURACAO"], 0);

                            if (bAtende)
                            {
                                if (filtro.Length > 0)
                                {
                                    if (!DescricaoLista.ToUpper().Contains(filtro))
                                        bAtende = false;
                                }
                            }

                            if (bAtende)
                            {
                                // With "Listas não associadas" checked, a list is hidden if its
                                // code is already in ListaAssociadasAoPlayer; with the other
                                // option every matching list is shown.
                                if (rbNaoAssociados.Checked)
                                {
                                    bAtende = !ListasDeMusicasJaAssociada(CodigoLista);
                                }
                            }

                            if (bAtende)
                            {
                                var item = new ListViewItem(CodigoLista.ToString());
                                item.SubItems.Add(DescricaoLista);
                                item.SubItems.Add(FuncoesGerais.TempoString(DuracaoLista));
                                lvListaNaoAssociadas.Items.Add(item);

                            }
                            gauge.Incrementa();
                        }
                    }
                    gauge.Close();
                }
            }
        }

        private bool ListasDeMusicasJaAssociada(int codigoLista)
        {
            // Linear search, so filling the upper view costs rows times associated lists.
            return EncontraListasDeMusicasNoPlayer(codigoLista) != null;
        }

        /// <summary>
        /// Returns the first associated list with that code, or null if there is none.
        /// </summary>
        private MITListaDeMusicaVO EncontraListasDeMusicasNoPlayer(int codigoLista)
        {
            MITListaDeMusicaVO _result = null;
            foreach (MITListaDeMusicaVO lista in ListaAssociadasAoPlayer)
                if (lista.CodigoLista == codigoLista)
                {
                    _result = lista;
                    break;
                }
            return _result;
        }

        private void btDesassociarItens_Click(object sender, EventArgs e)
        {
            if (lvListaAssociadas.SelectedItems != null)
            {
                RemoveOrdenadores();
                using (frGauge gauge = new frGauge())
                {
                    gauge.Prepara("Desassociando listas de música...", lvListaAssociadas.SelectedItems.Count);
                    // Walks backwards because removing a ListViewItem also drops it from
                    // SelectedItems; going from last to first keeps the remaining indices valid.
                    for (int i = lvListaAssociadas.SelectedItems.Count - 1; i >= 0; i--)
                    {
                        // The item text is the CodigoLista written by CarregaDadosListaMIT, so it
                        // can be converted back to an integer.
                        ApagaMusicaDaLista(lvListaAssociadas.SelectedItems[i].Text);
                        lvListaAssociadas.SelectedItems[i].Remove();
                        gauge.Incrementa();
                    }
                    gauge.Close();
                }

                // Closes the gaps left by removed entries; removing Ordem 2 from 1, 2, 3 leaves 1
                // and 3, which become 1 and 2.
                AlteraOrdemLista();

                // Reloads the upper view so the freed lists can show up there again.
                CarregaListasNaoAssociadas();
                CarregaDadosListaMIT();
                AssociaOrdenadores();
            }
        }

        private void AlteraOrdemLista()
        {
            // Numbers entries 1 to Count by their position in the list, which matches Ordem order
            // because of the sort in CarregaDadosListaMIT.
            int i = 0;
            foreach (MITListaDeMusicaVO lista in ListaAssociadasAoPlayer)
            {
                i++;
                lista.Ordem = i;
            }
        }

        private void lvItens_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListViewColumnSorter sorter = (sender as ListView).ListViewItemSorter as ListViewColumnSorter;
            if (sorter == null)
            {
                sorter = new ListViewColumnSorter();
                (sender as ListView).ListViewItemSorter = sorter;
            }
            // Each column header's Tag records its last direction: the first click on a column,
            // while Tag is null, sorts descending; the next click sorts ascending, and so on.
            if ((sender as ListView).Columns[e.Column].Tag == null || (int)(sender as ListView).Columns[e.Column].Tag == 0)
            {
                sorter.Order = SortOrder.Descending;
                (sender as ListView).Columns[e.Column].Tag = 1;
            }
            else
            {
                sorter.Order = SortOrder.Ascending;
                (sender as ListView).Columns[e.Column].Tag = 0;
            }
            sorter.SortColumn = e.Column;
            (sender as ListView).Sort();
        }

        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            // Reloads both views with the current filter text and rebuilds the upper view while
            // its sorter is detached.
            RemoveOrdenadores();
            CarregaDadosListaMIT();
            CarregaListasNaoAssociadas();
            AssociaOrdenadores();
        }

        private bool ApagaMusicaDaLista(string Codigo)
        {
            bool _resultado = false;
            int i = 0;
            // The index only advances when nothing is removed, because Remove shifts the following
            // entries down; every entry with the code is removed, and the result tells whether any
            // was found.
            while (i < ListaAssociadasAoPlayer.Count)
            {
                if (ListaAssociadasAoPlayer[i].CodigoLista == Convert.ToInt32(Codigo))
                {
                    ListaAssociadasAoPlayer.Remove(ListaAssociadasAoPlayer[i]);
                    _resultado = true;
                }
                else
                    ++i;
            }
            return _resultado;
        }

        private void btnAcima_Click(object sender, EventArgs e)
        {
            if (lvListaAssociadas.SelectedItems.Count > 0)
            {
                // Only the first selected row moves; the reload afterwards clears the view, so the
                // row has to be selected again for the next move.
                ListViewItem itemSelecionado = lvListaAssociadas.SelectedItems[0];
                MITListaDeMusicaVO lista = EncontraListasDeMusicasNoPlayer(Convert.ToInt32(itemSelecionado.Text));
                int posicaoNova = lista.Ordem - 1;
                // A new position of 0 means the list is already first. Otherwise it swaps with its
                // neighbour: a list at Ordem 3 takes 2, and the list at 2 takes 3.
                if (posicaoNova > 0)
                {
                    MITListaDeMusicaVO listaNaEstaPosicao = EncontraListaPorPosicao(posicaoNova);
                    listaNaEstaPosicao.Ordem += 1;
                    lista.Ordem -= 1;
                    CarregaDadosListaMIT();
                }
            }
        }

        private void btnAbaixo_Click(object sender, EventArgs e)
        {
            if (lvListaAssociadas.SelectedItems.Count > 0)
            {
                ListViewItem itemSelecionado = lvListaAssociadas.SelectedItems[0];
                MITListaDeMusicaVO lista = EncontraListasDeMusicasNoPlayer(Convert.ToInt32(itemSelecionado.Text));
                // Moves down by swapping with the list at the next Ordem; at Ordem 2 of 3 the new
                // position is 3, so the two lists trade places.
                int posicaoNova = lista.Ordem + 1;
                // The upper bound is the number of entries in the associated list.
                if (posicaoNova <= ListaAssociadasAoPlayer.Count)
                {
                    MITListaDeMusicaVO listaNaEstaPosicao = EncontraListaPorPosicao(posicaoNova);
                    listaNaEstaPosicao.Ordem -= 1;
                    lista.Ordem += 1;
                    CarregaDadosListaMIT();
                }
            }
        }

        private MITListaDeMusicaVO EncontraListaPorPosicao(int Ordem)
        {
            // Assumes Ordem values run from 1 to Count without gaps; it returns null if no list
            // has the requested value.
            MITListaDeMusicaVO _result = null;
            foreach (MITListaDeMusicaVO lista in ListaAssociadasAoPlayer)
                if (lista.Ordem == Ordem)
                {
                    _result = lista;
                    break;
                }
            return _result;
        }

        private void frAssociarListasDeMusicas_SizeChanged(object sender, EventArgs e)
        {
            // Height is the outer form height and the division is integer; with Height 574,
            // panTool 39 and the filter box 78, this gives 287 - 19 - 78 = 190.
            gbAAssociar.Height = (Height / 2) - (panTool.Height / 2) - gbFiltroItem.Height;
            // Centres both button panels horizontally; with Width 657 and a panel width of 337,
            // Left becomes 160.
            panCentralizaBtnAssocia.Left = (Width - panCentralizaBtnAssocia.Width) / 2;
            pnlCentralizaBtnOrdem.Left = (Width - pnlCentralizaBtnOrdem.Width) / 2;
        }

        private void btAssociarItens_Click(object sender, EventArgs e)
        {
            if (lvListaNaoAssociadas.SelectedItems != null)
            {
                RemoveOrdenadores();
                using (frGauge gauge = new frGauge())
                {
                    gauge.Prepara("Associando lista de música...", lvListaNaoAssociadas.SelectedItems.Count);
                    for (int i = 0; i < lvListaNaoAssociadas.SelectedItems.Count; i++)
                    {
                        // Builds a new entry from dadosListas using the code shown in the row;
                        // null means the table no longer has that code, and the row is skipped.
                        MITListaDeMusicaVO Lista = LocalizarItemDadosListas(lvListaNaoAssociadas.SelectedItems[i].Text);

                        if (Lista != null)
                        {
                            int j = 0;
                            bool bAchou = false;
                            // Finds the first associated entry whose Sequencial is not lower than
                            // the new one and inserts before it, or appends if there is none.
                            while (j < ListaAssociadasAoPlayer.Count && !bAchou)
                            {
                                if (Convert.ToInt32(ListaAssociadasAoPlayer[j].Sequencial) < Convert.ToInt32(Lista.Sequencial))
                                    j++;
                                else
                                {
                                    // Ordem is set from Count before the insert, so when the next
                                    // CarregaDadosListaMIT sorts by Ordem, the new list comes
                                    // after entries numbered 1 to Count.
                                    Lista.Ordem = ListaAssociadasAoPlayer.Count + 1;
                                    ListaAssociadasAoPlayer.Insert(j, Lista);
                                    bAchou = true;
                                }
                            }
                            if (!bAchou)
                            {
                                Lista.Ordem = ListaAssociadasAoPlayer.Count + 1;
                                ListaAssociadasAoPlayer.Add(Lista);
                            }
                        }
                        gauge.Incrementa();
                    }
                    gauge.Close();
                }

                // Clears the selection before the upper view is rebuilt without the newly
                // associated lists.
                lvListaNaoAssociadas.SelectedItems.Clear();
                CarregaListasNaoAssociadas();
                CarregaDadosListaMIT();
                AssociaOrdenadores();
            }
        }

        private MITListaDeMusicaVO LocalizarItemDadosListas(string sequencial)
        {
            MITListaDeMusicaVO _result = null;
            // Builds a DataTable filter expression from the code text, which is an integer written
            // by CarregaListasNaoAssociadas; only the first matching row is used.
            DataRow[] _itens = dadosListas.Select(string.Format("MID_SEQUENCIAL = {0}", sequencial));
            if (_itens.Length > 0)
            {
                _result = new MITListaDeMusicaVO();
                _result.CodigoLista = Convert.ToInt32(_itens[0]["MID_SEQUENCIAL"]);
                _result.Data = Convert.ToDateTime(_itens[0]["MID_DATA"]);
                _result.Descricao = _itens[0]["MID_DESCRICAO"].ToString();
                _result.Duracao = Metodos.DBNullAsInt(_itens[0]["MID_DURACAO"], 0);
            }
            return _result;
        }
    }
}
