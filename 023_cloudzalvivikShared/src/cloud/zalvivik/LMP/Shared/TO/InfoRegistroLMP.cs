/*
 * Registration record of an LMP: id, environment, integration options text, version and validity
 * date, plus lists of licenses, units, feature switches and record-type switches. StatusCobranca
 * is a plain int. AssinaturaId is null when no subscription id is present.
 */
using System;
using System.Collections.Generic;

namespace cloud.zalvivik.LMP.Shared.TO
{
    public class InfoRegistroLMP
    {
        public string Id { get; set; }
        public string Ambiente { get; set; }
        public string OpcoesIntegracao { get; set; }
        public string VersaoLMP { get; set; }
        public DateTime Vigencia { get; set; }
        public List<LicencaLMP> Licencas { get; set; }
        public List<UnidadeLicenciamento> UnidadesLicenciamento { get; set; }
        public List<FuncionalidadeLicenciamento> FuncionalidadesLicenciamento { get; set; }
        public List<CadastroLicenciamento> CadastrosLicenciamento { get; set; }
        public int StatusCobranca { get; set; }
        public int? AssinaturaId { get; set; }
    }
}
