using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Configuração do espelhamento de lojas (tbCfgEspelhoLoja no banco global, uma linha)
    /// </summary>
    public partial class CfgEspelhoLoja : CadastroBaseMIT<CfgEspelhoLojaVO>
    {
        public CfgEspelhoLoja()
        {
            Tabela = "tbCfgEspelhoLoja";
            Chave = "CEL_SEQUENCIAL";
            Ordem = "CEL_SEQUENCIAL";
        }

        public bool ExisteRegistro()
        {
            return QuantidadeRegistros() > 0;
        }

        /// <summary>
        /// A configuração gravada (um VO novo quando não há)
        /// </summary>
        public CfgEspelhoLojaVO ObtemRegistro()
        {
            return ListaEntidades(null).FirstOrDefault() ?? new CfgEspelhoLojaVO();
        }
    }
}
