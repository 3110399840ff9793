/*
 * Carries one constructor-only Boolean; ModeloGrade sets it true on Modelo23, Modelo24 and
 * Modelo36.
 */
using System;

namespace Alnolor.MIT.MobileLib.Enumerates
{
    public class MultiplasSenhaAttribute : Attribute
    {
        public Boolean MultiplasSenhas { get; private set; }

        public MultiplasSenhaAttribute(Boolean valor)
        {
            this.MultiplasSenhas = valor;
        }
    }
}
