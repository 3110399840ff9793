using System;

namespace Alnolor.MIT.MobileLib.TO
{
    /// <summary>
    /// Cartaz de oferta do MIT Cast Pro: o pacote (zip) do cartaz, seu MD5 e a data do item mais
    /// recente.
    /// </summary>
    public class MitCastCartaz
    {
        public int Id { get; set; }
        public string NomeArquivo { get; set; }
        public byte[] BytesArquivo { get; set; }
        public string MD5 { get; set; }
        public DateTime DataAtualizacao { get; set; }
    }
}
