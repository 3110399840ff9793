/*
 * Native media files in the global database. ArquivoMidiaNativaVO carries the description, type,
 * content, watermarked content and MD5, and ArquivoMidiaNativa reads them through CadastroBaseMIT.
 * Listing by type leaves out both binary columns. The lookup by description returns one VO. The
 * watermarked image is read through its own connection to the global database, so it needs no
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Mídia nativa (tbArquivoMidiaNativa, banco global)
    /// </summary>
    public class ArquivoMidiaNativaVO : PadraoVO
    {
        public string Descricao { get; set; }

        public int Tipo { get; set; }

        public byte[] Conteudo { get; set; }

        public byte[] ConteudoMarcaDagua { get; set; }

        public string MD5 { get; set; }
    }
}

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Mídias nativas do MIT (tbArquivoMidiaNativa no banco global)
    /// </summary>
    public partial class ArquivoMidiaNativa : CadastroBaseMIT<ArquivoMidiaNativaVO>
    {
        public ArquivoMidiaNativa()
        {
            Tabela = "tbArquivoMidiaNativa";
            Chave = "ARQ_SEQUENCIAL";
            Ordem = "ARQ_SEQUENCIAL";
        }

        /// <summary>
        /// Mídias nativas (sem o conteúdo), do tipo informado ou todas
        /// </summary>
        public DataSet SelecionaMidiaPorTipo(int? tipo = null)
        {
            DataSet ds = new DataSet();
            // A null tipo lists every native media. Both queries omit ARQ_CONTEUDO and
            // ARQ_CONTEUDO_MARCA_DAGUA and sort by ARQ_DESCRICAO, and the DataSet always holds
            // exactly one table.
            if (tipo.HasValue)
                ds.Tables.Add(ConsultaSQL("select ARQ_SEQUENCIAL, ARQ_DESCRICAO, ARQ_TIPO, ARQ_MD5, ARQ_DATA from tbArquivoMidiaNativa where ARQ_TIPO = @tipo order by ARQ_DESCRICAO",
                                          new SqlParameter("@tipo", tipo.Value)));
            else
                ds.Tables.Add(ConsultaSQL("select ARQ_SEQUENCIAL, ARQ_DESCRICAO, ARQ_TIPO, ARQ_MD5, ARQ_DATA from tbArquivoMidiaNativa order by ARQ_DESCRICAO"));
            return ds;
        }

        public ArquivoMidiaNativaVO ObtemMidiaNativaPorDescricao(string descricao)
        {
            // Gives null when no row has that description, and the first one listed when several
            // do.
            return ListaEntidades("ARQ_DESCRICAO = @descricao", new SqlParameter("@descricao", descricao)).FirstOrDefault();
        }

        /// <summary>
        /// Imagem com a marca d'água da mídia nativa (banco global); null quando não há
        /// </summary>
        public static System.Drawing.Image SelecionaMidiaNativaComMarcaDaguaPorId(int sequencial)
        {
            using (SqlConnection cnx = new SqlConnection(FuncoesBanco.ObtemConnectionStringGlobal()))
            using (SqlCommand cmd = new SqlCommand("select ARQ_CONTEUDO_MARCA_DAGUA from tbArquivoMidiaNativa where ARQ_SEQUENCIAL = @sequencial", cnx))
            {
                cmd.Parameters.AddWithValue("@sequencial", sequencial);
                cnx.Open();
                // The as byte[] cast turns both a missing row (ExecuteScalar gives null) and a
                // NULL column (DBNull) into null, so either case returns null below.
                byte[] conteudo = cmd.ExecuteScalar() as byte[];
                if (conteudo == null)
                    return null;
                using (MemoryStream ms = new MemoryStream(conteudo))
                    return new System.Drawing.Bitmap(System.Drawing.Image.FromStream(ms));
            }
        }
    }
}
