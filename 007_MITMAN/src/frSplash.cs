/*
 * Runs the application's startup checks behind a borderless splash screen and reports through the
 * InicializacaoComSucesso and ExecutaMatC properties whether the program may go on. The load
 * handler reads the manager's connection settings and arms a timer. The timer's tick then runs a
 * chain of checks: the database version, the price-table font, the registered stores and their
 * databases, and the hardware key. After that it unpacks media, checks for a pending update file,
 * starts the Windows services and, when asked on the command line, sends a restart message over
 * TCP to each light player. Each step reports progress in the status label, and any failure closes
 * the form with the success flag left false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using ServiceController = ServiceControl.ServiceController;
using System.Windows.Forms;
using Microsoft.Win32;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Helpers;
using Alnolor.MIT.Comuns.TO;
using Alnolor.MIT.Comuns.VO;
using Alnolor.Componentes;
using Logger = Alnolor.Componentes.Logger;
namespace MIT_MAN
{
    public class frSplash : Form
    {
        /// <summary>
        /// Becomes true only at the end of a fully successful tick, and is forced back to false if
        /// the key check did not pass.
        /// </summary>
        private bool _InicializacaoComSucesso;
        /// <summary>
        /// Set only in VerificaSeAplicacaoEstaAtualizada, when a store's database version compares
        /// as -1 against VERSAO_BANCO. It is read from outside through ExecutaMatC after the splash
        /// closes.
        /// </summary>
        private bool _ExecutaMatC;
        /// <summary>
        /// Command-line switch that makes a successful startup send a restart message to every
        /// registered light player.
        /// </summary>
        public const string PARAMETRO_CMD_REINICIAR_MIT_W = "/REINICIARMITW";
        /// <summary>
        /// Adiciona uma fonte a lista de fontes do windows
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "AddFontResourceW", SetLastError = true)]
        public static extern int AddFontResource([In][MarshalAs(UnmanagedType.LPWStr)] string lpFileName);

        /// <summary>
        /// Filled by CarregaConfigMitManager from the PORTA column and used as the TCP client's
        /// port.
        /// </summary>
        private int _PortaMitManager;
        private string _IPMitManager = String.Empty;
        private string _ChaveCriptoMitManager = String.Empty;
        /// <summary>
        /// Bound to the "MitService7" service in InitializeComponent; IniciaServicos always tries
        /// to start it.
        /// </summary>
        private ServiceController serviceControllerMit;
        private Label lbData;
        private Label lbVersao;
        private Label lblMensagem;
        /// <summary>
        /// This controller and the next are started only when this computer is the one responsible
        /// for communication.
        /// </summary>
        private ServiceController serviceControllerMitPlayerW_WCF;
        private ServiceController serviceControllerMitPlayerW_WebHoster;
        /// <summary>
        /// Created in frSplash_Load only when the manager configuration loads, so it stays null
        /// otherwise.
        /// </summary>
        private PTOL protocoloCliente { get; set; }
        /// <summary>
        /// Null when the manager configuration could not be loaded, and set back to null after the
        /// player restart messages are sent.
        /// </summary>
        private TCPClientAlnolor clientTol { get; set; }
        /// <summary>
        /// Variável de controle de inicialização com sucesso
        /// da aplicação (passa pelos processos de inicialização)
        /// </summary>
        public bool InicializacaoComSucesso
        {
            get { return this._InicializacaoComSucesso; }
        }

        public bool ExecutaMatC
        {
            get { return _ExecutaMatC; }
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer tmInicializa;
        private System.Windows.Forms.Panel panel1;

        public frSplash()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows a progress message and holds the UI thread so it can be read. DoEvents repaints
        /// the label first, because the whole startup runs on the UI thread. The 1750 ms sleep then
        /// runs, so every call adds about 1.75 s: the nine or so messages on a normal start add up
        /// to roughly 16 s.
        /// </summary>
        private void AtualizaStatus(string Mensagem)
        {
            lblMensagem.Text = Mensagem;
            Application.DoEvents();
            System.Threading.Thread.Sleep(1750);
        }

        /// <summary>
        /// Prepares labels and the TCP objects, then only enables the timer. The 500 ms tick lets
        /// the splash be painted before the blocking checks begin.
        /// </summary>
        private void frSplash_Load(object sender, EventArgs e)
        {
            lbVersao.Text = "VS 7.0.97";

            lbData.Text = "09/05/2025";

            this.lblMensagem.Text = String.Empty;

            // Clears the update marker at launch. The tick checks for it again later with
            // VerificarArquivoAtualizando, after the media is unpacked.
            FuncoesInstalador.DeletaArquivoAtualizando();

            // The protocol and TCP client exist only if the manager's IP, port and key were read.
            // Without them, the later restart messages fail in TestaConexaoTCP.
            if (CarregaConfigMitManager())
            {
                // Messages to the manager are encrypted with the stored key, use a two-byte opcode
                // and carry binary data. EnviarMensagemParaReinicioPlayers later sets the opcode
                // to "05".
                this.protocoloCliente = new PTOL();
                this.protocoloCliente.Chave = _ChaveCriptoMitManager;
                this.protocoloCliente.ComCriptografia = true;
                this.protocoloCliente.NumBytesOpCode = 2;
                this.protocoloCliente.PossuiDadosBinarios = true;

                this.clientTol = new TCPClientAlnolor();
                this.clientTol.IP = _IPMitManager;
                this.clientTol.Porta = _PortaMitManager;
            }

            this.tmInicializa.Enabled = true;
        }

        /// <summary>
        /// Returns true only when a key is present and its operating type is FAIXA_LOCK or LMP. A
        /// key of another type ends the loop with false.
        /// </summary>
        private bool VerificaHardkey()
        {
            bool HardKeyEncontrada = false;
            bool sair = false;
            bool hkEncontradaNoLoop = false;

            // Loops until a key is read or the user cancels the server configuration dialog.
            // Cancelling calls Application.Exit and returns false.
            while (!HardKeyEncontrada && !sair)
            {
                this.AtualizaStatus("Verificando licença LMP...");
                //Verifica e marca hardware
                try
                {
                    // An exception here counts as "no key", so it leads to the same configuration
                    // dialog instead of stopping startup.
                    HardKeyEncontrada = HKController.Instancia.Refresh();

                    if (HardKeyEncontrada)
                        hkEncontradaNoLoop = (HKController.Instancia.ObtemDadosHK().TipoFuncionamento == Alnolor.MIT.Comuns.Enumerates.EnumTipoFuncionamentoHK.FAIXA_LOCK ||
                           HKController.Instancia.ObtemDadosHK().TipoFuncionamento == Alnolor.MIT.Comuns.Enumerates.EnumTipoFuncionamentoHK.LMP);
                }
                catch (Exception)
                {
                    HardKeyEncontrada = false;
                }

                if (!HardKeyEncontrada)
                {
                    this.AtualizaStatus("Não foi possível obter licença LMP!");
                    //enquanto não registrar ou saída com clique cancelar será exibido após falhar
                    this.Visible = false;
                    using (frCfgServidor lFormConfig = new frCfgServidor())
                    {
                        DialogResult lRet = lFormConfig.ShowDialog();
                        if (lRet != DialogResult.OK)
                        {
                            sair = true;
                            Application.Exit();
                        }
                    }
                    if (!sair)
                        this.Visible = true;
                }
            }
            // When HardKeyEncontrada is true but the type is neither FAIXA_LOCK nor LMP, the loop
            // still exits, and this returns false.
            return hkEncontradaNoLoop;
        }

        /// <summary>
        /// Makes sure at least one store is registered, creating or updating the global database.
        /// It then checks each store's database version and leaves one store's configuration saved
        /// as the active one. If no store can be used, it asks to reconfigure and calls itself
        /// again.
        /// </summary>
        private bool VerificaLojasCadastradas()
        {
            this.AtualizaStatus("Verificando lojas cadastradas...");
            Alnolor.MIT.Comuns.Lojas lLojas = new Alnolor.MIT.Comuns.Lojas();
            // The file is read again after the dialog below, so stores registered in that dialog
            // are counted.
            lLojas.CarregaArquivoCFGLojas();
            bool lRetorno = false;

            lRetorno = lLojas.LojasCadastradas.Count > 0;

            if (!lRetorno)
            {
                using (frCfgLojas lFormConfig = new frCfgLojas())
                {
                    lFormConfig.ShowDialog();
                }
            }

            lLojas.CarregaArquivoCFGLojas();
            lRetorno = lLojas.LojasCadastradas.Count > 0;

            if (lRetorno)
            {
                Alnolor.MIT.Comuns.Noticia.VerificaConfiguracaoPrevisaoTempo();
                int lIndiceLojaAtual = Lojas.EncontraIndiceLojaAtual();
                bool lLojaAtualEhCompativel = false;
                int lPrimeiraLojaCompativel = -1;
                int lIndiceLojaAssociada = 0;
                bool lLojaCompativel = false;

                // On a first run the global database is created from the store list. Otherwise the
                // stores are added to it and its configuration is updated.
                if (!FuncoesBanco.ChecaSeBancoExiste("MIT7_CENTRAL"))
                    FuncoesBanco.CriaBancoGlobal(lLojas, null);
                else
                {
                    FuncoesBanco.AdicionaBancoGlobalArquivoBD(lLojas);
                    FuncoesBanco.AtualizaBancoGlobal(lLojas.LojaGlobal.Configuracao, null, true);
                }
                    
                foreach (LojaVO lLojaEscolhida in lLojas.LojasCadastradas)
                {
                    lLojaCompativel = false;
                    // Saving each store's configuration first lets the argument-less version check
                    // below run once per store. As a result, the last store in the list is left as
                    // the active one when the loop ends.
                    Lojas.SalvaBDXML(lLojaEscolhida.Configuracao);
                    if (!FuncoesGerais.VersaoBancoValida())
                    {
                        CheckBanco check = new CheckBanco();
                        string ConfiguracaoAtual = check.ConfiguracaoAtual();
                        this.AtualizaStatus(String.Format("Atualizando loja {0}...", lLojaEscolhida.Nome));
                        // Migrates this store's database to VERSAO_BANCO. The store is marked
                        // compatible whether or not the version check passed, so every store
                        // reached here counts as compatible.
                        FuncoesInstalador.AtualizaBancoDeDados(Alnolor.Componentes.InfoProduto.AreaSalvacaoDadosComum(), ConfiguracaoAtual, Alnolor.MIT.Comuns.Negocio.BackupNegocio.VERSAO_BANCO, true, lLojaEscolhida.Codigo, true);
                        lLojaCompativel = true;
                    }
                    else
                        lLojaCompativel = true;

                    if (lLojaCompativel)
                    {
                        if (lIndiceLojaAssociada == lIndiceLojaAtual)
                            lLojaAtualEhCompativel = true;

                        // Overwritten on each compatible store. After the loop it holds the
                        // highest compatible index, not the first one.
                        lPrimeiraLojaCompativel = lIndiceLojaAssociada;
                    }

                    lIndiceLojaAssociada++;
                }

                // Restores the current store as the active configuration, which undoes the last
                // write made in the loop. When the current store is not compatible, the stored
                // fallback index is used instead.
                if (lLojaAtualEhCompativel)
                    Lojas.SalvaBDXML(lLojas.LojasCadastradas[lIndiceLojaAtual].Configuracao);
                else if (lPrimeiraLojaCompativel != -1)
                    Lojas.SalvaBDXML(lLojas.LojasCadastradas[lPrimeiraLojaCompativel].Configuracao);
                else
                {
                    DialogResult tentarApagarLoja = MessageBox.Show("As configurações de acesso ao banco de dados estão incorretas ou o banco de dados está fora do ar. Deseja reconfigurar o acesso ao banco de dados?", "Atenção!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (tentarApagarLoja == DialogResult.Yes)
                    {
                        using (frCfgLojas lFormConfig = new frCfgLojas())
                        {
                            lFormConfig.ShowDialog();
                        }
                        // A Yes answer repeats the whole check after reconfiguration, so the
                        // result comes from the recursive call.
                        lRetorno = VerificaLojasCadastradas();
                    }
                    else
                        lRetorno = false;
                    Application.DoEvents();
                }
            }
            else
                AtualizaStatus("Não foi detectada nenhuma loja cadastrada!!!");

            return lRetorno;
        }

        /// <summary>
        /// Starts the main service, then the two player services on the responsible computer only.
        /// The &amp;&amp; chain skips the later services once one of them fails to reach Running.
        /// </summary>
        private bool IniciaServicos()
        {
            bool lRetorno = true;

            lRetorno = lRetorno && IniciaServico(serviceControllerMit,
                    "Iniciando serviço do MIT 7...",
                    "Não foi possível iniciar serviço do MIT 7!!!",
                    "Problemas ao verificar o serviço do MIT 7!!!");

            if(ComputadorResponsavelPelaComunicacao())
            {
                lRetorno = lRetorno && IniciaServico(serviceControllerMitPlayerW_WCF,
                                "Iniciando serviço do WCF MIT Player W...",
                                "Não foi possível iniciar serviço do WCF MIT Player W!!!",
                                "Problemas ao verificar o serviço do WCF MIT Player W.!!!");


                lRetorno = lRetorno && IniciaServico(serviceControllerMitPlayerW_WebHoster,
                                "Iniciando serviço do Web Hoster MIT Player W...",
                                "Não foi possível iniciar serviço do Web Hoster MIT Player W!!!",
                                "Problemas ao verificar o serviço do Web Hoster MIT Player W!!!");
            }
            else
            {
                AtualizaStatus("Computador não responsável pela comunicação");
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name,
                    "Computador não responsável pela comunicação",
                    Logger.CategoriaLogAplicacao.InformacoesGerais);
            }
               

            return lRetorno;
        }

        /// <summary>
        /// Reads the stores file and builds the current store's connection string. It then asks the
        /// database whether this computer handles communication for that store's code.
        /// </summary>
        private bool ComputadorResponsavelPelaComunicacao()
        {
            Lojas lLojaCFG = new Lojas();
            lLojaCFG.CarregaArquivoCFGLojas();

            LojaVO lLojaAtual = Lojas.RetornaLojaAtual(lLojaCFG.LojasCadastradas);
            string lConexao = String.Empty;

            using (CheckBanco lCheck = new CheckBanco())
            {
                lConexao = lCheck.CarregaStringViaConfiguracaoViaStream(lLojaAtual.Configuracao);
            }
            return FuncoesGerais.VerificaSeComputadorRespComunicacao(lConexao, lLojaAtual.Codigo);
        }

        /// <summary>
        /// Starts a stopped service and waits at most 7 s for it to report Running. It returns
        /// false when the status is still not Running afterwards, including after a WaitForStatus
        /// timeout.
        /// </summary>
        private bool IniciaServico(ServiceController serviceController, String msgIniciando, String msgErroAoIniciar, String msgErroAoDetectar)
        {
            bool lRetorno = true;

            try
            {
                serviceController.Refresh();
                if (serviceController.Status != ServiceControllerStatus.Running)
                {
                    AtualizaStatus(msgIniciando);
                    TimeSpan TS = new TimeSpan(0, 0, 7); //espera 7'' segundos pro service iniciar                       
                    serviceController.Start();
                    serviceController.WaitForStatus(ServiceControllerStatus.Running, TS);
                }
                serviceController.Refresh();
                lRetorno = serviceController.Status == ServiceControllerStatus.Running;
                if (!lRetorno)
                    AtualizaStatus(msgErroAoIniciar);
            }
            catch (Exception e)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name,
                    e.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erros);

                // Any exception while querying or starting the service is logged and treated as
                // success. A missing or inaccessible service therefore does not stop startup.
                lRetorno = true;
                AtualizaStatus(msgErroAoDetectar);
            }

            return lRetorno;
        }

        /// <summary>
        /// Runs the whole startup sequence once. The timer is disabled first so the blocking work
        /// cannot re-enter on the next interval. Each check runs only if the previous one passed,
        /// and the form always closes at the end.
        /// </summary>
        private void tmInicializa_Tick(object sender, EventArgs e)
        {
            bool lPossuiHKLMP = false;
            this.tmInicializa.Enabled = false;
            
            AtualizaStatus("Iniciando a aplicação...");

            if (this.VerificaSeAplicacaoEstaAtualizada())
            {
                if(this.VerficaEstiloDeFontes())
                {
                    if (this.VerificaLojasCadastradas())
                    {
                        lPossuiHKLMP = this.VerificaHardkey();

                        if (lPossuiHKLMP)
                        {
                            // Runs only with a valid key. If the update marker exists afterwards,
                            // services are not started and the success flag stays false, so the
                            // form closes as a failed start.
                            FuncoesInstalador.DescompactaConteudoMidia();

                            if (FuncoesInstalador.VerificarArquivoAtualizando())
                            {
                                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Arquivo de atualização encontrado. Por favor certifique-se que a atualização foi concluída.", Logger.CategoriaLogAplicacao.InformacoesGerais);
                            }
                            else
                            if (this.IniciaServicos())
                            {
                                this.AtualizaStatus("A aplicação será inicializada...");

                                this.ApagaArquivosNaoUtilizados();
                                // Set before the media library and feedback setup, so an exception
                                // in those calls escapes the handler with the flag already true.
                                _InicializacaoComSucesso = true;
                                MidiaLibHelper.Instanciar();

                                string lConn = FuncoesBanco.ObtemConnectionStringGlobal();
                                FeedbackCloudHelper<FBFilaAtendimentoMITTO> tmpHelper = new FeedbackCloudHelper<FBFilaAtendimentoMITTO>(-1, 0, 15, 1000, lConn, false);
                                tmpHelper.AjustaFeedbackInicializacao(lConn);

                                VerificaNecessidadeReiniciarPlayeW();
                            }
                        }
                    }
                }
                
            }
            else
            {
                AtualizaStatus("Atenção!!! A aplicação será encerrada!!!");
                _InicializacaoComSucesso = false;
            }

            // Also catches the path where checks passed but services or the update marker stopped
            // startup, because lPossuiHKLMP alone does not imply success.
            if (!_InicializacaoComSucesso || !lPossuiHKLMP)
            {
                AtualizaStatus("Atenção!!! A aplicação será encerrada!!!");
                // This log entry is written whenever no valid key was confirmed, including when an
                // earlier check failed before the key was read.
                if (!lPossuiHKLMP)
                {
                    LoggerApp.GeraLogTXT(System.Reflection.MethodBase.GetCurrentMethod().Name,
                        "Atenção!!! O programa será encerrado porque sua licença não foi detectada!!!\n" +
                        "Esta versão suporta somente licença LMP.",
                        Logger.CategoriaLogAplicacao.InformacoesGerais);
                }
                _InicializacaoComSucesso = false;
            }

            this.Close();
        }

        /// <summary>
        /// Runs only when the program was started with /REINICIARMITW. It goes through every
        /// registered store, loads that store's light players, and sends each one a restart message
        /// over the shared TCP client. A failure on one player does not stop the others.
        /// </summary>
        private void VerificaNecessidadeReiniciarPlayeW()
        {
            string[] args = Environment.GetCommandLineArgs();

            if(FuncoesGerais.VerificaExistenciaDeArgumento(args, PARAMETRO_CMD_REINICIAR_MIT_W))
            {
                Lojas lLojas = new Lojas();
                lLojas.CarregaArquivoCFGLojas();
                CheckBanco lCheckBanco = new CheckBanco();

                foreach (LojaVO lLoja in lLojas.LojasCadastradas)
                {
                    using (MITPlayerLight lMITPlayer = new MITPlayerLight())
                    {
                        lMITPlayer.StringConexao = lCheckBanco.CarregaStringViaConfiguracaoViaStream(lLoja.Configuracao);
                        List<MitPlayerLightVO> lLstMITsPlayerLight = lMITPlayer.SelecionaMitsPlayerLight();

                        // A null list, meaning no players or a failed query, simply skips this
                        // store.
                        if (lLstMITsPlayerLight != null)
                        {
                            foreach (MitPlayerLightVO lMitPlayerLight in lLstMITsPlayerLight)
                            {
                                try
                                {
                                    EnviarMensagemParaReinicioPlayers(lMitPlayerLight);
                                }
                                catch (Exception)
                                {
                                    // Already logged in EnviarMensagemParaReinicioPlayers.
                                }
                            }
                        }
                    }
                }

                // Closed once after all stores, so every message reuses one connection. The client
                // is then dropped, and it is not used again during this startup.
                if (this.clientTol != null)
                    clientTol.Fecha();

                clientTol = null;
            }
        }

        /// <summary>
        /// Builds the payload as the sequence number in five digits followed by the IP padded with
        /// spaces. For example, sequence 42 and an 8-character IP give "00042" plus 13 spaces after
        /// the IP, 26 bytes in total. The payload is wrapped with opcode "05" by the protocol
        /// object and sent.
        /// </summary>
        private void EnviarMensagemParaReinicioPlayers(MitPlayerLightVO mitVO)
        {
            try
            {
                if (TestaConexaoTCP())
                {
                    // Adiciona o IP do MitPlayerLight no final do buffer
                    // TCP/IP é 15 de tamanho, deixar em 20 para deixar margem para erros
                    string lIP = mitVO.EnderecoIP;
                    // The padding runs from the IP's length through 20, so any IP of up to 20
                    // characters ends at exactly 21 characters. A longer IP is left as it is.
                    for (int i = mitVO.EnderecoIP.Length; i <= 20; i++)
                        lIP += " ";

                    string SequencialMitPlayerLightComIP = String.Format("{0}{1}", String.Format("{0:00000}", mitVO.Sequencial), lIP);

                    // Este Array de bytes contem a mensagem propriamente dita
                    byte[] lArrayDados = new byte[SequencialMitPlayerLightComIP.Length];
                    int lContador = 0;
                    foreach (char lCaracter in SequencialMitPlayerLightComIP.ToCharArray())
                    {
                        // Each char is narrowed to one byte, which suits the ASCII digits, dots
                        // and spaces this payload normally holds.
                        lArrayDados[lContador] = (byte)lCaracter;
                        lContador++;
                    }

                    //cria o buffer de saida, juntando o checksum e o opcode com os dados
                    byte[] lTaView = new byte[1024];
                    this.protocoloCliente.OpCode = String.Format("{0:00}", 5);
                    // The protocol returns the message in a new array along with the valid length.
                    // Only that many bytes are sent.
                    int lLengthView = this.protocoloCliente.GeraMensagem(lArrayDados, out lTaView);

                    //envia a mensagem
                    this.clientTol.Envia(lTaView, lLengthView, false, 1024);
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.Excecoes);
                // The exception is rethrown to VerificaNecessidadeReiniciarPlayeW, which moves on
                // to the next player.
                throw new Exception(String.Format("Erro ao enviar mensagem. Erro: {0} ", ex.Message));
            }
        }

        /// <summary>
        /// Reuses the TCP connection when it is open and otherwise opens it. If clientTol is null
        /// because the manager configuration failed, the member access throws, the error is logged,
        /// and false is returned.
        /// </summary>
        private bool TestaConexaoTCP()
        {
            bool conexao = false;
            try
            {
                if (this.clientTol.ClienteTCP != null && this.clientTol.ClienteTCP.Connected)
                    conexao = this.clientTol.ClienteTCP.Connected;
                else
                    conexao = this.clientTol.Abre();

            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.Excecoes);
            }

            return conexao;
        }

        /// <summary>
        /// Copies the IP, port and key from the manager's configuration row. It returns false when
        /// there is no row or when a value fails to convert, for example a PORTA that is not
        /// numeric.
        /// </summary>
        private bool CarregaConfigMitManager()
        {
            try
            {
                DataRow Config = Lojas.CarregaConfigMitManager();
                if (Config != null)
                {
                    this._IPMitManager = Config["IP"].ToString();
                    this._PortaMitManager = Convert.ToInt32(Config["PORTA"]);
                    this._ChaveCriptoMitManager = Config["CHAVE_CRIPTO"].ToString();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        
        /// <summary>
        /// Makes sure the price-table font is in the system Fonts folder, under either its name
        /// with a space or its name without one. If neither file exists or has content, it copies
        /// the file without the space from the common data area and registers it under HKLM. This
        /// method always returns true, so a missing font only produces a warning.
        /// </summary>
        private bool VerficaEstiloDeFontes()
        {
            this.AtualizaStatus("Verificando estilo de fontes da tabela de preço...");
            
            bool lRetorno = true;
            string nomeFonte = "ReductoSSi Bold.ttf";

            //Verifica se a fonte esta instalada
            try
            {
                string lPastaFontes = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
                FileInfo lArquivoFonte = new FileInfo(Path.Combine(lPastaFontes, nomeFonte));
                if (!lArquivoFonte.Exists || lArquivoFonte.Length == 0L)
                {
                    FileInfo lArquivoFonteSemEspaco = new FileInfo(Path.Combine(lPastaFontes, nomeFonte.Replace(" ", String.Empty)));
                    if (!lArquivoFonteSemEspaco.Exists || lArquivoFonteSemEspaco.Length == 0L)
                    {
                        try
                        {
                            nomeFonte = nomeFonte.Replace(" ", String.Empty);
                            string lDestino = Path.Combine(lPastaFontes, nomeFonte);
                            string lOrigem = Path.Combine(Alnolor.Componentes.InfoProduto.AreaSalvacaoDadosComum(), "Fonts", nomeFonte);
                            File.Copy(lOrigem, lDestino, true);
                            // Writing under HKEY_LOCAL_MACHINE needs administrative rights. When
                            // that fails, the inner catch shows the manual-copy instructions.
                            RegistryKey lChaveFontes = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Fonts");
                            lChaveFontes.SetValue("ReductoSSi", "ReductoSSiBold.TTF");
                            lChaveFontes.Close();
                        }
                        catch
                        {
                            string lMensagem = "A fonte " + nomeFonte + " não foi instalada corretamente." + Environment.NewLine +
                                "Essa fonte é utilizada para melhor visualização da tabela de preço." + Environment.NewLine +
                                " " + Environment.NewLine +
                                " Por favor copie o arquivo: " + Environment.NewLine +
                                Alnolor.Componentes.InfoProduto.AreaSalvacaoDadosComum() + "\\Fonts\\" + nomeFonte + Environment.NewLine +
                                "para pasta : " + Environment.NewLine + lPastaFontes;
                            MessageBox.Show(lMensagem, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.Excecoes);
            }

            return lRetorno;
        }

        /// <summary>
        /// Checks each registered store's database against VERSAO_BANCO. A comparison of -1 stops
        /// startup and sets ExecutaMatC. A database error shows a message and also stops startup.
        /// With no stores registered, it passes, so VerificaLojasCadastradas can ask for stores
        /// next.
        /// </summary>
        private bool VerificaSeAplicacaoEstaAtualizada()
        {
            bool lRetorno = true;
            this.AtualizaStatus("Verificando versão aplicação!");
            Lojas lLojas = new Lojas();
            lLojas.CarregaArquivoCFGLojas();
            bool algumaLojaCadastrada = lLojas.LojasCadastradas.Count > 0;

            if (algumaLojaCadastrada)
            {
                foreach (LojaVO lLojaAssociada in lLojas.LojasCadastradas)
                {
                    // Makes this store the active configuration, because VersaoBancoValida and
                    // ConfiguracaoAtual read the active one.
                    Lojas.SalvaBDXML(lLojaAssociada.Configuracao);
                    try
                    {
                        if (!FuncoesGerais.VersaoBancoValida())
                        {
                            CheckBanco checkBanco = new CheckBanco();
                            string configuracaoAtual = checkBanco.ConfiguracaoAtual();
                            if (Alnolor.Componentes.Metodos.ComparaVersoesApp(Alnolor.MIT.Comuns.Negocio.BackupNegocio.VERSAO_BANCO, FuncoesBanco.VersaoBanco(configuracaoAtual)) == -1)
                            {
                                _ExecutaMatC = true;
                                lRetorno = false;
                                break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        System.Windows.Forms.MessageBox.Show("Verifique se o servidor de banco de dados esta rodando.", "Erro ao acessar banco de dados", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Erro ao tentar acessar banco de dados para iniciar aplicação " + e.Message, Logger.CategoriaLogAplicacao.Erros);
                        // Exit does not end this loop, so it is left here and the check fails.
                        Application.Exit();
                        lRetorno = false;
                        break;
                    }
                } 
            }
            else
            {
                lRetorno = true;
            }

            return lRetorno;
        }

        /// <summary>
        /// Removes unused media for each store using that store's own connection string. Each store
        /// has its own try, so one failure is logged and the rest are still processed.
        /// </summary>
        private void ApagaArquivosNaoUtilizados()
        {
            Lojas lLojas = new Lojas();
            lLojas.CarregaArquivoCFGLojas();
            CheckBanco check = new CheckBanco();

            foreach (LojaVO lLojaEscolhida in lLojas.LojasCadastradas)
            {
                try
                {
                    Alnolor.MIT.Comuns.LoggerApp.GeraLogTXT(
                        MethodBase.GetCurrentMethod().Name,
                        "Apagando arquivos não utilizados: " + lLojaEscolhida.Nome, Logger.CategoriaLogAplicacao.InformacoesInterface);
                    using (ArquivoMidia lArquivoMid = new ArquivoMidia())
                    {
                        lArquivoMid.StringConexao = check.CarregaStringViaConfiguracaoViaStream(lLojaEscolhida.Configuracao);
                        lArquivoMid.ApagaArquivosNaoUtilizados();
                    }
                }
                catch (Exception ex)
                {
                    LoggerApp.GeraLogTXT(
                        MethodBase.GetCurrentMethod().Name,
                        "Erro ao apagar arquivos não utilizados: " + ex.Message, Logger.CategoriaLogAplicacao.Erros);
                }
            }

        }

        //Faz a limpeza da memória
        protected override void Dispose(bool disposing)
        {
            // Only the container's components are released here. The timer was created inside it
            // and is released along with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Inicializa o componentes
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frSplash));
            serviceControllerMit = new ServiceController();
            this.lbData = new System.Windows.Forms.Label();
            this.lbVersao = new System.Windows.Forms.Label();
            this.lblMensagem = new System.Windows.Forms.Label();
            this.serviceControllerMitPlayerW_WCF = new ServiceController();
            this.serviceControllerMitPlayerW_WebHoster = new ServiceController();
            this.tmInicializa = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // serviceControllerMit
            // 
            serviceControllerMit.ServiceName = "MitService7";
            // 
            // lbData
            // 
            this.lbData.BackColor = System.Drawing.Color.Transparent;
            this.lbData.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)));
            this.lbData.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lbData.Location = new System.Drawing.Point(191, 17);
            this.lbData.Name = "lbData";
            this.lbData.Size = new System.Drawing.Size(238, 15);
            this.lbData.TabIndex = 18;
            this.lbData.Text = "05/01/2021";
            this.lbData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbVersao
            // 
            this.lbVersao.BackColor = System.Drawing.Color.Transparent;
            this.lbVersao.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)));
            this.lbVersao.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lbVersao.Location = new System.Drawing.Point(221, 0);
            this.lbVersao.Name = "lbVersao";
            this.lbVersao.Size = new System.Drawing.Size(207, 14);
            this.lbVersao.TabIndex = 17;
            this.lbVersao.Text = "VS.007.0";
            this.lbVersao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMensagem
            // 
            this.lblMensagem.BackColor = System.Drawing.Color.Transparent;
            this.lblMensagem.Font = new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)));
            this.lblMensagem.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblMensagem.Location = new System.Drawing.Point(3, 35);
            this.lblMensagem.Name = "lblMensagem";
            this.lblMensagem.Size = new System.Drawing.Size(424, 19);
            this.lblMensagem.TabIndex = 22;
            this.lblMensagem.Text = "Mensagens";
            this.lblMensagem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // serviceControllerMitPlayerW_WCF
            // 
            this.serviceControllerMitPlayerW_WCF.ServiceName = "MitServiceWCF";
            // 
            // serviceControllerMitPlayerW_WebHoster
            // 
            this.serviceControllerMitPlayerW_WebHoster.ServiceName = "MitServiceWebHoster";
            // 
            // tmInicializa
            // 
            this.tmInicializa.Interval = 500;
            this.tmInicializa.Tick += new System.EventHandler(this.tmInicializa_Tick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.lblMensagem);
            this.panel1.Controls.Add(this.lbData);
            this.panel1.Controls.Add(this.lbVersao);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.panel1.Location = new System.Drawing.Point(145, 274);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(438, 56);
            this.panel1.TabIndex = 23;
            // 
            // frSplash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::MIT_MAN.Properties.Resources.SplashMIT;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(640, 360);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frSplash";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MIT 7";
            this.Load += new System.EventHandler(this.frSplash_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
