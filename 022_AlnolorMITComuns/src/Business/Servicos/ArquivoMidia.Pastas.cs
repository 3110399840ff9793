using System;
using System.Data.SqlClient;
using System.IO;

namespace Alnolor.MIT.Comuns
{
    public partial class ArquivoMidia
    {
        /// <summary>
        /// Pasta do cartaz/conteúdo web dentro da pasta base: &lt;banco&gt;_&lt;sequencial&gt;
        /// </summary>
        private static string PastaDoConteudo(string pastaBase, string nomeBanco, int sequencial)
        {
            return Path.Combine(pastaBase, string.Format("{0}_{1}", nomeBanco.Trim().ToUpper(), sequencial));
        }

        /// <summary>
        /// Descompacta de novo o zip gravado (ARQ_SEQUENCIAL) na pasta &lt;banco&gt;_&lt;arquivo&gt; da pasta base e volta essa pasta
        /// </summary>
        public static string AtualizaArquivoZIP(SqlConnection conexao, string pastaBase, int idArquivo)
        {
            string pasta = PastaDoConteudo(pastaBase, conexao.Database, idArquivo);
            if (Directory.Exists(pasta))
                Directory.Delete(pasta, true);
            return DescompactaArquivoParaPasta(conexao, pasta, idArquivo);
        }

        /// <summary>
        /// Copia a pasta local do conteúdo para a pasta &lt;banco&gt;_&lt;sequencial&gt; da pasta base
        /// </summary>
        public static void ReplicaPasta(string nomeBanco, string pastaLocal, int sequencial, string pastaBase)
        {
            if (string.IsNullOrEmpty(pastaLocal) || !Directory.Exists(pastaLocal))
                return;
            FuncoesGerais.CopiaDiretorio(pastaLocal, PastaDoConteudo(pastaBase, nomeBanco, sequencial));
        }
    }
}
