namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Loja cadastrada no MIT e a configuração de conexão com o seu banco.
    /// </summary>
    public class LojaVO
    {
        public int Codigo { get; set; }

        public string Nome { get; set; }

        public string Configuracao { get; set; }
    }
}
