/*
 * Carries one Boolean, Rotacionado; with Zonas, the only attribute ModeloGrade uses on both light
 * and totem models.
 */
using System;

namespace Alnolor.MIT.MobileLib.Enumerates
{
    public class GradeRotacionadaAttribute : Attribute
    {
        public Boolean Rotacionado { get; set; }

        public GradeRotacionadaAttribute(Boolean rotacionado)
        {
            Rotacionado = rotacionado;
        }
    }
}
