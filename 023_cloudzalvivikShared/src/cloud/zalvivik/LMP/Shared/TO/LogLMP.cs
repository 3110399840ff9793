/*
 * One log entry: message, numeric type, subscription number, class and method names, the service's
 * InfoServicoLMP and a timestamp.
 */
using System;

namespace cloud.zalvivik.LMP.Shared.TO
{
    public class LogLMP
    {
        public string Mensagem { get; set; }
        public int Tipo { get; set; }
        public int Assinatura { get; set; }
        public string Classe { get; set; }
        public string Metodo { get; set; }
        public InfoServicoLMP InfoLMP { get; set; }
        public DateTime Data { get; set; }
    }
}
