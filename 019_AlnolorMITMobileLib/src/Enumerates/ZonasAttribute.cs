/*
 * Carries the zone count as an Int32; ModeloGrade uses values from 1 to 7.
 */
using System;

namespace Alnolor.MIT.MobileLib.Enumerates
{
    public class ZonasAttribute : Attribute
    {
        public Int32 Zonas { get; set; }

        public ZonasAttribute(Int32 zonas)
        {
            Zonas = zonas;
        }
    }
}
