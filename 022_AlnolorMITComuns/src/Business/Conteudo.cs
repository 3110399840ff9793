/*
 * Business class for the grade content rows in tbConteudoGrade, keyed by CGR_SEQUENCIAL and listed
 * in CGR_ORDEM order through CadastroBaseMIT.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro da tabela tbConteudoGrade
    /// </summary>
    public partial class Conteudo : CadastroBaseMIT<ConteudoVO>
    {
        public Conteudo()
        {
            Tabela = "tbConteudoGrade";
            Chave = "CGR_SEQUENCIAL";
            Ordem = "CGR_ORDEM";
        }
    }
}
