/*
 * Queries the mirroring relation among MIT Player Light rows in tbMitPlayerLight. One check tells
 * whether any player mirrors a given one. The other lists the candidates a player may take as its
 * base. The constructor points the base class at the same table, key and order that MITPlayerLight
 * uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Espelhamento entre MIT Players Light (MPL_ESPELHA_MIT_PLAYER / MPL_MIT_PLAYER_BASE)
    /// </summary>
    public partial class MITPlayerEspelhamento : CadastroBaseMIT<MitPlayerLightVO>
    {
        public MITPlayerEspelhamento()
        {
            Tabela = "tbMitPlayerLight";
            Chave = "MPL_CODIGO";
            Ordem = "MPL_CODIGO";
        }

        /// <summary>
        /// Algum player espelha o player informado
        /// </summary>
        public bool MITPlayerUtilizadoComoMestre(int sequencial)
        {
            // Only rows with the mirror flag set to 1 count. A player still named as
            // MPL_MIT_PLAYER_BASE by a row whose flag is 0 or NULL is therefore not reported as a
            // master.
            DataTable tabela = ConsultaSQL("select count(*) from tbMitPlayerLight where MPL_ESPELHA_MIT_PLAYER = 1 and MPL_MIT_PLAYER_BASE = @player",
                                           new SqlParameter("@player", sequencial));
            return Convert.ToInt32(tabela.Rows[0][0]) > 0;
        }

        /// <summary>
        /// Players que podem ser base do informado (os outros que não espelham ninguém): sequencial -> descrição
        /// </summary>
        public Dictionary<int, string> SelecionaPlayerDisponiveisParaEspelhamento(int sequencial)
        {
            Dictionary<int, string> lista = new Dictionary<int, string>();
            // Excludes the player itself and every player that already mirrors another one,
            // treating a NULL flag as not mirroring, so a mirror cannot be picked as a base.
            DataTable tabela = ConsultaSQL("select MPL_SEQUENCIAL, MPL_CODIGO, MPL_DESCRICAO from tbMitPlayerLight " +
                                           "where MPL_SEQUENCIAL <> @player and (MPL_ESPELHA_MIT_PLAYER is null or MPL_ESPELHA_MIT_PLAYER = 0) order by MPL_CODIGO",
                                           new SqlParameter("@player", sequencial));
            foreach (DataRow linha in tabela.Rows)
                lista[Convert.ToInt32(linha["MPL_SEQUENCIAL"])] = string.Format("{0} - {1}", linha["MPL_CODIGO"], linha["MPL_DESCRICAO"]);
            return lista;
        }
    }
}
