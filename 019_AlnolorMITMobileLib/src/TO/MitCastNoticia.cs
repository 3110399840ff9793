using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.MobileLib.TO
{
    /// <summary>
    /// Notícia de uma grade do MIT Cast Pro (texto já escapado para HTML).
    /// </summary>
    public class MitCastNoticia
    {
        public int Id { get; set; }
        public string Texto { get; set; }
        public VelocidadeNoticiaEnum Velocidade { get; set; }
        public int IntervaloAtualizacaoRSS { get; set; }
        public TipoNoticia TipoNoticia { get; set; }
    }
}
