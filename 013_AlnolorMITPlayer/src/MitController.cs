using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using Alnolor.Componentes;
using Assemblies.Ftp;
using Assemblies.Ftp.FileSystem;
using System.Threading;
using Alnolor.MIT.Player.Enumerates;
using Alnolor.MIT.Player.VO;
using System.Net;
using System.Net.Sockets;

namespace Alnolor.MIT.Player
{
    /// <summary>
    /// Controller do aplicativo
    /// </summary>
    public class MitController
    {
        #region Definições da classe

        /// <summary>
        /// Utilizada pelo método método RecebeMensagem 
        /// do cliente PTOL
        /// </summary>
        private struct DadosSenha
        {
            /// <summary>
            /// One queued password call, filled by TrataRecebimentoDeSenha and applied by
            /// VerificaProximaSenha.
            /// </summary>
            public int senha;
            public int dispositivo;
            public String TextoDisplayBalanca;
            public String NomeDepto;
            public Boolean PiscaDepartamento;
            public Boolean PiscaSenha;
            /// <summary>
            /// Milliseconds, parsed from a two-digit seconds field times 1000.
            /// </summary>
            public Int32 TempoPiscando;
            public Int32 QtdDigitosSenha;
            public Boolean ExibeEnderecoDeOrigem;
        }
        //IP de quem enviou a ultima mensagem
        private String UltimoRemetente = String.Empty;
        /// <summary>
        /// Texto que deve aparecer no display
        /// da balança
        /// </summary>
        private String _TextoDisplayBalanca = String.Empty;
        /// <summary>
        /// Texto que deve aparecer no MIT Player
        /// </summary>
        private String _DeptoMitPlayer = String.Empty;
        /// <summary>
        /// Quantidade de tempo em milisegundos, de duração da
        /// apresentação a senha atual e itens
        /// </summary>
        private Int32 _TempoExibirSenha = 3000;
        /// <summary>
        /// Indica se podemos ou não, chamar
        /// a próxima senha
        /// </summary>
        private Boolean _PodeChamarProximaSenha = true;
        /// <summary>
        /// Ultima data que o FTP leu um arquivo.
        /// </summary>
        private DateTime _DataFimUltimaLeituraFTP = Metodos.DateTimeMinSQL();
        /// <summary>
        /// Fila para tratamento das mensagems TCP recebidas.
        /// </summary>
        private readonly List<DadosProntosPTOLEventArgs> FilaMsgRecebidas = new List<DadosProntosPTOLEventArgs>();
        // Indica se a senha no visor deve piscar ou não
        private Boolean _PiscaSenha = true;
        /// <summary>
        /// IP do dispositivo MIT Manager.
        /// </summary>
        private String _IPMitManager = String.Empty;
        /// <summary>
        /// Chave para criptografia da comunicação com o MIT Manager. 
        /// </summary>
        private String _ChaveCriptoMitManager = String.Empty;
        /// <summary>
        /// Data do arquivo de configuração do MIT Manager.
        /// </summary>
        private DateTime _DataArqCfgMitManager = Metodos.DateTimeMinSQL();        

        /// <summary>
        /// TIMEOUT_MONITOR_LOCK is the wait used by every Monitor.TryEnter in this class. On
        /// timeout the caller logs LOG_LOCK_MSG_TIME_OUT with the lock name and skips its work
        /// instead of blocking.
        /// </summary>
        public struct CONSTANTES
        {
            //Tempo em ms de sispensão do U do monitor até lockar o monitor
            public const Int32 TIMEOUT_MONITOR_LOCK = 30000; //ms
            //Mensagem para geração do log quando ocorre um timeout no monitor
            public const String LOG_LOCK_MSG_TIME_OUT = "Erro de timeout ao acessar o objeto: {0}";
        }
        /// <summary>
        /// Método estático para informar se deve executar algum 
        /// método em modo Debug
        /// </summary>
        public static Boolean DebugMode { get; set; }
        /// <summary>
        /// Sintaxe: Variável para saber se a informação "depto" na balança deve piscar.
        /// </summary>
        public Boolean PiscaDepartamento { get; set; }
        /// <summary>
        /// Sintaxe: Variável para saber se a informação senha no display da balança deve piscar.
        /// </summary>
        public Boolean PiscaSenha { get { return _PiscaSenha; } set { _PiscaSenha = value; } }
        /// <summary>
        /// Indica se está ou não recebendo arquivo via FTP
        /// </summary>
        public Boolean RecebendoArquivoFTP { get; set; }
        /// <summary>
        /// Determina se a versão do Player é compatível com a 
        /// versão do Manager.
        /// Foi incluído a nível de propriedade para ser trabalhado
        /// no evento do form ao trocar o modelo
        /// </summary>
        public Boolean VersaoCompativel { get; set; }
        //Indica o dispositivo atual que está chamando a senha
        public Int32 BalancaDisplay { get; set; }
        /// <summary>
        /// Sintaxe: Senha a ser exibida no display (volta para 1 após 9999)
        /// </summary>
        public Int32 SenhaDisplay
        {
            get
            {
                return _SenhaDisplay;
            }
            set
            {
                // Wraps to 1, not 0, above 9999 so the value fits four digits: 10000 becomes 1.
                // Values below 1 are stored unchanged.
                _SenhaDisplay = value;
                if(_SenhaDisplay > 9999)
                    _SenhaDisplay = 1;
            }
        }
        /// <summary>
        /// Sintaxe: Indica a senha a ser exibida na balança.
        /// </summary>
        public String TextoDisplayBalanca
        {
            get
            {
                return _TextoDisplayBalanca;
            }
            set
            {
                // ToUpper throws on null. The event fires on every set, even when the text is
                // unchanged.
                _TextoDisplayBalanca = value.ToUpper();
                if (onNovoTextoParaDisplay != null)
                    onNovoTextoParaDisplay(this, new EventArgs());
            }
        }
        /// <summary>
        /// Sintaxe: Se este flag está marcado (TRUE) é para exibir a o dispositivo que originou a senha no MIT-Player 
        /// e somente o Num da Senha na balança. Caso contrário o que está configurado vai ser sempre para exibir.
        /// </summary>
        public Boolean ExibeEnderecoDeOrigem
        {
            get
            {
                return _ExibeEnderecoDeOrigem;
            }
            set
            {
                _ExibeEnderecoDeOrigem = value;
            }
        }
        /// <summary>
        /// Sintaxe: Descrição da qtd de digítos da senha a ser exibida no MIT e na balança.
        /// </summary>
        public Int32 QtdDigitosSenha
        {
            get
            {
                return _QtdDigitosSenha;
            }
            set
            {
                _QtdDigitosSenha = value;
            }
        }

        /// <summary>
        /// Indica o modelo de apresentação atual
        /// </summary>
        public ModelosApresentacao ModeloAtual
        {
            get { return this._ModeloAtual; }
            set
            {
                // Setting the same model raises nothing. Handlers run on the setting thread while
                // holding lockerTrocaModelo, which is static.
                if (this._ModeloAtual != value)
                {
                    lock (lockerTrocaModelo)
                    {
                        this._ModeloAtual = value;
                        if (this.OnTrocaModelo != null)
                            this.OnTrocaModelo(this, new EventArgs());
                    }
                }
            }
        }
        /// <summary>
        /// Posição atual do display
        /// </summary>
        public PosicaoDisplayEnum PosicaoDisplayAtual { get; set; }

        /// <summary>
        /// Sintaxe: Descrição do departamento a ser exibido na balança e no MIT manager
        /// </summary>
        public String DeptoMitPlayer
        {
            get
            {
                return _DeptoMitPlayer;
            }
            set
            {
                _DeptoMitPlayer = value;
            }
        }
        /// <summary>
        /// Quantidade de milisegundos em que a senha vai 
        /// estar presente na balança.
        /// </summary>
        public Int32 TempoExibirSenha
        {
            get
            {
                return _TempoExibirSenha;
            }
            set
            {
                _TempoExibirSenha = value;
            }
        }
        public Int32 CodigoDispositivoMit { get; set; }
        /// <summary>
        /// Indica se o controller pode ou não
        /// chamar a próxima senha
        /// </summary>
        public Boolean PodeChamarProximaSenha
        {
            get
            {
                // This is true only when the flag is set and either the current grade uses
                // passwords or the pop-up is active. Reading it calls ObtemProgramacaoAtual, which
                // takes lockerMidia and may switch the model.
                return (_PodeChamarProximaSenha && (VerificaSeGradeEhComSenha() || this.PopUpSenhaAtivo));
            }
            set
            {
                _PodeChamarProximaSenha = value;
            }
        }
        /// <summary>
        /// Indica se sistema deve exibir o PopUp da senha, debaixo da grid da programação atual.
        /// </summary>        
        public Boolean PopUpSenhaAtivo
        {
            get { return _PopUpSenhaAtivo; }
            set { _PopUpSenhaAtivo = value; }
        }

        /// <summary>
        /// Indica se player deve pausar a lista de musicas enquanto exibe a senha.        
        /// </summary>
        public Boolean PausarListaDeMusica
        {
            get { return _PausaListaMusica; }
            set { _PausaListaMusica = value; }
        }

        /// <summary>
        /// Indica as configurações de proxy do modo SPY.        
        /// </summary>
        public String ConfiguracaoProxy
        {
            get { return _ConfiguracaoProxy; }
            set { _ConfiguracaoProxy = value; }
        }
        /// <summary>
        /// Event handler responsável pela troca de modelo
        /// </summary>
        public event EventHandler OnTrocaModelo;
        /// <summary>
        /// Event handler responsável pela troca de rotação
        /// </summary>
        public event EventHandler OnTrocaRotacao;
        /// <summary>
        /// Event handler que irá notificar o evento
        /// de troca da senha do dispositivo
        /// </summary>
        public event EventHandler OnNovaSenhaDisplay;
        /// <summary>
        /// Event Handle que irá notificar o evento
        /// de novo texto para o display
        /// </summary>
        public event EventHandler onNovoTextoParaDisplay;
        /// <summary>
        /// Event Handler que irá notificar o evento de atualização
        /// de data e hora
        /// </summary>
        public event EventHandler OnDataHoraAtualizada;
        /// <summary>
        /// Locker para atualizar o modelo de apresentação
        /// </summary>
        private static readonly Object lockerTrocaModelo = new object();
        #endregion
        /// <summary>
        /// Recomputed on each full reload. RecarregaListaProgramacao clears it, and
        /// PreencheListaProgramacao sets it when a date-ignoring row uses passwords.
        /// FazIncrementoSenha skips its grade check while it is true.
        /// </summary>
        public static Boolean ProgramacaoComSenha = false;
        private static readonly Object lockerMidia = new Object();
        private static readonly Object lockerConfiguracaoMit = new object();
        private static readonly Object lockerEnviaMensagem = new object();
        private static readonly Object lockerArqStatus = new object();
        /// <summary>
        /// Starts true so media can be served before the first key check in MonitoraPlayer.
        /// </summary>
        private static Boolean HardKeyValida = true;
        private static readonly Hashtable tabelaProgramacao = new Hashtable();
        private static readonly List<MidiaInfo> tabelaMusicas = new List<MidiaInfo>();
        /// <summary>
        /// This is the round-robin cursor per programme and zone, keyed "PPP-ZZ". Programme 12,
        /// zone 3 gives "012-03". The music list uses programme 0, so zone 2 gives "000-02".
        /// Cursors are kept across reloads.
        /// </summary>
        private static readonly Hashtable tabelaProximoArquivo = new Hashtable();
        private static readonly List<NoticiasInfo> listaNoticias = new List<NoticiasInfo>();
        private static readonly List<TabelaPrecoInfo> tabelaPreco = new List<TabelaPrecoInfo>();
        private static readonly List<ItemInfo> listaItemTabela = new List<ItemInfo>();
        /// <summary>
        /// Counts consecutive failed key checks.
        /// </summary>
        private Int32 contaVezesSemHardKey = 0;
        private readonly List<DadosSenha> ListaSenhas = new List<DadosSenha>();
        private readonly ArrayList listaProgramacao = new ArrayList();
        private readonly List<string> midiasAtivas = new List<string>();
        private const Int32 RetornoOK = 1;
        private const Int32 SistemaMIT = 2009;
        private const UInt32 IDProgramaHardkey = 1460687892;
        private const String ProgramaHardkey = "MITM";
        private const String VersaoProgramaHardkey = "01";
        private Int32 numConexoesAbertas = 0;
        private Int32 _SenhaDisplay = 0;
        private Boolean _ExibeEnderecoDeOrigem = true;
        private Int32 _QtdDigitosSenha = 4;
        //Thread para receber as mensagens pelo 
        //MIT Utility
        private Thread threadRecebMsg;
        private Int32 _PortaMitManager = 0;
        private Boolean _UsePing = false;
        private PTOL protocoloCliente;
        private TCPClientAlnolor clientTol;
        private FtpServer ftpServer;
        private Thread threadMonitor;
        private Boolean threadMonitorAtiva = false;
        private Boolean threadProcessaMensagensRecebidas = false;
        private Boolean _PopUpSenhaAtivo = false;
        private Boolean _PausaListaMusica = true;
        private ModelosApresentacao _ModeloAtual;
        private static MitController _Instancia;
        private String _ConfiguracaoProxy = String.Empty;
        /// <summary>
        /// Retorna a instancia do controller
        /// </summary>
        public static MitController Instancia
        {
            get
            {
                if (_Instancia == null)
                    _Instancia = new MitController();
                return _Instancia;
            }
        }
        /// <summary>
        /// Retorna o caminho padrão para os arquivos
        /// de dados
        /// </summary>
        private static String CaminhoDados { get { return InfoProduto.AreaSalvacaoDadosComum() + @"\Data\"; } }
        /// <summary>
        /// Retorna o arquivo de status
        /// </summary>
        private static String ArquivoStatus { get { return String.Format(@"{0}\Data\{1}", InfoProduto.AreaSalvacaoDadosComum(), "STATUS.STS"); } }
        /// <summary>
        /// Retorma o caminho dos dados do conteúdo WEB
        /// </summary>
        private static String CaminhoConteudoWEB { get { return String.Format(@"{0}\Data\{1}", InfoProduto.AreaSalvacaoDadosComum(), @"ConteudoWEB"); } }
        /// <summary>
        /// Bloqueia o rastramento para testar update do player
        /// </summary>
        public static String ArquivoProcessaUpdate
        {
            get
            {
                return String.Format(@"{0}\{1}\{2}", InfoProduto.AreaSalvacaoDadosComum(), "Data", ConstantesMIT.ARQUIVOPROCESSAUPDATE);
            }
        }
        /// <summary>
        /// Caminho da aplicação que atualiza o player
        /// </summary>
        private static String CaminhoAplicacaoUpdate
        {
            get
            {
                return String.Format(@"{0}\{1}", InfoProduto.AreaSalvacaoDadosComum(), "UPDTOL.EXE");
            }
        }
        /// <summary>
        /// Caminho para o arquivo de atualização da aplicação
        /// que atumiza o player
        /// </summary>
        private static String CaminhoArqAtualizacaoUpdate
        {
            get
            {
                return String.Format(@"{0}\{1}.NW", InfoProduto.AreaSalvacaoDadosComum(), "UPDTOL.EXE");
            }
        }
        /// <summary>
        /// Valida o hardKey
        /// </summary>
        /// <returns></returns>
        private Boolean ValidaHardkey()
        {
            // Tolerates one failed check. A success resets the count, and false is returned only
            // once two checks in a row have failed or thrown. With a debugger attached the key is
            // not read and the count is left unchanged.
            try
            {
                if (Debugger.IsAttached) return true;

                using (LocalHardKey hardKey = new LocalHardKey())
                {
                    hardKey.uID = IDProgramaHardkey;
                    if (hardKey.ValidaSistema(SistemaMIT, ProgramaHardkey, VersaoProgramaHardkey) == RetornoOK)
                        contaVezesSemHardKey = 0;
                    else
                        contaVezesSemHardKey++;
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                contaVezesSemHardKey++;
            }
            if (contaVezesSemHardKey >= Int32.MaxValue)
                contaVezesSemHardKey = Int32.MaxValue;

            // MonitoraPlayer calls this about once a second, so two failures in a row means
            // roughly two seconds without a valid key.
            if (contaVezesSemHardKey >= 2)
                return false;
            return true;
        }
        /// <summary>
        /// Verifica se existe novas midias na programação
        /// </summary>
        /// <returns>True se tem uma nova midia</returns>
        static private Boolean VerificaNovaListaMidias()
        {
            Boolean TemNovaMidia = false;
            try
            {
                // Promotes MIDIAS.LST received by FTP to MIDIAS.DAT. Returns true only when the
                // .LST existed and was copied and deleted.
                TemNovaMidia = RenomeiaArquivos(ArquivoListaMidias, ArquivoDadosListaMidias);
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
            return TemNovaMidia;
        }
        /// <summary>
        /// Verifica se há notícias para utilizar
        /// </summary>
        /// <returns>True se tem uma nova notícia</returns>
        static private Boolean VerificaNovasNoticias()
        {
            Boolean PossuiNoticia = false;
            try
            {
                PossuiNoticia = RenomeiaArquivos(ArquivoNoticias, ArquivoDadosNoticias);
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
            return PossuiNoticia;
        }
        /// <summary>
        /// Verifica se existe novas mídias na programação de músicas
        /// </summary>
        /// <returns>True se tem uma nova midia</returns>
        static private Boolean VerificaNovaListaMidiasMusica()
        {
            Boolean TemNovaMidia = false;
            try
            {
                TemNovaMidia = RenomeiaArquivos(ArquivoListaMidiasMusicas, ArquivoDadosMidiasMusica);
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
            return TemNovaMidia;
        }
        /// <summary>
        /// Caso exista arquivo de atualização do UPDTOL, copia para o diretorio do UPDTOL e exclui o arquivo de atualização
        /// </summary>
        static private void VerificaAtualizacaoAtualizador()
        {
            try
            {
                // UPDTOL.EXE.NW replaces UPDTOL.EXE when present. The result is ignored.
                RenomeiaArquivos(CaminhoArqAtualizacaoUpdate, CaminhoAplicacaoUpdate);
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
        }
        /// <summary>
        /// Verifica se existe nova programação
        /// </summary>
        /// <returns>True se existe nova programação</returns>
        static private Boolean VerificaNovaListaProgramacao()
        {
            Boolean TemNovaProgramacao = false;
            try
            {
                TemNovaProgramacao = RenomeiaArquivos(ArquivoListaProgramacao, ArquivoDadosListaProgramacao);
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
            return TemNovaProgramacao;
        } 
        /// <summary>
        /// Verifica se existe uma aplicação de atualização da aplicação do player
        /// Caso exista, executa a mesma
        /// </summary>
        /// <returns>True se inicializou a atualização, false se não existe arquivo de atualização</returns>
        static private Boolean VerificaAtualizacaoAplicacao()
        {
            try
            {
                // The marker file only triggers the launch and is not removed here. Disposing the
                // Process releases only its handle; the started updater keeps running. On true,
                // MonitoraPlayer leaves its loop.
                if (File.Exists(ArquivoProcessaUpdate))
                {
                    // Cria instância para executar e pega informações sobre o processo.
                    using (Process process = new Process())
                    {
                        // Define o processo a ser chamado
                        process.StartInfo.FileName = CaminhoAplicacaoUpdate;
                        // Inicializa o processo
                        process.Start();
                    }

                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, "Inicializa Atualização UPDTOL.");
                    return true;
                }
                else
                    return false;
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Método para renomear o arquivo origem para o arquivo de destino e remove o mesmo
        /// </summary>
        /// <param name="nomeOrigem">Nome do arquivo de origem</param>
        /// <param name="NomeDestino">Nome do arquivo de destino</param>
        /// <returns>Retorna True se o arquivo existe</returns>
        static private Boolean RenomeiaArquivos(String nomeOrigem, String NomeDestino)
        {
            // Copy with overwrite, then delete, because File.Move fails when the destination
            // exists. If the copy succeeds and the delete fails, the method logs and returns false
            // although the destination already holds the new content. The source is then promoted
            // again on the next call.
            Boolean ExisteArquivo = false;
            try
            {
                if (File.Exists(nomeOrigem))
                {
                    //replaca o arquivo de origem para o arquivo de destino
                    File.Copy(nomeOrigem, NomeDestino, true);
                    //deleta o arquivo de origem
                    File.Delete(nomeOrigem);
                    ExisteArquivo = true;
                }
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
            return ExisteArquivo;
        }
        /// <summary>
        /// Retorna o nome do arquivo de dados de mídias
        /// </summary>
        static private String ArquivoDadosListaMidias
        {
            get { return String.Format(@"{0}\{1}\{2}", InfoProduto.AreaSalvacaoDadosComum(), "Data", "MIDIAS.DAT"); }
        }
        /// <summary>
        /// Retorna o nome do arquivo de dados de mídias
        /// </summary>
        static private String ArquivoMidiasOrigem
        {
            get { return String.Format(@"{0}\{1}\{2}", InfoProduto.AreaSalvacaoDadosComum(), "Data", "MIDIAS_ORI.LST"); }
        }
        /// <summary>
        /// Retorna o nome do arquivo de notícias
        /// </summary>
        static private String ArquivoNoticias
        {
            get { return String.Format(@"{0}\{1}\{2}", InfoProduto.AreaSalvacaoDadosComum(), "Data", "NOTICIAS.NOT"); }
        }
        /// <summary>
        /// Retorna o nome do arquivo de notícias para ser uilizado pelo player
        /// </summary>
        static private String ArquivoDadosNoticias
        {
            get { return String.Format(@"{0}\{1}\{2}", InfoProduto.AreaSalvacaoDadosComum(), "Data", "NOTICIAS.DAT"); }
        }
        /// <summary>
        /// Retorna o nome do arquivo de midias recebidas pelo FTP
        /// </summary>
        static private String ArquivoListaMidias
        {
            get { return String.Format(@"{0}\{1}\{2}", InfoProduto.AreaSalvacaoDadosComum(), "Data", "MIDIAS.LST"); }
        }
        /// <summary>
        /// Retorna o nome do arquivo de mídias recebido pelo FTP com as mídias
        /// da lista de Música
        /// </summary>
        static private String ArquivoListaMidiasMusicas
        {
            get { return String.Format(@"{0}\{1}\{2}", InfoProduto.AreaSalvacaoDadosComum(), "Data", "MIDIAS_MUSICA.LST"); }
        }
        /// <summary>
        /// Retorna o nome do arquivo de mídias para ser utilizado pelo player
        /// com as mídias de lista de música
        /// </summary>
        static private String ArquivoDadosMidiasMusica
        {
            get { return String.Format(@"{0}\{1}\{2}", InfoProduto.AreaSalvacaoDadosComum(), "Data", "MIDIAS_MUSICA.DAT"); }
        }
        /// <summary>
        /// Retorna o nome do arquivo de dados de programação
        /// </summary>
        static private String ArquivoDadosListaProgramacao
        {
            get { return String.Format(@"{0}\{1}\{2}", InfoProduto.AreaSalvacaoDadosComum(), "Data", "PROGRAMACAO.DAT"); }
        }
        /// <summary>
        /// Retorna o arquivo com as configurações das tabelas de preço
        /// </summary>
        static private String ArquivoConfiguracaoTabela
        {
            get { return String.Format(@"{0}\{1}\{2}", InfoProduto.AreaSalvacaoDadosComum(), "Data", "CONF_TABELA.CONF"); }
        }
        /// <summary>
        /// Retorna o arquivo com os itens das tabelas de preço, descompactado
        /// </summary>
        static private String ArquivoItensTabela
        {
            get { return String.Format(@"{0}\{1}\{2}", InfoProduto.AreaSalvacaoDadosComum(), "Data", "ITENS_TABELA.TAB"); }
        }
        /// <summary>
        /// Retorna o arquivo compactado com os itens das tabelas
        /// enviado pelo manager
        /// </summary>
        static private String ArquivoZipItens
        {
            get { return String.Format(@"{0}\{1}\{2}", InfoProduto.AreaSalvacaoDadosComum(), "Data", "ITENS_TABELA.DAT"); }
        }
        /// <summary>
        /// Retorna o arquivo de som de notificação da nova senha
        /// A mesma é exibida aos visitantes do estabelecimento
        /// no player, avisando que está começando o ciclo de exibição
        /// da senha
        /// </summary>
        public static String ArquivoSinalizacaoNovaSenha
        {
            get { return InfoProduto.AreaSalvacaoDadosComum() + @"\Sons\" + "ding_dong.wav"; }
        }

        /// <summary>
        /// Retorna o nome do arquivo de dados de programação
        /// </summary>
        static private String ArquivoListaProgramacao
        {
            get { return String.Format(@"{0}\{1}\{2}", InfoProduto.AreaSalvacaoDadosComum(), "Data", "PROGRAMACAO.LST"); }
        }
        /// <summary>
        /// Retorna a data de status
        /// </summary>
        /// <returns></returns>
        static private String RetornaDataStatus()
        {
            // Empty when the status file is missing or unreadable, or its first row has no
            // STS_DATA.
            String dataRetorno = String.Empty;
            DataSet dsStatus = CarregaArquivoStatus();
            if (dsStatus != null)
            {
                try
                {
                    dataRetorno = dsStatus.Tables[0].Rows[0]["STS_DATA"].ToString();
                }
                catch (Exception ex)
                {
                    LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                }
            }
            return dataRetorno;
        }
        /// <summary>
        /// Solicita data da última atualização
        /// </summary>
        private void RetornaDataUltimaAtualizacao()
        {
            // The request is skipped within 3000 ms of the last "Fim leitura" message or while a
            // transfer is running.
            TimeSpan Dif = DateTime.Now.Subtract(_DataFimUltimaLeituraFTP);
            //Não enviar esta msg, caso ela tenha sido recebida imediatamente
            if (Dif.TotalMilliseconds < 3000 || RecebendoArquivoFTP)
                return;
            String DataStatus = RetornaDataStatus();
            String DataUltimaAtualizacao;
            // The payload is "<date>;V<version>". Without a status date, the minimum SQL date is
            // sent in dd/MM/yyyy HH:mm:ss so the date field is always present.
            if (DataStatus.Trim().Length == 0)
                DataUltimaAtualizacao = String.Format("{0:dd/MM/yyyy HH:mm:ss};V{1}", Metodos.DateTimeMinSQL(), "1.3.21");
            else
                DataUltimaAtualizacao = String.Format("{0};V{1}", DataStatus, "1.3.21");

            EnviaMsgParaMitServer(DataUltimaAtualizacao, OpcodeBalanca.solicitacaoDataUltimaAtualizacao);


        }
        /// <summary>
        /// Método para tratar as mensagens recebidas.
        /// </summary>
        /// <remarks>Quando o processamento é feito dentro do evento handler "protocoloAlnolor_OnMensagemPTOLValida", o controle de FTP neste  aplicativo trava.</remarks>
        private void ProcessaMsgsRecebidas()
        {
            // Consumer side of FilaMsgRecebidas. Handlers run on this thread rather than inside
            // the PTOL event, as the remark above describes. Messages are handled first in, first
            // out, one per pass.
            DadosProntosPTOLEventArgs Mensagem = new DadosProntosPTOLEventArgs();
            Mensagem.Opcode = String.Empty;
            Boolean RecebeuMensagem = false;
            while (threadProcessaMensagensRecebidas)
            {
                // The 1 ms sleep keeps the empty-queue poll from spinning a core.
                Thread.Sleep(1);
                RecebeuMensagem = false;
                // Only the dequeue holds the lock. TrataOpcodeRecebido runs after release, so a
                // slow handler does not block the producer.
                if (Monitor.TryEnter(FilaMsgRecebidas, MitController.CONSTANTES.TIMEOUT_MONITOR_LOCK))
                {
                    try
                    {
                        //1. Pegar o primeiro da fila
                        if (FilaMsgRecebidas.Count > 0)
                        {
                            Mensagem = FilaMsgRecebidas[0];
                            FilaMsgRecebidas.RemoveAt(0);
                            RecebeuMensagem = true;
                        }
                    }
                    finally
                    {
                        Monitor.Exit(FilaMsgRecebidas);
                    }
                }
                else
                {
                    LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, String.Format(MitController.CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "FilaMsgRecebidas"));
                }
                //2. Processar
                if (RecebeuMensagem)
                {
                    try
                    {
                        TrataOpcodeRecebido(Mensagem);
                    }
                    catch (Exception ex)
                    {
                        LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                    }
                }

            }//while

            // Reached only after Encerra clears threadProcessaMensagensRecebidas.
            threadRecebMsg = null;
        }
        /// <summary>
        /// Método para tratar o opcode recebido
        /// </summary>
        /// <param name="e">dados recebidos</param>
        private void TrataOpcodeRecebido(DadosProntosPTOLEventArgs e)
        {
            // When IP validation is on, messages from any other address are dropped without a log.
            if (!PermiteComunicacao(e.EnderecoRemetente))
                return;

            // The opcode arrives as decimal text. A non-numeric opcode throws, and
            // ProcessaMsgsRecebidas logs it.
            OpcodeBalanca opCode = (OpcodeBalanca)Convert.ToInt32(e.Opcode);
            String dado = String.Empty;
            // One character per byte with the same code, so character positions equal byte
            // positions; the fixed-width parsers rely on this.
            for (int i = 0; i < e.QtdBytes; i++)
                dado += Convert.ToChar(e.DadoPronto[i]);
            
            // Replies to solicitacaoDataUltimaAtualizacao are not logged, even in debug mode.
            if (opCode != OpcodeBalanca.solicitacaoDataUltimaAtualizacao && DebugMode)
                LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, String.Format("Recebido: {0}  IP:{1} - Operação: {2}", dado, e.EnderecoRemetente, opCode));
            switch (opCode)
            {
                case OpcodeBalanca.senhaInicial:
                    //senha|Disp|Texto|
                    TrataRecebimentoDeSenha(dado);
                    break;
                case OpcodeBalanca.incrementaSenha:
                    //senha|Disp|Texto|
                    TrataRecebimentoDeSenha(dado);
                    break;
                case OpcodeBalanca.textoDisplayBalanca:
                    //texto
                    TextoDisplayBalanca = dado.Substring(0, 7);
                    break;
                case OpcodeBalanca.retornaDataHora:
                    // The first 6 characters are the date and the next 4 the time, so at least 10
                    // characters are needed.
                    AtualizaDataEHoraSistema(dado);
                    break;
                case OpcodeBalanca.restartApp:
                    // A failure in Encerra is logged and the restart still proceeds.
                    // Application.Exit returns after asking the message loop to close, so
                    // Process.Start runs next and launches a new copy with "restart" and the
                    // current process id as arguments.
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
                    Application.Exit();
                    Process.Start(Application.ExecutablePath, "restart " + Process.GetCurrentProcess().Id);
                    break;
                default:
                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, String.Format("Opcode desconhecido - IP:{0} - Operação: {1}", e.EnderecoRemetente, opCode));
                    break;
            }
        }
        /// <summary>
        /// Processa uma mensagem que chegou
        /// </summary>
        /// <param name="sender">Origem da mensagem</param>
        /// <param name="e">Dados recebidos</param>
        void protocoloAlnolor_OnMensagemPTOLValida(object sender, DadosProntosPTOLEventArgs e)
        {
            // Producer side: it only enqueues, so the PTOL receive path returns quickly. If the
            // lock is not taken within 30 s, the message is logged and dropped.
            if (Monitor.TryEnter(FilaMsgRecebidas, MitController.CONSTANTES.TIMEOUT_MONITOR_LOCK))
            {
                try
                {
                    FilaMsgRecebidas.Add(e);
                }
                finally
                {
                    Monitor.Exit(FilaMsgRecebidas);
                }
            }
            else
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, String.Format(MitController.CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "FilaMsgRecebidas"));
            }
        }
        /// <summary>
        /// Inicializa o controller
        /// </summary>
        public void Inicializa()
        {
            try
            {
                // The data folder must exist before any file is read. The model is set to "no
                // data" before loading so handlers see a known model first.
                if (!Directory.Exists(CaminhoDados))
                    Directory.CreateDirectory(CaminhoDados);

                // Opens TCP port 21 for the embedded FTP server that IniciaFTPServer starts later.
                FuncoesGerais.AdicionaPortaAoFirewall("Comunicação FTP MIT", 21, Metodos.TipoPortaComunicacaoEnum.TCP, true);
                FuncoesGerais.AdicionaProgramaAoFirewall("MIT Player", Application.ExecutablePath);

                ModeloAtual = ModelosApresentacao.ModeloSemDados;
                // When the manager is incompatible, nothing is loaded and the model becomes
                // ModelosSemCompatibilidade. Otherwise this is a full reload without regenerating
                // price or news images.
                if(CompatibilidadePlayerManager())
                    CarregaDadosProgramacao(TipoAtualizacao.ATUALIZACAO_INTEGRAL, false);                

                if (DebugMode)
                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, "MIT player iniciado");

                // Set before Start, because MonitoraPlayer exits at once if it reads false.
                threadMonitorAtiva = true;
                //Inicia a th que verifica por novos arquivos

                threadMonitor = new Thread(MonitoraPlayer);
                threadMonitor.Priority = ThreadPriority.BelowNormal;
                threadMonitor.IsBackground = true;
                threadMonitor.Start();

                if (DebugMode)
                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, "Thread monitor iniciado");

                threadProcessaMensagensRecebidas = true;
                //Thread para receber as mensagens PTOL do MIT Manager via protocolo PTOL
                threadRecebMsg = new Thread(ProcessaMsgsRecebidas);
                threadRecebMsg.IsBackground = true;
                threadRecebMsg.Start();

                // Logs unhandled UI-thread exceptions. Each call to Inicializa adds the handler
                // again.
                Application.ThreadException += ApplicationThreadException;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }

        public bool CompatibilidadePlayerManager()
        {
            // Returning true does not restore the model; ObtemProximaMidia and
            // ObtemProgramacaoAtual set it later. Exceptions from the status check reach the
            // caller.
            bool retorno = true;

            if (!PlayerEhCompativelComManager())
            {
                retorno = false;

                if (this.ModeloAtual != ModelosApresentacao.ModelosSemCompatibilidade)
                    this.ModeloAtual = ModelosApresentacao.ModelosSemCompatibilidade;
            }

            return retorno;
        }

        private static void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            String descricaoErro = String.Format("Exception: {0}, StackTrace {1}", e.Exception.Message, e.Exception.StackTrace);
            LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, descricaoErro);
        }
        /// <summary>
        /// Inicializa a comunicação cliente
        /// </summary>
        /// <returns>True caso seja possível estabelecer a comunicação</returns>
        private Boolean IniciaClient()
        {
            // Returns true only when a connected client exists. The PTOL and TCP objects are
            // reused across calls. The TCP client is rebuilt only when the address, port or
            // connection state changed. Nothing is opened when the config file cannot be loaded.
            Boolean IniciouComOK = false;
            try
            {
                //1. Verificar se o IP ou porta foi alterado
                if (CarregaConfigMitManager())
                {
                    // Created once. The key is set below on every call, so a new key in the config
                    // file applies at the next send.
                    if (protocoloCliente == null)
                    {
                        protocoloCliente = new PTOL();
                        // Removing before adding keeps a single subscription if this runs again.
                        protocoloCliente.OnMensagemPTOLValida -= protocoloAlnolor_OnMensagemPTOLValida;
                        protocoloCliente.OnMensagemPTOLValida += protocoloAlnolor_OnMensagemPTOLValida;
                        protocoloCliente.ComCriptografia = true;
                        protocoloCliente.NumBytesOpCode = 2;
                        protocoloCliente.PossuiDadosBinarios = true;
                    }
                    protocoloCliente.Chave = _ChaveCriptoMitManager;
                    //Verificar se o IP e/ou porta foram alterados para executar comando de encerrar o server e
                    //iniciar novamente os "listens"
                    if (clientTol == null ||
                        clientTol.ClienteTCP == null || 
                        clientTol.IP != _IPMitManager || 
                        clientTol.Porta != _PortaMitManager ||
                        !clientTol.ClienteTCP.Connected)
                    {
                        // The previous client is closed before replacement so its socket is
                        // released.
                        if (clientTol != null)
                        {
                            clientTol.Fecha();
                            clientTol = null;
                        }
                        if (DebugMode)
                            LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, "Nova instância conexão");

                        clientTol = new TCPClientAlnolor();
                        clientTol.Porta = _PortaMitManager;
                        clientTol.IP = _IPMitManager;
                        clientTol.OnChegadaDadosTCP -= this.tcpServer_OnChegadaDadosTCP;
                        clientTol.OnChegadaDadosTCP += this.tcpServer_OnChegadaDadosTCP;
                        clientTol.OnErroClient -= clientTol_OnErroClient;
                        clientTol.OnErroClient += clientTol_OnErroClient;
                    }
                    
                    // Applied on every call so a changed UTILIZA_ICMP setting reaches an existing
                    // client.
                    clientTol.UsePing = _UsePing;
                    
                    if (clientTol.ClienteTCP == null || !clientTol.ClienteTCP.Connected)
                    {
                        IniciouComOK = clientTol.Abre(true);
                        if (!IniciouComOK)
                        {
                            if (_UsePing)
                            {
                                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, String.Format("Usando Ping: Não conseguiu abrir a conexão. IP: {0} Porta: {1}", _IPMitManager, _PortaMitManager));
                            }
                            else
                            {
                                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, String.Format("Sem usar Ping: Não conseguiu abrir a conexão. IP: {0} Porta: {1}", _IPMitManager, _PortaMitManager));
                            }                            
                        }
                    }
                    else
                        IniciouComOK = clientTol.ClienteTCP.Connected;
                }
            }
            catch (Exception Ex)
            {
                IniciouComOK = false;
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
            return IniciouComOK;
        }
        /// <summary>
        /// Log dos erros do client TCP
        /// </summary>
        /// <param name="sender">La aplicação origem</param>
        /// <param name="e">Argumentos do evento</param>
        private void clientTol_OnErroClient(object sender, EventArgs e)
        {
            try
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, clientTol.ErroClient);
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
        }
        /// <summary>
        /// Carrega as configurações do MIT Manager
        /// </summary>
        /// <returns></returns>
        private Boolean CarregaConfigMitManager()
        {
            Boolean configCarregada = false;
            // The file is read on every call, so address, port and key changes apply at the next
            // send.
            if (Monitor.TryEnter(lockerConfiguracaoMit, MitController.CONSTANTES.TIMEOUT_MONITOR_LOCK))
            {
                try
                {
                    String NomeArquivo = CaminhoDados + "CFG_COM_MIT_MAN.DAT";
                    if (File.Exists(NomeArquivo))
                    {
                        try
                        {
                            using (DataSet ds = new DataSet())
                            {
                                ds.ReadXml(NomeArquivo);
                                // Only the first row of the first table is used. An empty file
                                // returns false and keeps the previous values.
                                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                {
                                    // Fields are assigned one by one. A conversion error part way
                                    // through leaves the earlier fields updated while returning
                                    // false.
                                    _IPMitManager = ds.Tables[0].Rows[0]["IP"].ToString();
                                    _PortaMitManager = Convert.ToInt32(ds.Tables[0].Rows[0]["PORTA"]);
                                    _ChaveCriptoMitManager = ds.Tables[0].Rows[0]["CHAVE_CRIPTO"].ToString();
                                    _DataArqCfgMitManager = Convert.ToDateTime(ds.Tables[0].Rows[0]["STS_DATA"]);
                                    _UsePing = Convert.ToBoolean(ds.Tables[0].Rows[0]["UTILIZA_ICMP"]);
                                    configCarregada = true;
                                }
                                else
                                    configCarregada = false;
                            }
                        }
                        catch (Exception Ex)
                        {
                            LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
                            configCarregada = false;
                        }
                    }
                    else
                    {
                        configCarregada = false;
                    }
                }
                finally
                {
                    Monitor.Exit(lockerConfiguracaoMit);
                }
            }
            else
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, String.Format(MitController.CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "lockerConfiguracaoMit"));
            }
            return configCarregada;
        }
        public String ObtemIpDoArquivoDeConfiguracao() 
        {
            // Empty when the file is missing or unreadable, or the lock times out.
            String IpMitManager = String.Empty;
            if (CarregaConfigMitManager()) 
            {
                IpMitManager = _IPMitManager;
            }

            return IpMitManager;
        }
        /// <summary>
        /// Atualiza a data e hora do sistema que recebeu a mensagem
        /// </summary>
        /// <param name="dados">dados recebidos</param>
        private void AtualizaDataEHoraSistema(String dados)
        {
            // With fewer than 10 characters Substring throws. The exception reaches
            // ProcessaMsgsRecebidas and the clock is not changed.
            String DataAtualizar = dados.Substring(0, 6);
            String HoraAtualizar = dados.Substring(6, 4);
            Relogio.AtualizaData(DataAtualizar, HoraAtualizar);
            if (OnDataHoraAtualizada != null)
                OnDataHoraAtualizada(this, new EventArgs());
        }
        /// <summary>
        ///  Beep|senha|Disp|Texto|Depto|PiscaDepto|PiscaSenha|1000 
        /// Trata o recebimento de senha
        /// </summary>
        private void TrataRecebimentoDeSenha(String dado)
        {
            // The payload is fixed width, not delimited. The fields are: device at 0–1, password
            // at 2–5, display text at 6–12, department at 13–62, blink-department flag at 63,
            // blink-password flag at 64, seconds at 65–66, digit count at 67 and show-origin flag
            // at 68. At least 69 characters are needed. A shorter payload throws before anything
            // is queued.
            Int32 posAtual = 0;
            String sDevice = dado.Substring(posAtual, 2).Trim();
            posAtual += 2;
            String iSenha = dado.Substring(posAtual, 4).Trim();
            posAtual += 4;
            String TextoBalanca = dado.Substring(posAtual, 7).Trim();
            posAtual += 7;
            String NomeDepto = dado.Substring(posAtual, 50).Trim();
            posAtual += 50;
            String PiscaDepto = dado.Substring(posAtual, 1).Trim();
            posAtual += 1;
            String PiscaSenha = dado.Substring(posAtual, 1).Trim();
            posAtual += 1;
            String Milisegundos = dado.Substring(posAtual, 2).Trim();
            posAtual += 2;
            String QtdDigitosSenha = dado.Substring(posAtual, 1).Trim();
            posAtual += 1;
            String ExibeEnderecoDeOrigem = dado.Substring(posAtual, 1).Trim();

            DadosSenha Senha = new DadosSenha();
            // Convert.ToInt32 throws on a blank field, so an all-blank password or device drops
            // the whole message.
            Senha.senha = Convert.ToInt32(iSenha);
            Senha.dispositivo = Convert.ToInt32(sDevice);
            Senha.TextoDisplayBalanca = TextoBalanca;
            Senha.NomeDepto = NomeDepto;
            // "S" or "s" means yes. Any other character, including blank, means no.
            Senha.PiscaDepartamento = PiscaDepto.ToUpper().Equals("S");
            Senha.PiscaSenha = PiscaSenha.ToUpper().Equals("S");
            // This field holds seconds: "05" gives 5000 ms, which VerificaProximaSenha copies into
            // TempoExibirSenha.
            Senha.TempoPiscando = Convert.ToInt32(Milisegundos) * 1000;
            Senha.QtdDigitosSenha = Convert.ToInt32(QtdDigitosSenha);
            Senha.ExibeEnderecoDeOrigem = ExibeEnderecoDeOrigem.ToUpper().Equals("S");
                        
            
            if (DebugMode)
                LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, String.Format("Senha Recebida: {0}", iSenha));
            //Adiciona na fila de senhas
            if (Monitor.TryEnter(ListaSenhas, MitController.CONSTANTES.TIMEOUT_MONITOR_LOCK))
            {
                try
                {
                    ListaSenhas.Add(Senha);
                }
                finally
                {
                    Monitor.Exit(ListaSenhas);
                }
            }
            else
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, String.Format(MitController.CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "ListaSenhas"));
            }
        }
        /// <summary>
        /// Verifica se existe alguma senha aguardando
        /// na pilha e modifica a senha atual para a mesma
        /// </summary>
        private void VerificaProximaSenha()
        {
            // This runs about once a second from MonitoraPlayer. The flag is cleared first, so
            // later ticks wait until it is set true again through PodeChamarProximaSenha.
            if (PodeChamarProximaSenha && ListaSenhas.Count > 0)
            {
                PodeChamarProximaSenha = false;
                //Senha da balança
                if (Monitor.TryEnter(ListaSenhas, MitController.CONSTANTES.TIMEOUT_MONITOR_LOCK))
                {
                    try
                    {
                        // TextoDisplayBalanca is assigned third. Its setter raises
                        // onNovoTextoParaDisplay here, inside the ListaSenhas lock, while
                        // DeptoMitPlayer, the blink flags and TempoExibirSenha still hold the
                        // previous password's values.
                        SenhaDisplay = ListaSenhas[0].senha;
                        BalancaDisplay = ListaSenhas[0].dispositivo;
                        TextoDisplayBalanca = ListaSenhas[0].TextoDisplayBalanca;
                        DeptoMitPlayer = ListaSenhas[0].NomeDepto;
                        PiscaDepartamento = ListaSenhas[0].PiscaDepartamento;
                        this.ExibeEnderecoDeOrigem = ListaSenhas[0].ExibeEnderecoDeOrigem;
                        this.QtdDigitosSenha = ListaSenhas[0].QtdDigitosSenha;
                        this.PiscaSenha = ListaSenhas[0].PiscaSenha;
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
                    LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, String.Format(MitController.CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "ListaSenhas"));
                }
                if (OnNovaSenhaDisplay != null)
                    OnNovaSenhaDisplay(this, new EventArgs());
            }
        }
        /// <summary>
        /// Envia a mensagem de obtenção da var senha
        /// </summary>
        public void ObtemSenhaInicial(Int32 senha, Int32 dispositivo)
        {
            // The device is zero-padded to 2 digits and the password to 4: device 3, password 42
            // gives "030042". Wider values are not truncated.
            String msg = String.Format("{0:00}", dispositivo) + String.Format("{0:0000}", senha);
            EnviaMsgParaMitServer(msg, OpcodeBalanca.senhaInicial);
        }
        /// <summary>
        /// Envia a mensagem de obtenção da prox senha
        /// </summary>
        public void FazIncrementoSenha(Int32 dispositivo)
        {
            // With ProgramacaoComSenha set, the request is sent without consulting the current
            // grade. Otherwise the pop-up flag or the grade decides, and nothing is sent when
            // neither applies.
            if (ProgramacaoComSenha)
            {
                String msg = String.Format("{0:00}", dispositivo);
                EnviaMsgParaMitServer(msg, OpcodeBalanca.incrementaSenha);
            }
            else
            {
                if (this.PopUpSenhaAtivo || this.VerificaSeGradeEhComSenha())
                {
                    String msg = String.Format("{0:00}", dispositivo);
                    EnviaMsgParaMitServer(msg, OpcodeBalanca.incrementaSenha);
                }
            }
        }
        /// <summary>
        /// Obtem o texto da balança
        /// </summary>
        private void BuscaTextoDisplayBalanca()
        {
            EnviaMsgParaMitServer(String.Empty, OpcodeBalanca.textoDisplayBalanca);
        }
        /// <summary>
        /// Obtem a data e hora do sistema
        /// </summary>
        private void BuscaDataEHoraSistema()
        {
            SinoticoController.Instancia.AdicionaNaFila("Solicitando data e hora.");
            EnviaMsgParaMitServer(String.Empty, OpcodeBalanca.retornaDataHora);
        }
        /// <summary>
        /// Envia a mensagem para o servidor
        /// </summary>
        /// <param name="msg">Mensagem a enviar</param>
        /// <param name="opCode">OPCode da mensagem</param>
        private void EnviaMsgParaMitServer(String msg, OpcodeBalanca opCode)
        {
            // Sends are serialised because IniciaClient may close and replace clientTol, and the
            // opcode is set per message on the shared PTOL object.
            if (Monitor.TryEnter(lockerEnviaMensagem, MitController.CONSTANTES.TIMEOUT_MONITOR_LOCK))
            {
                try
                {
                    try
                    {
                        Boolean EnviouComOK = false;
                        SinoticoController.Instancia.AdicionaNaFila(String.Format("Enviando mensagem TCP para manager. OPCode: {0}", opCode.ToString()));

                        if (IniciaClient())
                        {
                            // One byte per character through Convert.ToByte, which throws for
                            // characters above 255. Such a message is logged and not sent.
                            Byte[] msgBytes = new Byte[msg.Length];
                            Int32 contaByte = 0;
                            foreach (Char c in msg.ToCharArray())
                            {
                                msgBytes[contaByte] = Convert.ToByte(c);
                                contaByte++;
                            }
                            // This buffer is replaced through the out parameter; qtdBytes is the
                            // length actually sent.
                            Byte[] cripDados = new Byte[1024];
                            // The opcode is two decimal digits, so 5 is sent as "05", matching
                            // NumBytesOpCode 2.
                            protocoloCliente.OpCode = String.Format("{0:00}", (Int32)opCode);
                            //geramos a msg com a criptografia
                            Int32 qtdBytes = protocoloCliente.GeraMensagem(msgBytes, out cripDados);
                            //Realizamos o envio e recebemos o status do processo de envio
                            EnviouComOK = clientTol.Envia(cripDados, qtdBytes);
                            if (!EnviouComOK)
                            {
                                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, String.Format("Não foi possível abrir a conexão para envio da msg: [ {0} ] opCode: [ {1} ]", msg, opCode));
                            }
                            else
                            {
                                if (DebugMode)
                                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, String.Format("Enviado[ {0} ] opCode: [ {1} ]", msg, opCode));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                    }
                }
                finally
                {
                    Monitor.Exit(lockerEnviaMensagem);
                }
            }
            else
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, String.Format(MitController.CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "lockerEnviaMensagem"));
            }
        }
        /// <summary>
        /// Trata de chegadas de dados do cliente
        /// que roda dentro do MIT
        /// </summary>
        /// <param name="sender">Fonte da mensagem</param>
        /// <param name="e">Dados recebidos</param>
        private void tcpServer_OnChegadaDadosTCP(object sender, DadosProtocoloEventArgs e)
        {
            if (DebugMode) 
                LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, String.Format("Mensagem Recebida : {0}", e.Dado));
            //verificação feita para não recrimentar as senhas até tratar a msg atual recebida. 
            if (e.EnderecoRemetente != UltimoRemetente && UltimoRemetente.Length == 0)
            {
                // The first sender's address is kept for the life of the controller. Data from any
                // other address is only logged and still passed to PTOL.
                UltimoRemetente = e.EnderecoRemetente;
            }
            if (e.EnderecoRemetente != UltimoRemetente && UltimoRemetente.Length != 0)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, String.Format("Recebendo conexões de 2 ip´s diferentes: {0}  e {1}", UltimoRemetente, e.EnderecoRemetente));
            }
            // PTOL reports complete messages through OnMensagemPTOLValida, which IniciaClient
            // subscribes.
            if (protocoloCliente != null)
                protocoloCliente.TrataDados(e.Dado, e.EnderecoRemetente);
        }
        /// <summary>
        /// Pede para encerrar todas as operações
        /// </summary>
        public void Encerra()
        {
            try
            {
                // The loops are stopped through flags, not joined. The flags are cleared before
                // the FTP server and client are closed.
                threadMonitorAtiva = false;
                threadProcessaMensagensRecebidas = false;

                SinoticoController.Instancia.Encerra();
                if (protocoloCliente != null)
                    protocoloCliente.PararTratamento();
                if (ftpServer != null)
                {
                    ftpServer.Stop();
                    ftpServer = null;
                }
                if (clientTol != null)
                {
                    clientTol.Fecha();
                    clientTol = null;
                }

                // 1100 ms is longer than the monitor's 1000 ms pass, so MonitoraPlayer can read
                // the cleared flag before this returns.
                Thread.Sleep(1000 + 100);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }
        /// <summary>
        /// Retorna as informações do arquivo
        /// </summary>
        /// <param name="arquivo">nome do arquivo a verificar</param>
        /// <returns>As informações sobre o arquivo</returns>
        static private FileInfo GetInfoArquivo(String arquivo)
        {
            FileInfo podeExibir = new FileInfo(arquivo);
            return podeExibir;
        }
        /// <summary>
        /// Recarrega a programação
        /// </summary>
        private void RecarregaListaProgramacao()
        {
            try
            {
                //Recarrega a programação se for habilitada
                String NovaProgramacao = ArquivoDadosListaProgramacao;
                // A missing or empty PROGRAMACAO.DAT leaves the current programmes in place.
                // ProgramacaoComSenha is reset as soon as the file exists, even when it is empty.
                if (File.Exists(NovaProgramacao))
                {
                    SinoticoController.Instancia.AdicionaNaFila("Recarregando dados de programação");
                    ProgramacaoComSenha = false;
                    if (GetInfoArquivo(NovaProgramacao).Length > 0)
                    {
                        // Cleared only once the file is known to be non-empty. A read error after
                        // this point leaves both collections empty.
                        tabelaProgramacao.Clear();
                        listaProgramacao.Clear();
                        using (DataSet dsProgramacao = new DataSet())
                        {
                            dsProgramacao.ReadXml(NovaProgramacao);
                            // A file with more than one table is ignored.
                            if (dsProgramacao.Tables.Count == 1)
                            {
                                foreach (DataRow row in dsProgramacao.Tables[0].Rows)
                                {
                                    PreencheListaProgramacao(row);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
        }
        /// <summary>
        /// Preenche a lista de programação com a informação na linha
        /// </summary>
        /// <param name="row">dados da linha</param>
        private void PreencheListaProgramacao(DataRow row)
        {
            ProgramacaoInfo prg = new ProgramacaoInfo();
            // Dates are DateTime.ToBinary values, so ticks and Kind both survive the round trip.
            prg.DataFim = DateTime.FromBinary(Convert.ToInt64(row["PRG_FIM"].ToString()));
            prg.DataInicio = DateTime.FromBinary(Convert.ToInt64(row["PRG_INICIO"].ToString()));
            prg.PossuiDataFim = Convert.ToBoolean(row["PRG_POSSUI_FIM"].ToString());
            prg.Sequencia = Convert.ToInt32(row["PRG_SEQUENCIA"].ToString());
            prg.Modelo = (ModelosApresentacao)Convert.ToInt32(row["PRG_MODELO"].ToString());
            prg.Mensagem = row["PRG_MSG"].ToString();
            prg.DesconsiderarDatasProgramacao = Convert.ToBoolean(row["MIT_DESCONSIDERA_DT_PROGRAMACAO"].ToString());
            prg.DiasSemana = row["PRG_DIAS"].ToString();
            // When the column is absent the value is false.
            prg.GradeComSenha = TrataPropriedadesProgramacao("GRD_USA_SENHA", row);
            prg.GradeRotaciona = TrataPropriedadesProgramacao("GRD_ROTACIONADA", row);
            prg.PopUpSenhaAtivo = TrataPropriedadesProgramacao("GRD_USA_POPUP_SENHA", row);
            prg.PausarListaMusica = TrataPropriedadesProgramacao("GRD_PAUSA_LISTA_MUSICA", row);

            // Position, speed and proxy keep the ProgramacaoInfo defaults when their columns are
            // absent.
            if (row.Table.Columns.Contains("MIT_POSICAO_DISPLAY"))
                prg.PosicaoDisplay = (PosicaoDisplayEnum)Convert.ToInt16(row["MIT_POSICAO_DISPLAY"]);

            if (row.Table.Columns.Contains("PRG_VELOCIDADE_NOTICIA"))
                prg.VelocidadeMensagem = Convert.ToInt16(row["PRG_VELOCIDADE_NOTICIA"].ToString());

            if (row.Table.Columns.Contains("SRV_PROXY_CONFIGURACAO"))
                prg.ProxyConfiguracao = row["SRV_PROXY_CONFIGURACAO"].ToString();

            prg.Noticias = new List<Int32>();
            // A ';'-separated list. Empty pieces are skipped, so "3;7;" yields 3 and 7.
            if (row["SEQ_NOTICIA"].ToString().Length > 0)
            {
                String[] splReceb = row["SEQ_NOTICIA"].ToString().Split(';');
                foreach (String asplReceb in splReceb)
                {
                    if (asplReceb != "")
                        prg.Noticias.Add(Convert.ToInt32(asplReceb));
                }
            }

            // Only programmes that ignore dates can make ProgramacaoComSenha true.
            if (!ProgramacaoComSenha && (prg.PopUpSenhaAtivo || prg.GradeComSenha) && prg.DesconsiderarDatasProgramacao)
                ProgramacaoComSenha = true;

            // These controller properties are overwritten for every row, so after a load they hold
            // the values of the last row read.
            PopUpSenhaAtivo = prg.PopUpSenhaAtivo;
            CodigoDispositivoMit = prg.CodigoDispositivoMIT = Convert.ToInt32(row["PRG_CODIGO_DISPOSITIVO_MIT"]);
            PausarListaDeMusica = prg.PausarListaMusica;
            ConfiguracaoProxy = prg.ProxyConfiguracao;

            //Preenche gerando as mídias da programação atual            
            prg.ConteudoZonas = new Hashtable();
            // For a duplicate PRG_SEQUENCIA the first row is kept. A later duplicate still
            // overwrote the controller properties above.
            if (!tabelaProgramacao.ContainsKey(prg.Sequencia))
            {
                tabelaProgramacao.Add(prg.Sequencia, prg);
                listaProgramacao.Add(prg.Sequencia);
            }
        }
        /// <summary>
        /// Obtém o valor de uma propriedade de uma tabela considerando se há ou não a coluna
        /// </summary>
        /// <param name="campo">Nome da coluna</param>
        /// <param name="linha">DataRow</param>
        /// <returns>Valor boleano correspondente</returns>
        private Boolean TrataPropriedadesProgramacao(String campo, DataRow linha)
        {
            Boolean retorno = false;
            // The text must be "True" or "False" in any case. Convert.ToBoolean throws for "1" or
            // "S".
            if (linha.Table.Columns.Contains(campo))
                retorno = Convert.ToBoolean(linha[campo].ToString());
            return retorno;
        }
        /// <summary>
        /// Retorna as informações de programação 
        /// para a programação solicitada
        /// </summary>
        /// <param name="prog">Número da programação</param>
        /// <returns>As informações de programação</returns>
        static private ProgramacaoInfo ObtemProgramacao(Int32 prog)
        {
            // Null for an unknown sequence. Callers dereference the result, so they check
            // tabelaProgramacao first.
            return (ProgramacaoInfo)tabelaProgramacao[prog];
        }
        /// <summary>
        /// Obtém o conteúdo da programação para aquela zona
        /// </summary>
        /// <param name="prog">Número da programação</param>
        /// <param name="zona">Número da zona</param>
        /// <returns>Retorna uma lista com o conteúdo da programação</returns>
        static private List<MidiaInfo> ObtemConteudo(Int32 prog, Int32 zona)
        {
            // Null when the zone has no list. GerenciarMidias creates zones on demand.
            return ((List<MidiaInfo>)ObtemProgramacao(prog).ConteudoZonas[zona]);
        }
        /// <summary>
        /// Recarrega a lista de mídias
        /// </summary>
        private void RecarregaListaMidias()
        {
            try
            {
                //Recarrega a programação se for habilitada
                String NovaMidias = ArquivoDadosListaMidias;

                if (File.Exists(NovaMidias))
                {
                    SinoticoController.Instancia.AdicionaNaFila("Recarregando listas de mídias");

                    if (GetInfoArquivo(NovaMidias).Length > 0)
                    {
                        // midiasAtivas is cleared only here. Zone lists are not cleared: entries
                        // are updated or appended. Removed media therefore disappear only after a
                        // full update rebuilds the programmes.
                        midiasAtivas.Clear();
                        using (DataSet dsMidias = new DataSet())
                        {
                            dsMidias.ReadXml(NovaMidias);
                            if (dsMidias.Tables.Count == 1)
                            {
                                foreach (DataRow row in dsMidias.Tables[0].Rows)
                                    TrataMidia(row);
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
        }
        /// <summary>
        /// Processa a linha da mídia
        /// </summary>
        /// <param name="row">Dados da linha</param>
        private void TrataMidia(DataRow row)
        {
            String arquivo = String.Empty;
            Int32 noticia = -1;
            Int32 numInt = Convert.ToInt32(row["LST_TIPO"]);
            TipoConteudo tipo = (TipoConteudo)(numInt);
            // News and weather rows name no file; the value comes from listaNoticias, which
            // RecarregaListaNoticia fills earlier in CarregaDadosProgramacao.
            if (tipo == TipoConteudo.NoticiaPrevisaoTempo)
            {
                noticia = Convert.ToInt32(row["SEQ_NOTICIA"].ToString());
                for (int i = 0; i < listaNoticias.Count; i++)
                {
                    if (listaNoticias[i].Sequencia == noticia)
                    {
                        arquivo = listaNoticias[i].Valor;
                        break;
                    }
                }
            }
            else
                arquivo = ObtemArquivoMidiaInfo(row);

            // An empty name means the file was missing or the news entry was not found.
            if (!String.IsNullOrEmpty(arquivo))
            {
                if (ValidaArquivoMidiaInfo(arquivo, tipo))
                {
                    // Web links and weather values are not files, so they are not listed as active
                    // media.
                    if (tipo != TipoConteudo.ConteudoWEBLink && tipo != TipoConteudo.NoticiaPrevisaoTempo)
                    {
                        midiasAtivas.Add(arquivo);
                    }
                    
                    if (tipo == TipoConteudo.NoticiaPrevisaoTempo)
                    {
                        // The weather background image is tracked as active media instead of the
                        // value itself.
                        String arquivoImagem = ObterImagemArquivoPrevisaoTempo(arquivo);
                        midiasAtivas.Add(arquivoImagem);
                    }

                    MidiaInfo midiaInfo = new MidiaInfo();
                    midiaInfo.Midia = arquivo;
                    midiaInfo.TempoApresentacao = Convert.ToInt32(row["LST_TEMPO_APRESENTACAO"].ToString());
                    midiaInfo.Zona = Convert.ToInt32(row["LST_ZONA"].ToString());
                    midiaInfo.Programacao = Convert.ToInt32(row["PRG_SEQUENCIA"].ToString());
                    midiaInfo.TipoConteudo = (TipoConteudo)Convert.ToInt32(row["LST_TIPO"].ToString());
                    midiaInfo.Noticia = noticia;

                    // MidiaEstatica is left unset for web links and weather.
                    if (tipo != TipoConteudo.ConteudoWEBLink && tipo != TipoConteudo.NoticiaPrevisaoTempo)
                        midiaInfo.MidiaEstatica = VerificaSeMidiaEstavel(arquivo, tipo);
                        
                    GerenciarMidias(midiaInfo);
                }
            }
        }
        /// <summary>
        /// Gerencia a adição ou modificação das mídias da Programação
        /// </summary>
        /// <param name="midiaInfo">Informações da mídia </param>
        private void GerenciarMidias(MidiaInfo midiaInfo)
        {
            // Media whose programme sequence is not loaded are dropped.
            if (tabelaProgramacao.Contains(midiaInfo.Programacao))
            {
                //cria a zona se não existir
                if (!ObtemProgramacao(midiaInfo.Programacao).ConteudoZonas.Contains(midiaInfo.Zona))
                    ObtemProgramacao(midiaInfo.Programacao).ConteudoZonas.Add(midiaInfo.Zona, new List<MidiaInfo>());

                MidiaInfo midiaEncontrada = null;

                // Generated images carry a timestamp suffix, so they are matched by a name prefix
                // and a regenerated file replaces the previous entry instead of being appended.
                // For price tables the prefix is 23 characters, e.g. "tabelaPreco_T000005_P02".
                // For full-screen news it is 15, e.g. "NOTICIA_S04_P01". A new name shorter than
                // the prefix makes Substring throw.
                if (midiaInfo.TipoConteudo == TipoConteudo.TabelaPreco)
                {
                    midiaEncontrada = ObtemConteudo(midiaInfo.Programacao, midiaInfo.Zona).Find(
                        delegate(MidiaInfo obj)
                        {
                            return Path.GetFileName(obj.Midia).StartsWith(Path.GetFileName(midiaInfo.Midia).Substring(0, 23));
                        });
                }
                else
                {
                    if (midiaInfo.TipoConteudo == TipoConteudo.NoticiaRSSTelaCheia || midiaInfo.TipoConteudo == TipoConteudo.NoticiaLocalTelaCheia)
                    {
                        midiaEncontrada = ObtemConteudo(midiaInfo.Programacao, midiaInfo.Zona).Find(
                        delegate(MidiaInfo obj)
                        {
                            return Path.GetFileName(obj.Midia).StartsWith(Path.GetFileName(midiaInfo.Midia).Substring(0, 15));
                        });
                    }
                    else
                    {
                        midiaEncontrada = ObtemConteudo(midiaInfo.Programacao, midiaInfo.Zona).Find(
                            delegate(MidiaInfo obj)
                            {
                                // Other types match when an existing name starts with the full new
                                // name, so the same file listed twice in a zone ends up as one
                                // entry.
                                return Path.GetFileName(obj.Midia).StartsWith(Path.GetFileName(midiaInfo.Midia));
                            });
                    }
                }

                if (midiaEncontrada != null)
                {
                    // Only these fields are copied. MidiaEstatica and MidiaUtilizada of the
                    // existing entry are kept.
                    midiaEncontrada.Midia = midiaInfo.Midia;
                    midiaEncontrada.TempoApresentacao = midiaInfo.TempoApresentacao;
                    midiaEncontrada.Zona = midiaInfo.Zona;
                    midiaEncontrada.Programacao = midiaInfo.Programacao;
                    midiaEncontrada.TipoConteudo = midiaInfo.TipoConteudo;
                    midiaEncontrada.Noticia = midiaInfo.Noticia;
                }
                else
                    ObtemConteudo(midiaInfo.Programacao, midiaInfo.Zona).Add(midiaInfo);
            }

        }
        /// <summary>
        /// Carrega a lista de mídias de Músicas
        /// </summary>
        private void RecarregaListaMusicas()
        {
            try
            {
                // Cleared before the existence check, so a missing music file leaves the music
                // list empty.
                tabelaMusicas.Clear();
                //Recarrega a programação se for habilitada
                String NovaMidias = ArquivoDadosMidiasMusica;
                if (File.Exists(NovaMidias))
                {
                    SinoticoController.Instancia.AdicionaNaFila("Recarregando listas de música");
                    if (GetInfoArquivo(NovaMidias).Length > 0)
                    {
                        using (DataSet dsMidias = new DataSet())
                        {
                            dsMidias.ReadXml(NovaMidias);
                            if (dsMidias.Tables.Count == 1)
                            {
                                foreach (DataRow row in dsMidias.Tables[0].Rows)
                                {
                                    String arquivo = CaminhoDados + row["MUS_ARQUIVO"];
                                    if (File.Exists(arquivo))
                                    {
                                        if (ValidaArquivoMidiaInfo(arquivo, TipoConteudo.MidiaListaDeMusica))
                                        {
                                            midiasAtivas.Add(arquivo);
                                            MidiaInfo midiaInfo = new MidiaInfo();
                                            midiaInfo.Midia = arquivo;
                                            midiaInfo.TempoApresentacao = Convert.ToInt32(row["MUS_TEMPO_APRESENTACAO"].ToString());
                                            // Music uses zone 0 and ObtemProximaMidiaDeMusica's
                                            // programme-0 cursor.
                                            midiaInfo.Zona = 0;
                                            midiaInfo.TipoConteudo = TipoConteudo.MidiaListaDeMusica;
                                            tabelaMusicas.Add(midiaInfo);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
        }
        /// <summary>
        /// Recarrega a informação de notícias
        /// </summary>
        /// <param name="existeNoticiaTelaCheia">Indica se existe notícia de tela cheia</param>
        private void RecarregaListaNoticia(ref Boolean existeNoticiaTelaCheia)
        {
            try
            {
                //Recarrega a programação, se alguma tiver sido alterada
                String NovaNoticias = ArquivoDadosNoticias;
                if (File.Exists(NovaNoticias))
                {
                    SinoticoController.Instancia.AdicionaNaFila("Recarregando as noticias (RSS e Previsão do Tempo) atualizadas");
                    if (GetInfoArquivo(NovaNoticias).Length > 0)
                    {
                        // The flag passed in is only ever set true here. Callers start it as
                        // false.
                        listaNoticias.Clear();
                        using (DataSet dsNoticias = new DataSet())
                        {
                            dsNoticias.ReadXml(NovaNoticias);
                            if (dsNoticias.Tables.Count == 1)
                            {
                                foreach (DataRow row in dsNoticias.Tables[0].Rows)
                                {
                                    NoticiasInfo noticia = new NoticiasInfo();
                                    noticia.Sequencia = Convert.ToInt32(row["SEQ_NOTICIA"].ToString());
                                    noticia.Tipo = Convert.ToInt32(row["TIPO"].ToString());
                                    noticia.Valor = row["VALOR"].ToString();
                                    noticia.Titulo = row["TITULO"].ToString();
                                    noticia.Imagem_Fundo = row["IMAGEM_FUNDO"].ToString();
                                    noticia.Velocidade = Convert.ToInt32(row["VELOCIDADE"].ToString());
                                    // Types 0 and 2 count as full-screen news. Types 1 and 3 are
                                    // the ones ObtemTextoScroll joins into the scroll text.
                                    if (noticia.Tipo == 0 || noticia.Tipo == 2)
                                        existeNoticiaTelaCheia = true;
                                    listaNoticias.Add(noticia);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
        }
        /// <summary>
        /// Recarrega os dados da tabela de preço
        /// </summary>
        private void RecarregaConfiguracaoTabela()
        {
            try
            {
                //Recarrega a programação, se alguma tiver sido alterada
                String NovaTabelas = ArquivoConfiguracaoTabela;
                if (File.Exists(NovaTabelas))
                {
                    SinoticoController.Instancia.AdicionaNaFila("Recarregando lista das configurações das tabelas de preço");
                    if (GetInfoArquivo(NovaTabelas).Length > 0)
                    {
                        // A bad row stops the loop and leaves the tables read up to that point.
                        tabelaPreco.Clear();
                        using (DataSet dsTabelaPreco = new DataSet())
                        {
                            dsTabelaPreco.ReadXml(NovaTabelas);
                            if (dsTabelaPreco.Tables.Count == 1)
                            {
                                foreach (DataRow row in dsTabelaPreco.Tables[0].Rows)
                                {
                                    TabelaPrecoInfo tabela = new TabelaPrecoInfo();
                                    tabela.Codigo = row["CODIGO"].ToString();
                                    tabela.Descricao = row["DESCRICAO"].ToString();
                                    tabela.ImagemFundo = row["IMAGEM_FUNDO"].ToString();
                                    tabela.NumeroColunas = Convert.ToInt32(row["NUMERO_COLUNAS"].ToString());
                                    tabela.Ordenacao = Convert.ToInt32(row["ORDENACAO"].ToString());
                                    tabela.DestacaPromocao = Convert.ToBoolean(row["DESTACA_PROMOCAO"].ToString());
                                    tabela.CorDestaque = Convert.ToInt32(row["COR_DESTAQUE"].ToString());
                                    tabela.CorPadrao = Convert.ToInt32(row["COR_PADRAO"].ToString());
                                    tabela.ExibePrecoPromocional = Convert.ToBoolean(row["EXIBE_PRECO_PROMOCIONAL"].ToString());
                                    tabela.NumeroLinhas = Convert.ToInt32(row["NUMERO_LINHAS"].ToString());
                                    tabelaPreco.Add(tabela);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
        }
        /// <summary>
        /// Recarrega a lista de itens das tabelas de preço
        /// </summary>
        private void RecarregaItensTabela()
        {
            try
            {
                //Recarrega a programação, se alguma tiver sido alterada
                String NovaTabelas = ArquivoItensTabela;
                if (File.Exists(NovaTabelas))
                {
                    SinoticoController.Instancia.AdicionaNaFila("Recarregando lista de itens das tabelas de preço");
                    if (GetInfoArquivo(NovaTabelas).Length > 0)
                    {
                        listaItemTabela.Clear();
                        using (DataSet dsTabelaPreco = new DataSet())
                        {
                            dsTabelaPreco.ReadXml(NovaTabelas);
                            if (dsTabelaPreco.Tables.Count == 1)
                            {
                                foreach (DataRow row in dsTabelaPreco.Tables[0].Rows)
                                {
                                    ItemInfo item = new ItemInfo();
                                    item.CodigoTabela = row["CODIGO_TABELA"].ToString();
                                    item.Sequencial = Convert.ToInt32(row["SEQUENCIAL"].ToString());
                                    // Dates and prices are parsed with the current culture, so the
                                    // file's formats must match the machine's.
                                    item.Data = Convert.ToDateTime(row["DATA"].ToString());
                                    item.Codigo = row["CODIGO_ITEM"].ToString();
                                    item.Descricao = row["DESCRICAO"].ToString();
                                    item.Preco = Convert.ToDecimal(row["PRECO"].ToString());
                                    item.Promocao = Convert.ToBoolean(row["PROMOCAO"].ToString());
                                    item.PrecoPromocao = Convert.ToDecimal(row["PRECO_PROMOCAO"].ToString());
                                    item.SequencialDepartamento = Convert.ToInt32(row["SEQUENCIAL_DEPARTAMENTO"].ToString());
                                    item.CodigoDepartamento = row["CODIGO_DEPARTAMENTO"].ToString();
                                    item.DescricaoDepartamento = row["DESCRICAO_DEPARTAMENTO"].ToString();
                                    item.Ordem = row["ORDEM"].ToString();
                                    item.PromocaoRetaguarda = Convert.ToBoolean(row["ITEM_PROMOCAO_RETAGUARDA"].ToString());
                                    listaItemTabela.Add(item);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
        }
        /// <summary>
        /// Descompacta o arquivo contendo os itens das tabelas
        /// </summary>
        private void DescompactaItensTabela()
        {
            try
            {
                String NovaTabelas = ArquivoZipItens;
                String DiretorioDestino = CaminhoDados;
                if (File.Exists(NovaTabelas))
                {
                    ZipUtil.UnZipFiles(NovaTabelas, DiretorioDestino, "EDS_MIT_ALNOLOR*", true, true, true, null);
                    SinoticoController.Instancia.AdicionaNaFila("Extraindo dados dos itens da tabela de Preço");
                }
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
        }

        /// <summary>
        /// Obter o arquivo aleatorio de imagem de background de previsão do tempo 
        /// </summary>
        private static string ObterImagemArquivoPrevisaoTempo(String arquivo)
        {
            //Caminho completo TEMPO_H_Z:2009090114290028:0a: #C00000: #FFFFFF :TEMPO_H_1255419721291.jpg:TempoEsperado.txt
            String[] retorno = arquivo.Split(';');
            // The value is split on ';' and field index 5 is taken as the image name relative to
            // the data folder. With fewer than six fields this throws.
            return String.Format(@"{0}{1}", CaminhoDados,retorno[5].Trim());
        }
        /// <summary>
        /// Obtem o arquivo da mídia
        /// </summary>
        /// <param name="row">Dados da linha</param>
        /// <returns>O caminho completo do arquivo</returns>
        static private String ObtemArquivoMidiaInfo(DataRow row)
        {
            String retorno = String.Empty;
            Boolean verExiste = false;
            Int32 numInt = Convert.ToInt32(row["LST_TIPO"]);
            TipoConteudo tipo = (TipoConteudo)(numInt);
            // Web links and weather values are returned as they are, with no existence check.
            if (tipo == TipoConteudo.ConteudoWEBLink || tipo == TipoConteudo.NoticiaPrevisaoTempo)
            {
                retorno = row["LST_ARQUIVO"].ToString();
            }
            else
            {
                if (tipo == TipoConteudo.ConteudoWEBLocal)
                {
                    // Code 7 and file "index.html" give "<data>\ConteudoWEB\7\CW7\index.html". The
                    // code folder is the one VerificaSeExisteArquivoZip extracts "CW7.zip" into.
                    retorno = String.Format(@"{0}\{1}\{2}{1}\{3}", CaminhoConteudoWEB, row["LST_CODIGO"], "CW", row["LST_ARQUIVO"]);
                    verExiste = true;
                }
                else
                {
                    retorno = CaminhoDados + row["LST_ARQUIVO"];
                    verExiste = true;
                }
            }
            if (verExiste)
            {
                // A missing local file becomes an empty name, which TrataMidia skips.
                if (!File.Exists(retorno))
                    retorno = String.Empty;
            }
            return retorno;
        }
        /// <summary>
        /// Verifica se o arquivo informado é válido
        /// </summary>
        /// <param name="arquivo">arquivo a verificar</param>
        /// <param name="tipo">Tipo do conteúdo</param>
        /// <returns>true se é compatível para exibição</returns>
        static private Boolean ValidaArquivoMidiaInfo(String arquivo, TipoConteudo tipo)
        {
            Boolean retorno = true;
            // Only the extension is checked, without regard to case. Web links and weather always
            // pass. Other extensions, such as .PNG or .JPEG, are rejected.
            if (tipo != TipoConteudo.ConteudoWEBLink && tipo != TipoConteudo.NoticiaPrevisaoTempo)
            {
                String extensao = GetInfoArquivo(arquivo).Extension.ToUpper();
                if (extensao == ".MP3" ||
                    extensao == ".WMV" ||
                    extensao == ".JPG" ||
                    extensao == ".BMP" ||
                    extensao == ".DIVX"||
                    extensao == ".MPEG"||
                    extensao == ".AVI" ||
                    extensao == ".MPG" ||
                    extensao == ".HTML" ||
                    extensao == ".HTM")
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
        /// Verifica se a mídia é estável desconsiderando o tempo de exibição, indicando se ela sempre deve ser colocada como ativa 
        /// e bloquear a alternância sempre na tela ignorando a lista de músicas ativas
        /// </summary>
        /// <param name="arquivo">arquivo a verificar</param>
        /// <param name="tipo">Tipo do conteúdo</param>
        /// <returns>true se este se comporta como midia estável para exibição</returns>
        static private Boolean VerificaSeMidiaEstavel(String arquivo, TipoConteudo tipo)
        {
            Boolean retorno = true;
            // Only .JPG and .BMP count as static.
            if (tipo != TipoConteudo.ConteudoWEBLink && tipo != TipoConteudo.NoticiaPrevisaoTempo)
            {
                String extensao = GetInfoArquivo(arquivo).Extension.ToUpper();
                if (extensao == ".JPG" ||
                    extensao == ".BMP")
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
        /// Caso tenha chegado algum dos arquivos críticos, retorna o tipo de atualização
        /// </summary>
        /// <returns>Retorna TipoAtualizacao.SEM_ATUALIZACAO se não tiver recebido nenhum arquivo</returns>
        private static TipoAtualizacao ArquivosRecebidos()
        {
            TipoAtualizacao retorno = TipoAtualizacao.SEM_ATUALIZACAO;
            // Price items are checked first, so with both files present only
            // ATUALIZACAO_ITEM_PRECO is reported.
            if (File.Exists(ArquivoZipItens))
                retorno = TipoAtualizacao.ATUALIZACAO_ITEM_PRECO;
            else if (File.Exists(ArquivoNoticias))
                retorno = TipoAtualizacao.ATUALIZACAO_NOTICIA;

            return retorno;
        }
        /// <summary>
        /// Verifica/carrega a programação
        /// </summary>        
        /// <param name="tipoAtualizacao">TipoAtualizacao.ATUALIZACAO_INTEGRAL / TipoAtualizacao.ATUALIZACAO_ITEM_PRECO</param>
        /// <param name="precisaManipularDadosDinamicos">Indica se deve atualizar dados dinâmicos da programação</param> 
        private void CarregaDadosProgramacao(TipoAtualizacao tipoAtualizacao, Boolean precisaManipularDadosDinamicos)
        {
            try
            {
                Boolean existeNoticiaTelaCheia = false;
                SinoticoController.Instancia.AdicionaNaFila("Carregando dados da Programação.");

                // The order of steps matters. Received .LST/.NOT files are promoted to .DAT and
                // zips are extracted before any reload reads them. News is loaded before image
                // generation and before TrataMidia looks up news values. The programme list is
                // rebuilt before media are attached to it. Media are reloaded before music,
                // because RecarregaListaMidias clears midiasAtivas and RecarregaListaMusicas then
                // adds to it.
                SinoticoController.Instancia.AdicionaNaFila("Verificando Atualizações");
                VerificaAtualizacaoAtualizador();
                VerificaNovaListaMidias();
                VerificaNovaListaMidiasMusica();
                VerificaNovaListaProgramacao();
                VerificaNovasNoticias();
                VerificaSeExisteArquivoZip();
                RecarregaListaNoticia(ref existeNoticiaTelaCheia);

                // Image regeneration runs only when called from the monitor. It runs for a full or
                // price update, or for a news update when full-screen news exist.
                // GerenciarGeracaoNoticiasTelaCheia does nothing without full-screen news.
                if (precisaManipularDadosDinamicos && (((tipoAtualizacao == TipoAtualizacao.ATUALIZACAO_INTEGRAL) || (tipoAtualizacao == TipoAtualizacao.ATUALIZACAO_ITEM_PRECO)) || ((tipoAtualizacao == TipoAtualizacao.ATUALIZACAO_NOTICIA) && existeNoticiaTelaCheia)))
                {
                    GerenciarGeracaoTabelaPreco(tipoAtualizacao);
                    GerenciarGeracaoNoticiasTelaCheia(existeNoticiaTelaCheia);
                }

                // Programmes are rebuilt only on a full update. Other updates reuse the existing
                // programme objects and merge media into them.
                if (tipoAtualizacao == TipoAtualizacao.ATUALIZACAO_INTEGRAL)
                    RecarregaListaProgramacao();

                RecarregaListaMidias();
                RecarregaListaMusicas();

                SinoticoController.Instancia.AdicionaNaFila("Trocando programação atual.");
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
        }
        /// <summary>
        /// Gerenciar a geração das telas de tabelas de preço
        /// </summary>
        private void GerenciarGeracaoTabelaPreco(TipoAtualizacao tipoAtualizacao)
        {
            //exclui tabelas antigas
            ExcluiTabelaPrecosAntigas();
            //carrega a configuração da tabela
            RecarregaConfiguracaoTabela();
            //descompacta os itens da tabela
            DescompactaItensTabela();
            // ControlaGeracaoDadosDinamicos must run before GeraTabelaPrecos. It decides whether
            // generated rows are applied to the manager's original list or to a restored copy of
            // it.
            RecarregaItensTabela();
            ControlaGeracaoDadosDinamicos(tipoAtualizacao);
            //gera as imagens referentes a cada tabela de preço
            GeraTabelaPrecos();
        }
        /// <summary>
        /// Gerenciar a geração das telas de Notícias de Tela Cheia
        /// </summary>
        /// <param name="existeNoticiaTelaCheia"></param>
        private void GerenciarGeracaoNoticiasTelaCheia(Boolean existeNoticiaTelaCheia)
        {
            if (existeNoticiaTelaCheia)
            {
                List<MidiaInfo> midiasNoticias = new List<MidiaInfo>();
                //exclui notícias antigas
                ExcluiNoticiasAntigas();
                //carrega as mídias de notícias
                CarregaMidiasNoticias(midiasNoticias);
                //gera as imagens referentes a cada notícia
                GeraNoticias(midiasNoticias);
            }
        }
        /// <summary>
        /// Carrega as Mídias de Notícias Tipo NOT (Notícias de Tela Cheia)
        /// Usado somente para gerar essas mesmas mídias dinâmicas (Só Imagens)
        /// </summary>
        /// <param name="midiasNoticias">MidiasNoticias</param>
        private void CarregaMidiasNoticias(List<MidiaInfo> midiasNoticias)
        {
            //Recarrega a programação se for habilitada
            String Midias = ArquivoDadosListaMidias;
            Int32 tipoInt = -1;
            if (File.Exists(Midias))
            {
                SinoticoController.Instancia.AdicionaNaFila("Lendo a lista de mídias com as noticias de tela cheia");
                if (GetInfoArquivo(Midias).Length > 0)
                {
                    using (DataSet dsMidias = new DataSet())
                    {
                        dsMidias.ReadXml(Midias);
                        if (dsMidias.Tables.Count == 1)
                        {
                            midiasNoticias.Clear();
                            for (int i = 0; i < dsMidias.Tables[0].Rows.Count; i++)
                            {
                                tipoInt = Convert.ToInt32(dsMidias.Tables[0].Rows[i]["LST_TIPO"].ToString());
                                // LST_TIPO 3 and 5 are taken as full-screen news.
                                if (tipoInt == 3 || tipoInt == 5)
                                {
                                    MidiaInfo midiaInfo = new MidiaInfo();
                                    // The ".NOT" suffix is stripped so the name matches the code
                                    // AtualizaListaMidias compares.
                                    midiaInfo.Midia = dsMidias.Tables[0].Rows[i]["LST_ARQUIVO"].ToString().Replace(".NOT", String.Empty);
                                    midiaInfo.TempoApresentacao = Convert.ToInt32(dsMidias.Tables[0].Rows[i]["LST_TEMPO_APRESENTACAO"].ToString());
                                    midiaInfo.Zona = Convert.ToInt32(dsMidias.Tables[0].Rows[i]["LST_ZONA"].ToString());
                                    midiaInfo.Programacao = Convert.ToInt32(dsMidias.Tables[0].Rows[i]["PRG_SEQUENCIA"].ToString());
                                    midiaInfo.TipoConteudo = (TipoConteudo)tipoInt;
                                    midiaInfo.Noticia = Convert.ToInt32(dsMidias.Tables[0].Rows[i]["SEQ_NOTICIA"].ToString());
                                    midiasNoticias.Add(midiaInfo);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Excluir todos os arquivos de tabela de preço gerado
        /// </summary>
        private void ExcluiTabelaPrecosAntigas()
        {
            try
            {
                // Deletes by the prefix that GeraImagensTabelaPreco uses. Any other file in the
                // data folder with that prefix is deleted too.
                String[] arquivos = Directory.GetFiles(CaminhoDados, "tabelaPreco_*");

                if (arquivos.Length > 0)
                {
                    SinoticoController.Instancia.AdicionaNaFila("Excluindo as tabelas de preço antigas");
                    for (int i = 0; i < arquivos.Length; i++)
                        File.Delete(arquivos[i]);
                }
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
        }
        /// <summary>
        /// Excluir todos os arquivos de notícia de tela cheia gerados
        /// </summary>
        private void ExcluiNoticiasAntigas()
        {
            try
            {
                String[] arquivos = Directory.GetFiles(CaminhoDados, "NOTICIA_*");

                if (arquivos.Length > 0)
                {
                    SinoticoController.Instancia.AdicionaNaFila("Excluindo as tabelas de preço antigas");
                    for (int i = 0; i < arquivos.Length; i++)
                        File.Delete(arquivos[i]);
                }
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
        }
        /// <summary>
        /// Controlar os arquivos dinâmicos e gera-los quando necessário/ Criar um back do arquivo criado pelo Manager
        /// </summary>
        /// <param name="tipoAtualizacao">Tipo de atualização</param>
        private void ControlaGeracaoDadosDinamicos(TipoAtualizacao tipoAtualizacao)
        {
            // On a full update, the fresh MIDIAS.DAT from the manager is saved as MIDIAS_ORI.LST.
            // On other updates MIDIAS.DAT is rebuilt from that copy, which drops the rows added by
            // earlier generation before the new images are listed. The non-full path therefore
            // requires a copy made by an earlier full update.
            if (tipoAtualizacao == TipoAtualizacao.ATUALIZACAO_INTEGRAL)
            {
                //Verifica se existe o arquivo de midias e faz o backup (OS arquivos seguintes, msgs dinamicas, serão carregadas em cima desse backup)
                if (File.Exists(ArquivoDadosListaMidias))
                    File.Copy(ArquivoDadosListaMidias, ArquivoMidiasOrigem, true);
            }
            else
            {
                File.Delete(ArquivoDadosListaMidias);
                File.Copy(ArquivoMidiasOrigem, ArquivoDadosListaMidias, true);
            }
        }
        /// <summary>
        /// Gera o arquivo das tabelas de preços
        /// </summary>
        private void GeraTabelaPrecos()
        {
            List<String> arquivosTabela = new List<string>();
            // Each table makes one AtualizaListaMidias call, and each call rewrites MIDIAS.DAT.
            foreach (TabelaPrecoInfo tabela in tabelaPreco)
            {
                arquivosTabela.Clear();
                arquivosTabela = GeraImagensTabela(tabela, CaminhoDados);
                AtualizaListaMidias(arquivosTabela, tabela.Codigo, TipoConteudo.TabelaPreco);
            }
        }
        /// <summary>
        /// Gera noticias de tela cheia
        /// </summary>
        /// <param name="midiasNoticias">midiasNoticias</param>
        private void GeraNoticias(List<MidiaInfo> midiasNoticias)
        {
            List<String> arquivosTelaCheia = new List<string>();
            try
            {
                foreach (MidiaInfo midia in midiasNoticias)
                {
                    arquivosTelaCheia.Clear();
                    arquivosTelaCheia = GeraNoticiasTelaCheia(midia, CaminhoDados);
                    AtualizaListaMidias(arquivosTelaCheia, midia.Midia, midia.TipoConteudo);
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }
        /// <summary>
        /// Gera notícia de tela cheia
        /// </summary>
        /// <param name="midia">Dados da notícia</param>
        /// <param name="workFolder">Caminho</param>
        /// <returns>Informação sobre o arquivo dinâmico gerado</returns>
        private List<String> GeraNoticiasTelaCheia(MidiaInfo midia, String workFolder)
        {
            List<NoticiasInfo> noticiasMidia = new List<NoticiasInfo>();
            List<String> arquivos;
            try
            {
                foreach (NoticiasInfo n in listaNoticias)
                {
                    if (n.Sequencia == midia.Noticia)
                        noticiasMidia.Add(n);
                }
                arquivos = GeraImagensNoticias(noticiasMidia, workFolder);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                return null;
            }
            return arquivos;
        }
        /// <summary>
        /// Gera a imagem da tela cheia
        /// </summary>
        /// <param name="noticiasMidia"></param>
        /// <param name="CaminhoDados"></param>
        /// <returns></returns>
        private List<String> GeraImagensNoticias(List<NoticiasInfo> noticiasMidia, String CaminhoDados)
        {
            String arquivoOrigem = String.Empty;
            String arquivoDestino = String.Empty;
            Int32 contaArquivo = 0;
            List<String> arquivos = new List<String>();
            //Insere a imagem de fundo no método
            using (Image myImage = Image.FromFile(FuncoesGerais.CaminhoNativo(CaminhoDados + noticiasMidia[0].Imagem_Fundo)))
            {
                foreach (NoticiasInfo nMidia in noticiasMidia)
                {
                    arquivoOrigem = String.Empty;
                    arquivoDestino = String.Empty;
                    contaArquivo++;

                    arquivoOrigem = String.Format("NOTICIA_S{0}_P{1}_{2}", nMidia.Sequencia.ToString("00"), contaArquivo.ToString("00"), GetInfoDataAtual());
                    arquivoDestino = CaminhoDados + arquivoOrigem;
                    arquivoDestino = FuncoesGerais.RetiraAcentosString(arquivoDestino) + ".JPG";

                    // A fresh bitmap per news item, so each page starts from the clean background.
                    using (Bitmap MyBitmap = new Bitmap(myImage))
                    {
                        using (Graphics Canvas = Graphics.FromImage(MyBitmap))
                        {
                            try
                            {
                                NoticiaController.GeraImagem(nMidia, MyBitmap, Canvas);
                                //Grava a imagem final como um JPG
                                MyBitmap.Save(FuncoesGerais.CaminhoNativo(arquivoDestino), ImageFormat.Jpeg);
                            }
                            catch (Exception ex)
                            {
                                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, "Erro: " + ex.Message);
                            }
                            arquivoOrigem += ".JPG";
                            arquivos.Add(arquivoOrigem);
                        }
                    }
                }
            }
            return arquivos;
        }
        /// <summary>
        /// Atualiza dados referente a geração da tela de preços dinâmica
        /// </summary>
        /// <param name="arquivos">Dados da tabela gerada</param>
        /// <param name="codigo">Código da tabela</param>
        /// <param name="tipoConteudo">tipo de tabela</param>
        private void AtualizaListaMidias(List<String> arquivos, String codigo, TipoConteudo tipoConteudo)
        {
            String Midias = ArquivoDadosListaMidias;
            String codigoTabela = String.Empty;
            String ext = String.Empty;
            Int32 tipoint = -1;
            // ".TAB" for price tables and ".NOT" for news is stripped from LST_ARQUIVO before
            // comparing with codigo.
            if (tipoConteudo == TipoConteudo.TabelaPreco)
                ext = ".TAB";
            else
                ext = ".NOT";

            if (File.Exists(Midias))
            {
                SinoticoController.Instancia.AdicionaNaFila("Atualizando a lista de mídias com os dados dinâmicos gerados (Tabela de Preço ou Noticias de Tela Cheia)");
                if (GetInfoArquivo(Midias).Length > 0)
                {
                    using (DataSet dsMidias = new DataSet())
                    {
                        dsMidias.ReadXml(Midias);
                        if (dsMidias.Tables.Count == 1)
                        {
                            MidiaInfo midia = new MidiaInfo();
                            for (int i = 0; i < dsMidias.Tables[0].Rows.Count; i++)
                            {
                                //Exclui as midias de tabela antigas
                                codigoTabela = dsMidias.Tables[0].Rows[i]["LST_ARQUIVO"].ToString().Replace(ext, String.Empty);
                                tipoint = Convert.ToInt32(dsMidias.Tables[0].Rows[i]["LST_TIPO"].ToString());
                                // Only the first matching row is expanded. Its file becomes the
                                // first generated image. Each further image gets a copy of the
                                // row's settings, inserted at index j of the table rather than
                                // next to the row. With 3 images and the match at index 10, rows
                                // are inserted at 1 and 2 and the original moves to 12.
                                if (tipoint == (int)tipoConteudo && codigoTabela.Trim() == codigo)
                                {
                                    //Pega os dados da midia
                                    midia.TempoApresentacao = Convert.ToInt32(dsMidias.Tables[0].Rows[i]["LST_TEMPO_APRESENTACAO"].ToString());
                                    midia.Zona = Convert.ToInt32(dsMidias.Tables[0].Rows[i]["LST_ZONA"].ToString());
                                    midia.Programacao = Convert.ToInt32(dsMidias.Tables[0].Rows[i]["PRG_SEQUENCIA"].ToString());
                                    midia.TipoConteudo = (TipoConteudo)tipoint;
                                    if (dsMidias.Tables[0].Rows[i]["SEQ_NOTICIA"].ToString() != "")
                                        midia.Noticia = Convert.ToInt32(dsMidias.Tables[0].Rows[i]["SEQ_NOTICIA"].ToString());
                                    else
                                        midia.Noticia = -1;
                                    //Copia os dados da midia para as novas midias
                                    for (int j = 0; j < arquivos.Count; j++)
                                    {
                                        // With no generated images the loop does nothing and the
                                        // row keeps its ".TAB" name, which ValidaArquivoMidiaInfo
                                        // later rejects by extension.
                                        if (j == 0)
                                            dsMidias.Tables[0].Rows[i]["LST_ARQUIVO"] = arquivos[j];
                                        else
                                        {
                                            DataRow row = dsMidias.Tables[0].NewRow();
                                            row["LST_ARQUIVO"] = arquivos[j];
                                            row["LST_TEMPO_APRESENTACAO"] = midia.TempoApresentacao;
                                            row["LST_ZONA"] = midia.Zona;
                                            row["PRG_SEQUENCIA"] = midia.Programacao;
                                            row["LST_TIPO"] = Convert.ToInt32(midia.TipoConteudo);
                                            row["SEQ_NOTICIA"] = midia.Noticia;
                                            dsMidias.Tables[0].Rows.InsertAt(row, j);
                                        }
                                    }
                                    break;
                                }
                            }
                            // Written back even when no row matched.
                            dsMidias.WriteXml(Midias);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gera a tabela de preços
        /// </summary>
        /// <param name="tabela">Dados para a tabela</param>
        /// <param name="workFolder">path para salvar a tabela</param>
        /// <returns>Retorna o nome do arquivo gerado</returns>
        private List<String> GeraImagensTabela(TabelaPrecoInfo tabela, String workFolder)
        {
            List<ItemInfo> itensTabela = new List<ItemInfo>();
            Int32 tipoTabela = -1;
            try
            {
                foreach (ItemInfo item in listaItemTabela)
                {
                    // CodigoTabela and Ordem are parallel comma lists. The position found in
                    // CodigoTabela selects the matching entry in Ordem.
                    String[] itensCodigoTabela = item.CodigoTabela.Split(',');
                    String[] itensOrdem = item.Ordem.Split(',');
                    Int32 posicao = 0;
                    if (FuncoesGerais.ProcurarEmArray(itensCodigoTabela, tabela.Codigo, ref posicao))
                    {
                        // Cloned because one item can appear in several tables with different
                        // order values.
                        ItemInfo itemOrdenacao = (ItemInfo)item.Clone();
                        itemOrdenacao.OrdemParaOrdenacao = Convert.ToInt32(itensOrdem[posicao].ToString());
                        itensTabela.Add(itemOrdenacao);
                    }
                }

                // Types: 1 for one column, 2 for one column with the promotional price, 3 for any
                // other column count.
                if (tabela.NumeroColunas == 1)
                {
                    if (tabela.ExibePrecoPromocional)
                        tipoTabela = 2;
                    else
                        tipoTabela = 1;
                }
                else
                {
                    tipoTabela = 3;
                }

                RealizaOrdenacaoItens(tabela.Ordenacao, itensTabela, tipoTabela);
                return GeraImagensTabelaPreco(tabela, itensTabela, workFolder, tipoTabela);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Realiza a ordenação dos itens das tabelas
        /// </summary>
        /// <param name="ordenacao">Tipo de ordenação</param>
        /// <param name="itensTabela">Itens de tabela</param>
        /// <param name="tipoTabela">Tipo de tabela</param>
        private void RealizaOrdenacaoItens(Int32 ordenacao, List<ItemInfo> itensTabela, Int32 tipoTabela)
        {
            // 0 sorts by code, 1 by description, 2 by effective price, and anything else by the
            // per-table order. Codes compare as strings, so "10" sorts before "9".
            if (ordenacao == 0)
            {
                itensTabela.Sort(delegate(ItemInfo l1, ItemInfo l2)
                {
                    return l1.Codigo.CompareTo(l2.Codigo);
                });
            }
            else if (ordenacao == 1)
            {
                itensTabela.Sort(delegate(ItemInfo l1, ItemInfo l2)
                {
                    return l1.Descricao.CompareTo(l2.Descricao);
                });
            }
            else if (ordenacao == 2)
            {
                // PrecoOrdenacao must be filled before sorting by price.
                TrataRegraPrecoVigente(itensTabela, tipoTabela);

                itensTabela.Sort(delegate(ItemInfo l1, ItemInfo l2)
                {
                    return l1.PrecoOrdenacao.CompareTo(l2.PrecoOrdenacao);
                });
            }
            else
            {
                itensTabela.Sort(delegate(ItemInfo l1, ItemInfo l2)
                {
                    return l1.OrdemParaOrdenacao.CompareTo(l2.OrdemParaOrdenacao);
                });
            }
        }
        /// <summary>
        /// Realiza o tratamento na tabela de preço referente a DUPLO PRECO
        /// </summary>
        /// <param name="itensTabela">Itens de tabela</param>
        /// <param name="tipoTabela">Tipo de tabela</param>
        private void TrataRegraPrecoVigente(List<ItemInfo> itensTabela, Int32 tipoTabela)
        {            
          for (int i = 0; i < itensTabela.Count; i++)
                {                    
                    // Types 1 and 3 sort by the promotional price only for a promotion without
                    // PromocaoRetaguarda. Type 2 uses it only with PromocaoRetaguarda. Both match
                    // the price DefineDadosDesenho shows as precoItem.
                    if (tipoTabela == 3 || tipoTabela == 1)
                    {
                        // 1 ITEM COM 3 COLUNAS ou 1 ITEM COM 1 COLUNA
                        // caso o preco promocional vigente eh o de retaguarda ou esta em promocao
                        if (itensTabela[i].Promocao && !itensTabela[i].PromocaoRetaguarda)
                            itensTabela[i].PrecoOrdenacao = Convert.ToDouble(PrecoValido(itensTabela[i].PrecoPromocao));
                        else                            
                            itensTabela[i].PrecoOrdenacao = Convert.ToDouble(PrecoValido(itensTabela[i].Preco));

                    }
                    else
                    {
                        // 2 ITENS E 1 ITEM COM 2 COLUNAS
                        if (itensTabela[i].Promocao)
                        {
                            //Caso o item esteja em promocao retaguarda, o valor do preco de promocao eh o de retaguarda
                            if (itensTabela[i].PromocaoRetaguarda)
                            {
                                itensTabela[i].PrecoOrdenacao = Convert.ToDouble(PrecoValido(itensTabela[i].PrecoPromocao));
                            }
                            else
                            {
                                itensTabela[i].PrecoOrdenacao = Convert.ToDouble(PrecoValido(itensTabela[i].Preco));
                            }
                        }
                        else
                        {
                            itensTabela[i].PrecoOrdenacao = Convert.ToDouble(PrecoValido(itensTabela[i].Preco));
                        }
                    }
                }
        }
        /// <summary>
        /// Gera as imagens da tabela de preço preenchendo-a passo a passo
        /// </summary>
        /// <param name="tabela">Dados da tabela de preço</param>
        /// <param name="ItensTabela">Itens da tabela</param>
        /// <param name="workFolder">Caminho a gravar</param>
        /// <param name="tipoTabela">tipo da tabla</param>
        /// <returns>Informação sobre as telas geradas</returns>
        private List<String> GeraImagensTabelaPreco(TabelaPrecoInfo tabela, List<ItemInfo> ItensTabela, String workFolder, Int32 tipoTabela)
        {
            List<String> imagensGeradas = new List<string>();
            //variáveis auxiliares para percorrer os itens a serem preenchidos e para montar cada página de acordo com o conteiná do departamento
            Int32 contador = -1;
            Int32 contaColunaLista = -1;
            Int32 departamento = -1;
            Int32 posicao = 0;
            Int32 ContaArquivo = 0;
            // ConfiguracaoTabela is static, so the row count is shared by the drawing code and set
            // per table here.
            ConfiguracaoTabela.NumeroLinhas = tabela.NumeroLinhas;
            // With no items this only logs and an empty list is returned.
            if (ItensTabela.Count == 0)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, String.Format("Não há itens associados a tabela de preço: {0} - {1}", tabela.Codigo, tabela.Descricao));
            }
            // A page ends on a department change or after NumeroLinhas rows. For type 3 the first
            // column fills, then a second column of up to NumeroLinhas, so with NumeroLinhas 10 a
            // page holds 20 items.
            while (posicao < ItensTabela.Count)
            {
                departamento = ItensTabela[posicao].SequencialDepartamento;
                contador = 1;
                contaColunaLista = 1;
                ContaArquivo++;
                // The table code plus 1 appears in the name, so table code 4, page 2 gives
                // "tabelaPreco_T000005_P02_<timestamp>.JPG". A non-numeric code throws here.
                String arquivoOrigem = String.Format("tabelaPreco_T{0:000000}_P{1:00}_{2}", Convert.ToInt32(tabela.Codigo) + 1, ContaArquivo, GetInfoDataAtual());
                String arquivoDestino = workFolder + arquivoOrigem;
                arquivoDestino = FuncoesGerais.RetiraAcentosString(arquivoDestino) + ".JPG";
                Point pontocoluna = new Point();
                Point pontoCodigo = new Point();
                Point pontoDescricao = new Point();
                Point pontoPromocao = new Point();
                Point pontoPreco = new Point();
                // Points are reset for each page, and DesenhaTabela advances them by
                // NumPixelsEntreLinhas per row.
                VerificaPosicoesImagens(ref pontocoluna, ref  pontoCodigo, ref pontoDescricao, ref  pontoPromocao, ref  pontoPreco, tipoTabela);

                // The background image is opened for each page and must exist in the work folder.
                using (Image myImage = Image.FromFile(FuncoesGerais.CaminhoNativo(workFolder + tabela.ImagemFundo)))
                {
                    using (Bitmap MyBitmap = new Bitmap(myImage))
                    {
                        using (Graphics graphicImage = Graphics.FromImage(MyBitmap))
                        {
                            graphicImage.DrawString(ItensTabela[posicao].DescricaoDepartamento, ConfiguracaoTabela.FonteDepartamento, Brushes.White, ConfiguracaoTabela.LocalizacaoTextoDepartamento);
                            while (posicao < ItensTabela.Count && departamento == ItensTabela[posicao].SequencialDepartamento && contador <= tabela.NumeroLinhas)
                            {
                                DesenhaTabela(tabela, ItensTabela, graphicImage, ref posicao, ref pontocoluna, ref  pontoCodigo, ref  pontoDescricao, ref  pontoPromocao, ref  pontoPreco, ref contaColunaLista, tipoTabela);
                                posicao++;
                                contador++;

                                // Moving to the second column resets the row counter once. The
                                // next overflow ends the page.
                                if (tipoTabela == 3)//2 colunas
                                {
                                    //quebra de linha
                                    if (contador > tabela.NumeroLinhas && contaColunaLista == 1)
                                    {
                                        contaColunaLista++;
                                        pontocoluna.X = ConfiguracaoTabela.PosicaoDadosX_2L_C2;
                                        pontocoluna.Y = ConfiguracaoTabela.PosicaoInicialY;
                                        pontoPreco.X = ConfiguracaoTabela.PosicaoPrecoX_2L_C2;
                                        pontoPreco.Y = ConfiguracaoTabela.PosicaoInicialY;
                                        contador = 1;
                                    }
                                }
                            }//while
                            MyBitmap.Save(FuncoesGerais.CaminhoNativo(arquivoDestino), ImageFormat.Jpeg);
                            arquivoOrigem += ".JPG";
                            imagensGeradas.Add(arquivoOrigem);
                            graphicImage.Flush();
                            graphicImage.Dispose();
                        }
                    }
                }
            }
            GC.Collect();
            return imagensGeradas;
        }
        /// <summary>
        /// Verifica as posições dos itens a preencher da tabela dependendo do tipo da tabela. 
        /// </summary>
        /// <param name="ponto">Localização 1</param>
        /// <param name="pontoCodigo">Localização 2</param>
        /// <param name="pontoDescricao">Localização 3</param>
        /// <param name="pontoPromocao">Localização 4</param>
        /// <param name="pontoPreco">Localização 5</param>
        /// <param name="tipoTabela"> Tipo de tabela</param>
        private void VerificaPosicoesImagens(ref Point ponto, ref Point pontoCodigo, ref Point pontoDescricao, ref Point pontoPromocao, ref Point pontoPreco, Int32 tipoTabela)
        {
            // Only the points each type uses are set. The others keep their previous values.
            if (tipoTabela == 1)//1 item 1 coluna
            {
                pontoCodigo = new Point(ConfiguracaoTabela.PosicaoCodigoX_1L, ConfiguracaoTabela.PosicaoInicialCodigoY);
                pontoDescricao = new Point(ConfiguracaoTabela.PosicaoDescricaoX_1L, ConfiguracaoTabela.PosicaoInicialY);
                pontoPreco = new Point(ConfiguracaoTabela.PosicaoPrecoX_1L, ConfiguracaoTabela.PosicaoInicialPrecoY);
            }
            else if (tipoTabela == 2) //1 item promoção 1 coluna
            {
                pontoDescricao = new Point(ConfiguracaoTabela.PosicaoDescricaoPromoX_1L, ConfiguracaoTabela.PosicaoInicialY);
                pontoPreco = new Point(ConfiguracaoTabela.PosicaoPrecoPromoX_1L, ConfiguracaoTabela.PosicaoInicialPrecoY);
                pontoPromocao = new Point(ConfiguracaoTabela.PosicaoPromocaoPromoX_1L, ConfiguracaoTabela.PosicaoInicialPrecoY);
            }
            else//2 itens 2 colunas ou 1 item com 2 colunas
            {
                ponto = new Point(ConfiguracaoTabela.PosicaoDadosX_2L_C1, ConfiguracaoTabela.PosicaoInicialY);
                pontoPreco = new Point(ConfiguracaoTabela.PosicaoPrecoX_2L_C1, ConfiguracaoTabela.PosicaoInicialPrecoY);
            }
        }
        /// <summary>
        /// Realiza a formatação que será apresentada no preço
        /// </summary>
        /// <param name="preco"> valor a ser verificado</param>
        /// <returns> Retorna o preço tratado</returns>
        private String PrecoValido(decimal preco)
        {
            String retorno;
            // Non-positive prices print as "-". Positive ones get two decimals with the current
            // culture's separator, e.g. 3.5 gives "3.50" or "3,50".
            if (preco > 0)
                retorno = String.Format("{0:0.00}", preco);
            else
                retorno = "-";
            return retorno;
        }
        /// <summary>
        /// Desenha a tabela de preço passo a passo
        /// </summary>
        /// <param name="tabela">Tabela de preço</param>
        /// <param name="ItensTabela">Itens da tabela</param>
        /// <param name="graphicImage">Desenho a ser processado</param>
        /// <param name="posicao">Posição do item a ser desenhado</param>
        /// <param name="ponto">Posição na tela</param>
        /// <param name="pontoCodigo">Posição na tela</param>
        /// <param name="pontoDescricao">Posição na tela</param>
        /// <param name="pontoPromocao">Posição na tela</param>
        /// <param name="pontoPreco">Posição na tela</param>
        /// <param name="colunaLista">Parâmetros</param>
        /// <param name="tipoTabela">Tipo da tabela</param>
        private void DesenhaTabela(TabelaPrecoInfo tabela, List<ItemInfo> ItensTabela, Graphics graphicImage, ref Int32 posicao, ref Point ponto, ref Point pontoCodigo, ref Point pontoDescricao, ref Point pontoPromocao, ref Point pontoPreco, ref Int32 colunaLista, Int32 tipoTabela)
        {
            // Codes are left-padded to 6, so "42" becomes "000042". Only type 1 draws them.
            String codigo = ItensTabela[posicao].Codigo.PadLeft(6, '0');
            String descricao = ItensTabela[posicao].Descricao;
            String preco_item = "-";
            String promocao = "-";
            String descProdPreco = String.Format("{0}", ItensTabela[posicao].Descricao);
            Color corTexto = new Color();
            Font fontePreco = ConfiguracaoTabela.FontePrecoItem;
            // Colour, price text and promotion text come from DefineDadosDesenho. promocao stays
            // "-" unless that method sets it.
            DefineDadosDesenho(tabela, ItensTabela, ref corTexto, ref fontePreco, ref preco_item, ref promocao, ref posicao, tipoTabela);

            // Prices are right-aligned: X is the column's right edge minus the measured text
            // width.
            if (tipoTabela == 3)//2 Itens 2 colunas
            {
                if (ItensTabela[posicao].Promocao)
                    graphicImage.DrawString(descProdPreco, ConfiguracaoTabela.FonteDescricaoItem, new SolidBrush(corTexto), ponto);
                else
                    graphicImage.DrawString(descProdPreco, ConfiguracaoTabela.FonteDescricaoItem, new SolidBrush(corTexto), ponto);


                //caso esteja em promoção, o preco aparece em fonta maior.
                if (colunaLista == 1)
                    pontoPreco.X = ConfiguracaoTabela.PosicaoPrecoX_2L_C1 - (int)graphicImage.MeasureString(preco_item, fontePreco).Width;
                else
                    pontoPreco.X = ConfiguracaoTabela.PosicaoPrecoX_2L_C2 - (int)graphicImage.MeasureString(preco_item, fontePreco).Width;

                graphicImage.DrawString(preco_item, fontePreco, new SolidBrush(corTexto), pontoPreco);
                ponto.Y += ConfiguracaoTabela.NumPixelsEntreLinhas;
                pontoPreco.Y += ConfiguracaoTabela.NumPixelsEntreLinhas;
            }
            else
            {
                // Type 1 right-aligns the price against PosicaoPrecoX_1L. Type 2 right-aligns both
                // values against their own edges.
                if (tipoTabela == 1)//1 item 1 Coluna
                {
                    pontoPreco.X = ConfiguracaoTabela.PosicaoPrecoX_1L - (int)graphicImage.MeasureString(preco_item, fontePreco).Width;
                    graphicImage.DrawString(codigo, ConfiguracaoTabela.FonteCodigoItem, new SolidBrush(corTexto), pontoCodigo);
                    graphicImage.DrawString(descricao, ConfiguracaoTabela.FonteDescricaoItem, new SolidBrush(corTexto), pontoDescricao);
                    graphicImage.DrawString(preco_item, fontePreco, new SolidBrush(corTexto), pontoPreco);
                    pontoDescricao.Y += ConfiguracaoTabela.NumPixelsEntreLinhas;
                    pontoCodigo.Y += ConfiguracaoTabela.NumPixelsEntreLinhas;
                    pontoPreco.Y += ConfiguracaoTabela.NumPixelsEntreLinhas;
                }
                else
                {
                    //1 item 1 coluna com promoção
                    pontoPreco.X = ConfiguracaoTabela.PosicaoPrecoPromoX_1L - (int)graphicImage.MeasureString(preco_item, ConfiguracaoTabela.FontePrecoItem).Width;
                    pontoPromocao.X = ConfiguracaoTabela.PosicaoPromocaoPromoX_1L - (int)graphicImage.MeasureString(promocao, ConfiguracaoTabela.FontePrecoItemComPromocao).Width;
                    graphicImage.DrawString(descricao, ConfiguracaoTabela.FonteDescricaoItem, new SolidBrush(corTexto), pontoDescricao);
                    graphicImage.DrawString(preco_item, ConfiguracaoTabela.FontePrecoItem, new SolidBrush(corTexto), pontoPreco);
                    graphicImage.DrawString(promocao, ConfiguracaoTabela.FontePrecoItemComPromocao, new SolidBrush(corTexto), pontoPromocao);
                    pontoDescricao.Y += ConfiguracaoTabela.NumPixelsEntreLinhas;
                    pontoPreco.Y += ConfiguracaoTabela.NumPixelsEntreLinhas;
                    pontoPromocao.Y += ConfiguracaoTabela.NumPixelsEntreLinhas;
                }
            }
        }
        /// <summary>
        /// Método para preencher os dados da tabela
        /// </summary>
        /// <param name="tabela">dados a preencher</param>
        /// <param name="ItensTabela">Itens da tabela</param>
        /// <param name="cor">Cor do texto</param>
        /// <param name="fontePreco">Fonte do preço</param>
        /// <param name="precoItem">preço do item</param>
        /// <param name="promocaoItem">Promoção do item</param>
        /// <param name="posicao">Posição da posição da lista</param>
        /// <param name="tipoTabela">Tipo da tabela</param>
        private void DefineDadosDesenho(TabelaPrecoInfo tabela, List<ItemInfo> ItensTabela, ref Color cor, ref Font fontePreco, ref String precoItem, ref String promocaoItem, ref Int32 posicao, Int32 tipoTabela)
        {
            //cor padrão preto
            //1 iten 3 colunas  
            if (tipoTabela == 3 || tipoTabela == 1)
            {
                // For types 1 and 3, any promotion gets the highlight colour and the larger font.
                // The promotional price is shown only without PromocaoRetaguarda.
                cor = Color.FromArgb(tabela.CorPadrao);
                fontePreco = ConfiguracaoTabela.FontePrecoItem;

                if (ItensTabela[posicao].Promocao && !ItensTabela[posicao].PromocaoRetaguarda)
                {
                    precoItem = PrecoValido(ItensTabela[posicao].PrecoPromocao);
                }
                else
                {
                    precoItem = PrecoValido(ItensTabela[posicao].Preco);
                }

                //calcula o preco de acordo com o tipo da tabela.
                if (ItensTabela[posicao].Promocao)
                {
                    cor = Color.FromArgb(tabela.CorDestaque); // cor de promocao do tipo tabela.
                    fontePreco = ConfiguracaoTabela.FontePrecoItemComPromocao;
                }
            }
            else
                //Tabela de preço de (2 colunas) ou ( 1 item 2 colunas )
                if (ItensTabela[posicao].Promocao)
                {
                    //cor de promocao na tabela
                    cor = Color.FromArgb(tabela.CorDestaque);
                    //se é uma promoço retaguarde o preo de propoção eh o preço de venda
                    if (ItensTabela[posicao].PromocaoRetaguarda)
                    {
                        // For type 2 with PromocaoRetaguarda the values swap: PrecoPromocao goes
                        // in the price column and Preco in the promotion column.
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
        /// <summary>
        /// Retorna a data atual
        /// </summary>
        /// <returns>A data formatada</returns>
        private static String GetInfoDataAtual()
        {
            // Fourteen digits, year to second. Names generated in the same second differ only by
            // page number.
            String dataAtual = String.Format("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}",
                DateTime.Now.Year,
                DateTime.Now.Month,
                DateTime.Now.Day,
                DateTime.Now.Hour,
                DateTime.Now.Minute,
                DateTime.Now.Second);
            return dataAtual;
        }
        /// <summary>
        /// Verifica se chegou algum arquivo ZIP do manager 
        /// e realiza a extração do mesmo (Normalmente contentdo de HTML5)
        /// </summary>
        private void VerificaSeExisteArquivoZip()
        {
            String[] arquivosZip = Directory.GetFiles(CaminhoDados, "*.zip");
            foreach (String arquivoZip in arquivosZip)
            {
                if (!Directory.Exists(CaminhoConteudoWEB))
                    Directory.CreateDirectory(CaminhoConteudoWEB);

                String resumoNomeArquivo = GetInfoArquivo(arquivoZip).Name;
                // "CW7.zip" becomes folder name "7".
                resumoNomeArquivo = resumoNomeArquivo.Replace("CW", "").Replace(".ZIP".ToLower(), "");
                String diretorioDestino = String.Format(@"{0}\{1}", CaminhoConteudoWEB, resumoNomeArquivo);
                // An existing folder is deleted first so files from a previous package do not
                // remain.
                if (Directory.Exists(diretorioDestino))
                    Directory.Delete(diretorioDestino, true);
                ZipUtil.UnZipFiles(arquivoZip, diretorioDestino, String.Empty, false, true, true, null);
            }
        }
        /// <summary>
        /// Verifica se foi solicitada uma troca de senha para o protocolo FTP
        /// através do MITManager
        /// </summary>
        /// <param name="novaSenha">se retornar true, este argumento contém a nova senha.</param>
        /// <returns>Retorna true caso seja peciso trocar a senha ou false caso contrário</returns>
        private bool VerificaTrocaDeSenha(out string novaSenha)
        {
            // Honoured only when the column exists and is true. AtualizaArquivoStatus clears it
            // after a successful save, so the change applies once.
            bool retorno = false;
            novaSenha = null;

            DataSet ds = CarregaArquivoStatus();

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];

                if (dr.Table.Columns.Contains("STS_EFETUAR_TROCA_SENHA") && Convert.ToBoolean(dr["STS_EFETUAR_TROCA_SENHA"]))
                {
                    novaSenha = dr["STS_SENHA"].ToString();
                    retorno = true;
                }
            }

            return retorno;
        }
        /// <summary>
        /// Retira a informação de troca de senha no arquivo de status
        /// para que a alteração da senha seja feita apenas uma vez
        /// </summary>        
        /// <returns>true se conseguiu atualizar o arquivo de status</returns>
        private static bool AtualizaArquivoStatus()
        {
            // Clears STS_EFETUAR_TROCA_SENHA so VerificaTrocaDeSenha stops returning true.
            bool retorno = false;

            DataSet ds = CarregaArquivoStatus();

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];

                if (dr.Table.Columns.Contains("STS_EFETUAR_TROCA_SENHA"))
                {
                    dr["STS_EFETUAR_TROCA_SENHA"] = false;
                    //Salva o arquivo
                    if (Monitor.TryEnter(lockerArqStatus, MitController.CONSTANTES.TIMEOUT_MONITOR_LOCK))
                    {
                        try
                        {
                            ds.WriteXml(ArquivoStatus);
                        }
                        finally
                        {
                            Monitor.Exit(lockerArqStatus);
                        }
                    }
                    else
                    {
                        LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, String.Format(MitController.CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "lockerStatus"));
                    }
                    retorno = true;
                }
            }

            return retorno;
        }
        /// <summary>
        /// Verifica se chegou novos arquivos e atualiza a lista
        /// </summary>
        private void VerificaNovosArquivos()
        {
            TipoAtualizacao tipoAtualizacao = TipoAtualizacao.SEM_ATUALIZACAO;

            try
            {
                // STS_ATUALIZOU "N" marks data not yet processed. It is set to "S" and written
                // back only after the reload, so an interrupted reload is processed again on the
                // next pass.
                DataSet ds = CarregaArquivoStatus();
                if (ds != null)
                {
                    // Row 0 exists here, because CarregaArquivoStatus returns non-null only when
                    // table 0 has rows.
                    DataRow dr = ds.Tables[0].Rows[0];
                    String strStAtualizou = dr["STS_ATUALIZOU"].ToString();
                    String strStTipoAtualizacao = dr["STS_ATUALIZACAO"].ToString();
                    if (strStAtualizou.Equals("N"))
                    {
                        ds.Tables[0].Rows[0]["STS_ATUALIZOU"] = "S";
                        // "I" requests a full update. Otherwise the kind is inferred from the
                        // files that arrived.
                        if (strStTipoAtualizacao == "I")
                            tipoAtualizacao = TipoAtualizacao.ATUALIZACAO_INTEGRAL;
                        else
                            tipoAtualizacao = ArquivosRecebidos();

                        if (tipoAtualizacao == TipoAtualizacao.ATUALIZACAO_ITEM_PRECO || tipoAtualizacao == TipoAtualizacao.ATUALIZACAO_INTEGRAL)
                            ExcluiTabelaPrecosAntigas();

                        if (tipoAtualizacao == TipoAtualizacao.ATUALIZACAO_NOTICIA || tipoAtualizacao == TipoAtualizacao.ATUALIZACAO_INTEGRAL)
                            ExcluiNoticiasAntigas();

                        CarregaDadosProgramacao(tipoAtualizacao, true);                        

                        // Up to 3 attempts, 100 ms apart. If all fail the flag stays "N" on disk
                        // and the same update runs again on a later pass.
                        for (int i = 1; i <= 3; i++)
                        {
                            try
                            {
                                ds.WriteXml(ArquivoStatus);
                                break;
                            }
                            catch (Exception Ex)
                            {
                                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
                                Thread.Sleep(100);
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
        }
        /// <summary>
        /// Carrega o arquivo de status
        /// </summary>
        /// <returns></returns>
        private static DataSet CarregaArquivoStatus()
        {
            DataSet ds = null;
            // Returns null when the lock times out, the file is missing, or three reads 100 ms
            // apart all fail or yield no rows. A non-null result always has at least one row in
            // table 0.
            if (Monitor.TryEnter(lockerArqStatus, MitController.CONSTANTES.TIMEOUT_MONITOR_LOCK))
            {
                try
                {
                    if (File.Exists(ArquivoStatus))
                    {
                        for (int i = 1; i <= 3; i++)
                        {
                            try
                            {
                                DataSet dsAux = new DataSet();
                                dsAux.ReadXml(ArquivoStatus);
                                if (dsAux.Tables.Count > 0 && dsAux.Tables[0].Rows.Count > 0)
                                {
                                    ds = dsAux;
                                    break;
                                }
                            }
                            catch (Exception Ex)
                            {
                                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
                                Thread.Sleep(100);
                            }
                        }
                        if (ds == null)
                        {
                            LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ConstantesMIT.NAO_FOI_POSSIVEL_CARREGAR_DATASET_STATUS);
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
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, String.Format(MitController.CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "lockerArqStatus"));
            }
            return ds;
        }
        /// <summary>
        /// Obtém a programação atual
        /// </summary>
        /// <returns>O número de programação</returns>
        private Int32 ObtemProgramacaoAtual()
        {
            Int32 getProg = -1;
            // Picks the lowest sequence that matches today and is in force. The weekday digit
            // comes from DayOfWeek with Sunday as 0, so DiasSemana "135" matches Monday, Wednesday
            // and Friday.
            if (Monitor.TryEnter(lockerMidia, MitController.CONSTANTES.TIMEOUT_MONITOR_LOCK))
            {
                try
                {
                    Boolean existeProgramacao = false;
                    Int32 menorProgramacaoEncontrada = -1;
                    // Sorted so the first match is the lowest sequence. Later matches are ignored
                    // because getProg is no longer -1.
                    listaProgramacao.Sort();
                    foreach (Int32 prg in listaProgramacao)
                    {
                        if (getProg == -1 && ObtemProgramacao(prg).DiasSemana.IndexOf(((Int32)DateTime.Now.DayOfWeek).ToString()) >= 0)
                        {

                            // Programmes that ignore dates are played through once. Their
                            // DataInicio is not checked, and they are skipped once MarcaComoTocada
                            // marks them finished.
                            if (ObtemProgramacao(prg).DesconsiderarDatasProgramacao)
                            {
                                if (menorProgramacaoEncontrada == -1)
                                    menorProgramacaoEncontrada = ObtemProgramacao(prg).Sequencia;
                                existeProgramacao = true;
                                //Caso não tenha data fim ou a data fim é menor que a atual, ela pode ser utilzada
                                if (ObtemProgramacao(prg).PossuiDataFim)
                                {
                                    if (DateTime.Now <= ObtemProgramacao(prg).DataFim && !ObtemProgramacao(ObtemProgramacao(prg).Sequencia).TerminouProgramacao)
                                        getProg = ObtemProgramacao(prg).Sequencia;
                                }
                                else
                                {
                                    if (!ObtemProgramacao(ObtemProgramacao(prg).Sequencia).TerminouProgramacao)
                                        getProg = ObtemProgramacao(prg).Sequencia;
                                }

                            }
                            else
                            {
                                if (DateTime.Now >= ObtemProgramacao(prg).DataInicio)
                                {
                                    if (ObtemProgramacao(prg).PossuiDataFim)
                                    {
                                        if (DateTime.Now <= ObtemProgramacao(prg).DataFim)
                                            getProg = ObtemProgramacao(prg).Sequencia;
                                    }
                                    else
                                        getProg = ObtemProgramacao(prg).Sequencia;
                                }
                            }
                        }
                    } //fim foreach                

                    //Começa a exibir a primeira grid 
                    if (existeProgramacao && getProg == -1)
                    {
                        // Reached when every date-ignoring programme for today has finished. All
                        // media flags and finished marks are reset in every programme, and the
                        // lowest such programme starts again.
                        foreach (ProgramacaoInfo prog in tabelaProgramacao.Values)
                        {
                            foreach (List<MidiaInfo> midias in prog.ConteudoZonas.Values)
                                foreach (MidiaInfo midia in midias)
                                    midia.MidiaUtilizada = false;

                            prog.TerminouProgramacao = false;
                        }
                        getProg = menorProgramacaoEncontrada;
                    }

                    if (getProg != -1)
                    {
                        // This may change the model or raise OnTrocaModelo on the caller's thread
                        // while lockerMidia is held.
                        AtualizaDadosGrade(getProg);
                    }
                }
                catch (Exception ex)
                {
                    LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                    getProg = -1;
                }
                finally
                {
                    Monitor.Exit(lockerMidia);
                }
            }
            else
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, String.Format(MitController.CONSTANTES.LOG_LOCK_MSG_TIME_OUT, "lockerMidia"));
            }
            return getProg;
        }
        /// <summary>
        /// Atualiza os dados de modelo e rotação dependendo dos novos dados
        /// </summary>
        /// <param name="sequencia">Sequencia da programação</param>
        private void AtualizaDadosGrade(Int32 sequencia)
        {
            // The position is set before the model so OnTrocaModelo handlers read the new
            // position. When only the position changed, the event is raised here directly, because
            // ModeloAtual raises it only on a model change.
            if (ObtemProgramacao(sequencia).Modelo != ModeloAtual)
            {
                PosicaoDisplayAtual = ObtemProgramacao(sequencia).PosicaoDisplay;
                ModeloAtual = ObtemProgramacao(sequencia).Modelo;
            }
            else
            {
                if (PosicaoDisplayAtual != ObtemProgramacao(sequencia).PosicaoDisplay)
                {
                    PosicaoDisplayAtual = ObtemProgramacao(sequencia).PosicaoDisplay;

                    if (OnTrocaModelo != null)
                        OnTrocaModelo(this, new EventArgs());
                }
            }
        }
        /// <summary>
        /// Retorna modelo sem dados
        /// </summary>
        private void DefineModeloSemDados()
        {
            if (this.ModeloAtual != ModelosApresentacao.ModeloSemDados)
                this.ModeloAtual = ModelosApresentacao.ModeloSemDados;
        }
        /// <summary>
        /// Obtém a mídia atual para ser apresentada na tela
        /// do player
        /// </summary>
        /// <param name="zona">Qual zona de conteúdo deve apresentar?</param>
        /// <returns>As informações sobre o conteúdo de midia atual</returns>
        public MidiaInfo ObtemProximaMidia(Int32 zona)
        {
            MidiaInfo retorno = null;
            try
            {
                // With an invalid key the model becomes ModeloSemHK, unless it is currently
                // ModeloSemDados.
                if (HardKeyValida)
                {
                    Int32 getProg = ObtemProgramacaoAtual();
                    // With no programme in force, switches to the "no data" model and returns
                    // null.
                    if (getProg != -1)
                    {
                        if (ObtemProgramacao(getProg).ConteudoZonas.Contains(zona))
                        {
                            // The cursor advances by one per call and wraps, so a zone with 3
                            // media returns 0, 1, 2, 0 and so on. After a reload that shortens the
                            // list, a cursor past the end restarts at 0.
                            String chaveNome = String.Format("{0:000}-{1:00}", getProg, zona);
                            List<MidiaInfo> listaConteudo = ObtemConteudo(getProg, zona);
                            Int32 arquivoAtual = 0;
                            if (tabelaProximoArquivo.Contains(chaveNome))
                                arquivoAtual = (Int32)tabelaProximoArquivo[chaveNome];
                            else
                                tabelaProximoArquivo.Add(chaveNome, 0);
                            //Verifica se o próximo arquivo é maior que a lista, para voltar o próximo o contador para zero
                            if (arquivoAtual >= listaConteudo.Count)
                                arquivoAtual = 0;
                            if (listaConteudo.Count > 0)
                            {
                                retorno = listaConteudo[arquivoAtual];
                                arquivoAtual++;
                                tabelaProximoArquivo[chaveNome] = arquivoAtual;
                            }
                        }
                    }
                    else
                        DefineModeloSemDados();
                }
                else
                {
                    if (ModeloAtual != ModelosApresentacao.ModeloSemDados)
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
        /// <summary>
        /// Obtém o texto para apresentar no scroll
        /// </summary>
        /// <returns>O texto aser apresentado no scroll</returns>
        public String ObtemTextoScroll()
        {
            String retorno = String.Empty;
            List<Int32> listaNoticiasProg = new List<Int32>();
            try
            {
                // Texts are concatenated without a separator, in the programme's news order.
                if (HardKeyValida)
                {
                    try
                    {
                        //precisa obter as informações de notícia da programação atual
                        Int32 getProg = ObtemProgramacaoAtual();
                        if (tabelaProgramacao.Contains(getProg))
                            listaNoticiasProg = ObtemProgramacao(getProg).Noticias;
                        foreach (Int32 noticiaProg in listaNoticiasProg)
                        {
                            foreach (NoticiasInfo noticia in listaNoticias)
                            {
                                if (noticia.Sequencia == noticiaProg && (noticia.Tipo == 3 || noticia.Tipo == 1))
                                    retorno += noticia.Valor;
                            }
                        }
                        return retorno;
                    }
                    catch (Exception Ex)
                    {
                        LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
                    }
                }
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
            return retorno;
        }
        /// <summary>
        /// Informa se a grade atual é comsenha
        /// </summary>
        /// <returns></returns>
        public Boolean VerificaSeGradeEhComSenha()
        {
            Boolean retorno = false;
            // Runs ObtemProgramacaoAtual, with its lock and possible model change.
            Int32 programacao = ObtemProgramacaoAtual();

            if (tabelaProgramacao.Contains(programacao))
                retorno = ObtemProgramacao(programacao).GradeComSenha;

            return retorno;
        }
        /// <summary>
        /// Retorna se deve exibir ou não a rotação
        /// </summary>
        /// <returns>A rotação atual</returns>
        public PosicaoDisplayEnum VerificaRotacao()
        {
            return this.PosicaoDisplayAtual;
        }
        /// <summary>
        /// Retorna a velocidade do texto no scroll em milisegundos
        /// </summary>
        /// <returns>Retorna a velocidade em milisegundos</returns>
        public Int32 ObtemVelocidadeTextoScroll()
        {
            // The result is the largest Velocidade among the programme's news, never below 150.
            Int32 retorno = 150;//default
            List<Int32> listaNoticiasProg = new List<Int32>();
            try
            {
                if (HardKeyValida)
                {
                    try
                    {
                        //precisa obter as informações de notícia da programação atual
                        Int32 getProg = ObtemProgramacaoAtual();
                        if (tabelaProgramacao.Contains(getProg))
                            listaNoticiasProg = ObtemProgramacao(getProg).Noticias;
                        foreach (Int32 noticiaProg in listaNoticiasProg)
                        {
                            foreach (NoticiasInfo noticia in listaNoticias)
                            {
                                if (noticia.Sequencia == noticiaProg && retorno < noticia.Velocidade)
                                    retorno = noticia.Velocidade;
                            }
                        }
                        return retorno;
                    }
                    catch (Exception Ex)
                    {
                        LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
                    }
                }
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
            return retorno;
        }
        /// <summary>
        /// Monitora o player à procura de novos arquvos
        /// </summary>
        private void MonitoraPlayer()
        {
            // Each pass takes about one second, and contaMonitor counts passes. File checks run on
            // even passes, about every 2 s. The security status also needs a multiple of 10, so it
            // goes out every 10 passes. The waiting-for-IP log runs every 5 passes while no
            // address is found.
            Int64 contaMonitor = 0;
            try
            {
                Boolean updateAplicacao = false;
                Boolean iniciouProcesso = true;
                List<String> IPsEncontrados = FuncoesGerais.RetornaEnderecosComputador();

                while (threadMonitorAtiva)
                {
                    //Verificar HardKey
                    HardKeyValida = ValidaHardkey();

                    // Verifica se existe senha para chamar
                    if (CompatibilidadePlayerManager() && HardKeyValida)
                    {                        
                        VerificaProximaSenha();
                        // updateAplicacao keeps the result, and on true the loop ends through
                        // break.
                        if (updateAplicacao = VerificaAtualizacaoAplicacao())
                        {
                            //Se tiver uma atualização, encerra o ciclo
                            break;
                        }

                    }

                    if (IPsEncontrados.Count == 0)
                        IPsEncontrados = FuncoesGerais.RetornaEnderecosComputador();

                    Boolean existeIp = IPsEncontrados.Count > 0;

                    if (existeIp && (contaMonitor % 2 == 0) && HardKeyValida)
                    {
                        //Somente uma vez executar os processos
                        if (iniciouProcesso)
                        {
                            iniciouProcesso = false;
                            LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, String.Format(Mensagens.UtilizandoIPs, String.Join(";", IPsEncontrados.ToArray())));
                            ExecutaProcessosInicializacao();
                        }

                        SinoticoController.Instancia.AdicionaNaFila("Monitorando novos arquivos");
                        if (CompatibilidadePlayerManager())
                        {
                            //A cada 10 segundos envia ao manager o status de segurança
                            if ( (contaMonitor % 10) == 0 )
                                Instancia.FazValidacaoDeSeguranca();

                            VerificaNovosArquivos();

                            //Verifica troca de senha
                            String novaSenha;
                            // A password change is applied to the FTP account before the status
                            // flag is cleared.
                            if (VerificaTrocaDeSenha(out novaSenha))
                            {
                                if (SalvaNovaSenha(novaSenha))
                                {
                                    AtualizaArquivoStatus();
                                }
                            }//VerificaTrocaDeSenha

                            //Solicita a data da ultima atualização
                            RetornaDataUltimaAtualizacao();

                        }//CompatibilidadePlayerManager
                    }

                    if (!existeIp && ((contaMonitor % 5) == 0))
                    {
                        LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, Mensagens.AguardandoPegarIP);
                    }

                    contaMonitor++;
                    Thread.Sleep(1000);
                    threadMonitor = null;
                    if (updateAplicacao)
                    {
                        Encerra();
                    }
                }//while
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }

        private void ExecutaProcessosInicializacao()
        {
            SinoticoController.Instancia.Inicializa();
            IniciaFTPServer();
            BuscaDataEHoraSistema();
            BuscaTextoDisplayBalanca();
        }
        
        /// <summary>
        /// Verificar se o player instalado é compatível com o manager que enviou a msg (FTP)
        /// </summary>        
        /// <returns>Retorna true caso seja compatível</returns>
        private Boolean PlayerEhCompativelComManager()
        {
            // Counts as compatible when the status file cannot be read. A missing
            // STS_VERSAO_MANAGER column, or a manager version below 1.4.99, marks it incompatible.
            Boolean retorno = true;
            this.VersaoCompativel = true;

            try
            {
                DataSet ds = CarregaArquivoStatus();
                if (ds != null)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    
                    if (!dr.Table.Columns.Contains("STS_VERSAO_MANAGER"))
                    {
                        this.VersaoCompativel = false;
                        retorno = false;
                    }
                    else
                    {        
                        String versaoManager = dr["STS_VERSAO_MANAGER"].ToString();

                        // Se a versão do Manager for menor que a versão 1.4.99 
                        // então esse Player será declarado incompatível com o Manager.
                        if (Metodos.ComparaVersoesApp(versaoManager, "1.4.99") < 0)
                        {
                            this.VersaoCompativel = false;
                            retorno = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }
        /// <summary>
        /// Inicializar o servidor FTP
        /// </summary>
        private void IniciaFTPServer()
        {
            // Runs only while ftpServer is null; Encerra sets it back to null.
            if (ftpServer == null)
            {                
                // The static message handler is unsubscribed first so a restart does not attach it
                // twice.
                FtpServerMessageHandler.Message -= MessageHandler_Message;
                FtpServerMessageHandler.Message += MessageHandler_Message;

                ftpServer = new FtpServer(new StandardFileSystemClassFactory());
                ftpServer.NewConnection -= ftpServer_NewConnection;
                ftpServer.ConnectionClosed -= ftpServer_ConnectionClosed;
                ftpServer.onAntesConectar -= ftpServer_onAntesConectar;

                // Setup user data
                if (!UserData.Get().HasUser("alnolor"))
                {
                    // The account is created once with the data folder as its root. An existing
                    // account keeps its directory.
                    UserData.Get().AddUser("alnolor");
                    UserData.Get().SetUserStartingDirectory("alnolor", CaminhoDados);
                }
                //Se existe uma senha e a mesma é valida configura a mesma no protocolo FTP
                if (!String.IsNullOrEmpty(ConfiguracaoController.Instancia.ConfiguracaoMIT.Senha))
                    UserData.Get().SetUserPassword("alnolor", ConfiguracaoController.Instancia.ConfiguracaoMIT.Senha);
                else
                    //Atribui uma senha de segurança ao player caso não tenha ainda...
                    SalvaNovaSenha("<FTP_PASSWORD>");

                Instancia.FazValidacaoDeSeguranca();

                // Connection handlers are attached after the account and password are set, just
                // before Start.
                ftpServer.NewConnection += ftpServer_NewConnection;
                ftpServer.ConnectionClosed += ftpServer_ConnectionClosed;
                ftpServer.onAntesConectar += ftpServer_onAntesConectar;

                // Start the server
                ftpServer.Start();
            }
        }
        /// <summary>
        /// Salva uma nova senha no arquivo de configuração do MIT-Player e
        /// atualiza a senha em status também.
        /// </summary>
        /// <param name="senha">Senha a salvar</param>
        /// <returns>Retorna true caso consiga salvar a nova senha</returns>
        private Boolean SalvaNovaSenha(String senha)
        {
            Boolean retorno = false;
            try
            {
                // The config is saved before the FTP account changes. The return value reflects
                // only the save; the account password is set even when the save reports false.
                ConfiguracaoController.Instancia.ConfiguracaoMIT.Senha = senha;
                retorno = ConfiguracaoController.Instancia.SalvaConfiguracao();
                UserData.Get().SetUserPassword("alnolor", senha);
            }
            catch (Exception ex)
            {
                String str = Mensagens.ErroAoTentarTrocarSenha;
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, String.Format("{0} Error Message {1}", str, ex.Message));
            }
            return retorno;
        }
        /// <summary>
        /// Verifica se a comunicação TCP com quem solicitou o contato está
        /// entre as possíveis comunicações
        /// </summary>
        /// <param name="socketTCP">Comunicacao TCP connect</param>
        /// <param name="conecta">True/false</param>
        void ftpServer_onAntesConectar(Socket socketTCP, ref Boolean conecta)
        {
            IPEndPoint ep = socketTCP.RemoteEndPoint as IPEndPoint;
            // When IP validation is on, FTP connections from any address other than the configured
            // manager are refused.
            conecta = PermiteComunicacao(ep.Address.ToString());
            if (!conecta)
            {
                String mensagem = String.Format(Mensagens.IPNaoAutorizado, ep.Address);
                LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, String.Format(mensagem,MethodInfo.GetCurrentMethod().Name, numConexoesAbertas));
            }
        }
        /// <summary>
        /// Antes de uma nova conexão
        /// </summary>
        /// <param name="nId">ID da conexão</param>
        void ftpServer_NewConnection(int nId)
        {
            try
            {
                numConexoesAbertas++;
                if (DebugMode)
                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, String.Format("{0} : Número de conexões abertas {1}", MethodInfo.GetCurrentMethod().Name, numConexoesAbertas));
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
        }
        /// <summary>
        /// Ao terminar uma conexão FTP
        /// </summary>
        /// <param name="nId">Id da conexão</param>
        void ftpServer_ConnectionClosed(int nId)
        {
            try
            {
                numConexoesAbertas--;
                // Any closing connection clears the flag, so a transfer cut off without "Fim
                // leitura" does not hold back RetornaDataUltimaAtualizacao.
                RecebendoArquivoFTP = false;
                if (DebugMode)
                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, String.Format("{0} : Número de conexões abertas {1}", MethodInfo.GetCurrentMethod().Name, numConexoesAbertas));
            }
            catch (Exception Ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, Ex.Message);
            }
        }
        /// <summary>
        /// Chegou uma mensagem do FTP
        /// </summary>
        /// <param name="nId">Id do socket</param>
        /// <param name="sMessage">Mensagem a processar</param>
        void MessageHandler_Message(int nId, string sMessage)
        {
            // Start and end of a file transfer. The end time starts the 3000 ms quiet period in
            // RetornaDataUltimaAtualizacao.
            if (sMessage == "Inicio leitura")
            {
                RecebendoArquivoFTP = true;
                if (DebugMode)
                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, String.Format("Mensagem do FTP #{0}: {1}", nId, sMessage));
            }
            if (sMessage == "Fim leitura")
            {
                RecebendoArquivoFTP = false;
                if (DebugMode)
                    LoggerApp.GeraLogExecucao(MethodInfo.GetCurrentMethod().Name, String.Format("Mensagem do FTP #{0}: {1}", nId, sMessage));
                _DataFimUltimaLeituraFTP = DateTime.Now;
            }
        }
        /// <summary>
        /// Informa a última mídia tocada
        /// </summary>
        /// <param name="ultimaMidiaTocada">Última mídia tocada</param>
        public static void MarcaComoTocada(MidiaInfo ultimaMidiaTocada)
        {
            // Compares by reference, so only the MidiaInfo object handed out by ObtemProximaMidia
            // is marked. Marks are set only in date-ignoring programmes, but the finished state is
            // recomputed for every programme. A programme with no media counts as finished.
            foreach (ProgramacaoInfo prog in tabelaProgramacao.Values)
            {
                if (prog.DesconsiderarDatasProgramacao)
                {
                    foreach (List<MidiaInfo> midias in prog.ConteudoZonas.Values)
                        foreach (MidiaInfo midia in midias)
                            if (midia == ultimaMidiaTocada)
                                midia.MidiaUtilizada = true;
                }
                Boolean terminouProgramacao = true;
                foreach (List<MidiaInfo> midias in prog.ConteudoZonas.Values)
                {
                    foreach (MidiaInfo midia in midias)
                    {
                        if (!midia.MidiaUtilizada)
                            terminouProgramacao = false;
                    }
                }
                prog.TerminouProgramacao = terminouProgramacao;
            }
        }
        /// <summary>
        /// Verificar se existe uma lista de música na programação
        /// </summary>
        /// <returns>Retorno</returns>
        public Boolean ExisteListaMusica()
        {
            Boolean hasLista = false;
            try
            {
                if (HardKeyValida)
                {
                    try
                    {
                        Int32 getProg = ObtemProgramacaoAtual();
                        if (tabelaProgramacao.Contains(getProg))
                        {
                            ProgramacaoInfo prog = ObtemProgramacao(getProg);
                            foreach(List<MidiaInfo> lista in prog.ConteudoZonas.Values)
                            {
                                // True when any zone of the current programme holds a music-list
                                // entry.
                                hasLista = lista.Exists(delegate(MidiaInfo o) { return o.TipoConteudo == TipoConteudo.MidiaListaDeMusica; });
                                if (hasLista)
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
            return hasLista;
        }

        public ThreadExceptionEventHandler Application_ThreadException { get; set; }
        /// <summary>
        /// Obtém a mídia atual para ser apresentada na tela
        /// do player
        /// </summary>
        /// <param name="zona">Qual zona de conteúdo deve apresentar?</param>
        /// <returns>As informações sobre o conteúdo de midia atual</returns>
        internal MidiaInfo ObtemProximaMidiaDeMusica(Int32 zona)
        {
            MidiaInfo retorno = null;
            try
            {
                if (HardKeyValida)
                {
                    List<MidiaInfo> listaConteudo = tabelaMusicas;
                    Int32 arquivoAtual = 0;

                    String chaveNome = String.Format("{0:000}-{1:00}", 0, zona);

                    if (tabelaProximoArquivo.Contains(chaveNome))
                        arquivoAtual = (Int32)tabelaProximoArquivo[chaveNome];
                    else
                        tabelaProximoArquivo.Add(chaveNome, 0);
                    //Verifica se o próximo arquivo é maior que a lista, para voltar o próximo o contador para zero
                    if (arquivoAtual >= listaConteudo.Count)
                        arquivoAtual = 0;



                    if (listaConteudo.Count > 0)
                    {
                        retorno = listaConteudo[arquivoAtual];
                        arquivoAtual++;
                        tabelaProximoArquivo[chaveNome] = arquivoAtual;
                    }
                    
                }
                else
                {
                    if (ModeloAtual != ModelosApresentacao.ModeloSemDados)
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
        /// <summary>
        /// Envia ao MIT Manager as informações de validação de segurança
        /// (IP do manager configurado, IP local e se a validação de IP está ativa)
        /// </summary>
        public void FazValidacaoDeSeguranca() 
        {
            ConfiguracaoMITTO configuracao = ConfiguracaoController.Instancia.ConfiguracaoMIT;
            if(configuracao != null)
            {
                String IpAtual     = FuncoesGerais.LocalIPAddress();
                // The payload is "<manager IP>;<local IP>;<flag>", with the flag written as "True"
                // or "False".
                String StrValidaIP = String.Format("{0};{1};{2}",configuracao.IPServidorMITManager,IpAtual,configuracao.ValidaIPdoMITManager);

                EnviaMsgParaMitServer(StrValidaIP, OpcodeBalanca.statusSeguranca);
            }
        }
        /// <summary>
        /// Verifica se pode comunicar com o MIT Manager
        /// </summary>
        /// <param name="RemoteIPMitManager"> Ip do Mit Manager para comparar</param>
        /// <returns>true se for autorizado ou false caso não esteja configurado para validar</returns>
        public Boolean PermiteComunicacao(String RemoteIPMitManager) 
        {
            Boolean retorno = false;
            // An exact string match, so the configured address must be written as the remote end
            // point prints it. With validation off every address passes.
            if(ConfiguracaoController.Instancia.ConfiguracaoMIT.ValidaIPdoMITManager)
            {
                retorno = ConfiguracaoController.Instancia.ConfiguracaoMIT.IPServidorMITManager.Equals(RemoteIPMitManager);
            }else
                retorno = true;
                    
            return retorno;
        }
    }
}
