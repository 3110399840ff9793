/*
 * Plain settings class with a single string property, CaminhoWCF.
 */
namespace MIT_MAN_WEB
{
    public class AppSettings
    {
        public string CaminhoWCF { get; set; }
    }
}
