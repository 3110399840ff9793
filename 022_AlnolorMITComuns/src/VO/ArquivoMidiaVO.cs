
namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Arquivo de mídia gravado no banco.
    /// </summary>
    public class ArquivoMidiaVO : PadraoVO
    {
        public byte[] Arquivo { get; set; }

        public string NomeDoArquivo { get; set; }

        public string MD5 { get; set; }
    }
}
