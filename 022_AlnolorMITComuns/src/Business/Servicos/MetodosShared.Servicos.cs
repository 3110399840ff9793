using System;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.MobileLib.GradeLight;

namespace Alnolor.MIT.Comuns.Helper
{
    public static partial class MetodosShared
    {
        /// <summary>
        /// Nome do arquivo gravado do conteúdo do Cast Pro (mídia, notícia, cartaz ou conteúdo web); vazio quando não há
        /// </summary>
        public static string ObtemNomeArquivoCastPro(int sequencialConteudo, TipoConteudoLight tipoConteudo, string stringConexao)
        {
            using (ArquivoMidia arquivo = new ArquivoMidia() { StringConexao = stringConexao })
            {
                int idArquivo = arquivo.ObtemIdArquivoConteudo(tipoConteudo, sequencialConteudo);
                if (idArquivo == 0)
                    return string.Empty;
                DataTable tabela = arquivo.ConsultaSQL("select ARQ_NOME_ARQUIVO from tbArquivoMidia where ARQ_SEQUENCIAL = @sequencial", new SqlParameter("@sequencial", idArquivo));
                return tabela.Rows.Count > 0 ? Convert.ToString(tabela.Rows[0][0]) : string.Empty;
            }
        }
    }
}
