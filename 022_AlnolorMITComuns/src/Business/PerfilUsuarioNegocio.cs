/*
 * Maps PerfilUsuarioVO onto tbPerfilUsuario through CadastroBaseMIT, keyed and ordered by
 * PRF_SEQUENCIAL, with CodigoPerfil written to PRF_CODIGO. SalvaDependentes gets the save's
 * transaction and rewrites the profile's rows in tbAcessosPerfil from FListaAcessosPerfilTO.
 * SelecionaPerfisDisponiveis lists active profiles and marks the ones linked to a given user in
 * tbUsuarioPerfil.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro de perfis de usuário (tbPerfilUsuario) e seus acessos (tbAcessosPerfil)
    /// </summary>
    public partial class PerfilUsuarioNegocio : CadastroBaseMIT<PerfilUsuarioVO>
    {
        private static readonly Dictionary<string, string> FCamposEspeciais = new Dictionary<string, string>
        {
            { "CodigoPerfil", "PRF_CODIGO" },
        };

        public PerfilUsuarioNegocio()
        {
            Tabela = "tbPerfilUsuario";
            Chave = "PRF_SEQUENCIAL";
            Ordem = "PRF_SEQUENCIAL";
        }

        protected override Dictionary<string, string> CamposEspeciais
        {
            get { return FCamposEspeciais; }
        }

        public int NumeroUnidadeNegocio { get; set; }

        public bool UtilizaConexaoMatriz { get; set; }

        /// <summary>
        /// Acessos do perfil, gravados no Salva; null mantém os gravados
        /// </summary>
        public List<AcessosPerfilVO> FListaAcessosPerfilTO { get; set; }

        protected override void SalvaDependentes(SqlTransaction transacao)
        {
            if (FListaAcessosPerfilTO == null)
                return;
            // Delete-then-insert within the same transaction makes the stored accesses equal the
            // list. An empty list leaves the profile with no accesses, and a repeated entry
            // inserts one row per occurrence. Entidade.Sequencial must already identify the saved
            // profile.
            ExecutaSQL("delete from tbAcessosPerfil where PRF_SEQUENCIAL = @perfil", transacao, new SqlParameter("@perfil", Entidade.Sequencial));
            foreach (AcessosPerfilVO acesso in FListaAcessosPerfilTO)
                ExecutaSQL("insert into tbAcessosPerfil (PRF_SEQUENCIAL, ACP_TIPO_ACESSO) values (@perfil, @acesso)", transacao,
                           new SqlParameter("@perfil", Entidade.Sequencial), new SqlParameter("@acesso", acesso.SequenciaTipoAcesso));
        }

        /// <summary>
        /// Perfis ativos, com AcessoCalculado marcando os do usuário informado (USR_SEQUENCIAL; 0 = novo)
        /// </summary>
        public List<PerfilUsuarioVO> SelecionaPerfisDisponiveis(int sequencialUsuario)
        {
            // Only profiles with PRF_ESTADO = 1 are returned. The user's links are read separately
            // and matched by PRF_SEQUENCIAL. Example: with active profiles 1, 2 and 3 and the user
            // linked to 2 and 5, only profile 2 gets AcessoCalculado true. A user with no link
            // rows leaves every flag false.
            List<PerfilUsuarioVO> perfis = ListaEntidades("PRF_ESTADO = 1");
            List<int> doUsuario = new List<int>();
            foreach (DataRow linha in ConsultaSQL("select PRF_SEQUENCIAL from tbUsuarioPerfil where USR_SEQUENCIAL = @usuario", new SqlParameter("@usuario", sequencialUsuario)).Rows)
                doUsuario.Add(Convert.ToInt32(linha[0]));
            foreach (PerfilUsuarioVO perfil in perfis)
                perfil.AcessoCalculado = doUsuario.Contains(perfil.Sequencial);
            return perfis;
        }
    }
}
