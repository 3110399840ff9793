/*
 * Maps the states table tbEstados for the base cadastro class. The constructor sets the table, the
 * key UF_CODIGO and the order UF_DESCRICAO. CamposEspeciais hands the base a fixed map from the
 * Sequencial property to the UF_CODIGO column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Estados (tbEstados)
    /// </summary>
    public partial class EstadosNegocio : CadastroBaseMIT<GenericVO>
    {
        private static readonly Dictionary<string, string> FCamposEspeciais = new Dictionary<string, string>
        {
            { "Sequencial", "UF_CODIGO" },
        };

        public EstadosNegocio()
        {
            Tabela = "tbEstados";
            Chave = "UF_CODIGO";
            Ordem = "UF_DESCRICAO";
        }

        protected override Dictionary<string, string> CamposEspeciais
        {
            get { return FCamposEspeciais; }
        }
    }
}
