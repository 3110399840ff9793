/*
 * Carries one Boolean for ModeloGrade members; without AttributeUsage it fits any target, once per
 * target.
 */
using System;

namespace Alnolor.MIT.MobileLib.Enumerates
{
    public class GradeComDataHoraCabecalhoAttribute : Attribute
    {
        public Boolean GradeComDataHoraCabecalho { get; set; }
        public GradeComDataHoraCabecalhoAttribute(Boolean gradeComDataHoraCabecalho)
        {
            GradeComDataHoraCabecalho = gradeComDataHoraCabecalho;
        }
    }
}
