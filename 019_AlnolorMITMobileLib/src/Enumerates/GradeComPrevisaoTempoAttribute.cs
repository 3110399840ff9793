/*
 * Carries one Boolean; its public setter lets a named argument override the constructor value.
 */
using System;

namespace Alnolor.MIT.MobileLib.Enumerates
{
    public class GradeComPrevisaoTempoAttribute : Attribute
    {
        public Boolean GradeComPrevisaoTempo { get; set; }

        public GradeComPrevisaoTempoAttribute(Boolean valor)
        {
            this.GradeComPrevisaoTempo = valor;
        }
    }
}
