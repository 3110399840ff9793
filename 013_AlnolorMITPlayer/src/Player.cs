/*
 * Plays a zone's media sequence by switching one of three stacked surfaces to the front: a
 * PictureBox for static images, an embedded Windows Media Player for audio and video, or a
 * WebBrowser for web content. A 500 ms timer drives the sequence. For zone 0, or while the media
 * player is visible, the next item starts once playback is stopped, ready or undefined. Otherwise
 * the next item starts once the milliseconds stored in tmpProximaAtualizacaoZona have passed since
 * the last switch, and meanwhile a changed price-table image is reloaded in place. PlayFile marks
 * the previous item as played, asks MitController for the next one and chooses the surface.
 * Inicializa, Encerra, PararGrade and ReproduzirGrade start, stop, pause and resume the timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using AxWMPLib;
using Alnolor.Componentes;
using Alnolor.MIT.Player.Enumerates;
using Alnolor.MIT.Player.VO;
using Timer = System.Windows.Forms.Timer;

namespace Alnolor.MIT.Player
{
    public class Player : UserControl
    {
        /// <summary>
        /// Set to true when a video item starts on the media player. It is cleared when a non-zero
        /// zone finds the player stopped. OnTrocaMidia is raised after each of these changes so
        /// that listeners can read the new value.
        /// </summary>
        public bool EstaTocandoVideo;
        public bool GradePausada { get; set; }

        /// <summary>
        /// Display time of the current static or web item, in milliseconds despite the name. It is
        /// compared with the time elapsed since ultimaAtualizacao.
        /// </summary>
        private long tmpProximaAtualizacaoZona;
        public event EventHandler OnTrocaMidia;
        /// <summary>
        /// DateTime ticks taken at the start of each PlayFile call, used to measure how long the
        /// current item has been shown.
        /// </summary>
        private long ultimaAtualizacao;
        private MidiaInfo ultimaMidiaTocada;
        /// <summary>
        /// LastWriteTime of the file last loaded by PlayFile. PlayTabelaAtualizada compares it with
        /// the files on disk to detect an updated price table.
        /// </summary>
        private DateTime dataUltimoArquivoCarregado;

        private PictureBox pictureBox;
        private AxWindowsMediaPlayer axWindowsMediaPlayer;
        private Timer tmCheckNewFilePlayer;
        private WebBrowser webBrowser1;

        private IContainer components = null;

        public int Zona { get; set; }

        public Player()
        {
            InitializeComponent();

            // The browser is disabled and its shortcuts are turned off, so it only displays pages
            // and takes no input.
            webBrowser1.WebBrowserShortcutsEnabled = false;
            webBrowser1.Enabled = false;
            webBrowser1.ScriptErrorsSuppressed = true;
            // Removing the handler before adding it keeps the handler subscribed exactly once.
            webBrowser1.Navigated -= webBrowser1_Navigated;
            webBrowser1.Navigated += webBrowser1_Navigated;

            tmCheckNewFilePlayer.Interval = 500;
        }

        /// <summary>
        /// Hides all three surfaces and clears the media player and image. Restarting the timer
        /// makes the next tick come 500 ms from now. For zone 0 that tick finds the player stopped
        /// and retries at once. Other zones now have the player hidden, so they retry only after
        /// tmpProximaAtualizacaoZona has passed.
        /// </summary>
        public void ResetPlayer()
        {

            webBrowser1.Visible = false;
            pictureBox.Visible = false;
            axWindowsMediaPlayer.Visible = false;
            pictureBox.BringToFront();
            axWindowsMediaPlayer.Ctlcontrols.stop();
            axWindowsMediaPlayer.URL = string.Empty;
            pictureBox.Image = null;
            ultimaMidiaTocada = null;
            tmCheckNewFilePlayer.Stop();
            tmCheckNewFilePlayer.Start();
        }

        public void AtualizarWebControl()
        {
            webBrowser1.Refresh();
        }

        /// <summary>
        /// The media player and picture box are undocked and set to the control's current size. The
        /// media player also hides its own UI and stretches video to fill that area.
        /// </summary>
        public void ReajustaTamanho()
        {
            axWindowsMediaPlayer.uiMode = "none";
            axWindowsMediaPlayer.stretchToFit = true;

            axWindowsMediaPlayer.Dock = DockStyle.None;
            axWindowsMediaPlayer.Size = Size;

            pictureBox.Dock = DockStyle.None;
            pictureBox.Size = Size;
        }

        /// <summary>
        /// indica que o webBrowser navegou até a página
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // The browser is shown only after a navigation completes and only when the version is
            // compatible, so a half-loaded page is never brought into view.
            if (MitController.Instancia.VersaoCompativel)
            {
                webBrowser1.Visible = true;
            }
        }

        private void PlayFile()
        {
            try
            {
                // The switch time is recorded before anything else, so even a failed or empty
                // fetch delays the next attempt in the timed branch.
                ultimaAtualizacao = DateTime.Now.Ticks;

                //Marca a última mídia como tocada
                if (ultimaMidiaTocada != null)
                    MitController.MarcaComoTocada(ultimaMidiaTocada);

                MidiaInfo infoMidia;

                // Zone 0 is the music track and draws from the music list. Every other zone draws
                // from its own general list.
                if (Zona == 0)
                    infoMidia = MitController.Instancia.ObtemProximaMidiaDeMusica(Zona);
                else
                    infoMidia = MitController.Instancia.ObtemProximaMidia(Zona);

                // Any current playback is stopped before the surfaces are switched, including when
                // the next item is a picture or a page.
                axWindowsMediaPlayer.Ctlcontrols.stop();
                if (infoMidia != null)
                {
                    if (infoMidia.TipoConteudo != TipoConteudo.ConteudoWEBLink &&
                        infoMidia.TipoConteudo != TipoConteudo.ConteudoWEBLocal)
                    {
                        webBrowser1.Visible = false;
                        //Se a midia que esta toando é um arquivo esse if valida, se não for um arquivo ele envia todos os if como false e pula direto para o else que trata de conteudo links
                        if (File.Exists(infoMidia.Midia))
                        {
                            FileInfo lastWriteFile = new FileInfo(infoMidia.Midia);
                            // This date is saved so that PlayTabelaAtualizada can later tell
                            // whether the same file was rewritten.
                            dataUltimoArquivoCarregado = lastWriteFile.LastWriteTime;

                            EnviaMensagemSinotico(infoMidia);

                            // A static item shows the picture box, and anything else shows the
                            // media player. Exactly one of the two is visible, and that choice
                            // decides which branch the timer takes on its next tick.
                            pictureBox.Visible = infoMidia.MidiaEstatica;
                            axWindowsMediaPlayer.Visible = !infoMidia.MidiaEstatica;

                            if (pictureBox.Visible)
                            {
                                axWindowsMediaPlayer.URL = string.Empty;
                                pictureBox.BringToFront();
                                pictureBox.Load(FuncoesGerais.CaminhoNativo(infoMidia.Midia));
                                pictureBox.Refresh();

                                ultimaMidiaTocada = infoMidia;
                                // TempoApresentacao is in seconds, and multiplying by 1000 gives
                                // milliseconds. For example, 10 becomes 10000, so the image stays
                                // up for about 10 s, checked in 500 ms steps.
                                tmpProximaAtualizacaoZona = infoMidia.TempoApresentacao*1000;
                            }
                            else
                            {
                                pictureBox.Image = null;
                                axWindowsMediaPlayer.BringToFront();
                                axWindowsMediaPlayer.URL = infoMidia.Midia;

                                ultimaMidiaTocada = infoMidia;

                                // No display time is set for the media player. Its item ends when
                                // the timer finds the player stopped.
                                EstaTocandoVideo = infoMidia.TipoConteudo == TipoConteudo.MidiaVideo;
                                if (OnTrocaMidia != null)
                                    OnTrocaMidia.Invoke(this, new EventArgs());
                            }
                        }
                    }

                    // exibição de conteudos links
                    else
                    {
                        pictureBox.Visible = false;
                        axWindowsMediaPlayer.Visible = false;
                        webBrowser1.BringToFront();

                        EnviaMensagemSinotico(infoMidia);

                        // A web link goes through the network check and proxy setup. Local web
                        // content is navigated to directly with its own display time.
                        if (infoMidia.TipoConteudo == TipoConteudo.ConteudoWEBLink)
                        {
                            ApresentaConteudoWEBLINK(infoMidia);

                            ultimaMidiaTocada = infoMidia;
                        }
                        else
                        {
                            webBrowser1.Navigate(infoMidia.Midia);

                            ultimaMidiaTocada = infoMidia;
                            tmpProximaAtualizacaoZona = infoMidia.TempoApresentacao*1000;
                        }
                    }
                }
                else
                    ResetPlayer();
            }
            catch (Exception)
            {
                // Any failure blanks the player, and the timer then retries with the next item.
                ResetPlayer();
            }
        }

        /// <summary>
        /// Apresenta a página do conteudo link
        /// </summary>
        /// <param name="infoMidia">mídia relacionada</param>
        private void ApresentaConteudoWEBLINK(MidiaInfo infoMidia)
        {
            try
            {
                // Without network availability the offline page is shown instead of attempting the
                // link.
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    webBrowser1.AllowWebBrowserDrop = true;

                    // The proxy returned by FuncoesGerais.ConfigurarProxy is passed to
                    // ConfiguraProxyNoRegistro before navigating.
                    WebProxy proxy = FuncoesGerais.ConfigurarProxy();
                    FuncoesGerais.ConfiguraProxyNoRegistro(proxy);

                    webBrowser1.Navigate(infoMidia.Midia);

                    tmpProximaAtualizacaoZona = infoMidia.TempoApresentacao*1000;
                }
                else
                {
                    PaginaSemConexao();
                }
            }
            catch (Exception ex)
            {
                PaginaSemConexao();

                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                      string.Format("UC-{0}; Excetion Message: {1}, StackTrace {2}", Name, ex.Message,
                                                    ex.StackTrace));
            }
        }

        /// <summary>
        /// Pagina que será apresentada me caso de falta de internet para 
        /// exibição de sites
        /// </summary>
        private void PaginaSemConexao()
        {
            try
            {
                webBrowser1.AllowWebBrowserDrop = false;
                webBrowser1.Url =
                    new Uri(string.Format("{0}\\{1}", InfoProduto.AreaSalvacaoDadosComum(), "SemConexao.htm"));
                // The offline page stays for only 5 seconds, so the next item or a retry comes
                // soon after.
                this.tmpProximaAtualizacaoZona = 5000;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                      string.Format("UC-{0}; Excetion Message: {1}, StackTrace {2}", Name, ex.Message,
                                                    ex.StackTrace));
            }
        }

        private void tmCheckNewFilePlayer_Tick(object sender, EventArgs e)
        {
            // When the version is not compatible the tick does nothing, but the timer is left
            // running, so it keeps checking every 500 ms.
            if(MitController.Instancia.VersaoCompativel)
            { 
                try
                {
                    // The timer is stopped while PlayFile and the file checks run and restarted in
                    // finally, so ticks keep coming even after an error.
                    tmCheckNewFilePlayer.Stop();

                    // Zona 1 Ou Zona 0 (Trilha Sonora)
                    if (axWindowsMediaPlayer.Visible || Zona == 0)
                    {
                        // These three states mean nothing is playing. For example, when a video
                        // ends, the next 500 ms tick sees it stopped and starts the next item.
                        if ((axWindowsMediaPlayer.playState == WMPLib.WMPPlayState.wmppsStopped ||
                             axWindowsMediaPlayer.playState == WMPLib.WMPPlayState.wmppsReady ||
                             axWindowsMediaPlayer.playState == WMPLib.WMPPlayState.wmppsUndefined))
                        {
                            // Zone 0 only plays sound, so the video flag and the change event are
                            // updated only for visual zones.
                            if (Zona != 0)
                            {
                                EstaTocandoVideo = false;
                                if (OnTrocaMidia != null)
                                    OnTrocaMidia.Invoke(this, new EventArgs());
                            }

                            PlayFile();
                        }
                    }

                    // Zona 2
                    else
                    {
                        PlayTabelaAtualizada();

                        // This branch covers items that run on time. A negative span means the
                        // system clock was moved backwards, for example by Relogio, and it
                        // advances the sequence at once instead of waiting.
                        TimeSpan timeSpan = new TimeSpan(DateTime.Now.Ticks - ultimaAtualizacao);
                        if (timeSpan.TotalMilliseconds < 0 || timeSpan.TotalMilliseconds > tmpProximaAtualizacaoZona)
                            PlayFile();
                    }
                }
                catch (Exception ex)
                {
                    LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                          string.Format("UC-{0}; Excetion Message: {1}, StackTrace {2}", Name,
                                                        ex.Message, ex.StackTrace));
                }
                finally
                {
                    tmCheckNewFilePlayer.Start(); //restart the clock              
                }
            }
        }

        private void PlayTabelaAtualizada()
        {
            if (ultimaMidiaTocada != null && ultimaMidiaTocada.TipoConteudo == TipoConteudo.TabelaPreco)
            {
                // Only .JPG files in the Data folder under the common data area are scanned.
                string[] arquivos = Directory.GetFiles(InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\", "*.JPG");
                string nomeArquivoSelecionado = string.Empty;
                string nomeArquivoTocando = string.Empty;

                foreach (string arquivo in arquivos)
                {
                    nomeArquivoSelecionado = Path.GetFileName(arquivo);
                    nomeArquivoTocando = Path.GetFileName(ultimaMidiaTocada.Midia);

                    //Os arquivos de tabela de preço são salvos como Arquivo_%CodFilial%.JPG/GIF
                    //Portando, para saber se a imagem foi modificada, deve-se verificar somente os 23 primeiros caractréres
                    //da cadeia da mesma
                    if (nomeArquivoSelecionado.Length >= 23 && nomeArquivoTocando.Length >= 23 && (nomeArquivoSelecionado.Substring(0, 23) == nomeArquivoTocando.Substring(0, 23)))
                    {
                        // File names are compared only by their first 23 characters, and names
                        // shorter than 23 characters never match. When a matching file's write
                        // time differs from the one saved by PlayFile, that file is loaded in
                        // place of the current image without starting a new item.
                        FileInfo lastWriteFile = new FileInfo(arquivo);
                        if (lastWriteFile.LastWriteTime != dataUltimoArquivoCarregado)
                        {
                            pictureBox.Load(FuncoesGerais.CaminhoNativo(arquivo));
                            pictureBox.Refresh();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets the pause flag and sets a zero display time. The first tick then starts an item
        /// at once in either branch: the player's idle state triggers zone 0 or a hidden-player
        /// zone, and for any other zone the elapsed time already exceeds 0.
        /// </summary>
        public void Inicializa()
        {
            ReajustaTamanho();
            GradePausada = false;
            tmpProximaAtualizacaoZona = 0;
            ultimaAtualizacao = DateTime.Now.Ticks;
            tmCheckNewFilePlayer.Start();
        }

        public void Encerra()
        {

            // Clears whichever surface the timer would be watching. The media player is cleared
            // for zone 0 or when it is visible, and otherwise the image and the browser page are
            // cleared.
            if (axWindowsMediaPlayer.Visible || Zona == 0)
            {
                axWindowsMediaPlayer.Ctlcontrols.stop();
                axWindowsMediaPlayer.URL = string.Empty;
            }
            else
            {
                pictureBox.Image = null;
                webBrowser1.Url = null;
            }
            tmCheckNewFilePlayer.Stop();
        }

        public void PararGrade()
        {
            // Only the media player can be paused. Images and pages simply stay on screen while
            // the timer is stopped.
            if (axWindowsMediaPlayer.Visible || Zona == 0)
            {
                axWindowsMediaPlayer.Ctlcontrols.pause();
            }
            GradePausada = true;
            tmCheckNewFilePlayer.Stop();
        }

        /// <summary>
        /// ultimaAtualizacao is not reset here, so the paused time counts as elapsed. A timed item
        /// whose display time ran out during the pause is replaced on the next tick.
        /// </summary>
        public void ReproduzirGrade()
        {
            if (axWindowsMediaPlayer.Visible || Zona == 0)
            {
                axWindowsMediaPlayer.Ctlcontrols.play();
            }
            GradePausada = false;
            tmCheckNewFilePlayer.Start();
        }

        private static void EnviaMensagemSinotico(MidiaInfo infoMidia)
        {
            // Price tables are reported with a fixed message that has no path, and every other
            // item is reported with its media path.
            if (infoMidia.TipoConteudo == TipoConteudo.TabelaPreco)
            {
                SinoticoController.Instancia.AdicionaNaFila("Troca de tabela de preço.");
            }
            else
            {
                SinoticoController.Instancia.AdicionaNaFila("Agora tocando arquivo: {0}.", infoMidia.Midia);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Player));
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.axWindowsMediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.tmCheckNewFilePlayer = new System.Windows.Forms.Timer();
            this.webBrowser1 = new WebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox.Location = new System.Drawing.Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(872, 535);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox.TabIndex = 2;
            this.pictureBox.TabStop = false;
            this.pictureBox.Visible = false;
            // 
            // axWindowsMediaPlayer
            // 
            this.axWindowsMediaPlayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axWindowsMediaPlayer.Enabled = true;
            this.axWindowsMediaPlayer.Location = new System.Drawing.Point(0, 0);
            this.axWindowsMediaPlayer.Name = "axWindowsMediaPlayer";
            this.axWindowsMediaPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer.OcxState")));
            this.axWindowsMediaPlayer.Size = new System.Drawing.Size(872, 535);
            this.axWindowsMediaPlayer.TabIndex = 3;
            this.axWindowsMediaPlayer.TabStop = false;
            // 
            // tmCheckNewFilePlayer
            // 
            this.tmCheckNewFilePlayer.Interval = 500;
            this.tmCheckNewFilePlayer.Tick += new System.EventHandler(this.tmCheckNewFilePlayer_Tick);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(872, 535);
            this.webBrowser1.TabIndex = 4;
            // 
            // Player
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.axWindowsMediaPlayer);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.webBrowser1);
            this.Name = "Player";
            this.Size = new System.Drawing.Size(872, 535);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
