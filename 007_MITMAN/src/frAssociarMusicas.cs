/*
 * A dialog that moves music records into and out of the caller-supplied ListaDeMusica and changes
 * their play order. On load, and after each associate, dissociate or filter action, it first
 * refills the upper list from the music records that Midia returns. It then refills the lower list
 * from ListaDeMusica sorted by Ordem and totals the shown durations. The description filter
 * applies to both lists, and the "não associadas" option hides catalogue songs whose code is
 * already in ListaDeMusica. ListaDeMusica must be set before the form loads, because loading reads
 * its Count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.Telas;
using Alnolor.MIT.Comuns.VO;
using Alnolor.Componentes;

namespace MIT_MAN
{
    /// <summary>
    /// Description of frAssociarMusicas
    /// </summary>
    public class frAssociarMusicas : frPadrao
    {
        #region Atributos privados

        /// <summary>
        /// Column sorter for the upper list, lvMusicas. It is attached in the constructor and
        /// re-attached after every reload; lvItens_ColumnClick changes its column and direction.
        /// </summary>
        private readonly ListViewColumnSorter lvwColumnSorter;
        private readonly ListViewColumnSorter lvwColumnSorterAssociados;
        private GroupBox gbItensAssociados;
        private RichTextBox richTextBox2;
        private GroupBox gbItensAAssociar;
        private RichTextBox richTextBox1;
        private ImageList imageList;
        private GroupBox gbAAssociar;
        private Panel panel1;
        private Button btSair;
        public ListView lvMusicas;
        private ColumnHeader chCodigo;
        private ColumnHeader chDescricao;
        private GroupBox gbFiltroItem;
        private Label label2;
        private TextBox txtFiltroMusica;
        private Panel panel4;
        private Splitter splitter1;
        private GroupBox gbAssociados;
        private Panel panTool;
        private Button btAssociarItens;
        private Button btDesassociarItens;
        private Button btnFiltrar;
        private GroupBox grpTipoExibicao;
        private RadioButton rbNaoAssociados;
        private RadioButton tbTodosItens;
        public ListView lvMusicasAssociadas;
        private ColumnHeader chCodigoAssociado;
        private ColumnHeader chDescricaoAssociado;
        private Panel panel2;
        private Panel panCentralizaBtnAssocia;
        private Panel pnCentralizarBtnOrdem;
        private Button btnAcima;
        private Button btnAbaixo;
        private ColumnHeader chDuracao;
        private ColumnHeader chDuracaoAssociados;
        private Label lblDuracaoTotalListaValue;
        private Label lblDuracaoTotalLista;
        /// <summary>
        /// Edited in place: associate inserts into it, dissociate removes from it, and the up/down
        /// buttons change Ordem. The up/down buttons expect Ordem to run 1..n without gaps, which
        /// AlteraOrdemLista restores after removals.
        /// </summary>
        public List<ItemListaMusicaVO> ListaDeMusica { get; set; }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        #endregion

        #region Construtores
        /// <summary>
        /// Construtor padrão
        /// </summary>
        public frAssociarMusicas()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            lvwColumnSorter = new ListViewColumnSorter();
            lvwColumnSorterAssociados = new ListViewColumnSorter();
            AssociaOrdenadores();
        }
        #endregion

        #region Métodos privados

        /// <summary>
        /// Only lvMusicas gets a sorter here. The refresh handlers call RemoveOrdenadores before
        /// reloading and this method afterwards.
        /// </summary>
        private void AssociaOrdenadores()
        {
            lvMusicas.ListViewItemSorter = lvwColumnSorter;
        }

        private void RemoveOrdenadores()
        {
            lvMusicas.ListViewItemSorter = null;
        }

        private void frAssociarMusicas_Load(object sender, EventArgs e)
        {
            CarregaDadosMusica();
            CarregaDadosLista();
        }

        /// <summary>
        /// Rebuilds the lower list from ListaDeMusica in Ordem order and shows the total duration
        /// of the rows that pass the description filter.
        /// </summary>
        private void CarregaDadosLista()
        {
            lvMusicasAssociadas.Items.Clear();

            int duracaoTotal = 0;

            using (frGauge telaBarraCarregamento = new frGauge())
            {
                // The gauge is sized to the whole list because Incrementa runs for every song,
                // whether or not the filter shows it.
                telaBarraCarregamento.Prepara("Carregando músicas associadas...", ListaDeMusica.Count);

                bool registrar;
                string filtroDescricao = txtFiltroMusica.Text.Trim().ToUpper();
                // Sorting happens before filtering, so filtered-out songs keep their place in the
                // order.
                ListaDeMusica = OrdenaMusicas(ListaDeMusica);

                foreach (ItemListaMusicaVO musica in ListaDeMusica)
                {
                    registrar = true;
                    if (registrar && filtroDescricao.Length > 0)
                    {
                        // Both sides are upper-cased, so the match ignores case. An empty filter
                        // skips this test and shows every song.
                        if (!musica.Descricao.ToUpper().Contains(filtroDescricao))
                            registrar = false;
                    }

                    if (registrar)
                    {
                        // Only shown songs are summed. For example, two visible songs of 180 and
                        // 240 give 420, which is passed to TempoString.
                        duracaoTotal += musica.Duracao;

                        var objLista = new ListViewItem(musica.CodigoMusica.ToString());
                        objLista.SubItems.Add(musica.Descricao);
                        objLista.SubItems.Add(FuncoesGerais.TempoString(musica.Duracao));
                        lvMusicasAssociadas.Items.Add(objLista);
                    }

                    telaBarraCarregamento.Incrementa();
                }
            }

            lblDuracaoTotalListaValue.Text = FuncoesGerais.TempoString(duracaoTotal);
        }

        private static List<ItemListaMusicaVO> OrdenaMusicas(List<ItemListaMusicaVO> lista)
        {
            // List.Sort is not stable, so songs with equal Ordem may come out in either order. The
            // list is sorted in place and the same reference is returned.
            lista.Sort((midia1, midia2) => midia1.Ordem.CompareTo(midia2.Ordem));
            return lista;
        }

        /// <summary>
        /// Adds each selected catalogue song to ListaDeMusica with the next Ordem value, then
        /// refreshes both lists.
        /// </summary>
        private void btAssociarItens_Click(object sender, EventArgs e)
        {
            if (this.lvMusicas.SelectedItems != null)
            {
                RemoveOrdenadores();

                using (frGauge telaBarraCarregamento = new frGauge())
                {
                    telaBarraCarregamento.Prepara("Associando música...", this.lvMusicas.SelectedItems.Count);

                    for (int i = 0; i < this.lvMusicas.SelectedItems.Count; i++)
                    {
                        using (Midia musica = new Midia())
                        {
                            // The upper list's first column holds MID_SEQUENCIAL, so that text is
                            // looked up here. A row that is not found adds nothing but still
                            // advances the gauge.
                            if (musica.Localiza("MID_SEQUENCIAL", this.lvMusicas.SelectedItems[i].Text, null))
                            {
                                var itemParaAssociar = new ItemListaMusicaVO();

                                itemParaAssociar.CodigoMusica = musica.Entidade.Sequencial;
                                itemParaAssociar.Data = musica.Entidade.Data;
                                itemParaAssociar.Descricao = musica.Entidade.Descricao;
                                itemParaAssociar.Duracao = musica.Entidade.Duracao;

                                int contador = 0;
                                bool associado = false;

                                // Walks forward until it finds the first entry whose Sequencial is
                                // not smaller than the new item's, and inserts there. If there is
                                // none, the item is appended below.
                                while (contador < ListaDeMusica.Count && !associado)
                                {
                                    if (Convert.ToInt32(ListaDeMusica[contador].Sequencial) < Convert.ToInt32(itemParaAssociar.Sequencial))
                                        contador++;
                                    else
                                    {
                                        // Count is read before the insert, so the new item goes
                                        // after the current last position. For example, with Ordem
                                        // 1..3 the new song gets 4. The display order follows
                                        // Ordem, not the list position.
                                        itemParaAssociar.Ordem = ListaDeMusica.Count + 1;
                                        ListaDeMusica.Insert(contador, itemParaAssociar);
                                        associado = true;
                                    }
                                }

                                if (!associado)
                                {
                                    itemParaAssociar.Ordem = ListaDeMusica.Count + 1;
                                    ListaDeMusica.Add(itemParaAssociar);
                                }
                            }
                        }
                        telaBarraCarregamento.Incrementa();
                    }


                }
                // With "não associadas" checked, the reload removes the songs just associated from
                // the upper list.
                this.lvMusicas.SelectedItems.Clear();
                CarregaDadosMusica();
                CarregaDadosLista();
                AssociaOrdenadores();
            }
        }

        /// <summary>
        /// Rebuilds the upper list from every record of TipoMidia.Musica, applying the description
        /// filter and, if chosen, hiding songs already in ListaDeMusica.
        /// </summary>
        private void CarregaDadosMusica()
        {
            string filtroDescricao = txtFiltroMusica.Text.Trim().ToUpper();

            bool registrar;
            int sequencial;
            string descricao;

            lvMusicas.Items.Clear();

            using (var telaBarraCarregamento = new frGauge())
            {
                using (var musica = new Midia())
                {
                    using (var dados = musica.SelecionaMidiaPorTipo(TipoMidia.Musica))

                    {
                        foreach (System.Data.DataRow row in dados.Tables[0].Rows)
                        {
                            registrar = true;
                            sequencial = Convert.ToInt32(row["MID_SEQUENCIAL"]);
                            descricao = row["MID_DESCRICAO"].ToString();

                            if (registrar && filtroDescricao.Length > 0)
                            {
                                if (!descricao.ToUpper().Contains(filtroDescricao))
                                    registrar = false;
                            }

                            if (registrar && rbNaoAssociados.Checked)
                            {
                                // Each row scans ListaDeMusica linearly, so the cost grows with
                                // catalogue size times list size.
                                registrar = !this.ExisteMusicaNaLista(sequencial);
                            }

                            if (registrar)
                            {
                                // Loads the row into musica.Entidade so the displayed values come
                                // from the entity, not straight from the row.
                                musica.GetData(row);
                                var objLista = new ListViewItem(musica.Entidade.Sequencial.ToString());
                                objLista.SubItems.Add(musica.Entidade.Descricao);
                                objLista.SubItems.Add(FuncoesGerais.TempoString(musica.Entidade.Duracao));
                                lvMusicas.Items.Add(objLista);
                            }

                            telaBarraCarregamento.Incrementa();
                        }
                    }
                }
            }

        }

        private bool ExisteMusicaNaLista(int codigoMusica)
        {
            bool existe = this.EncontraMusicaNaLista(codigoMusica) != null;
            return existe;
        }

        /// <summary>
        /// Returns the first entry with that CodigoMusica, or null. The lower list's first column
        /// holds CodigoMusica, which is why callers convert that text.
        /// </summary>
        private ItemListaMusicaVO EncontraMusicaNaLista(int codigoMusica)
        {
            ItemListaMusicaVO musicaNaLista = null;
            foreach (ItemListaMusicaVO musica in ListaDeMusica)
            {
                if (musica.CodigoMusica == codigoMusica)
                {
                    musicaNaLista = musica;
                    break;
                }
            }

            return musicaNaLista;
        }

        private void btDesassociarItens_Click(object sender, EventArgs e)
        {
            if (lvMusicasAssociadas.SelectedItems != null)
            {
                RemoveOrdenadores();

                using (frGauge telaBarraCarregamento = new frGauge())
                {
                    telaBarraCarregamento.Prepara("Desassociando músicas...", lvMusicasAssociadas.SelectedItems.Count);

                    // Runs backwards because removing an item from the ListView shrinks
                    // SelectedItems. Going from the end keeps the indices still to visit valid.
                    for (int i = lvMusicasAssociadas.SelectedItems.Count - 1; i >= 0; i--)
                    {
                        this.ApagaMusicaDaLista(lvMusicasAssociadas.SelectedItems[i].Text);
                        lvMusicasAssociadas.SelectedItems[i].Remove();
                        telaBarraCarregamento.Incrementa();

                    }

                }

                // Renumbers after removal so Ordem stays contiguous. For example, removing Ordem 2
                // from 1,2,3 leaves 1,3, which becomes 1,2.
                AlteraOrdemLista();
                CarregaDadosMusica();
                CarregaDadosLista();
                AssociaOrdenadores();
            }
        }

        /// <summary>
        /// Gives each entry an Ordem equal to its position in ListaDeMusica, starting at 1. The
        /// list is in Ordem order because CarregaDadosLista last sorted it.
        /// </summary>
        private void AlteraOrdemLista()
        {
            int ordenacao = 0;

            foreach (ItemListaMusicaVO item in ListaDeMusica)
            {
                ordenacao++;
                    item.Ordem = ordenacao;
            }
        }

        private void frAssociarMusicas_SizeChanged(object sender, EventArgs e)
        {

            // Gives the upper group about half the form height. For example, Height 600, panTool
            // 39 and gbFiltroItem 78 give 300 - 19 - 78 = 203, with integer division.
            gbAAssociar.Height = (Height / 2) - (panTool.Height / 2) - gbFiltroItem.Height;

            // Centres the two button panels horizontally. For example, Width 651 and panel width
            // 337 give Left 157.
            this.panCentralizaBtnAssocia.Left = (this.Width - this.panCentralizaBtnAssocia.Width) / 2;
            pnCentralizarBtnOrdem.Left = (this.Width - this.pnCentralizarBtnOrdem.Width) / 2;
        }

        /// <summary>
        /// Toggles the clicked column's direction using its Tag. Null or 0 sorts descending and
        /// stores 1; 1 sorts ascending and stores 0. So the first click on any column sorts it
        /// descending.
        /// </summary>
        private void lvItens_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            var objetoClicado = sender as ListView;
            var sorter = objetoClicado.ListViewItemSorter as ListViewColumnSorter;
            if (objetoClicado.Columns[e.Column].Tag == null || (int)objetoClicado.Columns[e.Column].Tag == 0)
            {
                sorter.Order = SortOrder.Descending;
                objetoClicado.Columns[e.Column].Tag = 1;
            }
            else
            {
                sorter.Order = SortOrder.Ascending;
                objetoClicado.Columns[e.Column].Tag = 0;
            }
            sorter.SortColumn = e.Column;
            // Perform the sort with these new sort options.
            objetoClicado.Sort();
        }

        /// <summary>
        /// Reapplies the description filter and the display option to both lists.
        /// </summary>
        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            RemoveOrdenadores();
            CarregaDadosMusica();
            CarregaDadosLista();
            AssociaOrdenadores();
        }

        private void btSair_Click(object sender, EventArgs e)
        {
            this.Close();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Removes every entry with the given code, not just the first: contador only advances when
        /// nothing is removed, so a shifted-in duplicate is still checked. Returns whether anything
        /// was removed.
        /// </summary>
        private bool ApagaMusicaDaLista(string Codigo)
        {
            bool apagado = false;
            int contador = 0;

            while (contador < this.ListaDeMusica.Count)
            {
                if (ListaDeMusica[contador].CodigoMusica == Convert.ToInt32(Codigo))
                {
                   this.ListaDeMusica.Remove(ListaDeMusica[contador]);
                    apagado = true;
                }
                else
                    contador++;
            }

            return apagado;
        }

        /// <summary>
        /// Moves the first selected song up by swapping Ordem with its neighbour. For example, if
        /// the song has Ordem 3, the song with Ordem 2 becomes 3 and the selected one becomes 2. At
        /// Ordem 1, ordemAcima is 0 and nothing changes.
        /// </summary>
        private void btnAcima_Click(object sender, EventArgs e)
        {
            if (lvMusicasAssociadas.SelectedItems.Count > 0)
            {
                var objLista = lvMusicasAssociadas.SelectedItems[0];
                var musicaSelecionada = EncontraMusicaNaLista(Convert.ToInt32(objLista.Text));
                var ordemAcima = musicaSelecionada.Ordem - 1;
                if (ordemAcima > 0)
                {
                    var musicaAcima = EncontraMusicaNaListaPorPosicao(ordemAcima);
                    musicaAcima.Ordem = musicaAcima.Ordem + 1;
                    musicaSelecionada.Ordem = musicaSelecionada.Ordem - 1;
                    // The rebuild clears the lower list, so the selection does not carry over to
                    // the moved row.
                    this.CarregaDadosLista();
                }
            }
        }

        private void btnAbaixo_Click(object sender, EventArgs e)
        {
            if (lvMusicasAssociadas.SelectedItems.Count > 0)
            {
                var objLista = lvMusicasAssociadas.SelectedItems[0];
                // The neighbour search below relies on Ordem running 1..n without gaps; a missing
                // Ordem value would give a null neighbour.
                var musicaSelecionada = EncontraMusicaNaLista(Convert.ToInt32(objLista.Text));
                var ordemAbaixo = musicaSelecionada.Ordem + 1;
                // The upper bound is the number of songs in the playlist.
                if (ordemAbaixo <= ListaDeMusica.Count)
                {
                    var musicaAbaixo = EncontraMusicaNaListaPorPosicao(ordemAbaixo);
                    // The swap mirrors btnAcima_Click. For example, if the song has Ordem 2 of 5,
                    // the song with Ordem 3 becomes 2 and the selected one becomes 3.
                    musicaAbaixo.Ordem = musicaAbaixo.Ordem - 1;
                    musicaSelecionada.Ordem = musicaSelecionada.Ordem + 1;
                    this.CarregaDadosLista();
                }
            }
        }

        /// <summary>
        /// Returns the first entry whose Ordem equals the given position, or null if none has it.
        /// </summary>
        private ItemListaMusicaVO EncontraMusicaNaListaPorPosicao(int Ordem)
        {
            ItemListaMusicaVO musicaNaLista = null;
            foreach (ItemListaMusicaVO musica in ListaDeMusica)
            {
                if (musica.Ordem == Ordem)
                {
                    musicaNaLista = musica;
                    break;
                }
            }

            return musicaNaLista;
        }

        #endregion

        #region Métodos auto gerados Visual Studio

        /// <summary>
        /// Clean up any resources being used.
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
        /// Builds the control tree. WinForms docks the controls in reverse order of addition, so
        /// inside panel4 the upper group comes first from the top, then the splitter, then the
        /// associate toolbar. The associated group fills what remains.
        /// </summary>
        private void InitializeComponent()
        {

            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frAssociarMusicas));
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.gbItensAAssociar = new System.Windows.Forms.GroupBox();
            this.gbItensAssociados = new System.Windows.Forms.GroupBox();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.gbAAssociar = new System.Windows.Forms.GroupBox();
            this.lvMusicas = new System.Windows.Forms.ListView();
            this.chCodigo = new System.Windows.Forms.ColumnHeader();
            this.chDescricao = new System.Windows.Forms.ColumnHeader();
            this.chDuracao = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btSair = new System.Windows.Forms.Button();
            this.gbFiltroItem = new System.Windows.Forms.GroupBox();
            this.grpTipoExibicao = new System.Windows.Forms.GroupBox();
            this.rbNaoAssociados = new System.Windows.Forms.RadioButton();
            this.tbTodosItens = new System.Windows.Forms.RadioButton();
            this.btnFiltrar = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFiltroMusica = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.gbAssociados = new System.Windows.Forms.GroupBox();
            this.lvMusicasAssociadas = new System.Windows.Forms.ListView();
            this.chCodigoAssociado = new System.Windows.Forms.ColumnHeader();
            this.chDescricaoAssociado = new System.Windows.Forms.ColumnHeader();
            this.chDuracaoAssociados = new System.Windows.Forms.ColumnHeader();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblDuracaoTotalListaValue = new System.Windows.Forms.Label();
            this.lblDuracaoTotalLista = new System.Windows.Forms.Label();
            this.pnCentralizarBtnOrdem = new System.Windows.Forms.Panel();
            this.btnAcima = new System.Windows.Forms.Button();
            this.btnAbaixo = new System.Windows.Forms.Button();
            this.panTool = new System.Windows.Forms.Panel();
            this.panCentralizaBtnAssocia = new System.Windows.Forms.Panel();
            this.btAssociarItens = new System.Windows.Forms.Button();
            this.btDesassociarItens = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.gbItensAAssociar.SuspendLayout();
            this.gbItensAssociados.SuspendLayout();
            this.gbAAssociar.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbFiltroItem.SuspendLayout();
            this.grpTipoExibicao.SuspendLayout();
            this.panel4.SuspendLayout();
            this.gbAssociados.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnCentralizarBtnOrdem.SuspendLayout();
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
            this.gbAAssociar.Controls.Add(this.lvMusicas);
            this.gbAAssociar.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbAAssociar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAAssociar.Location = new System.Drawing.Point(0, 0);
            this.gbAAssociar.Name = "gbAAssociar";
            this.gbAAssociar.Size = new System.Drawing.Size(651, 211);
            this.gbAAssociar.TabIndex = 6;
            this.gbAAssociar.TabStop = false;
            this.gbAAssociar.Text = "Músicas a Associar";
            //
            // lvMusicas
            //
            this.lvMusicas.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chCodigo,
            this.chDescricao,
            this.chDuracao});
            this.lvMusicas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMusicas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvMusicas.FullRowSelect = true;
            this.lvMusicas.HideSelection = false;
            this.lvMusicas.Location = new System.Drawing.Point(3, 16);
            this.lvMusicas.Name = "lvMusicas";
            this.lvMusicas.Size = new System.Drawing.Size(645, 192);
            this.lvMusicas.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvMusicas.TabIndex = 2;
            this.lvMusicas.UseCompatibleStateImageBehavior = false;
            this.lvMusicas.View = System.Windows.Forms.View.Details;
            this.lvMusicas.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvItens_ColumnClick);
            //
            // chCodigo
            //
            this.chCodigo.Text = "Código";
            //
            // chDescricao
            //
            this.chDescricao.Text = "Descrição";
            this.chDescricao.Width = 380;
            //
            // chDuracao
            //
            this.chDuracao.Text = "Duração";
            this.chDuracao.Width = 200;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btSair);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 530);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(651, 34);
            this.panel1.TabIndex = 15;
            //
            // btSair
            //
            this.btSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSair.Image = global::MIT_MAN.Properties.Resources.Sair;
            this.btSair.Location = new System.Drawing.Point(574, 6);
            this.btSair.Name = "btSair";
            this.btSair.Size = new System.Drawing.Size(74, 25);
            this.btSair.TabIndex = 8;
            this.btSair.Text = "Sair";
            this.btSair.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btSair.UseVisualStyleBackColor = true;
            this.btSair.Click += new System.EventHandler(this.btSair_Click);
            // 
            // gbFiltroItem
            // 
            this.gbFiltroItem.Controls.Add(this.grpTipoExibicao);
            this.gbFiltroItem.Controls.Add(this.btnFiltrar);
            this.gbFiltroItem.Controls.Add(this.label2);
            this.gbFiltroItem.Controls.Add(this.txtFiltroMusica);
            this.gbFiltroItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbFiltroItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbFiltroItem.Location = new System.Drawing.Point(0, 0);
            this.gbFiltroItem.Name = "gbFiltroItem";
            this.gbFiltroItem.Size = new System.Drawing.Size(651, 78);
            this.gbFiltroItem.TabIndex = 0;
            this.gbFiltroItem.TabStop = false;
            this.gbFiltroItem.Text = "Filtro:";
            //
            // grpTipoExibicao
            //
            this.grpTipoExibicao.Controls.Add(this.rbNaoAssociados);
            this.grpTipoExibicao.Controls.Add(this.tbTodosItens);
            this.grpTipoExibicao.Location = new System.Drawing.Point(202, 16);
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
            this.rbNaoAssociados.Size = new System.Drawing.Size(141, 17);
            this.rbNaoAssociados.TabIndex = 1;
            this.rbNaoAssociados.TabStop = true;
            this.rbNaoAssociados.Text = "Músicas não associadas";
            this.rbNaoAssociados.UseVisualStyleBackColor = true;
            //
            // tbTodosItens
            //
            this.tbTodosItens.AutoSize = true;
            this.tbTodosItens.Location = new System.Drawing.Point(6, 14);
            this.tbTodosItens.Name = "tbTodosItens";
            this.tbTodosItens.Size = new System.Drawing.Size(111, 17);
            this.tbTodosItens.TabIndex = 0;
            this.tbTodosItens.TabStop = true;
            this.tbTodosItens.Text = "Todos as Músicas";
            this.tbTodosItens.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tbTodosItens.UseVisualStyleBackColor = true;
            //
            // btnFiltrar
            //
            this.btnFiltrar.Image = global::MIT_MAN.Properties.Resources.refresh_window_16;
            this.btnFiltrar.Location = new System.Drawing.Point(383, 16);
            this.btnFiltrar.Name = "btnFiltrar";
            this.btnFiltrar.Size = new System.Drawing.Size(74, 25);
            this.btnFiltrar.TabIndex = 12;
            this.btnFiltrar.Text = "Filtrar";
            this.btnFiltrar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFiltrar.UseVisualStyleBackColor = true;
            this.btnFiltrar.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Músicas que contenham a descrição:";
            // 
            // txtFiltroMusica
            // 
            this.txtFiltroMusica.Location = new System.Drawing.Point(15, 32);
            this.txtFiltroMusica.Name = "txtFiltroMusica";
            this.txtFiltroMusica.Size = new System.Drawing.Size(154, 20);
            this.txtFiltroMusica.TabIndex = 8;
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
            this.panel4.Size = new System.Drawing.Size(651, 452);
            this.panel4.TabIndex = 17;
            // 
            // gbAssociados
            // 
            this.gbAssociados.Controls.Add(this.lvMusicasAssociadas);
            this.gbAssociados.Controls.Add(this.panel2);
            this.gbAssociados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAssociados.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAssociados.Location = new System.Drawing.Point(0, 253);
            this.gbAssociados.Name = "gbAssociados";
            this.gbAssociados.Size = new System.Drawing.Size(651, 199);
            this.gbAssociados.TabIndex = 19;
            this.gbAssociados.TabStop = false;
            this.gbAssociados.Text = "Músicas Associadas";
            //
            // lvMusicasAssociadas
            //
            this.lvMusicasAssociadas.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chCodigoAssociado,
            this.chDescricaoAssociado,
            this.chDuracaoAssociados});
            this.lvMusicasAssociadas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMusicasAssociadas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvMusicasAssociadas.FullRowSelect = true;
            this.lvMusicasAssociadas.HideSelection = false;
            this.lvMusicasAssociadas.Location = new System.Drawing.Point(3, 16);
            this.lvMusicasAssociadas.Name = "lvMusicasAssociadas";
            this.lvMusicasAssociadas.Size = new System.Drawing.Size(645, 122);
            this.lvMusicasAssociadas.TabIndex = 6;
            this.lvMusicasAssociadas.UseCompatibleStateImageBehavior = false;
            this.lvMusicasAssociadas.View = System.Windows.Forms.View.Details;
            //
            // chCodigoAssociado
            //
            this.chCodigoAssociado.Text = "Código";
            //
            // chDescricaoAssociado
            //
            this.chDescricaoAssociado.Text = "Descrição";
            this.chDescricaoAssociado.Width = 380;
            //
            // chDuracaoAssociados
            //
            this.chDuracaoAssociados.Text = "Duração";
            this.chDuracaoAssociados.Width = 200;
            //
            // panel2
            //
            this.panel2.Controls.Add(this.lblDuracaoTotalListaValue);
            this.panel2.Controls.Add(this.lblDuracaoTotalLista);
            this.panel2.Controls.Add(this.pnCentralizarBtnOrdem);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new System.Drawing.Point(3, 138);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(645, 58);
            this.panel2.TabIndex = 5;
            //
            // lblDuracaoTotalListaValue
            //
            this.lblDuracaoTotalListaValue.AutoSize = true;
            this.lblDuracaoTotalListaValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDuracaoTotalListaValue.Location = new System.Drawing.Point(548, 6);
            this.lblDuracaoTotalListaValue.Name = "lblDuracaoTotalListaValue";
            this.lblDuracaoTotalListaValue.Size = new System.Drawing.Size(57, 13);
            this.lblDuracaoTotalListaValue.TabIndex = 10;
            this.lblDuracaoTotalListaValue.Text = "00:00:00";
            //
            // lblDuracaoTotalLista
            //
            this.lblDuracaoTotalLista.AutoSize = true;
            this.lblDuracaoTotalLista.Location = new System.Drawing.Point(464, 6);
            this.lblDuracaoTotalLista.Name = "lblDuracaoTotalLista";
            this.lblDuracaoTotalLista.Size = new System.Drawing.Size(78, 13);
            this.lblDuracaoTotalLista.TabIndex = 9;
            this.lblDuracaoTotalLista.Text = "Duração Total:";
            //
            // pnCentralizarBtnOrdem
            //
            this.pnCentralizarBtnOrdem.Controls.Add(this.btnAcima);
            this.pnCentralizarBtnOrdem.Controls.Add(this.btnAbaixo);
            this.pnCentralizarBtnOrdem.Location = new System.Drawing.Point(154, 25);
            this.pnCentralizarBtnOrdem.Name = "pnCentralizarBtnOrdem";
            this.pnCentralizarBtnOrdem.Size = new System.Drawing.Size(337, 30);
            this.pnCentralizarBtnOrdem.TabIndex = 8;
            //
            // btnAcima
            //
            this.btnAcima.Image = global::MIT_MAN.Properties.Resources.icobtordemacima;
            this.btnAcima.Location = new System.Drawing.Point(93, 3);
            this.btnAcima.Name = "btnAcima";
            this.btnAcima.Size = new System.Drawing.Size(69, 25);
            this.btnAcima.TabIndex = 5;
            this.btnAcima.Text = "Acima";
            this.btnAcima.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAcima.UseVisualStyleBackColor = true;
            this.btnAcima.Click += new System.EventHandler(this.btnAcima_Click);
            //
            // btnAbaixo
            //
            this.btnAbaixo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbaixo.Image = global::MIT_MAN.Properties.Resources.icobtordemabaixo;
            this.btnAbaixo.Location = new System.Drawing.Point(175, 3);
            this.btnAbaixo.Name = "btnAbaixo";
            this.btnAbaixo.Size = new System.Drawing.Size(72, 25);
            this.btnAbaixo.TabIndex = 6;
            this.btnAbaixo.Text = "Abaixo";
            this.btnAbaixo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAbaixo.UseVisualStyleBackColor = true;
            this.btnAbaixo.Click += new System.EventHandler(this.btnAbaixo_Click);
            //
            // panTool
            //
            this.panTool.Controls.Add(this.panCentralizaBtnAssocia);
            this.panTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTool.Location = new System.Drawing.Point(0, 214);
            this.panTool.Name = "panTool";
            this.panTool.Size = new System.Drawing.Size(651, 39);
            this.panTool.TabIndex = 18;
            //
            // panCentralizaBtnAssocia
            //
            this.panCentralizaBtnAssocia.Controls.Add(this.btAssociarItens);
            this.panCentralizaBtnAssocia.Controls.Add(this.btDesassociarItens);
            this.panCentralizaBtnAssocia.Location = new System.Drawing.Point(157, 4);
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
            this.splitter1.Size = new System.Drawing.Size(651, 3);
            this.splitter1.TabIndex = 17;
            this.splitter1.TabStop = false;
            //
            // frAssociarMusicas
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(651, 564);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.gbFiltroItem);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = true;
            this.Name = "frAssociarMusicas";
            this.Text = "Associação de músicas";
            this.Load += new System.EventHandler(this.frAssociarMusicas_Load);
            this.SizeChanged += new System.EventHandler(this.frAssociarMusicas_SizeChanged);
            this.gbItensAAssociar.ResumeLayout(false);
            this.gbItensAssociados.ResumeLayout(false);
            this.gbAAssociar.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gbFiltroItem.ResumeLayout(false);
            this.gbFiltroItem.PerformLayout();
            this.grpTipoExibicao.ResumeLayout(false);
            this.grpTipoExibicao.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.gbAssociados.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnCentralizarBtnOrdem.ResumeLayout(false);
            this.panTool.ResumeLayout(false);
            this.panCentralizaBtnAssocia.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
