/*
 * Carries one Boolean with a private setter, so it can be set only through the constructor.
 */
using System;

namespace Alnolor.MIT.MobileLib.Enumerates
{
    public class ModeloDoMITLightAttribute : Attribute
    {
        public Boolean ModeloMITLight { get; private set; }

        public ModeloDoMITLightAttribute(Boolean valor)
        {
            this.ModeloMITLight = valor;
        }
    }
}
