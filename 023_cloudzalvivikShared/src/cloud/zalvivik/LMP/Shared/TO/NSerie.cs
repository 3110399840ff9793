/*
 * Serial and plant as char arrays, used by InfoHK and LicencaAlnolor.
 */
using System;

namespace cloud.zalvivik.LMP.Shared.TO
{
    public class NSerie
    {
        public char[] Serie { get; set; }
        public char[] Planta { get; set; }
    }
}
