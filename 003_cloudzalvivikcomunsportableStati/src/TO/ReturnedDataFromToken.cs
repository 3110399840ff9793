namespace cloud.zalvivik.comuns.portable.TO
{
    /// <summary>
    /// Dados devolvidos pela API de token: {"Succeeded":true,"Token":"...","TokenType":"Bearer","ExpiresIn":3600}.
    /// </summary>
    public class ReturnedDataFromToken
    {
        public bool Succeeded { get; set; }
        public string Token { get; set; }
        public string TokenType { get; set; }

        /// <summary>
        /// Validade do token em segundos.
        /// </summary>
        public int ExpiresIn { get; set; }

        /// <summary>
        /// Chave do token no cache de MetodosShared.
        /// </summary>
        public string ChaveMd5 { get; set; }
    }
}
