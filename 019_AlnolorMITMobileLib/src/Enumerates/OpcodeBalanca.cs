/*
 * Lists the operation codes as integers, most of them reachable under two or three names that
 * share one value; for example, 3 is textoDisplayBalanca, DISPLAYBALANCA and
 * ReceberDisplayAtualDaBalanca. Only the distinct integers matter at run time: every name resolves
 * to its number, and turning a number back into a name may return any of its aliases.
 */
namespace Alnolor.MIT.MobileLib.Enumerates
{
    /// <summary>
    /// Aliases are the same constant, so a switch cannot list two names of one value as separate
    /// case labels. The compiler rejects that as a duplicate, so each value must be handled once,
    /// under one of its names.
    /// </summary>
    public enum OpcodeBalanca
    {
        senhaInicial = 1,
        SENHAINICIALV7 = senhaInicial,
        SolicitacaoSenhaInicial = senhaInicial,
        incrementaSenha = 2,
        SENHAINCREMENTAV7 = incrementaSenha,
        SolicitarSenhaProximoHost = incrementaSenha,
        textoDisplayBalanca = 3,
        DISPLAYBALANCA = textoDisplayBalanca,
        ReceberDisplayAtualDaBalanca = textoDisplayBalanca,
        retornaDataHora = 4,
        DATAHORA = retornaDataHora,
        ReceberDataHoraAtual = retornaDataHora,
        /// <summary>
        /// 5 is one restart code. ReceberNovoOpCodeRestart further down is 58, a different value,
        /// so code matching one does not match the other.
        /// </summary>
        restartApp = 5,
        REINICIAMP = restartApp,
        ReceberOpCodeRestart = restartApp,
        /// <summary>
        /// The keep-alive codes are three distinct values, 6, 34 and 47, not aliases of each other.
        /// </summary>
        keepAliveBalanca = 6,
        KEEPALIVE = keepAliveBalanca,
        solicitacaoDataUltimaAtualizacao = 7,
        ATUALIZATIPODEATUALIZACAO = solicitacaoDataUltimaAtualizacao,
        VerificarArquivosParaNecessidadeUpload = solicitacaoDataUltimaAtualizacao,
        trocaDeIP = 8,
        IPDESTNOVO = trocaDeIP,
        ReceberMitPlayerCommandSetIPFromDHCP = trocaDeIP,
        /// <summary>
        /// Numbering skips 9, 11 to 19, 24 to 30, 39 and 48 to 57; those integers have no name
        /// here.
        /// </summary>
        repetirUltimaSenha = 10,
        SENHREPETEV7 = repetirUltimaSenha,
        SolicitacaoPedidoRepetirSenha = repetirUltimaSenha,
        fazUploadArquivos = 20,
        FAZUPLOADARQUIVOS = fazUploadArquivos,
        ReceberArquivosNecessitadoAtualizar = fazUploadArquivos,
        fazUploadVersaoPlayer = 21,
        VERSAOMITPLAYER = fazUploadVersaoPlayer,
        ReceberArquivoNovaVersaoPlayer = fazUploadVersaoPlayer,
        solicitacaoStatusPlayer = 22,
        retornaStatusPlayer = 23,
        senhaInicialMiTW = 31,
        SENHAINICIAL = senhaInicialMiTW,
        incrementaSenhaMitW = 32,
        SENHAINCREMENTA = incrementaSenhaMitW,
        repetirUltimaSenhaMitW = 33,
        SENHAREPETE = repetirUltimaSenhaMitW,
        keepAliveMitW = 34,
        enviaSenhaCloud = 35,
        ENVIASENHACLOUD = enviaSenhaCloud,
        EnviarSenhaPendenteParaMIT = enviaSenhaCloud,
        obtemSenhaLocal = 36,
        OBTEMSENHALOCAL = obtemSenhaLocal,
        atrasaSenhaLocal = 37,
        ATRASASENHALOCAL = atrasaSenhaLocal,
        ATRASAPRIMEIRONAFILA = atrasaSenhaLocal,
        desisteSenhaLocal = 38,
        DESISTESENHALOCAL = desisteSenhaLocal,
        DESISTESENHA = desisteSenhaLocal,
        novoMit = 40,
        SENHAINICIALNOVOMIT = novoMit,
        enviaSenhaEspecifica = 41,
        incrementaSenhaNovoMit = 42,
        SENHAINCREMENTANOVOMIT = incrementaSenhaNovoMit,
        repetirSenhaNovoMit = 43,
        REPETESENHANOVOMIT = repetirSenhaNovoMit,
        consultarSenha = 44,
        CONSULTASENHANOVOMIT = consultarSenha,
        EnviarDadosParaExibicaoTotemSenhaAtual = consultarSenha,
        zerarFilaPreferencial = 45,
        ZERARFILAPREFERENCIAL = zerarFilaPreferencial,
        apagaLogsTotem = 46,
        APAGARLOGTOTEM = apagaLogsTotem,
        EnviaSinalApagaLogTotem = apagaLogsTotem,
        keepAliveTotem = 47,
        // Nomes do serviço (008) para os códigos acima; só ReceberNovoOpCodeRestart tem valor próprio.
        SolicitarSenhaSemBotoes = senhaInicialMiTW,
        SolicitarSenhaProximoHostSemBotoes = incrementaSenhaMitW,
        SolicitacaoPedidoRepetirSenhaSemBotoes = repetirUltimaSenhaMitW,
        SolicitarSenhaPreferencial = novoMit,
        SolicitarSenhaProximoHostPreferencial = incrementaSenhaNovoMit,
        SolicitarPediddoRepetirSenhaPreferencial = repetirSenhaNovoMit,
        SolicitarSenhaPreferencialProximoHost = obtemSenhaLocal,
        SolicitarSenhaPreferencialProximoHostSemBotoes = atrasaSenhaLocal,
        SolicitarSenhaPreferencialProximoHostPreferencial = desisteSenhaLocal,
        SolicitarRepetirSenhaPreferencial = zerarFilaPreferencial,
        ReceberNovoOpCodeRestart = 58,
        /// <summary>
        /// ATUALIZAFILAATENDIMENTO is 36, the same value as obtemSenhaLocal and
        /// SolicitarSenhaPreferencialProximoHost. NOVASENHATOTEM below is 35, like enviaSenhaCloud.
        /// </summary>
        ATUALIZAFILAATENDIMENTO = obtemSenhaLocal,
        NOVASENHATOTEM = enviaSenhaCloud
    }
}
