namespace Alnolor.MIT.Comuns
{
    public static partial class FuncoesBanco
    {
        /// <summary>
        /// Depois do script de atualização da loja: apaga os arquivos binários (tbArquivoMidia) que nenhum cadastro usa
        /// </summary>
        public static void ApagaArquivosBinarios(string stringConexao)
        {
            using (ArquivoMidia arquivo = new ArquivoMidia() { StringConexao = stringConexao })
                arquivo.ApagaArquivosNaoUtilizados();
        }
    }
}
