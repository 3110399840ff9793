/*
 * Carries one Boolean, GradeComSenha; ModeloGrade sets it true on fourteen light models.
 */
using System;

namespace Alnolor.MIT.MobileLib.Enumerates
{
    public class GradeComSenhaAttribute : Attribute
    {
        public Boolean GradeComSenha { get; set; }

        public GradeComSenhaAttribute(Boolean gradeComSenha)
        {
            GradeComSenha = gradeComSenha;
        }
    }
}
