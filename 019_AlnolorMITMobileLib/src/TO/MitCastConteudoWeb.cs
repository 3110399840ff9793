using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.MobileLib.TO
{
    /// <summary>
    /// Conteúdo web de uma grade do MIT Cast Pro (link ou pacote local com arquivo principal).
    /// </summary>
    public class MitCastConteudoWeb
    {
        public int Id { get; set; }
        public TipoConteudoWebEnum TipoConteudoWeb { get; set; }
        public string URL { get; set; }
        public string NomeArquivoPrincipal { get; set; }
    }
}
