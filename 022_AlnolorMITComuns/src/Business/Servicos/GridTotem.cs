using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Grades dos totens de senha (tbGridTotem) com os conteúdos (tbConteudoTotem)
    /// </summary>
    public partial class GridTotem : CadastroBaseMIT<GridTotemVO>
    {
        public GridTotem()
        {
            Tabela = "tbGridTotem";
            Chave = "GTT_SEQUENCIAL";
            Ordem = "GTT_SEQUENCIAL";
        }

        /// <summary>
        /// Grade com os conteúdos na ordem, como o totem recebe; null quando não existe
        /// </summary>
        public GridTotemVO ObtemGridComConteudoParaTotemRequest(int sequencialGrade)
        {
            using (TotemSenha totem = new TotemSenha() { StringConexao = StringConexao })
            {
                DataTable tabela = ConsultaSQL("select TTS_GUID from tbTotemSenha where GTT_SEQUENCIAL = @grade", new SqlParameter("@grade", sequencialGrade));
                if (tabela.Rows.Count > 0)
                    return totem.GetTotemComGrid(Convert.ToString(tabela.Rows[0][0])).GridTotem;
            }
            return null;
        }
    }
}
