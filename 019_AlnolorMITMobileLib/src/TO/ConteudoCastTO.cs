namespace Alnolor.MIT.MobileLib.TO
{
    /// <summary>
    /// Arquivo de um conteúdo do MIT Cast Pro enviado ao player: bytes ou endereço, com o checksum
    /// para o player saber se já tem a mesma cópia.
    /// </summary>
    public class ConteudoCastTO
    {
        public int Id { get; set; }
        public string NomeArquivo { get; set; }
        public byte[] BytesArquivo { get; set; }
        public string Checksum { get; set; }
        public string CaminhoURL { get; set; }
    }
}
