
namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Música de uma lista de músicas.
    /// </summary>
    public class ItemListaMusicaVO : PadraoVO
    {
        public int CodigoMusica { get; set; }

        public string Descricao { get; set; }

        public int Duracao { get; set; }

        public int Ordem { get; set; }
    }
}
