/*
 * Lists the IoT messages queued in the database of the license chosen in a combo box, and lets the
 * user refresh them, filter them by code, export them to a comma-separated file or delete them
 * all. Every load goes through Pesquisa, which opens a FilaMsgIoTNegocio on the selected license's
 * connection string, and then MontaTabela, which binds the returned DataTable to both the
 * BindingSource mensagensGrid and the grid TabelaMsg and arranges the columns. Export reads its
 * rows from the grid but checks for data through the BindingSource count, so it only works after
 * MontaTabela has bound a table. An optional timer repeats the refresh every edTempo seconds while
 * the check box is checked.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using talnevan.lmp.comuns.Negocio;
using Alnolor.Componentes;
using Alnolor.Componentes.Eventos;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.Translate;
using talnevan.lmp.forms;
using LMPStatus.Base;

namespace LMPStatus
{
  public class frConsultaMsgsIoT : frManutencaoEspecifico
  {
    public frConsultaMsgsIoT()
    {
      InitializeComponent();
      lblAvisoMsg.Text = Translate.TraduzTag(58, "Mensagens enviadas nos últimos 3 diasXXX");
      Text = Translate.TraduzTag(70, "Consulta de Mensagens IoTXXX");
      // Each control's Tag holds a numeric translation key, and its designer text is the fallback;
      // for example, btnExibir has Tag "66" and fallback text "AtualizarXXX".
      btnCancelar.Text = Translate.TraduzTag(Convert.ToInt32(btnCancelar.Tag), btnCancelar.Text);
      btnSalvar.Text = Translate.TraduzTag(Convert.ToInt32(btnSalvar.Tag), btnSalvar.Text);
      btnExibir.Text = Translate.TraduzTag(Convert.ToInt32(btnExibir.Tag), btnExibir.Text);
      btnPesquisar.Text = Translate.TraduzTag(Convert.ToInt32(btnPesquisar.Tag), btnPesquisar.Text);
      button1.Text = Translate.TraduzTag(Convert.ToInt32(button1.Tag), button1.Text);
      btnExportar.Text = Translate.TraduzTag(Convert.ToInt32(btnExportar.Tag), btnExportar.Text);
    }
    public DataTable Pesquisa()
    {
      // Stays null when no license is selected or its connection string is empty, and MontaTabela
      // then leaves the grid as it was.
      DataTable result = null;
      if (cbLicenca.SelectedItem != null)
      {
        string conexao = ((talnevan.lmp.comuns.TOs.DadoLicencaLMP)cbLicenca.SelectedItem).StringConexao;
        if (!string.IsNullOrEmpty(conexao))
        {
          // The using block disposes the business object once the query returns, so every call
          // opens its own instance on the current connection string.
          using (FilaMsgIoTNegocio ne = new FilaMsgIoTNegocio())
          {
            ne.StringConexao = conexao;
            DataTable table = ne.ConsultaMensagens();
            result = table;
          }
        }
      }
      return result;
    }

    private void gridTransacao_OnTraducaodeTag(object sender, TraducaoEvento e)
    {

    }

    private void numericUpDown1_Leave(object sender, EventArgs e)
    {
      // When the trimmed text is exactly ten characters long, the box is reset to its Minimum,
      // which the designer sets to 1.
      if (edTempo.Text.Trim().Length == 10)
        edTempo.Text = edTempo.Minimum.ToString();
    }
    private void btnExportar_Click(object sender, EventArgs e)
    {
      // A BindingSource with no data source has Count 0, so this also covers the case where
      // nothing has been loaded yet.
      if ( mensagensGrid.Count == 0)
	  {
        HelperLMP.MostrarMensagem(Translate.TraduzTag(111, "Falta dadosXXX") ?? "", MessageBoxIcon.Exclamation);
	  }
      else
        ExportarParaExcel(TabelaMsg);
    }
    private void btnExibir_Click(object sender, EventArgs e)
    {
      AtualizaDadosGrid();
    }
    private void AtualizaDadosGrid()
    {
      try
      {
        // The finally block restores the cursor even when the query or the column setup throws,
        // and the exception still reaches the caller.
        Cursor.Current = Cursors.WaitCursor;
        DataTable pesq = Pesquisa();
        MontaTabela(pesq);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }
    private void ExportarParaExcel(DataGridView dt)
    {
      FolderBrowserDialog saveDialog = new FolderBrowserDialog();
      if (saveDialog.ShowDialog() == DialogResult.OK)
      {
        try
        {
          // The file name is the chosen folder, "\Report_Excel", the short time with its colons
          // removed, and ".xls"; a time shown as 14:35 gives Report_Excel1435.xls. A second export
          // within the same minute overwrites the file, because append is false.
          string dir = saveDialog.SelectedPath + @"\Report_Excel" + DateTime.Now.ToShortTimeString().Replace(":", "") + ".xls";
          using (StreamWriter sw = new StreamWriter(dir, false, Encoding.Unicode))
          {
            sw.WriteLine("Código,Data,Última tentativa,Enviado,Tentativas,Unidade,Device ID,Shared Key,Mensagem");
            string linha = "";
            for (int linhas = 0; linhas < dt.Rows.Count; linhas++)
            {
              // The rows come from the grid, so after FiltraDados only the filtered rows are
              // written. Commas inside the message JSON become semicolons, which keeps each line
              // at nine fields.
              linha = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8}",
                  dt.Rows[linhas].Cells["Codigo"].Value.ToString(),
                  dt.Rows[linhas].Cells["DataAdd"].Value.ToString(),
                  dt.Rows[linhas].Cells["DataUltimaTentativa"].Value.ToString(),
                  dt.Rows[linhas].Cells["Enviada"].Value.ToString(),
                  dt.Rows[linhas].Cells["QtdeTentativasEnvio"].Value.ToString(),
                  dt.Rows[linhas].Cells["Unidade"].Value.ToString(),
                  dt.Rows[linhas].Cells["DeviceId"].Value.ToString(),
                  dt.Rows[linhas].Cells["SharedKey"].Value.ToString(),
                  dt.Rows[linhas].Cells["MensagemJson"].Value.ToString().Replace(",", ";"));

              sw.WriteLine(linha);
              linha = "";
            }
          }
          // UseShellExecute opens the written file with whatever program the system associates
          // with its extension.
          ProcessStartInfo info = new ProcessStartInfo(dir);
          info.UseShellExecute = true;
          Process.Start(info);
        }
        catch (Exception ex)
        {
          HelperLMP.MostrarMensagem(ex.Message, MessageBoxIcon.Error);
        }
      }
      else
        HelperLMP.MostrarMensagem(Translate.TraduzTag(112, "Nenhuma pasta selecionada!XXX") ?? "", MessageBoxIcon.Exclamation);
    }
    private DataTable MontaTabela(DataTable table)
    {
      // A null table returns before any binding, so the grid and the count label keep their
      // earlier contents.
      if (table == null)
        return null;

      // Both the BindingSource and the grid point at the same table. The export reads the
      // BindingSource Count to decide whether there is data.
      // Under Mono the BindingSource clears the view's RowFilter when it takes the table: the
      // code filter is put back.
      var filtro = table.DefaultView.RowFilter;
      mensagensGrid.DataSource = table;
      table.DefaultView.RowFilter = filtro;
      TabelaMsg.DataSource = table;
      TabelaMsg.Dock = DockStyle.Fill;
      TabelaMsg.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      TabelaMsg.BackgroundColor = Color.White;
      TabelaMsg.BorderStyle = BorderStyle.Fixed3D;
      TabelaMsg.AllowUserToAddRows = false;
      TabelaMsg.ReadOnly = true;

      // Each Columns lookup by name requires the queried table to contain that column; a missing
      // name returns null and the property set throws.
      TabelaMsg.Columns["Codigo"].DisplayIndex = 0;
      TabelaMsg.Columns["Codigo"].HeaderText = "Código";
      TabelaMsg.Columns["Codigo"].MinimumWidth = 50;

      TabelaMsg.Columns["DataAdd"].DisplayIndex = 1;
      TabelaMsg.Columns["DataAdd"].HeaderText = "Data";
      TabelaMsg.Columns["DataAdd"].MinimumWidth = 50;

      TabelaMsg.Columns["DataUltimaTentativa"].DisplayIndex = 2;
      TabelaMsg.Columns["DataUltimaTentativa"].HeaderText = "Última tentativa";
      TabelaMsg.Columns["DataUltimaTentativa"].MinimumWidth = 50;
      
      TabelaMsg.Columns["Enviada"].DisplayIndex = 3;
      TabelaMsg.Columns["Enviada"].HeaderText = "Enviado";
      TabelaMsg.Columns["Enviada"].MinimumWidth = 50;

      TabelaMsg.Columns["QtdeTentativasEnvio"].DisplayIndex = 4;
      TabelaMsg.Columns["QtdeTentativasEnvio"].HeaderText = "Tentativas";
      TabelaMsg.Columns["QtdeTentativasEnvio"].MinimumWidth = 50;

      TabelaMsg.Columns["Unidade"].DisplayIndex = 5;
      TabelaMsg.Columns["Unidade"].HeaderText = "Unidade";
      TabelaMsg.Columns["Unidade"].MinimumWidth = 50;

      TabelaMsg.Columns["DeviceId"].DisplayIndex = 6;
      TabelaMsg.Columns["DeviceId"].HeaderText = "Device ID";
      TabelaMsg.Columns["DeviceId"].MinimumWidth = 50;

      TabelaMsg.Columns["SharedKey"].DisplayIndex = 7;
      TabelaMsg.Columns["SharedKey"].HeaderText = "Shared Key";
      TabelaMsg.Columns["SharedKey"].MinimumWidth = 50;

      TabelaMsg.Columns["MensagemJson"].DisplayIndex = 8;
      TabelaMsg.Columns["MensagemJson"].HeaderText = "Mensagem";
      TabelaMsg.Columns["MensagemJson"].MinimumWidth = 200;

      // This column stays in the table but is hidden in the grid, and the export does not read
      // it.
      TabelaMsg.Columns["SegundosValidade"].Visible = false;

      // RowCount is read after binding, so it counts only the rows that pass the view's filter;
      // AllowUserToAddRows is false, so no empty new-row line is counted.
      txtQtde.Text = Translate.TraduzTag(178, "Qtde:") + TabelaMsg.RowCount.ToString();

      return table;
    }

    private void ckAtualizaAutomática_CheckedChanged(object sender, EventArgs e)
    {
      // The box holds seconds and the timer uses milliseconds; for example, a value of 5 gives an
      // Interval of 5000.
      timer1.Interval = (int)(edTempo.Value * 1000);
      timer1.Enabled = ckAtualizaAutomática.Checked;
    }

    private void timer1_Tick(object sender, EventArgs e)
    {
      try
      {
        // The timer is disabled while the refresh runs, and setting Enabled again in finally
        // restarts the countdown, so the next tick comes a full interval after the refresh ends.
        // It resumes only if the box is still checked.
        timer1.Enabled = false;
        AtualizaDadosGrid();
      }
      catch (Exception ex)
      {
        TrataException(ex);
      }
      finally
      {
        timer1.Enabled = ckAtualizaAutomática.Checked;
      }
    }

    private void frConsultaMsgsIoT_Load(object sender, EventArgs e)
    {
      // Licenses are added without selecting one, so the refresh that follows finds no
      // SelectedItem on the first load.
      CarregaLicencasDisponiveis();
      AtualizaDadosGrid();
    }
    private void CarregaLicencasDisponiveis()
    {
      ConfiguracaoLMP cfg = new ConfiguracaoLMP();
      cfg.Le();
      cbLicenca.Items.Clear();
      foreach ( talnevan.lmp.comuns.TOs.DadoLicencaLMP lic in cfg.DadosLicencaLMP)
        cbLicenca.Items.Add(lic);
      // The combo shows each license's Id property, while SelectedItem still returns the whole
      // DadoLicencaLMP object for its connection string.
      cbLicenca.DisplayMember = "Id";
    }

    private void edTempo_ValueChanged(object sender, EventArgs e)
    {
      if ( ckAtualizaAutomática.Checked)
      {
        // Unchecking and checking again raises CheckedChanged twice, and the second call
        // recomputes Interval from the new value and re-enables the timer.
        ckAtualizaAutomática.Checked = false;
        ckAtualizaAutomática.Checked = true;
      }
    }

    private void frConsultaMsgsIoT_FormClosing(object sender, FormClosingEventArgs e)
    {
      timer1.Enabled = false;
    }

    private void button1_Click(object sender, EventArgs e)
    {
      if ( HelperLMP.MostrarMensagemSimNao(Translate.TraduzTag(129, "Tem certeza?XXX") ?? "", Translate.TraduzTag(204, "LimparXXX") ?? "", MessageBoxIcon.Exclamation) == DialogResult.Yes )
      {
        try
        {
          string conexao = string.Empty;
          // With no license selected, conexao stays empty after the message, so the delete below
          // is skipped.
          if (cbLicenca.SelectedItem == null)
            HelperLMP.MostrarMensagem(Translate.TraduzTag(199, "Selecione ao menos uma licença!"), MessageBoxIcon.Exclamation);
          else
            conexao = ((talnevan.lmp.comuns.TOs.DadoLicencaLMP)cbLicenca.SelectedItem).StringConexao;
          if (!string.IsNullOrEmpty(conexao))
          {
            using (FilaMsgIoTNegocio ne = new FilaMsgIoTNegocio())
            {
              ne.StringConexao = ((talnevan.lmp.comuns.TOs.DadoLicencaLMP)cbLicenca.SelectedItem).StringConexao;
              ne.ApagaTodasMensagens();
              // PerformClick runs btnExibir_Click, which reloads the grid from the same license so
              // the cleared queue shows at once.
              btnExibir.PerformClick();
            }
          }
        }
        catch(Exception ex)
        {
          TrataException(ex);
        }
      }
    }

    private void btnPesquisar_Click(object sender, EventArgs e)
    {
      FiltraDados();
    }
    private void FiltraDados()
    {
      try
      {
        // The full table is queried before the filter text is checked, and the filter is applied
        // to that new table's view.
        DataTable pesq = Pesquisa();

        if (txtFiltro.Text == "")
        {
          HelperLMP.MostrarMensagem(Translate.TraduzTag(113, "Campo vazio!XXX") ?? "", MessageBoxIcon.Error);
          return;
        }
        else
        {
          // Convert.ToInt64 accepts only a number, so the filter expression always compares Codigo
          // to an integer; the text "42" gives "Codigo = 42". Text that is not a number throws,
          // and the catch below shows the invalid-code message.
          pesq.DefaultView.RowFilter = string.Format("Codigo = {0}", Convert.ToInt64(txtFiltro.Text));
          MontaTabela(pesq);
        }
      }
      catch (Exception)
      {
        HelperLMP.MostrarMensagem(Translate.TraduzTag(114, "Código inválido!XXX") ?? "", MessageBoxIcon.Error);
      }
    }

    /// <summary>
    ///   Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposing the container also disposes timer1, which was created with it; mensagensGrid is
      // not added to it.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Designer generated code

    /// <summary>
    ///   Required method for Designer support - do not modify
    ///   the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.panel2 = new System.Windows.Forms.Panel();
      this.txtQtde = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.btnExibir = new System.Windows.Forms.Button();
      this.btnPesquisar = new System.Windows.Forms.Button();
      this.btnExportar = new System.Windows.Forms.Button();
      this.lblAvisoMsg = new System.Windows.Forms.Label();
      this.edTempo = new System.Windows.Forms.NumericUpDown();
      this.ckAtualizaAutomática = new System.Windows.Forms.CheckBox();
      this.label1 = new System.Windows.Forms.Label();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.button1 = new System.Windows.Forms.Button();
      this.txtFiltro = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.cbLicenca = new System.Windows.Forms.ComboBox();
      this.TabelaMsg = new System.Windows.Forms.DataGridView();
      this.panel3 = new System.Windows.Forms.Panel();
      this.pPrincipal.SuspendLayout();
      this.pBotoes.SuspendLayout();
      this.pTraducao.SuspendLayout();
      this.pSair.SuspendLayout();
      this.panel2.SuspendLayout();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.edTempo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.TabelaMsg)).BeginInit();
      this.panel3.SuspendLayout();
      this.SuspendLayout();
      // 
      // pPrincipal
      // 
      this.pPrincipal.Margin = new System.Windows.Forms.Padding(5);
      this.pPrincipal.Size = new System.Drawing.Size(1343, 815);
      // 
      // pBotoes
      // 
      this.pBotoes.Controls.Add(this.label3);
      this.pBotoes.Controls.Add(this.btnPesquisar);
      this.pBotoes.Controls.Add(this.button1);
      this.pBotoes.Controls.Add(this.txtFiltro);
      this.pBotoes.Controls.Add(this.btnExibir);
      this.pBotoes.Controls.Add(this.btnExportar);
      this.pBotoes.Location = new System.Drawing.Point(1204, 0);
      this.pBotoes.Margin = new System.Windows.Forms.Padding(5);
      this.pBotoes.Size = new System.Drawing.Size(139, 815);
      this.pBotoes.Controls.SetChildIndex(this.pSair, 0);
      this.pBotoes.Controls.SetChildIndex(this.btnCancelar, 0);
      this.pBotoes.Controls.SetChildIndex(this.btnSalvar, 0);
      this.pBotoes.Controls.SetChildIndex(this.btnExportar, 0);
      this.pBotoes.Controls.SetChildIndex(this.btnExibir, 0);
      this.pBotoes.Controls.SetChildIndex(this.txtFiltro, 0);
      this.pBotoes.Controls.SetChildIndex(this.button1, 0);
      this.pBotoes.Controls.SetChildIndex(this.btnPesquisar, 0);
      this.pBotoes.Controls.SetChildIndex(this.label3, 0);
      // 
      // btnSalvar
      // 
      this.btnSalvar.Location = new System.Drawing.Point(39, 694);
      this.btnSalvar.Margin = new System.Windows.Forms.Padding(5);
      this.btnSalvar.Visible = false;
      // 
      // btnCancelar
      // 
      this.btnCancelar.Location = new System.Drawing.Point(33, 732);
      this.btnCancelar.Margin = new System.Windows.Forms.Padding(5);
      this.btnCancelar.Visible = false;
      // 
      // btnFechar
      // 
      this.btnFechar.Location = new System.Drawing.Point(8, 6);
      this.btnFechar.Margin = new System.Windows.Forms.Padding(5);
      this.btnFechar.Size = new System.Drawing.Size(124, 31);
      this.btnFechar.Text = "SairXXX";
      this.btnFechar.Tag = "59"; // Sair
      // 
      // pTraducao
      // 
      this.pTraducao.Controls.Add(this.panel3);
      this.pTraducao.Controls.Add(this.panel2);
      this.pTraducao.Controls.Add(this.panel1);
      this.pTraducao.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pTraducao.Margin = new System.Windows.Forms.Padding(5);
      this.pTraducao.Size = new System.Drawing.Size(1204, 815);
      // 
      // pSair
      // 
      this.pSair.Location = new System.Drawing.Point(0, 765);
      this.pSair.Margin = new System.Windows.Forms.Padding(5);
      this.pSair.Size = new System.Drawing.Size(139, 50);
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.txtQtde);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel2.Location = new System.Drawing.Point(0, 732);
      this.panel2.Margin = new System.Windows.Forms.Padding(4);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(1204, 83);
      this.panel2.TabIndex = 1;
      // 
      // txtQtde
      // 
      this.txtQtde.AutoSize = true;
      this.txtQtde.BackColor = System.Drawing.SystemColors.Window;
      this.txtQtde.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.txtQtde.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtQtde.Location = new System.Drawing.Point(77, 16);
      this.txtQtde.Name = "txtQtde";
      this.txtQtde.Padding = new System.Windows.Forms.Padding(30, 4, 30, 4);
      this.txtQtde.Size = new System.Drawing.Size(118, 28);
      this.txtQtde.TabIndex = 15;
      this.txtQtde.Text = "Qtde: 0XXX";
      this.txtQtde.Tag = "65"; //Qtde:
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.label2);
      this.panel1.Controls.Add(this.cbLicenca);
      this.panel1.Controls.Add(this.label1);
      this.panel1.Controls.Add(this.edTempo);
      this.panel1.Controls.Add(this.ckAtualizaAutomática);
      this.panel1.Controls.Add(this.lblAvisoMsg);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Margin = new System.Windows.Forms.Padding(4);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(1204, 71);
      this.panel1.TabIndex = 0;
      // 
      // btnExibir
      // 
      this.btnExibir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnExibir.Location = new System.Drawing.Point(9, 20);
      this.btnExibir.Margin = new System.Windows.Forms.Padding(4);
      this.btnExibir.Name = "btnExibir";
      this.btnExibir.Size = new System.Drawing.Size(121, 30);
      this.btnExibir.TabIndex = 18;
      this.btnExibir.Tag = "66"; //Atualizar
      this.btnExibir.Text = "AtualizarXXX";
      this.btnExibir.UseVisualStyleBackColor = true;
      this.btnExibir.Click += new System.EventHandler(this.btnExibir_Click);
      // 
      // btnExportar
      // 
      this.btnExportar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnExportar.Location = new System.Drawing.Point(8, 57);
      this.btnExportar.Margin = new System.Windows.Forms.Padding(4);
      this.btnExportar.Name = "btnExportar";
      this.btnExportar.Size = new System.Drawing.Size(121, 30);
      this.btnExportar.TabIndex = 17;
      this.btnExportar.Tag = "67"; //Exportar
      this.btnExportar.Text = "ExportarXXX";
      this.btnExportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.btnExportar.UseVisualStyleBackColor = true;
      this.btnExportar.Click += new System.EventHandler(this.btnExportar_Click);
      // 
      // lblAvisoMsg
      // 
      this.lblAvisoMsg.AutoSize = true;
      this.lblAvisoMsg.Location = new System.Drawing.Point(16, 27);
      this.lblAvisoMsg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblAvisoMsg.Name = "lblAvisoMsg";
      this.lblAvisoMsg.Size = new System.Drawing.Size(274, 16);
      this.lblAvisoMsg.TabIndex = 0;
      this.lblAvisoMsg.Tag = "64"; //Mensagens enviadas nos últimos X dias
      this.lblAvisoMsg.Text = "Mensagens enviadas nos últimos X dias XXX";
      // 
      // edTempo
      // 
      this.edTempo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.edTempo.Location = new System.Drawing.Point(833, 36);
      this.edTempo.Margin = new System.Windows.Forms.Padding(4);
      this.edTempo.Minimum = new decimal(new int[] {
      1,
      0,
      0,
      0});
      this.edTempo.Name = "edTempo";
      this.edTempo.Size = new System.Drawing.Size(72, 22);
      this.edTempo.TabIndex = 2;
      this.edTempo.Value = new decimal(new int[] {
      1,
      0,
      0,
      0});
      this.edTempo.ValueChanged += new System.EventHandler(this.edTempo_ValueChanged);
      this.edTempo.Leave += new System.EventHandler(this.numericUpDown1_Leave);
      // 
      // ckAtualizaAutomática
      // 
      this.ckAtualizaAutomática.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.ckAtualizaAutomática.AutoSize = true;
      this.ckAtualizaAutomática.Location = new System.Drawing.Point(845, 11);
      this.ckAtualizaAutomática.Margin = new System.Windows.Forms.Padding(4);
      this.ckAtualizaAutomática.Name = "ckAtualizaAutomática";
      this.ckAtualizaAutomática.Size = new System.Drawing.Size(190, 20);
      this.ckAtualizaAutomática.TabIndex = 1;
      this.ckAtualizaAutomática.Tag = "63"; //Atualização automática em
      this.ckAtualizaAutomática.Text = "Atualização automática emXXX";
      this.ckAtualizaAutomática.UseVisualStyleBackColor = true;
      this.ckAtualizaAutomática.CheckedChanged += new System.EventHandler(this.ckAtualizaAutomática_CheckedChanged);
      // 
      // label1
      // 
      this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(913, 41);
      this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(67, 16);
      this.label1.TabIndex = 3;
      this.label1.Tag = "62"; //segundos
      this.label1.Text = "segundosXXX";
      // 
      // timer1
      // 
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // button1
      // 
      this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.button1.Location = new System.Drawing.Point(8, 94);
      this.button1.Margin = new System.Windows.Forms.Padding(4);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(121, 30);
      this.button1.TabIndex = 19;
      this.button1.Tag = "68"; //Limpar
      this.button1.Text = "LimparXXX";
      this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // TabelaMsg
      // 
      this.TabelaMsg.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
      this.TabelaMsg.ColumnHeadersHeight = 29;
      this.TabelaMsg.Dock = System.Windows.Forms.DockStyle.Fill;
      this.TabelaMsg.Location = new System.Drawing.Point(0, 0);
      this.TabelaMsg.Margin = new System.Windows.Forms.Padding(4);
      this.TabelaMsg.Name = "TabelaMsg";
      this.TabelaMsg.RowHeadersWidth = 51;
      this.TabelaMsg.Size = new System.Drawing.Size(1204, 661);
      this.TabelaMsg.TabIndex = 12;
      // 
      // panel3
      // 
      this.panel3.Controls.Add(this.TabelaMsg);
      this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel3.Location = new System.Drawing.Point(0, 71);
      this.panel3.Margin = new System.Windows.Forms.Padding(4);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(1204, 661);
      this.panel3.TabIndex = 2;
      // 
      // txtFiltro
      // 
      this.txtFiltro.Location = new System.Drawing.Point(9, 148);
      this.txtFiltro.Name = "txtFiltro";
      this.txtFiltro.Size = new System.Drawing.Size(120, 22);
      this.txtFiltro.TabIndex = 10016;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(8, 129);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(57, 16);
      this.label3.TabIndex = 10018;
      this.label3.Text = "Código: XXX";
      this.label3.Tag = "69";   //Código:
      // 
      // btnPesquisar
      // 
      this.btnPesquisar.Location = new System.Drawing.Point(9, 176);
      this.btnPesquisar.Name = "btnPesquisar";
      this.btnPesquisar.Size = new System.Drawing.Size(120, 27);
      this.btnPesquisar.TabIndex = 10017;
      this.btnPesquisar.Text = "PesquisarXXX";
      this.btnPesquisar.UseVisualStyleBackColor = true;
      this.btnPesquisar.Tag = "60";
      this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
      // 
      // label2
      // 
      this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(481, 12);
      this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(54, 16);
      this.label2.TabIndex = 10015;
      this.label2.Tag = "61";
      this.label2.Text = "LicençaXXX";
      // 
      // cbLicenca
      // 
      this.cbLicenca.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.cbLicenca.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbLicenca.FormattingEnabled = true;
      this.cbLicenca.Location = new System.Drawing.Point(485, 34);
      this.cbLicenca.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.cbLicenca.Name = "cbLicenca";
      this.cbLicenca.Size = new System.Drawing.Size(325, 24);
      this.cbLicenca.TabIndex = 10014;
      // 
      // frConsultaMsgsIoT
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1343, 815);
      this.ControlBox = true;
      this.Margin = new System.Windows.Forms.Padding(5);
      this.MaximizeBox = true;
      this.MinimizeBox = true;
      this.Name = "frConsultaMsgsIoT";
      this.Tag = "70"; //"Consulta de Mensagens IoTXXX"
      this.Text = "Consulta de mensagens IoTXXX";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frConsultaMsgsIoT_FormClosing);
      this.Load += new System.EventHandler(this.frConsultaMsgsIoT_Load);
      this.pPrincipal.ResumeLayout(false);
      this.pBotoes.ResumeLayout(false);
      this.pBotoes.PerformLayout();
      this.pTraducao.ResumeLayout(false);
      this.pSair.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.edTempo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.TabelaMsg)).EndInit();
      this.panel3.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private Panel panel2;
    private Panel panel1;
    /// <summary>
    /// Created when the form is built and bound again on every MontaTabela call; its Count is the
    /// export's test for data.
    /// </summary>
    private BindingSource mensagensGrid = new BindingSource();
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button btnExibir;
    private System.Windows.Forms.Button btnExportar;
    private System.Windows.Forms.Label lblAvisoMsg;
    private System.Windows.Forms.NumericUpDown edTempo;
    private System.Windows.Forms.CheckBox ckAtualizaAutomática;
    private System.Windows.Forms.Label label1;
    /// <summary>
    /// Its Tick handler refreshes the grid; the form's closing handler disables it so that no
    /// refresh runs while the form is closing.
    /// </summary>
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox cbLicenca;
    private System.Windows.Forms.Label txtQtde;
    private Panel panel3;
    private DataGridView TabelaMsg;
    private System.Windows.Forms.Button btnPesquisar;
    private System.Windows.Forms.TextBox txtFiltro;
    private System.Windows.Forms.Label label3;
  }
}
