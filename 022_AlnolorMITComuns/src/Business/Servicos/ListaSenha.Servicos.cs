/*
 * Stores the last ticket issued for one service type on one player, or blanks every last-ticket
 * column after the queue is reset. Both methods write straight to the tables with SQL on the
 * connection in StringConexao and read nothing first. AtualizaUltimaSenhaPorMIT builds the column
 * name from a fixed suffix plus the table's prefix.
 */
using System;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    public partial class ListaSenha
    {
        /// <summary>
        /// Última senha do tipo de atendimento no MIT Player W ou Cast Pro informado
        /// </summary>
        public void AtualizaUltimaSenhaPorMIT(PadraoVO mit, string mensagem, EnumTipoAtendimento tipoAtendimento, string conexao)
        {
            // A null or empty connection leaves StringConexao as it already is, so a caller can
            // pass null to reuse the current connection.
            if (!string.IsNullOrEmpty(conexao))
                StringConexao = conexao;
            string sufixo;
            // The service type picks the column suffix. Preferential and preferential-plus have
            // their own columns, and any other value, including one not listed in the enum, falls
            // to the normal column. For example, SENHA_PREFERENCIAL on a MitCastProVO writes
            // MCP_ULTIMA_SENHA_PREFERENCIAL.
            switch (tipoAtendimento)
            {
                case EnumTipoAtendimento.SENHA_PREFERENCIAL:
                    sufixo = "ULTIMA_SENHA_PREFERENCIAL";
                    break;
                case EnumTipoAtendimento.SENHA_PREFERENCIAL_MAIS:
                    sufixo = "ULTIMA_SENHA_PREFERENCIAL_MAIS";
                    break;
                default:
                    sufixo = "ULTIMA_SENHA_NORMAL";
                    break;
            }
            // Only a MitCastProVO updates tbMITCastPro. Any other PadraoVO is taken as a
            // tbMitPlayerLight row matched by its Sequencial. The concatenated suffix only ever
            // comes from the three fixed strings above.
            if (mit is MitCastProVO)
                ExecutaSQL("update tbMITCastPro set MCP_" + sufixo + " = @mensagem where MCP_SEQUENCIAL = @sequencial", null,
                           new SqlParameter("@mensagem", mensagem), new SqlParameter("@sequencial", mit.Sequencial));
            else
                ExecutaSQL("update tbMitPlayerLight set MPL_" + sufixo + " = @mensagem where MPL_SEQUENCIAL = @sequencial", null,
                           new SqlParameter("@mensagem", mensagem), new SqlParameter("@sequencial", mit.Sequencial));
        }

        /// <summary>
        /// Depois de zerar a fila: as últimas senhas dos departamentos, players e da senha compartilhada ficam
        /// vazias, e a próxima senha de cada um volta a 1
        /// </summary>
        public void ZeraUltimasPosicoes()
        {
            // None of these updates has a where clause, so every row of each table is cleared.
            ExecutaSQL("update tbDepartamento set DPT_ULTIMA_SENHA_GERADA = '', DPT_ULTIMA_SENHA_NORMAL = '', DPT_ULTIMA_SENHA_PREFERENCIAL = '', " +
                       "DPT_ULTIMA_SENHA_PREFERENCIAL_MAIS = ''", null);
            ExecutaSQL("update tbMitPlayerLight set MPL_ULTIMA_SENHA = '', MPL_ULTIMA_SENHA_NORMAL = '', MPL_ULTIMA_SENHA_PREFERENCIAL = '', " +
                       "MPL_ULTIMA_SENHA_PREFERENCIAL_MAIS = ''", null);
            // On tbMITCastPro only the three per-type columns are cleared, while the other tables
            // also clear a general last-ticket column.
            ExecutaSQL("update tbMITCastPro set MCP_ULTIMA_SENHA_NORMAL = '', MCP_ULTIMA_SENHA_PREFERENCIAL = '', MCP_ULTIMA_SENHA_PREFERENCIAL_MAIS = ''", null);
            ExecutaSQL("update tbSenhaCompartilhada set SCT_ULTIMA_SENHA = '', SCT_ULTIMA_SENHA_NORMAL = '', SCT_ULTIMA_SENHA_PREFERENCIAL = '', " +
                       "SCT_ULTIMA_SENHA_PREFERENCIAL_MAIS = ''", null);
        }
    }
}
