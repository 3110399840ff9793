/*
 * Maps PoliticaSegurancaUserVO onto tbPoliticaSegurancaUser, keyed and ordered by PSU_CODIGO. The
 * VO's Sequencial property is mapped onto that same PSU_CODIGO column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Políticas de segurança das senhas (tbPoliticaSegurancaUser)
    /// </summary>
    public partial class PoliticaSegurancaUserNegocio : CadastroBaseMIT<PoliticaSegurancaUserVO>
    {
        private static readonly Dictionary<string, string> FCamposEspeciais = new Dictionary<string, string>
        {
            { "Sequencial", "PSU_CODIGO" },
        };

        public PoliticaSegurancaUserNegocio()
        {
            Tabela = "tbPoliticaSegurancaUser";
            Chave = "PSU_CODIGO";
            Ordem = "PSU_CODIGO";
        }

        protected override Dictionary<string, string> CamposEspeciais
        {
            get { return FCamposEspeciais; }
        }

        /// <summary>
        /// Calls ListaEntidades with a null filter, so no condition is added. The rows come in the
        /// PSU_CODIGO order that the constructor sets.
        /// </summary>
        public List<PoliticaSegurancaUserVO> SelecionaTodos()
        {
            return ListaEntidades(null);
        }
        public int NumeroUnidadeNegocio { get; set; }

        public bool UtilizaConexaoMatriz { get; set; }
    }
}
