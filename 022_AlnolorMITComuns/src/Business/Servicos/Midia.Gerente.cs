/*
 * Lists media of one type whose MID_LOCAL ends with any of the given extensions, with one
 * parameterized LIKE per extension, returned in a new DataSet.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.Comuns
{
    public partial class Midia
    {
        /// <summary>
        /// Mídias do tipo com qualquer uma das extensões informadas
        /// </summary>
        public DataSet SelecionaMidiaPorTipo(TipoMidia tipo, string[] extensoes)
        {
            List<string> filtros = new List<string>();
            List<SqlParameter> parametros = new List<SqlParameter>();
            parametros.Add(new SqlParameter("@tipo", (int)tipo));
            for (int i = 0; i < extensoes.Length; i++)
            {
                filtros.Add("MID_LOCAL like @extensao" + i);
                // The leading "%" matches paths that end in the text, e.g. ".mp4" matches "a.mp4".
                // Any % or _ in an extension still acts as a wildcard.
                parametros.Add(new SqlParameter("@extensao" + i, "%" + extensoes[i]));
            }
            DataSet ds = new DataSet();
            // An empty array adds no extension clause. For two extensions this adds "and
            // (MID_LOCAL like @extensao0 or MID_LOCAL like @extensao1)".
            ds.Tables.Add(ConsultaSQL("select * from tbMidia where MID_TIPO = @tipo" + (filtros.Count > 0 ? " and (" + string.Join(" or ", filtros.ToArray()) + ")" : "") +
                                      " order by MID_DESCRICAO", parametros.ToArray()));
            return ds;
        }
    }
}
