using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Categoria de log (tbCategoriaLog)
    /// </summary>
    public class CategoriaLogVO : PadraoVO
    {
        public string Descricao { get; set; }

        public bool ExibeMsg { get; set; }

        public int QtdeDiasAntesApagar { get; set; }
    }
}

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro das categorias de log (tbCategoriaLog): exibição da mensagem e dias antes de apagar
    /// </summary>
    public partial class CategoriaLog : CadastroBaseMIT<CategoriaLogVO>
    {
        public CategoriaLog()
        {
            Tabela = "tbCategoriaLog";
            Chave = "CLG_SEQUENCIAL";
            Ordem = "CLG_SEQUENCIAL";
        }

        /// <summary>
        /// Categoria do registro atual
        /// </summary>
        public CategoriaLogVO FCategoriaLogVO
        {
            get { return Entidade; }
            set { Entidade = value; }
        }
    }
}
