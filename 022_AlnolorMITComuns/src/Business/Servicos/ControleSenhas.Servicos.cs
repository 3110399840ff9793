using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    public partial class ControleSenhas
    {
        /// <summary>
        /// O sequencial do player (CodigoMIT) fica em MPL_SEQUENCIAL, onde as consultas das senhas o procuram
        /// </summary>
        private static readonly Dictionary<string, string> FCamposEspeciais = new Dictionary<string, string>
        {
            { "CodigoMIT", "MPL_SEQUENCIAL" },
        };

        protected override Dictionary<string, string> CamposEspeciais
        {
            get { return FCamposEspeciais; }
        }

        private List<ControleSenhasVO> ObtemSenhas(string filtroPlayer, int sequencialPlayer, int aPartirDe, IList<int> balancasAssociadas,
                                                   params SqlParameter[] outrosParametros)
        {
            List<SqlParameter> parametros = new List<SqlParameter>(outrosParametros);
            parametros.Add(new SqlParameter("@player", sequencialPlayer));
            parametros.Add(new SqlParameter("@inicio", aPartirDe));
            string balancas = "";
            if (balancasAssociadas != null)
                for (int i = 0; i < balancasAssociadas.Count; i++)
                {
                    balancas += (i > 0 ? ", " : "") + "@balanca" + i;
                    parametros.Add(new SqlParameter("@balanca" + i, balancasAssociadas[i]));
                }
            string filtro = "CDS_SEQUENCIAL > @inicio and (" + filtroPlayer + (balancas != "" ? " or BAL_SEQUENCIAL in (" + balancas + ")" : "") + ")";
            return ListaEntidades(filtro, parametros.ToArray());
        }

        /// <summary>
        /// Senhas do MIT Cast Pro (MCP_SEQUENCIAL) ou das balanças associadas a ele, depois do sequencial informado
        /// </summary>
        public List<ControleSenhasVO> ObtemSenhasMitCastPro(int sequencialMitCastPro, int aPartirDe, IList<int> balancasAssociadas)
        {
            return ObtemSenhas("(MPL_SEQUENCIAL = @player and CDS_TIPO = @tipo)", sequencialMitCastPro, aPartirDe, balancasAssociadas,
                               new SqlParameter("@tipo", (int)TipoMITPlayer.MITCastPro));
        }

        /// <summary>
        /// Senhas do tipo de atendimento para o MIT Player W ou as balanças associadas a ele
        /// </summary>
        public List<ControleSenhasVO> ObtemSenhasPorTipoDeAtendimento(int sequencialPlayer, int aPartirDe, IList<int> balancasAssociadas, EnumTipoAtendimento tipoAtendimento)
        {
            List<ControleSenhasVO> senhas = ObtemSenhasMitLight(sequencialPlayer, aPartirDe, balancasAssociadas);
            return senhas.FindAll(s => s.TipoAtendimento == (int)tipoAtendimento);
        }
    }
}
