/*
 * Binds HistoricoSenhaVO to tbHistoricoSenhaAtendimento through CadastroBaseMIT, using
 * HSA_SEQUENCIAL as key and order. It adds no special column mappings or dependent rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns.Negocio
{
    /// <summary>
    /// Cadastro da tabela tbHistoricoSenhaAtendimento
    /// </summary>
    public partial class SenhaPreferencialNegocio : CadastroBaseMIT<HistoricoSenhaVO>
    {
        public SenhaPreferencialNegocio()
        {
            Tabela = "tbHistoricoSenhaAtendimento";
            Chave = "HSA_SEQUENCIAL";
            Ordem = "HSA_SEQUENCIAL";
        }
    }
}
