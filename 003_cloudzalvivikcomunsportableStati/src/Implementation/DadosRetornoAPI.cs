using System;

namespace cloud.zalvivik.comuns.portable.Implementation
{
    /// <summary>
    /// Corpo devolvido pelas APIs da cloud: {"Sucesso":true,"MsgErro":"","RetornoString":"...","RetornoObj":...}.
    /// </summary>
    public class DadosRetornoAPI
    {
        public bool Sucesso { get; set; }
        public string MsgErro { get; set; }
        public string RetornoString { get; set; }
        public object RetornoObj { get; set; }
        public Exception Erro { get; set; }
    }
}
