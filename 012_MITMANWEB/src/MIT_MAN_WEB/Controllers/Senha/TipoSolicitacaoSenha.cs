namespace MIT_MAN_WEB.Controllers.Senha
{

    /// <summary>
    /// Enumerador com o tipo de solicitação utilizado<br></br>
    /// pelo mit_player senha para exibição da senha.
    /// </summary>
    public enum TipoSolicitacaoSenha
    {
        /// <summary>
        /// Repetir Senha
        /// </summary>
        RepetirSenha,
        
        /// <summary>
        /// Incrementar Senha
        /// </summary>
        IncrementarSenha,

        /// <summary>
        /// Específica por Chamada
        /// </summary>
        SenhaEspecifica,
    }

}
