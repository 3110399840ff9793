/*
 * One license held as string fields plus a station count. It is listed by InfoRegistroLMP and
 * ContainerLicencasLMP.
 */
using System;

namespace cloud.zalvivik.LMP.Shared.TO
{
    public class LicencaLMP
    {
        public string Software { get; set; }
        public string Versao { get; set; }
        public string Funcionalidades { get; set; }
        public string NumeroSerie { get; set; }
        public string Planta { get; set; }
        public int Estacoes { get; set; }
    }
}
