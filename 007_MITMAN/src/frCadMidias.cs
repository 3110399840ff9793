/*
 * Keeps a form's media register (image, video, music, music list, image URL, video URL) in step
 * with the `midia` record component that the navigation bar drives, and previews the stored file
 * or URL with a picture box or a LibVLC video view. The bar's events frame each operation.
 * `AposIncluir` unlocks the type, `AntesDeSalvar` validates and copies the controls into
 * `midia.Entidade`, and `AposSalvar` reloads the screen and notifies the players.
 * `OnBotaoExcluirPressionado` keeps the record that `AposExcluir` then uses to delete its files.
 * Between choosing a file or URL and saving, the pending content lives in `caminhoArquivoASalvar`.
 * Video previews read from streams held in fields, and `DisposeVideoStreams` releases them after
 * replacing the player. Export writes one zip per media holding its rows as XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using WMPLib;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns.VO;
using Alnolor.Componentes.Logger;
using System.IO;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using System.Reflection;
using Alnolor.MIT.Comuns.GradeLight;
using Alnolor.MIT.MobileLib.GradeLight;
using System.Data.SqlClient;
using System.Threading;
using System.Net;
using LibVLCSharp.Shared;
using Alnolor.MIT.Comuns.Helpers;


namespace MIT_MAN
{
    public partial class frCadMidias : Alnolor.MIT.Comuns.Telas.frCadastroPadrao
    {
        /// <summary>
        /// Size limits used to grade previews: images up to 1920x1080 and videos up to 1280x720
        /// count as fine. Double those values marks the edge between the orange and red warnings.
        /// </summary>
        private struct CONSTANTES
        {
            public const int LARGURA_MAXIMA_IMAGEM_PLAYER_ANDROID = 1920;
            public const int ALTURA_MAXIMA_IMAGEM_PLAYER_ANDROID = 1080;

            public const int LARGURA_MAXIMA_VIDEO_PLAYER_ANDROID = 1280;
            public const int ALTURA_MAXIMA_VIDEO_PLAYER_ANDROID = 720;
        }
        
        /// <summary>
        /// Shown in `navegacao_AntesDeSalvar` for every type except music list, so that it stays up
        /// while the component writes the file. It is disposed in the `finally` of
        /// `navegacao_AposSalvar`.
        /// </summary>
        private frWaitScreen formwaitGravacaoMidia;
        /// <summary>
        /// Filled through the out parameters of `ArquivoMidia.ObtemArquivoVideo` when a stored
        /// video is loaded. They feed the player, so they must outlive the loading method, and only
        /// `DisposeVideoStreams` releases them.
        /// </summary>
        private MemoryStream videoStream;
        private StreamMediaInput mediaStream;
        /// <summary>
        /// Songs edited in the association dialog. Null means the dialog has not been opened since
        /// the last save or ignore, and in that case the save does not touch `midia.ListaDeMusica`.
        /// </summary>
        private List<ItemListaMusicaVO> listaMusica { get; set; }
        /// <summary>
        /// Local path picked with `btLocaliza` or URL accepted by a preview; empty means no new
        /// content. The save reads it to decide whether a new record has content and whether to
        /// measure duration and resolution.
        /// </summary>
        private string caminhoArquivoASalvar = string.Empty;
        /// <summary>
        /// The record shown when Excluir was pressed, whose file is removed after the deletion.
        /// </summary>
        private MidiaVO midiaExcluida;

        /// <summary>
        /// The designer leaves `videoPreview.MediaPlayer` null, so the player is attached here,
        /// after `InitializeComponent`, using the shared `MidiaLibHelper.LibVlc` instance.
        /// </summary>
        public frCadMidias()
        {            
            
            InitializeComponent();

            videoPreview.MediaPlayer = new MediaPlayer(MidiaLibHelper.LibVlc);             
        }

        #region EVENTOS DE CADASTRO
        /// <summary>
        /// Runs when the component has no record to show. It clears every field, returns the type
        /// to its first item (Imagem) with the image layout, and stops any video still playing.
        /// </summary>
        private void midia_OnCadastroVazio(object sender, EventArgs e)
        {
            txtCodigoMidia.Text = string.Empty;
            txtDescricaoMidia.Text = string.Empty;            
            picPreview.Image = null;
            cbTipoMidia.Text = string.Empty;
            caminhoArquivoASalvar = string.Empty;
            lblDimensoes.Text = string.Empty;
            lblResolucao.Text = string.Empty;            
            cbTipoMidia.SelectedIndex = 0;
            ConfiguraVisibilidadeElementosImagem();
            DisposeVideoStreams();
        }

        /// <summary>
        /// Copies the current record of `midia` into the controls and rebuilds the preview from
        /// scratch. The type combo is locked because an existing record keeps its type. The pending
        /// path is cleared, so a save without a new pick keeps the stored file.
        /// </summary>
        private void AtualizaInterface()
        {
            errorProvider.Clear();
            
            txtCodigoMidia.Text = midia.Codigo;
            txtDataAlteracaoMidia.Text = midia.Entidade.Data.ToString("dd/MM/yyyy - HH:mm:ss");
            txtDescricaoMidia.Text = midia.Entidade.Descricao;
            // The combo's item order is taken as the `TipoMidia` numbering, so index and enum are
            // cast into each other throughout the form.
            cbTipoMidia.SelectedIndex = (int)midia.Entidade.Tipo;
            cbTipoMidia.Enabled = false;
            caminhoArquivoASalvar = string.Empty;
            picPreview.Image = null;
            lblDimensoes.Text = string.Empty;
            lblResolucao.Text = string.Empty;

            DisposeVideoStreams();

            // URL records may have no stored file id, so they are previewed whether or not
            // `IdArquivo` is set. `|` evaluates both sides, which gives the same result as `||`
            // here.
            bool IsMidiaUrl = cbTipoMidia.SelectedIndex == (int)TipoMidia.VideoUrl || cbTipoMidia.SelectedIndex == (int)TipoMidia.ImagemUrl;

            if (midia.Entidade.IdArquivo > 0 | IsMidiaUrl)
            {

                switch (midia.Entidade.Tipo)
                {
                    case TipoMidia.Imagem:
                        Image imagemOriginal = ArquivoMidia.ObtemArquivoImagem(midia.Entidade.IdArquivo, InformacoesMIT.LojaLogadaConnectionString);
                        ConfiguraVisibilidadeElementosImagem();                        
                        AtualizaImagem(imagemOriginal);
                        break;
                    case TipoMidia.Video:
                        // The streams come back through out parameters into the fields, so they
                        // stay alive while the player reads them. They were emptied by the
                        // `DisposeVideoStreams` call just above.
                        LibVLCSharp.Shared.Media video = ArquivoMidia.ObtemArquivoVideo(midia.Entidade.IdArquivo, MidiaLibHelper.LibVlc, InformacoesMIT.LojaLogadaConnectionString, out videoStream, out mediaStream);
                        ConfiguraVisibilidadeElementosVideo(midia.Entidade);
                        AtualizaVideo(video);                        
                        break;
                    case TipoMidia.ImagemUrl:
                        // The URL is read by the record's `Sequencial`. A successful preview also
                        // writes it back into `txtURL` and `caminhoArquivoASalvar`, so a later
                        // save stores the same URL again in `Local`.
                        string urlImagem = FuncoesGerais.ObtemUrlImagemVideo(midia.Entidade.Sequencial, InformacoesMIT.LojaLogadaConnectionString);
                        AtualizaPreviewImagem(urlImagem);
                        break;
                    case TipoMidia.VideoUrl:
                        string urlVideo = FuncoesGerais.ObtemUrlImagemVideo(midia.Entidade.Sequencial, InformacoesMIT.LojaLogadaConnectionString);
                        AtualizaPreviewVideo(urlVideo);
                        break;
                    // Music and music-list records that have a file id get the placeholder
                    // picture; they have no real preview.
                    default:
                        picPreview.Image = Properties.Resources.sem_imagem;
                        ConfiguraVisibilidadeElementosImagem();                        
                        break;
                }

            }
        }

        /// <summary>
        /// The ":no-audio" option keeps the preview silent. It plays in whichever player
        /// `videoPreview` holds at the moment, which `DisposeVideoStreams` may have just recreated.
        /// </summary>
        private void AtualizaVideo(Media video)
        {            
            video.AddOption(":no-audio");

            videoPreview.MediaPlayer.Play(video);
            
        }

        /// <summary>
        /// Shows the image and grades both its pixel size and its horizontal dpi, colouring each
        /// label and setting its tooltip. With the format " #.0", a 96 dpi image shows " 96.0 dpi"
        /// in light green.
        /// </summary>
        private void AtualizaImagem(Image imagem)
        {
            picPreview.Image = imagem;
            lblDimensoes.Text = string.Format("{0} x {1}", imagem.Width, imagem.Height);
            lblResolucao.Text = string.Format("{0: #.0} dpi", imagem.HorizontalResolution);

            string Msg = string.Empty;
            Color cor = this.GraduacaoResolucao(imagem.HorizontalResolution, out Msg);
            lblResolucao.BackColor = cor;
            toolTip1.SetToolTip(lblResolucao, Msg);
            Msg = string.Empty;
            cor = this.GraduaDimensoesImagem(imagem.Width, imagem.Height,out Msg);
            toolTip1.SetToolTip(lblDimensoes, Msg);
            lblDimensoes.BackColor = cor;
        }

        private void midia_OnDadoAtualizado(object sender, EventArgs e)
        {
            AtualizaInterface();
        }

        private void midia_OnErroConexao(object sender, EventArgs e)
        {
            this.ErroConexao();
        }

        /// <summary>
        /// Looks the code up by the component's key. On a miss it reloads the previous code so the
        /// screen keeps showing the record it had, then warns. In either case the bar is refreshed
        /// to match.
        /// </summary>
        public override void PesquisaCodigo(string Codigo)
        {
            string CodigoOld = midia.Codigo;
            if (!midia.Localiza(midia.Chave, Codigo, null))
            {
                midia.Localiza(midia.Chave, CodigoOld, null);
                System.Windows.Forms.MessageBox.Show("Código não encontrado!!!", "Erro");
            }

            this.navegacao.EstadoNavegacao();
        }
        /// <summary>
        /// The typed text is parsed and padded to six digits, so "42" searches "000042". Text that
        /// is not numeric, or too large for an int, lands in the catch as an invalid code.
        /// </summary>
        private void btnProcurar_Click(object sender, EventArgs e)
        {
            try
            {
                int Codigo = Convert.ToInt32(this.txtPesquisa.Text);
                PesquisaCodigo(string.Format("{0:000000}", Codigo));
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Código inválido!!!", "Erro");
            }
        }
        #endregion

        #region EVENTOS DE BOTÕES GERAIS
        /// <summary>
        /// Lets the user pick the file for the selected type. The dialog filter depends on that
        /// type; any type other than image or video gets the MP3 filter, and the button is hidden
        /// for music list and URL types.
        /// </summary>
        private void btLocaliza_Click(object sender, EventArgs e)
        {            
            OpenFileDialog pesquisa = new OpenFileDialog();
            TipoMidia tipo = (TipoMidia)cbTipoMidia.SelectedIndex;

            if (tipo == TipoMidia.Imagem)
                pesquisa.Filter = "Imagens (*.JPG, *.BMP)|*.JPG;*.BMP";
            else if (tipo == TipoMidia.Video)
                pesquisa.Filter = "Vídeos (*.AVI;*.DIVX;*.MPEG;*.MPG;*.WMV;*.MP4)|*.AVI;*.DIVX;*.MPEG;*.MPG;*.WMV;*.MP4";
            else
                pesquisa.Filter = "Músicas (*.MP3;)|*.MP3";
            
            if (pesquisa.ShowDialog() == DialogResult.OK)
            {

                caminhoArquivoASalvar = pesquisa.FileName;
                // The limit is 536870912 bytes (512 × 1024 × 1024). Both rejections empty the
                // pending path, so the next save will not use the refused file.
                long fileSize = new FileInfo(caminhoArquivoASalvar).Length;

                if (fileSize > 536870912)
                {
                    caminhoArquivoASalvar = string.Empty;
                    MessageBox.Show("O tamanho máximo de arquivo permitido é de 500mb.", "Arquivo muito grande", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (!FuncoesGerais.ExisteEspacoDisponivelParaMidiaNoBanco(fileSize))
                {
                    caminhoArquivoASalvar = string.Empty;
                    MessageBox.Show("Não há espaco disponível no banco de dados para armazenar este arquivo. Tente liberar espaço apagando mídias que não utiliza mais. ", "Arquivo muito grande", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                

                // Images are previewed directly. Video resolution is read before
                // `ConfiguraVisibilidadeElementosVideo` so that it can grade `Largura`/`Altura`.
                // Music gets no preview.
                if (tipo == TipoMidia.Imagem)                
                    AtualizaImagem(Image.FromFile(caminhoArquivoASalvar));
                else if (tipo == TipoMidia.Video)
                {
                    Media video = new Media(MidiaLibHelper.LibVlc, caminhoArquivoASalvar, LibVLCSharp.Shared.FromType.FromPath);
                    ConfiguraResolucaoVideoEntidade(caminhoArquivoASalvar);
                    ConfiguraVisibilidadeElementosVideo(midia.Entidade);
                    AtualizaVideo(video);
                }

                // Picking a file counts as an edit, which enables saving.
                navegacao.EstadoInsercaoEdicao();
            }
        }
        #endregion        

        #region EVENTOS DE MIDIA
        /// <summary>
        /// Returns the media length in whole seconds, read through Windows Media Player. A video
        /// ending in ".mp4" returns 0 without being opened; the comparison is case-sensitive, so
        /// ".MP4" is opened. Any failure also yields 0.
        /// </summary>
        private int CalculaTempoMidia(string video, TipoMidia tipo)
        {
            Cursor.Current = Cursors.WaitCursor;
            int tempo;
            string Msg = string.Empty;

            if (tipo == TipoMidia.Video)
            {
                string extensao = Path.GetExtension(video);
                if (extensao == ".mp4")
                    return 0;
            }

            if (tipo == TipoMidia.Musica)                
                Msg = "Aguarde, calculando tempo da música...";            
            else           
                Msg = "Aguarde, calculando tempo do vídeo...";
            
            
            using (frWaitScreen wait = new frWaitScreen(Msg))
            {
                Application.DoEvents();
                try
                {
                    // The form is disabled while `DoEvents` pumps messages, so clicks and keys
                    // cannot reach it during the wait loop.
                    this.Enabled = false;                    
                    wait.Show();
                    WindowsMediaPlayerClass tempPlayer = new WindowsMediaPlayerClass();
                    tempPlayer.URL = video;

                    // Busy-waits, pumping messages, until the player reports the media open or a
                    // playlist with no media.
                    while (tempPlayer.openState != WMPOpenState.wmposMediaOpen && tempPlayer.openState != WMPOpenState.wmposPlaylistOpenNoMedia)
                        Application.DoEvents();

                    tempPlayer.close();
                    // The cast drops the fraction, so 12.8 seconds is stored as 12.
                    tempo = (int)tempPlayer.currentItem.duration;
                }
                catch
                {
                    tempo = 0;
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                    this.Enabled = true;
                }
            }

            return tempo;
        }

        /// <summary>
        /// Opens the file the same way as `CalculaTempoMidia` and writes the source width and
        /// height into `midia.Entidade`. On any failure both become 0, which the video layout then
        /// shows as "-".
        /// </summary>
        private void ConfiguraResolucaoVideoEntidade(string video)
        {
            Cursor.Current = Cursors.WaitCursor;

            string Msg = string.Empty;
            Msg = "Aguarde, calculando tempo do vídeo...";
            

            using (frWaitScreen wait = new frWaitScreen(Msg))
            {
                Application.DoEvents();
                try
                {
                    this.Enabled = false;                    
                    wait.Show();
                    WindowsMediaPlayerClass tempPlayer = new WindowsMediaPlayerClass();
                    tempPlayer.URL = video;

                    while (tempPlayer.openState != WMPOpenState.wmposMediaOpen && tempPlayer.openState != WMPOpenState.wmposPlaylistOpenNoMedia)
                        Application.DoEvents();

                    tempPlayer.close();                    
                    midia.Entidade.Largura = tempPlayer.currentItem.imageSourceWidth;
                    midia.Entidade.Altura = tempPlayer.currentItem.imageSourceHeight;
                }
                catch
                {
                    midia.Entidade.Largura = 0;
                    midia.Entidade.Altura = 0;
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                    this.Enabled = true;
                }
            }
        }

        #endregion

        #region EVENTOS DE NAVEGAÇÃO
        /// <summary>
        /// Validation stops at the first problem, in this order: empty description, no type, then a
        /// new record without content. Each failure sets `CancelaProximaAcao`, which stops the
        /// save. The video streams are released before validation, so the preview stops even when
        /// the save is refused.
        /// </summary>
        private void navegacao_AntesDeSalvar(object sender, EventArgs e)
        {
            this.errorProvider.Clear();
            DisposeVideoStreams();
            if (this.txtDescricaoMidia.Text.Trim() == string.Empty)
            {
                this.errorProvider.SetError(this.txtDescricaoMidia, "Campo de preenchimento obrigatório.");
                this.navegacao.CancelaProximaAcao = true;
                this.txtDescricaoMidia.Focus();
            }
            else if (this.cbTipoMidia.SelectedIndex == -1)
            {
                this.errorProvider.SetError(this.cbTipoMidia, "Campo de preenchimento obrigatório.");
                this.navegacao.CancelaProximaAcao = true;
                this.cbTipoMidia.Focus();
            }
            else
            {
                // `Sequencial` 0 means the record has never been saved. Such a record needs a file
                // path or an accepted URL, unless it is a music list, whose content is the song
                // association.
                bool novoArquivo = midia.Entidade.Sequencial == 0;
                if (novoArquivo && String.IsNullOrEmpty(caminhoArquivoASalvar) && cbTipoMidia.SelectedIndex != (int)TipoMidia.ListaMusica)
                {
                    this.errorProvider.SetError(this.flLayoutBotoes, "Campo de preenchimento obrigatório.");
                    this.navegacao.CancelaProximaAcao = true;
                    this.btLocaliza.Focus();
                }
                else
                {
                    if (cbTipoMidia.SelectedIndex != (int)TipoMidia.ListaMusica)
                    {
                        // The short sleep after `DoEvents` gives the wait screen a chance to paint
                        // before the blocking save starts.
                        formwaitGravacaoMidia = new frWaitScreen("Gravando e criando cache da mídia...");
                        formwaitGravacaoMidia.Show();
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }

                    // URL types store the address itself in `Local`. File types hand the path to
                    // the component in `CaminhoDeOrigemArquivoMidia`, and that path is empty when
                    // no new file was picked.
                    if (cbTipoMidia.SelectedIndex == (int)TipoMidia.VideoUrl | cbTipoMidia.SelectedIndex == (int)TipoMidia.ImagemUrl)
                    {
                        midia.Entidade.Local = caminhoArquivoASalvar;
                    }
                    else
                    {
                        midia.CaminhoDeOrigemArquivoMidia = caminhoArquivoASalvar;
                    }


                    midia.Codigo = this.txtCodigoMidia.Text;
                    midia.Entidade.Descricao = this.txtDescricaoMidia.Text;
                    midia.Entidade.Tipo = (TipoMidia)cbTipoMidia.SelectedIndex;

                    // For video and music with a new file, both the duration and the resolution
                    // are measured; the resolution is read for music too. Every other type stores
                    // duration 0.
                    if (midia.Entidade.Tipo == TipoMidia.Video || midia.Entidade.Tipo == TipoMidia.Musica)
                    {
                        // An existing record saved without a new file keeps its stored duration and size.
                        if (!String.IsNullOrEmpty(caminhoArquivoASalvar))
                        {
                            midia.Entidade.Duracao = CalculaTempoMidia(caminhoArquivoASalvar, midia.Entidade.Tipo);
                            ConfiguraResolucaoVideoEntidade(caminhoArquivoASalvar);
                        }
                    }
                    else
                        midia.Entidade.Duracao = 0;

                    // A music list takes the edited songs only when the dialog was opened. Every
                    // other type clears the list.
                    if (midia.Entidade.Tipo == TipoMidia.ListaMusica)
                    {                        
                       if (listaMusica != null)
                            midia.ListaDeMusica = listaMusica;                            
                    }
                    else
                        midia.ListaDeMusica = null;                 
                }
            }
        }

        /// <summary>
        /// Export and import are offered for every type except music list; with no type selected
        /// (-1) they are shown.
        /// </summary>
        private void HabilitaBotoesExportacaoImportacao()
        {
            if (cbTipoMidia.SelectedIndex != (int)TipoMidia.ListaMusica)
            {
                BtnExportar.Visible = true;
                btnImportar.Visible = true;
            }
            else
            {
                BtnExportar.Visible = false;
                btnImportar.Visible = false;
            }
        }
        #endregion

        #region EVENTOS DOS CONTROLES
        /// <summary>
        /// Delete does not raise `KeyPress`, so it is caught here to put the form into edit state.
        /// </summary>
        private void ModificacaoKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.navegacao.EstadoInsercaoEdicao();
            }
        }

        /// <summary>
        /// Any character typed in a watched control puts the form into edit state.
        /// </summary>
        private void ModificacaoKey(object sender, KeyPressEventArgs e)
        {
            this.navegacao.EstadoInsercaoEdicao();
        }

        private void ModificacaoClick(object sender, EventArgs e)
        {
            this.navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// A true result from `FazValidacoesCodigo` cancels the focus change. A valid, non-blank
        /// code is padded to six digits, so "7" becomes "000007".
        /// </summary>
        private void txtCodigoMidia_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = FazValidacoesCodigo(midia, txtCodigoMidia, errorProvider);

            if (!e.Cancel && txtCodigoMidia.Text.Trim() != String.Empty)
            {
                txtCodigoMidia.Text = string.Format("{0:000000}", Convert.ToInt32(txtCodigoMidia.Text));
            }
        }

        /// <summary>
        /// Runs only for text longer than 6 characters. Answering Yes abandons the edit through
        /// `FazIgnorar` and returns false. Answering No marks the field and returns true, which
        /// keeps focus there.
        /// </summary>
        private bool CodigoExecedeuTamanho()
        {
            bool res = false;
            if (this.txtCodigoMidia.Text.Length > 6)
            {
                if (MessageBox.Show("Limite de códigos excedidos Deseja ignorar?", "Erro", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    this.navegacao.FazIgnorar();
                else
                {
                    this.errorProvider.SetError(txtCodigoMidia, "Limite de códigos excedidos");
                    res = true;
                }
           }
           return res;
        }

        /// <summary>
        /// The key is checked first. The length rule applies only when the key passes and the bar
        /// is not in `Visualizacao`.
        /// </summary>
        private bool FazValidacoesCodigo(Alnolor.MIT.Comuns.Midia midia, TextBox txtCodigoMidia, ErrorProvider errorProvider)
        {
            bool res = ValidaChave(midia, txtCodigoMidia, errorProvider, true);
            if (!res &&
                !(this.navegacao.StatusNavegacao == StatusNavegacao.Visualizacao))
                res = CodigoExecedeuTamanho();
            return res;
        }

        /// <summary>
        /// Once validated, the code can no longer be edited.
        /// </summary>
        private void txtCodigoMidia_Validated(object sender, EventArgs e)
        {
            txtCodigoMidia.Enabled = false;
        }
        #endregion        

        #region EVENTOS DE NAVEGAÇÃO
        /// <summary>
        /// Reloads the saved record and drops the edited song list. Only the two file types and the
        /// two URL types map to a `TipoConteudoLight`; music and music list pass the value -1 to
        /// `AtualizaMitPeloConteudoStatic`. The wait screen is disposed even if the refresh throws.
        /// </summary>
        private void navegacao_AposSalvar(object sender, EventArgs e)
        {
            try
            {
                AtualizaInterface();
                listaMusica = null;
                TipoConteudoLight tipo = (TipoConteudoLight)(-1);
                switch (midia.Entidade.Tipo)
                {
                    case TipoMidia.Video:{
                            tipo = TipoConteudoLight.Video;
                            break;}
                    case TipoMidia.Imagem:{
                            tipo = TipoConteudoLight.Imagem;
                            break;}
                    case TipoMidia.ImagemUrl:{
                            tipo = TipoConteudoLight.ImagemUrl;
                            break;}
                    case TipoMidia.VideoUrl:{
                            tipo = TipoConteudoLight.VideoUrl;
                            break;}
                }

                MITPlayerLight.AtualizaMitPeloConteudoStatic(midia.Entidade.Sequencial, tipo);
            }
            finally
            {
                if (formwaitGravacaoMidia != null)
                    formwaitGravacaoMidia.Dispose();
            }
        }

        /// <summary>
        /// Discards everything pending from the abandoned edit: errors, chosen path, song list and
        /// video playback. The type combo is locked again.
        /// </summary>
        private void navegacao_AposIgnorar(object sender, EventArgs e)
        {
            this.errorProvider.Clear();
            caminhoArquivoASalvar = string.Empty;
            this.cbTipoMidia.Enabled = false;
            this.listaMusica = null;
            DisposeVideoStreams();
        }

        /// <summary>
        /// The type can be chosen only on a new record; `AtualizaInterface` locks it again once a
        /// record is loaded.
        /// </summary>
        private void navegacao_AposIncluir(object sender, EventArgs e)
        {
            this.cbTipoMidia.Enabled = true;
        }

        #endregion

        /// <summary>
        /// On the first open since the last save, `listaMusica` is null. It becomes an empty list,
        /// `fazPesquisa` turns false, and the stored songs are loaded with `CarregaListaMusica`. On
        /// later opens the list is not null, `fazPesquisa` stays true, and the list already edited
        /// is handed back unchanged.
        /// </summary>
        private void btAssociarMusicas_Click(object sender, EventArgs e)
        {
            bool fazPesquisa = true;

            using (frAssociarMusicas frmMusAssoc = new frAssociarMusicas())
            {
                if (listaMusica == null)
                {
                    listaMusica = new List<ItemListaMusicaVO>();
                    fazPesquisa = false;
                }

                if (listaMusica.Count <= 0 && !fazPesquisa)
                    listaMusica = midia.CarregaListaMusica();

                frmMusAssoc.ListaDeMusica = listaMusica;

                frmMusAssoc.ShowDialog();

                navegacao.EstadoInsercaoEdicao();
            }                        
        }

        private void txtURL_Leave(object sender, EventArgs e)
        {
            // The URL the user typed (his keys put the screen in edit state) is previewed once he leaves the box. A
            // loaded record's URL is previewed by the load itself.
            if (navegacao.StatusNavegacao == StatusNavegacao.Visualizacao)
                return;

            // Only the two URL types preview on leave; other types ignore the box.
            if (cbTipoMidia.SelectedIndex == (int)TipoMidia.VideoUrl)
                AtualizaPreviewVideo(txtURL.Text);
            else if (cbTipoMidia.SelectedIndex == (int)TipoMidia.ImagemUrl)
                AtualizaPreviewImagem(txtURL.Text);
        }

        /// <summary>
        /// Accepts a URL only if it ends in a video extension, with case ignored. "…/clip.MP4"
        /// passes, but an address followed by a query string does not. When the media is created,
        /// the URL becomes the pending content. An error is logged and shown, and the pending value
        /// is left as it was.
        /// </summary>
        private void AtualizaPreviewVideo(string url)
        {
            string[] extensoesValidas = { ".mp4", ".avi", ".divx", ".mpg", ".mpeg" };

            if (!string.IsNullOrEmpty(url) && extensoesValidas.Any(extensao => url.EndsWith(extensao, StringComparison.OrdinalIgnoreCase)))
            {               
                try
                {                    
                    LibVLCSharp.Shared.Media video = new LibVLCSharp.Shared.Media(MidiaLibHelper.LibVlc, url, FromType.FromLocation);                                            
                    ConfiguraVisibilidadeElementosVideo(midia.Entidade);
                    AtualizaVideo(video);
                    // `ConfiguraVisibilidadeElementosVideo` hides the URL box and label, so they
                    // are shown again here for the URL type.
                    txtURL.Visible = true;
                    lbURL.Visible = true;

                    txtURL.Text = url;
                    caminhoArquivoASalvar = url;
                }
                catch ( Exception e)
                {
                    Logger.GeraLog(CategoriaLogAplicacao.Erro, e, typeof(FuncoesGerais).ToString(), MethodBase.GetCurrentMethod().Name, InformacoesMIT.ObtemIdUserLogado(), null);
                    MessageBox.Show("Ocorreu um erro ao tentar obter o vídeo da URL fornecida.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("A URL fornecida não possui uma extensão de vídeo válida.", "Extensão Inválida", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Downloads the whole image with `WebClient`, decodes it and grades it as a local image.
        /// Only success sets the pending content. A download or decode error, or a URL without an
        /// image extension, leaves the placeholder picture.
        /// </summary>
        private void AtualizaPreviewImagem(string url)
        {
            string[] extensoesValidas = { ".jpg", ".jpeg", ".png", ".bmp" };

            if (!string.IsNullOrEmpty(url) && extensoesValidas.Any(extensao => url.EndsWith(extensao, StringComparison.OrdinalIgnoreCase)))
            {
                try
                {                    
                    using (WebClient WebClient = new WebClient())
                    {
                        byte[] imagemBytes = WebClient.DownloadData(url);
                        using (MemoryStream memoryStream = new MemoryStream(imagemBytes))
                        {
                            Image imagem = Image.FromStream(memoryStream);                            
                            AtualizaImagem(imagem);
                            txtURL.Text = url;
                            caminhoArquivoASalvar = url;
                        }
                    }

                    
                    
                }
                catch (Exception ex)
                {
                    Logger.GeraLog(CategoriaLogAplicacao.Erro, ex, typeof(FuncoesGerais).ToString(), MethodBase.GetCurrentMethod().Name, InformacoesMIT.ObtemIdUserLogado(), null);
                    MessageBox.Show("Ocorreu um erro ao tentar obter a imagem da URL fornecida.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    picPreview.Image = Properties.Resources.sem_imagem;
                }
            }
            else
            {
                MessageBox.Show("A URL fornecida não possui uma extensão de imagem válida.", "Extensão Inválida", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                picPreview.Image = Properties.Resources.sem_imagem;
            }

        }

        /// <summary>
        /// Rebuilds the layout for the new type. Video and image have their own layouts; every
        /// other index, including music and -1, goes through the URL layout, which hides all of it
        /// except for URL types. Music and music list hide the preview panel. `btLocaliza` shows
        /// for image, video and music, and also at -1.
        /// </summary>
        private void cbTipoMidia_SelectedIndexChanged(object sender, EventArgs e)
        {
            HabilitaBotoesExportacaoImportacao();

            bool listaMusicaEscolhida = cbTipoMidia.SelectedIndex == (int)TipoMidia.ListaMusica;
            bool ehPreviewImagem = cbTipoMidia.SelectedIndex == (int)TipoMidia.Imagem || cbTipoMidia.SelectedIndex == (int)TipoMidia.Video || cbTipoMidia.SelectedIndex == (int)TipoMidia.ImagemUrl || cbTipoMidia.SelectedIndex == (int)TipoMidia.VideoUrl;
            bool ehUrl = (cbTipoMidia.SelectedIndex == (int)TipoMidia.ImagemUrl || cbTipoMidia.SelectedIndex == (int)TipoMidia.VideoUrl);

            if (cbTipoMidia.SelectedIndex == (int)TipoMidia.Video)
                ConfiguraVisibilidadeElementosVideo(midia.Entidade);

            else if (cbTipoMidia.SelectedIndex == (int)TipoMidia.Imagem)
                ConfiguraVisibilidadeElementosImagem();
            else
                ConfiguraVisibilidadeElementosURL();

            btLocaliza.Visible = !(listaMusicaEscolhida) && !(ehUrl);
            btAssociarMusicas.Visible = listaMusicaEscolhida;
            pnlPreview.Visible = ehPreviewImagem;                        
            flLayoutBotoes.Update();
            
        }

        /// <summary>
        /// Skipped in the designer. The advanced search shows code, description and a type name
        /// built by a SQL CASE over the values 0 to 3, so URL types show no type name.
        /// </summary>
        private void frCadMidias_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                ToolTip tt = new ToolTip();
                tt.SetToolTip(btnAjuda, "Clique aqui para verificar as mídias compativéis com cada tipo de Player.");

                this.CamposPesquisaAvancada = "MID_CODIGO [Código],MID_DESCRICAO [Descrição], CASE(MID_TIPO) WHEN 0 THEN 'Imagem' WHEN 1 THEN 'Vídeo' WHEN 2 THEN 'Música' WHEN 3 THEN 'Lista de Música' END [Tipo]";

                this.txtCodigoMidia.KeyPress -= FuncoesFormularios.txtCodigo_KeyPress;
                this.txtCodigoMidia.KeyPress += FuncoesFormularios.txtCodigo_KeyPress;//Feito isso para garantir que o evento seja adicionado apenas uma vez


                // Enables or disables the bar's buttons according to the user's access to media
                // recording.
                ConfiguraBotoes(TipoAcessoEnum.MultimidiaGravacao); //Configura botões de acesso padrão| se necessário sobreescreva o método   
            }

            
        }

        private void navegacao_AposExcluir(object sender, EventArgs e)
        {            
                // The bar has already moved to the first record, so the deleted one is the copy
                // kept when Excluir was pressed.
                RemoverArquivo(midiaExcluida);                
        }

        /// <summary>
        /// The file name is built as "&lt;bank&gt;_&lt;Sequencial&gt;&lt;extension of Local&gt;",
        /// for example "&lt;bank&gt;_15.jpg" for Sequencial 15 and Local "a.jpg", inside
        /// `FuncoesGerais.CaminhoPastaMidias`. The file row is deleted first by `IdArquivo`, then
        /// the local copy, then each player's copy. When the local copy does not exist, the method
        /// returns there and the player folders are not visited.
        /// </summary>
        private void RemoverArquivo(MidiaVO midiaExcluida)
        {

            bool isErroRemocao = false;
            string caminhoArquivo = string.Empty;

            using (frWaitScreen wait = new frWaitScreen("Excluindo arquivo de mídia..."))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    wait.Show();
                    Application.DoEvents();

                    string caminhoPastaMidias = FuncoesGerais.CaminhoPastaMidias;

                    string extensaoArquivo = Path.GetExtension(midiaExcluida.Local);

                    caminhoArquivo = Path.Combine(caminhoPastaMidias, string.Format("{0}_{1}{2}", FuncoesGerais.ObtemNomeBancoLojaFormatado(), midiaExcluida.Sequencial, extensaoArquivo));
                                        
                    using (ArquivoMidia ArquivoMidia = new ArquivoMidia())
                    {
                        ArquivoMidia.Chave = "ARQ_SEQUENCIAL";
                        // The row is located by key before deleting; a missing row skips the
                        // deletion without error.
                        if (ArquivoMidia.Localiza(midiaExcluida.IdArquivo, null))
                        {
                            ArquivoMidia.Codigo = midiaExcluida.IdArquivo.ToString();
                            ArquivoMidia.Exclui();
                        }
                    }

                    //Tentando apagar arquivo local
                    if (!File.Exists(caminhoArquivo))
                        return;                    
                    File.Delete(caminhoArquivo);
                    
                    //Tentando apagar arquivo da pasta do player
                    ApagarArquivoPastaPlayer(string.Format("{0}_{1}{2}", FuncoesGerais.ObtemNomeBancoLojaFormatado(), midiaExcluida.Sequencial, extensaoArquivo));
                }
                catch (Exception)
                {

                    // Any failure along the way shows the local path and writes a text log. The
                    // deletion itself is not undone.
                    isErroRemocao = true;
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }

            if (isErroRemocao)
            {
                string Msg = "Não foi possível excluir o arquivo de mídia da pasta local do website.\nVocê poderá fazer isto manualmente se necessário.\nO arquivo pode estar em uso \nou seu usuário pode não ter permissão.\n" + caminhoArquivo;
                MessageBox.Show(Msg, "Arquivo do mídia não pode ser excluído", MessageBoxButtons.OK, MessageBoxIcon.Information);
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Msg, CategoriaLogAplicacao.Aviso, "");
            }
        }

        /// <summary>
        /// For each registered player, builds the path by plain concatenation: executable folder +
        /// `PastaWebPlayer` + MAC address + "\" + `PastaMidias`. The separators must therefore
        /// already be part of those values. The first exception ends the loop, and only the last
        /// path tried is logged.
        /// </summary>
        private static void ApagarArquivoPastaPlayer(string nomeMidia)
        {
            string caminhoCompletoPlayer = string.Empty;
            string caminhoArquivoPlayer = string.Empty;
            string PastaAplicacao = Path.GetDirectoryName(Application.ExecutablePath);

            try
            {
                using (MITPlayerLight Mit = new MITPlayerLight())
                {
                    List<MitPlayerLightVO> lstMits = Mit.SelecionaMitsPlayerLight();
                    foreach (MitPlayerLightVO player in lstMits)
                    {
                        caminhoCompletoPlayer = PastaAplicacao + FuncoesGerais.PastaWebPlayer + player.EnderecoMAC + "\\" + FuncoesGerais.PastaMidias;
                        caminhoArquivoPlayer = Path.Combine(caminhoCompletoPlayer, nomeMidia);
                        if (File.Exists(caminhoArquivoPlayer))
                            File.Delete(caminhoArquivoPlayer);
                    }
                }
            }
            catch (Exception)
            {
                string Msg = "Não foi possível excluir o arquivo de mídia da pasta do player.\nVocê poderá fazer isto manualmente se necessário.\nO arquivo pode estar em uso \nou seu usuário pode não ter permissão.\n" + caminhoArquivoPlayer;                                                              
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, Msg, CategoriaLogAplicacao.Aviso, "");
            }
        }        

        private void btnAjuda_Click(object sender, EventArgs e)
        {
            FuncoesFormularios.AbrePaginaHelp("mit_player.html");
        }

        /// <summary>
        /// Only video and image records have their dependencies checked before deletion; every
        /// other type is deleted directly. The current `Entidade` is kept first, because after
        /// deletion the bar shows another record and `AposExcluir` needs the deleted one's ids and
        /// `Local`.
        /// </summary>
        private void navegacao_OnBotaoExcluirPressionado(object sender, EventArgs e)
        {
            TipoConteudoLight tipo = (TipoConteudoLight)(-1);
            switch (midia.Entidade.Tipo)
            {
                case TipoMidia.Video:{
                        tipo = TipoConteudoLight.Video;
                        break;}
                case TipoMidia.Imagem:{
                        tipo = TipoConteudoLight.Imagem;
                        break;}
            }

            DisposeVideoStreams();
            midiaExcluida = midia.Entidade;
            if (tipo != (TipoConteudoLight)(-1))
                TratamentoUIComuns.TrataDependenciaMidiaNaExclusao(this.Cursor,this.navegacao, "Visual", tipo, midia.Entidade.Sequencial);
            else
                TratamentoUIComuns.FazExcluir(this.navegacao);
        }

        /// <summary>
        /// Dpi bands: up to 72 is green, up to 96 light green, up to 150 orange, and above that
        /// red. A 300 dpi image gets red and the slowness warning.
        /// </summary>
        private Color GraduacaoResolucao(float dpi,out string msg)
        {
            Color ColorRetorno = SystemColors.Control;
            msg = string.Empty;
            if (dpi <= 72)
            {
                ColorRetorno = System.Drawing.Color.Green;
                msg = "dpi da imagem está ok!";
            }
            else if (dpi <= 96)
            {
                ColorRetorno = System.Drawing.Color.LightGreen;
                msg = "dpi da imagem está ok!";
            }
            else if (dpi <= 150)
            {
                ColorRetorno = System.Drawing.Color.Orange;
                msg = "Para uma melhor experiência é aconselhavel que sua imagem tenha 96 dpi(s), imagens acima desta recomendação poderão ocasionar lentidão";
            }
            else
            {
                ColorRetorno = System.Drawing.Color.Red;
                msg = "Os dpi(s) desta imagem estão muito alto, isto poderá causar lentidão na reprodução de imagens" ;
            }
            return ColorRetorno;
        }

        /// <summary>
        /// Light green when both sides fit in 1920x1080. Orange when either side is over its limit
        /// but within double. Red when either side exceeds double. The orange test comes first:
        /// 2500x3000 is orange, because the width 2500 falls in (1920, 3840]. 4000x500 is red.
        /// </summary>
        private Color GraduaDimensoesImagem(int largura,int altura,out string msg)
        {
            Color ColorRetorno = SystemColors.Control;
            msg = string.Empty;
            if (largura <= CONSTANTES.LARGURA_MAXIMA_IMAGEM_PLAYER_ANDROID &&
                altura <= CONSTANTES.ALTURA_MAXIMA_IMAGEM_PLAYER_ANDROID)
            {
                msg = "Dimensões da imagem estão ok!";
                ColorRetorno = System.Drawing.Color.LightGreen;
            }
            else if ((largura > CONSTANTES.LARGURA_MAXIMA_IMAGEM_PLAYER_ANDROID &&
                largura <= (CONSTANTES.LARGURA_MAXIMA_IMAGEM_PLAYER_ANDROID * 2))
               ||
               (altura > CONSTANTES.ALTURA_MAXIMA_IMAGEM_PLAYER_ANDROID &&
               altura <= (CONSTANTES.ALTURA_MAXIMA_IMAGEM_PLAYER_ANDROID * 2)))
            {
                msg = string.Format("Para uma melhor experiência é aconselhavel que sua imagem tenha uma resolução inferior a resolução ({0}x{1} pixels).",
                    CONSTANTES.LARGURA_MAXIMA_IMAGEM_PLAYER_ANDROID, CONSTANTES.ALTURA_MAXIMA_IMAGEM_PLAYER_ANDROID);
                ColorRetorno = System.Drawing.Color.Orange;
            }
            else if (largura > (CONSTANTES.LARGURA_MAXIMA_IMAGEM_PLAYER_ANDROID * 2) ||
                altura > (CONSTANTES.ALTURA_MAXIMA_IMAGEM_PLAYER_ANDROID * 2))
            {
                msg = string.Format("Sua imagem está demasiadamente grande e poderá causar lentidão na apresentação. Tamanhos maiores que ({0}x{1} pixels) não são necessários.",
                    CONSTANTES.LARGURA_MAXIMA_IMAGEM_PLAYER_ANDROID, CONSTANTES.ALTURA_MAXIMA_IMAGEM_PLAYER_ANDROID);
                ColorRetorno = System.Drawing.Color.Red;
            }
            return ColorRetorno;
        }

        /// <summary>
        /// Same banding with the 1280x720 video limits. A 1920x1080 video is orange, because 1920
        /// is within (1280, 2560]; 3000x700 is red.
        /// </summary>
        private Color GraduaDimensoesVideo(int largura, int altura, out string msg)
        {
            Color ColorRetorno = SystemColors.Control;
            msg = string.Empty;
            if (largura <= CONSTANTES.LARGURA_MAXIMA_VIDEO_PLAYER_ANDROID &&
                altura <= CONSTANTES.ALTURA_MAXIMA_VIDEO_PLAYER_ANDROID)
            {
                msg = "Dimensões do vídeo estão ok!";
                ColorRetorno = System.Drawing.Color.LightGreen;
            }
            else if ((largura > CONSTANTES.LARGURA_MAXIMA_VIDEO_PLAYER_ANDROID &&
                largura <= (CONSTANTES.LARGURA_MAXIMA_VIDEO_PLAYER_ANDROID * 2))
               ||
               (altura > CONSTANTES.ALTURA_MAXIMA_VIDEO_PLAYER_ANDROID &&
               altura <= (CONSTANTES.ALTURA_MAXIMA_VIDEO_PLAYER_ANDROID * 2)))
            {
                msg = string.Format("Para uma melhor experiência é aconselhavel que seu video tenha uma resolução inferior a resolução ({0}x{1} pixels).",
                    CONSTANTES.LARGURA_MAXIMA_VIDEO_PLAYER_ANDROID, CONSTANTES.ALTURA_MAXIMA_VIDEO_PLAYER_ANDROID);
                ColorRetorno = System.Drawing.Color.Orange;
            }
            else if (largura > (CONSTANTES.LARGURA_MAXIMA_VIDEO_PLAYER_ANDROID * 2) ||
                altura > (CONSTANTES.ALTURA_MAXIMA_VIDEO_PLAYER_ANDROID * 2))
            {
                msg = string.Format("Seu vídeo está demasiadamente grande e poderá causar lentidão na apresentação. Tamanhos maiores que ({0}x{1} pixels) não são necessários.",
                    CONSTANTES.LARGURA_MAXIMA_VIDEO_PLAYER_ANDROID, CONSTANTES.ALTURA_MAXIMA_VIDEO_PLAYER_ANDROID);
                ColorRetorno = System.Drawing.Color.Red;
            }
            return ColorRetorno;
        }

        /// <summary>
        /// On exit the player is released and detached from the view after the streams are freed.
        /// </summary>
        private void navegacao_OnBotaoSairPressionado(object sender, Alnolor.Componentes.Eventos.EventoPadrao e)
        {
            DisposeVideoStreams();
            videoPreview.MediaPlayer.Dispose();
            videoPreview.MediaPlayer = null;
        }

        /// <summary>
        /// Used for every type other than image and video. Image URL shows the picture and the size
        /// labels; video URL shows the video view. Any other type hides all of them and the URL
        /// box.
        /// </summary>
        private void ConfiguraVisibilidadeElementosURL()
        {
            if (cbTipoMidia.SelectedIndex == (int)TipoMidia.ImagemUrl)
            {                
                lblPreview.Text = "Preview da Imagem";
                txtURL.Visible = true;
                lbURL.Visible = true;                 
                picPreview.Visible = label5.Visible = lblDimensoes.Visible =  true;
                this.videoPreview.Visible = false;                    
            }
            else if (cbTipoMidia.SelectedIndex == (int)TipoMidia.VideoUrl)
            {                
                lblPreview.Text = "Preview do Vídeo";
                txtURL.Visible = true;
                lbURL.Visible = true;                                            
                picPreview.Visible = label5.Visible = lblDimensoes.Visible =  false;
                this.videoPreview.Visible = true;                                        
            }
            else
            {                                                                                                 
                this.videoPreview.Visible = false;                                 
                picPreview.Visible = label5.Visible = lblDimensoes.Visible = false;


                txtURL.Visible = false;
                lbURL.Visible = false;
            }
        }

        /// <summary>
        /// Also used when the form is emptied and when a stored image loads. The URL box appears
        /// only when the type is image URL.
        /// </summary>
        private void ConfiguraVisibilidadeElementosImagem()
        {                
            lblPreview.Text = "Preview da Imagem";
            picPreview.Visible = label5.Visible = lblDimensoes.Visible = true;
            this.videoPreview.Visible = false;
            if (cbTipoMidia.SelectedIndex == (int)TipoMidia.ImagemUrl)
            {
                txtURL.Visible = true;
                lbURL.Visible = true;
            }
            else
            {
                txtURL.Visible = false;
                lbURL.Visible = false;
            }
        }

        /// <summary>
        /// Video size comes from the stored `Largura`/`Altura`, not from the player. It is graded
        /// and shown in the resolution label, while the dimension labels are hidden. Null or zero
        /// values show "-" with an explanatory tooltip.
        /// </summary>
        private void ConfiguraVisibilidadeElementosVideo(MidiaVO midia)
        {
            lblPreview.Text = "Preview do Vídeo";

            string Msg = string.Empty;
            if (midia.Largura != null && midia.Altura != null && midia.Largura > 0 && midia.Altura > 0)
            {
                System.Drawing.Color Color = this.GraduaDimensoesVideo(midia.Largura.Value, midia.Altura.Value, out Msg);
                lblResolucao.Text = string.Format("{0} x {1}", midia.Largura, midia.Altura);
                lblResolucao.BackColor = Color;
                toolTip1.SetToolTip(lblResolucao, Msg);
            }
            else
            {
                Msg = "Não foi possível obter a resolução do vídeo.";                
                lblResolucao.Text = "-";
                lblResolucao.BackColor = SystemColors.Control;
                toolTip1.SetToolTip(lblResolucao, Msg);
            }
            
            picPreview.Visible = label5.Visible = lblDimensoes.Visible = false;                        
            txtURL.Visible = false;
            lbURL.Visible = false;
            this.videoPreview.Visible = true;
        }

        /// <summary>
        /// Every preview change starts from a fresh player: the current media and the player are
        /// disposed, and a new player is bound to the view. The video file streams are freed only
        /// after that.
        /// </summary>
        private void DisposeVideoStreams()
        {
            videoPreview.MediaPlayer.Media?.Dispose(); 
            videoPreview.MediaPlayer.Media = null;            
            videoPreview.MediaPlayer?.Dispose();            
            videoPreview.MediaPlayer = new MediaPlayer(MidiaLibHelper.LibVlc);            
            // The streams go only after the player that reads them has stopped.
            videoStream?.Dispose();
            videoStream = null;
            mediaStream?.Dispose();
            mediaStream = null;
        }

        #region IMPORTAÇÃO E EXPORTAÇÃO

        /// <summary>
        /// Refused while a record is being edited. After a successful import, the bar moves to the
        /// last record.
        /// </summary>
        private void btnImportar_Click(object sender, EventArgs e)
        {
            if (this.navegacao.StatusNavegacao != StatusNavegacao.Visualizacao &&
               this.navegacao.StatusNavegacao != StatusNavegacao.Navegacao)
            {
                MessageBox.Show("Termine a edição do registro antes de efetuar a importação", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            using (frImportaGrade frmImporta = new frImportaGrade(TipoImportacao.Midia))
            {
                frmImporta.ShowDialog();

                if (frmImporta.ImportadoComSucesso)
                    this.navegacao.FazUltimo();
            }
        }

        /// <summary>
        /// After confirmation, exports each registered media to its own zip. The folder is
        /// EXPORTACAO\Loja&lt;n&gt;\Exportacao_Midia_&lt;code&gt; under the common data area; code
        /// "000042" gives "Exportacao_Midia_42". The folder is recreated empty, the XML is written
        /// and zipped, then the folder is deleted. Any error is logged to the database and shown,
        /// and the form is re-enabled in every case.
        /// </summary>
        private void BtnExportar_Click(object sender, EventArgs e)
        {

            DialogResult resultado = MessageBox.Show("Deseja prosseguir com a exportação?", "Atenção!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (resultado == DialogResult.No)
                return;

            frWaitScreen frmWait = new frWaitScreen("Aguarde, compactando arquivos...");
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.Enabled = false;
                frmWait.Show();
                Application.DoEvents();

                List<string> listaCaminhoArquivosZip = new List<string>();
                string caminhoCompleto = string.Empty;

                List<MidiaVO> listaMidias = FuncoesGerais.ObtemMidias(InformacoesMIT.LojaLogadaConnectionString);

                // With no media, the method returns before any folder is created; the `finally`
                // still restores the cursor and the form.
                if (listaMidias == null || listaMidias.Count == 0)
                {
                    frmWait.Close();
                    MessageBox.Show("Não há mídias cadastradas para exportação.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                foreach (MidiaVO Midia in listaMidias)
                {

                    int codigoMidia = Convert.ToInt32(Midia.Codigo);

                    string nomeDiretorio = string.Format("Exportacao_Midia_{0}", codigoMidia);

                    string caminhoDiretorio = string.Format("{0}\\{1}\\Loja{2}\\{3}", Alnolor.Componentes.InfoProduto.AreaSalvacaoDadosComum(), "EXPORTACAO", InformacoesMIT.LojaLogada, nomeDiretorio);

                    if (Directory.Exists(caminhoDiretorio))
                        Directory.Delete(caminhoDiretorio, true);

                    if (!Directory.Exists(caminhoDiretorio))
                        Directory.CreateDirectory(caminhoDiretorio);

                    DataSet retornoExportacao = ObtemDadosExportacao(codigoMidia);



                    if (File.Exists(string.Format(@"{0}\{1}", caminhoDiretorio, "DadosExportacao.xml")))
                        File.Delete(string.Format(@"{0}\{1}", caminhoDiretorio, "DadosExportacao.xml"));

                    retornoExportacao.WriteXml(string.Format(@"{0}\{1}", caminhoDiretorio, "DadosExportacao.xml"));                    

                    // Only this media's folder is listed, and the list is renewed after each zip,
                    // so each zip holds only its own files.
                    foreach (string arquivo in Directory.GetFiles(caminhoDiretorio, "*.*", SearchOption.TopDirectoryOnly))
                        listaCaminhoArquivosZip.Add(arquivo);

                    ZipUtil.AddToZipFile(string.Format("{0}.zip", caminhoDiretorio), listaCaminhoArquivosZip, string.Empty, null, false);
                    if (Directory.Exists(caminhoDiretorio))
                        Directory.Delete(caminhoDiretorio, true);

                    caminhoCompleto += string.Format("{0}.zip\n", caminhoDiretorio);
                    listaCaminhoArquivosZip = new List<string>();
                }

                frmWait.Close();
                MessageBox.Show(string.Format("Processo finalizado com sucesso. Arquivo(s) gerado(s) na exportação: \n\n {0}", caminhoCompleto)
                    , "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Opens the export root in Explorer so the generated zips can be found.
                System.Diagnostics.Process.Start("Explorer", string.Format(@"{0}\{1}", Alnolor.Componentes.InfoProduto.AreaSalvacaoDadosComum(), "EXPORTACAO"));
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.Erro);
                frmWait.Close();
                MessageBox.Show(string.Format("Ocorreu um erro durante o processo:\n\n Erro: {0}", ex.Message), "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                this.Enabled = true;
            }

        }

        /// <summary>
        /// Builds a DataSet of four tables for one media code: its `tbMidia` row, its file row, all
        /// of `tbConfiguracao`, and `tbUpdConfigura` ordered by `cfu_versao`. If no `tbMidia` row
        /// exists, `Rows[0]` throws, and the export's catch reports it.
        /// </summary>
        private DataSet ObtemDadosExportacao(int codMidia)
        {

            DataSet ds = new DataSet("dsExportacao");

            Midia midia = new Midia();

            DataTable tbMidia = midia.ListaRegistros("*", midia.Tabela, "mid_codigo = " + codMidia.ToString(), false).Tables[0];

            // A null file reference (as with URL media) becomes 0, and the file table is then
            // fetched for id 0.
            int idArquivoMidia = tbMidia.Rows[0]["arq_sequencial"] != DBNull.Value ? Convert.ToInt32(tbMidia.Rows[0]["arq_sequencial"]) : 0;   

            ds.Tables.Add("tbMidia").Merge(tbMidia);

            ArquivoMidia arquivoMidia = new ArquivoMidia();

            DataTable tbArquivoMidia = arquivoMidia.SelecionaArquivoPorSequencial(idArquivoMidia);
            // The cloned table's content column is changed to string before rows are imported.
            // Each imported row then has its bytes overwritten with their Base64 text.
            DataTable tbArquivoMidiaToSave = tbArquivoMidia.Clone();
            tbArquivoMidiaToSave.Columns["ARQ_CONTEUDO"].DataType = typeof(string);
            foreach (DataRow row in tbArquivoMidia.Rows)
            {
                tbArquivoMidiaToSave.ImportRow(row);
                int index = tbArquivoMidiaToSave.Rows.Count - 1;
                string base64formatted = Convert.ToBase64String((byte[])row["ARQ_CONTEUDO"]);
                tbArquivoMidiaToSave.Rows[index]["ARQ_CONTEUDO"] = base64formatted;
            }
            ds.Tables.Add("tbArquivoMidia").Merge(tbArquivoMidiaToSave);

            Configuracao configuracao = new Configuracao();
            
            DataTable tbConfiguracao = configuracao.ListaRegistros(false).Tables[0];
            ds.Tables.Add("tbConfiguracao").Merge(tbConfiguracao);

            DataTable tbUpdConfigura=  configuracao.ListaRegistros("*","tbUpdConfigura", "", "cfu_versao", false).Tables[0];
            ds.Tables.Add("tbUpdConfigura").Merge(tbUpdConfigura);

            return ds;
        }
        #endregion
    }
}
