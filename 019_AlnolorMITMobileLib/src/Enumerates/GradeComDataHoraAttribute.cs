/*
 * Attribute carrying one Boolean, GradeComDataHora, which ModeloGrade members set through the
 * constructor.
 */
using System;

namespace Alnolor.MIT.MobileLib.Enumerates
{
    public class GradeComDataHoraAttribute : Attribute
    {
        public Boolean GradeComDataHora { get; set; }
        public GradeComDataHoraAttribute(Boolean gradeComDataHora)
        {
            GradeComDataHora = gradeComDataHora;
        }
    }
}
