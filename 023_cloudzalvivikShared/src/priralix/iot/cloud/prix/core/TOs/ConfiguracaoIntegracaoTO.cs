/*
 * Integration settings record: its id, an IoT integration id, the options text and the
 * subscription id.
 */
using System;

namespace priralix.iot.cloud.prix.core.TOs
{
    public class ConfiguracaoIntegracaoTO
    {
        public string id { get; set; }
        public string idIntegracaoIot { get; set; }
        public string OpcoesIntegracao { get; set; }
        public int AssinaturaId { get; set; }
    }
}
