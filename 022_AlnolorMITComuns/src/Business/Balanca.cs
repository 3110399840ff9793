/*
 * Maps scales onto tbBalanca through the base class, keyed and ordered by BAL_CODIGO. On top of
 * the inherited record handling, it checks whether another scale already uses an IP, checks that
 * the current code lies in a range, and lists the scales a player may still pick, labelled for
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro de balanças (tbBalanca); as associações com os players ficam em tbBalancaAssociada
    /// </summary>
    public partial class Balanca : CadastroBaseMIT<BalancaVO>
    {
        public Balanca()
        {
            Tabela = "tbBalanca";
            Chave = "BAL_CODIGO";
            Ordem = "BAL_CODIGO";
        }

        public bool ExisteBalancaComMesmoIP(string enderecoIP)
        {
            // Counts other scales with this IP, leaving out the record being edited. With Codigo
            // empty, 0 is sent, so a new scale is checked against every row except one coded 0. A
            // non-numeric Codigo makes Convert.ToInt32 throw.
            DataTable tabela = ConsultaSQL("select count(*) from tbBalanca where BAL_IP = @ip and BAL_CODIGO <> @codigo",
                                           new SqlParameter("@ip", enderecoIP), new SqlParameter("@codigo", string.IsNullOrEmpty(Codigo) ? 0 : Convert.ToInt32(Codigo)));
            return Convert.ToInt32(tabela.Rows[0][0]) > 0;
        }

        /// <summary>
        /// O Codigo atual é um número entre minimo e maximo
        /// </summary>
        public bool ValidaCodigo(int minimo, int maximo)
        {
            int codigo;
            // Bounds are inclusive: with minimo 1 and maximo 10, "10" passes, while "11", empty or
            // null fail.
            return int.TryParse(Codigo, out codigo) && codigo >= minimo && codigo <= maximo;
        }

        /// <summary>
        /// Balanças livres para o player (as sem associação e as já associadas a ele)
        /// </summary>
        public List<BalancaVO> SelecionaBalancasNaoAssociadas(int sequencialPlayer, TipoMITPlayer tipoPlayer)
        {
            // Any player type other than Light and Cast Pro falls back to MIT_SEQUENCIAL.
            string campoPlayer = tipoPlayer == TipoMITPlayer.MitPlayerLight ? "MPL_SEQUENCIAL" :
                                 tipoPlayer == TipoMITPlayer.MITCastPro ? "MCP_SEQUENCIAL" : "MIT_SEQUENCIAL";
            // A scale is dropped if any association row has this column null or pointing at
            // another player. Scales with no association, or linked only to this player, stay.
            List<BalancaVO> lista = ListaEntidades("BAL_SEQUENCIAL not in (select BAL_SEQUENCIAL from tbBalancaAssociada where " + campoPlayer + " is null or " + campoPlayer + " <> @player)",
                                                   new SqlParameter("@player", sequencialPlayer));
            foreach (BalancaVO balanca in lista)
                balanca.DescricaoParaListas = string.Format("{0} - {1}", balanca.Sequencial, balanca.Descricao);
            return lista;
        }
        public List<BalancaVO> SelecionaBalancas()
        {
            return ListaEntidades(null);
        }
    }
}
