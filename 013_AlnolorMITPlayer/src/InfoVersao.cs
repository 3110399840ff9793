/*
 * Constants for the player's version, name and compatible manager version.
 */
namespace Alnolor.MIT.Player
{
    public class InfoVersao
    {
        public const string Versao = "1.3.21";
        public const string NomeAplicacao = "MIT PLAYER";
        public const string VersaoCompatibilidadeMitManager = "1.4.99";
    }
}
