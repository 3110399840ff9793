using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Arquivos das mídias, gravados no banco (tbArquivoMidia.ARQ_CONTEUDO)
    /// </summary>
    public partial class ArquivoMidia : CadastroBaseMIT<ArquivoMidiaVO>
    {
        private static readonly Dictionary<string, string> FCamposEspeciais = new Dictionary<string, string>
        {
            { "Arquivo", "ARQ_CONTEUDO" },
            { "NomeDoArquivo", "ARQ_NOME_ARQUIVO" },
        };

        public ArquivoMidia()
        {
            Tabela = "tbArquivoMidia";
            Chave = "ARQ_SEQUENCIAL";
            Ordem = "ARQ_SEQUENCIAL";
        }

        protected override Dictionary<string, string> CamposEspeciais
        {
            get { return FCamposEspeciais; }
        }

        /// <summary>
        /// MD5 em hexadecimal minúsculo, como FuncoesGerais.CalculaMD5 do arquivo em disco (a extração de mídias e o WCF
        /// comparam os dois sem ignorar maiúsculas)
        /// </summary>
        public static string ObtemMD5(byte[] conteudo)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(conteudo)).Replace("-", "").ToLowerInvariant();
        }

        /// <summary>
        /// Grava o arquivo (inclusão quando sequencial = 0) na transação e devolve o ARQ_SEQUENCIAL
        /// </summary>
        public static int GravaArquivo(SqlTransaction transacao, int sequencial, string caminhoArquivo)
        {
            byte[] conteudo = File.ReadAllBytes(caminhoArquivo);
            string sql = sequencial > 0
                ? "update tbArquivoMidia set ARQ_DESCRICAO = @descricao, ARQ_NOME_ARQUIVO = @nome, ARQ_CONTEUDO = @conteudo, ARQ_MD5 = @md5, ARQ_DATA = @data where ARQ_SEQUENCIAL = @sequencial; select @sequencial"
                : "insert into tbArquivoMidia (ARQ_DESCRICAO, ARQ_NOME_ARQUIVO, ARQ_CONTEUDO, ARQ_MD5, ARQ_DATA) values (@descricao, @nome, @conteudo, @md5, @data); select CAST(SCOPE_IDENTITY() AS int)";
            using (SqlCommand cmd = new SqlCommand(sql, transacao.Connection, transacao))
            {
                cmd.Parameters.AddWithValue("@descricao", Path.GetFileName(caminhoArquivo));
                cmd.Parameters.AddWithValue("@nome", Path.GetFileName(caminhoArquivo));
                cmd.Parameters.Add("@conteudo", SqlDbType.VarBinary, -1).Value = conteudo;
                cmd.Parameters.AddWithValue("@md5", ObtemMD5(conteudo));
                cmd.Parameters.AddWithValue("@data", DateTime.Now);
                cmd.Parameters.AddWithValue("@sequencial", sequencial);
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Conteúdo do arquivo gravado; null quando não existe
        /// </summary>
        public static byte[] ObtemConteudo(int sequencial, string stringConexao)
        {
            using (SqlConnection cnx = new SqlConnection(stringConexao))
            using (SqlCommand cmd = new SqlCommand("select ARQ_CONTEUDO from tbArquivoMidia where ARQ_SEQUENCIAL = @sequencial", cnx))
            {
                cmd.Parameters.AddWithValue("@sequencial", sequencial);
                cnx.Open();
                return cmd.ExecuteScalar() as byte[];
            }
        }

        /// <summary>
        /// Imagem gravada no arquivo; null quando não existe
        /// </summary>
        public static System.Drawing.Image ObtemArquivoImagem(int sequencial, string stringConexao)
        {
            byte[] conteudo = ObtemConteudo(sequencial, stringConexao);
            if (conteudo == null)
                return null;
            using (MemoryStream ms = new MemoryStream(conteudo))
            using (System.Drawing.Image imagem = System.Drawing.Image.FromStream(ms))
            {
                // a cópia (que não prende o fluxo) fica com o dpi do arquivo, que a tela de mídias mostra
                System.Drawing.Bitmap copia = new System.Drawing.Bitmap(imagem);
                if (imagem.HorizontalResolution > 0 && imagem.VerticalResolution > 0)
                    copia.SetResolution(imagem.HorizontalResolution, imagem.VerticalResolution);
                return copia;
            }
        }

        /// <summary>
        /// Grava o arquivo do banco na pasta (com o nome gravado) e devolve o caminho
        /// </summary>
        public static string ExtraiArquivoDoBanco(int sequencial, string pasta, string stringConexao)
        {
            using (SqlConnection cnx = new SqlConnection(stringConexao))
            using (SqlCommand cmd = new SqlCommand("select ARQ_NOME_ARQUIVO, ARQ_CONTEUDO from tbArquivoMidia where ARQ_SEQUENCIAL = @sequencial", cnx))
            {
                cmd.Parameters.AddWithValue("@sequencial", sequencial);
                cnx.Open();
                using (SqlDataReader leitor = cmd.ExecuteReader())
                {
                    if (!leitor.Read() || leitor.IsDBNull(1))
                        return null;
                    Directory.CreateDirectory(pasta);
                    string caminho = Path.Combine(pasta, leitor.IsDBNull(0) ? sequencial.ToString() : leitor.GetString(0));
                    File.WriteAllBytes(caminho, (byte[])leitor[1]);
                    return caminho;
                }
            }
        }
        /// <summary>
        /// Arquivos usados pela grade (mídias, notícias, cartazes, conteúdos web e tabelas dela), para a exportação
        /// </summary>
        public DataTable SelecionaArquivoDaGrade(int sequencialGrade)
        {
            return ConsultaSQL("select * from tbArquivoMidia where ARQ_SEQUENCIAL in (" +
                               "select m.ARQ_SEQUENCIAL from tbMidia m inner join tbConteudoGrade c on c.MID_SEQUENCIAL = m.MID_SEQUENCIAL where c.GRD_SEQUENCIAL = @grade " +
                               "union select n.ARQ_SEQUENCIAL from tbNoticia n inner join tbConteudoGrade c on c.NTC_SEQUENCIAL = n.NTC_SEQUENCIAL where c.GRD_SEQUENCIAL = @grade " +
                               "union select w.ARQ_SEQUENCIAL from tbConteudoWeb w inner join tbConteudoGrade c on c.WEB_SEQUENCIAL = w.WEB_SEQUENCIAL where c.GRD_SEQUENCIAL = @grade " +
                               "union select t.ARQ_SEQUENCIAL from tbTabelaPreco t inner join tbConteudoGrade c on c.TPR_SEQUENCIAL = t.TPR_SEQUENCIAL where c.GRD_SEQUENCIAL = @grade)",
                               new SqlParameter("@grade", sequencialGrade));
        }

        public DataTable SelecionaArquivoPorSequencial(int sequencial)
        {
            return ConsultaSQL("select * from tbArquivoMidia where ARQ_SEQUENCIAL = @sequencial", new SqlParameter("@sequencial", sequencial));
        }

        /// <summary>
        /// Apaga os arquivos que nenhum cadastro usa mais
        /// </summary>
        public void ApagaArquivosNaoUtilizados()
        {
            ExecutaSQL("delete from tbArquivoMidia where ARQ_SEQUENCIAL not in (" +
                       "select ARQ_SEQUENCIAL from tbMidia where ARQ_SEQUENCIAL is not null " +
                       "union select ARQ_SEQUENCIAL from tbNoticia where ARQ_SEQUENCIAL is not null " +
                       "union select ARQ_SEQUENCIAL from tbCartaz where ARQ_SEQUENCIAL is not null " +
                       "union select ARQ_SEQUENCIAL from tbConteudoWeb where ARQ_SEQUENCIAL is not null " +
                       "union select ARQ_SEQUENCIAL from tbTabelaPreco where ARQ_SEQUENCIAL is not null)", null);
        }

        /// <summary>
        /// Descompacta o arquivo (zip de cartaz ou site) gravado no banco numa pasta nova dentro da pasta informada (a
        /// pasta temporária do sistema, na tela de cartazes) e devolve essa pasta nova, que quem chamou apaga depois
        /// </summary>
        public static string DescompactaArquivoParaPasta(SqlConnection conexao, string pasta, int sequencial)
        {
            return DescompactaNaPasta(conexao, Path.Combine(pasta, Guid.NewGuid().ToString("N")), sequencial);
        }

        /// <summary>
        /// Descompacta o arquivo gravado no banco na própria pasta informada e devolve a pasta
        /// </summary>
        private static string DescompactaNaPasta(SqlConnection conexao, string pasta, int sequencial)
        {
            byte[] conteudo = ObtemConteudo(sequencial, conexao.ConnectionString);
            if (conteudo == null)
                return null;
            Directory.CreateDirectory(pasta);
            string arquivoZip = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            File.WriteAllBytes(arquivoZip, conteudo);
            Alnolor.Componentes.ZipUtil.UnZipFiles(arquivoZip, pasta, null, true, true, true);
            return pasta;
        }

        /// <summary>
        /// Descompacta o arquivo numa pasta temporária nova e devolve a pasta
        /// </summary>
        public static string DescompactaArquivoPastaTMP(SqlConnection conexao, int sequencial)
        {
            return DescompactaArquivoParaPasta(conexao, Path.GetTempPath(), sequencial);
        }

        /// <summary>
        /// Vídeo gravado no banco para o player de pré-visualização (o fluxo fica com quem chamou)
        /// </summary>
        public static LibVLCSharp.Shared.Media ObtemArquivoVideo(int sequencial, LibVLCSharp.Shared.LibVLC libVlc, string stringConexao,
                                                                 out MemoryStream videoStream, out LibVLCSharp.Shared.StreamMediaInput mediaStream)
        {
            videoStream = null;
            mediaStream = null;
            byte[] conteudo = ObtemConteudo(sequencial, stringConexao);
            if (conteudo == null)
                return null;
            videoStream = new MemoryStream(conteudo);
            mediaStream = new LibVLCSharp.Shared.StreamMediaInput(videoStream);
            return new LibVLCSharp.Shared.Media(libVlc, mediaStream);
        }
        /// <summary>
        /// MD5 gravado do arquivo
        /// </summary>
        public string ObtemMD5(string stringConexao, int sequencial)
        {
            using (SqlConnection cnx = new SqlConnection(stringConexao))
            using (SqlCommand cmd = new SqlCommand("select ARQ_MD5 from tbArquivoMidia where ARQ_SEQUENCIAL = @sequencial", cnx))
            {
                cmd.Parameters.AddWithValue("@sequencial", sequencial);
                cnx.Open();
                object md5 = cmd.ExecuteScalar();
                return md5 == null || md5 == DBNull.Value ? "" : md5.ToString();
            }
        }

        /// <summary>
        /// Nome gravado do arquivo (loja logada)
        /// </summary>
        public static string ObtemNomeArquivo(int sequencial)
        {
            using (SqlConnection cnx = new SqlConnection(InformacoesMIT.LojaLogadaConnectionString))
            using (SqlCommand cmd = new SqlCommand("select ARQ_NOME_ARQUIVO from tbArquivoMidia where ARQ_SEQUENCIAL = @sequencial", cnx))
            {
                cmd.Parameters.AddWithValue("@sequencial", sequencial);
                cnx.Open();
                object nome = cmd.ExecuteScalar();
                return nome == null || nome == DBNull.Value ? "" : nome.ToString();
            }
        }
    }
}
