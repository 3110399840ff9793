/*
 * One license entry inside InfoHK. Its text fields are char arrays, and the only other fields are
 * an NSerie and the plain string IdLicencaCloud.
 */
using System;

namespace cloud.zalvivik.LMP.Shared.TO
{
    public class LicencaAlnolor
    {
        public char[] CKSValido { get; set; }
        public char[] NumLicencas { get; set; }
        public char[] Software { get; set; }
        public char[] Codigo { get; set; }
        public char[] NumUtilizacoes { get; set; }
        public char[] Validade { get; set; }
        public char[] Reservado { get; set; }
        public char[] Funcionalidades { get; set; }
        public NSerie NSerie { get; set; }
        public string IdLicencaCloud { get; set; }
    }
}
