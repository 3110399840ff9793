using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro dos MIT Cast Pro (tbMITCastPro)
    /// </summary>
    public partial class MITCastPro : CadastroBaseMIT<MitCastProVO>
    {
        public MITCastPro()
        {
            Tabela = "tbMITCastPro";
            Chave = "MCP_CODIGO";
            Ordem = "MCP_CODIGO";
        }

        /// <summary>
        /// A tela informa o código na Entidade, gravado com seis dígitos como a pesquisa da tela o procura; gravar o
        /// Cast Pro é uma atualização dele: a data vai junto, como na troca de grade
        /// </summary>
        protected override void AntesDeGravar(SqlTransaction transacao)
        {
            if (!string.IsNullOrEmpty(Entidade.Codigo))
                Codigo = Entidade.Codigo = string.Format("{0:000000}", Convert.ToInt32(Entidade.Codigo));
            Entidade.DataUltimaAtualizacao = DateTime.Now;
        }

        /// <summary>
        /// As balanças associadas e a programação com as grades, como a tela as mostra
        /// </summary>
        protected override void CarregaDependentes()
        {
            Entidade = Completa(Entidade, true);
        }

        /// <summary>
        /// A programação (tbProgramacaoMITCastPro) é regravada inteira a cada gravação (a tela a refaz da grade), com as
        /// balanças associadas
        /// </summary>
        protected override void SalvaDependentes(SqlTransaction transacao)
        {
            GravaBalancasAssociadas(transacao, "MCP_SEQUENCIAL", Entidade.Sequencial, Entidade.ListaBalancasAssociadas);
            if (Entidade.Programacao == null)
                return;
            GravaProgramacao(transacao, "tbProgramacaoMITCastPro", "MCP_SEQUENCIAL", "GCP_SEQUENCIAL", "PMC", Entidade.Sequencial,
                             Entidade.Programacao.Select(p => (p.Grade.Sequencial, p.Sequencia, p.DataInicio, p.PossuiDataFim, p.DataFim, p.DiasSemana, p.Mensagem)));
        }

        /// <summary>
        /// O código já está em uso por um MIT Player Light ou por um Cast Pro (os dois cadastros dividem os códigos)
        /// </summary>
        public bool ChecaExistenciaCodigoEntreLightEPro(int codigo)
        {
            DataTable tabela = ConsultaSQL("select (select count(*) from tbMitPlayerLight where MPL_CODIGO = @codigo) + (select count(*) from tbMITCastPro where MCP_CODIGO = @codigo)",
                                           new SqlParameter("@codigo", codigo.ToString("000000")));
            return Convert.ToInt32(tabela.Rows[0][0]) > 0;
        }

        public List<MitCastProVO> SelecionaMits()
        {
            return ListaEntidades(null);
        }

        public MitCastProVO SelecionaCastProPorSequencial(int sequencial)
        {
            return ListaEntidades("MCP_SEQUENCIAL = @sequencial", new SqlParameter("@sequencial", sequencial)).FirstOrDefault();
        }

        public MitCastProVO SelecionaCastProPorCodigo(int codigo)
        {
            return ListaEntidades("MCP_CODIGO = @codigo", new SqlParameter("@codigo", codigo.ToString("000000"))).FirstOrDefault();
        }

        public List<MitCastProVO> ListaMitCastProPorDepartamentoAssociado(int departamento)
        {
            return ListaEntidades("DPT_SEQUENCIAL = @departamento", new SqlParameter("@departamento", departamento));
        }

        public List<MitCastProVO> ListaMitCastProPorBalanca(int balanca)
        {
            return ListaEntidades("MCP_SEQUENCIAL in (select MCP_SEQUENCIAL from tbBalancaAssociada where BAL_SEQUENCIAL = @balanca)", new SqlParameter("@balanca", balanca));
        }
        /// <summary>
        /// Grava o IP e a versão informados pelo Cast Pro na requisição
        /// </summary>
        public void AtualizaDadosRequisicao(int sequencial, string enderecoIP, string versao)
        {
            ExecutaSQL("update tbMITCastPro set MCP_ENDERECO_IP = @ip, MCP_VERSAO = @versao, MCP_DATA_ULTIMA_REQUISICAO = @data where MCP_SEQUENCIAL = @sequencial", null,
                       new SqlParameter("@ip", enderecoIP), new SqlParameter("@versao", versao), new SqlParameter("@data", DateTime.Now), new SqlParameter("@sequencial", sequencial));
        }
    }
}
