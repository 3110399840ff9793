/*
 * Plays a zone's schedule in one of three stacked controls: a picture box for static images, the
 * Windows Media Player control for audio and video, and a web browser for web content. A 500 ms
 * timer drives it. In media-player mode it fetches the next item once the player is idle;
 * otherwise it waits until the current item's display time, tmpProximaAtualizacaoZona counted from
 * ultimaAtualizacao, has passed. PlayFile marks the previous item as played, fetches the next from
 * MitController and shows it. PlayTabelaAtualizada reloads a price-table image when its file is
 * rewritten. Inicializa starts the cycle, PararGrade and ReproduzirGrade pause and resume it, and
 * Encerra stops it.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Drawing;
using Alnolor.MIT.Player.VO;
using Alnolor.MIT.Player.Enumerates;
using AxWMPLib;
using System.Net.NetworkInformation;
using System.Net;
using Alnolor.Componentes;

namespace Alnolor.MIT.Player
{
    public partial class Player : UserControl
    {
        // quantidade de milissegundos para próxima atualização
        private long tmpProximaAtualizacaoZona;
        /// <summary>
        /// Ticks of DateTime.Now, set at each PlayFile and by Inicializa. The tick handler measures
        /// the current item's elapsed time from it.
        /// </summary>
        private long ultimaAtualizacao;

        /// <summary>
        /// The item now on screen. The next PlayFile marks it as played, and PlayTabelaAtualizada
        /// checks whether it is a price table. ResetPlayer sets it to null so nothing is marked on
        /// the following play.
        /// </summary>
        private MidiaInfo ultimaMidiaTocada;
        //Data da última atualização da tabela de preço
        private DateTime dataUltimoArquivoCarregado;

        //se estiver tocando vídeo é TRUE.
        public bool EstaTocandoVideo = false;
        // Se estiver pausado vai ser TRUE.
        private bool _gradePausada;

        #region Evento OnTrocaMidia

        /// <summary>
        /// Raised when a media-player item starts, after EstaTocandoVideo is set. For zones other
        /// than 0 it is also raised when the player is found idle, just before the next item is
        /// fetched.
        /// </summary>
        public event EventHandler OnTrocaMidia;

        # endregion

        #region Propriedades

        //Se tiver pausado vai ser TRUE
        public bool GradePausada
        {
            get { return _gradePausada; }
            set { _gradePausada = value; }
        }
        //Dizer qual zona vai ser atualizada
        private int _zona;

        /// <summary>
        /// Zone 0 uses ObtemProximaMidiaDeMusica. The tick, Encerra and the pause methods always
        /// treat it in media-player mode, whether or not the player is visible.
        /// </summary>
        public int Zona
        {
            get { return _zona; }
            set { _zona = value; }
        }

        #endregion

        #region Construtores

        public Player()
        {
            InitializeComponent();
            webBrowser1.WebBrowserShortcutsEnabled = false;
            webBrowser1.Enabled = false; //GLPI 27134
            webBrowser1.ScriptErrorsSuppressed = true;

            webBrowser1.Navigated -= webBrowser1_Navigated;
            webBrowser1.Navigated += webBrowser1_Navigated;

            tmCheckNewFilePlayer.Interval = 500;
        }

        #endregion

        #region Métodos

        #region Métodos Privados

        /// <summary>
        /// Blanks the screen and restarts the timer countdown. It is called when there is no next
        /// item or when PlayFile throws. With the player hidden, a non-zero zone then waits in the
        /// time-based branch for the previous display time before trying again.
        /// </summary>
        public void ResetPlayer()
        {
            webBrowser1.Visible = false;
            pictureBox.Visible = false;
            axWindowsMediaPlayer.Visible = false;
            pictureBox.BringToFront();
            axWindowsMediaPlayer.Ctlcontrols.stop();
            axWindowsMediaPlayer.URL = String.Empty;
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
        /// Undocks the media player and picture box and gives them this control's current size. A
        /// later resize is not followed until this is called again.
        /// </summary>
        public void ReajustaTamanho()
        {
            axWindowsMediaPlayer.uiMode = "none";        // Remove the controls from the display so only the video area displayed.
            axWindowsMediaPlayer.stretchToFit = true;		// Proportionally scale the content.
            axWindowsMediaPlayer.Dock = DockStyle.None;
            axWindowsMediaPlayer.Size = this.Size;
            pictureBox.Dock = DockStyle.None;
            pictureBox.Size = this.Size;
        }

        private void PlayFile()
        {
            try
            {
                // Stamped before anything can fail, so the next display time counts from this call
                // even when it ends in ResetPlayer.
                ultimaAtualizacao = DateTime.Now.Ticks;

                // marca ultima mídia como tocada.
                if (ultimaMidiaTocada != null) MitController.MarcaComoTocada(ultimaMidiaTocada);

                // Recupera a próxima mídia.
                MidiaInfo infoMidia = null;

                //GLPI 27134 - nesse caso é necessário chamar o método diretamente, pois o teste será feito em um top x, portanto deve ser retornado reproduzido somente após ser analisada todas as 
                // midias
                if (Zona == 0)
                    infoMidia = MitController.Instancia.ObtemProximaMidiaDeMusica(Zona);
                else
                    infoMidia = MitController.Instancia.ObtemProximaMidia(Zona);

                // Stopped before every switch so the previous item's sound does not continue under
                // an image or page.
                axWindowsMediaPlayer.Ctlcontrols.stop();

                if (infoMidia != null)
                {
                    //se não for conteudo via WEB (link ou local), apresenta como se fosse uma midia não precisando fazer teste de 
                    //de conexão, etc..
                    if (infoMidia.TipoConteudo != TipoConteudo.ConteudoWEBLink && infoMidia.TipoConteudo != TipoConteudo.ConteudoWEBLocal)
                    {
                        // Correção de bug: player trava quando roda WEB e depois som há ocorrência de erro
                        webBrowser1.Visible = false;
                        // A missing file shows nothing new and leaves ultimaMidiaTocada and the
                        // display time as they were.
                        if (File.Exists(infoMidia.Midia))
                        {
                            FileInfo fileInfo = new FileInfo(infoMidia.Midia);
                            // Kept so PlayTabelaAtualizada can tell when a file with the same name
                            // prefix has been rewritten.
                            dataUltimoArquivoCarregado = fileInfo.LastWriteTime;
                            EnviaMensagemSinotico(infoMidia);
                            pictureBox.Visible = infoMidia.MidiaEstatica;
                            axWindowsMediaPlayer.Visible = !infoMidia.MidiaEstatica;

                            if (pictureBox.Visible)
                            {
                                axWindowsMediaPlayer.URL = String.Empty;
                                pictureBox.BringToFront();
                                pictureBox.Load(infoMidia.Midia);
                                pictureBox.Refresh();
                                ultimaMidiaTocada = infoMidia;
                                // Seconds become milliseconds, e.g. 10 becomes 10000. The tick
                                // calls PlayFile once more than that has elapsed.
                                tmpProximaAtualizacaoZona = infoMidia.TempoApresentacao * 1000;
                            }
                            else
                            {
                                pictureBox.Image = null;
                                axWindowsMediaPlayer.BringToFront();
                                // No display time is set here. The tick moves on when the player
                                // returns to stopped, ready or undefined.
                                axWindowsMediaPlayer.URL = infoMidia.Midia;
                                ultimaMidiaTocada = infoMidia;
                                EstaTocandoVideo = infoMidia.TipoConteudo == TipoConteudo.MidiaVideo;
                                if (OnTrocaMidia != null) OnTrocaMidia(this, new EventArgs());
                            }
                        }
                    }
                    else
                    {
                        pictureBox.Visible = false;
                        axWindowsMediaPlayer.Visible = false;
                        webBrowser1.BringToFront();
                        EnviaMensagemSinotico(infoMidia);

                        //midia do tipo LINK serah tratada de forma diferenciada.
                        if (infoMidia.TipoConteudo == TipoConteudo.ConteudoWEBLink)
                        {
                            // Link content checks the network and sets the proxy first, while
                            // local web content is navigated directly.
                            ApresentaConteudoWEBLINK(infoMidia);
                            ultimaMidiaTocada = infoMidia;
                        }
                        else
                        {
                            webBrowser1.Navigate(infoMidia.Midia);
                            ultimaMidiaTocada = infoMidia;
                            tmpProximaAtualizacaoZona = infoMidia.TempoApresentacao * 1000;
                        }
                    }
                }
                else
                    ResetPlayer();
            }
            catch (Exception)
            {
                ResetPlayer();
            }

        }

        /// <summary>
        /// The browser is shown once navigation to the page has happened, and only while
        /// VersaoCompativel holds. PlayFile itself only brings it to the front.
        /// </summary>
        void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            if (MitController.Instancia.VersaoCompativel)
            {
                webBrowser1.Visible = true;
            }

        }

        /// <summary>
        /// Navigates only when a network is available, after applying the proxy from FuncoesGerais
        /// to the registry. With no network the offline page is shown. On an exception the offline
        /// page is shown and the error is logged.
        /// </summary>
        private void ApresentaConteudoWEBLINK(MidiaInfo infoMidia)
        {
            try
            {
                //tenta acessar a URL, caso já consiga aproveita a sessão e cookies, evitando apresentar dialog de autenticação.
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    webBrowser1.AllowWebBrowserDrop = true;
                    WebProxy proxyUtilizar = FuncoesGerais.ConfigurarProxy();
                    FuncoesGerais.ConfiguraProxyNoRegistro(proxyUtilizar);

                    webBrowser1.Navigate(infoMidia.Midia);
                    tmpProximaAtualizacaoZona = infoMidia.TempoApresentacao * 1000;
                    
                }
                else
                {
                    PaginaSemConexao();
                }
            }
            catch (Exception ex)
            {
                PaginaSemConexao();
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, string.Format("UC-{0}; Excetion Message: {1}, StackTrace {2}",
                                                        this.Name, ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Shows SemConexao.htm from the common data folder for 5 seconds, after which the tick
        /// fetches the next item.
        /// </summary>
        private void PaginaSemConexao()
        {
            try
            {
                webBrowser1.AllowWebBrowserDrop = false;
                webBrowser1.Url = new Uri(string.Format(@"{0}\{1}", InfoProduto.AreaSalvacaoDadosComum(), "SemConexao.htm"));
                tmpProximaAtualizacaoZona = 5000;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, string.Format("UC-{0}; Excetion Message: {1}, StackTrace {2}",
                                                        this.Name, ex.Message, ex.StackTrace));
            }
        }



        #endregion

        #region Métodos Públicos
        /// <summary>
        /// Does nothing while VersaoCompativel is false, though the timer keeps ticking. The timer
        /// is stopped during the work and restarted in finally, so the 500 ms wait starts after
        /// PlayFile finishes, even when it throws.
        /// </summary>
        private void tmCheckNewFilePlayer_Tick(object sender, EventArgs e)
        {
            if (MitController.Instancia.VersaoCompativel)
            {
                try
                {
                    tmCheckNewFilePlayer.Stop();

                    if (axWindowsMediaPlayer.Visible || Zona == 0)
                    {
                        // Paused and playing states are excluded, so only an idle player advances.
                        if (axWindowsMediaPlayer.playState == WMPLib.WMPPlayState.wmppsStopped ||
                            axWindowsMediaPlayer.playState == WMPLib.WMPPlayState.wmppsReady ||
                            axWindowsMediaPlayer.playState == WMPLib.WMPPlayState.wmppsUndefined)
                        {
                            if (Zona != 0)
                            {
                                EstaTocandoVideo = false;
                                if (OnTrocaMidia != null) OnTrocaMidia(this, new EventArgs());
                            }

                            PlayFile();
                        }

                    }
                    else
                    {
                        // With a picture, a page or nothing on screen, this reloads a rewritten
                        // price table and then advances by time.
                        PlayTabelaAtualizada();

                        TimeSpan tempoDecorrido = new TimeSpan(DateTime.Now.Ticks - ultimaAtualizacao);
                        // A negative elapsed time, as after the system clock is set back, also
                        // advances. With tmpProximaAtualizacaoZona at 0, as after Inicializa, the
                        // first tick in this branch plays at once.
                        if (tempoDecorrido.TotalMilliseconds < 0 || tempoDecorrido.TotalMilliseconds > tmpProximaAtualizacaoZona)
                            PlayFile();

                    }

                }
                catch (Exception ex)
                {
                    LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, string.Format("UC-{0}; Excetion Message: {1}, StackTrace {2}",
                                                        this.Name, ex.Message, ex.StackTrace));
                }
                finally
                {
                    tmCheckNewFilePlayer.Start();
                }
            }
        }

        private void PlayTabelaAtualizada()
        {
            // Runs only while a price table is on screen, and scans the JPG files in the Data
            // folder of the common data area.
            if (ultimaMidiaTocada != null && ultimaMidiaTocada.TipoConteudo == TipoConteudo.TabelaPreco)
            {
                string[] filePaths = Directory.GetFiles(InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\", "*.JPG");

                string nomeResumidoArquivoLoop = string.Empty;
                string nomeResumidoArquivoTocado = string.Empty;
                foreach (string file in filePaths)
                {
                    nomeResumidoArquivoLoop = Path.GetFileName(file);
                    nomeResumidoArquivoTocado = Path.GetFileName(ultimaMidiaTocada.Midia);

                    // Files are matched on their first 23 characters: a new file with the same
                    // prefix but a different write time replaces the table on screen. A played
                    // file name shorter than 23 characters matches no file.
                    if (nomeResumidoArquivoLoop.Length >= 23 && nomeResumidoArquivoTocado.Length >= 23 && nomeResumidoArquivoLoop.Substring(0, 23) == nomeResumidoArquivoTocado.Substring(0, 23))
                    {
                        FileInfo fileInfo = new FileInfo(file);
                        // Any differing write time, newer or older, triggers a reload, and only
                        // the first matching file is loaded.
                        if (fileInfo.LastWriteTime != dataUltimoArquivoCarregado)
                        {
                            pictureBox.Load(file);
                            pictureBox.Refresh();
                            dataUltimoArquivoCarregado = fileInfo.LastWriteTime;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the controls, clears the pause flag and the display time, and starts the timer so
        /// the first tick can fetch an item.
        /// </summary>
        public void Inicializa()
        {
            ReajustaTamanho();
            GradePausada = false;
            tmpProximaAtualizacaoZona = 0;
            ultimaAtualizacao = DateTime.Now.Ticks;

            tmCheckNewFilePlayer.Start();
        }

        /// <summary>
        /// In media-player mode this stops and clears the media player; otherwise it clears the
        /// image and page. It then stops the timer, and ultimaMidiaTocada is kept.
        /// </summary>
        public void Encerra()
        {
            if (axWindowsMediaPlayer.Visible || Zona == 0)
            {
                axWindowsMediaPlayer.Ctlcontrols.stop();
                axWindowsMediaPlayer.URL = String.Empty;
            }
            else
            {
                pictureBox.Image = null;
                webBrowser1.Url = null;
            }

            tmCheckNewFilePlayer.Stop();
        }

        /// <summary>
        /// Pauses the media player in media-player mode. Stopping the timer freezes an image or
        /// page on screen, since nothing advances until ReproduzirGrade.
        /// </summary>
        public void PararGrade()
        {
            if (axWindowsMediaPlayer.Visible || Zona == 0)
            {
                axWindowsMediaPlayer.Ctlcontrols.pause();
            }

            GradePausada = true;

            tmCheckNewFilePlayer.Stop();
        }

        /// <summary>
        /// Resumes the player and restarts the timer. A static item's elapsed time still counts
        /// from its start, so it may advance on the first tick.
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

        #endregion

        #region Métodos Estáticos
        /// <summary>
        /// Price tables are reported with a fixed message, and everything else with the file path
        /// or URL.
        /// </summary>
        private static void EnviaMensagemSinotico(MidiaInfo infoMidia)
        {
            if (infoMidia.TipoConteudo == TipoConteudo.TabelaPreco)
            {
                SinoticoController.Instancia.AdicionaNaFila("Troca de tabela de preço.");
            }
            else
            {
                SinoticoController.Instancia.AdicionaNaFila("Agora tocando arquivo: {0}.",infoMidia.Midia);
            }
        }

        #endregion

        #endregion
    }
}
