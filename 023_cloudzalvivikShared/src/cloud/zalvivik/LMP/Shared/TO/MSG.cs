/*
 * Four char-array fields nested in InfoHK. Nothing here validates them.
 */
using System;

namespace cloud.zalvivik.LMP.Shared.TO
{
    public class MSG
    {
        public char[] TipoHK { get; set; }
        public char[] Autenticada { get; set; }
        public char[] CKSAnterior { get; set; }
        public char[] Reservado { get; set; }
    }
}
