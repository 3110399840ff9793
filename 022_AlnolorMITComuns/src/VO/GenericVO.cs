namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Item genérico de listas (arquivos de backup, acessos).
    /// </summary>
    public class GenericVO
    {
        public int Sequencial { get; set; }

        public string Descricao { get; set; }

        public bool Acesso { get; set; }

        public string Arquivo { get; set; }

        public string DadosAdicionais { get; set; }

        public int CodCPTEC { get; set; }
    }
}
