/*
 * Names opcodes 0x01 to 0x08 and skips 0x06, so casting 6 yields an unnamed value.
 */
namespace Alnolor.MIT.Player.Enumerates
{
    public enum OpcodeBalanca
    {
        senhaInicial = 0x01,
        incrementaSenha = 0x02,
        textoDisplayBalanca = 0x03,
        retornaDataHora = 0x04,
        restartApp = 0x05,
        solicitacaoDataUltimaAtualizacao = 0x07,
        statusSeguranca = 0x08,
    }
}
