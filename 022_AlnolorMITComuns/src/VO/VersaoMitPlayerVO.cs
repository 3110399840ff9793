
namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Versões de player disponíveis para atualização.
    /// </summary>
    public class VersaoMitPlayerVO : PadraoVO
    {
        public string VersaoMitPlayer { get; set; }

        public string VersaoMitPlayerW { get; set; }

        public string VersaoMitCastEasy { get; set; }

        public string VersaoMitCastPro { get; set; }
    }
}
