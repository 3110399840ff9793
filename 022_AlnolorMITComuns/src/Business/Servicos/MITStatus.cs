/*
 * Reads and writes each MIT Player's communication status in tbMITStatus, located by
 * MIT_SEQUENCIAL rather than by the table key. CamposEspeciais maps the VO's Sequencial to
 * MIT_SEQUENCIAL, so the filters and saves work per player. GetMitStatus never returns null, and
 * Salva handles both new and existing rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Situação da comunicação dos MIT Players tradicionais (tbMITStatus, uma linha por MIT_SEQUENCIAL)
    /// </summary>
    public partial class MITStatus : CadastroBaseMIT<MITStatusVO>
    {
        /// <summary>
        /// Maps the VO's Sequencial property onto MIT_SEQUENCIAL, not onto the key MST_SEQUENCIAL.
        /// </summary>
        private static readonly Dictionary<string, string> FCamposEspeciais = new Dictionary<string, string>
        {
            { "Sequencial", "MIT_SEQUENCIAL" },
        };

        public MITStatus()
        {
            Tabela = "tbMITStatus";
            Chave = "MST_SEQUENCIAL";
            Ordem = "MIT_SEQUENCIAL";
        }

        protected override Dictionary<string, string> CamposEspeciais
        {
            get { return FCamposEspeciais; }
        }

        /// <summary>
        /// Situação do MIT (MIT_SEQUENCIAL); nova, com o sequencial, quando ainda não há
        /// </summary>
        public MITStatusVO GetMitStatus(int sequencialMit)
        {
            MITStatusVO status = ListaEntidades("MIT_SEQUENCIAL = @mit", new SqlParameter("@mit", sequencialMit)).FirstOrDefault();
            // A missing row yields a new status that carries only the player number, ready for
            // Salva to insert.
            return status ?? new MITStatusVO { Sequencial = sequencialMit };
        }

        /// <summary>
        /// Grava a situação do MIT (status.Sequencial é o MIT_SEQUENCIAL)
        /// </summary>
        public void Salva(MITStatusVO status)
        {
            // Both the update and the insert use this one array. Null strings and
            // DateTime.MinValue dates are written as NULL.
            SqlParameter[] parametros =
            {
                new SqlParameter("@mit", status.Sequencial),
                new SqlParameter("@atualizado", (object)status.Atualizado ?? DBNull.Value),
                new SqlParameter("@descricao", (object)status.Descricao ?? DBNull.Value),
                new SqlParameter("@versao", (object)status.Versao ?? DBNull.Value),
                new SqlParameter("@data", status.Data == DateTime.MinValue ? (object)DBNull.Value : status.Data),
                new SqlParameter("@comunicacao", status.DataUltimaComunicacao == DateTime.MinValue ? (object)DBNull.Value : status.DataUltimaComunicacao)
            };
            // The update runs first. When it reports zero rows, the player has no status row yet
            // and the same values are inserted.
            if (ExecutaSQL("update tbMITStatus set MST_ATUALIZADO = @atualizado, MST_DESCRICAO = @descricao, MST_VERSAO = @versao, MST_DATA = @data, " +
                           "MST_DATA_ULTIMA_COMUNICACAO = @comunicacao where MIT_SEQUENCIAL = @mit", null, parametros) == 0)
                ExecutaSQL("insert into tbMITStatus (MIT_SEQUENCIAL, MST_ATUALIZADO, MST_DESCRICAO, MST_VERSAO, MST_DATA, MST_DATA_ULTIMA_COMUNICACAO) " +
                           "values (@mit, @atualizado, @descricao, @versao, @data, @comunicacao)", null, parametros);
        }
    }
}
