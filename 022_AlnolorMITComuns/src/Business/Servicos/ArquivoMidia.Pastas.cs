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
            return DescompactaNaPasta(conexao, pasta, idArquivo);
        }

        /// <summary>
        /// Compacta a pasta do cartaz/conteúdo web (caminhos relativos a ela, como a descompactação os devolve) e grava o
        /// zip em tbArquivoMidia (inclusão quando sequencial = 0); o zip fica na pasta base como &lt;banco&gt;_&lt;arquivo&gt;.zip,
        /// nome gravado no arquivo e caminho que volta em arquivoZip (o Local do registro)
        /// </summary>
        public static int GravaPasta(SqlTransaction transacao, int sequencial, string pasta, string pastaBase, out string arquivoZip)
        {
            string temporario = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            System.IO.Compression.ZipFile.CreateFromDirectory(pasta, temporario);
            try
            {
                sequencial = GravaArquivo(transacao, sequencial, temporario);
                arquivoZip = PastaDoConteudo(pastaBase, transacao.Connection.Database, sequencial) + ".zip";
                Directory.CreateDirectory(pastaBase);
                File.Copy(temporario, arquivoZip, true);
                using (SqlCommand cmd = new SqlCommand("update tbArquivoMidia set ARQ_DESCRICAO = @nome, ARQ_NOME_ARQUIVO = @nome where ARQ_SEQUENCIAL = @sequencial", transacao.Connection, transacao))
                {
                    cmd.Parameters.AddWithValue("@nome", Path.GetFileName(arquivoZip));
                    cmd.Parameters.AddWithValue("@sequencial", sequencial);
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                File.Delete(temporario);
            }
            return sequencial;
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
