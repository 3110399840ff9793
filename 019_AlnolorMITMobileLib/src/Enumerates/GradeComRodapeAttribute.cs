/*
 * Carries one Boolean, GradeComRodape, which ModeloGrade sets true on twenty of its members.
 */
using System;

namespace Alnolor.MIT.MobileLib.Enumerates
{
    public class GradeComRodapeAttribute : Attribute
    {
        public Boolean GradeComRodape { get; set; }

        public GradeComRodapeAttribute(Boolean valor)
        {
            this.GradeComRodape = valor;
        }
    }
}
