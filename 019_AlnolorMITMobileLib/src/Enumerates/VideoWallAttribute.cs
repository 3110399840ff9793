/*
 * Carries one constructor-only Boolean; ModeloGrade sets it true on Modelo28 to Modelo35 and
 * Modelo37 to Modelo39.
 */
using System;

namespace Alnolor.MIT.MobileLib.Enumerates
{
    public class VideoWallAttribute : Attribute
    {
        public Boolean VideoWall { get; private set; }

        public VideoWallAttribute(Boolean valor)
        {
            this.VideoWall = valor;
        }
    }
}
