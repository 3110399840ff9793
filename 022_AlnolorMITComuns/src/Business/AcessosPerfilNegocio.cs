/*
 * Business class for the access rights of each profile, stored in tbAcessosPerfil on top of
 * CadastroBaseMIT. The constructor sets the table, key and order. SelecionaTipoAcessoPorPerfil
 * merges every TipoAcessoEnum value with the rows stored for one profile, so the caller gets all
 * access types with the granted ones marked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Acessos (TipoAcessoEnum) de cada perfil (tbAcessosPerfil)
    /// </summary>
    public partial class AcessosPerfilNegocio : CadastroBaseMIT<AcessosPerfilVO>
    {
        /// <summary>
        /// Maps the VO property SequenciaTipoAcesso to the column ACP_TIPO_ACESSO. The base class
        /// reads this map through CamposEspeciais.
        /// </summary>
        private static readonly Dictionary<string, string> FCamposEspeciais = new Dictionary<string, string>
        {
            { "SequenciaTipoAcesso", "ACP_TIPO_ACESSO" },
        };

        public AcessosPerfilNegocio()
        {
            Tabela = "tbAcessosPerfil";
            Chave = "ACP_SEQUENCIAL";
            Ordem = "ACP_SEQUENCIAL";
        }

        protected override Dictionary<string, string> CamposEspeciais
        {
            get { return FCamposEspeciais; }
        }

        /// <summary>
        /// Todos os tipos de acesso (Sequencial = valor, Descricao), com Acesso marcando os do perfil
        /// </summary>
        public List<GenericVO> SelecionaTipoAcessoPorPerfil(int sequencialPerfil)
        {
            List<int> doPerfil = new List<int>();
            foreach (DataRow linha in ConsultaSQL("select ACP_TIPO_ACESSO from tbAcessosPerfil where PRF_SEQUENCIAL = @perfil", new SqlParameter("@perfil", sequencialPerfil)).Rows)
                doPerfil.Add(Convert.ToInt32(linha[0]));
            List<GenericVO> lista = new List<GenericVO>();
            List<int> vistos = new List<int>();
            foreach (TipoAcessoEnum tipo in Enum.GetValues(typeof(TipoAcessoEnum)))
            {
                // Enum.GetValues returns alias members that share a number more than once. The
                // vistos list keeps only the first entry per number, so each access type appears
                // once in the result.
                if (vistos.Contains((int)tipo))
                    continue;
                vistos.Add((int)tipo);
                lista.Add(new GenericVO { Sequencial = (int)tipo, Descricao = FuncoesGerais.GetDescription(tipo, tipo.ToString()), Acesso = doPerfil.Contains((int)tipo) });
            }
            return lista;
        }
    }
}
