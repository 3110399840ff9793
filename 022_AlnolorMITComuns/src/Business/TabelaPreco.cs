/*
 * Loads and saves price tables with their ordered item lists, on top of the generic cadastro base.
 * On load, CarregaDependentes overlays layout properties from the JSON in TPR_DADOS_CONFIGURACAO,
 * reduces Color properties to plain ARGB values, and rebuilds ItensTabela from tbItemTabelaPreco
 * joined with tbItem in ITP_ORDEM order. On save, SalvaDependentes writes the JSON back without
 * the item list, then replaces every item row inside the caller's transaction. The remaining
 * methods are standalone counts and lookups by TPR_SEQUENCIAL.
 */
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
        /// <summary>
        /// With Chave TPR_CODIGO, the base class derives the prefix TPR and the identity column
        /// TPR_SEQUENCIAL, and uses them for all property-to-column mapping.
        /// </summary>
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
            // Only the FROM target changes; the key, order and TPR prefix stay from the default
            // constructor. The view must therefore expose TPR_ columns for properties to be
            // filled.
            Tabela = tabela;
        }

        /// <summary>
        /// O layout (fontes, cores, legendas) vem serializado de TPR_DADOS_CONFIGURACAO; os itens, de tbItemTabelaPreco, com a
        /// promoção do item na tabela e a do cadastro ao associá-lo (ITP_PROMOCAO e ITP_VALOR_EM_PROMOCAO_INFORMADO_NO_ITEM; sem
        /// elas, as do cadastro do item)
        /// </summary>
        protected override void CarregaDependentes()
        {
            // The row is looked up by Entidade.Sequencial, so this runs after the base class has
            // loaded the main row. JSON values overwrite properties already read from columns. A
            // missing row or a NULL column leaves those properties as they were.
            DataTable dados = ConsultaSQL("select TPR_DADOS_CONFIGURACAO from tbTabelaPreco where TPR_SEQUENCIAL = @tabela", new SqlParameter("@tabela", Entidade.Sequencial));
            if (dados.Rows.Count > 0 && dados.Rows[0][0] != DBNull.Value)
                Newtonsoft.Json.JsonConvert.PopulateObject(dados.Rows[0][0].ToString(), Entidade);
            // as cores voltam do JSON pelo nome quando coincidem com uma cor conhecida; o MIT Player W lê só o valor ARGB
            foreach (System.Reflection.PropertyInfo cor in typeof(TabelaPrecoVO).GetProperties())
                if (cor.PropertyType == typeof(System.Drawing.Color) && cor.CanWrite)
                    cor.SetValue(Entidade, System.Drawing.Color.FromArgb(((System.Drawing.Color)cor.GetValue(Entidade, null)).ToArgb()), null);
            // The list is replaced rather than appended to, so reloading the same table never
            // duplicates items.
            Entidade.ItensTabela = new List<ItemVO>();
            // A separate Item object on the same connection string turns each joined row into an
            // ItemVO from its tbItem columns. The object is disposed once the loop ends.
            using (Item item = new Item { StringConexao = StringConexao })
                foreach (DataRow linha in ConsultaSQL("select I.*, IT.ITP_ORDEM, IT.ITP_PROMOCAO, IT.ITP_VALOR_EM_PROMOCAO_INFORMADO_NO_ITEM from tbItemTabelaPreco IT inner join tbItem I on I.ITN_SEQUENCIAL = IT.ITN_SEQUENCIAL where IT.TPR_SEQUENCIAL = @tabela order by IT.ITP_ORDEM",
                                                      new SqlParameter("@tabela", Entidade.Sequencial)).Rows)
                {
                    ItemVO vo = item.CarregaEntidade(linha);
                    // A NULL order becomes 0.
                    vo.Ordem = linha["ITP_ORDEM"] == DBNull.Value ? 0 : Convert.ToInt32(linha["ITP_ORDEM"]);
                    // When a per-table promotion flag is NULL, the value read from the item's own
                    // tbItem columns stays in place.
                    if (linha["ITP_PROMOCAO"] != DBNull.Value)
                        vo.Promocao = Convert.ToBoolean(linha["ITP_PROMOCAO"]);
                    if (linha["ITP_VALOR_EM_PROMOCAO_INFORMADO_NO_ITEM"] != DBNull.Value)
                        vo.ValorEmPromocaoInformadoNoItem = Convert.ToBoolean(linha["ITP_VALOR_EM_PROMOCAO_INFORMADO_NO_ITEM"]);
                    Entidade.ItensTabela.Add(vo);
                }
        }

        /// <summary>
        /// Saves the layout and the item list after the main row, inside the same transaction.
        /// </summary>
        protected override void SalvaDependentes(SqlTransaction transacao)
        {
            List<ItemVO> itens = Entidade.ItensTabela;
            // ItensTabela is cleared during serialization so that the JSON holds only the layout
            // and not the items, which have their own table. The list is put back on the next
            // step.
            Entidade.ItensTabela = null;
            ExecutaSQL("update tbTabelaPreco set TPR_DADOS_CONFIGURACAO = @dados where TPR_SEQUENCIAL = @tabela", transacao,
                       new SqlParameter("@dados", FuncoesGerais.SerializaEmJSON(Entidade)), new SqlParameter("@tabela", Entidade.Sequencial));
            Entidade.ItensTabela = itens;
            // A null list leaves the stored items untouched and saves only the layout. An empty
            // list removes every item on the next statement.
            if (itens == null)
                return;
            // Items are rewritten with delete-then-insert. Each ITP_ORDEM comes from the item's
            // Ordem property, not from its position in the list.
            ExecutaSQL("delete from tbItemTabelaPreco where TPR_SEQUENCIAL = @tabela", transacao, new SqlParameter("@tabela", Entidade.Sequencial));
            foreach (ItemVO item in itens)
                ExecutaSQL("insert into tbItemTabelaPreco (TPR_SEQUENCIAL, ITN_SEQUENCIAL, ITP_ORDEM, ITP_PROMOCAO, ITP_VALOR_EM_PROMOCAO_INFORMADO_NO_ITEM) values (@tabela, @item, @ordem, @promocao, @valorPromocao)", transacao,
                           new SqlParameter("@tabela", Entidade.Sequencial), new SqlParameter("@item", item.Sequencial), new SqlParameter("@ordem", item.Ordem),
                           new SqlParameter("@promocao", item.Promocao), new SqlParameter("@valorPromocao", item.ValorEmPromocaoInformadoNoItem));
        }

        /// <summary>
        /// Selects the price tables referenced by a grid's content rows. The IN subselect returns
        /// each table once even when the grid uses it in several slots.
        /// </summary>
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
            // count(*) always yields exactly one row, holding 0 when the table has no items.
            DataTable tabela = ConsultaSQL("select count(*) from tbItemTabelaPreco where TPR_SEQUENCIAL = @tabela", new SqlParameter("@tabela", sequencialTabela));
            return Convert.ToInt32(tabela.Rows[0][0]);
        }

        public bool ValidaExistenciaTabela(int sequencialTabela, string stringConexao)
        {
            // This also switches the object's StringConexao, so every later call on this instance
            // uses the connection given here.
            StringConexao = stringConexao;
            DataTable tabela = ConsultaSQL("select count(*) from tbTabelaPreco where TPR_SEQUENCIAL = @tabela", new SqlParameter("@tabela", sequencialTabela));
            return Convert.ToInt32(tabela.Rows[0][0]) > 0;
        }
    }
}
