/*
 * Holds the outcome of one API call: raw and deserialized bodies, HTTP status, error and success
 * flags; TimeOut is derived and is true only for status 408 or 504.
 */
using System;
using System.Net;

namespace cloud.zalvivik.comuns.portable.Implementation
{
    /// <summary>
    /// Resultado de uma chamada de API feita por MetodosShared.
    /// </summary>
    public class ResultCallApi
    {
        public string Retorno { get; set; }

        public object RetornoObj { get; set; }

        public HttpStatusCode StatusCode { get; set; }
        public bool IsSuccessStatusCode { get; set; }
        public Exception Erro { get; set; }
        public bool Sucesso { get; set; }
        public string MsgErro { get; set; }

        public bool TimeOut => StatusCode == HttpStatusCode.RequestTimeout || StatusCode == HttpStatusCode.GatewayTimeout;
    }
}
