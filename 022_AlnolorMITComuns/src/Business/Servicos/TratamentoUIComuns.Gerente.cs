/*
 * Stops a content item from being deleted while any grid still refers to it, and otherwise hands
 * off to the normal deletion. The content type is first mapped to its key column in
 * tbConteudoGrade. The code then counts, in the logged-in store's database, the distinct grids
 * that use the item's sequential. It either warns the user with that count or calls FazExcluir.
 * Types with no mapped column skip the check and go straight to deletion.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

using Alnolor.Componentes;
using Alnolor.MIT.MobileLib.GradeLight;

namespace Alnolor.MIT.Comuns
{
    public static partial class TratamentoUIComuns
    {
        /// <summary>
        /// Exclusão de conteúdo (mídia, notícia, tabela, conteúdo web): recusada enquanto alguma grade
        /// (e por ela a programação) usa o item; senão segue a exclusão normal
        /// </summary>
        public static void TrataDependenciaMidiaNaExclusao(Cursor cursor, Navegacao navegacao, string descricao, TipoConteudoLight tipo, int sequencial)
        {
            // A null column means this content type is never placed in grid slots, so there is
            // nothing to count.
            string coluna = ColunaConteudoGrade(tipo);
            if (coluna != null)
            {
                int grades;
                // The wait cursor is shown only while the query runs. The finally block restores
                // the cursor passed in even when the query throws. In that case the exception
                // propagates and FazExcluir is never reached.
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    using (SqlConnection conexao = new SqlConnection(InformacoesMIT.LojaLogadaConnectionString))
                    using (SqlCommand comando = new SqlCommand("select count(distinct GRD_SEQUENCIAL) from tbConteudoGrade where " + coluna + " = @sequencial", conexao))
                    {
                        comando.Parameters.AddWithValue("@sequencial", sequencial);
                        conexao.Open();
                        // Counting distinct grids makes a grid that uses the item in several slots
                        // count once. For example, an item in three rows spread over two grids
                        // gives 2.
                        grades = Convert.ToInt32(comando.ExecuteScalar());
                    }
                }
                finally
                {
                    Cursor.Current = cursor;
                }
                if (grades > 0)
                {
                    // The user sees how many grids hold the item, and the method returns without
                    // deleting anything.
                    Mensagem.Exclamacao(navegacao.FindForm(), string.Format("{0} utilizado em {1} grade(s). Retire-o das grades antes de excluir.", descricao, grades));
                    return;
                }
            }
            FazExcluir(navegacao);
        }

        /// <summary>
        /// Returns the tbConteudoGrade column that holds the key for each light content type.
        /// Images, videos and native images share MID_SEQUENCIAL, and both news kinds share
        /// NTC_SEQUENCIAL. Any other type returns null, which disables the dependency check.
        /// </summary>
        private static string ColunaConteudoGrade(TipoConteudoLight tipo)
        {
            switch (tipo)
            {
                case TipoConteudoLight.Imagem:
                case TipoConteudoLight.Video:
                case TipoConteudoLight.ImagemNativa:
                    return "MID_SEQUENCIAL";
                case TipoConteudoLight.Noticia:
                case TipoConteudoLight.NoticiaRodape:
                    return "NTC_SEQUENCIAL";
                case TipoConteudoLight.Tabela:
                    return "TPR_SEQUENCIAL";
                case TipoConteudoLight.ConteudoWEB:
                    return "WEB_SEQUENCIAL";
                default:
                    return null;
            }
        }
    }
}
