/*
 * Groups text fields stored as char arrays, together with a nested NSerie, MSG and InfoUpdateMGV
 * and a list of LicencaAlnolor entries. No length or format is enforced here, so any array size,
 * or null, is accepted.
 */
using System;
using System.Collections.Generic;

namespace cloud.zalvivik.LMP.Shared.TO
{
    public class InfoHK
    {
        public NSerie NS { get; set; }
        public char[] CKS { get; set; }
        public char[] QtdConexoes { get; set; }
        public char[] TipoHK { get; set; }
        public MSG MSG { get; set; }
        public IList<LicencaAlnolor> Licencas { get; set; }
        public char[] QtdAlteracoes { get; set; }
        public char[] ChaveCripto { get; set; }
        public char[] Porta { get; set; }
        public char[] QtdLicensas { get; set; }
        public char[] Software { get; set; }
        public char[] Codigo { get; set; }
        public InfoUpdateMGV InfoUpdateMGV { get; set; }
        public char[] Reservado { get; set; }
    }
}
