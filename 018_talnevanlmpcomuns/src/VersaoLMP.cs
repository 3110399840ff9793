/*
 * Version constants; the trailing * in the assembly form lets the build fill the last part
 * automatically.
 */
namespace talnevan.lmp.comuns
{
    public class VersaoLMP
    {
        public const string VERSAO_LMP = "1.1.128";
        public const string VERSAO_LMP_ASSEMBLY = "1.1.128.*";
    }
}
