using System;
using System.Collections.Generic;

namespace cloud.zalvivik.LMP.Shared.TO
{
    /// <summary>
    /// Licenças de uma assinatura devolvidas pela cloud, guardadas compactadas em DadoLicencaLMP.LicencasAtuais.
    /// </summary>
    public class ContainerLicencasLMP
    {
        public string ServidorReferencia { get; set; }
        public DateTime Vigencia { get; set; }
        public List<LicencaLMP> Licencas { get; set; }
        public InfoRegistroLMP DadosEstendidos { get; set; }
        public ContainerConfigBackup ConfigBackups { get; set; }
    }
}
