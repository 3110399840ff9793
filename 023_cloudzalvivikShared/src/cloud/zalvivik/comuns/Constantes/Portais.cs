using System;
using System.Configuration;

namespace cloud.zalvivik.comuns.Constantes
{
    /// <summary>
    /// Endereços da cloud. O endereço base vem do appSettings "cloud.zalvivik.UrlBase" do programa;
    /// sem ele, aponta para o substituto local da cloud (stubs/Cloud).
    /// </summary>
    public static class Portais
    {
        public static string UrlBase { get; set; } = ConfigurationManager.AppSettings["cloud.zalvivik.UrlBase"] ?? "http://127.0.0.1:8091";

        public static string Protocolo => new Uri(UrlBase).Scheme;

        /// <summary>
        /// Endereço base sem o protocolo, por exemplo 127.0.0.1:8091.
        /// </summary>
        public static string Dominio => new Uri(UrlBase).Authority;

        /// <summary>
        /// Ambiente da cloud do appSettings "cloud.zalvivik.Ambiente"; sem ele, o oficial.
        /// </summary>
        public static string GetAmbiente()
        {
            return ConfigurationManager.AppSettings["cloud.zalvivik.Ambiente"] ?? AmbienteExecucao._OFICIAL_;
        }

        /// <summary>
        /// Métodos de usuário; "{portal}" é trocado pelo nome do portal de quem chama.
        /// </summary>
        public static class MetodosUsuario
        {
            public static string DominioLogin => Dominio + "/{portal}/usuario/api/login";

            public static string DominioVerificarMFA => Dominio + "/{portal}/usuario/api/verificar-mfa";

            public static string DominioLogout => Dominio + "/{portal}/usuario/api/logout";
        }
    }
}
