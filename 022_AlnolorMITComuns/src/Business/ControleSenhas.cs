/*
 * Works the queue of ticket calls waiting for players in tbControleSenhas and writes the last
 * shown message and history back to departments and players. A player's pending tickets are read
 * through ObtemSenhas with a filter for the W type. The delivered ones are then deleted one by
 * one, and LimparSenhasExcetoUltima trims a backlog down to the newest ticket. The update methods
 * send a null history as DBNull, so the column becomes NULL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Senhas à espera de exibição nos MIT Player W (tbControleSenhas)
    /// </summary>
    public partial class ControleSenhas : CadastroBaseMIT<ControleSenhasVO>
    {
        public ControleSenhas()
        {
            Tabela = "tbControleSenhas";
            Chave = "CDS_SEQUENCIAL";
            Ordem = "CDS_SEQUENCIAL";
        }

        /// <summary>
        /// Senhas do MIT Player W (MPL_SEQUENCIAL) ou das balanças associadas a ele, depois do sequencial informado
        /// </summary>
        public List<ControleSenhasVO> ObtemSenhasMitLight(int sequencialPlayer, int aPartirDe, IList<int> balancasAssociadas)
        {
            // Only the W player filter and its type parameter are built here; the start sequencial
            // and the associated scales go unchanged to ObtemSenhas.
            return ObtemSenhas("(MPL_SEQUENCIAL = @player and CDS_TIPO = @tipo)", sequencialPlayer, aPartirDe, balancasAssociadas,
                               new SqlParameter("@tipo", (int)Alnolor.MIT.Comuns.Enumerates.TipoMITPlayer.MitPlayerLight));
        }

        /// <summary>
        /// Apaga as senhas já entregues ao player
        /// </summary>
        public void ExcluiSenhasMitLight(List<ControleSenhasVO> senhas)
        {
            // Deletes by CDS_SEQUENCIAL, one statement per ticket; an empty list runs no SQL.
            foreach (ControleSenhasVO senha in senhas)
                ExecutaSQL("delete from tbControleSenhas where CDS_SEQUENCIAL = @sequencial", null, new SqlParameter("@sequencial", senha.Sequencial));
        }

        /// <summary>
        /// Deixa só a última senha à espera do player do MAC
        /// </summary>
        public void LimparSenhasExcetoUltima(string enderecoMac)
        {
            // Keeps only the highest CDS_SEQUENCIAL among W tickets of players with this MAC: with
            // tickets 10, 12 and 15, tickets 10 and 12 are deleted. The maximum is taken over all
            // players sharing the MAC, so only one ticket survives among them. With no tickets,
            // MAX is NULL, the comparison is never true and nothing is deleted.
            ExecutaSQL("delete from tbControleSenhas where CDS_TIPO = @tipo and MPL_SEQUENCIAL in (select MPL_SEQUENCIAL from tbMitPlayerLight where MPL_ENDERECO_MAC = @mac) " +
                       "and CDS_SEQUENCIAL < (select MAX(c.CDS_SEQUENCIAL) from tbControleSenhas c inner join tbMitPlayerLight p on p.MPL_SEQUENCIAL = c.MPL_SEQUENCIAL where p.MPL_ENDERECO_MAC = @mac and c.CDS_TIPO = @tipo)",
                       null, new SqlParameter("@mac", enderecoMac), new SqlParameter("@tipo", (int)Alnolor.MIT.Comuns.Enumerates.TipoMITPlayer.MitPlayerLight));
        }
        /// <summary>
        /// Última senha chamada no departamento e nos players ligados a ele
        /// </summary>
        public void AtualizaUltimaSenhaPorDepto(int departamento, string mensagem, string historicoSenha)
        {
            // The department row and every W player in that department get the same message; the
            // history is written only to the players.
            ExecutaSQL("update tbDepartamento set DPT_ULTIMA_MSG_SENHA = @mensagem where DPT_SEQUENCIAL = @departamento", null,
                       new SqlParameter("@mensagem", mensagem), new SqlParameter("@departamento", departamento));
            ExecutaSQL("update tbMitPlayerLight set MPL_ULTIMA_MSG_SENHA = @mensagem, MPL_HISTORICO_SENHA = @historico where DPT_SEQUENCIAL = @departamento", null,
                       new SqlParameter("@mensagem", mensagem), new SqlParameter("@historico", (object)historicoSenha ?? DBNull.Value), new SqlParameter("@departamento", departamento));
        }

        public void AtualizaHistoricoSenha(int sequencialPlayer, string historicoSenha)
        {
            // Writes only the history, leaving MPL_ULTIMA_MSG_SENHA as it is.
            ExecutaSQL("update tbMitPlayerLight set MPL_HISTORICO_SENHA = @historico where MPL_SEQUENCIAL = @player", null,
                       new SqlParameter("@historico", (object)historicoSenha ?? DBNull.Value), new SqlParameter("@player", sequencialPlayer));
        }

        /// <summary>
        /// Última senha e histórico do player (MIT Player W ou Cast Pro)
        /// </summary>
        public void AtualizaUltimaSenhaPorMIT(int sequencialPlayer, string mensagem, string historicoSenha, Alnolor.MIT.Comuns.Enumerates.TipoMITPlayer tipoPlayer)
        {
            // For Cast Pro only the history is written and mensagem is ignored; every other type
            // updates the W player row with both.
            if (tipoPlayer == Alnolor.MIT.Comuns.Enumerates.TipoMITPlayer.MITCastPro)
                ExecutaSQL("update tbMITCastPro set MCP_HISTORICO_SENHA = @historico where MCP_SEQUENCIAL = @player", null,
                           new SqlParameter("@historico", (object)historicoSenha ?? DBNull.Value), new SqlParameter("@player", sequencialPlayer));
            else
                ExecutaSQL("update tbMitPlayerLight set MPL_ULTIMA_MSG_SENHA = @mensagem, MPL_HISTORICO_SENHA = @historico where MPL_SEQUENCIAL = @player", null,
                           new SqlParameter("@mensagem", mensagem), new SqlParameter("@historico", (object)historicoSenha ?? DBNull.Value), new SqlParameter("@player", sequencialPlayer));
        }
    }
}
