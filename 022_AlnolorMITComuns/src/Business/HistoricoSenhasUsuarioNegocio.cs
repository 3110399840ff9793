using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Senhas anteriores dos usuários (tbHistoricoSenhasUsuario)
    /// </summary>
    public partial class HistoricoSenhasUsuarioNegocio : CadastroBaseMIT<HistoricoSenhasUsuarioVO>
    {
        public HistoricoSenhasUsuarioNegocio()
        {
            Tabela = "tbHistoricoSenhasUsuario";
            Chave = "HSU_SEQUENCIAL";
            Ordem = "HSU_DATA desc";
        }

        /// <summary>
        /// As últimas quantidade senhas do login, da mais nova para a mais antiga
        /// </summary>
        public List<HistoricoSenhasUsuarioVO> ConsultaHistorico(int quantidade, string login)
        {
            return ListaEntidades("USR_SEQUENCIAL in (select USR_SEQUENCIAL from tbUsuario where USR_LOGIN = @login)", new SqlParameter("@login", login))
                   .Take(quantidade).ToList();
        }
    }
}
