/*
 * Reads the single row that holds the player versions. SelecionaVersaoMitPlayer returns the first
 * row by VMP_SEQUENCIAL, or a new empty VO when the table is empty, so callers never receive null.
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
    /// Versões dos players distribuídas pela loja (tbVersaoMitPlayer, uma linha)
    /// </summary>
    public partial class VersaoMitPlayerNegocio : CadastroBaseMIT<VersaoMitPlayerVO>
    {
        public VersaoMitPlayerNegocio()
        {
            Tabela = "tbVersaoMitPlayer";
            Chave = "VMP_SEQUENCIAL";
            Ordem = "VMP_SEQUENCIAL";
        }

        public VersaoMitPlayerVO SelecionaVersaoMitPlayer()
        {
            return ListaEntidades(null).FirstOrDefault() ?? new VersaoMitPlayerVO();
        }
    }
}
