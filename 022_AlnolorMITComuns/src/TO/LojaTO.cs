namespace Alnolor.MIT.Comuns.TO
{
    /// <summary>
    /// Loja cadastrada, com a conexão do seu banco já sem máscara na senha.
    /// </summary>
    public class LojaTO
    {
        public string Codigo { get; set; }

        public int CodigoInt { get; set; }

        public string DescricaoTO { get; set; }

        public string StringConexaoSenhaDesmascarada { get; set; }
    }
}
