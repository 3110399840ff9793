using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Últimas senhas da loja quando a senha é compartilhada por todos (tbSenhaCompartilhada, uma linha)
    /// </summary>
    public partial class SenhasCompartilhadas : CadastroBaseMIT<SenhasCompartilhadasVO>
    {
        public SenhasCompartilhadas()
        {
            Tabela = "tbSenhaCompartilhada";
            Chave = "SCT_SEQUENCIAL";
            Ordem = "SCT_SEQUENCIAL";
        }
    }

    /// <summary>
    /// Senhas da fila de atendimento já tratadas (tbHistoricoSenhaAtendimento), consultadas pelo hash
    /// </summary>
    public partial class HistoricoSenhaAtendimento : CadastroBaseMIT<HistoricoSenhaAtendimentoVO>
    {
        private static readonly Dictionary<string, string> FCamposEspeciais = new Dictionary<string, string>
        {
            { "PosFila", "HSA_POSICAO_FILA" },
        };

        public HistoricoSenhaAtendimento()
        {
            Tabela = "tbHistoricoSenhaAtendimento";
            Chave = "HSA_SEQUENCIAL";
            Ordem = "HSA_SEQUENCIAL";
        }

        protected override Dictionary<string, string> CamposEspeciais
        {
            get { return FCamposEspeciais; }
        }

        /// <summary>
        /// Senha do hash (null quando não há)
        /// </summary>
        public HistoricoSenhaAtendimentoVO GetHistoricoPorHash(string hash)
        {
            return ListaEntidades("HSA_HASH = @hash", new SqlParameter("@hash", hash)).FirstOrDefault();
        }
    }
}
