/*
 * Holds process-wide static copies of the web root path and the AppSettings:CaminhoWCF value.
 * ApplicationBasePath is set only by the overload taking configuration and environment, which also
 * fills WCFUri; a missing key leaves WCFUri null.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using System;

namespace MIT_MAN_WEB
{
    public class ConfiguracaoWebApp
    {
        public static string ApplicationBasePath { get; private set; }
        public static String WCFUri { get; set; }

        public static void Inicializa()
        {
        }

        internal static void Inicializa(IConfigurationRoot configuration, IHostingEnvironment env)
        {
            ConfiguracaoWebApp.ApplicationBasePath = env.WebRootPath;
            ConfiguracaoWebApp.WCFUri = configuration["AppSettings:CaminhoWCF"];
        }
    }
}
