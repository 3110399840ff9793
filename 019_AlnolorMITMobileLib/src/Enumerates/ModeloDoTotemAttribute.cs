/*
 * Carries one constructor-only Boolean; ModeloGrade puts it on the four totem models alone.
 */
using System;

namespace Alnolor.MIT.MobileLib.Enumerates
{
    public class ModeloDoTotemAttribute : Attribute
    {
        public Boolean ModeloTotem { get; private set; }

        public ModeloDoTotemAttribute(Boolean valor)
        {
            this.ModeloTotem = valor;
        }
    }
}
