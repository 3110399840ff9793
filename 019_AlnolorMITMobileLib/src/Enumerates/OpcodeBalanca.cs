namespace Alnolor.MIT.MobileLib.Enumerates
{
    /// <summary>
    /// Message codes exchanged with weighing scales, ticket devices and kiosks; both ends must
    /// agree on each value. Values are explicit and grouped by device, with gaps such as 9 and 11
    /// to 19 left unused. Renumbering any member breaks communication with devices that are already
    /// deployed.
    /// </summary>
    public enum OpcodeBalanca
    {
        senhaInicial = 1,
        incrementaSenha = 2,
        textoDisplayBalanca = 3,
        retornaDataHora = 4,
        restartApp = 5,
        keepAliveBalanca = 6,
        solicitacaoDataUltimaAtualizacao = 7,
        trocaDeIP = 8,
        repetirUltimaSenha = 10,
        fazUploadArquivos = 20,
        fazUploadVersaoPlayer = 21,
        solicitacaoStatusPlayer = 22,
        retornaStatusPlayer = 23,
        /// <summary>
        /// Codes 31 to 34 repeat the ticket operations at 1, 2, 10 and 6, for the MiTW device.
        /// </summary>
        senhaInicialMiTW = 31,
        incrementaSenhaMitW = 32,
        repetirUltimaSenhaMitW = 33,
        keepAliveMitW = 34,
        enviaSenhaCloud = 35,
        obtemSenhaLocal = 36,
        atrasaSenhaLocal = 37,
        desisteSenhaLocal = 38,
        /// <summary>
        /// Codes 40 and up serve the newer device and the totem, and 46 and 47 are specific to the
        /// totem.
        /// </summary>
        novoMit = 40,
        enviaSenhaEspecifica = 41,
        incrementaSenhaNovoMit = 42,
        repetirSenhaNovoMit = 43,
        consultarSenha = 44,
        zerarFilaPreferencial = 45,
        apagaLogsTotem = 46,
        keepAliveTotem = 47
    }
}
