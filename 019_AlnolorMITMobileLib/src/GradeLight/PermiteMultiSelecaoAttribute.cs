/*
 * Carries one Boolean, Permite, which only its constructor can set because the setter is private.
 */
using System;

namespace Alnolor.MIT.MobileLib.GradeLight
{
    public class PermiteMultiSelecaoAttribute : Attribute
    {
        public Boolean Permite { get; private set; }

        public PermiteMultiSelecaoAttribute(Boolean valor)
        {
            this.Permite = valor;
        }
    }
}
