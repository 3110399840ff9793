using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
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

        // Departamentos da loja pelo sequencial, lidos no primeiro item carregado
        private Dictionary<int, DepartamentoVO> FDepartamentos;

        /// <summary>
        /// O item com o seu departamento (DPT_SEQUENCIAL), que as telas mostram pelo nome
        /// </summary>
        public override ItemVO CarregaEntidade(DataRow linha)
        {
            ItemVO vo = base.CarregaEntidade(linha);
            if (FDepartamentos == null)
                using (Departamento departamento = new Departamento { StringConexao = StringConexao })
                    FDepartamentos = departamento.ListaEntidades(null).ToDictionary(d => d.Sequencial);
            DepartamentoVO dpt;
            vo.Departamento = linha.Table.Columns.Contains("DPT_SEQUENCIAL") && linha["DPT_SEQUENCIAL"] != DBNull.Value &&
                FDepartamentos.TryGetValue(Convert.ToInt32(linha["DPT_SEQUENCIAL"]), out dpt) ? dpt : new DepartamentoVO();
            return vo;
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
