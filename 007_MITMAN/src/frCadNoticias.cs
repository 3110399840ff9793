/*
 * Edits one news record at a time in a Windows Forms registration screen, with the inherited
 * `navegacao` navigator driving a `noticia` data object. Navigator events carry data in both
 * directions. AntesDeSalvar copies the controls into noticia.Entidade and then runs
 * ValidaRegistro, which applies common checks and then a per-type validator taken from a
 * dictionary keyed by TipoNoticia. A failed check sets CancelaProximaAcao, which stops the save.
 * AtualizaInterface copies a loaded or saved record back into the controls. The selected index of
 * cbTipoNoticia is cast to and from TipoNoticia throughout, so its item order and the enum values
 * must stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.Comuns.Telas;
using Alnolor.MIT.Comuns.GradeLight;
using Alnolor.MIT.MobileLib.GradeLight;
using System.ComponentModel;
using Alnolor.Componentes;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace MIT_MAN
{
    public class frCadNoticias : Alnolor.MIT.Comuns.Telas.frCadastroPadrao
   {
      private ComboBox cbTipoNoticia;
      private Label label4;
      private TextBox txtTitulo;
      private Label label3;
      private TextBox txtDataAlteracao;
      private Label label2;
      private TextBox txtCodigo;
      private Label label1;
      private Noticia noticia;
      private TabControl xtraTabControl1;
      private TabPage pagePrevTemp;
      private TabPage pageNoticias;
      private GroupBox grpVelocidade;
      private Button btnTestarVelocidade;
      private RadioButton rbRapido;
      private RadioButton rbNormal;
      private RadioButton rbLento;
      private GroupBox grpRSS;
      private Label label6;
      private Label label10;
      private TextBox txtFiltro;
      private ComboBox cbPaginaCodigo;
      private Label label8;
      private Button btnObterRSS;
      private TextBox txtEnderecoRSS;
      private DateTimePicker dtPickerIntervalo;
      private Label label9;
      private TextBox txtTexto;
      private Label label7;
      private Label label14;
      private ComboBox cbCidades;
      private Label label11;
      private ComboBox cbUF;
      private DateTimePicker dtPickerIntervaloPrevisaoTempo;
      private Label label12;
      private Label lblFonte;
      private ComboBox cbFontePrevisaoTempo;
      private GroupBox gbImagem;
      private Button btLocaliza;
      private PictureBox picImagemFundo;
      private Panel pnlDadosSuperior;
      private Panel pnlDadosNoticia;
      private FlowLayoutPanel flowLayoutPanel1;
      private Button btnImportar;
      private Button BtnExportar;

      /// <summary>
      /// Maps each news type to its extra validation step. The constructor fills it with five
      /// entries, and ValidaRegistro invokes an entry only when the selected type has one.
      /// </summary>
      private readonly Dictionary<TipoNoticia, MetodoValidaRegistro> metodosValidaRegistro = new Dictionary<TipoNoticia, MetodoValidaRegistro>() ;

      /// <summary>
      /// Backing field for CaminhoArquivoASalvar. Writing the property refreshes the preview;
      /// writing this field directly, as navegacao_AposIgnorar does, leaves the picture box
      /// unchanged.
      /// </summary>
      private string caminhoArquivoASalvar = string.Empty;

        public frCadNoticias()
      {
         InitializeComponent();
         metodosValidaRegistro.Add(TipoNoticia.NoticiaRSSPrevisaoDoTempo, ValidaNoticiaRSSPrevisaoDoTempo);
         metodosValidaRegistro.Add(TipoNoticia.NoticiaLocalRodape, ValidaNoticiaLocalRodape);
         metodosValidaRegistro.Add(TipoNoticia.NoticiaLocalTelaCheia, ValidaNoticiaTelaCheia);
         metodosValidaRegistro.Add(TipoNoticia.NoticiaRSSRodape, ValidaNoticiaRSSRodape);
         metodosValidaRegistro.Add(TipoNoticia.NoticiaRSSTelaCheia, ValidaNoticiaRSSTelaCheia);
      }

        /// <summary>
        /// Every assignment reloads the preview through AtualizaImagemPreview, even when the value
        /// is unchanged, and that reload disposes the image currently shown.
        /// </summary>
        private string CaminhoArquivoASalvar 
        { 
            get { return caminhoArquivoASalvar; }
            set 
            {
                caminhoArquivoASalvar = value;
                AtualizaImagemPreview();
            }
        }

      /// <summary>
      /// Validates the weather-forecast type. It first clears earlier errors, then requires a
      /// state, a city and a source. Each missing combo gets an error mark and also cancels the
      /// navigator's next action. The interval check only shows a message, and its result reaches
      /// the navigator through the returned flag.
      /// </summary>
      public bool ValidaNoticiaRSSPrevisaoDoTempo()
      {
         bool flag = true;
         errorProvider.Clear();

         if (cbUF.SelectedValue == null)
         {
            errorProvider.SetError(cbUF, "Campo de preenchimento obrigatório.");
            navegacao.CancelaProximaAcao = true;
            flag = false;
         }

         if (cbCidades.SelectedValue == null)
         {
            errorProvider.SetError(cbCidades, "Campo de preenchimento obrigatório.");
            navegacao.CancelaProximaAcao = true;
            flag = false;
         }

         if (cbFontePrevisaoTempo.SelectedIndex == -1)
         {
            errorProvider.SetError(cbFontePrevisaoTempo, "Campo de preenchimento obrigatório.");
            navegacao.CancelaProximaAcao = true;
            flag = false;
         }

         // Only the hour and minute are read. For example, 00:04:59 gives Hour 0 and Minute 4 and
         // fails, 00:05:00 passes, and any value with Hour of 1 or more passes whatever its
         // minutes are.
         if (dtPickerIntervaloPrevisaoTempo.Value.Hour == 0 && dtPickerIntervaloPrevisaoTempo.Value.Minute < 5)
         {
            MessageBox.Show(string.Format("O tempo mínimo permitido é de {0}.", "5 minutos"), "Erro");
            dtPickerIntervalo.Focus();
            flag = false;
         }

         return flag;
      }

      /// <summary>
      /// Validates the full-screen RSS type. The interval rule applies only when an address was
      /// typed, and a short interval returns at once. After that, a missing background image hides
      /// the address check, so at most one of those two messages appears.
      /// </summary>
      public bool ValidaNoticiaRSSTelaCheia()
      {
         bool flag = true;

         if (txtEnderecoRSS.Text.Trim().Length != 0)
         {
            if (dtPickerIntervalo.Value.Hour == 0 && dtPickerIntervalo.Value.Minute < 5)
            {
               MessageBox.Show(string.Format("O tempo mínimo permitido é de {0}.", "5 minutos"), "Erro");
               dtPickerIntervalo.Focus();
               return false;
            }
         }

         // ImagemFundo was copied from CaminhoArquivoASalvar in AntesDeSalvar just before
         // validation runs, so this reflects the current selection rather than the stored record.
         if (noticia.Entidade.ImagemFundo.Trim() == string.Empty)
         {
            MessageBox.Show("É necessário cadastrar uma imagem de fundo para este tipo de notícia!!!", "Erro");
            flag = false;
         }
         else
         {
            if (noticia.Entidade.EnderecoRSS.Trim() == string.Empty)
            {
               MessageBox.Show("Cadastre o endereço RSS antes de salvar!!!", "Erro");
               flag = false;
            }
         }
         return flag;
      }

      /// <summary>
      /// Validates the footer RSS type: the same five-minute interval rule as the full-screen
      /// variant, and an address is required, but no background image is needed.
      /// </summary>
      public bool ValidaNoticiaRSSRodape()
      {
         bool flag = true;

         if (txtEnderecoRSS.Text.Trim().Length != 0)
         {
            if (dtPickerIntervalo.Value.Hour == 0 && dtPickerIntervalo.Value.Minute < 5)
            {
               MessageBox.Show(string.Format("O tempo mínimo permitido é de {0}.", "5 minutos"), "Erro");
               dtPickerIntervalo.Focus();
               return false;
            }
         }

         // EnderecoRSS was filled from txtEnderecoRSS in AntesDeSalvar, so an address made only of
         // spaces passes the interval check (its trimmed length is 0) but is rejected here.
         if (noticia.Entidade.EnderecoRSS.Trim() == string.Empty)
         {
            MessageBox.Show("Cadastre o endereço RSS antes de salvar!!!", "Erro");
            flag = false;
         }
         return flag;
      }

      /// <summary>
      /// Validates the full-screen local type, which needs only a background image. Its text and
      /// title were already checked in ValidaRegistro.
      /// </summary>
      public bool ValidaNoticiaTelaCheia()
      {
         bool flag = true;
         if (noticia.Entidade.ImagemFundo.Trim() == string.Empty)
         {
            MessageBox.Show("É necessário cadastrar uma imagem de fundo para este tipo de notícia!!!", "Erro");
            flag = false;
         }
         return flag;
      }

      /// <summary>
      /// Local footer news has no rules beyond the common text and title checks. It is still
      /// registered, so every type has a dictionary entry.
      /// </summary>
      public bool ValidaNoticiaLocalRodape()
      {
         return true;
      }

      /// <summary>
      /// Runs the checks in order and stops at the first failure: text (local types only), then
      /// title, then the type-specific validator. For example, a footer RSS record with a blank
      /// title shows only the title message, and ValidaNoticiaRSSRodape is not called.
      /// </summary>
      private bool ValidaRegistro()
        {
            bool flag = true;
            if (NoticiaPrecisaTerTexto() && string.IsNullOrEmpty(noticia.Entidade.Texto.Trim()))
            {
                MessageBox.Show("É necessário cadastrar um texto para noticia.", "Erro");
                flag = false;
            }
            else if (string.IsNullOrEmpty(noticia.Entidade.Titulo.Trim()))
            {
                MessageBox.Show("É necessário cadastrar um título para noticia.", "Erro");
                flag = false;
            }
            else
            {
                // The type is read from the combo index, the same value AntesDeSalvar has just
                // stored in the entity, so both sources agree at this point.
                TipoNoticia tipoNoticia = (TipoNoticia)cbTipoNoticia.SelectedIndex;
                if (metodosValidaRegistro.ContainsKey(tipoNoticia))
                    flag = metodosValidaRegistro[tipoNoticia].Invoke();
            }
            return flag;
        }

        /// <summary>
        /// Returns true only for the two local types. These are the types for which
        /// cbTipoNoticia_SelectedIndexChanged enables txtTexto.
        /// </summary>
        private bool NoticiaPrecisaTerTexto()
        {
            if(noticia.Entidade.TipoNoticia == TipoNoticia.NoticiaLocalRodape || noticia.Entidade.TipoNoticia == TipoNoticia.NoticiaLocalTelaCheia)
                return true; 
            return false;
        }

      /// <summary>
      /// Runs before the navigator saves. It moves every control value into noticia.Codigo and
      /// noticia.Entidade and then validates. If validation fails or any step throws,
      /// CancelaProximaAcao stays true and the save does not happen; an exception is also logged to
      /// the store's database.
      /// </summary>
      private void navegacao_AntesDeSalvar(object sender, EventArgs e)
      {
         try
         {
            noticia.Codigo = txtCodigo.Text;
            noticia.Entidade.Titulo = txtTitulo.Text;
            noticia.Entidade.TipoNoticia = (TipoNoticia)cbTipoNoticia.SelectedIndex;
            noticia.Entidade.ImagemFundo = CaminhoArquivoASalvar; 
            noticia.Entidade.Filtro = txtFiltro.Text;
            noticia.Entidade.Texto = txtTexto.Text;

            // For the forecast type the address is built from the source, state and city. If the
            // state or city is empty, EnderecoRSS keeps its previous value, and
            // ValidaNoticiaRSSPrevisaoDoTempo then rejects the record anyway.
            if (noticia.Entidade.TipoNoticia == TipoNoticia.NoticiaRSSPrevisaoDoTempo)
            {
               if (cbUF.SelectedValue != null && cbCidades.SelectedValue != null)
               {
                  noticia.Entidade.EnderecoRSS = ObterURLPrevisaoTempo();
               }
            }
            else
               noticia.Entidade.EnderecoRSS = txtEnderecoRSS.Text;

            // The interval is stored as seconds of the picker's time of day, so 01:30:00 becomes
            // 5400. For the forecast type, Filtro (already set from txtFiltro above) is
            // overwritten with "source;state;city": source index 0, state 35 and city 1234 become
            // "0;35;1234", which AtualizaInterface splits back.
            if (noticia.Entidade.TipoNoticia == TipoNoticia.NoticiaRSSPrevisaoDoTempo)
            {
               noticia.Entidade.IntervaloAtualizacaoRSS = (int)dtPickerIntervaloPrevisaoTempo.Value.TimeOfDay.TotalSeconds;
               noticia.Entidade.Filtro = string.Format("{0};{1};{2}", cbFontePrevisaoTempo.SelectedIndex, cbUF.SelectedValue, cbCidades.SelectedValue);
            }
            else
               noticia.Entidade.IntervaloAtualizacaoRSS = (int)dtPickerIntervalo.Value.TimeOfDay.TotalSeconds;

            noticia.Entidade.PaginaCodigo = cbPaginaCodigo.Text;
            noticia.Entidade.Velocidade = RetornaVelocidade();

            // The inverted validation result decides whether the navigator carries on with the
            // save.
            navegacao.CancelaProximaAcao = !ValidaRegistro();
         }
         catch (Exception ex)
         {
            LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Alnolor_MIT_Negocio);
            navegacao.CancelaProximaAcao = true;
            MessageBox.Show("Aconteceu um erro no cadastro!!! Verifique os campos e volte a salvar!!!", "Erro");
         }
      }

      /// <summary>
      /// Translates the radio group into a speed. Lento is tested first, then Normal, and any other
      /// state, including no button checked, gives Rapido.
      /// </summary>
      private VelocidadeNoticiaEnum RetornaVelocidade()
      {
         VelocidadeNoticiaEnum retorno;
         if (rbLento.Checked)
            retorno = VelocidadeNoticiaEnum.Lento;
         else if (rbNormal.Checked)
            retorno = VelocidadeNoticiaEnum.Normal;
         else
            retorno = VelocidadeNoticiaEnum.Rapido;

         return retorno;
      }

      /// <summary>
      /// Clears the form when the data object has no record. CaminhoArquivoASalvar is assigned
      /// twice, first from the entity and then emptied, and each assignment reloads the preview.
      /// The preview can still show a database image if the entity keeps an IdArquivo.
      /// </summary>
      private void noticia_OnCadastroVazio(object sender, EventArgs e)
      {
         txtCodigo.Text = string.Empty;
         txtDataAlteracao.Text = string.Empty;
         txtTitulo.Text = string.Empty;
         cbTipoNoticia.Text = string.Empty;
         CaminhoArquivoASalvar = noticia.Entidade.ImagemFundo;
         txtEnderecoRSS.Text = string.Empty;
         txtFiltro.Text = string.Empty;
         txtTexto.Text = string.Empty;

         // The picker is reset to MinDate and then given the text 01:00:00. This yields a time of
         // day of one hour, which AntesDeSalvar would store as 3600 seconds.
         dtPickerIntervalo.Value = dtPickerIntervalo.MinDate;
         dtPickerIntervalo.Text = "01:00:00";
         dtPickerIntervaloPrevisaoTempo.Value = dtPickerIntervalo.MinDate;
         dtPickerIntervaloPrevisaoTempo.Text = "01:00:00";
         cbFontePrevisaoTempo.SelectedIndex = -1;

         CaminhoArquivoASalvar = string.Empty;
         pageNoticias.Visible = true;
         pagePrevTemp.Visible = false;
         // Index 0 picks the first encoding entry, "Default".
         cbPaginaCodigo.SelectedIndex = 0;

         rbNormal.Checked = true;
      }

      /// <summary>
      /// Copies the current record into the controls and locks the type combo. The type can then
      /// change only on a new record, after navegacao_AposIncluir re-enables the combo. The
      /// forecast branch restores its values from Filtro, and the other branch fills the RSS and
      /// text fields.
      /// </summary>
      private void AtualizaInterface()
      {
         txtCodigo.Text = noticia.Codigo ;
         // Shows the last change date as day/month/year followed by the 24-hour time.
         txtDataAlteracao.Text = noticia.Entidade.Data.ToString("dd/MM/yyyy - HH:mm:ss");
         txtTitulo.Text = noticia.Entidade.Titulo;
         cbTipoNoticia.SelectedIndex = (int)noticia.Entidade.TipoNoticia;
         cbTipoNoticia.Enabled = false;
         if (noticia.Entidade.TipoNoticia == TipoNoticia.NoticiaRSSPrevisaoDoTempo)
         {
            // Filtro holds "source;state;city" as written by AntesDeSalvar. With fewer than three
            // parts the forecast combos are left as they were, and the source index comes from
            // ForcaPrevisaoTempoCloud instead of valores[0].
            string[] valores = noticia.Entidade.Filtro.Split(';');
            dtPickerIntervaloPrevisaoTempo.Value = FuncoesGerais.SegundosToDateTime(noticia.Entidade.IntervaloAtualizacaoRSS);
            if (valores.Length >= 3)
            {
               cbFontePrevisaoTempo.SelectedIndex = noticia.ForcaPrevisaoTempoCloud(noticia.Entidade.Sequencial, "");
               string codigo = valores[1];
               string codigoCidade = valores[2];
               PreencherComboxPrevisaoDoTempo(codigo, codigoCidade);
            }
         }
         else
         {
            txtTexto.Text = noticia.Entidade.Texto;
            txtFiltro.Text = noticia.Entidade.Filtro;
            txtEnderecoRSS.Text = noticia.Entidade.EnderecoRSS;
            dtPickerIntervalo.Value = FuncoesGerais.SegundosToDateTime(noticia.Entidade.IntervaloAtualizacaoRSS);
            // IndexOf returns -1 when the stored encoding name is not among the items, which
            // leaves the combo with no selection.
            cbPaginaCodigo.SelectedIndex = cbPaginaCodigo.Items.IndexOf(noticia.Entidade.PaginaCodigo);
         }
         // Assigned after both branches so the preview reflects the loaded record's image id or
         // path.
         CaminhoArquivoASalvar = noticia.Entidade.ImagemFundo;

         if ((int) noticia.Entidade.Velocidade == (int) VelocidadeNoticiaEnum.Lento)
            rbLento.Checked = true;
         else if ((int) noticia.Entidade.Velocidade == (int) VelocidadeNoticiaEnum.Normal)
            rbNormal.Checked = true;
         else
            rbRapido.Checked = true;
      }

      /// <summary>
      /// Setting SelectedValue raises SelectedValueChanged only when the value actually changes.
      /// The explicit handler call therefore makes sure the city list for this state is bound
      /// before the city is selected by value.
      /// </summary>
      private void PreencherComboxPrevisaoDoTempo(string codigo, string codigoCidade)
      {
         cbUF.SelectedValue = codigo;
         cbUF_SelectedValueChanged(cbUF, null);
         cbCidades.SelectedValue = codigoCidade;
      }

      private void noticia_OnDadoAtualizado(object sender, EventArgs e)
      {
         AtualizaInterface();
      }

      private void noticia_OnErroConexao(object sender, EventArgs e)
      {
         ErroConexao();
      }

      /// <summary>
      /// Searches by the key column. If the search fails, it returns to the record that was current
      /// before, using the numeric code captured before Localiza moved the cursor. EstadoNavegacao
      /// then refreshes the navigator's buttons.
      /// </summary>
      public override void PesquisaCodigo(string Codigo)
      {
         int chave = Convert.ToInt32(noticia.Codigo);
         if (!(noticia.Localiza(noticia.Chave, Codigo)))
         {
            noticia.Localiza(chave);
            MessageBox.Show("Código não encontrado!!!", "Erro");
         }
         navegacao.EstadoNavegacao();
      }

      private void btnProcurar_Click(object sender, EventArgs e)
      {
         try
         {
            // A non-numeric search text throws here and ends in the catch. For example, "42"
            // becomes "000042" before the lookup.
            int temp = Convert.ToInt32(txtPesquisa.Text);
            PesquisaCodigo(string.Format("{0:000000}", temp));
         }
         catch
         {
            MessageBox.Show("Código inválido!!!", "Erro");
         }
      }

      private void txtCodigo_Validating(object sender, CancelEventArgs e)
      {
         // A true result keeps focus in the field. On success a non-blank code is padded to six
         // digits, so "7" becomes "000007".
         e.Cancel = FazValidacoesCodigo(noticia, txtCodigo, errorProvider);
         if (!e.Cancel)
         {
            if (txtCodigo.Text.Trim() != string.Empty)
               txtCodigo.Text = string.Format("{0:000000}", Convert.ToInt32(txtCodigo.Text));
         }
      }

      /// <summary>
      /// Returns true when the code must be rejected, because the caller stores the result in
      /// e.Cancel. The length check runs only when ValidaChave passed and the navigator is not in
      /// plain navigation.
      /// </summary>
      private bool FazValidacoesCodigo(Noticia noticia, TextBox txtCodigo, ErrorProvider errorProvider)
      {
         bool flag = ValidaChave(noticia, txtCodigo, errorProvider, true);
         if (!flag && navegacao.StatusNavegacao != StatusNavegacao.Navegacao)
            flag = CodigoExecedeuTamanho();
         return flag;
      }

      /// <summary>
      /// txtCodigo has MaxLength 6, so this applies to longer text that reached the field by other
      /// means. Choosing to ignore discards the edit through FazIgnorar; otherwise the error is
      /// marked and the field stays invalid.
      /// </summary>
      private bool CodigoExecedeuTamanho()
      {
         bool retorno = false;
         
         if (txtCodigo.Text.Length > 6)
         {
            if (MessageBox.Show("Limite de códigos excedidos Deseja ignorar?", "Erro", MessageBoxButtons.YesNo) == DialogResult.Yes)
               navegacao.FazIgnorar();
            else
            {
               errorProvider.SetError(txtCodigo, "Limite de códigos excedidos");
               retorno = true;
            }
         }
         return retorno;
      }

      private void txtCodigo_Validated(object sender, EventArgs e)
      {
         // Once a code passes validation the key field is locked, so it cannot be changed again on
         // this record.
         txtCodigo.Enabled = false;
      }

      private void navegacao_AposSalvar(object sender, EventArgs e)
      {
         // Reloading the controls from the saved entity shows any values the save filled in. The
         // player is then told which sequential and content type changed.
         AtualizaInterface();
         navegacao.EstadoNavegacao();
         MITPlayerLight.AtualizaMitPeloConteudoStatic(noticia.Entidade.Sequencial, TipoConteudoAtual);
      }

      private void ModificacaoKey(object sender, KeyPressEventArgs e)
      {
         // Any typed character puts the navigator into insert/edit mode.
         navegacao.EstadoInsercaoEdicao();
      }

      private void ModificacaoKeyDown(object sender, KeyEventArgs e)
      {
         // Delete does not raise KeyPress, so it is caught here to mark the record as modified.
         if (e.KeyCode == Keys.Delete)
            navegacao.EstadoInsercaoEdicao();
      }

      private void ModificacaoClick(object sender, EventArgs e)
      {
         navegacao.EstadoInsercaoEdicao();
      }

      private void navegacao_AposIncluir(object sender, EventArgs e)
      {
         // A new record starts as the first type, "Notícia local - Tela cheia", and the type can
         // be chosen only while inserting.
         cbTipoNoticia.SelectedIndex = 0;
         cbTipoNoticia.Enabled = true;
      }

      private void btLocaliza_Click(object sender, EventArgs e)
      {
         // Offers only JPG and BMP files, starting in the IMAGENS folder under the application
         // directory. Setting the property already refreshes the preview, which prefers a database
         // image when IdArquivo is set, and the chosen file then replaces it explicitly.
         using (OpenFileDialog openFileDialog = new OpenFileDialog())
         {
            openFileDialog.InitialDirectory = string.Format("{0}\\{1}", Application.StartupPath, "IMAGENS");
            openFileDialog.Filter = "Tabelas de preço (*.JPG, *.BMP)|*.JPG;*.BMP";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
               CaminhoArquivoASalvar = openFileDialog.FileName;
               if (picImagemFundo.Image != null)
               {
                  // Disposing the previous image before loading the new one releases the file that
                  // Image.FromFile keeps open.
                  picImagemFundo.Image.Dispose();
                  picImagemFundo.Image = null;
               }
               picImagemFundo.Image = Image.FromFile(CaminhoArquivoASalvar);   
               navegacao.EstadoInsercaoEdicao();
            }
         }
      }

      private void navegacao_AposIgnorar(object sender, EventArgs e)
      {
         // Writes the field rather than the property, so the preview is not reloaded when an edit
         // is discarded.
         caminhoArquivoASalvar = string.Empty;
         cbTipoNoticia.Enabled = false;
      }

      private void cbPaginaCodigo_SelectedIndexChanged(object sender, EventArgs e)
      {
         navegacao.EstadoInsercaoEdicao();
      }

      private void btnObterRSS_Click(object sender, EventArgs e)
      {
         // An empty or blank address only warns. Otherwise a dialog is opened with the address and
         // the chosen encoding name.
         if (txtEnderecoRSS.Text.Trim().Length == 0)
         {
            MessageBox.Show("Informe o endereço RSS.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
         }
         else
         {
            using (frConsultaTextoRSS form = new frConsultaTextoRSS(txtEnderecoRSS.Text, cbPaginaCodigo.Text))
            {
               form.ShowDialog();
            }
         }
      }

      private void rbLento_CheckedChanged(object sender, EventArgs e)
      {
         navegacao.EstadoInsercaoEdicao();
      }

      private void btnTestarVelocidade_Click(object sender, EventArgs e)
      {
         // Previews the speed currently selected in the radio group without saving it.
         using (frTesteVelocidadeTexto frTesteVelocidadeTexto = new frTesteVelocidadeTexto(RetornaVelocidade()))
         {
            frTesteVelocidadeTexto.ShowDialog();
         }
      }

      private void cbTipoNoticia_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Index -1 appears when the combo is cleared, as noticia_OnCadastroVazio does, and is
         // ignored.
         if (cbTipoNoticia.SelectedIndex == -1)
            return ;

         // The forecast tab is removed first and re-added only for the forecast type, so it
         // appears just once and only for that type.
         xtraTabControl1.TabPages.Remove(pagePrevTemp);
         
         pageNoticias.Visible = (cbTipoNoticia.SelectedIndex != (int)TipoNoticia.NoticiaRSSPrevisaoDoTempo);
         pageNoticias.Enabled = true;
         
         if (!pageNoticias.Visible)
         {
            pagePrevTemp.Visible = true;
            pagePrevTemp.Enabled = true;
            pageNoticias.Enabled = false;
            pageNoticias.Visible = false;

            xtraTabControl1.SelectedTab = pagePrevTemp;
            xtraTabControl1.TabPages.Add(pagePrevTemp);
         }

         TipoNoticia tipoNoticia = (TipoNoticia)cbTipoNoticia.SelectedIndex;
         // Example: NoticiaRSSRodape enables the RSS group, disables the free text and hides the
         // image group. NoticiaLocalTelaCheia disables RSS, enables the text and shows the image
         // group.
         grpRSS.Enabled = tipoNoticia == TipoNoticia.NoticiaRSSRodape || tipoNoticia == TipoNoticia.NoticiaRSSTelaCheia || tipoNoticia == TipoNoticia.NoticiaRSSPrevisaoDoTempo;
         txtTexto.Enabled = !grpRSS.Enabled;
         gbImagem.Visible = tipoNoticia == TipoNoticia.NoticiaLocalTelaCheia || tipoNoticia == TipoNoticia.NoticiaRSSTelaCheia;
      }

      private void cbUF_SelectedValueChanged(object sender, EventArgs e)
      {
         // Rebinds the city list whenever a state is chosen. The value and display members are set
         // before DataSource so binding uses the right columns, and the business object is
         // disposed once the query returns.
         if (cbUF.SelectedValue != null)
         {
            using (CidadesNegocio cidadesNegocio = new CidadesNegocio())
            {
               cbCidades.ValueMember = "CID_CODIGO";
               cbCidades.DisplayMember = "CID_NOME";
               cbCidades.DataSource = cidadesNegocio.SelecionaCidadesPorEstado((int)cbUF.SelectedValue);
            }
         }
      }

      private void frCadNoticias_Load(object sender, EventArgs e)
      {
         // Data access is skipped at design time. The state list is bound before FazPrimeiro, so a
         // forecast record shown at load can select its state by value. Any exception here shows
         // the same message used for bad codes.
         if (!DesignMode)
         {
            try
            {
               using (EstadosNegocio estadosNegocio = new EstadosNegocio())
               {
                  cbUF.ValueMember = "UF_CODIGO";
                  cbUF.DisplayMember = "UF_DESCRICAO";
                  cbUF.DataSource = estadosNegocio.ListaRegistros(false).Tables[0];
               }
               
               navegacao.FazPrimeiro();
               ConfiguraBotoes(TipoAcessoEnum.GradeConteudos);
            }
            catch
            {
               MessageBox.Show("Código inválido!!!", "Erro");
            }
         }
      }

      private string ObterURLPrevisaoTempo()
      {
         // Casts both SelectedValue values to int. AntesDeSalvar calls this only after checking
         // that the state and city are both non-null.
         return Noticia.ObtemURLPrevisaoTempo(cbFontePrevisaoTempo.SelectedIndex, (int)cbUF.SelectedValue, (int)cbCidades.SelectedValue);
      }

      private void cbCidades_SelectedIndexChanged(object sender, EventArgs e)
      {
         navegacao.EstadoInsercaoEdicao();
      }

      private void dtPickerIntervaloPrevisaoTempo_ValueChanged(object sender, EventArgs e)
      {
         navegacao.EstadoInsercaoEdicao();
      }

      private void cbFontePrevisaoTempo_SelectedIndexChanged(object sender, EventArgs e)
      {
         navegacao.EstadoInsercaoEdicao();
      }

      private void navegacao_AntesDeInserir(object sender, EventArgs e)
      {
         cbUF.SelectedIndex = -1;
         cbCidades.SelectedIndex = -1;
         CaminhoArquivoASalvar = string.Empty;
      }

      private void dtPickerIntervalo_ValueChanged(object sender, EventArgs e)
      {
         navegacao.EstadoInsercaoEdicao();
      }

      /// <summary>
      /// Disposes the current preview and then prefers the stored file id from the database over
      /// the local path. The path is used only if the file exists with a .JPG or .BMP extension,
      /// and a placeholder is shown otherwise. With no id and an empty path the box stays empty.
      /// </summary>
      private void AtualizaImagemPreview()
      {
         if (picImagemFundo.Image != null)
         {
            picImagemFundo.Image.Dispose();
            picImagemFundo.Image = null;
         }

         int? idImgFundo = noticia.Entidade.IdArquivo;
         if (idImgFundo != null && idImgFundo != default(int?))
         {
            picImagemFundo.Image = ArquivoMidia.ObtemArquivoImagem((int) idImgFundo, InformacoesMIT.LojaLogadaConnectionString);
         }
         else if (!string.IsNullOrEmpty(caminhoArquivoASalvar))
         {
            if(ArquivoImagemValido(caminhoArquivoASalvar))
               picImagemFundo.Image = Image.FromFile(caminhoArquivoASalvar);
            else
               picImagemFundo.Image = (Image)Properties.Resources.sem_imagem;

         }
      }

      private bool ArquivoImagemValido(string caminho)
      {
         if (!File.Exists(caminho))
            return false;

         // The comparison is case-insensitive through ToUpper: "foto.jpg" passes if the file
         // exists, "foto.png" does not.
         return caminho.ToUpper().EndsWith(".JPG") || caminho.ToUpper().EndsWith(".BMP");
      }

      /// <summary>
      /// Maps the news type to the player content type: both footer types become Noticia and both
      /// full-screen types become TelaCheia. The cast of -1 marks a type with no mapping.
      /// </summary>
      private TipoConteudoLight TipoConteudoAtual
      {
         get
         {
            TipoConteudoLight retorno = (TipoConteudoLight)(-1);
            switch (noticia.Entidade.TipoNoticia)
            {
                case TipoNoticia.NoticiaLocalRodape:
                case TipoNoticia.NoticiaRSSRodape:
                    retorno = TipoConteudoLight.Noticia;
                    break;
                case TipoNoticia.NoticiaLocalTelaCheia:
                case TipoNoticia.NoticiaRSSTelaCheia:
                    retorno = TipoConteudoLight.TelaCheia;
                    break;
                case TipoNoticia.NoticiaRSSPrevisaoDoTempo:
                    retorno = TipoConteudoLight.PrevisaoDoTempo;
                    break;
            }
            return retorno;
         }
      }

      private void navegacao_OnBotaoExcluirPressionado(object sender, EventArgs e)
      {
         // Dependency handling before deletion runs only for a mapped type.
         if (TipoConteudoAtual != (TipoConteudoLight)(-1))
            TratamentoUIComuns.TrataDependenciaMidiaNaExclusao(Cursor, navegacao, "Notícia", TipoConteudoAtual, noticia.Entidade.Sequencial);
      }

      private void btnImportar_Click(object sender, EventArgs e)
      {
         // Import is refused while a record is being inserted or edited. After a successful import
         // the navigator jumps to the last record.
         if (navegacao.StatusNavegacao != StatusNavegacao.Navegacao && navegacao.StatusNavegacao != StatusNavegacao.Enceramento) 
         {
            MessageBox.Show("Termine a edição do registro antes de efetuar a importação", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
         }

         using (frImportaGrade frImportaGrade = new frImportaGrade(TipoImportacao.Noticia))
         {
            frImportaGrade.ShowDialog();

            if (frImportaGrade.ImportadoComSucesso)
               navegacao.FazUltimo();
         }
      }

      private void BtnExportar_Click(object sender, EventArgs e)
      {
         // Exports every stored news item to its own zip file. For each item a folder
         // EXPORTACAO\Loja{store}\Exportacao_Noticia_{code} is recreated empty and an XML file is
         // written into it. Its top-level files are zipped into "{folder}.zip" and the folder is
         // deleted. For example, code "000012" becomes 12 and gives Exportacao_Noticia_12.zip.
         if (MessageBox.Show("Deseja prosseguir com a exportação?", "Atenção!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            return;

         //Criar tela de espera do "exportando...."
         frWaitScreen frWaitScreen = new frWaitScreen("Aguarde, compactando arquivos...");
         // Initial value only. Each loop pass overwrites it with that item's folder path.
         string caminhoCompletoArquivoExportadoZip = $"{InfoProduto.AreaSalvacaoDadosComum()}\\{"EXPORTACAO"}";

         try
         {
            Cursor.Current = Cursors.WaitCursor;
            Enabled = false;
            frWaitScreen.Show();
            // Lets the wait screen paint before the long work blocks the UI thread.
            Application.DoEvents();

            List<string> listaComCaminhoDosArquivosAlvosDaExportacao = new List<string>();
            string listaDeExportadosSucesso = string.Empty;
            List<NoticiaVO> todasNoticiasCadastradas = FuncoesGerais.ObtemNoticias(InformacoesMIT.LojaLogadaConnectionString);

            // Returning here still runs finally, which restores the cursor and re-enables the
            // form.
            if (todasNoticiasCadastradas == null || todasNoticiasCadastradas.Count == 0)
            {
               frWaitScreen.Close();
               MessageBox.Show($"Não há notícias cadastradas para exportação.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
               return;
            }

            foreach (var noticiaCadastrada in todasNoticiasCadastradas)
            {
               int codigoNoticia = Convert.ToInt32(noticiaCadastrada.Codigo);
               string nomeDoArquivoExportado = $"Exportacao_Noticia_{codigoNoticia}";

               caminhoCompletoArquivoExportadoZip = $"{InfoProduto.AreaSalvacaoDadosComum()}\\{"EXPORTACAO"}\\Loja{InformacoesMIT.LojaLogada}\\{nomeDoArquivoExportado}"; ;
               // Deleting the folder first keeps leftovers from an earlier export out of the zip,
               // since every top-level file is added.
               if (Directory.Exists(caminhoCompletoArquivoExportadoZip))
                  Directory.Delete(caminhoCompletoArquivoExportadoZip, true);

               if (!Directory.Exists(caminhoCompletoArquivoExportadoZip))
                  Directory.CreateDirectory(caminhoCompletoArquivoExportadoZip);

               DataSet dadosNoticia = ObtemDadosExportacao(codigoNoticia);
               if (File.Exists($"{caminhoCompletoArquivoExportadoZip}\\{"DadosExportacao.xml"}"))
                  File.Delete($"{caminhoCompletoArquivoExportadoZip}\\{"DadosExportacao.xml"}");

               dadosNoticia.WriteXml($"{caminhoCompletoArquivoExportadoZip}\\{"DadosExportacao.xml"}");
               foreach (string arquivosExportados in Directory.GetFiles(caminhoCompletoArquivoExportadoZip, "*.*", SearchOption.TopDirectoryOnly))
                  listaComCaminhoDosArquivosAlvosDaExportacao.Add(arquivosExportados);

               ZipUtil.AddToZipFile($"{caminhoCompletoArquivoExportadoZip}.zip", listaComCaminhoDosArquivosAlvosDaExportacao);

               if (Directory.Exists(caminhoCompletoArquivoExportadoZip))
                  Directory.Delete(caminhoCompletoArquivoExportadoZip, true);

               listaDeExportadosSucesso += $"{caminhoCompletoArquivoExportadoZip}.zip\n";
               // A fresh list per item means each zip gets only its own folder's files.
               listaComCaminhoDosArquivosAlvosDaExportacao = new List<string>();
            }

            frWaitScreen.Close();

            MessageBox.Show($"Processo finalizado com sucesso. Arquivo(s) gerado(s) na exportação: \n\n {listaDeExportadosSucesso}",
               "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            Process.Start("Explorer", $"{InfoProduto.AreaSalvacaoDadosComum()}\\{"EXPORTACAO"}");
         }
         catch (Exception ex)
         {
            LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Alnolor_MIT_Negocio);
            frWaitScreen.Close();
            MessageBox.Show("Ocorreu um erro durante o processo:\n\n Erro: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
         }
         finally
         {
            Cursor.Current = Cursors.Default;
            Enabled = true;
         }
      }

      /// <summary>
      /// Builds a DataSet named dsExportacao with the news row for this code, the whole
      /// configuration table and tbUpdConfigura ordered by cfu_versao. tbArquivoMidia is added only
      /// when the news references a media file. A separate Noticia instance is used so the form's
      /// bound record is untouched.
      /// </summary>
      private DataSet ObtemDadosExportacao(int codNoticia)
      {
         DataSet dsARetorno = new DataSet("dsExportacao");
         Noticia noticia = new Noticia();
         DataTable tabNoticia = noticia.ListaRegistros("*", noticia.Tabela, $"ntc_codigo = {codNoticia}", false).Tables[0];
         // Merging into an empty named table copies the source columns and rows into it.
         dsARetorno.Tables.Add("tbNoticia").Merge(tabNoticia);
         //Tabelas complementares
         Configuracao configuracao = new Configuracao();
         DataTable tabConfig = configuracao.ListaRegistros(false).Tables[0];
         dsARetorno.Tables.Add("tbConfiguracao").Merge(tabConfig);

         DataTable tabUpdConfigura = configuracao.ListaRegistros("*", "tbUpdConfigura", "", "cfu_versao", false).Tables[0];
         dsARetorno.Tables.Add("tbUpdConfigura").Merge(tabUpdConfigura);

         if (tabNoticia.Rows.Count > 0)
         {
            DataRow drNoticia = tabNoticia.Rows[0];
            // A null ARQ_SEQUENCIAL counts as 0, so no media table is added. For example, a value
            // of 15 exports media row 15.
            int arqSequencial = drNoticia["ARQ_SEQUENCIAL"] != DBNull.Value ? (int)drNoticia["ARQ_SEQUENCIAL"] : 0;
            if (arqSequencial > 0)
            {
               ArquivoMidia arquivoMidia = new ArquivoMidia();
               DataTable tabArquivoMidia = arquivoMidia.ListaRegistros("*", arquivoMidia.Tabela, $"ARQ_SEQUENCIAL = {arqSequencial}", false).Tables[0];
               dsARetorno.Tables.Add("tbArquivoMidia").Merge(tabArquivoMidia);
            }
         }
         return dsARetorno;
      }


      ///<summary>
      /// Required designer variable.
      /// </summary>
      private IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Components are released only on an explicit Dispose, not from a finalizer, and the base
         // class then disposes the controls.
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
         NoticiaVO noticiaVO = new NoticiaVO();
         ComponentResourceManager resources = new ComponentResourceManager(typeof(frCadNoticias));
         cbTipoNoticia = new ComboBox();
         label4 = new Label();
         txtTitulo = new TextBox();
         label3 = new Label();
         txtDataAlteracao = new TextBox();
         label2 = new Label();
         txtCodigo = new TextBox();
         label1 = new Label();
         noticia = new Noticia();
         xtraTabControl1 = new TabControl();
         pageNoticias = new TabPage();
         grpVelocidade = new GroupBox();
         btnTestarVelocidade = new Button();
         rbRapido = new RadioButton();
         rbNormal = new RadioButton();
         rbLento = new RadioButton();
         grpRSS = new GroupBox();
         label6 = new Label();
         label10 = new Label();
         txtFiltro = new TextBox();
         cbPaginaCodigo = new ComboBox();
         label8 = new Label();
         btnObterRSS = new Button();
         txtEnderecoRSS = new TextBox();
         dtPickerIntervalo = new DateTimePicker();
         label9 = new Label();
         txtTexto = new TextBox();
         label7 = new Label();
         pagePrevTemp = new TabPage();
         lblFonte = new Label();
         cbFontePrevisaoTempo = new ComboBox();
         label14 = new Label();
         cbCidades = new ComboBox();
         label11 = new Label();
         cbUF = new ComboBox();
         dtPickerIntervaloPrevisaoTempo = new DateTimePicker();
         label12 = new Label();
         gbImagem = new GroupBox();
         btLocaliza = new Button();
         picImagemFundo = new PictureBox();
         flowLayoutPanel1 = new FlowLayoutPanel();
         pnlDadosNoticia = new Panel();
         pnlDadosSuperior = new Panel();
         btnImportar = new Button();
         BtnExportar = new Button();
         pPrincipal.SuspendLayout();
         pPesquisa.SuspendLayout();
         ((ISupportInitialize)errorProvider).BeginInit();
         xtraTabControl1.SuspendLayout();
         pageNoticias.SuspendLayout();
         grpVelocidade.SuspendLayout();
         grpRSS.SuspendLayout();
         pagePrevTemp.SuspendLayout();
         gbImagem.SuspendLayout();
         ((ISupportInitialize)picImagemFundo).BeginInit();
         pnlDadosNoticia.SuspendLayout();
         pnlDadosSuperior.SuspendLayout();
         SuspendLayout();
         // 
         // navegacao
         // 
         navegacao.Cadastro = noticia;
         navegacao.EditControlado = txtCodigo;
         navegacao.Location = new Point(526, 50);
         navegacao.Size = new Size(91, 495);
         navegacao.TabIndex = 0;
         navegacao.OnBotaoExcluirPressionado += navegacao_OnBotaoExcluirPressionado;
         navegacao.AntesDeSalvar += navegacao_AntesDeSalvar;
         navegacao.AntesDeInserir += navegacao_AntesDeInserir;
         navegacao.AposIncluir += navegacao_AposIncluir;
         navegacao.AposIgnorar += navegacao_AposIgnorar;
         navegacao.AposSalvar += navegacao_AposSalvar;
         // 
         // pPrincipal
         // 
         pPrincipal.Controls.Add(pnlDadosSuperior);
         pPrincipal.Controls.Add(xtraTabControl1);
         pPrincipal.Size = new Size(526, 495);
         // 
         // pPesquisa
         // 
         pPesquisa.Size = new Size(617, 50);
         pPesquisa.TabIndex = 2;
         // 
         // btnProcurar
         // 
         btnProcurar.TabIndex = 1;
         btnProcurar.Click += btnProcurar_Click;
         // 
         // txtPesquisa
         // 
         txtPesquisa.MaxLength = 6;
         txtPesquisa.TabIndex = 0;
         // 
         // btnBusca
         // 
         btnBusca.Location = new Point(536, 12);
         btnBusca.TabIndex = 2;
         // 
         // cbTipoNoticia
         // 
         cbTipoNoticia.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         cbTipoNoticia.DropDownStyle = ComboBoxStyle.DropDownList;
         cbTipoNoticia.Enabled = false;
         cbTipoNoticia.FormattingEnabled = true;
         cbTipoNoticia.Items.AddRange(new object[] { "Notícia local - Tela cheia", "Notícia local - Rodapé", "Notícia RSS - Tela cheia", "Notícia RSS - Rodapé", "Notícia RSS - Previsão do Tempo" });
         cbTipoNoticia.Location = new Point(14, 116);
         cbTipoNoticia.Name = "cbTipoNoticia";
         cbTipoNoticia.Size = new Size(304, 21);
         cbTipoNoticia.TabIndex = 3;
         cbTipoNoticia.SelectedIndexChanged += cbTipoNoticia_SelectedIndexChanged;
         cbTipoNoticia.Click += ModificacaoClick;
         // 
         // label4
         // 
         label4.AutoSize = true;
         label4.Location = new Point(14, 100);
         label4.Name = "label4";
         label4.Size = new Size(28, 13);
         label4.TabIndex = 6;
         label4.Text = "Tipo";
         // 
         // txtTitulo
         // 
         txtTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         txtTitulo.Location = new Point(14, 67);
         txtTitulo.MaxLength = 1024;
         txtTitulo.Name = "txtTitulo";
         txtTitulo.Size = new Size(304, 20);
         txtTitulo.TabIndex = 2;
         txtTitulo.KeyDown += ModificacaoKeyDown;
         txtTitulo.KeyPress += ModificacaoKey;
         // 
         // label3
         // 
         label3.AutoSize = true;
         label3.Location = new Point(14, 51);
         label3.Name = "label3";
         label3.Size = new Size(35, 13);
         label3.TabIndex = 4;
         label3.Text = "Título";
         // 
         // txtDataAlteracao
         // 
         txtDataAlteracao.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         txtDataAlteracao.Enabled = false;
         txtDataAlteracao.Location = new Point(154, 19);
         txtDataAlteracao.Name = "txtDataAlteracao";
         txtDataAlteracao.Size = new Size(164, 20);
         txtDataAlteracao.TabIndex = 1;
         // 
         // label2
         // 
         label2.AutoSize = true;
         label2.Location = new Point(151, 3);
         label2.Name = "label2";
         label2.Size = new Size(92, 13);
         label2.TabIndex = 2;
         label2.Text = "Data de alteração";
         // 
         // txtCodigo
         // 
         txtCodigo.Enabled = false;
         txtCodigo.Location = new Point(14, 19);
         txtCodigo.MaxLength = 6;
         txtCodigo.Name = "txtCodigo";
         txtCodigo.Size = new Size(113, 20);
         txtCodigo.TabIndex = 0;
         txtCodigo.Validating += txtCodigo_Validating;
         txtCodigo.Validated += txtCodigo_Validated;
         // 
         // label1
         // 
         label1.AutoSize = true;
         label1.Location = new Point(14, 3);
         label1.Name = "label1";
         label1.Size = new Size(40, 13);
         label1.TabIndex = 0;
         label1.Text = "Código";
         // 
         // noticia
         // 
         noticia.CamposCadastro = "*";
         noticia.CamposListaRegistro = "*";
         noticia.Chave = "NTC_CODIGO";
         noticia.Codigo = null;
         noticia.Conexao = null;
         noticia.ControleTransacionalViaSQLTransaction = true;
         noticiaVO.Data = new DateTime(0L);
         noticiaVO.EnderecoRSS = null;
         noticiaVO.Filtro = null;
         noticiaVO.IdArquivo = null;
         noticiaVO.ImagemFundo = null;
         noticiaVO.IntervaloAtualizacaoRSS = 0;
         noticiaVO.PaginaCodigo = "System.Text.SBCSCodePageEncoding";
         noticiaVO.Sequencial = 0;
         noticiaVO.Texto = null;
         noticiaVO.TipoNoticia = TipoNoticia.NoticiaLocalTelaCheia;
         noticiaVO.Titulo = null;
         noticiaVO.Velocidade = VelocidadeNoticiaEnum.Normal;
         noticia.Entidade = noticiaVO;
         noticia.Filtro = null;
         noticia.GroupBy = null;
         noticia.IndiceAtual = "";
         noticia.Join = null;
         noticia.MensagemErroCadastro = null;
         noticia.NomeCampoSequencial = null;
         noticia.NovoRegistro = false;
         noticia.Ordem = "NTC_CODIGO";
         noticia.RealizaAuditoria = false;
         noticia.StringConexao = null;
         noticia.Tabela = "tbNoticia";
         noticia.TrabalharDesconectado = true;
         noticia.UltimaExcecao = null;
         noticia.UtilizaSP = false;
         noticia.ValorCampoSequencial = 0;
         noticia.OnCadastroVazio += noticia_OnCadastroVazio;
         noticia.OnDadoAtualizado += noticia_OnDadoAtualizado;
         noticia.OnErroConexao += noticia_OnErroConexao;
         // 
         // xtraTabControl1
         // 
         xtraTabControl1.Controls.Add(pageNoticias);
         xtraTabControl1.Location = new Point(9, 163);
         xtraTabControl1.Name = "xtraTabControl1";
         xtraTabControl1.SelectedIndex = 0;
         xtraTabControl1.Size = new Size(513, 330);
         xtraTabControl1.TabIndex = 24;
         // 
         // pageNoticias
         // 
         pageNoticias.Controls.Add(grpVelocidade);
         pageNoticias.Controls.Add(grpRSS);
         pageNoticias.Controls.Add(txtTexto);
         pageNoticias.Controls.Add(label7);
         pageNoticias.Location = new Point(4, 22);
         pageNoticias.Name = "pageNoticias";
         pageNoticias.Size = new Size(505, 304);
         pageNoticias.TabIndex = 0;
         pageNoticias.Text = "Notícias";
         // 
         // grpVelocidade
         // 
         grpVelocidade.Controls.Add(btnTestarVelocidade);
         grpVelocidade.Controls.Add(rbRapido);
         grpVelocidade.Controls.Add(rbNormal);
         grpVelocidade.Controls.Add(rbLento);
         grpVelocidade.Location = new Point(15, 252);
         grpVelocidade.Name = "grpVelocidade";
         grpVelocidade.Size = new Size(464, 43);
         grpVelocidade.TabIndex = 22;
         grpVelocidade.TabStop = false;
         grpVelocidade.Text = "Velocidade de exibição";
         // 
         // btnTestarVelocidade
         // 
         btnTestarVelocidade.Image = (Image)Properties.Resources.play;
         btnTestarVelocidade.Location = new Point(337, 13);
         btnTestarVelocidade.Name = "btnTestarVelocidade";
         btnTestarVelocidade.Size = new Size(121, 24);
         btnTestarVelocidade.TabIndex = 3;
         btnTestarVelocidade.Text = "Testar velocidade";
         btnTestarVelocidade.TextImageRelation = TextImageRelation.ImageBeforeText;
         btnTestarVelocidade.UseVisualStyleBackColor = true;
         btnTestarVelocidade.Click += btnTestarVelocidade_Click;
         // 
         // rbRapido
         // 
         rbRapido.AutoSize = true;
         rbRapido.Location = new Point(221, 21);
         rbRapido.Name = "rbRapido";
         rbRapido.Size = new Size(59, 17);
         rbRapido.TabIndex = 2;
         rbRapido.TabStop = true;
         rbRapido.Text = "Rápido";
         rbRapido.UseVisualStyleBackColor = true;
         rbRapido.Click += rbLento_CheckedChanged;
         // 
         // rbNormal
         // 
         rbNormal.AutoSize = true;
         rbNormal.Checked = true;
         rbNormal.Location = new Point(138, 21);
         rbNormal.Name = "rbNormal";
         rbNormal.Size = new Size(58, 17);
         rbNormal.TabIndex = 1;
         rbNormal.TabStop = true;
         rbNormal.Text = "Normal";
         rbNormal.UseVisualStyleBackColor = true;
         rbNormal.Click += rbLento_CheckedChanged;
         // 
         // rbLento
         // 
         rbLento.AutoSize = true;
         rbLento.Location = new Point(51, 21);
         rbLento.Name = "rbLento";
         rbLento.Size = new Size(52, 17);
         rbLento.TabIndex = 0;
         rbLento.TabStop = true;
         rbLento.Text = "Lento";
         rbLento.UseVisualStyleBackColor = true;
         rbLento.Click += rbLento_CheckedChanged;
         // 
         // grpRSS
         // 
         grpRSS.Controls.Add(label6);
         grpRSS.Controls.Add(label10);
         grpRSS.Controls.Add(txtFiltro);
         grpRSS.Controls.Add(cbPaginaCodigo);
         grpRSS.Controls.Add(label8);
         grpRSS.Controls.Add(btnObterRSS);
         grpRSS.Controls.Add(txtEnderecoRSS);
         grpRSS.Controls.Add(dtPickerIntervalo);
         grpRSS.Controls.Add(label9);
         grpRSS.Location = new Point(12, 3);
         grpRSS.Name = "grpRSS";
         grpRSS.Size = new Size(479, 107);
         grpRSS.TabIndex = 19;
         grpRSS.TabStop = false;
         grpRSS.Text = "RSS";
         // 
         // label6
         // 
         label6.AutoSize = true;
         label6.Location = new Point(6, 21);
         label6.Name = "label6";
         label6.Size = new Size(78, 13);
         label6.TabIndex = 11;
         label6.Text = "Endereço RSS";
         // 
         // label10
         // 
         label10.AutoSize = true;
         label10.Location = new Point(186, 62);
         label10.Name = "label10";
         label10.Size = new Size(145, 13);
         label10.TabIndex = 22;
         label10.Text = "Configuração de acentuação";
         // 
         // txtFiltro
         // 
         txtFiltro.Location = new Point(6, 79);
         txtFiltro.MaxLength = 1024;
         txtFiltro.Name = "txtFiltro";
         txtFiltro.Size = new Size(162, 20);
         txtFiltro.TabIndex = 2;
         txtFiltro.KeyDown += ModificacaoKeyDown;
         txtFiltro.KeyPress += ModificacaoKey;
         // 
         // cbPaginaCodigo
         // 
         cbPaginaCodigo.DropDownStyle = ComboBoxStyle.DropDownList;
         cbPaginaCodigo.FormattingEnabled = true;
         cbPaginaCodigo.Items.AddRange(new object[] { "Default", "UTF7", "UTF8", "ASCII" });
         cbPaginaCodigo.Location = new Point(186, 79);
         cbPaginaCodigo.Name = "cbPaginaCodigo";
         cbPaginaCodigo.Size = new Size(148, 21);
         cbPaginaCodigo.TabIndex = 3;
         cbPaginaCodigo.SelectedIndexChanged += cbPaginaCodigo_SelectedIndexChanged;
         // 
         // label8
         // 
         label8.AutoSize = true;
         label8.Location = new Point(6, 62);
         label8.Name = "label8";
         label8.Size = new Size(54, 13);
         label8.TabIndex = 13;
         label8.Text = "Filtro RSS";
         // 
         // btnObterRSS
         // 
         btnObterRSS.Image = (Image)Properties.Resources.rss_16;
         btnObterRSS.ImageAlign = ContentAlignment.TopLeft;
         btnObterRSS.Location = new Point(371, 36);
         btnObterRSS.Name = "btnObterRSS";
         btnObterRSS.Size = new Size(99, 24);
         btnObterRSS.TabIndex = 1;
         btnObterRSS.Text = "Testar RSS";
         btnObterRSS.TextImageRelation = TextImageRelation.ImageBeforeText;
         btnObterRSS.UseVisualStyleBackColor = true;
         btnObterRSS.Click += btnObterRSS_Click;
         // 
         // txtEnderecoRSS
         // 
         txtEnderecoRSS.Location = new Point(6, 38);
         txtEnderecoRSS.MaxLength = 1024;
         txtEnderecoRSS.Name = "txtEnderecoRSS";
         txtEnderecoRSS.Size = new Size(359, 20);
         txtEnderecoRSS.TabIndex = 0;
         txtEnderecoRSS.KeyDown += ModificacaoKeyDown;
         txtEnderecoRSS.KeyPress += ModificacaoKey;
         // 
         // dtPickerIntervalo
         // 
         dtPickerIntervalo.Format = DateTimePickerFormat.Time;
         dtPickerIntervalo.Location = new Point(343, 79);
         dtPickerIntervalo.Name = "dtPickerIntervalo";
         dtPickerIntervalo.ShowUpDown = true;
         dtPickerIntervalo.Size = new Size(127, 20);
         dtPickerIntervalo.TabIndex = 4;
         dtPickerIntervalo.ValueChanged += dtPickerIntervalo_ValueChanged;
         // 
         // label9
         // 
         label9.AutoSize = true;
         label9.Location = new Point(340, 62);
         label9.Name = "label9";
         label9.Size = new Size(130, 13);
         label9.TabIndex = 15;
         label9.Text = "Intervalo atualização RSS";
         // 
         // txtTexto
         // 
         txtTexto.Location = new Point(15, 130);
         txtTexto.MaxLength = 8000;
         txtTexto.Multiline = true;
         txtTexto.Name = "txtTexto";
         txtTexto.ScrollBars = ScrollBars.Vertical;
         txtTexto.Size = new Size(464, 113);
         txtTexto.TabIndex = 20;
         txtTexto.KeyDown += ModificacaoKeyDown;
         txtTexto.KeyPress += ModificacaoKey;
         // 
         // label7
         // 
         label7.AutoSize = true;
         label7.Location = new Point(15, 113);
         label7.Name = "label7";
         label7.Size = new Size(34, 13);
         label7.TabIndex = 21;
         label7.Text = "Texto";
         // 
         // pagePrevTemp
         // 
         pagePrevTemp.Controls.Add(lblFonte);
         pagePrevTemp.Controls.Add(cbFontePrevisaoTempo);
         pagePrevTemp.Controls.Add(label14);
         pagePrevTemp.Controls.Add(cbCidades);
         pagePrevTemp.Controls.Add(label11);
         pagePrevTemp.Controls.Add(cbUF);
         pagePrevTemp.Controls.Add(dtPickerIntervaloPrevisaoTempo);
         pagePrevTemp.Controls.Add(label12);
         pagePrevTemp.Location = new Point(0, 0);
         pagePrevTemp.Name = "pagePrevTemp";
         pagePrevTemp.Size = new Size(507, 302);
         pagePrevTemp.TabIndex = 0;
         pagePrevTemp.Text = "Previsão do Tempo";
         // 
         // lblFonte
         // 
         lblFonte.AutoSize = true;
         lblFonte.Location = new Point(15, 14);
         lblFonte.Name = "lblFonte";
         lblFonte.Size = new Size(34, 13);
         lblFonte.TabIndex = 35;
         lblFonte.Text = "Fonte";
         // 
         // cbFontePrevisaoTempo
         // 
         cbFontePrevisaoTempo.DropDownStyle = ComboBoxStyle.DropDownList;
         cbFontePrevisaoTempo.FormattingEnabled = true;
         cbFontePrevisaoTempo.Items.AddRange(new object[] { "Cloud Prix" });
         cbFontePrevisaoTempo.Location = new Point(16, 30);
         cbFontePrevisaoTempo.Name = "cbFontePrevisaoTempo";
         cbFontePrevisaoTempo.Size = new Size(462, 21);
         cbFontePrevisaoTempo.TabIndex = 34;
         cbFontePrevisaoTempo.SelectedIndexChanged += cbFontePrevisaoTempo_SelectedIndexChanged;
         // 
         // label14
         // 
         label14.AutoSize = true;
         label14.Location = new Point(178, 54);
         label14.Name = "label14";
         label14.Size = new Size(40, 13);
         label14.TabIndex = 31;
         label14.Text = "Cidade";
         // 
         // cbCidades
         // 
         cbCidades.DropDownStyle = ComboBoxStyle.DropDownList;
         cbCidades.FormattingEnabled = true;
         cbCidades.Location = new Point(181, 70);
         cbCidades.Name = "cbCidades";
         cbCidades.Size = new Size(297, 21);
         cbCidades.TabIndex = 30;
         cbCidades.SelectedIndexChanged += cbCidades_SelectedIndexChanged;
         // 
         // label11
         // 
         label11.AutoSize = true;
         label11.Location = new Point(13, 54);
         label11.Name = "label11";
         label11.Size = new Size(40, 13);
         label11.TabIndex = 26;
         label11.Text = "Estado";
         // 
         // cbUF
         // 
         cbUF.DropDownStyle = ComboBoxStyle.DropDownList;
         cbUF.FormattingEnabled = true;
         cbUF.Location = new Point(16, 70);
         cbUF.Name = "cbUF";
         cbUF.Size = new Size(147, 21);
         cbUF.TabIndex = 23;
         cbUF.SelectedValueChanged += cbUF_SelectedValueChanged;
         // 
         // dtPickerIntervaloPrevisaoTempo
         // 
         dtPickerIntervaloPrevisaoTempo.Format = DateTimePickerFormat.Time;
         dtPickerIntervaloPrevisaoTempo.Location = new Point(16, 123);
         dtPickerIntervaloPrevisaoTempo.Name = "dtPickerIntervaloPrevisaoTempo";
         dtPickerIntervaloPrevisaoTempo.ShowUpDown = true;
         dtPickerIntervaloPrevisaoTempo.Size = new Size(147, 20);
         dtPickerIntervaloPrevisaoTempo.TabIndex = 24;
         dtPickerIntervaloPrevisaoTempo.ValueChanged += dtPickerIntervaloPrevisaoTempo_ValueChanged;
         // 
         // label12
         // 
         label12.AutoSize = true;
         label12.Location = new Point(15, 107);
         label12.Name = "label12";
         label12.Size = new Size(105, 13);
         label12.TabIndex = 25;
         label12.Text = "Intervalo atualização";
         // 
         // gbImagem
         // 
         gbImagem.Controls.Add(btLocaliza);
         gbImagem.Controls.Add(picImagemFundo);
         gbImagem.Dock = DockStyle.Right;
         gbImagem.Location = new Point(333, 0);
         gbImagem.Name = "gbImagem";
         gbImagem.Size = new Size(184, 150);
         gbImagem.TabIndex = 26;
         gbImagem.TabStop = false;
         gbImagem.Text = "Imagem de plano de fundo";
         // 
         // btLocaliza
         // 
         btLocaliza.Location = new Point(6, 116);
         btLocaliza.Name = "btLocaliza";
         btLocaliza.Size = new Size(172, 25);
         btLocaliza.TabIndex = 4;
         btLocaliza.Text = "Selecionar Arquivo...";
         btLocaliza.UseVisualStyleBackColor = true;
         btLocaliza.Click += btLocaliza_Click;
         // 
         // picImagemFundo
         // 
         picImagemFundo.BackColor = Color.White;
         picImagemFundo.BorderStyle = BorderStyle.FixedSingle;
         picImagemFundo.Location = new Point(6, 16);
         picImagemFundo.Name = "picImagemFundo";
         picImagemFundo.Size = new Size(172, 97);
         picImagemFundo.SizeMode = PictureBoxSizeMode.Zoom;
         picImagemFundo.TabIndex = 14;
         picImagemFundo.TabStop = false;
         picImagemFundo.Click += btLocaliza_Click;
         // 
         // flowLayoutPanel1
         // 
         flowLayoutPanel1.Location = new Point(145, 3);
         flowLayoutPanel1.Name = "flowLayoutPanel1";
         flowLayoutPanel1.Size = new Size(200, 100);
         flowLayoutPanel1.TabIndex = 2;
         // 
         // pnlDadosNoticia
         // 
         pnlDadosNoticia.Controls.Add(label1);
         pnlDadosNoticia.Controls.Add(txtDataAlteracao);
         pnlDadosNoticia.Controls.Add(txtCodigo);
         pnlDadosNoticia.Controls.Add(label2);
         pnlDadosNoticia.Controls.Add(cbTipoNoticia);
         pnlDadosNoticia.Controls.Add(label3);
         pnlDadosNoticia.Controls.Add(label4);
         pnlDadosNoticia.Controls.Add(txtTitulo);
         pnlDadosNoticia.Dock = DockStyle.Fill;
         pnlDadosNoticia.Location = new Point(0, 0);
         pnlDadosNoticia.Name = "pnlDadosNoticia";
         pnlDadosNoticia.Size = new Size(333, 150);
         pnlDadosNoticia.TabIndex = 2;
         // 
         // pnlDadosSuperior
         // 
         pnlDadosSuperior.Controls.Add(pnlDadosNoticia);
         pnlDadosSuperior.Controls.Add(gbImagem);
         pnlDadosSuperior.Location = new Point(0, 5);
         pnlDadosSuperior.Name = "pnlDadosSuperior";
         pnlDadosSuperior.Size = new Size(517, 150);
         pnlDadosSuperior.TabIndex = 27;
         // 
         // btnImportar
         // 
         btnImportar.Image = (Image)Properties.Resources.import;
         btnImportar.Location = new Point(533, 263);
         btnImportar.Name = "btnImportar";
         btnImportar.Size = new Size(75, 25);
         btnImportar.TabIndex = 9;
         btnImportar.Text = "Importar";
         btnImportar.TextImageRelation = TextImageRelation.ImageBeforeText;
         btnImportar.UseVisualStyleBackColor = true;
         btnImportar.Click += btnImportar_Click;
         // 
         // BtnExportar
         // 
         BtnExportar.Image = (Image)Properties.Resources.export;
         BtnExportar.Location = new Point(533, 234);
         BtnExportar.Name = "BtnExportar";
         BtnExportar.Size = new Size(75, 25);
         BtnExportar.TabIndex = 8;
         BtnExportar.Text = "Exportar";
         BtnExportar.TextImageRelation = TextImageRelation.ImageBeforeText;
         BtnExportar.UseVisualStyleBackColor = true;
         BtnExportar.Click += BtnExportar_Click;
         // 
         // frCadNoticias
         // 
         this.AutoScaleDimensions = new SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.CamposPesquisaAvancada = resources.GetString("$this.CamposPesquisaAvancada");
         this.ClientSize = new Size(617, 567);
         this.Controls.Add(this.btnImportar);
         this.Controls.Add(this.BtnExportar);
         this.Name = "frCadNoticias";
         this.Text = "Cadastro de Notícias";
         this.Load += new System.EventHandler(this.frCadNoticias_Load);
         this.Controls.SetChildIndex(this.pPesquisa, 0);
         this.Controls.SetChildIndex(this.navegacao, 0);
         this.Controls.SetChildIndex(this.pPrincipal, 0);
         this.Controls.SetChildIndex(this.BtnExportar, 0);
         this.Controls.SetChildIndex(this.btnImportar, 0);
         pPrincipal.ResumeLayout(false);
         pPesquisa.ResumeLayout(false);
         pPesquisa.PerformLayout();
         ((ISupportInitialize)errorProvider).EndInit();
         xtraTabControl1.ResumeLayout(false);
         pageNoticias.ResumeLayout(false);
         pageNoticias.PerformLayout();
         grpVelocidade.ResumeLayout(false);
         grpVelocidade.PerformLayout();
         grpRSS.ResumeLayout(false);
         grpRSS.PerformLayout();
         pagePrevTemp.ResumeLayout(false);
         pagePrevTemp.PerformLayout();
         gbImagem.ResumeLayout(false);
         ((ISupportInitialize)picImagemFundo).EndInit();
         pnlDadosNoticia.ResumeLayout(false);
         pnlDadosNoticia.PerformLayout();
         pnlDadosSuperior.ResumeLayout(false);
         ResumeLayout(false);
         PerformLayout();
      }
      #endregion
   }
}
