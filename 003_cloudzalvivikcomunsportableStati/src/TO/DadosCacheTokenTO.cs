using System;

namespace cloud.zalvivik.comuns.portable.TO
{
    /// <summary>
    /// Token guardado no cache com o momento em que expira.
    /// </summary>
    public class DadosCacheTokenTO
    {
        public DadosCacheTokenTO(ReturnedDataFromToken token)
        {
            Token = token;
            DataExpiracao = DateTime.Now.AddSeconds(token.ExpiresIn);
        }

        public ReturnedDataFromToken Token { get; private set; }

        public DateTime DataExpiracao { get; private set; }

        public bool Expirado => DateTime.Now >= DataExpiracao;
    }
}
