/*
 * A serializable holder for a device id, a shared key and a JSON message string.
 */
namespace talnevan.lmp.comuns.TOs
{
    [System.Serializable]
    public class IoTMsg
    {
        public IoTMsg() { }

        public string DeviceId { get; set; }

        public string SharedKey { get; set; }

        public string MensagemJson { get; set; }

    }
}
