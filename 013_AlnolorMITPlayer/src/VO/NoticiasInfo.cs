/*
 * Holds one news entry's fields; Tipo is a plain int, so nothing enforces TipoNoticia values.
 */
namespace Alnolor.MIT.Player.VO
{
    public class NoticiasInfo
    {
        public int Sequencia { get; set; }
        public int Tipo { get; set; }
        public string Valor { get; set; }
        public string Titulo { get; set; }
        public string Imagem_Fundo { get; set; }
        public int Velocidade { get; set; }
    }
}
