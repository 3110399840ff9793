/*
 * Runs the player's main full-screen window, driven by MitController events. Model changes, new
 * senhas and new scale text are marshalled onto the UI thread. A model change goes through
 * SetModelo to FazTrocaModelo, which stops and hides every part via InicializaModelos and then
 * calls the layout method registered for that model in modelosDisponiveis; each ApresentaModeloNN
 * sizes the zones, ticker, date/time, weather and senha panels as shares of the form's current
 * size, then starts them. A new senha is shown in the panel, a pop-up or both, and tmPisca blinks
 * it for TempoExibirSenha before the controller may call the next one. Keystrokes collect digits
 * in _BufferTeclado and send senha requests, while tmScreen re-lays the current model whenever the
 * primary screen size changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Media;
using System.Diagnostics;
using Alnolor.MIT.Player.Enumerates;
using Alnolor.MIT.Player.VO;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using Alnolor.MIT.Player.Util;
using Alnolor.MIT.Util;
using System.Reflection;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace Alnolor.MIT.Player
{
    public partial class frPrincipal : Form
    {
        #region Constantes

        /// <summary>
        /// Percentages of a 768-pixel reference height, each the named pixel count over 768 times
        /// 100: 55/768 = 7.16%, 315/768 = 41.02%. ObtemAlturaProporcional turns them back into
        /// pixels for the current form height, so a 768-high form gets roughly the named pixels and
        /// other sizes get the same share.
        /// </summary>
        private const double RELACAO_55_PIXELS_768 = 7.160d;
        private const double RELACAO_51_PIXELS_768 = 6.610d;
        private const double RELACAO_50_PIXELS_768 = 6.520d;
        private const double RELACAO_180_PIXELS_768 = 23.440d;
        private const double RELACAO_223_PIXELS_768 = 29.040d;
        private const double RELACAO_264_PIXELS_768 = 34.400d;
        private const double RELACAO_315_PIXELS_768 = 41.020d;
        private const double RELACAO_384_PIXELS_768 = 50.000d;
        private const double RELACAO_768_PIXELS_768 = 100.000d;
        private const double RELACAO_470_PIXELS_768 = 61.200d;
        private const double RELACAO_248_PIXELS_768 = 32.290d;
        private const double RELACAO_298_PIXELS_768 = 38.800d;
        
        /// <summary>
        /// Percentages of a 1360-pixel reference width, e.g. 530/1360 = 38.97% and 830/1360 =
        /// 61.03%, which add to 100 so a 530 column and an 830 column fill the width together.
        /// Models 14 to 18 also pass some of these to ObtemAlturaProporcional, where they become
        /// shares of the form height instead.
        /// </summary>
        private const double RELACAO_530_PIXELS_1360 = 38.97d;
        private const double RELACAO_830_PIXELS_1360 = 61.03d;
        private const double RELACAO_680_PIXELS_1360 = 50.000;
        private const double RELACAO_1360_PIXELS_1360 = 100.000;
        private const double RELACAO_450_PIXELS_1360 = 33.080d;
        private const double RELACAO_430_PIXELS_1360 = 31.61;
        private const double RELACAO_655_PIXELS_1360 = 48.16;
        private const double RELACAO_860_PIXELS_1360 = 63.23;
        #endregion

        #region Pincipal DLL IMPORT

        /// <summary>
        /// Platform call into user32's mouse_event, called in this form by DoMouseClick; every
        /// argument is passed through unchanged.
        /// </summary>
        [DllImport("User32.DLL", EntryPoint = "mouse_event")]
        public static extern void mouse_event(
        //indica o tipo de evento que esta ocorrendo
        long dwFlags,
        //especifica a localizacao relativa do eixo X da coordenada do mouse
        long dx,
        //especifica a localizacao relativa do eixo Y da coordenada do mouse
        long dy,
        //Indica se o botao do mouse foi pressionado ou solto
        long cButtons,
        //indica se algum outro valor e necessario para comemorar o evento
        long dwExtraInfo);
        #endregion

        #region Fields (5) 

        private int contadorMouseClick;



        private static bool JaInicializouPlayList;
     
        /// <summary>
        /// Keyboard hook whose KeyDown and KeyPress events feed MyKeyDown and MyKeyPress when no
        /// debugger is attached; it is started in the constructor and stopped in
        /// frPrincipal_FormClosing.
        /// </summary>
        private readonly UserActivityHook actHook;
        /// <summary>
        /// Last pop-up created by SetNovaSenha; each new senha replaces the reference and only
        /// Dispose clears it, so once a pop-up has been shown every tmPisca end-of-blink resumes
        /// the zone grids and calls Encerra on it.
        /// </summary>
        private frPopUpSenha popUpSenha;
        /// <summary>
        /// Maps each presentation model to the method that lays it out; filled once by
        /// InicializaMetodosModelos during Load and read by FazTrocaModelo and tmScreen_Tick. A
        /// model with no entry is simply not laid out.
        /// </summary>
        private readonly Dictionary<ModelosApresentacao, MetodoGeracaoModelo> modelosDisponiveis=new Dictionary<ModelosApresentacao, MetodoGeracaoModelo>();
        /// <summary>
        /// Digits typed so far for a senha request: MyKeyPress appends one digit per key, Enter
        /// sends and clears it, and Escape or numeric-keypad minus clears it.
        /// </summary>
        private string _BufferTeclado = string.Empty;
        private ConfiguracaoMITTO configuracaoMITTOCached;
        /// <summary>
        /// variavel que define o tamanho do ultimo tamanho da tela
        /// </summary>
        Size UltimoTamanho;
        /// <summary>
        /// True while the frCfgMITPlayer window opened by Ctrl+T is showing; both key handlers
        /// return at once while it is set, so typing in that window never reaches the senha buffer.
        /// </summary>
        private bool isConfiguracaoAtiva = false;
        #endregion

        #region Constructors (1) 

        /// <summary>
        /// Builds the form, starts the screen-size timer and routes keyboard input either through
        /// the global hook or, under a debugger, through the form's own key events. Any exception
        /// is logged and the constructor still returns with whatever was set up so far.
        /// </summary>
        public frPrincipal()
        {
            try
            {
                // Taken before InitializeComponent sets ClientSize, so it holds the size the form
                // had at that moment; the first tmScreen tick compares it with the primary screen
                // bounds and lays the form out again if they differ.
                UltimoTamanho = this.Size;
                InitializeComponent();
                // tmScreen is disabled in the designer; its first tick comes after the designer's
                // 500 ms interval, after which tmScreen_Tick switches it to 5 seconds.
                this.tmScreen.Enabled = true;
                JaInicializouPlayList = false;

                actHook = new UserActivityHook(false, false);
                // Removing each handler before adding it guarantees a single subscription per
                // handler.
                actHook.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.MyKeyDown);
                actHook.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MyKeyDown);
                actHook.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.MyKeyPress);
                actHook.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MyKeyPress);

                Cursor.Hide();

                // Outside a debugger the hook captures keys globally; with a debugger attached it
                // is left unstarted and the form's own KeyDown and KeyPress are used instead, so
                // both paths end in the same two handlers.
                if (!Debugger.IsAttached)
                    actHook.Start(false, true);
                else
                {
                    // KeyPreview lets the form see keys before focused child controls such as the
                    // players, so the handlers fire whichever control has focus.
                    this.KeyPreview = true;
                    this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MyKeyDown);
                    this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MyKeyPress);

                }
            }
            catch (Exception exc)
            {
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, exc.Message);
            }
           
        }
        #endregion

        #region Methods (65) 

        /// <summary>
        /// Runs once when the form loads outside the designer: it fills the model table, hooks
        /// every MitController event this form uses and the zone media-change events, then starts
        /// the controller and the background-sound player.
        /// </summary>
        private void frPrincipal_Load(object sender, EventArgs e)
        {
            try
            {
                if (!this.DesignMode)
                {
                    this.BackColor = Color.Black;
                    // Clears the designer's placeholder department text so nothing shows until
                    // ExibeDadosSenha writes the real one.
                    lblDepto.Text = String.Empty;
                    // Runs before MitController.Instancia.Inicializa so the table is filled before
                    // any model-change event can be handled.
                    this.InicializaMetodosModelos();
                
                    MitController.Instancia.OnTrocaModelo += new EventHandler(NaTrocaModelo);
                    MitController.Instancia.OnTrocaRotacao += new EventHandler(NaTrocaRotacao);
                    MitController.Instancia.OnNovaSenhaDisplay += new EventHandler(this.NaNovaSenhaDisplay);
                    MitController.Instancia.onNovoTextoParaDisplay += new EventHandler(NaNovoTextoDisplayBalanca);
                    MitController.Instancia.OnDataHoraAtualizada -= new EventHandler(this.Instancia_OnDataHoraAtualizada);
                    MitController.Instancia.OnDataHoraAtualizada += new EventHandler(this.Instancia_OnDataHoraAtualizada);
                    // All controller handlers are attached before the controller is started, so
                    // they are already in place for any event it raises while starting.
                    MitController.Instancia.Inicializa();
                    playerTocarSom.Inicializa();

                    // Each zone reports media changes to player_OnTocarVideo, which decides again
                    // whether the background sound grid should pause; the -=/+= pairs keep one
                    // subscription per zone.
                    this.playerZ1.OnTrocaMidia -= new EventHandler(this.player_OnTocarVideo);
                    this.playerZ1.OnTrocaMidia += new EventHandler(this.player_OnTocarVideo);
                    this.playerZ2.OnTrocaMidia -= new EventHandler(this.player_OnTocarVideo);
                    this.playerZ2.OnTrocaMidia += new EventHandler(this.player_OnTocarVideo);
                    this.playerZ3.OnTrocaMidia -= new EventHandler(this.player_OnTocarVideo);
                    this.playerZ3.OnTrocaMidia += new EventHandler(this.player_OnTocarVideo);
                }
            }
            catch (Exception exc)
            {
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, exc.Message);
            }
        }

        private void player_OnTocarVideo(object sender, EventArgs e)
        {
            VerificaSePausaListadeMusica();
        }

        /// <summary>
        /// Pauses the background sound player while any zone is playing video and the controller
        /// asks for it, and resumes it otherwise. The GradePausada checks make repeated calls
        /// harmless: the grid is stopped only if running and resumed only if paused.
        /// </summary>
        private void VerificaSePausaListadeMusica()
        {
            if ((playerZ1.EstaTocandoVideo || playerZ2.EstaTocandoVideo || playerZ3.EstaTocandoVideo) && MitController.Instancia.PausarListaDeMusica)
            {
                if (!playerTocarSom.GradePausada)
                    playerTocarSom.PararGrade();
            }
            else
            {
                if (playerTocarSom.GradePausada)
                    playerTocarSom.ReproduzirGrade();
            }
        }

        /// <summary>
        /// Método que padroniza os modelos de apresentações disponíveis;
        /// </summary>
        private void InicializaMetodosModelos()
        {
            //Modelo usado somente para que não ocorra a atualização periódica de modelo
            //Mudança para trabalhar em modo de controle de dispositivo desanexado da balança
            modelosDisponiveis.Add(ModelosApresentacao.MODELO_SEM_HK, this.ApresentaModeloSemHK);
            // Dictionary.Add throws on a duplicate key, so this method must run only once; it is
            // called only from frPrincipal_Load. MODELO_PADRAO maps to the no-data screen.
            modelosDisponiveis.Add(ModelosApresentacao.MODELO_PADRAO, this.ApresentaModeloSemDados);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO_VERSAO_INCOMPATIVEL, this.ApresentaModeloVersaoIncompativel);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO01, this.ApresentaModelo01);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO02, this.ApresentaModelo02);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO03, this.ApresentaModelo03);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO04, this.ApresentaModelo04);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO05, this.ApresentaModelo05);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO06, this.ApresentaModelo06);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO07, this.ApresentaModelo07);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO08, this.ApresentaModelo08);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO09, this.ApresentaModelo09);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO10, this.ApresentaModelo10);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO11, this.ApresentaModelo11);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO12, this.ApresentaModelo12);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO13, this.ApresentaModelo13);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO14, this.ApresentaModelo14);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO15, this.ApresentaModelo15);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO16, this.ApresentaModelo16);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO17, this.ApresentaModelo17);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO18, this.ApresentaModelo18);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO19, this.ApresentaModelo19);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO20, this.ApresentaModelo20);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO21, this.ApresentaModelo21);
            modelosDisponiveis.Add(ModelosApresentacao.MODELO22, this.ApresentaModelo22);
        }
        #endregion Eventos de Controle
       
 

        #region Callbacks

        private void Instancia_OnDataHoraAtualizada(object sender, EventArgs e)
        {
            dataHoraPanel.Inicializar();
        }

        /// <summary>
        /// Lets SetNovoTextoDisplayBalanca call itself again on the UI thread.
        /// </summary>
        private delegate void SetTextDisplayBalancaCallback();
        /// <summary>
        /// Método que atualiza texto do display
        /// </summary>
        private void SetNovoTextoDisplayBalanca()
        {
            try
            {
                // Invoke blocks the calling thread until the UI thread has run the update, unlike
                // SetNovaSenha and SetModelo, which queue with BeginInvoke and return at once.
                if (lbTextoBalanca.InvokeRequired)
                {
                    SetTextDisplayBalancaCallback d = new SetTextDisplayBalancaCallback(SetNovoTextoDisplayBalanca);
                    this.Invoke(d, new object[] { });
                }
                else
                {
                    // The label changes only when the current grid shows senhas; otherwise the
                    // text is picked up later, because ExibeDadosSenha reads TextoDisplayBalanca
                    // again each time a senha is shown.
                    if (MitController.Instancia.VerificaSeGradeEhComSenha())
                    {
                        lbTextoBalanca.Text = MitController.Instancia.TextoDisplayBalanca;
                    }
                }
            }
            catch (Exception exc)
            {
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, exc.Message);
            }
        }

        private void NaNovoTextoDisplayBalanca(object sender, EventArgs e)
        {
            SetNovoTextoDisplayBalanca();
        }

       
       
        private delegate void SetNovaSenhaCallback();

        /// <summary>
        /// Applies the screen orientation the controller reports; it is called at the start of
        /// every numbered layout method and on each rotation event, before any sizes are computed
        /// from the form's Width and Height.
        /// </summary>
        private static void ConfiguraRotacao()
        {
            // Where the display-settings API (user32) or its entry points do not exist, as under
            // Mono on Linux (DllNotFound/EntryPointNotFound are TypeLoadExceptions), the
            // screen keeps its orientation, the failure is logged and the model is laid out as usual.
            try
            {
            // Any other PosicaoDisplayEnum value leaves the current orientation untouched.
            switch (MitController.Instancia.VerificaRotacao())
            {
                case PosicaoDisplayEnum.DISPLAY_NORMAL:
                    RotateScreen.RotacionaDefault();
                    break;
                case PosicaoDisplayEnum.DISPLAY_ROTACIONADO_90_GRAUS:
                    RotateScreen.Rotaciona90Graus();
                    break;
                case PosicaoDisplayEnum.DISPLAY_ROTACIONADO_270_GRAUS:
                    RotateScreen.Rotaciona270Graus();
                    break;
                case PosicaoDisplayEnum.DISPLAY_ROTACIONADO_180_GRAUS:
                    RotateScreen.Rotaciona180Graus();
                    break;
                default:
                    break;
            }
            }
            catch (TypeLoadException exc)
            {
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, exc.Message);
            }
        }
        /// <summary>
        /// Shows a new senha on the UI thread, in the senha panel, in a pop-up or both, then starts
        /// tmPisca to blink it. Nothing is shown, and tmPisca is not started, when neither display
        /// is active or the MIT Manager IP check fails.
        /// </summary>
        private void SetNovaSenha()
        {
            try
            {
                if (lbSenha.InvokeRequired)
                {
                    SetNovaSenhaCallback d = new SetNovaSenhaCallback(SetNovaSenha);
                    // BeginInvoke queues the update and returns, so the controller's thread is not
                    // held while the form repaints and plays the sound.
                    this.BeginInvoke(d, new object[] { });
                }
                else
                {
                    bool exibeSenha = MitController.Instancia.VerificaSeGradeEhComSenha();
                    bool podeExibirSenhaPopUp = MitController.Instancia.PopUpSenhaAtivo;

                    // The && short-circuits, so VerificaSeIpsSaoCompativeis, which can resolve a
                    // host name through DNS, runs only when one of the two displays is active.
                    if ((exibeSenha || podeExibirSenhaPopUp) && VerificaSeIpsSaoCompativeis())
                    {
                        try
                        {
                            // The panel path refreshes the labels in pSenha and plays the
                            // new-senha sound from MitController.ArquivoSinalizacaoNovaSenha;
                            // SoundPlayer.Play starts playback and returns without waiting.
                            if (exibeSenha)
                            {
                                ExibeDadosSenha();

                                using (SoundPlayer playerSN = new SoundPlayer())
                                {
                                    playerSN.SoundLocation = MitController.ArquivoSinalizacaoNovaSenha;
                                    playerSN.Play();
                                }
                            }

                            if (podeExibirSenhaPopUp)
                            {
                                // A new pop-up is created for each senha and given the same
                                // number, scale and department values as the panel. The three zone
                                // grids are stopped while it shows; tmPisca_Tick resumes them and
                                // calls Encerra on the pop-up when the blink time ends.
                                popUpSenha = new frPopUpSenha();
                                // Sizes come from the pairs 1030/1036 and 630/732, where 1036×732
                                // is the form's designer client size, applied through
                                // FuncoesGerais to the form's current width and height.
                                popUpSenha.Width = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(1030, 1036), this.Width);
                                popUpSenha.Height = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(630, 732), this.Height);
                                popUpSenha.ExibeEnderecoBalanca = MitController.Instancia.ExibeEnderecoDeOrigem;
                                popUpSenha.Balanca = String.Format("{0:00}", MitController.Instancia.BalancaDisplay);
                                popUpSenha.Senha = MitController.Instancia.SenhaDisplay;
                                popUpSenha.DepartamentoDesc = MitController.Instancia.DeptoMitPlayer.ToUpper();
                                popUpSenha.EnderecoBalanca = MitController.Instancia.TextoDisplayBalanca;
                                popUpSenha.QtdDigitosSenha = MitController.Instancia.QtdDigitosSenha;
                                popUpSenha.Show();

                                using (SoundPlayer playerSN = new SoundPlayer())
                                {
                                    playerSN.SoundLocation = MitController.ArquivoSinalizacaoNovaSenha;
                                    playerSN.Play();
                                }

                                //Pararemos a Grade para ficar SO o Pop-Up exibindo senhas;
                                playerZ1.PararGrade();
                                playerZ2.PararGrade();
                                playerZ3.PararGrade();
                            }
                        }
                        finally
                        {
                            // In finally so that, once a display was attempted, the blink count
                            // restarts from 0 and tmPisca runs even if drawing or the sound
                            // failed; tmPisca_Tick casts Tag to int, so it must be set before
                            // enabling.
                            this.tmPisca.Tag = 0;
                            this.tmPisca.Enabled = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, exc.Message);
            }
        }
        /// <summary>
        /// Returns true and the IPv4 text of the MIT server named in the controller's configuration
        /// file. A literal dotted address is used as given; any other name is resolved through DNS.
        /// On an empty name, a failed lookup or a name with no IPv4 address it returns false and ip
        /// stays empty.
        /// </summary>
        private bool ObtemIpDoMitServerResponsavel(out string ip)
        {
            string nomeDoHost = MitController.Instancia.ObtemIpDoArquivoDeConfiguracao();
            bool retorno = false;
            ip = String.Empty;

            if (nomeDoHost != String.Empty)
            {
                try
                {
                    // Matches four dot-separated numbers, each 0 to 255, with nothing around them;
                    // the name is not trimmed here, so a literal with surrounding spaces falls
                    // through to the DNS branch, which trims it.
                    if (Regex.IsMatch(nomeDoHost, @"^(\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b)$"))
                    {
                        ip = nomeDoHost;
                        retorno = true;
                    }
                    else
                    {
                        IPAddress[] hostEntries = Dns.GetHostAddresses(nomeDoHost.Trim());
                        if (hostEntries != null && hostEntries.Length > 0)
                        {
                            // Takes the first IPv4 (InterNetwork) address in the order DNS
                            // returned them; a result holding only IPv6 addresses leaves retorno
                            // false without any log.
                            foreach (IPAddress rawAddress in hostEntries)
                            {
                                if (rawAddress.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    ip = rawAddress.ToString();
                                    retorno = true;
                                    break;
                                }
                            }
                        }
                    }

                }
                catch
                {
                    // Any lookup failure, such as an unknown host, is logged with the host name
                    // and the method returns false.
                    LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, String.Format("Não foi possível obter o IP do host name: {0}", nomeDoHost));
                }
            }

            return retorno;
        }
        /// <summary>
        /// Valida se é o mesmo IP de origem.
        /// </summary>
        /// <returns></returns>
        private bool VerificaSeIpsSaoCompativeis()
        {
            // Starts true, so when there is no configuration or IP validation is off, every senha
            // display and key command is allowed.
            bool resultado = true;
            ConfiguracaoMITTO configuracao = ConfiguracaoController.Instancia.ConfiguracaoMIT;
            string ipMITComputadorLocal = String.Empty;

            if (configuracao!=null && configuracao.ValidaIPdoMITManager)
            {
                if (ObtemIpDoMitServerResponsavel(out ipMITComputadorLocal))
                {
                    // Exact ordinal string comparison between the configured MIT Manager IP and
                    // the resolved one; a name that resolves to a different IPv4 address blocks
                    // senha display and keyboard requests.
                    resultado = configuracao.IPServidorMITManager.Equals(ipMITComputadorLocal);
                }
                else
                {
                    // When the server address cannot be found the problem is only logged and
                    // resultado stays true.
                    LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, "O IP do MIT - Manager não foi localizado, verificar o arquivo de configuração.");
                }
            }

            return resultado;
        }
        /// <summary>
        /// Método que exibi Senha e dados necessarios para o modelo correto;
        /// </summary>
        private void ExibeDadosSenha()
        {
            // Pads the number with zeros to the configured digit count: a numeric senha 7 gives
            // "07" for 2, "007" for 3 and "0007" for any other count; a number longer than the
            // mask is shown in full, not cut.
            switch (MitController.Instancia.QtdDigitosSenha)
            {
                case 2:
                    lbSenha.Text = String.Format("{0:00}", MitController.Instancia.SenhaDisplay);
                    break;
                case 3:
                    lbSenha.Text = String.Format("{0:000}", MitController.Instancia.SenhaDisplay);
                    break;
                default:
                    lbSenha.Text = String.Format("{0:0000}", MitController.Instancia.SenhaDisplay);
                    break;
            }
            // Queues a message for the sinótico log with the number exactly as displayed.
            SinoticoController.Instancia.AdicionaNaFila("Exibindo senha: {0}.", lbSenha.Text);
            //Código para tornar invisiveis os componentes que exibem o endereco de origem;
            bool exibeEnderecoOrigem = MitController.Instancia.ExibeEnderecoDeOrigem;
            lbTextoBalanca.Visible = exibeEnderecoOrigem;
            lbBalanca.Visible = exibeEnderecoOrigem;

            // When the scale number is hidden, the senha label and its title are centred in
            // pDigitos instead of sitting in the left column; with pDigitos 530 wide and lbSenha
            // 319 wide, Left becomes (530 - 319) / 2 = 105 after integer division.
            if (exibeEnderecoOrigem)
            {
                lbSenha.Left = 0;
                lbTextoSenha.Left = 0;
            }
            else
            {
                lbSenha.Left = (pDigitos.Width - lbSenha.Width) / 2;
                lbTextoSenha.Left = lbSenha.Left;
            }

            // The scale number is always at least two digits, e.g. 3 becomes "03".
            lbBalanca.Text = String.Format("{0:00}", MitController.Instancia.BalancaDisplay);
            lbTextoBalanca.Text = MitController.Instancia.TextoDisplayBalanca;
            lblDepto.Text = MitController.Instancia.DeptoMitPlayer.ToUpper();

            // Refresh paints the new values immediately rather than at the next idle paint.
            lbSenha.Refresh();
            lbTextoBalanca.Refresh();
        }

        private void NaNovaSenhaDisplay(object sender, EventArgs e)
        {
            SetNovaSenha();
        }

        private delegate void SetModeloCallback(ModelosApresentacao modelo);
        /// <summary>
        /// Método que muda o modelo de acordo com o valor passado por parâmetro;
        /// </summary>
        /// <param name="modelo">Modelo de apresentação;</param>
        private void SetModelo(ModelosApresentacao modelo)
        {
            try
            {
                // Model-change events reach this method from the controller; the layout work
                // itself is always done by FazTrocaModelo on the UI thread.
                if (this.InvokeRequired)
                {
                    SetModeloCallback d = new SetModeloCallback(SetModelo);
                    // This is queued on the UI thread and the event returns at once: the monitor
                    // raises it while holding the programming lock, which the zone timers on the UI
                    // thread wait for.
                    this.BeginInvoke(d, new object[] { modelo});
                }
                else
                {
                    FazTrocaModelo(modelo);
                }
            }
            catch (Exception exc)
            {
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, exc.Message);
            }
        }

        /// <summary>
        /// Código para a apresentação do layout base, para situações onde o Mit está sem o HK
        /// </summary>
        private void ApresentaModeloSemHK()
        {
            // No-HK screen: a fixed image fills the form, the ticker and zones are started while
            // nothing else is visible, and the version label is drawn on top.
            pMitMsg.Image = global::Alnolor.MIT.Player.Properties.Resources.MIT_HK;
            pMitMsg.Visible = true;
            pMitMsg.Refresh();
            this.Refresh();
            noticia.Inicializa();
            playerZ1.Inicializa();
            playerZ2.Inicializa();
            playerZ3.Inicializa();

            // Brought to front last so it stays above the image and any player.
            lblVersãoMit.Visible = true;
            lblVersãoMit.Text = String.Format("Versão: {0}", "1.3.21");
            lblVersãoMit.Refresh();
            lblVersãoMit.BringToFront();
        }

        /// <summary>
        /// Código para a apresentação do layout base, para situações onde a versão do Mit é incompatível
        /// </summary>
        private void ApresentaModeloVersaoIncompativel()
        {
            // Unlike the other message screens, the zones are stopped rather than started, so no
            // media plays behind the incompatibility message.
            pMitMsg.Image = global::Alnolor.MIT.Player.Properties.Resources.MIT_WAIT_PICTURES;
            pMitMsg.Visible = true;
            pMitMsg.Refresh();
            playerZ1.PararGrade();
            playerZ2.PararGrade();
            playerZ3.PararGrade();

            lblVersãoMit.Visible = true;
            lblVersãoMit.Text = "Essa versão do MIT Player é incompatível com a versão de MIT Manager";
            lblVersãoMit.Refresh();
            lblVersãoMit.BringToFront();
        }

        /// <summary>
        /// Método para a apresentação do layout base, para situações onde o Mit está sem os dados de Grade;
        /// </summary>
        private void ApresentaModeloSemDados()
        {
            // No-data screen: shows the waiting image and starts the ticker and zones, which stay
            // hidden because InicializaModelos has just hidden them.
            pMitMsg.Image = global::Alnolor.MIT.Player.Properties.Resources.MIT_WAIT_PICTURES;
            pMitMsg.Visible = true;
            pMitMsg.Refresh();
            this.Refresh();
            noticia.Inicializa();
            playerZ1.Inicializa();
            playerZ2.Inicializa();
            playerZ3.Inicializa();
        }

        /// <summary>
        /// Método que torna invísiveis todos os componentes da apresentação;
        /// </summary>
        private void InicializaModelos()
        {
            // Called by FazTrocaModelo before every layout: stops the ticker, the three zones and
            // the weather panel, then hides every part so the next model shows only what it sets
            // visible. dataHoraPanel and dataHoraCabecalho are only hidden, not stopped.
            noticia.Encerra();
            playerZ1.Encerra();
            playerZ2.Encerra();
            playerZ3.Encerra();
            prevTempoPanel.Encerra();

            playerZ1.Visible = false;
            playerZ2.Visible = false;
            playerZ3.Visible = false;
            dataHoraPanel.Visible = false;
            prevTempoPanel.Visible = false;
            noticia.Visible = false;
            pMitMsg.Visible = false;
            pSenha.Visible = false;
            dataHoraCabecalho.Visible = false;
        }
        /// <summary>
        /// Modelo 01 - Somente Video do Player Z1;
        /// </summary>
        private void ApresentaModelo01()
        {
            // Model 01: Z1 alone fills the form; rotation is applied first so the fill uses the
            // rotated size.
            ConfiguraRotacao();

            playerZ1.Visible = true;
            playerZ1.Dock = DockStyle.Fill;
            playerZ1.Refresh();
            this.Refresh();

            playerZ1.Inicializa();
        }
  
        /// <summary>
        /// Modelo 02 - Player Z1 e Noticias na Parte de Baixo;
        /// </summary>
        private void ApresentaModelo02()
        {
            // The ticker is docked to the bottom and Z1 is then brought to front and docked to
            // fill; WinForms docks from the back of the z-order to the front, so Z1 fills only the
            // area above the ticker.
            ConfiguraRotacao();

            //Exibe a noticia no final
            noticia.Visible = true;
            noticia.Dock = DockStyle.Bottom;
            noticia.Refresh();
            this.Refresh();

            playerZ1.Visible = true;
            playerZ1.BringToFront();
            playerZ1.Dock = DockStyle.Fill;
            playerZ1.Refresh();
            this.Refresh();

            noticia.Inicializa();
            playerZ1.Inicializa();
        }
        /// <summary>
        /// Modelo 03 - Player Z1 e Z2 somente, Z2 na parte de Baixo;
        /// </summary>
        private void ApresentaModelo03()
        {
            ConfiguraRotacao();
            // Top strip height, 7.16% of the form height: on a 768-high form 54.99 rounds to 55.
            int alturaZ2 = ObtemAlturaProporcional(RELACAO_55_PIXELS_768);


            // Z2 fills the whole form as the backdrop; Z1 is placed over its left side, leaving Z2
            // visible in the top strip and to the right of Z1.
            playerZ2.Visible = true;
            playerZ2.Dock = DockStyle.Fill;
            playerZ2.Refresh();
            this.Refresh();

            playerZ1.Visible = true;
            playerZ1.BringToFront();
            playerZ1.Dock = DockStyle.None;
            // On 1360×768, Z1 is 530 × 713 at (0, 55): 38.97% of 1360 gives 529.99, rounded to
            // 530, and 768 - 55 = 713.
            playerZ1.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            playerZ1.Height = this.Height - alturaZ2;
            playerZ1.Left = 0;
            playerZ1.Top = alturaZ2;
            playerZ1.Refresh();
            this.Refresh();

            playerZ1.Inicializa();
            playerZ2.Inicializa();

        }
        /// <summary>
        /// Modelo 04 - Player Z1, Z2 e noticia. Z2 na parte de baixo;
        /// </summary>
        private void ApresentaModelo04()
        {
            ConfiguraRotacao();

            //Exibe a noticia no final
            noticia.Visible = true;
            noticia.Dock = DockStyle.Bottom;
            noticia.Refresh();

            // Same layout as model 03 with the ticker docked at the bottom; Z1's height also
            // leaves out the ticker, so with a 50-high ticker on 768 it is 768 - 55 - 50 = 663.
            int alturaZ2 = ObtemAlturaProporcional(RELACAO_55_PIXELS_768);

            playerZ2.Visible = true;
            playerZ2.Dock = DockStyle.Fill;
            playerZ2.Refresh();
            this.Refresh();


            playerZ1.Visible = true;
            playerZ1.BringToFront();
            playerZ1.Dock = DockStyle.None;
            playerZ1.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            playerZ1.Height = this.Height - alturaZ2 - noticia.Height;
            playerZ1.Left = 0;
            playerZ1.Top = alturaZ2;
            playerZ1.Refresh();
            this.Refresh();

            noticia.Inicializa();
            playerZ1.Inicializa();
            playerZ2.Inicializa();
        }
        /// <summary>
        /// Modelo 05 - Player Z1, Z2 e Z3. Z2 na parte de cima e Z3 na parte de baixo;
        /// </summary>
        private void ApresentaModelo05()
        {
            ConfiguraRotacao();

            // Z3 fills the form as the backdrop, Z2 sits in the bottom-left corner and Z1 fills
            // the left column between the top strip and Z2; on 1360×768 Z2 is 530 × 315 at y 453
            // and Z1 is 530 × 398 at y 55.
            int alturaZ3 = ObtemAlturaProporcional(RELACAO_55_PIXELS_768);


            playerZ3.Visible = true;
            playerZ3.Dock = DockStyle.Fill;
            playerZ3.Refresh();
            this.Refresh();

            playerZ2.Visible = true;
            playerZ2.BringToFront();
            playerZ2.Dock = DockStyle.None;
            playerZ2.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            playerZ2.Height = ObtemAlturaProporcional(RELACAO_315_PIXELS_768);
            playerZ2.Left = 0;
            playerZ2.Top = this.Height - playerZ2.Height;
            playerZ2.Refresh();
            this.Refresh();

            playerZ1.Visible = true;
            playerZ1.BringToFront();
            playerZ1.Dock = DockStyle.None;
            playerZ1.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            playerZ1.Height = this.Height - alturaZ3 - playerZ2.Height;
            playerZ1.Left = 0;
            playerZ1.Top = alturaZ3;
            playerZ1.Refresh();
            this.Refresh();

            playerZ1.Inicializa();
            playerZ2.Inicializa();
            playerZ3.Inicializa();
        }
        /// <summary>
        /// Modelo 06- Player Z1, Z2, Z3 e Noticia na parte de baixo;
        /// </summary>
        private void ApresentaModelo06()
        {
            ConfiguraRotacao();

            //Exibe a noticia no final
            noticia.Visible = true;
            noticia.Dock = DockStyle.Bottom;
            noticia.Refresh();
            this.Refresh();

            playerZ3.Visible = true;
            playerZ3.BringToFront();
            playerZ3.Dock = DockStyle.Fill;
            // Unlike model 05, the top strip is 7.16% of playerZ3's current height rather than of
            // the form's, so it depends on the size docking has given Z3 at this point.
            int alturaZ3 = ObtemAlturaProporcionalZ3(RELACAO_55_PIXELS_768);
            playerZ3.Refresh();
            this.Refresh();

            playerZ2.Visible = true;
            playerZ2.BringToFront();
            playerZ2.Dock = DockStyle.None;
            playerZ2.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            playerZ2.Height = ObtemAlturaProporcional(RELACAO_315_PIXELS_768);
            playerZ2.Left = 0;
            // Z2 sits directly above the ticker in the bottom-left corner; Z1 takes the left
            // column between the strip and Z2.
            playerZ2.Top = this.Height - playerZ2.Height - noticia.Height;
            playerZ2.Refresh();
            this.Refresh();

            playerZ1.Visible = true;
            playerZ1.BringToFront();
            playerZ1.Dock = DockStyle.None;
            playerZ1.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            playerZ1.Height = this.Height - alturaZ3 - playerZ2.Height - noticia.Height;
            playerZ1.Left = 0;
            playerZ1.Top = alturaZ3;
            playerZ1.Refresh();
            this.Refresh();

            noticia.Inicializa();
            playerZ1.Inicializa();
            playerZ2.Inicializa();
            playerZ3.Inicializa();
        }
        /// <summary>
        /// Método que exibi Senha e dados necessarios para o modelo correto;
        /// </summary>
        /// <param name="modelo">Modelo de apresentação existente;</param>
        private void ApresentaModeloSenha(ModelosApresentacao modelo)
        {
            //Exibe a noticia no final
            noticia.Visible = true;
            // Shared layout of models 07 and 08: Z2 fills the area above the ticker as the
            // backdrop, the senha panel sits bottom-left above the ticker, and Z1 fills the left
            // column between the top strip and the panel.
            noticia.Dock = DockStyle.Bottom;
            noticia.Refresh();
            this.Refresh();

            playerZ2.Visible = true;
            playerZ2.BringToFront();
            playerZ2.Dock = DockStyle.Fill;
            // Strip height taken from Z2's current height, as model 06 does with Z3.
            int alturaZ2 = ObtemAlturaProporcionalZ2(RELACAO_55_PIXELS_768);
            playerZ2.Refresh();
            this.Refresh();

            // Called before Z1 is sized, because Z1's height below depends on pSenha.Height, which
            // ExibePainelSenha sets to 530/1360 wide and 315/768 high for these models.
            ExibePainelSenha(modelo);

            playerZ1.Visible = true;
            playerZ1.BringToFront();
            playerZ1.Dock = DockStyle.None;
            playerZ1.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            // Z1 fills what is left of the height: on 768 high with a 315 panel and a 50 ticker,
            // it is 768 - strip - 315 - 50.
            playerZ1.Height = this.Height - alturaZ2 - pSenha.Height - noticia.Height;
            playerZ1.Left = 0;
            playerZ1.Top = alturaZ2;
            playerZ1.Refresh();
            this.Refresh();

            noticia.Inicializa();
            playerZ1.Inicializa();
            playerZ2.Inicializa();
        }
        /// <summary>
        /// Modelo 07 - Player Z1, Z2, Z3, Noticias e Senha. Z2 na parte de baixo e Senha na parte de baixo do Z1;
        /// </summary>
        private void ApresentaModelo07()
        {
            ConfiguraRotacao();
            // Model 07 hides the department strip in the senha panel, because ExibePainelSenha
            // checks for MODELO07; model 08 below shows it.
            ApresentaModeloSenha(ModelosApresentacao.MODELO07);
        }
        /// <summary>
        /// Modelo 08 - Player Z1, Z2 e senha e Noticias. Z2 na parte de baixo e Senha na parte de baixo do Z1;
        /// </summary>
        private void ApresentaModelo08()
        {
            ConfiguraRotacao();
            ApresentaModeloSenha(ModelosApresentacao.MODELO08);
        }
        /// <summary>
        /// Modelo 09 - Player Z1, Z2, Z3 em 10%, (5% x 5%) no canto Superior;
        /// </summary>
        private void ApresentaModelo09()
        {
            ConfiguraRotacao();

            // Model 09 splits the form in half: Z1 takes the full-height left half, Z2 the
            // top-right quarter and Z3 the bottom-right quarter, each 50% wide; on 1360×768 each
            // quarter is 680 × 384.
            playerZ3.Visible = true;
            playerZ3.Dock = DockStyle.None;
            playerZ3.BringToFront();
            playerZ3.Height = ObtemAlturaProporcional(RELACAO_384_PIXELS_768);
            playerZ3.Width = ObtemLarguraProporcional(RELACAO_680_PIXELS_1360);

            playerZ3.Top = this.Height - playerZ3.Height;
            playerZ3.Left = this.Width - playerZ3.Width;
            playerZ3.Refresh();
            this.Refresh();

            playerZ2.Visible = true;
            playerZ2.Dock = DockStyle.None;
            playerZ2.BringToFront();
            playerZ2.Height = ObtemAlturaProporcional(RELACAO_384_PIXELS_768);
            playerZ2.Width = ObtemLarguraProporcional(RELACAO_680_PIXELS_1360);

            playerZ2.Top = 0;
            playerZ2.Left = this.Width - playerZ2.Width;
            playerZ2.Refresh();
            this.Refresh();

            playerZ1.Visible = true;
            playerZ1.Dock = DockStyle.None;
            playerZ1.BringToFront();
            playerZ1.Height = ObtemAlturaProporcional(RELACAO_768_PIXELS_768);
            playerZ1.Width = ObtemLarguraProporcional(RELACAO_680_PIXELS_1360);

            playerZ1.Top = 0;
            playerZ1.Left = 0;
            playerZ1.Refresh();
            this.Refresh();

            playerZ1.Inicializa();
            playerZ2.Inicializa();
            playerZ3.Inicializa();
        }
        /// <summary>
        /// Modelo 10 - Player Z1, Z2, Z3 em 10%, (10% x 5%) no canto Superior, e Noticias embaixo do Player Z1;
        /// </summary>
        private void ApresentaModelo10()
        {
            ConfiguraRotacao();

            //Exibe a noticia no final
            noticia.Visible = true;
            noticia.Dock = DockStyle.Bottom;
            noticia.Refresh();
            this.Refresh();

            playerZ3.Visible = true;
            playerZ3.Dock = DockStyle.None;
            playerZ3.BringToFront();
            playerZ3.Height = ObtemAlturaProporcional(RELACAO_384_PIXELS_768);
            playerZ3.Width = ObtemLarguraProporcional(RELACAO_680_PIXELS_1360);

            // With the ticker at the bottom, Z3 sits on it and Z2 shrinks to meet Z3: on 768 high
            // with a 50 ticker, Z2 is 334 high at y 0, Z3 is 384 high at y 334, and Z1 is 718
            // high.
            playerZ3.Top = this.Height - playerZ3.Height - noticia.Height;
            playerZ3.Left = this.Width - playerZ3.Width;
            playerZ3.Refresh();
            this.Refresh();

            playerZ2.Visible = true;
            playerZ2.Dock = DockStyle.None;
            playerZ2.BringToFront();
            playerZ2.Height = ObtemAlturaProporcional(RELACAO_384_PIXELS_768) - noticia.Height;
            playerZ2.Width = ObtemLarguraProporcional(RELACAO_680_PIXELS_1360);

            playerZ2.Top = 0;
            playerZ2.Left = this.Width - playerZ2.Width;
            playerZ2.Refresh();
            this.Refresh();

            playerZ1.Visible = true;
            playerZ1.Dock = DockStyle.None;
            playerZ1.BringToFront();
            playerZ1.Height = ObtemAlturaProporcional(RELACAO_768_PIXELS_768) - noticia.Height;
            playerZ1.Width = ObtemLarguraProporcional(RELACAO_680_PIXELS_1360);

            playerZ1.Top = 0;
            playerZ1.Left = 0;
            playerZ1.Refresh();
            this.Refresh();

            noticia.Inicializa();
            playerZ1.Inicializa();
            playerZ2.Inicializa();
            playerZ3.Inicializa();
        }
        /// <summary>
        /// Modelo 11 - Player Z1, Z2, Z3 em 10%, (Z3 65x10 e Z2 e Z1 35x14) no canto Superior;
        /// </summary>
        private void ApresentaModelo11()
        {
            ConfiguraRotacao();

            // Model 11: Z1 spans the full width across the top (298/768), and the bottom 470/768
            // is split into Z2 on the left (530/1360) and Z3 on the right (830/1360); on 1360×768
            // that is 1360 × 298 over 530 × 470 and 830 × 470, covering the whole form.
            playerZ3.Visible = true;
            playerZ3.Dock = DockStyle.None;
            playerZ3.BringToFront();
            playerZ3.Height = ObtemAlturaProporcional(RELACAO_470_PIXELS_768);
            playerZ3.Width = ObtemLarguraProporcional(RELACAO_830_PIXELS_1360);

            playerZ3.Top = this.Height - playerZ3.Height;
            playerZ3.Left = this.Width - playerZ3.Width;
            playerZ3.Refresh();
            this.Refresh();

            playerZ2.Visible = true;
            playerZ2.Dock = DockStyle.None;
            playerZ2.BringToFront();
            playerZ2.Height = ObtemAlturaProporcional(RELACAO_470_PIXELS_768);
            playerZ2.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);

            playerZ2.Top = this.Height - playerZ2.Height;
            playerZ2.Left = 0;
            playerZ2.Refresh();
            this.Refresh();

            playerZ1.Visible = true;
            playerZ1.Dock = DockStyle.None;
            playerZ1.BringToFront();
            playerZ1.Height = ObtemAlturaProporcional(RELACAO_298_PIXELS_768);
            playerZ1.Width = ObtemLarguraProporcional(RELACAO_1360_PIXELS_1360);

            playerZ1.Top = 0;
            playerZ1.Left = 0;
            playerZ1.Refresh();
            this.Refresh();

            playerZ1.Inicializa();
            playerZ2.Inicializa();
            playerZ3.Inicializa();
        }
        /// <summary>
        /// Modelo 12 - Player Z1, Z2, Z3 em 10%, (Z3 65x10 e Z2 e Z1 35x14) no canto Superior, e Noticias embaixo do Player Z2 e Player Z3;
        /// </summary>
        private void ApresentaModelo12()
        {
            ConfiguraRotacao();

            //Exibe a noticia no final
            noticia.Visible = true;
            // Model 12: as model 11 with the ticker at the bottom; Z1 shrinks to 248/768, so on
            // 768 high 248 + 470 + 50 = 768, with Z2 and Z3 sitting on the ticker at y 248.
            noticia.Dock = DockStyle.Bottom;
            noticia.Refresh();
            this.Refresh();

            playerZ3.Visible = true;
            playerZ3.Dock = DockStyle.None;
            playerZ3.BringToFront();
            playerZ3.Height = ObtemAlturaProporcional(RELACAO_470_PIXELS_768);
            playerZ3.Width = ObtemLarguraProporcional(RELACAO_830_PIXELS_1360);

            playerZ3.Top = this.Height - playerZ3.Height - noticia.Height;
            playerZ3.Left = this.Width - playerZ3.Width;
            playerZ3.Refresh();
            this.Refresh();

            playerZ2.Visible = true;
            playerZ2.Dock = DockStyle.None;
            playerZ2.BringToFront();
            playerZ2.Height = ObtemAlturaProporcional(RELACAO_470_PIXELS_768);
            playerZ2.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);

            playerZ2.Top = this.Height - playerZ2.Height - noticia.Height;
            playerZ2.Left = 0;
            playerZ2.Refresh();
            this.Refresh();

            playerZ1.Visible = true;
            playerZ1.Dock = DockStyle.None;
            playerZ1.BringToFront();
            playerZ1.Height = ObtemAlturaProporcional(RELACAO_248_PIXELS_768);
            playerZ1.Width = ObtemLarguraProporcional(RELACAO_1360_PIXELS_1360);

            playerZ1.Top = 0;
            playerZ1.Left = 0;
            playerZ1.Refresh();
            this.Refresh();

            noticia.Inicializa();
            playerZ1.Inicializa();
            playerZ2.Inicializa();
            playerZ3.Inicializa();

        }
        /// <summary>
        /// Modelo 13 - Player Z1, Noticias. Z1 e Noticia 100% superior e inferior;
        /// </summary>
        private void ApresentaModelo13()
        {
            ConfiguraRotacao();

            //Exibe a noticia no final
            noticia.Visible = true;
            noticia.Dock = DockStyle.Bottom;
            noticia.Refresh();
            this.Refresh();

            playerZ1.Visible = true;
            playerZ1.BringToFront();
            playerZ1.Dock = DockStyle.Fill;
            playerZ1.Refresh();
            this.Refresh();

            noticia.Inicializa();
            playerZ1.Inicializa();
        }
        /// <summary>
        /// Modelo 14 - Player Z1, Z2, Noticias. Z1 e Z2 40% Esquerda e 60% na parte de baixo;
        /// </summary>
        private void ApresentaModelo14()
        {
            ConfiguraRotacao();

            //Exibe a noticia no final
            noticia.Visible = true;
            noticia.Dock = DockStyle.Bottom;
            noticia.Refresh();
            
            playerZ1.Dock = DockStyle.None;
            // Models 14 to 18 stack zones vertically and use 1360-based constants as shares of the
            // height, as on a display 1360 high. Here Z1 is 33.08% and Z2 63.23% of the height,
            // each less half the ticker height: with 1360 high and a 50 ticker, Z1 is 450 - 25 =
            // 425 and Z2 is 860 - 25 = 835.
            playerZ1.Height = ObtemAlturaProporcional(RELACAO_450_PIXELS_1360) - noticia.Height/2;
            playerZ1.Width = ObtemLarguraProporcional(RELACAO_1360_PIXELS_1360);
            playerZ1.Visible = true;
            playerZ1.Top = 0;
            playerZ1.Left = 0;
            playerZ1.Refresh();
            this.Refresh();

            playerZ2.Dock = DockStyle.None;
            playerZ2.Visible = true;
            playerZ2.Height = ObtemAlturaProporcional(RELACAO_860_PIXELS_1360) - noticia.Height/2;
            playerZ2.Width = ObtemLarguraProporcional(RELACAO_1360_PIXELS_1360);
            // Z2 starts where Z1 ends, so Z1's height must be set first.
            playerZ2.Top = playerZ1.Height;
            playerZ2.Left = 0;
            playerZ2.BringToFront();
            playerZ2.Refresh();
            this.Refresh();

            noticia.Inicializa();
            playerZ1.Inicializa();
            playerZ2.Inicializa();
        }
        /// <summary>
        /// Modelo 15 - Player Z1, Z2, Noticias. Z1 e Z2 40% Esquerda e 60% A direita;
        /// </summary>
        private void ApresentaModelo15()
        {
            ConfiguraRotacao();

            //Exibe a noticia no final
            noticia.Visible = true;
            noticia.Dock = DockStyle.Bottom;
            noticia.Refresh();
            
            playerZ1.Dock = DockStyle.None;
            // Model 15 splits the height evenly: both zones are 48.16% of it less half the ticker,
            // e.g. 655 - 25 = 630 on 1360 high with a 50 ticker, with Z2 directly under Z1.
            playerZ1.Height = ObtemAlturaProporcional(RELACAO_655_PIXELS_1360) - noticia.Height/2;
            playerZ1.Width = ObtemLarguraProporcional(RELACAO_1360_PIXELS_1360);
            playerZ1.Visible = true;
            playerZ1.Left = 0;
            playerZ1.Top = 0;
            playerZ1.Refresh();
            this.Refresh();

            playerZ2.Dock = DockStyle.None;
            playerZ2.Height = ObtemAlturaProporcional(RELACAO_655_PIXELS_1360) - noticia.Height/2;
            playerZ2.Width = ObtemLarguraProporcional(RELACAO_1360_PIXELS_1360);
            playerZ2.Visible = true;
            playerZ2.Left = 0;
            playerZ2.Top = playerZ1.Height;
            playerZ2.Refresh();
            this.Refresh();

            noticia.Inicializa();
            playerZ1.Inicializa();
            playerZ2.Inicializa();
        }
        /// <summary>
        /// Modelo 16 - Player Z1, Z2, Z3, Noticias. Z1, Z2 e Z3 40% Esquerda e 60%;
        /// </summary>
        private void ApresentaModelo16()
        {
            ConfiguraRotacao();

            //Exibe a noticia no final
            noticia.Visible = true;
            noticia.Dock = DockStyle.Bottom;
            noticia.Refresh();
            
            playerZ1.Dock = DockStyle.None;
            // Model 16 stacks three zones, each less a third of the ticker height: on 1360 high
            // with a 50 ticker (50 / 3 = 16), Z1 and Z2 are 430 - 16 = 414 and Z3 is 450 - 16 =
            // 434, placed at 0, 414 and 828.
            playerZ1.Height = ObtemAlturaProporcional(RELACAO_430_PIXELS_1360) - noticia.Height/3;
            playerZ1.Width = ObtemLarguraProporcional(RELACAO_1360_PIXELS_1360);
            playerZ1.Visible = true;
            playerZ1.Left = 0;
            playerZ1.Top = 0;
            playerZ1.Refresh();
            this.Refresh();

            playerZ2.Dock = DockStyle.None;
            playerZ2.Height = ObtemAlturaProporcional(RELACAO_430_PIXELS_1360) - noticia.Height/3; ;
            playerZ2.Width = ObtemLarguraProporcional(RELACAO_1360_PIXELS_1360);
            playerZ2.Visible = true;
            playerZ2.Top = playerZ1.Height;
            playerZ2.BringToFront();
            playerZ2.Refresh();
            this.Refresh();


            playerZ3.Dock = DockStyle.None;
            playerZ3.Height = ObtemAlturaProporcional(RELACAO_450_PIXELS_1360) - noticia.Height/3; ;
            playerZ3.Width = ObtemLarguraProporcional(RELACAO_1360_PIXELS_1360);
            playerZ3.Visible = true;
            playerZ3.Top = playerZ1.Height + playerZ2.Height;
            playerZ3.BringToFront();
            playerZ3.Refresh();
            this.Refresh();

            noticia.Inicializa();
            playerZ1.Inicializa();
            playerZ2.Inicializa();
            playerZ3.Inicializa();
        }

        /// <summary>
        /// Modelo 17 - Player Z1, Z2, Noticia, Senha. Z1 e Z2 40% Esquerda 40% da altura para cada um e Painel de senha aos 20% restantes;
        /// </summary>
        private void ApresentaModelo17()
        {
            ConfiguraRotacao();

            //Exibe a noticia no final
            noticia.Visible = true;
            noticia.Dock = DockStyle.Bottom;
            noticia.Refresh();
            this.Refresh();

            playerZ1.Visible = true;
            playerZ1.BringToFront();
            playerZ1.Dock = DockStyle.None;
            playerZ1.Width = ObtemLarguraProporcional(RELACAO_1360_PIXELS_1360);
            playerZ1.Height = ObtemAlturaProporcional(RELACAO_430_PIXELS_1360) - noticia.Height/3;
            playerZ1.Left = 0;
            playerZ1.Top = 0;
            playerZ1.Refresh();
            this.Refresh();

            playerZ2.Visible = true;
            playerZ2.BringToFront();
            playerZ2.Dock = DockStyle.None;
            playerZ2.Width = ObtemLarguraProporcional(RELACAO_1360_PIXELS_1360);
            playerZ2.Height = ObtemAlturaProporcional(RELACAO_430_PIXELS_1360) - noticia.Height/3;
            playerZ2.Left = 0;
            // Z2 has the same height as Z1, so setting Top to its own height places it directly
            // under Z1.
            playerZ2.Top = playerZ2.Height;
            playerZ2.Refresh();
            this.Refresh();

            // The MODELO17 branch puts the senha panel under Z1 and Z2 with the remaining 450/1360
            // share, less a third of the ticker.
            ExibePainelSenha(ModelosApresentacao.MODELO17);

            noticia.Inicializa();
            playerZ1.Inicializa();
            playerZ2.Inicializa();
        }
        /// <summary>
        /// Modelo 18 - Player Z1, Noticia, Senha. Z1 60% Esquerda Superior e Painel de senha inferior na esquerda e Noticias a direita;
        /// </summary>
        private void ApresentaModelo18()
        {
            ConfiguraRotacao();

            //Exibe a noticia no final
            noticia.Visible = true;
            noticia.Dock = DockStyle.Bottom;
            noticia.Refresh();
            this.Refresh();

            playerZ1.Visible = true;
            playerZ1.BringToFront();
            playerZ1.Dock = DockStyle.None;
            playerZ1.Width = ObtemLarguraProporcional(RELACAO_1360_PIXELS_1360);
            // Model 18: Z1 on top with 860/1360 of the height less half the ticker, and the senha
            // panel below it from the MODELO18 branch of ExibePainelSenha with 450/1360 less half
            // the ticker.
            playerZ1.Height = ObtemAlturaProporcional(RELACAO_860_PIXELS_1360) - noticia.Height/2;
            playerZ1.Left = 0;
            playerZ1.Top = 0;
            playerZ1.Refresh();
            this.Refresh();

            ExibePainelSenha(ModelosApresentacao.MODELO18);

            noticia.Inicializa();
            playerZ1.Inicializa();

        }
        /// <summary>
        /// Modelo 19 - Player Z1, Senha, Noticias. Z1 82% Direita Inferior, Senha Esquerda Superior 33% e Noticias ao lado do Painel ou abaixo;
        /// </summary>
        private void ApresentaModelo19()
        {
            ConfiguraRotacao();

            //Exibe a noticia no final
            noticia.Visible = true;
            noticia.Dock = DockStyle.Bottom;
            // Docked to the bottom, so docking replaces the width set here with the form's width;
            // the height, 6.52% of 768, rounds to 50.
            noticia.Width = ObtemAlturaProporcional(RELACAO_1360_PIXELS_1360);
            noticia.Height = ObtemAlturaProporcional(RELACAO_50_PIXELS_768);
            noticia.Refresh();

            playerZ1.Visible = true;
            playerZ1.Dock = DockStyle.None;
            // Z1 takes the right 830/1360 from x 530 down to the ticker; the left 530 column is
            // stacked with date/time, weather and the senha panel.
            playerZ1.Width = ObtemLarguraProporcional(RELACAO_830_PIXELS_1360);
            playerZ1.Height = ObtemAlturaProporcional(RELACAO_1360_PIXELS_1360) - noticia.Height;
            playerZ1.Left = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            playerZ1.Top = 0;
            playerZ1.Refresh();
            this.Refresh();

            dataHoraPanel.Visible = true;
            dataHoraPanel.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            // On 768 high the left column is 180 (23.44%) of date/time, 223 (29.04%) of weather
            // and 315 (41.02%) of senha, which with the 50 ticker adds up to 768; each part's Top
            // is the sum of the heights above it.
            dataHoraPanel.Height = ObtemAlturaProporcional(RELACAO_180_PIXELS_768);
            dataHoraPanel.Left = 0;
            dataHoraPanel.Top = 0;
            dataHoraPanel.AjustaLayout();
            dataHoraPanel.BringToFront();
            dataHoraPanel.Refresh();
            this.Refresh();

            prevTempoPanel.Visible = true;
            prevTempoPanel.BringToFront();
            prevTempoPanel.Dock = DockStyle.None;
            prevTempoPanel.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            prevTempoPanel.Height = ObtemAlturaProporcional(RELACAO_223_PIXELS_768);
            prevTempoPanel.Left = 0;
            prevTempoPanel.Top = dataHoraPanel.Height;
            prevTempoPanel.BringToFront();
            prevTempoPanel.Refresh();
            this.Refresh();

            pSenha.Visible = true;
            pSenha.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            pSenha.Height = ObtemAlturaProporcional(RELACAO_315_PIXELS_768);
            pSenha.BringToFront();
            pSenha.Top = dataHoraPanel.Height + prevTempoPanel.Height;

            // false hides the department strip; model 20 is the same layout with true. The panel
            // is adjusted before ExibeDadosSenha so the centring there uses the final widths.
            AjustaLayoutPainelSenha(false);
            ExibeDadosSenha();

            // The panels are started only after everything is placed.
            prevTempoPanel.Inicializa();
            dataHoraPanel.Inicializar();
            noticia.Inicializa();
            playerZ1.Inicializa();
            this.Refresh();
        }
        /// <summary>
        /// Modelo 20 - Player Z1, Senha, Noticias. Z1 82% Direita Inferior, Senha Esquerda Superior 33% e Noticias ao lado do Painel;
        /// </summary>
        private void ApresentaModelo20()
        {
            ConfiguraRotacao();

            //Exibe a noticia no final
            noticia.Visible = true;
            noticia.Dock = DockStyle.Bottom;
            noticia.Width = ObtemAlturaProporcional(RELACAO_1360_PIXELS_1360);
            noticia.Height = ObtemAlturaProporcional(RELACAO_50_PIXELS_768);
            noticia.Refresh();

            // Same layout as model 19 but Z1 is brought to front, the department strip is shown,
            // and the panels are started before the senha panel is adjusted.
            playerZ1.Visible = true;
            playerZ1.Dock = DockStyle.None;
            playerZ1.Width = ObtemLarguraProporcional(RELACAO_830_PIXELS_1360);
            playerZ1.Height = ObtemAlturaProporcional(RELACAO_1360_PIXELS_1360) - noticia.Height;
            playerZ1.Left = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            playerZ1.Top = 0;
            playerZ1.BringToFront();
            playerZ1.Refresh();
            this.Refresh();

            dataHoraPanel.Visible = true;
            dataHoraPanel.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            dataHoraPanel.Height = ObtemAlturaProporcional(RELACAO_180_PIXELS_768);
            dataHoraPanel.Left = 0;
            dataHoraPanel.Top = 0;
            dataHoraPanel.AjustaLayout();
            dataHoraPanel.BringToFront();
            dataHoraPanel.Refresh();
            this.Refresh();

            prevTempoPanel.Visible = true;
            prevTempoPanel.BringToFront();
            prevTempoPanel.Dock = DockStyle.None;
            prevTempoPanel.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            prevTempoPanel.Height = ObtemAlturaProporcional(RELACAO_223_PIXELS_768);
            prevTempoPanel.Left = 0;
            prevTempoPanel.Top = dataHoraPanel.Height;
            prevTempoPanel.BringToFront();
            prevTempoPanel.Refresh();
            this.Refresh();

            pSenha.Visible = true;
            pSenha.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            pSenha.Height = ObtemAlturaProporcional(RELACAO_315_PIXELS_768);
            pSenha.Top = dataHoraPanel.Height + prevTempoPanel.Height;
            pSenha.BringToFront();

            dataHoraPanel.Inicializar();
            noticia.Inicializa();
            playerZ1.Inicializa();
            prevTempoPanel.Inicializa();
            AjustaLayoutPainelSenha(true);
            ExibeDadosSenha();
            this.Refresh();
        }
        /// <summary>
        /// Modelo 21 - Player Z1 em FullScreen, Senha Noticias e dataHora. DataHora, Senha, Previsão do tempo e Noticias em 50% da tela e Z1 em full;
        /// </summary>
        private void ApresentaModelo21()
        {
            ConfiguraRotacao();

            // Model 21 docks Z1 to fill behind a left column that starts 51 pixels down on a
            // 768-high form (6.61% of 768 = 50.76, rounded): date/time 180, weather 223 and a 264
            // senha panel (34.4%), so 51 + 180 + 223 + 264 + 50 ticker = 768.
            int posTop = ObtemAlturaProporcional(RELACAO_51_PIXELS_768);

            //Exibe a noticia no final
            noticia.Visible = true;
            noticia.Width = ObtemAlturaProporcional(RELACAO_1360_PIXELS_1360);
            noticia.Height = ObtemAlturaProporcional(RELACAO_50_PIXELS_768);
            noticia.Dock = DockStyle.Bottom;
            noticia.Refresh();

            playerZ1.Visible = true;
            // Z1 is brought to front here, but the column panels are brought to front after it, so
            // they draw over Z1's left side.
            playerZ1.Dock = DockStyle.Fill;
            playerZ1.Top = 0;
            playerZ1.Refresh();
            playerZ1.BringToFront();
            this.Refresh();

            dataHoraPanel.Visible = true;
            dataHoraPanel.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            dataHoraPanel.Height = ObtemAlturaProporcional(RELACAO_180_PIXELS_768);
            dataHoraPanel.Left = 0;
            dataHoraPanel.Top = posTop;
            dataHoraPanel.AjustaLayout();
            dataHoraPanel.BringToFront();
            dataHoraPanel.Refresh();
            this.Refresh();

            prevTempoPanel.Visible = true;
            prevTempoPanel.BringToFront();
            prevTempoPanel.Dock = DockStyle.None;
            prevTempoPanel.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            prevTempoPanel.Height = ObtemAlturaProporcional(RELACAO_223_PIXELS_768);
            prevTempoPanel.Left = 0;
            prevTempoPanel.Top = dataHoraPanel.Height + posTop;
            prevTempoPanel.BringToFront();
            prevTempoPanel.Refresh();
            this.Refresh();

            pSenha.Visible = true;
            pSenha.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
            pSenha.Height = ObtemAlturaProporcional(RELACAO_264_PIXELS_768);
            pSenha.Top = dataHoraPanel.Height + prevTempoPanel.Height + posTop;
            pSenha.BringToFront();

            playerZ1.Inicializa();
            dataHoraPanel.Inicializar();
            noticia.Inicializa();
            prevTempoPanel.Inicializa();
            AjustaLayoutPainelSenha(true);
            ExibeDadosSenha();
            this.Refresh();
        }



        /// <summary>
        /// Modelo 22 - dataHora, PlayerZ e Noticias. dataHora em horizontal no topo e o Z1 em full screen com as noticias por cima do mesmo;
        /// </summary>
        private void ApresentaModelo22()
        {
            ConfiguraRotacao();

            //Exibe a dataHora no Topo
            dataHoraCabecalho.Visible = true;
            // Model 22: the date/time header docks to the top and Z1 is placed below it at the
            // full width, with the form height less the header as its height.
            dataHoraCabecalho.BringToFront();
            dataHoraCabecalho.Dock = DockStyle.Top;
            dataHoraCabecalho.Width = ObtemLarguraProporcional(RELACAO_1360_PIXELS_1360);
            dataHoraCabecalho.Refresh();

            playerZ1.Visible = true;
            playerZ1.BringToFront();
            playerZ1.Dock = DockStyle.None;
            playerZ1.Width = this.Width;
            // Z1 is not docked, so this height and Top must be kept in step with the header's
            // docked height.
            playerZ1.Height = this.Height - dataHoraCabecalho.Height;
            playerZ1.Left = 0;
            playerZ1.Top = dataHoraCabecalho.Height;
            playerZ1.Refresh();

            dataHoraCabecalho.Inicializa();
            playerZ1.Inicializa();
            this.Refresh();
        }
        /// <summary>
        /// Método que modea o painel de senha de acordo com parâmetros fixos do modelo enviado como parâmetro;
        /// </summary>
        /// <param name="modelo">Modelo de apresentação existente;</param>
        private void ExibePainelSenha(ModelosApresentacao modelo)
        {
            pSenha.Visible = true;
            pSenha.Dock = DockStyle.None;
            pSenha.Left = 0;

            // The department strip is shown for every model but 07 and 19.
            bool exibeDepto = modelo != ModelosApresentacao.MODELO07 && modelo != ModelosApresentacao.MODELO19;

            // Sizes come from the model: 17 and 18 use the full width under zones already placed,
            // so playerZ1 and playerZ2 must be sized before this call; every other model gets a
            // 530/1360 × 315/768 panel directly above the ticker.
            if (modelo == ModelosApresentacao.MODELO17)
            {
                pSenha.Width = ObtemLarguraProporcional(RELACAO_1360_PIXELS_1360);
                pSenha.Height = ObtemAlturaProporcional(RELACAO_450_PIXELS_1360) - noticia.Height/3;

                // On 1360 high with a 50 ticker this is 450 - 16 = 434 pixels, starting at 414 +
                // 414 = 828.
                pSenha.Top = playerZ1.Height + playerZ2.Height;
            }
            else if (modelo == ModelosApresentacao.MODELO18)
            {
                pSenha.Width = ObtemLarguraProporcional(RELACAO_1360_PIXELS_1360);
                pSenha.Height = ObtemAlturaProporcional(RELACAO_450_PIXELS_1360) - noticia.Height/2;
                pSenha.Top = playerZ1.Height;
            }
            else
            {
                pSenha.Width = ObtemLarguraProporcional(RELACAO_530_PIXELS_1360);
                pSenha.Height = ObtemAlturaProporcional(RELACAO_315_PIXELS_768);
                pSenha.Top = this.Height - pSenha.Height - noticia.Height;

            }
            pSenha.BringToFront();
            pSenha.BackColor = Color.Black;
            pSenha.Refresh();
            // Inner layout first, then the values, so ExibeDadosSenha centres the number in the
            // final pDigitos width.
            AjustaLayoutPainelSenha(exibeDepto);
            ExibeDadosSenha();
            this.Refresh();
        }
        /// <summary>
        /// Método que ajusta o layout interno do painel de senha;
        /// </summary>
        /// <param name="exibeDepto">Exibe Departamento;</param>
        private void AjustaLayoutPainelSenha(bool exibeDepto)
        {
            float fontSize = 0;
            pDepto.Top = 0;
            pDepto.Left = 0;
            pDepto.Visible = exibeDepto;
            // Splits pSenha's height into three bands by fixed shares of a 315-pixel reference:
            // department 80/315, titles 49/315 and digits 186/315, which add up to 315 so the
            // bands fill the panel. The department band keeps its height even when hidden, so the
            // titles always start below it.
            pDepto.Height = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(80, 315), pSenha.Height);
            pDepto.Refresh();

            // Font sizes come from FuncoesGerais.CalcularTamanhoFonte with each band's reference
            // size and a reference point size: 24 for the department, 22 for the titles and 76 for
            // the digits.
            fontSize = FuncoesGerais.CalcularTamanhoFonte(pDepto.Width, pDepto.Height, 530, 80, 24);
            lblDepto.Font = new Font(lblDepto.Font.Name, fontSize, lblDepto.Font.Style, GraphicsUnit.Point);

            pTitulo.Left = 0;
            pTitulo.Height = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(49, 315), pSenha.Height);
            pTitulo.Top = pDepto.Height;
            pTitulo.Refresh();

            fontSize = FuncoesGerais.CalcularTamanhoFonte(pTitulo.Width, pTitulo.Height, 530, 49, 22);

            lbTextoSenha.Height = pTitulo.Height;
            lbTextoSenha.TextAlign = ContentAlignment.BottomCenter;
            // Title widths are 304/530 and 197/530 of pTitulo, placed side by side with the scale
            // title starting where the senha title ends.
            lbTextoSenha.Width = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(304, 530), pTitulo.Width);
            lbTextoSenha.Font = new Font(lbTextoSenha.Font.Name, fontSize, lbTextoSenha.Font.Style, GraphicsUnit.Point);
            lbTextoSenha.Top = 0;
            lbTextoSenha.Left = 0;
            lbTextoSenha.Refresh();

            lbTextoBalanca.Height = lbTextoSenha.Height;
            lbTextoBalanca.TextAlign = ContentAlignment.BottomCenter;
            lbTextoBalanca.Width = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(197, 530), pTitulo.Width);
            lbTextoBalanca.Font = new Font(lbTextoBalanca.Font.Name, fontSize, lbTextoBalanca.Font.Style, GraphicsUnit.Point);
            lbTextoBalanca.Left = lbTextoSenha.Width;
            lbTextoBalanca.Top = lbTextoSenha.Top;
            lbTextoBalanca.Refresh();

            pDigitos.Left = 0;
            pDigitos.Height = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(186, 315), pSenha.Height);
            pDigitos.Top = pDepto.Height + pTitulo.Height;

            // The title font size is applied here and replaced a few lines below, once lbSenha has
            // its final width and height.
            lbSenha.Font = new Font(lbSenha.Font.FontFamily, fontSize, lbSenha.Font.Style, GraphicsUnit.Point);
            lbSenha.Height = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(186, 186), pDigitos.Height);

            // The digit labels split pDigitos 319/530 and 211/530, which add up to its full width,
            // and lbBalanca starts at lbSenha's right edge.
            lbSenha.Width = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(319, 530), pDigitos.Width);
            lbSenha.Top = 0;
            lbSenha.Left = 0;

            fontSize = FuncoesGerais.CalcularTamanhoFonte(lbSenha.Width, lbSenha.Height, 319, 186, 76);
            lbSenha.Font = new Font(lbSenha.Font.Name, fontSize, lbSenha.Font.Style, GraphicsUnit.Point);
            lbSenha.Refresh();

            lbBalanca.Height = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(186, 186), pDigitos.Height);

            lbBalanca.Width = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(211, 530), pDigitos.Width);
            lbBalanca.Font = new Font(lbBalanca.Font.FontFamily, fontSize, lbBalanca.Font.Style, GraphicsUnit.Point);
            lbBalanca.Top = 0;
            lbBalanca.Left = lbSenha.Width;

            fontSize = FuncoesGerais.CalcularTamanhoFonte(lbBalanca.Width, lbBalanca.Height, 211, 186, 76);
            lbBalanca.Font = new Font(lbBalanca.Font.Name, fontSize, lbBalanca.Font.Style, GraphicsUnit.Point);
            lbBalanca.Refresh();

        }

        /// <summary>
        /// Método que faz a troca do modelo de apresentação;
        /// </summary>
        private void FazTrocaModelo(ModelosApresentacao modelo)
        {
            try
            {
                // Order matters: video flags are cleared first so VerificaSePausaListadeMusica at
                // the end starts from no video playing, InicializaModelos then stops and hides
                // everything, and only then does the new model's layout run.
                playerZ1.EstaTocandoVideo = false;
                playerZ2.EstaTocandoVideo = false;
                playerZ3.EstaTocandoVideo = false;
                lblVersãoMit.Visible = false;
                lblVersãoMit.Refresh();


                InicializaModelos();
                // An unknown model leaves every part hidden; the change is still logged and the
                // music check still runs.
                if (modelosDisponiveis.ContainsKey(modelo))
                    modelosDisponiveis[modelo]();
                SinoticoController.Instancia.AdicionaNaFila("Trocando modelo atual para modelo {0}.", modelo);
                // With the flags just cleared, this resumes a paused background grid unless a zone
                // has already reported video again.
                VerificaSePausaListadeMusica();
                playerZ1.Focus();
            }
            catch (Exception exc)
            {
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, (String.Format("Modelo: {0}, Mensage: {1}, St {2}",modelo, exc.Message, exc.StackTrace)));
            }
          
        }
        /// <summary>
        /// Trocar tipo de modelo mostrado;
        /// </summary>
        private void NaTrocaModelo(object sender, EventArgs e)
        {
            try
            {
                // The event carries no model; the current one is read from the controller and
                // passed to SetModelo, which hands that value to the UI thread.
                SetModelo(MitController.Instancia.ModeloAtual);
            }
            catch (Exception exc)
            {
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, exc.Message);
            }
        }
        /// <summary>
        /// Método que Rotaciona o Display
        /// </summary>
        private void NaTrocaRotacao(object sender, EventArgs e)
        {
            try
            {
                // Only the orientation changes here; the layout is redone by tmScreen_Tick once it
                // sees the new screen size. ConfiguraRotacao catches only TypeLoadException, so
                // anything else is logged here.
                ConfiguraRotacao();
            }
            catch (Exception exc)
            {
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, exc.Message);
            }
        }
        #endregion

        #region Eventos de Controle (9) 

        /// <summary>
        /// Obtém proporcionalemnte em relacao a largura a medida;
        /// </summary>
        /// <param name="valor">Medida desejada em percentual para a largura;</param>
        /// <returns>Retorna valor proporcional a largura do formulário;</returns>
        private int ObtemLarguraProporcional(double valor)
        {
            // Percentage of the form's Width, rounded to the nearest integer by Convert.ToInt32,
            // ties going to even: 38.97% of 1360 is 529.99, giving 530.
            double valorMedida = (valor / 100) * this.Width;
            return Convert.ToInt32(valorMedida);
        }
        /// <summary>
        /// Obtém proporcionalemnte em relacao a Altura a medida;
        /// </summary>
        /// <param name="valor">Medida desejada em percentual para a Altura;</param>
        /// <returns>Retorna valor proporcional a Altura do formulário;</returns>
        private int ObtemAlturaProporcional(double valor)
        {
            // Same for Height; the form has no border, so Height equals the client height that
            // docked controls share.
            double valorMedida = (valor / 100) * this.Height;
            return Convert.ToInt32(valorMedida);
        }
        /// <summary>
        /// Obtém proporcionalemnte em relacao a Altura a medida;
        /// </summary>
        /// <param name="valor">Medida desejada em percentual para a Altura do Player Z3;</param>
        /// <returns>Retorna valor proporcional a Altura do Player Z3;</returns>
        private int ObtemAlturaProporcionalZ3(double valor)
        {
            // Share of playerZ3's current height rather than the form's; used by model 06.
            double valorMedida = (valor / 100) * playerZ3.Height;
            return Convert.ToInt32(valorMedida);
        }
        /// <summary>
        /// Obtém proporcionalemnte em relacao a Altura a medida;
        /// </summary>
        /// <param name="valor">Medida desejada em percentual para a Altura do Player Z2;</param>
        /// <returns>Retorna valor proporcional a Altura do Player Z2;</returns>
        private int ObtemAlturaProporcionalZ2(double valor)
        {
            // Share of playerZ2's current height; used by ApresentaModeloSenha.
            double valorMedida = (valor / 100) * playerZ2.Height;
            return Convert.ToInt32(valorMedida);
        }

        /// <summary>
        /// Método que finaliza todos os processos mostrados no Display;
        /// </summary>
        private void frPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Stops the FTP indicator timer and the keyboard hook first, then the ticker,
                // header and zones, and finally the controller; the 500 ms sleep blocks the UI
                // thread before the form closes.
                this.tmComunicando.Stop();
                actHook.Stop();

                noticia.Encerra();
                dataHoraCabecalho.Encerra();
                playerZ1.Encerra();
                playerZ2.Encerra();
                playerZ3.Encerra();
                MitController.Instancia.Encerra();

                System.Threading.Thread.Sleep(500);
            }
            catch (Exception exc)
            {
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, exc.Message);
              
            }
        }
        /// <summary>
        /// Controle que Pisca a senha e o Departamento;
        /// </summary>
        private void tmPisca_Tick(object sender, EventArgs e)
        {
            // Each tick toggles the senha and scale digits between red and black and the
            // department between yellow and black, each only when the controller enables it, and
            // counts ticks in Tag.
            int tempoExibirSenha=MitController.Instancia.TempoExibirSenha;
            try
            {
                if (MitController.Instancia.PiscaSenha)
                {
                    if (lbSenha.ForeColor == Color.Red)
                    {
                        lbSenha.ForeColor = Color.Black;
                        lbBalanca.ForeColor = Color.Black;
                    }
                    else
                    {
                        lbSenha.ForeColor = Color.Red;
                        lbBalanca.ForeColor = Color.Red;
                    }

                }
                if (MitController.Instancia.PiscaDepartamento)
                {
                    if (lblDepto.ForeColor == Color.Yellow)
                        lblDepto.ForeColor = Color.Black;
                    else
                        lblDepto.ForeColor = Color.Yellow;
                }
                tmPisca.Tag = (int)tmPisca.Tag + 1;
            }
            finally
            {
                // Tick limit is TempoExibirSenha / Interval with integer division, made odd if
                // even: 5000 / 400 = 12, raised to 13, so blinking ends on the 13th tick, about
                // 5.2 s. Below one interval, 0 becomes 1 and it stops after one tick.
                int contIterations = (tempoExibirSenha / tmPisca.Interval);

                if ((contIterations % 2) == 0)
                    contIterations += 1;

                // Worked out in finally so a failing tick still ends the blink; when it ends, the
                // colours are reset whatever the last toggle left.
                tmPisca.Enabled = (int) tmPisca.Tag < contIterations;
                if (!tmPisca.Enabled)
                {
                    lbSenha.ForeColor = Color.Red;
                    lbBalanca.ForeColor = Color.Red;
                    lblDepto.ForeColor = Color.Yellow;

                    // popUpSenha keeps the last pop-up, so this runs at the end of every blink
                    // once any pop-up has been shown.
                    if (popUpSenha != null)
                    {
                        playerZ1.ReproduzirGrade();
                        playerZ2.ReproduzirGrade();
                        playerZ3.ReproduzirGrade();
                        popUpSenha.Encerra();
                    }

                    // Tells the controller the current senha has finished showing, so it can
                    // display the next one.
                    MitController.Instancia.PodeChamarProximaSenha = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Captura as teclas pressionadas para chamada de senha no BALMIT, ESC para abortar senha em formação e + para chamar próxima senha;
        /// </summary>
        public void MyKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+T opens the configuration window; when the IP check passes, Enter sends the
                // buffered number, Escape or numeric-keypad minus clears it, and numeric-keypad
                // plus asks for the next senha.
                if (this.isConfiguracaoAtiva)
                    return;

                // Control.ModifierKeys reads the live modifier state, and equality means Ctrl
                // alone, so Ctrl+Shift+T does not match.
                if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.T)
                {
                    ConfiguraIpDoMitServer();
                    return;
                }

                if (VerificaSeIpsSaoCompativeis())
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Return:
                            // Enter does nothing unless senhas are shown in the panel or a pop-up,
                            // and an empty buffer sends nothing; in both cases the buffer is kept.
                            if (MitController.Instancia.PopUpSenhaAtivo || MitController.Instancia.VerificaSeGradeEhComSenha())
                            {
                                if (this._BufferTeclado.Trim().Length > 0)
                                {
                                    // The buffer only ever holds digits, so leading zeros parse
                                    // away ("0042" becomes 42), and Convert.ToInt32 fails only
                                    // above int.MaxValue, where the OverflowException is logged by
                                    // the catch below.
                                    MitController.Instancia.ObtemSenhaInicial(Convert.ToInt32(this._BufferTeclado),MitController.Instancia.CodigoDispositivoMit);
                                    this._BufferTeclado = String.Empty;
                                }
                            }
                            break;
                        case Keys.Escape:
                            _BufferTeclado = String.Empty;
                            break;
                        case Keys.Subtract:
                            _BufferTeclado = String.Empty;
                            break;
                        case Keys.Add:
                            // Asks the controller to advance the senha for this device's code; the
                            // digit buffer is left untouched.
                            MitController.Instancia.FazIncrementoSenha(MitController.Instancia.CodigoDispositivoMit);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, exc.Message);
            }
        }

        private void ConfiguraIpDoMitServer()
        {
            // Opens the configuration window without blocking (Show), sets the flag that mutes
            // both key handlers, and stops the three zone grids until the window closes.
            var configuracao = new frCfgMITPlayer();
            this.isConfiguracaoAtiva = true;
            configuracao.Show();
            configuracao.FormClosed += configuracao_FormClosed;
            playerZ1.PararGrade();
            playerZ2.PararGrade();
            playerZ3.PararGrade();
        }

        void configuracao_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Undoes ConfiguraIpDoMitServer: resumes the grids, re-enables key handling and hides
            // the cursor again, as the constructor does.
            playerZ1.ReproduzirGrade();
            playerZ2.ReproduzirGrade();
            playerZ3.ReproduzirGrade();

            this.isConfiguracaoAtiva = false;
            Cursor.Hide();
        }

        /// <summary>
        /// Captura as teclas pressionadas para chamada de senha no BALMIT, de numeros ansa Senhas;
        /// </summary>
        public void MyKeyPress(object sender, KeyPressEventArgs e)
        {
            if (isConfiguracaoAtiva)
                return;

            int numero;
            // A one-character string parses only when the key is a digit, so letters, signs and
            // control keys are dropped; digits are appended in typing order.
            if (int.TryParse(e.KeyChar.ToString(), out numero))
                this._BufferTeclado += numero.ToString();
        }

        

        private void tmComunicando_Tick(object sender, EventArgs e)
        {
            // Runs every 400 ms from start-up (designer settings), refreshing the date/time panel
            // and blinking the communication icon while the controller reports an FTP transfer,
            // hiding it otherwise.
            dataHoraPanel.Inicializar();

            if (MitController.Instancia.RecebendoArquivoFTP)
            {
                pbComunicando.Visible = !pbComunicando.Visible;

                if (pbComunicando.Visible)
                {

                    pbComunicando.BringToFront();
                    pbComunicando.Refresh();
                }
            }
            else
                pbComunicando.Visible = false;
        }

        public static void DoMouseClick()
        {
            // Sends one synthetic mouse event through the user32 binding declared above, with
            // fixed arguments.
            mouse_event(6, 10, 10, 0, 0);
        }
         

        private void tmScreen_Tick(object sender, EventArgs e)
        {
            try
            {
                // Disabled while working so a slow relayout cannot overlap a new tick; after the
                // first tick the check repeats every 5 seconds.
                this.tmScreen.Enabled = false;
                this.tmScreen.Interval = 5000;

                // Only a change of the primary screen size, such as after a rotation, moves the
                // form to (0, 0), sizes it to the screen and runs the current model's layout
                // again.
                if (this.UltimoTamanho != Screen.PrimaryScreen.Bounds.Size)
                {
                    this.Size = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                    this.UltimoTamanho = this.Size;
                    this.Location = new System.Drawing.Point(0, 0);

                    // Calls the layout method directly rather than through FazTrocaModelo, so no
                    // part is stopped or hidden first; visible parts are re-sized in place.
                    if (this.modelosDisponiveis.ContainsKey(MitController.Instancia.ModeloAtual))
                        this.modelosDisponiveis[MitController.Instancia.ModeloAtual]();
                    this.Refresh();
                }
            }
            finally
            {
                this.tmScreen.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is true, disposes the designer components and the last pop-up, then
            // lets the base class dispose the child controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if(popUpSenha!=null)
                {
                    popUpSenha.Dispose();
                    popUpSenha=null;
                }
            }
            base.Dispose(disposing);
        }

    }
}
