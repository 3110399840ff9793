using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro das grades do MIT Cast Pro (tbGradeCastPro)
    /// </summary>
    public partial class GradeCastPro : CadastroBaseMIT<GradeCastProVO>
    {
        public GradeCastPro()
        {
            Tabela = "tbGradeCastPro";
            Chave = "GCP_CODIGO";
            Ordem = "GCP_CODIGO";
        }

        /// <summary>
        /// Os Cast Pro programados com a grade perdem o hash salvo e pedem a programação de novo
        /// </summary>
        public void AtualizaHashMITs(int sequencialGrade)
        {
            ExecutaSQL("update tbMITCastPro set MCP_ULTIMO_HASH_SALVO = NULL, MCP_DATA_ULTIMA_ATUALIZACAO = @data " +
                       "where MCP_SEQUENCIAL in (select MCP_SEQUENCIAL from tbProgramacaoMITCastPro where GCP_SEQUENCIAL = @grade)", null,
                       new SqlParameter("@data", DateTime.Now), new SqlParameter("@grade", sequencialGrade));
        }
    }
}
