/*
 * Device id, key and message text, all plain strings.
 */
using System;

namespace priralix.iot.cloud.prix.core.TOs
{
    public class MensagemIoTTO
    {
        public string deviceId { get; set; }
        public string chave { get; set; }
        public string mensagem { get; set; }
    }
}
