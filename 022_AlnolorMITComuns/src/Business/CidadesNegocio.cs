using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cidades (tbCidades) para a previsão do tempo; CID_COD_CPTEC é o código da cidade no CPTEC
    /// </summary>
    public partial class CidadesNegocio : CadastroBaseMIT<GenericVO>
    {
        private static readonly Dictionary<string, string> FCamposEspeciais = new Dictionary<string, string>
        {
            { "Sequencial", "CID_CODIGO" },
            { "Descricao", "CID_NOME" },
        };

        public CidadesNegocio()
        {
            Tabela = "tbCidades";
            Chave = "CID_CODIGO";
            Ordem = "CID_NOME";
        }

        protected override Dictionary<string, string> CamposEspeciais
        {
            get { return FCamposEspeciais; }
        }

        /// <summary>
        /// Cidades do estado (CID_CODIGO, CID_NOME) para os combos
        /// </summary>
        public DataTable SelecionaCidadesPorEstado(int codigoEstado)
        {
            return ConsultaSQL("select CID_CODIGO, CID_NOME, CID_COD_CPTEC from tbCidades where UF_CODIGO = @estado order by CID_NOME", new SqlParameter("@estado", codigoEstado));
        }

        /// <summary>
        /// Cidades do estado que ainda não têm o código do CPTEC
        /// </summary>
        public DataTable SelecionaCidadesPorEstadoSemCodigoCPTEC(int codigoEstado)
        {
            return ConsultaSQL("select CID_CODIGO, CID_NOME, CID_COD_CPTEC from tbCidades where UF_CODIGO = @estado and CID_COD_CPTEC is null order by CID_NOME",
                               new SqlParameter("@estado", codigoEstado));
        }
    }
}
