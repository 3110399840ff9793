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
        /// <summary>
        /// Data da alteração de item mais recente
        /// </summary>
        public DateTime ObtemDataItemMaisAtualizado()
        {
            DataTable tabela = ConsultaSQL("select MAX(ITN_DATA) from tbItem");
            return (DateTime)ConverteValor(tabela.Rows[0][0], typeof(DateTime));
        }

        /// <summary>
        /// Data da alteração mais recente entre os itens da tabela de preço (TPR_SEQUENCIAL)
        /// </summary>
        public DateTime ObtemDataItemMaisAtualizadoFromTabela(int sequencialTabela)
        {
            DataTable tabela = ConsultaSQL("select MAX(I.ITN_DATA) from tbItem I inner join tbItemTabelaPreco IT on IT.ITN_SEQUENCIAL = I.ITN_SEQUENCIAL where IT.TPR_SEQUENCIAL = @tabela",
                                           new SqlParameter("@tabela", sequencialTabela));
            return (DateTime)ConverteValor(tabela.Rows[0][0], typeof(DateTime));
        }
    }
}
