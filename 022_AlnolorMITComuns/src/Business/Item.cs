using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro da tabela tbItem
    /// </summary>
    public partial class Item : CadastroBaseMIT<ItemVO>
    {
        public Item()
        {
            Tabela = "tbItem";
            Chave = "ITN_CODIGO";
            Ordem = "ITN_CODIGO";
        }
    }
}
