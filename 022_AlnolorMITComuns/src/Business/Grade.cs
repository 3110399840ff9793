using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro da tabela tbGrade
    /// </summary>
    public partial class Grade : CadastroBaseMIT<GradeVO>
    {
        public Grade()
        {
            Tabela = "tbGrade";
            Chave = "GRD_CODIGO";
            Ordem = "GRD_CODIGO";
        }
    }
}
