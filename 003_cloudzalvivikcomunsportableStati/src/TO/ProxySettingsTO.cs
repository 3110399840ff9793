/*
 * Proxy settings, used only when Ativo is true; credentials apply only when both Usuario and Senha
 * are set.
 */
namespace cloud.zalvivik.comuns.portable.TO
{
    public class ProxySettingsTO
    {
        public bool Ativo { get; set; }
        public string Host { get; set; }
        public int Porta { get; set; }
        public string Usuario { get; set; }
        public string Senha { get; set; }
    }
}
