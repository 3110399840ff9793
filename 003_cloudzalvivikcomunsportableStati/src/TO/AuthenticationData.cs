namespace cloud.zalvivik.comuns.portable.TO
{
    /// <summary>
    /// Corpo das chamadas de autenticação de usuário: {"obj": dado}.
    /// </summary>
    public class AuthenticationData
    {
        public string obj { get; set; }
    }
}
