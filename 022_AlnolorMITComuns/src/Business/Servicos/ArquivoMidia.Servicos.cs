using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Alnolor.MIT.MobileLib.GradeLight;
using Alnolor.MIT.MobileLib.TO;

namespace Alnolor.MIT.Comuns
{
    public partial class ArquivoMidia
    {
        /// <summary>
        /// Arquivo (ARQ_SEQUENCIAL) do conteúdo do tipo: mídia, notícia, cartaz ou conteúdo web; 0 quando não há
        /// </summary>
        public int ObtemIdArquivoConteudo(TipoConteudoLight tipoConteudo, int sequencialConteudo)
        {
            string sql;
            switch (tipoConteudo)
            {
                case TipoConteudoLight.Noticia:
                case TipoConteudoLight.NoticiaRodape:
                    sql = "select ARQ_SEQUENCIAL from tbNoticia where NTC_SEQUENCIAL = @sequencial";
                    break;
                case TipoConteudoLight.CartazOferta:
                    sql = "select ARQ_SEQUENCIAL from tbCartaz where CAR_SEQUENCIAL = @sequencial";
                    break;
                case TipoConteudoLight.ConteudoWEB:
                    sql = "select ARQ_SEQUENCIAL from tbConteudoWeb where WEB_SEQUENCIAL = @sequencial";
                    break;
                default:
                    sql = "select ARQ_SEQUENCIAL from tbMidia where MID_SEQUENCIAL = @sequencial";
                    break;
            }
            DataTable tabela = ConsultaSQL(sql, new SqlParameter("@sequencial", sequencialConteudo));
            return tabela.Rows.Count == 0 || tabela.Rows[0][0] == DBNull.Value ? 0 : Convert.ToInt32(tabela.Rows[0][0]);
        }

        /// <summary>
        /// Caminho relativo (à pasta web) da pasta de mídias do MIT Player W do MAC
        /// </summary>
        internal static string PastaMidiasDoPlayer(string enderecoMac)
        {
            return "players/" + (enderecoMac ?? "").Replace(":", "").Replace("-", "") + "/" + FuncoesGerais.PastaMidias;
        }

        /// <summary>
        /// Deixa o arquivo do conteúdo na pasta de mídias do player do MAC (regrava quando o MD5 gravado muda) e
        /// volta a URL dele, relativa à pasta web; vazio quando o conteúdo não tem arquivo
        /// </summary>
        public string ObtemCaminhoArquivoSincronizado(TipoConteudoLight tipoConteudo, string enderecoMac, int sequencialConteudo, out int idArquivo)
        {
            idArquivo = ObtemIdArquivoConteudo(tipoConteudo, sequencialConteudo);
            if (idArquivo == 0)
                return string.Empty;
            DataTable tabela = ConsultaSQL("select ARQ_NOME_ARQUIVO, ARQ_MD5 from tbArquivoMidia where ARQ_SEQUENCIAL = @sequencial", new SqlParameter("@sequencial", idArquivo));
            if (tabela.Rows.Count == 0)
                return string.Empty;
            string nome = tabela.Rows[0][0] == DBNull.Value ? idArquivo.ToString() : tabela.Rows[0][0].ToString();
            string pastaRelativa = PastaMidiasDoPlayer(enderecoMac);
            string pasta = Path.Combine(FuncoesGerais.CaminhoPastaWeb, pastaRelativa);
            string caminho = Path.Combine(pasta, nome);
            string md5 = tabela.Rows[0][1] == DBNull.Value ? "" : tabela.Rows[0][1].ToString();
            if (!File.Exists(caminho) || (md5 != "" && !md5.Equals(FuncoesGerais.CalculaMD5(caminho), StringComparison.OrdinalIgnoreCase)))
                ExtraiArquivoDoBanco(idArquivo, pasta, StringConexao);
            return pastaRelativa + "/" + nome;
        }

        /// <summary>
        /// Zip do cartaz (CAR_SEQUENCIAL) com o MD5 gravado
        /// </summary>
        public MitCastCartaz ObtemCartazZip(int sequencialCartaz, string enderecoMac)
        {
            MitCastCartaz cartaz = new MitCastCartaz { Id = sequencialCartaz };
            int idArquivo = ObtemIdArquivoConteudo(TipoConteudoLight.CartazOferta, sequencialCartaz);
            if (idArquivo == 0)
                return cartaz;
            DataTable tabela = ConsultaSQL("select ARQ_NOME_ARQUIVO, ARQ_MD5 from tbArquivoMidia where ARQ_SEQUENCIAL = @sequencial", new SqlParameter("@sequencial", idArquivo));
            if (tabela.Rows.Count > 0)
            {
                cartaz.NomeArquivo = tabela.Rows[0][0] as string;
                cartaz.MD5 = tabela.Rows[0][1] as string;
            }
            cartaz.BytesArquivo = ObtemConteudo(idArquivo, StringConexao);
            return cartaz;
        }

        /// <summary>
        /// MD5 gravado do arquivo do cartaz (CAR_SEQUENCIAL)
        /// </summary>
        public string ObtemMD5Cartaz(int sequencialCartaz)
        {
            int idArquivo = ObtemIdArquivoConteudo(TipoConteudoLight.CartazOferta, sequencialCartaz);
            return idArquivo == 0 ? string.Empty : ObtemMD5(StringConexao, idArquivo);
        }
    }

    public partial class ArquivoMidiaNativa
    {
        /// <summary>
        /// Deixa a mídia nativa (ARQ_SEQUENCIAL de tbArquivoMidiaNativa, banco da loja logada) na pasta de mídias do
        /// player do MAC e volta a URL dela, relativa à pasta web; vazio quando não existe
        /// </summary>
        public static string ObtemCaminhoArquivoSincronizado(string enderecoMac, int sequencial)
        {
            using (ArquivoMidiaNativa nativa = new ArquivoMidiaNativa() { StringConexao = FuncoesBanco.ObtemConnectionStringGlobal() })
            {
                DataTable tabela = nativa.ConsultaSQL("select ARQ_DESCRICAO, ARQ_CONTEUDO from tbArquivoMidiaNativa where ARQ_SEQUENCIAL = @sequencial", new SqlParameter("@sequencial", sequencial));
                if (tabela.Rows.Count == 0 || tabela.Rows[0][1] == DBNull.Value)
                    return string.Empty;
                string pastaRelativa = ArquivoMidia.PastaMidiasDoPlayer(enderecoMac);
                string pasta = Path.Combine(FuncoesGerais.CaminhoPastaWeb, pastaRelativa);
                string nome = "nativa_" + sequencial + Path.GetExtension(Convert.ToString(tabela.Rows[0][0]));
                Directory.CreateDirectory(pasta);
                File.WriteAllBytes(Path.Combine(pasta, nome), (byte[])tabela.Rows[0][1]);
                return pastaRelativa + "/" + nome;
            }
        }
    }
}
