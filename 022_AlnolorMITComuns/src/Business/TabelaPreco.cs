using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro de tabelas de preço (tbTabelaPreco); os itens ficam em tbItemTabelaPreco
    /// </summary>
    public partial class TabelaPreco : CadastroBaseMIT<TabelaPrecoVO>
    {
        public TabelaPreco()
        {
            Tabela = "tbTabelaPreco";
            Chave = "TPR_CODIGO";
            Ordem = "TPR_CODIGO";
        }

        /// <summary>
        /// Consulta sobre outra tabela/visão (vwItemTabelaMITPlayerLight)
        /// </summary>
        public TabelaPreco(string tabela) : this()
        {
            Tabela = tabela;
        }

        public DataTable SelecionaTabelasPrecoDaGrade(int sequencialGrade)
        {
            return ConsultaSQL("select * from tbTabelaPreco where TPR_SEQUENCIAL in (select TPR_SEQUENCIAL from tbConteudoGrade where GRD_SEQUENCIAL = @grade)",
                               new SqlParameter("@grade", sequencialGrade));
        }
        /// <summary>
        /// Quantidade de itens da tabela de preço (TPR_SEQUENCIAL)
        /// </summary>
        public int ObtemQtdLinhasTabela(int sequencialTabela)
        {
            DataTable tabela = ConsultaSQL("select count(*) from tbItemTabelaPreco where TPR_SEQUENCIAL = @tabela", new SqlParameter("@tabela", sequencialTabela));
            return Convert.ToInt32(tabela.Rows[0][0]);
        }

        public bool ValidaExistenciaTabela(int sequencialTabela, string stringConexao)
        {
            StringConexao = stringConexao;
            DataTable tabela = ConsultaSQL("select count(*) from tbTabelaPreco where TPR_SEQUENCIAL = @tabela", new SqlParameter("@tabela", sequencialTabela));
            return Convert.ToInt32(tabela.Rows[0][0]) > 0;
        }
    }
}
