/*
 * Five text fields stored as char arrays and nested inside InfoHK. No format or length is checked
 * here.
 */
using System;

namespace cloud.zalvivik.LMP.Shared.TO
{
    public class InfoUpdateMGV
    {
        public char[] DadosBalanca { get; set; }
        public char[] DataExpiracao { get; set; }
        public char[] Estado { get; set; }
        public char[] UltimaDataUtilizacao { get; set; }
        public char[] ErroUtilizacao { get; set; }
    }
}
