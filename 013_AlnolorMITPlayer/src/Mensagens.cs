/*
 * Collects the player's user-facing and log texts in one class, grouped by the area that shows or
 * logs them. Entries with {0}, {1} or {2} markers are templates for string.Format, which must
 * receive as many arguments as markers, in the order the text expects; FuncoesGerais formats the
 * two firewall texts with a port or a program title and passes the result to
 * LoggerApp.GeraLogErro.
 */
namespace Alnolor.MIT.Player
{
    public class Mensagens
    {
        #region Msg fun genérica
        /// <summary>
        /// Entries declared static rather than const can be reassigned at run time and callers read
        /// their current value; const entries are fixed when compiled and copied into each caller.
        /// </summary>
        public static string AguardandoPegarIP = "Aguardando computador pegar IP";
        /// <summary>
        /// {0} receives the IPs in use.
        /// </summary>
        public static string UtilizandoIPs = "Utilizando IPs: {0}";
        public static string OperacaoRealizadaComSucesso = "Operação realizada com sucesso.";
        public static string IPInformadoInvalido = "IP informado está em um formato inválido.";
        public static string AlteracaoFeitaNoArquivoDeConfiguracao = "Alteração feita no arquivo de configuração.";
        /// <summary>
        /// {0} is the refused IP.
        /// </summary>
        public static string IPNaoAutorizado = "O IP {0} não está autorizado a fazer conexão com o MIT Player";
        /// <summary>
        /// AdicionaPortaAoFirewall fills {0} with the port, so 8080 yields "A porta 8080 não foi
        /// adicionada ao firewall..."; it is logged only when adding the port fails and geraLog is
        /// true.
        /// </summary>
        public const string ErroFirewall = "A porta {0} não foi adicionada ao firewall. Verifique esta pendência para não acontecer problemas de comunicação";
        /// <summary>
        /// AdicionaProgramaAoFirewall fills {0} with the program title and logs it whenever adding
        /// the program fails.
        /// </summary>
        public const string ErroAppFirewall = "O programa {0} não foi adicionada ao firewall. Verifique esta pendência para não acontecer problemas de comunicação";

        public const string InicialiaAtualizacaoPlayer = "Inicializa Atualização UPDTOL.";
        public const string ErroNaoFoiPossivelFinalizar = "Não foi possível finalizar.";
        public const string MitInicializado = "MIT player iniciado";
        public const string ThreadMonitorInicializado = "Thread monitor iniciado";
        public const string ImpossivelRealizarADescriptografia = "Impossível descriptografar";
        public const string ImpossivelCriptografar = "Impossível criptografar!";
        /// <summary>
        /// Both connection texts take the IP in {0} and the port in {1}; swapping the arguments
        /// swaps them in the line.
        /// </summary>
        public const string UsandoPingNaoAbreConexao = "Usando Ping: Não conseguiu abrir a conexão. IP: {0} Porta: {1}";
        public const string SemUsarPingNaoAbreConexao = "Sem usar Ping: Não conseguiu abrir a conexão. IP: {0} Porta: {1}";
        /// <summary>
        /// {0} holds the file that was not found.
        /// </summary>
        public const string ArquivoNaoEncontrado = "Arquivo não encontrado: {0}";
        public const string SenhaRecebida = "Senha Recebida: {0}";
        public const string VersaoDaAplicacao = "Versão: {0}";
        public const string VersaoIncompativel = "Essa versão do MIT Player é incompatível com a versão de MIT Manager";

        public const string ReiniciarMIT = "Atualização realizada com sucesso. O MIT Player será reiniciado";
        public const string TituloAtencao = "Atenção";
        public const string Adiar = "Adiar";

        public static string ErroAoTentarTrocarSenha = "Erro ao tentar trocar a senha";
        public static string InformeIP = "Informe o endereço IP.";
        #endregion Msg fun genérica

        #region Sinotico
        /// <summary>
        /// Synoptic texts with {0} end with a period after the inserted value, e.g. "Agora tocando
        /// arquivo: video.mp4.".
        /// </summary>
        public const string SinMsgTrocaDeMidia = "Agora tocando arquivo: {0}.";
        public const string SinMsgRecebimentoDeMensagem = "Mensagem recebida: {0}.";
        public const string SinMsgSolicitacaoDataHora = "Solicitando data e hora.";
        public const string SinMsgTrocaDeModelo = "Trocando modelo atual para modelo {0}.";
        public const string SinMsgTrocaDeProgramacao = "Trocando programação atual.";
        public const string SinMsgAtualizacaoDeVersao = "Atualizando versão Mit-Player";
        public const string SinMsgSenhaRecebida = "Exibindo senha: {0}.";
        public const string SinMsgPrevisaoTempo = "Exibindo Previsão do Tempo: {0}.";
        public const string SinMsgTrocaDeNoticia = "Agora exibindo notícia : {0}.";
        public const string SinMsgTrocaTabelaDePreco = "Troca de tabela de preço.";
        public const string SinMsgPerdaDeConexaoSinotico = "Perdão de conexão com Sinótico do MIT-Player.";
        public const string SinMsgBemVindoAoSinotico = "Bem-vindo cliente {0} ao Sinótico do MIT-Player.";
        public const string SinMsgSocilitacaoDeReinicializacao = "Solicitação de reinicialização recebida.";
        public const string SinMsgEncerrandoMIT = "Encerrando MIT-Player.";
        #endregion Sinotico

        #region MonitorArquivos + ControllLib
        public const string SinMsgCarregandoDadosProgramacao = "Carregando dados da Programação.";
        public const string SinMsgMonitorandoPlayer = "Monitorando novos arquivos";
        public const string SinMsgVerificandoAtualizacoes = "Verificando Atualizações";
        public const string SinMsgRecarregandoProgramacao = "Recarregando dados de programação";
        public const string SinMsgRecarregandoMidiaMusica = "Recarregando listas de música";
        public const string SinMsgRecarregandoMidia = "Recarregando listas de mídias";
        /// <summary>
        /// {0} receives the operation code of the message sent to the manager.
        /// </summary>
        public const string SinMsgEnvioMsgTCPParaManager = "Enviando mensagem TCP para manager. OPCode: {0}";
        public const string SinMsgExtraindoArquivosDeItens = "Extraindo dados dos itens da tabela de Preço";
        public const string SinMsgRecarregandoItensTabela = "Recarregando lista de itens das tabelas de preço";
        public const string SinMsgRecarregandoConfigTabela = "Recarregando lista das configurações das tabelas de preço";
        public const string SinMsgRecarregandoNoticias = "Recarregando as noticias (RSS e Previsão do Tempo) atualizadas";
        public const string SinMsgAtualizandoMidia = "Atualizando a lista de mídias com os dados dinâmicos gerados (Tabela de Preço ou Noticias de Tela Cheia)";
        public const string SinMsgLendoMidiasNoticiasTelaCheia = "Lendo a lista de mídias com as noticias de tela cheia";
        public const string SinMsgExcluiTabelaPrecoAntiga = "Excluindo as tabelas de preço antigas";
        #endregion MonitorArquivos

        #region UserControl
        /// <summary>
        /// {0} identifies the user control, {1} the exception message and {2} its stack trace;
        /// fewer than three arguments make string.Format throw FormatException.
        /// </summary>
        public const string ExceptionUC = "UC-{0}; Excetion Message: {1}, StackTrace {2}";
        /// <summary>
        /// {0} is the exception text and {1} its stack trace.
        /// </summary>
        public const string ExceptionThread = "Exception: {0}, StackTrace {1}";
        public const string AguardandoPrevisaoTempo = "Aguardando Previsão do Tempo...";
        public const string CidadePrevisaoTempo = "CIDADE";
        #endregion UserControl

        #region FTP
        /// <summary>
        /// {0} prefixes the line and {1} is the count of open connections.
        /// </summary>
        public const string FTPNumeroDeConexoes = "{0} : Número de conexões abertas {1}";
        public const string FTPMensagemRecebida = "Mensagem do FTP #{0}: {1}";
        public const string FTPArquivoApagado = "Arquivo apagado: {0}";
        #endregion FTP

        #region TCPController
        /// <summary>
        /// {0} and {1} are the two differing IPs.
        /// </summary>
        public const string TCPRecebendoConexaoIPsDireferentes = "Recebendo conexões de 2 ip´s diferentes: {0}  e {1}";
        public const string TCPOpcodeEnviado = "Enviado[ {0} ] opCode: [ {1} ]";
        /// <summary>
        /// {0} is the message and {1} its operation code, the same order as TCPOpcodeEnviado.
        /// </summary>
        public const string TCPNaoFoiPossivelEnviarOpcode = "Não foi possível abrir a conexão para envio da msg: [ {0} ] opCode: [ {1} ]";
        /// <summary>
        /// {0} is the received content, {1} the sender's IP and {2} the operation.
        /// </summary>
        public const string TCPOpcodeRecebido = "Recebido: {0}  IP:{1} - Operação: {2}";
        public const string TCPNovaInstanciaDeConexao = "Nova instância conexão";
        /// <summary>
        /// {0} is the sender's IP and {1} the unknown operation.
        /// </summary>
        public const string TCPOpcodeRecebidoDesconhecido = "Opcode desconhecido - IP:{0} - Operação: {1}";
        public const string TCPMensagemRecebida = "Mensagem Recebida : {0}";
        #endregion TCPController
    }
}
