/*
 * Carries the outcome of an HTTP API call: the raw and the object body, status code, success flags
 * and any error.
 */
using System;
using System.Net;

namespace Alnolor.MIT.MobileLib.Implementation
{
    public class ResultCallApi
    {
        public string Retorno { get; set; }

        public object RetornoObj { get; set; }

        public HttpStatusCode StatusCode { get; set; }
        public bool IsSuccessStatusCode { get; set; }
        public Exception Erro { get; set; }
        public bool Sucesso { get; set; }
        public string MsgErro { get; set; }

        /// <summary>
        /// True only for 408 and 504; it reads StatusCode alone, so a call that never set a status
        /// gives false.
        /// </summary>
        public bool TimeOut => StatusCode == HttpStatusCode.RequestTimeout || StatusCode == HttpStatusCode.GatewayTimeout;
    }
}
