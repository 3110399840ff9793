/*
 * Operation codes 1 to 8. No member has the value 6, so casting 6 gives an unnamed value.
 */
namespace Alnolor.MIT.Player.Enumerates
{
    public enum OpcodeBalanca
    {
        senhaInicial = 1,
        incrementaSenha = 2,
        textoDisplayBalanca = 3, 
        retornaDataHora = 4, 
        restartApp = 5, 
        solicitacaoDataUltimaAtualizacao = 7,
        statusSeguranca = 8
    }
    
}
