/*
 * Numbers the presentation models that a ProgramacaoInfo stores in its Modelo property. Values 0
 * to 22 run without gaps, while ModeloSemDados and ModelosSemCompatibilidade sit well outside that
 * range at 255 and 256. An unset Modelo is 0, which is ModeloSemHK.
 */
namespace Alnolor.MIT.Player.Enumerates
{
    public enum ModelosApresentacao
    {
        ModeloSemHK         = (int) 00,
        Modelo1             = (int) 01,
        Modelo2             = (int) 02,
        Modelo3             = (int) 03,
        Modelo4             = (int) 04,
        Modelo5             = (int) 05,
        Modelo6             = (int) 06,
        Modelo7             = (int) 07,
        /// <summary>
        /// C# has no octal literals, so the leading zero in 08 and 09 leaves the value decimal and
        /// the line compiles.
        /// </summary>
        Modelo8             = (int) 08,
        Modelo9             = (int) 09,
        Modelo10             = (int) 10,
        Modelo11             = (int) 11,
        Modelo12             = (int) 12,
        Modelo13             = (int) 13,
        Modelo14             = (int) 14,
        Modelo15             = (int) 15,
        Modelo16             = (int) 16,
        Modelo17             = (int) 17,
        Modelo18             = (int) 18,
        Modelo19             = (int) 19,
        Modelo20             = (int) 20,
        Modelo21             = (int) 21,
        Modelo22             = (int) 22,
        ModeloSemDados      = (int) 255,
        ModelosSemCompatibilidade = (int)256
    }
}
