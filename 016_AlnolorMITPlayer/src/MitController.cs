using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Assemblies.Ftp;
using Assemblies.Ftp.FileSystem;
using Alnolor.Componentes;
using Alnolor.MIT.Player.Enumerates;
using Alnolor.MIT.Player.VO;

namespace Alnolor.MIT.Player
{
    #region MitController
    public class MitController 
    {
        #region Constants

        /// <summary>
        /// Constantes utilizadas no objeto
        /// </summary>
        public struct CONSTANTES
        {
            /// <summary>
            /// Constante que define o tempo de espero para acessar um objeto com Monitor
            /// </summary>
            public const int TIMEOUT_MONITOR_LOCK = 30000;
            /// <summary>
            /// Constante que define o texto presente no log quando o tempo de espera do
            /// monitor foi ultrapassado
            /// </summary>
            public const string LOG_LOCK_MSG_TIME_OUT = "Erro de timeout ao acessar o objeto: {0}";
        }
	    #endregion

        #region Constantes sem uso
        private const int RetornoOK = 1;
        private const int SistemaMIT = 2009;
        private const uint IDProgramaHardkey = 1460687892;
        private const string ProgramaHardkey = "MITM";
        private const string VersaoProgramaHardkey = "01";
        private int contaVezesSemHardKey;

        /// <summary>
        /// Conta o número de conexões com o servidor FTP.
        /// </summary>
        private int numConexoesAbertas = 0;

        /// <summary>
        /// variaveis que contem a senha display do MIT-Player
        /// e o numero do display do MIT-Player
        /// </summary>
        private int _SenhaDisplay;

        /// <summary>
        /// variaveis que controla a thread de recebimento de msgs do Manager
        /// </summary>
        private Thread threadRecebMsg;
        #endregion

        /// <summary>
        /// Guarda o último IP que se conectou ao Player
        /// </summary>
        private string UltimoRemetente = string.Empty;

        #region construtor

        public MitController()
        { 
        }
                 
        #endregion
        #region atributos publicos

        /// <summary>
        /// Atributo que diz se esta no modo debug, para gerar log de debug. 
        /// </summary>
        public static bool DebugMode { get; set; }

        /// <summary>
        /// Atributo que diz se está piscando o departamento do Player
        /// </summary>
        private bool _PiscaDepartamento = false;
        public bool PiscaDepartamento
        {
            get { return _PiscaDepartamento; }
            set { _PiscaDepartamento = value; }
        }

        private bool _PiscaSenha = true;
        public bool PiscaSenha
        {
            get
            {
                return _PiscaSenha;
            }
            set
            {
                _PiscaSenha = value;
            }
        }

        /// <summary>
        /// Atributo que informa se está recebendo arquivo pelo FTP, utilizado na hora de ler o arquivo STS.
        /// </summary>
        public bool RecebendoArquivoFTP { get; set; }

        /// <summary>
        /// Atributo que informa se a versão do MIT é compatível
        /// </summary>
        private bool _VersaoCompativel = false;
        public bool VersaoCompativel
        {
            get { return _VersaoCompativel; }
            set { _VersaoCompativel = value; }
        }

        /// <summary>
        /// Atributo que informa o número do Display da Balança com a Senha.
        /// </summary>
        private int _BalancaDisplay;
        public int BalancaDisplay
        {
            get { return _BalancaDisplay; }
            set { _BalancaDisplay = value; }
        }


        /// <summary>
        /// Atributo que diz o Número da senha Display do MIT-Player
        /// </summary>
        public int SenhaDisplay
        {
            get
            {
                return _SenhaDisplay;
            }
            set
            {
                _SenhaDisplay = value;
                // Values above 9999 wrap to 1, so 10000 shows as 1. This keeps the number within
                // the four digits sent by ObtemSenhaInicial.
                if (_SenhaDisplay > 9999)
                    _SenhaDisplay = 1;                    
            }
        }

        /// <summary>
        /// Atributo que diz o Texto do display da balanca
        /// </summary>
        private string _TextoDisplayBalanca = string.Empty;
        public string TextoDisplayBalanca
        {
            get
            { return _TextoDisplayBalanca; }
            set
            {
                // The text is stored uppercase, and the event fires on every assignment, even when
                // the text is unchanged. A null value throws at ToUpper.
                _TextoDisplayBalanca = value.ToUpper();  
                if (onNovoTextoParaDisplay!=null)
                    onNovoTextoParaDisplay(this, new EventArgs());
            }
        }

        /// <summary>
        /// Definição do departamento em que se encontra o MIT-Player
        /// </summary>
        private string _DeptoMitPlayer = string.Empty;
        public string DeptoMitPlayer
        {
            get { return _DeptoMitPlayer; }
            set { _DeptoMitPlayer = value; }
        }

        /// <summary>
        /// Variável que informa se exibe o endereço de origem
        /// </summary>
        private bool _ExibeEnderecoDeOrigem = true;
        /// <summary>
        /// Variável que informa a quantidade de dígitios da senha
        /// </summary>
        private int _QtdDigitosSenha = 4;
        
        public bool ExibeEnderecoDeOrigem
        {
            get { return _ExibeEnderecoDeOrigem; }
            set { _ExibeEnderecoDeOrigem = value; }
        }

        public int QtdDigitosSenha
        {
            get { return _QtdDigitosSenha; }
            set { _QtdDigitosSenha = value; }
        }

        /// <summary>
        /// Atributo que diz o Tempo em que a senha deve ficar piscando
        /// </summary>
        private int _TempoExibirSenha = 3000;
        /// <summary>
        /// Atributo que informa se o display pode exibir a próxima senha da comunicação
        /// udp.
        /// </summary>
        private bool _PodeChamarProximaSenha = true;

        /// <summary>
        /// Atributo que informa se foi a ultima data recebida de última atualização dos arquivos.
        /// </summary>
        private DateTime _DataFimUltimaLeituraFTP = Metodos.DateTimeMinSQL();


        public int TempoExibirSenha
        {
            get { return _TempoExibirSenha; }
            set { _TempoExibirSenha = value; }
        }

        /// <summary>
        /// Atributo que informa o tipo modelo do mit-player
        /// </summary>
        private ModelosApresentacao _ModeloAtual;
        /// <summary>
        /// Atributo que diz o modelo atual do player
        /// </summary>
        /// 
        public ModelosApresentacao ModeloAtual
        {
            get
            {
                return _ModeloAtual;
            }
            set
            {
                // The event fires only on an actual change and is raised while lockerTrocaModelo
                // is held. Handlers must not wait on another thread that needs this lock.
                if (_ModeloAtual != value)
                {
                    lock (lockerTrocaModelo)
                    {
                        _ModeloAtual = value;
                        if (OnTrocaModelo != null)
                            OnTrocaModelo(this, new EventArgs());
                    }
                }
            }
        }

        public event EventHandler OnTrocaModelo;


        /// <summary>
        /// Atributo que mantém a posição do Display no player
        /// </summary>
        private PosicaoDisplayEnum _PosicaoDisplayAtual;

        /// <summary>
        /// Atributo que informa a posição atual do display no player.
        /// </summary>
        public PosicaoDisplayEnum PosicaoDisplayAtual
        {
            get { return _PosicaoDisplayAtual; }
            set { _PosicaoDisplayAtual = value; }
        }

        public event EventHandler OnTrocaRotacao;

        private int _CodigoDispositivoMit;
        /// <summary>
        /// Número do dispositivo do mit-player
        /// </summary>
        public int CodigoDispositivoMit
        {
            get { return _CodigoDispositivoMit; }
            set { _CodigoDispositivoMit = value; }
        }

        /// <summary>
        /// Atributo que informa se o modelo com senha
        /// pode trocar a senha de acordo com uma nova mensagem recebida.
        /// </summary>
        public bool PodeChamarProximaSenha
        {
            get {
                // Both conditions must hold. Reading this property calls ObtemProgramacaoAtual,
                // which takes lockerMidia and can change ModeloAtual.
                return _PodeChamarProximaSenha 
                    && (VerificaSeGradeEhComSenha() || PopUpSenhaAtivo); 
            }
            set { _PodeChamarProximaSenha = value; }
        }

        /// <summary>
        /// Atributo que informa que o Evento se for Novo, para que a tela de exibição
        /// das senhas pegue a nova senha e chama a próxima a exibir-se.
        /// </summary>
        public event EventHandler OnNovaSenhaDisplay;

        /// <summary>
        /// Atributo que informa se o texto do display da balanca for novo.
        /// </summary>
        public event EventHandler onNovoTextoParaDisplay;

        /// <summary>
        /// Evento chamado quando é recebida a hora do Manager do MIT
        /// </summary>        
        public event EventHandler OnDataHoraAtualizada;

        private bool _PopUpSenhaAtivo = false;
        public bool PopUpSenhaAtivo
        {
            get { return _PopUpSenhaAtivo; }
            set { _PopUpSenhaAtivo = value; }
        }

        private bool _PausaListaMusica = true;

        public bool PausarListaDeMusica
        {
            get { return _PausaListaMusica; }
            set { _PausaListaMusica = value; }
        }


	    #endregion

        #region atributos privados

        /// <summary>
        /// variaveis que controla a thread de envio de msg de monitoramento do MIt-Player
        /// </summary>
        private int _PortaMitManager;
        private bool _UsePing;
        private PTOL protocoloCliente;
        private TCPClientAlnolor clientTol;
        private FtpServer ftpServer = null;
        private Thread threadMonitor;
        private volatile bool threadMonitorAtiva;
        private volatile bool threadProcessaMensagensRecebidas;

        /// <summary>
        /// variaveis que guarda o endereco do MIT-Manager
        /// </summary>
        private string _IPMitManager=string.Empty;
        private string _ChaveCriptoMitManager = string.Empty;
        private DateTime _DataArqCfgMitManager = Alnolor.Componentes.Metodos.DateTimeMinSQL();
        /// <summary>
        /// The list itself is the Monitor object, so producer and consumer must both lock this same
        /// instance.
        /// </summary>
        private readonly List<Alnolor.Componentes.DadosProntosPTOLEventArgs> FilaMsgRecebidas = new List<Alnolor.Componentes.DadosProntosPTOLEventArgs>();
        private string _ConfiguracaoProxy = string.Empty;
        public string ConfiguracaoProxy
        {
            get { return _ConfiguracaoProxy; }
            set { _ConfiguracaoProxy = value; }
        }

        #endregion
        #region locks
        
        /// <summary>
        /// The locks are static while state is per instance; this holds only because a single
        /// instance is used through Instancia.
        /// </summary>
        private static readonly object lockerMidia = new object();
        private static readonly object lockerConfiguracaoMit = new object();
        private static readonly object lockerEnviaMensagem = new object();
        private static readonly object lockerArqStatus = new object();        
        private static readonly object lockerTrocaModelo = new object();
        
        #endregion
        #region Propriedades

        /// <summary>
        /// A HardKeyValida informa se os dados da tela do HK são validos.
        /// 
        /// </summary>
        private static bool HardKeyValida = true;

        #endregion

        #region Estruturas
        private struct DadosSenha
        {
            public int senha;
            public int dispositivo;
            public string TextoDisplayBalanca;
            public string NomeDepto; 
            public bool PiscaDepartamento;
            public bool PiscaSenha;
            public int TempoPiscando;
            public int QtdDigitosSenha;
            public bool ExibeEnderecoDeOrigem;
        }

        #endregion 

        #region Listas e Tabelas
        private readonly List<DadosSenha> ListaSenhas = new List<DadosSenha>();

        /// <summary>
        /// guarda os numeros das mídias enviadas para o player
        /// </summary>
        private readonly ArrayList listaProgramacao = new ArrayList();

        /// <summary>
        /// Lista contendo arquivos ativos dentro de cada programação.
        /// 
        /// </summary>
        private readonly List<string> midiasAtivas = new List<string>();

        public static bool ProgramacaoComSenha = false;

        /// <summary>
        /// Tabela de hash com as configurações de programação .
        /// 
        /// </summary>
        private static readonly Hashtable tabelaProgramacao = new Hashtable();

        private static readonly List<MidiaInfo> tabelaMusicas = new List<MidiaInfo>();

        /// <summary>
        /// Tabela de Hash contendo a última midia exibida por programação/Zona.
        /// 
        /// </summary>
        private static readonly Hashtable tabelaProximoArquivo = new Hashtable();

        private static readonly List<NoticiasInfo> listaNoticias = new List<NoticiasInfo>();
        private static readonly List<TabelaPrecoInfo> tabelaPreco = new List<TabelaPrecoInfo>();
        private static readonly List<ItemInfo> listaItemTabela = new List<ItemInfo>();  

        #endregion

        #region Singleton
        /// <summary>
        /// Creation is not guarded by a lock, so the first access should happen on a single thread
        /// before the worker threads start.
        /// </summary>
        private static MitController _Instancia;
        /// <summary>
        /// Retorna a instancia do objeto
        /// </summary>
        /// <returns></returns>
        public static MitController Instancia
        {
            get
            {
                if (_Instancia == null)
                    _Instancia = new MitController();
                return _Instancia;
            }
        }
        #endregion


        #region Métodos


        #region Caminhos

        /// <summary>
        /// A CaminhoDados informa o diretório de dados
        /// do MIT-Player que está armazenado na área de trabalho do usuário
        /// comum.
        /// </summary>
        private static string CaminhoDados
        {
            get{ return InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\"; }
        }

        /// <summary>
        /// A ArquivoStatus informa o arquivo que contém informações a respeito dos 
        /// dados enviados pelo Manager referente aos dados da programação carregada
        /// e o status da data da última atualização.
        /// </summary>
        private static string ArquivoStatus
        {
            get{ return InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\STATUS.STS"; }
        }

        /// <summary>
        /// A CaminhoConteudoWEB informa o diretório na máquina que destina o
        /// caminho para os arquivos HTML que estão sendo usados pelo MIT-Player.
        /// </summary>
        private static string CaminhoConteudoWEB
        {
            get{ return InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\ConteudoWEB"; }
        }

        /// <summary>
        /// A ArquivoAtualizacao informa o caminho e o nome do arquivo que controla o processo
        /// de atualização da aplicação do MIT-Player.
        /// </summary>
        public static string ArquivoProcessaUpdate
        {
            get { return InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\" + ConstantesMIT.ARQUIVOPROCESSAUPDATE; }
        }

        /// <summary>
        /// A CaminhoAplicacaoUpdate informa o caminho e o nome do arquivo do procedimento de 
        /// atualização do MIT-Player.
        /// </summary>
        private static string CaminhoAplicacaoUpdate
        {
            get { return InfoProduto.AreaSalvacaoDadosComum() + "\\UPDTOL.EXE"; }
        }

        /// <summary>
        /// A CaminhoArqAtualizacaoUpdate informa o caminho do arquivo de atualização do MIT-Player.
        /// </summary>
        private static string CaminhoArqAtualizacaoUpdate
        {
            get { return InfoProduto.AreaSalvacaoDadosComum() + "\\UPDTOL.EXE.NW"; }
        }

        #endregion

        #region Validações

        /// <summary>
        /// Método reponsável por realizar a verificação 
        /// se o HardKey localizado na máquina pode executar o
        /// MIT-Player.
        /// </summary>
        /// <returns>
        /// A função retorna true caso o HardKey localizado
        /// na máquina pode executar o MIT-Player, caso 
        /// contrário o retorno é false.
        /// </returns>
        private bool ValidaHardkey()
        {
            try
            {
                if (Debugger.IsAttached)
                    return true;
                using (Alnolor.Componentes.LocalHardKey objHardKey = new Alnolor.Componentes.LocalHardKey())
                {
                    objHardKey.uID = IDProgramaHardkey;

                    if (objHardKey.ValidaSistema(SistemaMIT, ProgramaHardkey, VersaoProgramaHardkey) == RetornoOK)
                        contaVezesSemHardKey = 0;
                    else
                        contaVezesSemHardKey++;
                }
            }
            catch(Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                contaVezesSemHardKey++;
            }
            if (contaVezesSemHardKey >= int.MaxValue)
                contaVezesSemHardKey = int.MaxValue;

            // One failed check is tolerated and two in a row invalidate. A success resets the
            // count, so fail, pass, fail still counts as valid. An exception counts as a failure.
            // With a debugger attached, the check always passes.
            return !(contaVezesSemHardKey >= 2);
        }
        #endregion

        #region Verificação de Arquivos

        /// <summary>
        /// Método que realizar a validação de um novo arquivo 
        /// de mídias.
        /// </summary>
        /// <returns>
        /// O valor true é retornado caso exista um novo arquivo 
        /// de mídias que o MIT-Player precisa carregar.
        /// </returns>
        private static bool VerificaNovaListaMidias()
        {
            bool retorno = false;
            try
            {
                retorno = RenomeiaArquivos(ArquivoListaMidias, ArquivoDadosListaMidias);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
            return retorno;     
        }
  
        /// <summary>
        /// método que realiza a validação de um novo arquivo de notícias.
        /// </summary>
        /// <returns>
        /// O valor true é retornado caso exista um novo arquivo 
        /// de notícias que o MIT-Player precisa carregar.
        /// </returns>
        private static bool VerificaNovasNoticias()
        {
            bool retorno = false;
            try
            {
                retorno = RenomeiaArquivos(ArquivoNoticias, ArquivoDadosNoticias);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Método que realizar a validação de um novo arquivo 
        /// de mídias de música.
        /// </summary>
        /// <returns>
        /// O valor true é retornado caso exista um novo arquivo 
        /// de mídias de música que o MIT-Player precisa carregar.
        /// </returns>
        private static bool VerificaNovaListaMidiasMusica()
        {
            bool retorno = false;
            try
            {
                retorno = RenomeiaArquivos(ArquivoListaMidiasMusicas, ArquivoDadosMidiasMusica);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
            return retorno;     
        }

        /// <summary>
        /// Método que realiza a validação de um novo arquivo de atualização
        /// do atualizador do MIT-Player
        /// </summary>
        private static void VerificaAtualizacaoAtualizador()
        {
            try
            {
                RenomeiaArquivos(CaminhoArqAtualizacaoUpdate, CaminhoAplicacaoUpdate);       
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }

        /// <summary>
        /// Método que realizar a validação de um novo arquivo 
        /// de programações de exibição.
        /// </summary>
        /// <returns>
        /// O valor true é retornado caso exista um novo arquivo 
        /// de programações de exibição que o MIT-Player precisa carregar.
        /// </returns>
        private static bool VerificaNovaListaProgramacao()
        {
            bool retorno = false;
            try
            {
                retorno = RenomeiaArquivos(ArquivoListaProgramacao, ArquivoDadosListaProgramacao);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
            return retorno;    
        }

        /// <summary>
        /// Método responsável por realizar a validação
        /// se existe atualização para a aplicação do MIT-Player
        /// e realizar a sinalização disto no log da aplicação.
        /// </summary>
        /// <returns>
        /// O retorno true informa que existe a atualização do executável do MIT-Player a
        /// ser feita e está disponível. Caso contrário o retorno é false.
        /// </returns>
        private static bool VerificaAtualizacaoAplicacao()
        {
            try
            {
                if (File.Exists(ArquivoProcessaUpdate))
                {
                    using(Process upd = new Process())
                    {
                        upd.StartInfo.FileName = CaminhoAplicacaoUpdate;
                        upd.Start();
                    }
                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, "Inicializa Atualização UPDTOL.");
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                return false;
            }
        }
        
        /// <summary>
        /// Método reponsável por renomear um arquivo com base
        /// em uma origem e destino.
        /// </summary>
        /// <param name="nomeOrigem"></param>
        /// <param name="NomeDestino"></param>
        /// <returns></returns>
        private static bool RenomeiaArquivos(string nomeOrigem, string NomeDestino)
        {
            bool retorno = false;
            try
            {             
                if (File.Exists(nomeOrigem))
                {
                    // Copy-then-delete overwrites an existing destination, which File.Move would
                    // refuse. If the delete fails, the destination already holds the new content,
                    // the source stays, false is returned, and the next call copies again.
                    File.Copy(nomeOrigem, NomeDestino, true);
                    File.Delete(nomeOrigem);
                    retorno = true;
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
            return retorno;
        }

        #endregion 

        #region Caminhos dos Arquivos
        
        /// <summary>
        /// A ArquivoDadosListaMidias informa o caminho e o nome do arquivo 
        /// com a lista de mídias de exibição.
        /// </summary>
        private static string ArquivoDadosListaMidias
        {
            get { return InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\MIDIAS.DAT"; }
        }

        /// <summary>
        /// A ArquivoMidiasOrigem informa o caminho e o nome do arquivo 
        /// que informa a lista original de mídias.
        /// </summary>
        private static string ArquivoMidiasOrigem
        {
            get { return InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\MIDIAS_ORI.LST"; }
        }

        /// <summary>
        /// A ArquivoNoticias informa o caminho e o nome do arquivo
        /// de notícias.
        /// </summary>
        private static string ArquivoNoticias
        {
            get { return InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\NOTICIAS.NOT"; }
        }

        /// <summary>
        /// A ArquivoDadosNoticias informa o caminho e o nome do arquivo 
        /// de notícias que está sendo exibido pelo MIT-Player.
        /// </summary>
        private static string ArquivoDadosNoticias
        {
            get { return InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\NOTICIAS.DAT"; }
        }

        /// <summary>
        /// A ArquivoListaMidias informa o caminho e o nome do arquivo 
        /// com a nova lista de mídias de exibição que o MIT-Player precisa carregar.
        /// </summary>
        private static string ArquivoListaMidias
        {
            get { return InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\MIDIAS.LST"; }
        }

        /// <summary>
        /// A ArquivoListaMidiasMusicas informa o caminho e o nome do arquivo 
        /// com a nova lista de mídias de música que o MIT-Player precisa carregar.
        /// </summary>
        private static string ArquivoListaMidiasMusicas
        {
            get { return InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\MIDIAS_MUSICA.LST"; }
        }

        /// <summary>
        /// A ArquivoDadosMidiasMusica informa o caminho e o nome do arquivo 
        /// com a lista de mídias de música de exibição.
        /// </summary>
        private static string ArquivoDadosMidiasMusica
        {
            get { return InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\MIDIAS_MUSICA.DAT"; }
        }

        /// <summary>
        /// A ArquivoDadosListaProgramacao informa o caminho e o nome do arquivo 
        /// de configuração de programações de exibição do MIT-Player.
        /// </summary>
        private static string ArquivoDadosListaProgramacao
        {
            get { return InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\PROGRAMACAO.DAT"; }
        }

        /// <summary>
        /// A ArquivoConfiguracaoTabela informa o caminho e o nome do arquivo 
        /// com as configurações das tabelas de preço.
        /// </summary>
        private static string ArquivoConfiguracaoTabela
        {
            get { return InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\CONF_TABELA.CONF"; }
        }

        /// <summary>
        /// A ArquivoItensTabela informa o caminho e o nome do arquivo 
        /// com os itens para a geração das tabelas de preço.
        /// </summary>
        private static string ArquivoItensTabela
        {
            get { return InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\ITENS_TABELA.TAB"; }
        }

        /// <summary>
        /// A ArquivoZipItens informa o caminho e o nome do arquivo zip que oriente os dados 
        /// de itens de tabela de preço.
        /// </summary>
        private static string ArquivoZipItens
        {
            get { return InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\ITENS_TABELA.DAT"; }
        }

        /// <summary>
        /// A ArquivoSinalizacaoNovaSenha informa o caminho e o nome do arquivo de som
        /// que toca quando há a troca de senha no MIT-Player.
        /// </summary>
        public static string ArquivoSinalizacaoNovaSenha
        {
            get { return InfoProduto.AreaSalvacaoDadosComum() + "\\Sons\\ding_dong.wav"; }
        }

        /// <summary>
        /// A ArquivoListaProgramacao informa o caminho e o nome do arquivo 
        /// com os dados para criar a programação do MIT-Player.
        /// </summary>
        private static string ArquivoListaProgramacao
        {
            get { return InfoProduto.AreaSalvacaoDadosComum() + "\\Data\\PROGRAMACAO.LST"; }
        }
        #endregion

        #region Métodos auxiliares

        /// <summary>
        /// Método que carrega um arquivo XML no DataSet sem processar DTD
        /// nem resolver entidades externas.
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="arquivo"></param>
        private static void LeArquivoXml(DataSet ds, string arquivo)
        {
            // DTD processing is prohibited and no resolver is set. A file with a DOCTYPE throws
            // XmlException, which every caller catches and logs.
            var configuracao = new XmlReaderSettings();
            configuracao.DtdProcessing = DtdProcessing.Prohibit;
            configuracao.XmlResolver = null;
            using (var leitor = XmlReader.Create(arquivo, configuracao))
                ds.ReadXml(leitor);
        }

        /// <summary>
        /// Método que obtêm a data de última atualização contida no arquivo de STATUS da aplicação
        /// MIT-Player.
        /// </summary>
        /// <returns>
        /// A função retorna a data de última atualização obtida do arquivo de status. Caso ocorra
        /// algum problema ou não exista a função retorna uma string vazia.
        /// </returns>
        private static string RetornaDataStatus()
        {
            string retorno = string.Empty;

            DataSet ds = CarregaArquivoStatus();
            if (ds != null)
            {
                try
                {
                    retorno = ds.Tables[0].Rows[0]["STS_DATA"].ToString();
                }
                catch (Exception ex)
                {
                    LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                }
            }
            return retorno;
        }

        /// <summary>
        /// A RetornaDataUltimaAtualizacao retorna
        /// a última atualização do arquivo enviado
        /// pelo Manager do MIT.
        /// </summary>
        private void RetornaDataUltimaAtualizacao()
        {
            // Status is not reported while an FTP upload is running, or within 3000 ms after the
            // last one ended. This way the status file is not read while it may still be changing.
            var diferenca = DateTime.Now.Subtract(_DataFimUltimaLeituraFTP);
            //caso tenha terminado a leitura a 3 segundo anteriores aborta a procedimento,
            //para não corromper os dados
            if (diferenca.TotalMilliseconds < 3000 || RecebendoArquivoFTP)
                return;
            
            string retorno = RetornaDataStatus();
            
            string informacoesEnvio;

            // An empty status date is replaced by the SQL minimum date in "dd/MM/yyyy HH:mm:ss"
            // form. The player version sent is fixed as "1.3.15", giving "<date>;V1.3.15".
            if (string.IsNullOrEmpty(retorno.Trim()))
                informacoesEnvio = 
                    string.Format("{0:dd/MM/yyyy HH:mm:ss};V{1}", Metodos.DateTimeMinSQL(), "1.3.15");
            else
                informacoesEnvio = string.Format("{0};V{1}", retorno, "1.3.15");
            //comita a informação a cada 2 segundo com a última data de modificação desde que não esteja recebendo nenhum arquivo pelo FTP.
            EnviaMsgParaMitServer(informacoesEnvio, OpcodeBalanca.solicitacaoDataUltimaAtualizacao);    
        }

        #endregion

        #region comunicação
        private void ProcessaMsgsRecebidas()
        {
            DadosProntosPTOLEventArgs msgRecebida = new DadosProntosPTOLEventArgs();
            msgRecebida.Opcode = string.Empty;
            bool encontrou = false;
            // One message is taken per pass, oldest first. The 1 ms sleep keeps the loop from
            // spinning. The message is handled after the lock is released, so a slow opcode does
            // not block protocoloAlnolor_OnMensagemPTOLValida from queuing more.
            while (threadProcessaMensagensRecebidas)
            {
                Thread.Sleep(1);
                encontrou = false;
                if (Monitor.TryEnter(FilaMsgRecebidas, CONSTANTES.TIMEOUT_MONITOR_LOCK))
                {
                    try
                    {
                        if (FilaMsgRecebidas.Count > 0)
                        {
                            msgRecebida = FilaMsgRecebidas[0];
                            FilaMsgRecebidas.RemoveAt(0);
                            encontrou = true;
                        }
                    }
                    finally
                    {
                        Monitor.Exit(FilaMsgRecebidas);
                    }
                }
                else
                {
                    LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                          string.Format(CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "FilaMsgRecebidas"));
                }
                if (encontrou)
                {
                    try
                    {
                        TrataOpcodeRecebido(msgRecebida);
                    }
                    catch (Exception ex)
                    {
                        LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                    }
                }
            }
            threadRecebMsg = null;
        }

        private void TrataOpcodeRecebido(DadosProntosPTOLEventArgs e)
        {
            // Messages from an address rejected by PermiteComunicacao are dropped before the
            // opcode is parsed.
            if (!PermiteComunicacao(e.EnderecoRemetente))
                return;

            // The opcode is the protocol's two-digit text, for example "02" gives 2. Non-numeric
            // text throws FormatException.
            OpcodeBalanca opcodeRecebido = (OpcodeBalanca)Convert.ToInt32(e.Opcode);

            string dados = string.Empty;
            // Each byte becomes the character with the same code (0–255). The fixed-width parsers
            // below therefore count positions in bytes.
            for (int x = 0; x < e.QtdBytes; x++)
                dados += ((char)e.DadoPronto[x]);

            if (opcodeRecebido != OpcodeBalanca.solicitacaoDataUltimaAtualizacao)
                if (DebugMode)
                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, string.Format("Recebido: {0}  IP:{1} - Operação: {2}", dados, e.EnderecoRemetente, opcodeRecebido));
            switch (opcodeRecebido)
            {
                case (OpcodeBalanca.senhaInicial):
                    TrataRecebimentoDeSenha(dados);
                    break;
                case (OpcodeBalanca.incrementaSenha):
                    TrataRecebimentoDeSenha(dados);
                    break;
                case (OpcodeBalanca.textoDisplayBalanca):
                    // Only the first 7 characters are used, matching the 7-character field in the
                    // number layout. A shorter payload throws.
                    TextoDisplayBalanca = dados.Substring(0, 07);
                    break;
                case (OpcodeBalanca.retornaDataHora):
                    AtualizaDataEHoraSistema(dados);
                    break;
                // Shutdown runs first, so the FTP server, TCP client and threads are stopped. A
                // failure there is only logged and the restart still happens. Application.Exit
                // returns normally, so the new process is still started. It receives "restart" and
                // this process id.
                case (OpcodeBalanca.restartApp):
                    try
                    {
                        SinoticoController.Instancia.AdicionaNaFila("Solicitação de reinicialização recebida.");
                        SinoticoController.Instancia.AdicionaNaFila("Encerrando MIT-Player.");
                        Encerra();
                    }
                    catch
                    {
                        LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, "Não foi possível finalizar.");
                    }
                    // O calda faz a atualização do arquivo após reiniciar a aplicação corrente.
                    Application.Exit();
                    Process.Start(Application.ExecutablePath, "restart " + Process.GetCurrentProcess().Id);
                    break;
                default:
                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, string.Format("Opcode desconhecido - IP:{0} - Operação: {1}", e.EnderecoRemetente, opcodeRecebido));
                    break;
            }
        }

        private void protocoloAlnolor_OnMensagemPTOLValida(object sender, DadosProntosPTOLEventArgs e)
        {
            if (Monitor.TryEnter(FilaMsgRecebidas, CONSTANTES.TIMEOUT_MONITOR_LOCK))
            {
                try
                {
                    // If the lock is not obtained within 30 s, the message is dropped and only a
                    // log line records it.
                    FilaMsgRecebidas.Add(e);
                }
                finally
                {
                    Monitor.Exit(FilaMsgRecebidas);
                }
            }
            else
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                      string.Format(CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "FilaMsgRecebidas"));
            }
        }

        #endregion

        /// <summary>
        /// Método responsável por realizar de fato o início
        /// dos procedimentos de apresentação do MIT-Player.
        /// </summary>
        public void Inicializa()
        {
            try
            {
                if (!Directory.Exists(CaminhoDados))
                    Directory.CreateDirectory(CaminhoDados);

                FuncoesGerais.AdicionaPortaAoFirewall("Comunicação FTP MIT", 21, Metodos.TipoPortaComunicacaoEnum.PTUDP, true);
                FuncoesGerais.AdicionaProgramaAoFirewall("MIT Player", Application.ExecutablePath);
                
                // The no-data model is shown until the first programming loads. If the Manager is
                // incompatible, CompatibilidadePlayerManager replaces it with the incompatibility
                // model instead.
                ModeloAtual = ModelosApresentacao.ModeloSemDados;
                if (CompatibilidadePlayerManager())
                    CarregaDadosProgramacao(TipoAtualizacao.ATUALIZACAO_INTEGRAL, false);

                if (DebugMode)
                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, "MIT player iniciado");

                // The monitor thread and the message thread are background threads, so they do not
                // keep the process alive after the UI exits.
                threadMonitorAtiva = true;
                threadMonitor = new Thread(MonitoraPlayer);
                threadMonitor.Priority = ThreadPriority.BelowNormal;
                threadMonitor.IsBackground = true;
                threadMonitor.Start();

                if (DebugMode)
                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, "Thread monitor iniciado");

                threadProcessaMensagensRecebidas = true;
                threadRecebMsg = new Thread(ProcessaMsgsRecebidas);
                threadRecebMsg.IsBackground = true;
                threadRecebMsg.Start();
                // ThreadException only covers exceptions on the Windows Forms UI thread.
                // Exceptions on the two threads above are not routed here.
                Application.ThreadException += ApplicationThreadException;
            }
            #region catch
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
            #endregion
        }

        /// <summary>
        /// Returns false and switches to the incompatibility model while the Manager version is too
        /// old. Nothing here switches back. The next programming change in AtualizaDadosGrade does
        /// that.
        /// </summary>
        public bool CompatibilidadePlayerManager()
        {
            bool retorno = true;

            if (!PlayerEhCompativelComManager())
            {
                retorno = false;
                if (ModeloAtual != ModelosApresentacao.ModelosSemCompatibilidade)
                    ModeloAtual = ModelosApresentacao.ModelosSemCompatibilidade;
            }
            
            return retorno;
        }

        static void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            string msg = string.Format("Exception: {0}, StackTrace {1}", e.Exception.Message, e.Exception.StackTrace);
            LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, msg);
        }

        /// <summary>
        /// método reponsável por realizar a inicialização
        /// da comunicação de monitoramento da aplicação
        /// do MIT-Player.
        /// </summary>
        private bool IniciaClient()
        {
            bool retorno = false;
            try
            {
                // Without a readable CFG_COM_MIT_MAN.DAT, false is returned and no connection is
                // attempted, so every send is skipped.
                if(CarregaConfigMitManager())
                {
                    if (protocoloCliente == null)
                    {
                        protocoloCliente = new PTOL();

                        // Removing the handler before adding it keeps it subscribed exactly once,
                        // even if this block runs again.
                        protocoloCliente.OnMensagemPTOLValida -= protocoloAlnolor_OnMensagemPTOLValida;
                        protocoloCliente.OnMensagemPTOLValida += protocoloAlnolor_OnMensagemPTOLValida;

                        protocoloCliente.ComCriptografia = true;
                        // Two opcode bytes match the "{0:00}" opcode text set in
                        // EnviaMsgParaMitServer.
                        protocoloCliente.NumBytesOpCode = 2;
                        protocoloCliente.PossuiDadosBinarios = true;
                    }
                    // The key is reapplied on every call, so a changed key in the configuration
                    // file takes effect without rebuilding the protocol object.
                    protocoloCliente.Chave = _ChaveCriptoMitManager;

                    //Garante que os dados de conexão estão de acordo.
                    if (clientTol == null || clientTol.ClienteTCP == null ||
                        clientTol.IP != _IPMitManager || clientTol.Porta != _PortaMitManager ||
                        !clientTol.ClienteTCP.Connected)
                    {
                        if (clientTol != null)
                        {
                            clientTol.Fecha();
                            clientTol = null;
                        }
                        if(DebugMode)
                            LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, "Nova instância conexão");
                        clientTol = new TCPClientAlnolor();
                        clientTol.Porta = _PortaMitManager;
                        clientTol.IP = _IPMitManager;

                        clientTol.OnChegadaDadosTCP -= tcpServer_OnChegadaDadosTCP;
                        clientTol.OnChegadaDadosTCP += tcpServer_OnChegadaDadosTCP;
                        clientTol.OnErroClient -= clientTol_OnErroClient;
                        clientTol.OnErroClient += clientTol_OnErroClient;
                    }
                    // UsePing is reapplied every call, so a change in UTILIZA_ICMP applies to the
                    // next connection attempt.
                    clientTol.UsePing = _UsePing;

                    if (clientTol.ClienteTCP == null || !clientTol.ClienteTCP.Connected)
                    {
                        retorno = clientTol.Abre(true);
                        if (!retorno)
                        {
                            if (_UsePing)
                            {
                                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                                    string.Format("Usando Ping: Não conseguiu abrir a conexão. IP: {0} Porta: {1}", _IPMitManager, _PortaMitManager));
                            }
                            else
                            {
                                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                                    string.Format("Sem usar Ping: Não conseguiu abrir a conexão. IP: {0} Porta: {1}", _IPMitManager, _PortaMitManager));
                            }
                        }
                    }
                    else
                        retorno = clientTol.ClienteTCP.Connected;
                }
            }
            catch (Exception ex)
            {
                retorno = false;
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// clientTol may already be null after Encerra. The resulting exception is caught and
        /// logged.
        /// </summary>
        private void clientTol_OnErroClient(object sender, EventArgs e)
        {
            try
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, clientTol.ErroClient);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }

        /// <summary>
        /// Método responsável por carregar o arquivo de configuração
        /// do IP do Mit-Manager.
        /// </summary>
        private bool CarregaConfigMitManager()
        {
            // The 30 s wait on lockerConfiguracaoMit keeps concurrent readers from seeing
            // half-updated fields. On timeout, false is returned.
            bool retorno = false;

            if (Monitor.TryEnter(lockerConfiguracaoMit, CONSTANTES.TIMEOUT_MONITOR_LOCK))
            {
                try
                {
                    // The configuration file must hold at least one row with IP, PORTA,
                    // CHAVE_CRIPTO, STS_DATA and UTILIZA_ICMP. Only the first row is read.
                    string nomeArquivoConfig = CaminhoDados + "CFG_COM_MIT_MAN.DAT";

                    if (File.Exists(nomeArquivoConfig))
                    {
                        {
                            try
                            {
                                using(var dt = new DataSet())
                                {
                                    LeArquivoXml(dt, nomeArquivoConfig);
                                    if (dt.Tables.Count > 0 && dt.Tables[0].Rows.Count > 0)
                                    {
                                        // The fields are assigned one at a time. A conversion
                                        // error partway leaves the earlier fields updated while
                                        // false is returned.
                                        _IPMitManager = dt.Tables[0].Rows[0]["IP"].ToString();
                                        _PortaMitManager = Convert.ToInt32(dt.Tables[0].Rows[0]["PORTA"]);
                                        _ChaveCriptoMitManager = dt.Tables[0].Rows[0]["CHAVE_CRIPTO"].ToString();
                                        _DataArqCfgMitManager = Convert.ToDateTime(dt.Tables[0].Rows[0]["STS_DATA"]);
                                        _UsePing = Convert.ToBoolean(dt.Tables[0].Rows[0]["UTILIZA_ICMP"]);
                                        retorno = true;
                                    }
                                    else
                                        retorno = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                                retorno = false;
                            }
                        }
                    }
                    else
                    {
                        retorno = false;
                    }
                }
                finally
                {
                    Monitor.Exit(lockerConfiguracaoMit);
                }
            }
            else
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                      string.Format(CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "lockerConfiguracaoMit"));
            }
            return retorno;
        }

        /// <summary>
        /// Método responsavel por retornar o IP
        /// que esta no arquivo de configuração do manager
        /// </summary>
        /// <returns></returns>
        public string ObtemIpDoArquivoDeConfiguracao()
        {
            string retorno = string.Empty;
            if (CarregaConfigMitManager())
            {
                retorno = _IPMitManager;
            }
            return retorno;
        }

        /// <summary>
        /// Rotina reponsável por realizar a atualização da 
        /// data e hora do sistema operacional contida na
        /// mensagem recebida pelo MIT-Server.
        /// </summary>
        /// <param name="dados"></param>
        private void AtualizaDataEHoraSistema(string dados)
        {
            // Characters 0–5 are the date and 6–9 the time, so the payload needs at least 10
            // characters. Parsing and applying them is left to Relogio.AtualizaData.
            string data = dados.Substring(0, 06);
            string hora = dados.Substring(06, 04);

            Relogio.AtualizaData(data, hora);

            if (OnDataHoraAtualizada != null)
                OnDataHoraAtualizada(this, new EventArgs());
        }


        /// <summary>
        /// Rotina que trata a informação proveniente da 
        /// mensagem do tipo 02 e 10, recebida pelo
        /// MIT-Display.
        /// </summary>
        /// <param name="dado"></param>
        private void TrataRecebimentoDeSenha(string dado)
        {
            // The layout is fixed-width, with 69 characters in all. Positions are: device 0–1,
            // number 2–5, scale text 6–12, department 13–62, department blink 63, number blink 64,
            // blink seconds 65–66, digit count 67, show origin 68. A shorter payload throws
            // ArgumentOutOfRangeException.
            int po = 0;

            string disposit = dado.Substring(po, 2).Trim();
            po += 2;
            string senha = dado.Substring(po, 4).Trim();
            po += 4;
            string TextoDisplayBalanca = dado.Substring(po, 7).Trim();
            po += 7;
            string departamento = dado.Substring(po, 50).Trim();
            po += 50;
            string PiscaDepartamento = dado.Substring(po, 1).Trim();
            po += 1;
            string PiscaSenha = dado.Substring(po, 1).Trim();
            po += 1;
            string TMPiscando = dado.Substring(po, 2).Trim();
            po += 2;
            string QtdDigSenha = dado.Substring(po, 1).Trim();
            po += 1;
            string ExibeEnderecoDeOrigem = dado.Substring(po, 1).Trim();
            DadosSenha novaSenha = new DadosSenha();
            novaSenha.senha = Convert.ToInt32(senha);
            novaSenha.dispositivo = Convert.ToInt32(disposit);
            novaSenha.TextoDisplayBalanca = TextoDisplayBalanca;
            novaSenha.NomeDepto = departamento;
            // Only "S", in either case, means true. Blanks and any other letter give false.
            novaSenha.PiscaDepartamento = PiscaDepartamento.ToUpper().Equals("S");
            novaSenha.PiscaSenha = PiscaSenha.ToUpper().Equals("S");
            // The time arrives in seconds and is kept in milliseconds, so "05" becomes 5000.
            novaSenha.TempoPiscando = Convert.ToInt32(TMPiscando) * 1000;
            novaSenha.QtdDigitosSenha = Convert.ToInt32(QtdDigSenha);
            novaSenha.ExibeEnderecoDeOrigem = ExibeEnderecoDeOrigem.ToUpper().Equals("S");

            if (DebugMode)
                LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, string.Format("Senha Recebida: {0}", senha));

            if (Monitor.TryEnter(ListaSenhas, CONSTANTES.TIMEOUT_MONITOR_LOCK))
            {
                try
                {
                    // Numbers are queued and shown one at a time by VerificaProximaSenha, in
                    // arrival order.
                    ListaSenhas.Add(novaSenha);
                }
                finally
                {
                    Monitor.Exit(ListaSenhas);
                }
            }
            else
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                      string.Format(CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "ListaSenhas"));
            }
        }

        private void VerificaProximaSenha()
        {
            // The getter also requires the current programming to use numbers or the pop-up to be
            // active. Otherwise queued numbers stay queued. The Count check runs outside the lock;
            // the removal below runs inside it.
            if (PodeChamarProximaSenha && ListaSenhas.Count > 0)
            {            
                // The flag is cleared before the queue is read, so the once-a-second monitor pass
                // takes only one number. Nothing here sets it back to true; the next number is
                // shown only after something else does. OnNovaSenhaDisplay is raised even if the
                // lock timed out and nothing was copied.
                PodeChamarProximaSenha = false;
                if (Monitor.TryEnter(ListaSenhas, CONSTANTES.TIMEOUT_MONITOR_LOCK))
                {
                    try
                    {
                        // The fields are copied in this order. Setting TextoDisplayBalanca raises
                        // onNovoTextoParaDisplay before the department, blink flags, digit count
                        // and time are copied. Handlers of that event therefore see the new number
                        // and scale but the previous department and blink settings.
                        SenhaDisplay = ListaSenhas[0].senha;
                        BalancaDisplay = ListaSenhas[0].dispositivo;
                        TextoDisplayBalanca = ListaSenhas[0].TextoDisplayBalanca;
                        DeptoMitPlayer = ListaSenhas[0].NomeDepto;
                        PiscaDepartamento = ListaSenhas[0].PiscaDepartamento;
                        ExibeEnderecoDeOrigem = ListaSenhas[0].ExibeEnderecoDeOrigem;
                        QtdDigitosSenha = ListaSenhas[0].QtdDigitosSenha;
                        PiscaSenha = ListaSenhas[0].PiscaSenha;
                        TempoExibirSenha = ListaSenhas[0].TempoPiscando;
                        ListaSenhas.RemoveAt(0);
                    }
                    finally
                    {
                        Monitor.Exit(ListaSenhas);
                    }
                }
                else
                {
                    LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                          string.Format(CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "ListaSenhas"));
                }

                // chama evento de nova senha para o display.
                if (OnNovaSenhaDisplay != null)
                        OnNovaSenhaDisplay(this, new EventArgs());
               
            }
        }



        /// <summary>
        /// Método reponsável por enviar o pedido de senha inicial
        /// para o mit-player.
        /// </summary>
        /// <param name="senha"></param>
        /// <param name="dispositivo"></param>
        public void ObtemSenhaInicial(int senha, int dispositivo)
        {
            // Device is padded to two digits and number to four. Device 3 with number 42 sends
            // "030042". Values above 99 or 9999 make the fields longer than the layout.
            string msg = string.Format("{0:00}", dispositivo) + string.Format("{0:0000}", senha);
            EnviaMsgParaMitServer(msg, OpcodeBalanca.senhaInicial);
        }
        /// <summary>
        /// Método reponsável por enviar o pedido de progressão de senha
        /// para o mit-player.
        /// </summary>
        /// <param name="dispositivo"></param>
        public void FazIncrementoSenha(int dispositivo)
        {
            // When a loaded programming ignores dates and uses numbers, the request is sent
            // without checking which programming is current.
            if (ProgramacaoComSenha)
            {
                string msg = string.Format("{0:00}", dispositivo);
                EnviaMsgParaMitServer(msg, OpcodeBalanca.incrementaSenha);
            }
            else
            {
                if (PopUpSenhaAtivo || VerificaSeGradeEhComSenha())
                {
                    string msg = string.Format("{0:00}", dispositivo);
                    EnviaMsgParaMitServer(msg, OpcodeBalanca.incrementaSenha);
                }
            }
        }

        

        /// <summary>
        /// Método que solicita o texto de exibição da balança.
        /// </summary>
        private void BuscaTextoDisplayBalanca()
        {
            EnviaMsgParaMitServer(string.Empty, OpcodeBalanca.textoDisplayBalanca);
        }

        /// <summary>
        /// Método que solicita o texto de exibição da balança.
        /// </summary>
        private void BuscaDataEHoraSistema()
        {
            // Evita que fique ocorrendo o envio repetitivo da solicitação da
            // Data e Hora para a máquina MIT-Manager.
            SinoticoController.Instancia.AdicionaNaFila("Solicitando data e hora.");
            EnviaMsgParaMitServer(string.Empty, OpcodeBalanca.retornaDataHora);
           
        }
        /// <summary>
        /// Método responsável por realizar a montagem do protocolo
        /// de envio de msg para o mit-manager.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="opCode"></param>
        private void EnviaMsgParaMitServer(string msg, OpcodeBalanca opCode)
        {
            if (Monitor.TryEnter(lockerEnviaMensagem, CONSTANTES.TIMEOUT_MONITOR_LOCK))
            {
                try
                {
                    var ret = false;
                    SinoticoController.Instancia.AdicionaNaFila(string.Format("Enviando mensagem TCP para manager. OPCode: {0}", opCode.ToString()));
                    if (IniciaClient())
                    {
                        // Each char is cast to byte, keeping only its low 8 bits, so only
                        // characters 0–255 are sent unchanged. The framed message must fit the
                        // 1024-byte buffer passed to GeraMensagem.
                        byte[] BufDados = new byte[msg.Length];
                        //faz a montagem dos dados a enviar no buffer de envio
                        int a = 0;
                        foreach (char caractere in msg.ToCharArray())
                        {
                            BufDados[a] = ((byte)caractere);
                            a++;
                        }
                        byte[] BufEnvioAlnolor = new byte[1024];
                        // The opcode goes out as two digits, so 5 becomes "05".
                        protocoloCliente.OpCode = string.Format("{0:00}", (int)opCode);
                        int tamanhoEnvio = protocoloCliente.GeraMensagem(BufDados, ref BufEnvioAlnolor);
                        // chama rotina de envio do tcpclienttoledo.
                        ret = clientTol.Envia(BufEnvioAlnolor, tamanhoEnvio);
                        if (!ret)
                        {
                            LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                                  string.Format("Não foi possível abrir a conexão para envio da msg: [ {0} ] opCode: [ {1} ]",
                                                                msg, opCode));
                        }
                        else
                        {
                            if (DebugMode)
                                LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name,
                                                      string.Format("Enviado[ {0} ] opCode: [ {1} ]",
                                                                    msg, opCode));
                        }
                    }
                }
                #region catch
                catch(Exception ex)
                {
                    LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                }
                #endregion

                finally
                {
                    Monitor.Exit(lockerEnviaMensagem);
                }
            }
            else
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                      string.Format(CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "lockerEnviaMensagem"));
            }
        }

        private void tcpServer_OnChegadaDadosTCP(object sender, DadosProtocoloEventArgs e)
        {
            if (DebugMode)
                LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, string.Format("Mensagem Recebida : {0}", e.Dado));

            // The first sender address is remembered. Data from any later, different address is
            // still passed on to the protocol and is only logged.
            if (e.EnderecoRemetente != UltimoRemetente && UltimoRemetente.Length == 0)
            {
                UltimoRemetente = e.EnderecoRemetente;
            }
            if (e.EnderecoRemetente != UltimoRemetente && UltimoRemetente.Length != 0)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, 
                    string.Format("Recebendo conexões de 2 ip´s diferentes: {0}  e {1}", UltimoRemetente, e.EnderecoRemetente));
            }

            if (protocoloCliente != null)
                protocoloCliente.TrataDados(e.Dado, e.EnderecoRemetente);
        }

        /// <summary>
        /// Método responsável por encerrar o monitoramento
        /// e os objetos do MIT-Player.
        /// </summary>
        public void Encerra()
        {
            try
            {
                //encerra monitoramento
                threadMonitorAtiva = false;
                threadProcessaMensagensRecebidas = false;
                // encerra sinotico
                SinoticoController.Instancia.Encerra();
                //encerra tratamento de dados.                
                if (protocoloCliente != null )
                    protocoloCliente.PararTratamento();
                if(ftpServer != null)
                {
                    ftpServer.Stop();
                    ftpServer = null;
                }
                if (clientTol != null)
                {
                    clientTol.Fecha();
                    clientTol = null;
                }
                Thread.Sleep(1000 + 100);
            }
            catch(Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }

        /// <summary>
        /// Método responsável por retornar as informações
        /// de um arquivo.
        /// </summary>
        /// <param name="arquivo"></param>
        /// <returns></returns>
        private static FileInfo GetInfoArquivo(string arquivo)
        {
           return new FileInfo(arquivo);
        }

        #region rotinas de atualização da apresentação


        /* 
         * Fluxo de execução
         * 
         * 1 - RecarregaLista Programação
         * 1.1 - Recarrega listaMidias
         * 1.2 - Obtem programação dentro da data
         * 1.2.1 - Recarrega pra cada programação o objeto listMidiasProgramacao(conteudoZonas) que contem soh os dados da programação corrente
         * 2 - seleciona qual vai ser apresentada de acordo com a data e zonas(existentes na programação)
         * 3 - Pega a próxima midia a apresentar de acordo com a programacaoAtual e zona.
         * 
         */

        /// <summary>
        /// Método que reponsável por realizar a carga do 
        /// arquivo de configuração da programação de exibição.
        /// </summary>
        private void RecarregaListaProgramacao()
        {
            try
            {
                string nomeArquivoLista = ArquivoDadosListaProgramacao;
                if (File.Exists(nomeArquivoLista))
                {
                    SinoticoController.Instancia.AdicionaNaFila("Recarregando dados de programação");
                    // The flag is cleared before parsing and set again by PreencheListaProgramacao
                    // for each qualifying row. An empty file leaves it false while keeping the old
                    // tables.
                    ProgramacaoComSenha = false;
                    // verifica o tamanho do arquivo pois dateset.ReadLista quando tem dados gasta muitos recursos
                    if (GetInfoArquivo(nomeArquivoLista).Length > 0)
                    {
                        // The tables are cleared before the file is parsed. If parsing throws, the
                        // player is left with no programming until the next reload.
                        tabelaProgramacao.Clear();
                        listaProgramacao.Clear();
                        
                        using(var ds = new DataSet())
                        {
                            LeArquivoXml(ds, nomeArquivoLista);
                            // Only files with exactly one table are used. Anything else leaves the
                            // tables empty.
                            if (ds.Tables.Count == 1)
                            {
                                // varre a lista obtida e para cada registro chama o metodo preenche programacao.
                                foreach (DataRow row in ds.Tables[0].Rows)
                                {
                                    PreencheListaProgramacao(row);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }

        private void PreencheListaProgramacao(DataRow row)
        {
            var infoProgramacao = new ProgramacaoInfo();
            // PRG_INICIO and PRG_FIM hold DateTime.ToBinary values as integers, not date text.
            infoProgramacao.DataFim = DateTime.FromBinary(Convert.ToInt64(row["PRG_FIM"].ToString()));
            infoProgramacao.DataInicio = DateTime.FromBinary(Convert.ToInt64(row["PRG_INICIO"].ToString()));
            infoProgramacao.PossuiDataFim = Convert.ToBoolean(row["PRG_POSSUI_FIM"].ToString());
            infoProgramacao.Sequencia = Convert.ToInt32(row["PRG_SEQUENCIA"].ToString());
            infoProgramacao.Modelo = (ModelosApresentacao)Convert.ToInt32(row["PRG_MODELO"].ToString());
            infoProgramacao.Mensagem = row["PRG_MSG"].ToString();
            infoProgramacao.DesconsiderarDatasProgramacao = Convert.ToBoolean(row["MIT_DESCONSIDERA_DT_PROGRAMACAO"].ToString());
            infoProgramacao.DiasSemana = row["PRG_DIAS"].ToString();
            infoProgramacao.GradeComSenha = TrataPropriedadesProgramacao("GRD_USA_SENHA", row);
            infoProgramacao.GradeRotaciona = TrataPropriedadesProgramacao("GRD_ROTACIONADA", row);
            infoProgramacao.PopUpSenhaAtivo = TrataPropriedadesProgramacao("GRD_USA_POPUP_SENHA", row);
            infoProgramacao.PausarListaMusica = TrataPropriedadesProgramacao("GRD_PAUSA_LISTA_MUSICA", row);
            // The optional columns are read only when present, so older files without them still
            // load with default values.
            if (row.Table.Columns.Contains("MIT_POSICAO_DISPLAY"))
                infoProgramacao.PosicaoDisplay = (PosicaoDisplayEnum)Convert.ToInt16(row["MIT_POSICAO_DISPLAY"]);
            if (row.Table.Columns.Contains("PRG_VELOCIDADE_NOTICIA"))
                infoProgramacao.VelocidadeMensagem = Convert.ToInt16(row["PRG_VELOCIDADE_NOTICIA"].ToString());
            if (row.Table.Columns.Contains("SRV_PROXY_CONFIGURACAO"))
                infoProgramacao.ProxyConfiguracao = row["SRV_PROXY_CONFIGURACAO"].ToString();

            // prenche a lista de notícias para a programação atual.
            infoProgramacao.Noticias = new List<int>();
            // SEQ_NOTICIA is a ';'-separated list. "3;7;" gives news 3 and 7, and empty entries
            // are skipped.
            if (row["SEQ_NOTICIA"].ToString().Length > 0)
            {
                // converte de uma string
                string[] dados = row["SEQ_NOTICIA"].ToString().Split(';');
                foreach (var seq in dados)
                {
                    if (seq != "")
                        infoProgramacao.Noticias.Add(Convert.ToInt32(seq));
                }
            }
            // ProgramacaoComSenha becomes true only for a programming that ignores dates and uses
            // numbers or the pop-up. Once true, later rows do not clear it.
            if (!ProgramacaoComSenha && (infoProgramacao.PopUpSenhaAtivo || infoProgramacao.GradeComSenha) && infoProgramacao.DesconsiderarDatasProgramacao)
                ProgramacaoComSenha = true;
            // These controller properties are overwritten for every row, so the values of the last
            // row read remain.
            PopUpSenhaAtivo = infoProgramacao.PopUpSenhaAtivo;
            CodigoDispositivoMit = infoProgramacao.CodigoDispositivoMIT = Convert.ToInt32(row["PRG_CODIGO_DISPOSITIVO_MIT"]);
            PausarListaDeMusica = infoProgramacao.PausarListaMusica;
            ConfiguracaoProxy = infoProgramacao.ProxyConfiguracao;
            infoProgramacao.ConteudoZonas = new Hashtable();
            // With a duplicate Sequencia, the first row is kept in the tables. The controller
            // properties set above still come from the later row.
            if (!tabelaProgramacao.ContainsKey(infoProgramacao.Sequencia))
            {
                tabelaProgramacao.Add(infoProgramacao.Sequencia, infoProgramacao);
                listaProgramacao.Add(infoProgramacao.Sequencia);
            }
        }

        private bool TrataPropriedadesProgramacao(string campo, DataRow linha)
        {
            bool retorno = false;
            // A missing column reads as false. A present column must hold text Convert.ToBoolean
            // accepts, such as "True" or "false".
            if (linha.Table.Columns.Contains(campo))
                retorno = Convert.ToBoolean(linha[campo].ToString());
            return retorno;
        }

        private static ProgramacaoInfo ObtemProgramacao(int prog)
        {
            return ((ProgramacaoInfo)tabelaProgramacao[prog]);
        }

        private static List<MidiaInfo> ObtemConteudo(int prog, int zona)
        {
            // Returns null when the zone has no list yet. GerenciarMidias creates the list before
            // calling this.
            return ((List<MidiaInfo>)(ObtemProgramacao(prog)).ConteudoZonas[zona]);
        }

        #endregion


        #region Rotinas de atualização da lista de mídias

        /// <summary>
        /// Método que reponsável por realizar a carga do 
        /// arquivo com a lista de mídias a serem exibidas.
        /// </summary>
        private void RecarregaListaMidias()
        {
            try
            {
                string nomeArquivoLista = ArquivoDadosListaMidias;
                if (File.Exists(nomeArquivoLista))
                {
                    SinoticoController.Instancia.AdicionaNaFila("Recarregando listas de mídias");
                    // verifica o tamanho do arquivo pois dateset.ReadLista quando tem dados gasta muitos recursos
                    if (GetInfoArquivo(nomeArquivoLista).Length > 0)
                    {
                        // midiasAtivas is rebuilt here. RecarregaListaMusicas appends music files
                        // afterwards, so it ends up holding both.
                        midiasAtivas.Clear();
                        using (var dt = new DataSet())
                        {
                            LeArquivoXml(dt, nomeArquivoLista);
                            if (dt.Tables.Count == 1)
                            {
                                // varre todo o dataset contendo as informações e para cada
                                // linha chama o método TrataMidia.
                                foreach (DataRow row in dt.Tables[0].Rows)
                                    TrataMidia(row);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }

        private void TrataMidia(DataRow row)
        {
            string arquivo = string.Empty;
            int noticiaSeq = -1;
            int tipo = Convert.ToInt32(row["LST_TIPO"]);
            var tpConteudo = (TipoConteudo)tipo;
            //verifica o tipo da midia e se ela esta em uma pasta diferente
            if (tpConteudo == TipoConteudo.NoticiaPrevisaoTempo)
            {
                // For weather news the "file" is the news item's Valor text, a ';'-separated
                // record. Its sixth field, index 5, names the icon image.
                noticiaSeq = Convert.ToInt32(row["SEQ_NOTICIA"].ToString());
                for (int i = 0; i < listaNoticias.Count; i++)
                {
                    if(listaNoticias[i].Sequencia == noticiaSeq)
                    {
                        arquivo = listaNoticias[i].Valor;
                        break;
                    }
                }
            }
            else
            {
                arquivo = ObtemArquivoMidiaInfo(row);
            }
            //caso exista o arquivo executa a triagem dele.
            if (!string.IsNullOrEmpty(arquivo))
            {
                if (ValidaArquivoMidiaInfo(arquivo, tpConteudo))
                {
                    //adiciona apenas os arquivos que não sao links.
                    if (tpConteudo != TipoConteudo.ConteudoWEBLink && tpConteudo != TipoConteudo.NoticiaPrevisaoTempo)
                    {
                        midiasAtivas.Add(arquivo);
                    }

                    if (tpConteudo == TipoConteudo.NoticiaPrevisaoTempo)
                    {
                        // passa para a nova lista de midias o imagem do arquivo, pois ele contem o valor do endereço do icone do tempo.
                        string imagemPrevisaoTempo = ObterImagemArquivoPrevisaoTempo(arquivo);
                        midiasAtivas.Add(imagemPrevisaoTempo);
                    }

                    var info = new MidiaInfo();
                    info.Midia = arquivo;
                    info.TempoApresentacao = Convert.ToInt32(row["LST_TEMPO_APRESENTACAO"].ToString());
                    info.Zona = Convert.ToInt32(row["LST_ZONA"].ToString());
                    info.Programacao = Convert.ToInt32(row["PRG_SEQUENCIA"].ToString());
                    info.TipoConteudo = (TipoConteudo)Convert.ToInt32(row["LST_TIPO"].ToString());
                    info.Noticia = noticiaSeq;
                    if (tpConteudo != TipoConteudo.ConteudoWEBLink && tpConteudo != TipoConteudo.NoticiaPrevisaoTempo)
                        info.MidiaEstatica = VerificaSeMidiaEstavel(arquivo, tpConteudo);

                    GerenciarMidias(info);
                }
            }
        }

        private void GerenciarMidias(MidiaInfo midiaInfo)
        {
            if (tabelaProgramacao.Contains(midiaInfo.Programacao))
            {
                if (!ObtemProgramacao(midiaInfo.Programacao).ConteudoZonas.Contains(midiaInfo.Zona))
                    ObtemProgramacao(midiaInfo.Programacao).ConteudoZonas.Add(midiaInfo.Zona, new List<MidiaInfo>());

                MidiaInfo midiaExistente = null;
                // apenas tabela de preços e Noticias de tel1 cheia que serão atualizados dinâmicamente
                if (midiaInfo.TipoConteudo == TipoConteudo.TabelaPreco)
                {
                    // Generated price-table names are "tabelaPreco_T" plus six digits, "_P" plus
                    // two digits, then a timestamp. The first 23 characters
                    // ("tabelaPreco_T000006_P01") identify table and page without the timestamp. A
                    // regenerated page therefore replaces the existing entry instead of adding a
                    // new one. A name shorter than 23 characters throws here.
                    midiaExistente = ObtemConteudo(midiaInfo.Programacao, midiaInfo.Zona).Find(obj => Path.GetFileName(obj.Midia).StartsWith(Path.GetFileName(midiaInfo.Midia).Substring(0, 23)));
                }
                else 
                {
                    if (midiaInfo.TipoConteudo == TipoConteudo.NoticiaRSSTelaCheia || midiaInfo.TipoConteudo == TipoConteudo.NoticiaLocalTelaCheia)
                    {
                        // Generated news names start with "NOTICIA_S01_P01", which is 15
                        // characters. Matching on that prefix ignores the timestamp, so a
                        // regenerated page updates its existing entry. A name shorter than 15
                        // characters throws here.
                        midiaExistente = ObtemConteudo(midiaInfo.Programacao, midiaInfo.Zona).Find(obj => Path.GetFileName(obj.Midia).StartsWith(Path.GetFileName(midiaInfo.Midia).Substring(0, 15)));
                    }
                    else
                    {
                        midiaExistente = ObtemConteudo(midiaInfo.Programacao, midiaInfo.Zona).Find(obj => Path.GetFileName(obj.Midia).StartsWith(Path.GetFileName(midiaInfo.Midia)));
                    }
                }

                // The existing object is updated in place rather than replaced. This keeps its
                // MidiaUtilizada flag and its reference identity, which MarcaComoTocada compares
                // against. MidiaEstatica is not copied across.
                if (midiaExistente != null)
                {
                    midiaExistente.Midia = midiaInfo.Midia;
                    midiaExistente.TempoApresentacao = midiaInfo.TempoApresentacao;
                    midiaExistente.Zona = midiaInfo.Zona;
                    midiaExistente.Programacao = midiaInfo.Programacao;
                    midiaExistente.TipoConteudo = midiaInfo.TipoConteudo;
                    midiaExistente.Noticia = midiaInfo.Noticia;
                }
                else
                    ObtemConteudo(midiaInfo.Programacao, midiaInfo.Zona).Add(midiaInfo);
            }
        }
        #endregion

        #region Rotinas de atualização da lista de mídias de música

        /// <summary>
        /// Método que reponsável por realizar a carga do 
        /// arquivo com a lista de mídias de música a serem exibidas.
        /// </summary>
        private void RecarregaListaMusicas()
        {
            try
            {
                // The music table is cleared even when the file is missing or empty, unlike the
                // other reloads, which keep their old data.
                tabelaMusicas.Clear();
                string nomeArquivoLista = ArquivoDadosMidiasMusica;
                if (File.Exists(nomeArquivoLista))
                {
                    SinoticoController.Instancia.AdicionaNaFila("Recarregando listas de música");
                    // verifica o tamanho do arquivo pois dateset.ReadLista quando tem dados gasta muitos recursos
                    if (GetInfoArquivo(nomeArquivoLista).Length > 0)
                    {
                        using(var ds = new DataSet())
                        {
                            LeArquivoXml(ds, nomeArquivoLista);
                            if (ds.Tables.Count == 1)
                            {
                                // varre todo o dataset contendo as informações e para cada
                                // linha chama o método TrataMidia.
                                foreach (DataRow row in ds.Tables[0].Rows)
                                {
                                    string arquivo = CaminhoDados + row["MUS_ARQUIVO"];
                                    if (File.Exists(arquivo))
                                    {
                                        if (ValidaArquivoMidiaInfo(arquivo, TipoConteudo.MidiaListaDeMusica))
                                        {
                                            midiasAtivas.Add(arquivo);
                                            var info = new MidiaInfo();
                                            info.Midia = arquivo;
                                            info.TempoApresentacao = Convert.ToInt32(row["MUS_TEMPO_APRESENTACAO"].ToString());
                                            // All music uses zone 0 and is rotated through the key
                                            // "000-<zone>" in ObtemProximaMidiaDeMusica.
                                            info.Zona = 0;
                                            info.TipoConteudo = TipoConteudo.MidiaListaDeMusica;
                                            tabelaMusicas.Add(info);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }

	    #endregion

        #region Rotinas de atualização de noticias

        /// <summary>
        /// Método que reponsável por realizar a carga do 
        /// arquivo com a lista de notícias.
        /// </summary>
        private void RecarregaListaNoticia(ref bool existeNoticiaTelaCheia)
        {
            try
            {
                string nomeArquivoLista = ArquivoDadosNoticias;
                if (File.Exists(nomeArquivoLista))
                {
                    SinoticoController.Instancia.AdicionaNaFila("Recarregando as noticias (RSS e Previsão do Tempo) atualizadas");
                    if (GetInfoArquivo(nomeArquivoLista).Length > 0)
                    {
                        listaNoticias.Clear();

                        using(var ds = new DataSet())
                        {
                            LeArquivoXml(ds, nomeArquivoLista);
                            if (ds.Tables.Count == 1)
                            {
                                foreach (DataRow row in ds.Tables[0].Rows)
                                {
                                    var info = new NoticiasInfo();
                                    info.Sequencia = Convert.ToInt32(row["SEQ_NOTICIA"].ToString());
                                    info.Tipo = Convert.ToInt32(row["TIPO"].ToString());
                                    info.Valor = row["VALOR"].ToString();
                                    info.Titulo = row["TITULO"].ToString();
                                    info.Imagem_Fundo = row["IMAGEM_FUNDO"].ToString();
                                    info.Velocidade = Convert.ToInt32(row["VELOCIDADE"].ToString());
                                    // News types 0 and 2 are rendered full screen as images, while
                                    // types 1 and 3 are scroll text (see ObtemTextoScroll).
                                    if (info.Tipo == 0 || info.Tipo == 2)
                                        existeNoticiaTelaCheia = true;

                                    listaNoticias.Add(info);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }
        #endregion

        #region Rotinas para gerar tabela de preço

        private void RecarregaConfiguracaoTabela()
        {
            try
            {
                string nomeArquivoLista = ArquivoConfiguracaoTabela;
                if (File.Exists(nomeArquivoLista))
                {
                    SinoticoController.Instancia.AdicionaNaFila("Recarregando lista das configurações das tabelas de preço");
                    if (GetInfoArquivo(nomeArquivoLista).Length > 0)
                    {
                        tabelaPreco.Clear();

                        using(var ds = new DataSet())
                        {
                            LeArquivoXml(ds, nomeArquivoLista);
                            if (ds.Tables.Count == 1)
                            {
                                foreach (DataRow row in ds.Tables[0].Rows)
                                {
                                    var info = new TabelaPrecoInfo();
                                    info.Codigo = row["CODIGO"].ToString();
                                    info.Descricao = row["DESCRICAO"].ToString();
                                    info.ImagemFundo = row["IMAGEM_FUNDO"].ToString();
                                    info.NumeroColunas = Convert.ToInt32(row["NUMERO_COLUNAS"].ToString());
                                    info.Ordenacao = Convert.ToInt32(row["ORDENACAO"].ToString());
                                    info.DestacaPromocao = Convert.ToBoolean(row["DESTACA_PROMOCAO"].ToString());
                                    info.CorDestaque = Convert.ToInt32(row["COR_DESTAQUE"].ToString());
                                    info.CorPadrao = Convert.ToInt32(row["COR_PADRAO"].ToString());
                                    info.ExibePrecoPromocional = Convert.ToBoolean(row["EXIBE_PRECO_PROMOCIONAL"].ToString());
                                    info.NumeroLinhas = Convert.ToInt32(row["NUMERO_LINHAS"].ToString());

                                    tabelaPreco.Add(info);
                                }
                            }
                        }
                        
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }

        private void RecarregaItensTabela()
        {
            try
            {
                string nomeArquivoLista = ArquivoItensTabela;
                if (File.Exists(nomeArquivoLista))
                {
                    SinoticoController.Instancia.AdicionaNaFila("Recarregando lista de itens das tabelas de preço");
                    if (GetInfoArquivo(nomeArquivoLista).Length > 0)
                    {
                        listaItemTabela.Clear();
                        using(var ds = new DataSet())
                        {
                            LeArquivoXml(ds, nomeArquivoLista);
                            if (ds.Tables.Count == 1)
                            {
                                foreach (DataRow row in ds.Tables[0].Rows)
                                {
                                    var info = new ItemInfo();
                                    info.CodigoTabela = row["CODIGO_TABELA"].ToString();
                                    info.Sequencial = Convert.ToInt32(row["SEQUENCIAL"].ToString());
                                    info.Data = Convert.ToDateTime(row["DATA"].ToString());
                                    info.Codigo = row["CODIGO_ITEM"].ToString();
                                    info.Descricao = row["DESCRICAO"].ToString();
                                    info.Preco = Convert.ToDecimal(row["PRECO"].ToString());
                                    info.Promocao = Convert.ToBoolean(row["PROMOCAO"].ToString());
                                    info.PrecoPromocao = Convert.ToDecimal(row["PRECO_PROMOCAO"].ToString());
                                    info.SequencialDepartamento = Convert.ToInt32(row["SEQUENCIAL_DEPARTAMENTO"].ToString());
                                    info.CodigoDepartamento = row["CODIGO_DEPARTAMENTO"].ToString();
                                    info.DescricaoDepartamento = row["DESCRICAO_DEPARTAMENTO"].ToString();
                                    info.Ordem = Convert.ToInt32(row["ORDEM"].ToString());
                                    info.PromocaoRetaguarda = Convert.ToBoolean(row["ITEM_PROMOCAO_RETAGUARDA"].ToString());
                                    listaItemTabela.Add(info);
                                }
                            }
                        }    
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }

        private void DescompactaItensTabela()
        {
            try
            {
                string arquivoZipItens = ArquivoZipItens;
                string workFolder = CaminhoDados;
                if (File.Exists(arquivoZipItens))
                {
                    // The ORDEM field is not used here; items are drawn in list order. A new image
                    // starts whenever the department changes or the image is full. With
                    // NumeroLinhas 10, one department of 25 items gives images of 10, 10 and 5
                    // items for layouts 1 and 2. For layout 3 the same items give images of 20 and
                    // 5, because the second column adds another 10 rows.
                    ZipUtil.UnZipFiles(arquivoZipItens, workFolder, "EDS_MIT_ALNOLOR*", true, true, true, null);
                    SinoticoController.Instancia.AdicionaNaFila("Extraindo dados dos itens da tabela de Preço");
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }

        #endregion

        #region metodos auxiliares
        /// <summary>
        /// Método reponsável por retornar a imagem do Display
        /// da previsão do tempo.
        /// </summary>
        /// <param name="arquivo">Dados do Display.
        /// Estão separados pelo caractere ';'</param>
        /// <returns></returns>
        private static string ObterImagemArquivoPrevisaoTempo(string arquivo)
        {
            var dados = arquivo.Split(';');
            // Index 5 is the icon file name. A record with fewer than six fields throws
            // IndexOutOfRangeException.
            return CaminhoDados + dados[5].Trim();
        }

         /// <summary>
         /// Método responsável por atribuir o valor do arquivo de mídias.
         /// </summary>
         /// <param name="row"></param>
         /// <returns></returns>
        private static string ObtemArquivoMidiaInfo(DataRow row)
        {            
            string fileName = string.Empty;
            bool existe = false;
            int tipo = Convert.ToInt32(row["LST_TIPO"]);
            var tpConteudo = (TipoConteudo)tipo;
            //verifica o tipo da midia e se ela esta em uma pasta diferente
            if (tpConteudo == TipoConteudo.ConteudoWEBLink || tpConteudo == TipoConteudo.NoticiaPrevisaoTempo)
            {
                fileName = row["LST_ARQUIVO"].ToString();
            }
            else 
            {
                if (tpConteudo == TipoConteudo.ConteudoWEBLocal)
                {
                    fileName = string.Format("{0}\\{1}\\{2}{1}\\{3}",
                        CaminhoConteudoWEB, row["LST_CODIGO"], "CW", row["LST_ARQUIVO"]);
                    existe = true;
                }
                else
                {
                    fileName = CaminhoDados + row["LST_ARQUIVO"];
                    existe = true;
                }
            }
            // Only local files are checked for existence. A missing file yields an empty name, and
            // TrataMidia then drops the row.
            if (existe)
            {
                // verifica se na pasta padrão não existe o arquivo, pois é um arquivo de mídia para envio editado e colocado na pasta do
                // conteúdo WEB.
                if (!File.Exists(fileName))
                    fileName = string.Empty;
            }
            return fileName;
        }

        /// <summary>
        /// Método que faz a validação de uma mídia baseada no arquivo destino
        /// informado e os seu tipo de conteúdo.
        /// </summary>
        /// <param name="arquivo">Script com o arquivo destino.</param>
        /// <param name="tipo">Script com o tipo de conteúdo da mídia.</param>
        /// <returns></returns>
        private static bool ValidaArquivoMidiaInfo(string arquivo, TipoConteudo tipo)
        {
            bool retorno = true;
            if (tipo != TipoConteudo.ConteudoWEBLink && tipo != TipoConteudo.NoticiaPrevisaoTempo)
            {

                var extensao = GetInfoArquivo(arquivo).Extension.ToUpper();
                // The extension check ignores case. Any other extension, such as ".JPEG" or
                // ".PNG", rejects the media.
                if (extensao == ".MP3" || extensao == ".WMV" || extensao == ".JPG" || extensao == ".BMP" || extensao == ".DIVX"
                    || extensao == ".MPEG" || extensao == ".AVI" || extensao == ".MPG" || extensao == ".HTML" || extensao == ".HTM")
                {
                    retorno = true;
                }
                else
                {
                    retorno = false;
                }
            }
            return retorno;

        }

        /// <summary>
        /// método que retorna se o arquivo  informado é um arquivo estável
        /// ou seja que não precisa ser exibido por determinado tempo.
        /// Ex.: jpg e BMPs.
        /// </summary>
        /// <param name="arquivo">Script com o arquivo de mídia para a validação.</param>
        /// <param name="tipo">Script com o tipo de conteúdo da mídia.</param>
        /// <returns></returns>
        private static bool VerificaSeMidiaEstavel(string arquivo, TipoConteudo tipo)
        {
            bool retorno = true;
            if (tipo != TipoConteudo.ConteudoWEBLink || tipo != TipoConteudo.NoticiaPrevisaoTempo)
            {
                var extensao = GetInfoArquivo(arquivo).Extension.ToUpper();
                if (extensao == ".JPG" || extensao == ".BMP")
                {
                    retorno = true;
                }
                else
                {
                    retorno = false;
                }
            }
            return retorno;
        }

        /// <summary>
        /// An items zip takes precedence over a news file, so only one kind of partial update is
        /// reported per pass.
        /// </summary>
        private static TipoAtualizacao ArquivosRecebidos()
        {
            TipoAtualizacao retorno = TipoAtualizacao.SEM_ATUALIZACAO;
            //Verifica se há algum desses arquivos.
            if (File.Exists(ArquivoZipItens))
                retorno = TipoAtualizacao.ATUALIZACAO_ITEM_PRECO;
            else if (File.Exists(ArquivoNoticias))
                retorno = TipoAtualizacao.ATUALIZACAO_NOTICIA;

            return retorno;
        }
        #endregion

        /// <summary>
        /// The order matters. New files are promoted and zips unpacked before anything is read.
        /// News is loaded before generation because GeraNoticias reads listaNoticias. Programming
        /// is reloaded before media because GerenciarMidias keeps only media whose programming is
        /// already in tabelaProgramacao. Any exception skips every remaining step, including the
        /// media and music reloads.
        /// </summary>
        private void CarregaDadosProgramacao(TipoAtualizacao tipoAtualizacao, bool precisaManipularDadosDinamicos)
        {
            try
            {
                // The flag stays false when no news file is read, so full-screen news is not
                // regenerated in that case.
                var temNoticiaTelaCheia = false;
                SinoticoController.Instancia.AdicionaNaFila("Carregando dados da Programação.");
                SinoticoController.Instancia.AdicionaNaFila("Verificando Atualizações");
                VerificaAtualizacaoAtualizador();
                VerificaNovaListaMidias();
                VerificaNovaListaMidiasMusica();
                VerificaNovaListaProgramacao();
                VerificaNovasNoticias();
                VerificaSeExisteArquivoZip();
                RecarregaListaNoticia(ref temNoticiaTelaCheia);
                if (precisaManipularDadosDinamicos)
                {
                    // For news-only updates the price tables are regenerated too, but only when
                    // full-screen news exists. Otherwise nothing is regenerated.
                    if (tipoAtualizacao == TipoAtualizacao.ATUALIZACAO_INTEGRAL || tipoAtualizacao == TipoAtualizacao.ATUALIZACAO_ITEM_PRECO
                        || (tipoAtualizacao == TipoAtualizacao.ATUALIZACAO_NOTICIA && temNoticiaTelaCheia))
                    {
                        GerenciarGeracaoTabelaPreco(tipoAtualizacao);
                        GerenciarGeracaoNoticiasTelaCheia(temNoticiaTelaCheia);
                    }
                }
                // Only an integral update reloads programming. For partial updates the existing
                // tabelaProgramacao, with its zones and play flags, is kept, and media are merged
                // into it.
                if (tipoAtualizacao == TipoAtualizacao.ATUALIZACAO_INTEGRAL)
                    RecarregaListaProgramacao();
                RecarregaListaMidias();
                RecarregaListaMusicas();
                SinoticoController.Instancia.AdicionaNaFila("Trocando programação atual.");

            }
            #region catch
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
            #endregion
        }

        private void GerenciarGeracaoTabelaPreco(TipoAtualizacao tipoAtualizacao)
        {
            // Old images go first, then configuration and items are loaded, MIDIAS.DAT is saved or
            // restored, and finally new images are generated and written into MIDIAS.DAT.
            ExcluiTabelaPrecosAntigas();
            RecarregaConfiguracaoTabela();
            DescompactaItensTabela();
            RecarregaItensTabela();
            ControlaGeracaoDadosDinamicos(tipoAtualizacao);
            GeraTabelaPrecos();
        }

        private void GerenciarGeracaoNoticiasTelaCheia(bool existeNoticiaTelaCheia)
        {
            if (existeNoticiaTelaCheia)
            {
                List<MidiaInfo> midiasNoticias = new List<MidiaInfo>();
                ExcluiNoticiasAntigas();
                CarregaMidiasNoticias(midiasNoticias);
                GeraNoticias(midiasNoticias);
            }
        }

        /// <summary>
        /// Only full-screen news rows are collected. The list is cleared only when the file holds
        /// exactly one table.
        /// </summary>
        private void CarregaMidiasNoticias(List<MidiaInfo> midiasNoticias)
        {
            string nomeArquivoLista = ArquivoDadosListaMidias;
            int tipo = -1;
            if (File.Exists(nomeArquivoLista))
            {
                SinoticoController.Instancia.AdicionaNaFila("Lendo a lista de mídias com as noticias de tela cheia");
                if (GetInfoArquivo(nomeArquivoLista).Length > 0)
                {
                    using(var ds = new DataSet())
                    {
                        LeArquivoXml(ds, nomeArquivoLista);
                        if (ds.Tables.Count == 1)
                        {
                            midiasNoticias.Clear();
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                tipo = Convert.ToInt32(ds.Tables[0].Rows[i]["LST_TIPO"].ToString());
                                if (tipo == (int)TipoConteudo.NoticiaRSSTelaCheia || tipo == (int)TipoConteudo.NoticiaLocalTelaCheia)
                                {
                                    MidiaInfo MidiaInfo = new MidiaInfo();
                                    // The ".NOT" suffix is stripped so Midia holds the news code
                                    // that AtualizaListaMidias matches against LST_ARQUIVO.
                                    MidiaInfo.Midia = ds.Tables[0].Rows[i]["LST_ARQUIVO"].ToString().Replace(".NOT", string.Empty);
                                    MidiaInfo.TempoApresentacao = Convert.ToInt32(ds.Tables[0].Rows[i]["LST_TEMPO_APRESENTACAO"].ToString());
                                    MidiaInfo.Zona = Convert.ToInt32(ds.Tables[0].Rows[i]["LST_ZONA"].ToString());
                                    MidiaInfo.Programacao = Convert.ToInt32(ds.Tables[0].Rows[i]["PRG_SEQUENCIA"].ToString());
                                    MidiaInfo.TipoConteudo = (TipoConteudo)tipo;
                                    MidiaInfo.Noticia = Convert.ToInt32(ds.Tables[0].Rows[i]["SEQ_NOTICIA"].ToString());
                                    //lista de midias usada para renovar os arquivos de noticias e tabelas de preços
                                    midiasNoticias.Add(MidiaInfo);
                                }
                            }
                        }
                    }
                }
            }
        } 

        #region Processo de exclusão de arquivos antigos

        private void ExcluiTabelaPrecosAntigas()
        {
            try
            {
                // The pattern matches the generated "tabelaPreco_…" images. On Windows,
                // Directory.GetFiles ignores case.
                string[] arquivosListados = Directory.GetFiles(CaminhoDados, "tabelaPreco_*");
                if (arquivosListados.Length > 0)
                {
                    SinoticoController.Instancia.AdicionaNaFila("Excluindo as tabelas de preço antigas");
                    for (int i = 0; i < arquivosListados.Length; i++)
                        File.Delete(arquivosListados[i]);
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }

        private void ExcluiNoticiasAntigas()
        {
            try
            {
                string[] arquivosListados = Directory.GetFiles(CaminhoDados, "NOTICIA_*");
                if (arquivosListados.Length > 0)
                {
                    SinoticoController.Instancia.AdicionaNaFila("Excluindo as tabelas de preço antigas");
                    for (int i = 0; i < arquivosListados.Length; i++)
                        File.Delete(arquivosListados[i]);
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }
	    #endregion

        #region Verificação e geração de dados dinâmicos

        private void ControlaGeracaoDadosDinamicos(TipoAtualizacao tipoAtualizacao)
        {
            // On an integral update, the freshly received MIDIAS.DAT still lists tables and news
            // by their codes. It is saved as MIDIAS_ORI.LST because AtualizaListaMidias later
            // rewrites MIDIAS.DAT with generated image names. On any other update, that saved copy
            // is restored first, so the codes can be found again. A partial update therefore
            // relies on the copy left by an earlier integral update.
            if (tipoAtualizacao == TipoAtualizacao.ATUALIZACAO_INTEGRAL)
            {
                if (File.Exists(ArquivoDadosListaMidias))
                    File.Copy(ArquivoDadosListaMidias, ArquivoMidiasOrigem, true);
            }
            else
            {
                File.Delete(ArquivoDadosListaMidias);
                File.Copy(ArquivoMidiasOrigem, ArquivoDadosListaMidias, true);
            }

            
        }

        private void GeraTabelaPrecos()
        {
            // varre todas as tabelas e gera as imagens.
            var arquivos = new List<string>();
            foreach (var t in tabelaPreco)
            {
                arquivos.Clear();
                arquivos = GeraImagensTabela(t, CaminhoDados);
                AtualizaListaMidias(arquivos, t.Codigo, TipoConteudo.TabelaPreco);
            }
        }

        private void GeraNoticias(List<MidiaInfo> midiasNoticias)
        {            
            var arquivos = new List<string>();
            try
            {
                foreach (MidiaInfo n in midiasNoticias)
                {
                    arquivos.Clear();

                    arquivos = GeraNoticiasTelaCheia(n, CaminhoDados);

                    AtualizaListaMidias(arquivos, n.Midia, n.TipoConteudo);
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }

        private List<string> GeraNoticiasTelaCheia(MidiaInfo midia, string workFolder)
        {
            var listaInfosNoticias = new List<NoticiasInfo>();

            try
            {
                foreach (NoticiasInfo n in listaNoticias)
                {
                    if (n.Sequencia == midia.Noticia)
                        listaInfosNoticias.Add(n);
                }

                return GeraImagensNoticias(listaInfosNoticias, workFolder);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
            return null;
        }

        private List<string> GeraImagensNoticias(List<NoticiasInfo> noticiasMidia, string CaminhoDados)
        {
            var workFolder = string.Empty;
            var arquivo = string.Empty;
            int numeroArquivo = 0;

            var lstArquivos = new List<string>();

            // Every page uses the background image of the first news item. An empty list throws at
            // index 0, which GeraNoticiasTelaCheia catches.
            using (Image imagemFundo = Image.FromFile(CaminhoDados + noticiasMidia[0].Imagem_Fundo))
            {
                //Gera as imagens de cada noticia
                foreach (NoticiasInfo no in noticiasMidia)
                {
                    workFolder = string.Empty;
                    arquivo = string.Empty;

                    numeroArquivo++;
                    // The name is "NOTICIA_S<seq:00>_P<page:00>_<yyyyMMddHHmmss>". The page number
                    // keeps names distinct when several pages are made within the same second.
                    workFolder = string.Format("NOTICIA_S{0}_P{1}_{2}", no.Sequencia.ToString("00"), numeroArquivo.ToString("00"), GetInfoDataAtual());
                    arquivo = CaminhoDados + workFolder;
                    arquivo = FuncoesGerais.RetiraAcentosString(arquivo) + ".JPG";

                    using (Bitmap img = new Bitmap(imagemFundo))
                    {
                        using (Graphics graphicImage = Graphics.FromImage(img))
                        {
                            try
                            {
                                //Cria a grafico a ser gerado ná imagem de fundo
                                NoticiaController.GeraImagem(no, img, graphicImage);

                                //cria a Imagem
                                img.Save(arquivo, ImageFormat.Jpeg);
                            }
                            catch (Exception ex)
                            {
                                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, "Erro: " + ex.Message);
                            }
                            
                            workFolder = workFolder + ".JPG";
                            lstArquivos.Add(workFolder);
                        }
                    }
                }
            }

            return lstArquivos;
        }

        private void AtualizaListaMidias(List<string> arquivos, string codigo, TipoConteudo tipoConteudo)
        {
            string nomeArquivoLista = ArquivoDadosListaMidias;
            string midiaTemporaria = string.Empty;
            string ext = string.Empty;
            int tipo = -1;

            if (tipoConteudo == TipoConteudo.TabelaPreco)
                ext = ".TAB";
            else
                ext = ".NOT";

            if (File.Exists(nomeArquivoLista))
            {
                SinoticoController.Instancia.AdicionaNaFila("Atualizando a lista de mídias com os dados dinâmicos gerados (Tabela de Preço ou Noticias de Tela Cheia)");
                if (GetInfoArquivo(nomeArquivoLista).Length > 0)
                {
                    using (var ds = new DataSet())
                    {
                        LeArquivoXml(ds, nomeArquivoLista);
                        if (ds.Tables.Count == 1)
                        {
                            var info = new MidiaInfo();
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                midiaTemporaria = ds.Tables[0].Rows[i]["LST_ARQUIVO"].ToString().Replace(ext, string.Empty);
                                tipo = Convert.ToInt32(ds.Tables[0].Rows[i]["LST_TIPO"].ToString());
                                // A row matches when its type is the requested one and its file
                                // name, minus ".TAB" or ".NOT", equals the code. For example,
                                // "5.TAB" matches table code "5". Only the first matching row is
                                // handled, because of the break below.
                                if (tipo == (int)tipoConteudo && midiaTemporaria.Trim() == codigo)
                                {
                                    info.TempoApresentacao = Convert.ToInt32(ds.Tables[0].Rows[i]["LST_TEMPO_APRESENTACAO"].ToString());
                                    info.Zona = Convert.ToInt32(ds.Tables[0].Rows[i]["LST_ZONA"].ToString());
                                    info.Programacao = Convert.ToInt32(ds.Tables[0].Rows[i]["PRG_SEQUENCIA"].ToString());
                                    info.TipoConteudo = (TipoConteudo)tipo;

                                    if (ds.Tables[0].Rows[i]["SEQ_NOTICIA"].ToString() != "")
                                        info.Noticia = Convert.ToInt32(ds.Tables[0].Rows[i]["SEQ_NOTICIA"].ToString());
                                    else
                                        info.Noticia = -1;

                                    // The first generated file replaces the matched row's
                                    // LST_ARQUIVO. Every further file gets a copy of that row's
                                    // data and is inserted at table position j (1, 2, …), not
                                    // directly after row i. With three images, the matched row
                                    // gets page 1 and new rows go in at positions 1 and 2.
                                    for (int j = 0; j < arquivos.Count; j++)
                                    {
                                        //caso seja a primeira vez altera.
                                        if (j == 0)
                                            ds.Tables[0].Rows[i]["LST_ARQUIVO"] = arquivos[j];
                                        else //caso nao insere outras linhas para terem os mesmos valores.
                                        {
                                            DataRow novaL = ds.Tables[0].NewRow();
                                            novaL["LST_ARQUIVO"] = arquivos[j];
                                            novaL["LST_TEMPO_APRESENTACAO"] = info.TempoApresentacao;
                                            novaL["LST_ZONA"] = info.Zona;
                                            novaL["PRG_SEQUENCIA"] = info.Programacao;
                                            novaL["LST_TIPO"] = Convert.ToInt32(info.TipoConteudo);
                                            novaL["SEQ_NOTICIA"] = info.Noticia;
                                            ds.Tables[0].Rows.InsertAt(novaL, j);
                                        }
                                    }
                                    break;
                                }
                            }
                            
                            // The whole table is written back over MIDIAS.DAT. Rows that now carry
                            // generated names no longer match their code, so each code is expanded
                            // at most once per restore from MIDIAS_ORI.LST.
                            ds.WriteXml(nomeArquivoLista);
                        }
                    }
                }
            }
        }

        private List<string> GeraImagensTabela(TabelaPrecoInfo tabela, string workFolder)
        {
            var itens = new List<ItemInfo>();
            int tipoTabela = -1;

            try
            {
                foreach (ItemInfo i in listaItemTabela)
                {
                    if (i.CodigoTabela == tabela.Codigo)
                        itens.Add(i);
                }

                //1 = 1 coluna de itens s/ preco.
                //2 = 2 ppreco promocional
                //3 = 2 colunas de itens.
                if (tabela.NumeroColunas == 1)
                {
                    if (tabela.ExibePrecoPromocional)
                        tipoTabela = 2;
                    else
                        tipoTabela = 1;
                }
                else
                    tipoTabela = 3;

                return GeraImagensTabelaPreco(tabela, itens, workFolder, tipoTabela);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
            return null;
        }

        private List<string> GeraImagensTabelaPreco(TabelaPrecoInfo tabela, List<ItemInfo> ItensTabela, string workFolder, int tipoTabela)
        {
            var lstArquivos = new List<string>();
            int numItensImagem = -1;
            int colunaLista = -1;
            int departamentoSeq = -1;
            int i = 0;
            int numeroImagem = 0;
            // NumeroLinhas is static and shared, so it is set for each table before drawing
            // begins.
            ConfiguracaoTabela.NumeroLinhas = tabela.NumeroLinhas;
            if (ItensTabela.Count == 0)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, string.Format("Não há itens associados a tabela de preço: {0} - {1}", tabela.Codigo, tabela.Descricao));
            }
            //varre os itens e, enquanto o departamento for o mesmo e o número de itens não exceder o
            //número de linhas da tabela, continua montando a imagem.
            while (i < ItensTabela.Count)
            {
                departamentoSeq = ItensTabela[i].SequencialDepartamento;
                numItensImagem = 1;
                colunaLista = 1;
                numeroImagem++;
                // The table number in the name is the code plus one, so code "5" gives
                // "tabelaPreco_T000006_P01_<timestamp>". A non-numeric code throws
                // FormatException.
                var workFolderImagen = string.Format("tabelaPreco_T{0:000000}_P{1:00}_{2}", (Convert.ToInt32(tabela.Codigo) + 1), numeroImagem, GetInfoDataAtual());
                var imgNome = workFolder + workFolderImagen;
                // The saved file always takes the .JPG extension, matching the JPEG encoding
                // of the Save call below and the name added to the list.
                imgNome = FuncoesGerais.RetiraAcentosString(imgNome) + ".JPG";

                //A linha abaixo pega as posições dos itens.
                var ponto = new Point();
                var pontoCodigo = new Point();
                var pontoDescricao = new Point();
                var pontoPromocao = new Point();
                var pontoPreco = new Point();
                VerificaPosicoesImagens(ref ponto, ref pontoCodigo, ref pontoDescricao, ref pontoPromocao, ref pontoPreco, tipoTabela);

                //Prepara a imagem com os dados da tabela de preço.
                using (Image imagemFundo = Image.FromFile(workFolder + tabela.ImagemFundo))
                {
                    using (Bitmap img = new Bitmap(imagemFundo))
                    {
                        using (Graphics graphicImage = Graphics.FromImage(img))
                        {
                            // Desenha o nome do departamento dos itens que estão sendo montados no grafico da imagem.
                            graphicImage.DrawString(ItensTabela[i].DescricaoDepartamento, ConfiguracaoTabela.FonteDepartamento,
                                                    Brushes.White, ConfiguracaoTabela.LocalizacaoTextoDepartamento);

                            //Enquanto o departamento for o mesmo realiza a pintura dos itens pertencentes a esse departamento.
                            while (i < ItensTabela.Count && departamentoSeq == ItensTabela[i].SequencialDepartamento && numItensImagem <= tabela.NumeroLinhas)
                            {
                                DesenhaTabela(tabela, ItensTabela, graphicImage, ref i, ref ponto, ref pontoCodigo, ref pontoDescricao,
                                              ref pontoPromocao, ref pontoPreco, ref colunaLista, tipoTabela);
                                i++;
                                numItensImagem++;

                                if (tipoTabela == 3)
                                {
                                    // Layout 3 fills column 1 up to NumeroLinhas items and then
                                    // moves to column 2 at the starting height. When column 2 also
                                    // reaches NumeroLinhas, the outer loop condition stops the
                                    // image. So an image holds at most 2 × NumeroLinhas items.
                                    if (numItensImagem > tabela.NumeroLinhas && colunaLista == 1)
                                    {
                                        colunaLista++;
                                        ponto.X = ConfiguracaoTabela.PosicaoDadosX_2L_C2;
                                        ponto.Y = ConfiguracaoTabela.PosicaoInicialY;
                                        pontoPreco.X = ConfiguracaoTabela.PosicaoPrecoX_2L_C2;
                                        pontoPreco.Y = ConfiguracaoTabela.PosicaoInicialY;
                                        numItensImagem = 1;
                                    }
                                }
                            }

                            //Salva a imagem na pasta padrão de mídias.
                            img.Save(imgNome, ImageFormat.Jpeg);
                            workFolderImagen = workFolderImagen + ".JPG";
                            lstArquivos.Add(workFolderImagen);
                            graphicImage.Flush();
                            graphicImage.Dispose();
                        }
                    }
                }                           
            }
            GC.Collect();
            return lstArquivos; 
        }

        private void VerificaPosicoesImagens(ref Point ponto, ref Point pontoCodigo, ref Point pontoDescricao, ref Point pontoPromocao, ref Point pontoPreco,
            int tipoTabela)
        {
            if (tipoTabela == 1)
            {
                pontoCodigo = new Point(ConfiguracaoTabela.PosicaoCodigoX_1L, ConfiguracaoTabela.PosicaoInicialCodigoY);
                pontoDescricao = new Point(ConfiguracaoTabela.PosicaoDescricaoX_1L, ConfiguracaoTabela.PosicaoInicialY);
                pontoPreco = new Point(ConfiguracaoTabela.PosicaoPrecoX_1L, ConfiguracaoTabela.PosicaoInicialPrecoY);
            }
            else
            {
                if (tipoTabela == 2)
                {
                    pontoDescricao = new Point(ConfiguracaoTabela.PosicaoDescricaoPromoX_1L, ConfiguracaoTabela.PosicaoInicialY);
                    pontoPreco = new Point(ConfiguracaoTabela.PosicaoPrecoPromoX_1L, ConfiguracaoTabela.PosicaoInicialPrecoY);
                    pontoPromocao = new Point(ConfiguracaoTabela.PosicaoPromocaoPromoX_1L, ConfiguracaoTabela.PosicaoInicialPrecoY);
                }
                else
                {
                    ponto = new Point(ConfiguracaoTabela.PosicaoDadosX_2L_C1, ConfiguracaoTabela.PosicaoInicialY);
                    pontoPreco = new Point(ConfiguracaoTabela.PosicaoPrecoX_2L_C1, ConfiguracaoTabela.PosicaoInicialPrecoY);
                }
            }
        }

        /// <summary>
        /// Zero or negative prices print "-". 12.5 prints with two decimals, using the current
        /// culture's decimal separator, for example "12,50" under pt-BR.
        /// </summary>
        private string PrecoValido(decimal preco)
        {
            return preco > 0 ? string.Format("{0:0.00}", preco) : "-";
        }

        private void DesenhaTabela(TabelaPrecoInfo tabela, List<ItemInfo> ItensTabela, Graphics graphicImage, ref int posicao, ref Point ponto, ref Point pontoCodigo,
            ref Point pontoDescricao, ref Point pontoPromocao, ref Point pontoPreco, ref int colunaLista, int tipoTabela)
        {
            //Formatando o código para ter 06 caracteres.
            var sArquivoCodigo = ItensTabela[posicao].Codigo.PadLeft(6, '0');
            var itemDescricao = ItensTabela[posicao].Descricao;

            var precoItem = "-";
            var promocaoItem = "-";
            var texto = string.Format("{0}", ItensTabela[posicao].Descricao);

            Color cor = new Color();
            Font fontePreco = ConfiguracaoTabela.FontePrecoItem;
            DefineDadosDesenho(tabela, ItensTabela, ref cor, ref fontePreco, ref precoItem, ref promocaoItem, ref posicao, tipoTabela);
            if (tipoTabela == 3)
            {
                //Desenha a descrição e o preço do item. Esse grafico é para a tabela de preço com 2 colunas.
                if (ItensTabela[posicao].Promocao)
                    graphicImage.DrawString(texto, ConfiguracaoTabela.FonteDescricaoItem, new SolidBrush(cor), ponto);
                else
                    graphicImage.DrawString(texto, ConfiguracaoTabela.FonteDescricaoItem, new SolidBrush(cor), ponto);

                ponto.Y += ConfiguracaoTabela.NumPixelsEntreLinhas + 0;

                if (colunaLista == 1)
                    pontoPreco.X = ConfiguracaoTabela.PosicaoPrecoX_2L_C1 - (int)graphicImage.MeasureString(precoItem, fontePreco).Width;
                else
                    pontoPreco.X = ConfiguracaoTabela.PosicaoPrecoX_2L_C2 - (int)graphicImage.MeasureString(precoItem, fontePreco).Width;

                graphicImage.DrawString(precoItem, fontePreco, new SolidBrush(cor), pontoPreco);
                pontoPreco.Y += ConfiguracaoTabela.NumPixelsEntreLinhas + 0;
            }
            else
            {
                //Desenha o código do item. Esse grafico é para a tabela de preço com 1 coluna.
                if (tipoTabela == 1)
                {
                    pontoPreco.X = ConfiguracaoTabela.PosicaoPrecoX_1L - (int)graphicImage.MeasureString(precoItem, fontePreco).Width;
                    graphicImage.DrawString(sArquivoCodigo, ConfiguracaoTabela.FonteCodigoItem, new SolidBrush(cor), pontoCodigo);
                    graphicImage.DrawString(itemDescricao, ConfiguracaoTabela.FonteDescricaoItem, new SolidBrush(cor), pontoDescricao);
                    graphicImage.DrawString(precoItem, fontePreco, new SolidBrush(cor), pontoPreco);
                    pontoDescricao.Y += ConfiguracaoTabela.NumPixelsEntreLinhas + 0;
                    pontoCodigo.Y += ConfiguracaoTabela.NumPixelsEntreLinhas + 0;
                    pontoPreco.Y += ConfiguracaoTabela.NumPixelsEntreLinhas + 0;
                }
                else
                {
                    
                    pontoPreco.X = ConfiguracaoTabela.PosicaoPrecoPromoX_1L - (int)graphicImage.MeasureString(precoItem, ConfiguracaoTabela.FontePrecoItem).Width;
                    pontoPromocao.X = ConfiguracaoTabela.PosicaoPromocaoPromoX_1L - (int)graphicImage.MeasureString(promocaoItem, ConfiguracaoTabela.FontePrecoItemComPromocao).Width;
                    graphicImage.DrawString(itemDescricao, ConfiguracaoTabela.FonteDescricaoItem, new SolidBrush(cor), pontoDescricao);
                    graphicImage.DrawString(precoItem, ConfiguracaoTabela.FontePrecoItem, new SolidBrush(cor), pontoPreco);
                    graphicImage.DrawString(promocaoItem, ConfiguracaoTabela.FontePrecoItemComPromocao, new SolidBrush(cor), pontoPromocao);                    
                    pontoDescricao.Y += ConfiguracaoTabela.NumPixelsEntreLinhas + 0;
                    pontoPreco.Y += ConfiguracaoTabela.NumPixelsEntreLinhas + 0;
                    pontoPromocao.Y += ConfiguracaoTabela.NumPixelsEntreLinhas + 0;
                }
            }
        }

        private void DefineDadosDesenho(TabelaPrecoInfo tabela, List<ItemInfo> ItensTabela ,ref Color cor, ref Font fontePreco,ref string precoItem, ref string promocaoItem, ref int posicao, int tipoTabela)
        {
            if (tipoTabela == 3 || tipoTabela == 1)
            {
                cor = Color.FromArgb(tabela.CorPadrao);
                fontePreco = ConfiguracaoTabela.FontePrecoItem;
                // In layouts 1 and 3, a promotion set locally shows PrecoPromocao. A back-office
                // promotion shows the normal Preco. Both kinds use the highlight colour and
                // promotion font.
                if (ItensTabela[posicao].Promocao && !ItensTabela[posicao].PromocaoRetaguarda)
                    precoItem = PrecoValido(ItensTabela[posicao].PrecoPromocao);
                else
                    precoItem = PrecoValido(ItensTabela[posicao].Preco);
                if (ItensTabela[posicao].Promocao)
                {
                    cor = Color.FromArgb(tabela.CorDestaque);
                    fontePreco = ConfiguracaoTabela.FontePrecoItemComPromocao;
                }
            }
            else
            {
                if (ItensTabela[posicao].Promocao)
                {
                    cor = Color.FromArgb(tabela.CorDestaque);
                    // In layout 2, a back-office promotion puts PrecoPromocao in the main price
                    // column and Preco in the promotion column. Other promotions are the reverse.
                    if (ItensTabela[posicao].PromocaoRetaguarda)
                    {
                        precoItem = PrecoValido(ItensTabela[posicao].PrecoPromocao);
                        promocaoItem = PrecoValido(ItensTabela[posicao].Preco);
                    }
                    else
                    {
                        promocaoItem = PrecoValido(ItensTabela[posicao].PrecoPromocao);
                        precoItem = PrecoValido(ItensTabela[posicao].Preco);
                    }
                }
                else
                {
                    cor = Color.FromArgb(tabela.CorPadrao);
                    precoItem = PrecoValido(ItensTabela[posicao].Preco);
                }                
            }
        }

        private static string GetInfoDataAtual()
        {
            // The result has 14 digits, in yyyyMMddHHmmss order.
            string retorno = String.Format("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}", DateTime.Now.Year, DateTime.Now.Month
                                            , DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
            return retorno;
        }


        #endregion

        #region rotinas de atualização da confiração de usuário

        private void VerificaSeExisteArquivoZip()
        {
            // Zips are not deleted after extraction, so every call re-extracts them. Nothing here
            // catches exceptions, so a failing zip aborts the rest of CarregaDadosProgramacao.
            string[] arquivosZip = Directory.GetFiles(CaminhoDados, "*.zip");

            foreach (var arqZip in arquivosZip)
            {
                //caso ainda não exista o diretório cria o mesmo
                if (!Directory.Exists(CaminhoConteudoWEB))
                    Directory.CreateDirectory(CaminhoConteudoWEB);

                //Gera o nome da pasta a ser descompactda
                var nomeArquivoZip = GetInfoArquivo(arqZip).Name;
                // Every "CW" and a lowercase ".zip" are removed, so "CW12.zip" becomes folder
                // "12".
                nomeArquivoZip = nomeArquivoZip.Replace("CW", "").Replace(".ZIP".ToLower(), "");

                //Gera o nome completo dapasta a ser descompactada.
                var pastaZipado = string.Format("{0}\\{1}", CaminhoConteudoWEB, nomeArquivoZip);

                //verifica se o diretório existe para deletar os arquivos caso não remove as configurações anteriores.
                if (Directory.Exists(pastaZipado))
                    Directory.Delete(pastaZipado, true);

                //Descompacta a pasta
                ZipUtil.UnZipFiles(arqZip, pastaZipado, string.Empty, false, true, true, null);
            }
        }

        /// <summary>
        /// A VerificaTrocaDeSenha informa se a senha foi alterada pelo Manager.
        /// </summary>
        /// <returns></returns>
        private bool VerificaTrocaDeSenha(out string novaSenha)
        {
            bool retorno = false;
            novaSenha = null;

            DataSet ds = CarregaArquivoStatus();
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];

                // A change is made only when the column exists and is true. The new password comes
                // from STS_SENHA.
                if (row.Table.Columns.Contains("STS_EFETUAR_TROCA_SENHA") &&
                    Convert.ToBoolean(row["STS_EFETUAR_TROCA_SENHA"]))
                {
                    novaSenha = row["STS_SENHA"].ToString();
                    retorno = true;
                }
            }
            
            return retorno;
        }

        /// <summary>
        /// O método AtualizaArquivoStatus() atualiza o status de troca de senha do
        /// arquivo STS para false.
        /// </summary>
        private static bool AtualizaArquivoStatus()
        {
            bool retorno = false;
            DataSet infodataSet = CarregaArquivoStatus();
            if (infodataSet != null && infodataSet.Tables.Count > 0 && infodataSet.Tables[0].Rows.Count > 0)
            {
                DataRow row = infodataSet.Tables[0].Rows[0];
                if (row.Table.Columns.Contains("STS_EFETUAR_TROCA_SENHA"))
                {                    
                    // Only the in-memory row is changed before the write. The file is rewritten
                    // under lockerArqStatus so it does not interleave with CarregaArquivoStatus.
                    row["STS_EFETUAR_TROCA_SENHA"] = false;
                    if (Monitor.TryEnter(lockerArqStatus, CONSTANTES.TIMEOUT_MONITOR_LOCK))
                    {
                        try
                        {
                            infodataSet.WriteXml(ArquivoStatus);
                        }
                        finally
                        {
                            Monitor.Exit(lockerArqStatus);
                        }
                    }
                    else
                    {
                        LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                              string.Format(CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "lockerStatus"));
                    }                    
                    retorno = true;
                }                
            }
            
            return retorno;
        }
        /// <summary>
        /// A VerificaNovosArquivos realiza a validação
        /// de novos arquivos na máquina MIT-Player.
        /// </summary>
        private void VerificaNovosArquivos()
        {
            try
            {
                TipoAtualizacao atualizacao = TipoAtualizacao.SEM_ATUALIZACAO;

                DataSet infodataSet = CarregaArquivoStatus();

                if (infodataSet != null)
                {
                    // Row 0 exists whenever the dataset is non-null, because CarregaArquivoStatus
                    // returns only datasets with at least one row.
                    DataRow row = infodataSet.Tables[0].Rows[0];
                    var atualizaGrade = row["STS_ATUALIZOU"].ToString();
                    var tipoAtualizacao = row["STS_ATUALIZACAO"].ToString();

                    // Only "N" triggers processing. "S" is set in memory first and written after
                    // loading, so the same update is not processed again on the next pass.
                    if (atualizaGrade.Equals("N"))
                    {
                        
                        infodataSet.Tables[0].Rows[0]["STS_ATUALIZOU"] =
                            "S";

                        #region verificação de atualização da grade.
                        // "I" forces an integral update. Otherwise the files present decide, and
                        // with neither file present nothing is regenerated.
                        if (tipoAtualizacao == "I")
                            atualizacao = TipoAtualizacao.ATUALIZACAO_INTEGRAL;
                        else
                            atualizacao = ArquivosRecebidos();

                        if (atualizacao == TipoAtualizacao.ATUALIZACAO_ITEM_PRECO || atualizacao == TipoAtualizacao.ATUALIZACAO_INTEGRAL)
                            ExcluiTabelaPrecosAntigas();
                        if (atualizacao == TipoAtualizacao.ATUALIZACAO_NOTICIA || atualizacao == TipoAtualizacao.ATUALIZACAO_INTEGRAL)
                            ExcluiNoticiasAntigas();                        
                        CarregaDadosProgramacao(atualizacao, true);
                        #endregion

                        // The write is tried up to three times, 100 ms apart, and failures are
                        // only logged.
                        for (int i = 1; i <= 03; i++)
                        {
                            try
                            {
                                infodataSet.WriteXml(ArquivoStatus);
                                break;
                            }
                            catch(Exception ex)
                            {
                                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                                Thread.Sleep(100);
                            }
                        }
                    }
                }
            }
            #region catch
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
            #endregion
        }

        /// <summary>
        /// Returns null when the file is missing or three reads, 100 ms apart, all fail or yield no
        /// rows. Otherwise the dataset always has at least one row. The lock is held during the
        /// retries.
        /// </summary>
        private static DataSet CarregaArquivoStatus()
        {
            DataSet ds = null;
            if (Monitor.TryEnter(lockerArqStatus, CONSTANTES.TIMEOUT_MONITOR_LOCK))
            {
                try
                {
                    if (File.Exists(ArquivoStatus))
                    {
                        for (int i = 1; i <= 03; i++)
                        {
                            try
                            {
                                var infodataSet = new DataSet();
                                LeArquivoXml(infodataSet, ArquivoStatus);
                                if (infodataSet.Tables.Count > 0 && infodataSet.Tables[0].Rows.Count > 0)
                                {
                                    ds = infodataSet;
                                    break;
                                }
                            }
                            catch(Exception ex)
                            {
                                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                                Thread.Sleep(100);
                            }
                        }
                        if (ds == null)
                        {
                            LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                                  ConstantesMIT.NAO_FOI_POSSIVEL_CARREGAR_DATASET_STATUS);
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(lockerArqStatus);
                }
            }
            else
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                      string.Format(CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "lockerArqStatus"));
            }
            return ds;
        }

        #endregion
     
        #region metodos v2

        private int ObtemProgramacaoAtual()
        {
            int retorno = -1;
            if (Monitor.TryEnter(lockerMidia, CONSTANTES.TIMEOUT_MONITOR_LOCK))
            {
                try
                {
                    bool terminouProgDesconsideraData = false;
                    int primeiraProgDesconsideraData = -1;
                    // Sequences are sorted ascending, so the lowest qualifying sequence wins. Once
                    // a programming is chosen, later ones are not examined. The lock order is
                    // lockerMidia and then, through AtualizaDadosGrade and ModeloAtual,
                    // lockerTrocaModelo. OnTrocaModelo handlers run while both are held.
                    listaProgramacao.Sort();
                    foreach (int i in listaProgramacao)
                    {
                        if (retorno == -1)
                        {
                            // DiasSemana is a string of DayOfWeek digits, where Sunday is 0 and
                            // Saturday is 6. It is searched with IndexOf, so "135" makes a
                            // programming eligible on Monday, Wednesday and Friday.
                            if (ObtemProgramacao(i).DiasSemana.IndexOf(((int) DateTime.Now.DayOfWeek).ToString()) >= 0)
                            {
                                // A programming that ignores dates checks only DataFim, never
                                // DataInicio. It is skipped once TerminouProgramacao is set,
                                // meaning all its media were marked played.
                                if (ObtemProgramacao(i).DesconsiderarDatasProgramacao)
                                {
                                    if (primeiraProgDesconsideraData == -1)
                                        primeiraProgDesconsideraData = ObtemProgramacao(i).Sequencia;
                                    terminouProgDesconsideraData = true;

                                    if (ObtemProgramacao(i).PossuiDataFim)
                                    {
                                        // The TerminouProgramacao lookup goes back through
                                        // tabelaProgramacao by the same sequence, so it refers to
                                        // the same programming as i.
                                        if (DateTime.Now <= ObtemProgramacao(i).DataFim && !ObtemProgramacao(ObtemProgramacao(i).Sequencia).TerminouProgramacao)
                                            retorno = ObtemProgramacao(i).Sequencia;
                                    }
                                    else
                                    {
                                        if (!ObtemProgramacao(ObtemProgramacao(i).Sequencia).TerminouProgramacao)
                                            retorno = ObtemProgramacao(i).Sequencia;
                                    }
                                }
                                else
                                {
                                    if (DateTime.Now >= ObtemProgramacao(i).DataInicio)
                                    {
                                        if (ObtemProgramacao(i).PossuiDataFim)
                                        {
                                            if (DateTime.Now <= ObtemProgramacao(i).DataFim)
                                                retorno = ObtemProgramacao(i).Sequencia;
                                        }
                                        else
                                            retorno = ObtemProgramacao(i).Sequencia;
                                    }
                                }
                            }
                        }
                    }

                    // caso tenha passado por uma programação que desconsidere datas de 
                    // programação e precise adiconar uma nova verifica que a programação a qual ele adicionou deve 
                    // ser destruída e chama novamente a programação da primeira programação desconsiderando datas.
                    if (terminouProgDesconsideraData && retorno == -1)
                    {
                        foreach (var pInfo in tabelaProgramacao.Values)
                        {
                            foreach (var midiasZona in ((ProgramacaoInfo)pInfo).ConteudoZonas.Values)
                            {
                                foreach (var midia in (List<MidiaInfo>)midiasZona)
                                    midia.MidiaUtilizada = false;
                            }
                            ((ProgramacaoInfo) pInfo).TerminouProgramacao = false;
                        }
                        retorno = primeiraProgDesconsideraData;
                    }


                    if (retorno != -1)
                    {
                        AtualizaDadosGrade(retorno);
                    }
                }
                #region catch
                catch (Exception ex)
                {
                    LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                    retorno = -1;
                }
                #endregion

                finally
                {
                    Monitor.Exit(lockerMidia);
                }
            }
            else
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                      string.Format(CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "lockerMidia"));
            }
            return retorno;
        }

        /// <summary>
        /// Método que realiza a atualização do modelo de apresentação de acordo
        /// com a programação de exibição atual.
        /// </summary>
        /// <param name="sequencia"></param>
        private void AtualizaDadosGrade(int sequencia)
        {
            // The position is set before the model, so OnTrocaModelo handlers see the new
            // position. If only the position changed, OnTrocaModelo is raised directly.
            if (ObtemProgramacao(sequencia).Modelo != ModeloAtual)
            {
                PosicaoDisplayAtual = ObtemProgramacao(sequencia).PosicaoDisplay;
                ModeloAtual = ObtemProgramacao(sequencia).Modelo;
            }
            else
            {
                //aqui trata se caso esteja no mesmo Modelo e tenha trocado a posição de exibição.
                if (PosicaoDisplayAtual != ObtemProgramacao(sequencia).PosicaoDisplay)
                {
                    PosicaoDisplayAtual = ObtemProgramacao(sequencia).PosicaoDisplay;
                    if (OnTrocaModelo != null)
                        OnTrocaModelo(this, new EventArgs());
                }
            }

        }

        private void DefineModeloSemDados()
        {
            if (ModeloAtual != ModelosApresentacao.ModeloSemDados)
                ModeloAtual = ModelosApresentacao.ModeloSemDados;
        }

        /// <summary>
        /// Método reponsável por obter os dados da próxima mídia.
        /// </summary>
        /// <param name="zona"></param>
        /// <returns></returns>
        public MidiaInfo ObtemProximaMidia(int zona)
        {
            MidiaInfo retorno = null;
            try
            {
                if (HardKeyValida)
                {
                    // busca a programação dentro da data durante o mês
                    int prog = ObtemProgramacaoAtual();
                    if (prog != -1)
                    {
                        if (ObtemProgramacao(prog).ConteudoZonas.Contains(zona))
                        {
                            // The key is "<programming:000>-<zone:00>", so programming 7, zone 2
                            // gives "007-02". The stored value is the index of the next media.
                            string chave = string.Format("{0:000}-{1:00}", prog, zona);
                            List<MidiaInfo> listMidias = ObtemConteudo(prog, zona);
                            int j = 0;
                            if (tabelaProximoArquivo.Contains(chave))
                                j = (int)tabelaProximoArquivo[chave];
                            else
                                tabelaProximoArquivo.Add(chave, 0);
                            // If the list shrank, an index past its end restarts at 0. For
                            // example, a stored 4 with three media returns media 0.
                            if (j >= listMidias.Count)
                                j = 0;
                            if (listMidias.Count > 0)
                            {
                                retorno = listMidias[j];
                                j = j + 1;
                                tabelaProximoArquivo[chave] = j;
                            }
                        }
                    }
                    else
                        DefineModeloSemDados();
                }
                else
                {
                    if(ModeloAtual != ModelosApresentacao.ModeloSemHK)
                        ModeloAtual = ModelosApresentacao.ModeloSemHK;
                    retorno = null;
                }
            }
            #region catch
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                DefineModeloSemDados();
                retorno = null;
            }
            #endregion
            return retorno;
        }

        /// <summary>
        /// Método que reponsável por retornar o texto da notícia
        /// a ser apresentada no modelos com noticías.
        /// </summary>
        /// <returns></returns>
        public string ObtemTextoScroll()
        {
            string retorno = string.Empty;

            if (HardKeyValida)
            {
                try
                {
                    List<int> noticias = new List<int>();
                    int prog = ObtemProgramacaoAtual();

                    if (tabelaProgramacao.Contains(prog))
                        noticias = ObtemProgramacao(prog).Noticias;

                    foreach (int sequencia in noticias)
                    {
                        foreach (NoticiasInfo n in listaNoticias)
                        {
                            // Only types 1 and 3 are scroll text. They are concatenated with no
                            // separator, in the order of the programming's news list.
                            if (n.Sequencia == sequencia && ((n.Tipo == 3) || (n.Tipo == 1)))
                                retorno += n.Valor;
                        }
                    }

                    return retorno;
                }
                #region catch
                catch (Exception ex)
                {
                    LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                }
                #endregion
            }
            return retorno;
        }

        public bool VerificaSeGradeEhComSenha()
        {
            bool retorno = false;

            int prog = ObtemProgramacaoAtual();
            if (tabelaProgramacao.Contains(prog))
                retorno = ObtemProgramacao(prog).GradeComSenha;

            return retorno;
        }

        public PosicaoDisplayEnum VerificaRotacao()
        {
            return PosicaoDisplayAtual;
        }

        /// <summary>
        /// Método reponsável por retornar a velocidade do texto
        /// de notícia.
        /// </summary>
        /// <returns></returns>
        public int ObtemVelocidadeTextoScroll()
        {
            // 150 is the floor. The highest Velocidade among the programming's news wins, so 120
            // and 200 give 200, and all values below 150 give 150.
            int velocidadeTexto = 150;

            if (HardKeyValida)
            {
                try
                {
                    List<int> noticias = new List<int>();
                    int prog = ObtemProgramacaoAtual();

                    if (tabelaProgramacao.Contains(prog))
                        noticias = ObtemProgramacao(prog).Noticias;

                    foreach (int sequencia in noticias)
                    {
                        foreach (NoticiasInfo n in listaNoticias)
                        {
                            if (n.Sequencia == sequencia && velocidadeTexto < n.Velocidade)
                                velocidadeTexto = n.Velocidade;
                        }
                    }

                    return velocidadeTexto;
                }
                #region catch
                catch (Exception ex)
                {
                    LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                }
                #endregion
            }
            return velocidadeTexto;
        }

        /// <summary>
        /// Método que realiza o monitoramento da aplicação
        /// do MIT Player.
        /// </summary>
        private void MonitoraPlayer()
        {
            // Each pass sleeps 1 s. Monitoring work runs on even counters, about every 2 s, and
            // the wait-for-IP message on multiples of 5. The hard key is checked every pass.
            long segundosPassados = 0L;
            try
            {
                bool atualizar = false;
                bool primeiraExecucao = true;
                var enderecosIps = FuncoesGerais.RetornaEnderecosComputador();

                while (threadMonitorAtiva)
                {
                    HardKeyValida = ValidaHardkey();
                    //so realiza procedimentos do monitoramento caso 
                    //a versão do Manager seja compatível ( 1.3.0 ou superior).
                    if (CompatibilidadePlayerManager() && HardKeyValida)
                    {
                        VerificaProximaSenha();
                        // When an update was started, the loop ends here so the updater can
                        // replace the application.
                        atualizar = VerificaAtualizacaoAplicacao();
                        // se precisa sair do loop porque será atualizada a aplicação
                        if (atualizar)
                        {
                            break;
                        }
                    }
                    if (enderecosIps.Count == 0)
                        enderecosIps = FuncoesGerais.RetornaEnderecosComputador();
                    var existeEnderecoIp = enderecosIps.Count > 0;
                    //primeira verificação, somente caso o hardKey esteja inserido ou na compatibilidade.
                    if (existeEnderecoIp && segundosPassados % 2 == 0 && HardKeyValida)
                    {
                        // Startup work runs once, on the first pass that has an IP address and a
                        // valid key. The FTP server only starts from that point.
                        if (primeiraExecucao)
                        {
                            primeiraExecucao = false;
                            LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, string.Format(Mensagens.UtilizandoIPs, string.Join(";", enderecosIps.ToArray())));
                            ExecutaProcessosInicializacao();
                        }
                        
                        SinoticoController.Instancia.AdicionaNaFila("Monitorando novos arquivos");
                        if (CompatibilidadePlayerManager())
                        {
                            // The security status is sent to the Manager before new files are
                            // checked, on every monitoring pass.
                            Instancia.FazValidacaoDeSeguranca();
                            VerificaNovosArquivos();
                            string novaSenha;
                            // The status flag is cleared only after the new password was saved to
                            // the configuration.
                            if (VerificaTrocaDeSenha(out novaSenha) && SalvaNovaSenha(novaSenha))
                                AtualizaArquivoStatus();
                            RetornaDataUltimaAtualizacao();
                        }
                    }
                    //segunda verificação caso ainda não exista endereço IP na máquina
                    if (!existeEnderecoIp && segundosPassados % 5 == 0)
                    {
                        LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, Mensagens.AguardandoPegarIP);
                    }
                    segundosPassados++;
                    Thread.Sleep(1000);
                    threadMonitor = null;

                    if (atualizar)
                    {
                        Encerra();
                    }
                }//while
            }
            #region catch
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
            #endregion
        }

        private void ExecutaProcessosInicializacao()
        {
            SinoticoController.Instancia.Inicializa();
            IniciaFTPServer();
            BuscaDataEHoraSistema();
            BuscaTextoDisplayBalanca();
        }

        private bool PlayerEhCompativelComManager()
        {
            var retorno = true;
            VersaoCompativel = true;
            try
            {
                // A missing or unreadable status file counts as compatible. A missing
                // STS_VERSAO_MANAGER column, or a version below 1.3.0, counts as incompatible.
                var infodataSet = CarregaArquivoStatus();

                if (infodataSet != null)
                {
                    var row = infodataSet.Tables[0].Rows[0];

                    //caso não exista a coluna referente a versão já encerra dizendo que as versões não são compatíveis
                    if (!row.Table.Columns.Contains("STS_VERSAO_MANAGER"))
                    {
                        VersaoCompativel = false;
                        retorno = false;
                    }
                    else
                    {
                        string versaoManager = row["STS_VERSAO_MANAGER"].ToString();
                        // compara se a versão do manager é 1.3.0 ou superior.
                        if (Metodos.ComparaVersoesApp(versaoManager, "1.3.0") < 0)
                        {
                            VersaoCompativel = false;
                            retorno = false;
                        }
                    }
                }
            }                
            catch(Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        private void IniciaFTPServer()
        {
            if (ftpServer == null)
            {
                // Each handler is removed before being added, so reattaching never doubles it.
                FtpServerMessageHandler.Message -= MessageHandler_Message;
                FtpServerMessageHandler.Message += MessageHandler_Message;

                ftpServer = new FtpServer(new StandardFileSystemClassFactory());
                ftpServer.NewConnection -= ftpServer_NewConnection;
                ftpServer.ConnectionClosed -= ftpServer_ConnectionClosed;
                ftpServer.onAntesConectar -= ftpServer_onAntesConectar;

                // The FTP user is created once, rooted at the data folder where every received
                // file lands.
                if (UserData.Get().HasUser("alnolor") == false)
                {
                    UserData.Get().AddUser("alnolor");
                    UserData.Get().SetUserStartingDirectory("alnolor", CaminhoDados);
                }

                // Caso a senha não esteja configurada no xml, é gravada a senha padrão.
                if (!string.IsNullOrEmpty(ConfiguracaoController.Instancia.ConfiguracaoMIT.Senha))
                    UserData.Get().SetUserPassword("alnolor", ConfiguracaoController.Instancia.ConfiguracaoMIT.Senha);
                else
                    SalvaNovaSenha("<SENHA_PADRAO_FTP>");

                Instancia.FazValidacaoDeSeguranca();

                // Connection handlers are attached only after the user, password and security
                // status are set, and just before Start.
                ftpServer.NewConnection += ftpServer_NewConnection;
                ftpServer.ConnectionClosed += ftpServer_ConnectionClosed;
                ftpServer.onAntesConectar += ftpServer_onAntesConectar;
                ftpServer.Start();
            }
        }

        /// <summary>
        /// The configuration is saved before the FTP user's password changes. The result reflects
        /// SalvaConfiguracao.
        /// </summary>
        private bool SalvaNovaSenha(string senha)
        {
            bool retorno = false;
            try
            {
                ConfiguracaoController.Instancia.ConfiguracaoMIT.Senha = senha;
                retorno = ConfiguracaoController.Instancia.SalvaConfiguracao();
                UserData.Get().SetUserPassword("alnolor", senha);
            }
            catch (Exception ex)
            {
                var mensagem = Mensagens.ErroAoTentarTrocarSenha;
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name,
                                      string.Format("{0} Error Message {1}", mensagem, ex.Message));
            }
            return retorno;
        }

        /// <summary>
        /// Método reponsáel por realizer a validação se a comunicação
        /// está ocorrendo a partir do IP do impressora cuja configuração pertence.
        /// </summary>
        /// <param name="socketTCP"></param>
        /// <param name="conecta"></param>
        void ftpServer_onAntesConectar(Socket socketTCP, ref bool conecta)
        {
            IPEndPoint remoteIpEndPoint = socketTCP.RemoteEndPoint as IPEndPoint;
            // The same address rule as for TCP messages decides whether an FTP connection is
            // accepted.
            conecta = PermiteComunicacao(remoteIpEndPoint.Address.ToString());
            if (!conecta)
            {
                var mensagem = string.Format(Mensagens.IPNaoAutorizado, remoteIpEndPoint.Address);
                LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, string.Format(mensagem, MethodInfo.GetCurrentMethod().Name, numConexoesAbertas));
            }
        }

        /// <summary>
        /// Método que recebe nova conexão do FTP
        /// e faz a verificação no número de conexões abertas.
        /// </summary>
        /// <param name="nId"></param>
        void ftpServer_NewConnection(int nId)
        {
            try
            {
                numConexoesAbertas++;

                if (DebugMode)
                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, string.Format("{0} : Número de conexões abertas {1}", MethodInfo.GetCurrentMethod().Name, numConexoesAbertas));
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }

        /// <summary>
        /// Método que recebe fechamento de uma conexão
        /// do FTP e faz a verificação no número de conexões
        /// abertas.
        /// </summary>
        /// <param name="nId"></param>
        void ftpServer_ConnectionClosed(int nId)
        {
            try
            {
                // Any closed connection clears the upload flag, so an interrupted transfer does
                // not block status reporting.
                numConexoesAbertas--;
                RecebendoArquivoFTP = false;

                if (DebugMode)
                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, string.Format("{0} : Número de conexões abertas {1}", MethodInfo.GetCurrentMethod().Name, numConexoesAbertas));
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }

        /// <summary>
        /// Método que recebe informações do que está ocorrendo
        /// com a comunicação FTP do MIT-Player.
        /// </summary>
        /// <param name="nId">Script com o identificador da conexão.</param>
        /// <param name="sMessage">Script com a mensagem da conexão.</param>
        void MessageHandler_Message(int nId, string sMessage)
        {
            // The match is exact, case included. The end time is what the 3000 ms guard in
            // RetornaDataUltimaAtualizacao measures from.
            if (sMessage == "Inicio leitura")
            {
                RecebendoArquivoFTP = true;
                if (DebugMode)
                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, string.Format("Mensagem do FTP #{0}: {1}", nId, sMessage));
            }
            if (sMessage == "Fim leitura")
            {
                RecebendoArquivoFTP = false;
                if (DebugMode)
                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, string.Format("Mensagem do FTP #{0}: {1}", nId, sMessage));
                _DataFimUltimaLeituraFTP = DateTime.Now;
            }
        }


        /// <summary>
        /// Marking uses reference equality, so only the exact MidiaInfo instance handed out by
        /// ObtemProximaMidia is marked. Only programmings that ignore dates mark media.
        /// TerminouProgramacao is still recomputed for every programming. A programming with no
        /// zones or no media counts as finished, since nothing in it is unmarked.
        /// </summary>
        public static void MarcaComoTocada(MidiaInfo ultimaMidiaTocada)
        {
            foreach (var info in tabelaProgramacao.Values)
            {
                // caso a grade desconsidere a data de programação e tenha poderá marcar como
                // tocada caso contrário so marcará como tocada caso ela já esteja com todos as mídias dela
                // como tocada.
                if (((ProgramacaoInfo)info).DesconsiderarDatasProgramacao)
                {
                    foreach (var zona in ((ProgramacaoInfo)info).ConteudoZonas.Values)
                    {
                        var listaMidiasInfo = (List<MidiaInfo>)zona;
                        foreach (var o in listaMidiasInfo)
                        {
                            MidiaInfo x = o;
                            if ((object)x == (object)ultimaMidiaTocada)
                                x.MidiaUtilizada = true;
                        }
                    }
                }
                var terminou = true;
                foreach (var zona in ((ProgramacaoInfo)info).ConteudoZonas.Values)
                {
                    List<MidiaInfo> listaMidiasInfo = (List<MidiaInfo>)zona;
                    foreach (var o in listaMidiasInfo)
                    {
                        MidiaInfo x = o;
                        if (!x.MidiaUtilizada)
                            terminou = false;
                    }
                }
                ((ProgramacaoInfo)info).TerminouProgramacao = terminou;
            }
        }

        /// <summary>
        /// Método responsável por verificar se na grade atual existe
        /// mídias do tipo lista de reprodução de músicas.
        /// </summary>
        /// <returns></returns>
        public bool ExisteListaMusica()
        {
            bool retorno = false;
            if (HardKeyValida)
            {
                try
                {
                    var prog = ObtemProgramacaoAtual();

                    if (tabelaProgramacao.Contains(prog))
                    {
                        var programacao = ObtemProgramacao(prog);
                        foreach (var listConteudo in programacao.ConteudoZonas.Values)
                        {
                            // One zone containing a music entry is enough to report true.
                            retorno = ((List<MidiaInfo>)listConteudo).Exists(o => o.TipoConteudo == TipoConteudo.MidiaListaDeMusica);
                            if (retorno)
                            {
                                break;
                            }
                        }
                    }

                    return retorno;
                }
                #region catch
                catch (Exception ex)
                {
                    LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                }
                #endregion
            }
            return retorno;
        }
        #endregion
        
        #region handle of exceptions
        public ThreadExceptionEventHandler Application_ThreadException { get; set; }
        #endregion


        internal MidiaInfo ObtemProximaMidiaDeMusica(int zona)
        {
            MidiaInfo retorno = null;
            try
            {
                if (HardKeyValida)
                {
                    var listMidias = tabelaMusicas;
                    var j = 0;
                    // Music rotation uses programming 000 in the key, independent of the current
                    // programming.
                    string chave = string.Format("{0:000}-{1:00}", 0, zona);
                    if (tabelaProximoArquivo.Contains(chave))
                        j = (int)tabelaProximoArquivo[chave];
                    else
                        tabelaProximoArquivo.Add(chave, 0);
                    
                    if (j >= listMidias.Count)
                        j = 0;
                    
                    if (listMidias.Count > 0)
                    {
                        retorno = listMidias[j];
                        j = j + 1;
                        tabelaProximoArquivo[chave] = j;
                    }
                }
                else
                {
                    if (ModeloAtual != ModelosApresentacao.ModeloSemHK)
                        ModeloAtual = ModelosApresentacao.ModeloSemHK;
                    retorno = null;
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                DefineModeloSemDados();
                retorno = null;
            }
            return retorno;
        }

        public void FazValidacaoDeSeguranca()
        {
            var configMIT = ConfiguracaoController.Instancia.ConfiguracaoMIT;
            if (configMIT != null)
            {
                string ipMITMachine = FuncoesGerais.LocalIPAddress();
                // The message is "<Manager IP from configuration>;<local IP>;<True|False>", where
                // the last field is the IP validation flag.
                string informacoesEnvio =
                    string.Format("{0};{1};{2}", configMIT.IPServidorMITManager, ipMITMachine,
                                  configMIT.ValidaIPdoMITManager);
                EnviaMsgParaMitServer(informacoesEnvio, OpcodeBalanca.statusSeguranca);    
            }
        }

        /// <summary>
        /// Método que faz a validação caso a configuração da máquina Machine
        /// seja com segurança esse método ele retorna se é possível comunicar com a origem informada.
        /// </summary>
        /// <param name="RemoteIPMitManager">Script com o IP da origem informada.</param>
        /// <returns>
        /// A função retorna true caso ou a confiturção da máquina destino
        /// não valida o IP destino ou caso o IP destino esteja liberado.
        /// </returns>
        public bool PermiteComunicacao(string RemoteIPMitManager)
        {
            bool retorno = false;
            // With validation on, only an exact string match of the configured Manager IP is
            // accepted. With validation off, every address is accepted.
            if (ConfiguracaoController.Instancia.ConfiguracaoMIT.ValidaIPdoMITManager)
            {
                retorno = ConfiguracaoController.Instancia.ConfiguracaoMIT.IPServidorMITManager.Equals(RemoteIPMitManager);
            }
            else
                retorno = true;
            return retorno;
        }
        #endregion
    }
    #endregion
}
