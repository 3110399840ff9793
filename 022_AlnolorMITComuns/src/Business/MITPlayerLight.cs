/*
 * Persists MIT Player Light rows of tbMitPlayerLight with their associated scales, and gathers the
 * single-statement queries and updates used for these players. Codes are sent as six-digit text.
 * ProximoCodigoCadastroLightCast draws from the code range shared with tbMITCastPro. Several
 * updates stamp MPL_DATA with the current time to mark players as changed; the static variant
 * opens its own instance on the logged store's connection string. DeletaSenhasQueContemMit reads
 * the current key synchronously and runs its deletes on a pool thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.MobileLib.GradeLight;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro dos MIT Player Light / W (tbMitPlayerLight); as balanças associadas ficam em tbBalancaAssociada
    /// </summary>
    public partial class MITPlayerLight : CadastroBaseMIT<MitPlayerLightVO>
    {
        /// <summary>
        /// Maps the NomeDeptoMitPlayer property to the MPL_NOME_DEPTO column for the base class.
        /// </summary>
        private static readonly Dictionary<string, string> FCamposEspeciais = new Dictionary<string, string>
        {
            { "NomeDeptoMitPlayer", "MPL_NOME_DEPTO" },
        };

        public MITPlayerLight()
        {
            Tabela = "tbMitPlayerLight";
            Chave = "MPL_CODIGO";
            Ordem = "MPL_CODIGO";
        }

        protected override Dictionary<string, string> CamposEspeciais
        {
            get { return FCamposEspeciais; }
        }

        protected override void CarregaDependentes()
        {
            // Scales are the only dependent set of a Light player. They are read by MPL_SEQUENCIAL
            // through the shared helper.
            Entidade.ListaBalancasAssociadas = BalancasAssociadas("MPL_SEQUENCIAL", Entidade.Sequencial);
        }

        protected override void SalvaDependentes(SqlTransaction transacao)
        {
            // Writes the scale links through the shared helper in the caller's transaction, keyed
            // by MPL_SEQUENCIAL.
            GravaBalancasAssociadas(transacao, "MPL_SEQUENCIAL", Entidade.Sequencial, Entidade.ListaBalancasAssociadas);
        }

        public List<MitPlayerLightVO> SelecionaMitsPlayerLight()
        {
            return ListaEntidades(null);
        }

        public MitPlayerLightVO SelecionaPlayerPorSequencial(int sequencial)
        {
            return ListaEntidades("MPL_SEQUENCIAL = @sequencial", new SqlParameter("@sequencial", sequencial)).FirstOrDefault();
        }

        public MitPlayerLightVO SelecionaPlayerPorCodigo(int codigo)
        {
            // The code is padded to six digits; for example, 7 becomes "000007". FirstOrDefault
            // returns null when no player matches.
            return ListaEntidades("MPL_CODIGO = @codigo", new SqlParameter("@codigo", codigo.ToString("000000"))).FirstOrDefault();
        }

        public MitPlayerLightVO SelecionaPlayerPorMac(string enderecoMac)
        {
            // The MAC is matched exactly as given. Null is returned when nothing matches.
            return ListaEntidades("MPL_ENDERECO_MAC = @mac", new SqlParameter("@mac", enderecoMac)).FirstOrDefault();
        }

        public List<MitPlayerLightVO> ListaMitPlayersLightPorDepartamentoAssociado(int departamento)
        {
            return ListaEntidades("DPT_SEQUENCIAL = @departamento", new SqlParameter("@departamento", departamento));
        }

        public List<MitPlayerLightVO> ListaMitPlayersLightPorBalanca(int balanca)
        {
            return ListaEntidades("MPL_SEQUENCIAL in (select MPL_SEQUENCIAL from tbBalancaAssociada where BAL_SEQUENCIAL = @balanca)", new SqlParameter("@balanca", balanca));
        }

        /// <summary>
        /// Próximo código livre entre os players Light e os Cast Pro (usam a mesma faixa de códigos)
        /// </summary>
        public int ProximoCodigoCadastroLightCast()
        {
            // Each table's maximum goes into a union, and the outer MAX skips NULLs, so one empty
            // table does not block the other. For example, maxima of 15 and 20 give 21, and two
            // empty tables give 1.
            DataTable tabela = ConsultaSQL("select ISNULL(MAX(CODIGO), 0) + 1 from (select MAX(MPL_CODIGO) AS CODIGO from tbMitPlayerLight union all select MAX(MCP_CODIGO) AS CODIGO from tbMITCastPro) t");
            return Convert.ToInt32(tabela.Rows[0][0]);
        }

        public void AtualizaDepartamento(int codigo, string nomeDepartamento)
        {
            // The player is chosen by its six-digit code text. Only MPL_NOME_DEPTO changes;
            // DPT_SEQUENCIAL is left as it is.
            ExecutaSQL("update tbMitPlayerLight set MPL_NOME_DEPTO = @nome where MPL_CODIGO = @codigo", null,
                       new SqlParameter("@nome", nomeDepartamento), new SqlParameter("@codigo", codigo.ToString("000000")));
        }

        /// <summary>
        /// Marca o player como alterado (os players pedem de novo o que mudou depois da data)
        /// </summary>
        public void AtualizaData(int sequencial)
        {
            // Stores the local time, so the player compares later changes against this moment.
            ExecutaSQL("update tbMitPlayerLight set MPL_DATA = @data where MPL_SEQUENCIAL = @sequencial", null,
                       new SqlParameter("@data", DateTime.Now), new SqlParameter("@sequencial", sequencial));
        }

        /// <summary>
        /// Marca como alterados os players da loja logada depois da mudança de um conteúdo
        /// </summary>
        public static void AtualizaMitPeloConteudoStatic(int sequencialConteudo, TipoConteudoLight tipo)
        {
            // The instance is disposed when the using block ends. The update has no where clause,
            // so every player row in the logged store gets the new MPL_DATA.
            using (MITPlayerLight players = new MITPlayerLight())
            {
                players.StringConexao = InformacoesMIT.LojaLogadaConnectionString;
                players.ExecutaSQL("update tbMitPlayerLight set MPL_DATA = @data", null, new SqlParameter("@data", DateTime.Now));
            }
        }

        /// <summary>
        /// Apaga as senhas do player atual (antes de excluí-lo)
        /// </summary>
        public Task DeletaSenhasQueContemMit()
        {
            // The key is captured before Task.Run, so the deletes use the key current at call
            // time, not whatever the instance holds when the task runs.
            int sequencial = ValorCampoSequencial;
            return Task.Run(() =>
            {
                // Three ticket tables and then the scale links are cleared, each by its own
                // statement without a transaction. A failure partway leaves the earlier deletes
                // done and faults the returned Task.
                foreach (string tabela in new string[] { "tbListaSenha", "tbControleSenhas", "tbHistoricoSenhaAtendimento" })
                    ExecutaSQL("delete from " + tabela + " where MPL_SEQUENCIAL = @player", null, new SqlParameter("@player", sequencial));
                ExecutaSQL("delete from tbBalancaAssociada where MPL_SEQUENCIAL = @player", null, new SqlParameter("@player", sequencial));
            });
        }
        /// <summary>
        /// Grava o IP e a versão informados pelo player na requisição
        /// </summary>
        public void AtualizaDadosRequisicao(int sequencial, string enderecoIP, string versao)
        {
            // Records the IP, the version and the local time of the request for one player. An
            // unknown sequence changes nothing.
            ExecutaSQL("update tbMitPlayerLight set MPL_ENDERECO_IP = @ip, MPL_VERSAO = @versao, MPL_ULTIMA_REQUISICAO = @data where MPL_SEQUENCIAL = @sequencial", null,
                       new SqlParameter("@ip", enderecoIP), new SqlParameter("@versao", versao), new SqlParameter("@data", DateTime.Now), new SqlParameter("@sequencial", sequencial));
        }

        public string SelecionaUltimaMsgSenhaMIT(int sequencial)
        {
            DataTable tabela = ConsultaSQL("select MPL_ULTIMA_MSG_SENHA from tbMitPlayerLight where MPL_SEQUENCIAL = @sequencial", new SqlParameter("@sequencial", sequencial));
            // Returns an empty string when no player matches. A NULL column also gives an empty
            // string, because DBNull.ToString() returns empty.
            return tabela.Rows.Count > 0 ? tabela.Rows[0][0].ToString() : "";
        }

        /// <summary>
        /// Departamento (DPT_SEQUENCIAL) do player; null quando não tem
        /// </summary>
        public int? SelecionaDeptoMIT(int sequencial)
        {
            DataTable tabela = ConsultaSQL("select DPT_SEQUENCIAL from tbMitPlayerLight where MPL_SEQUENCIAL = @sequencial", new SqlParameter("@sequencial", sequencial));
            // Returns null when no player matches; otherwise the stored value goes through
            // ConverteValor to int?.
            return tabela.Rows.Count > 0 ? (int?)ConverteValor(tabela.Rows[0][0], typeof(int?)) : null;
        }
    }
}
