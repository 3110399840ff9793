namespace Alnolor.MIT.Comuns
{
    public partial class ArquivoMidia
    {
        /// <summary>
        /// Grava o arquivo do banco na pasta (forma com a conexão primeiro)
        /// </summary>
        public static string ExtraiArquivoDoBanco(string stringConexao, string pasta, int sequencial)
        {
            return ExtraiArquivoDoBanco(sequencial, pasta, stringConexao);
        }
    }
}
