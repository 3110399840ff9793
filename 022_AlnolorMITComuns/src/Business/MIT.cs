using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro dos MIT Players tradicionais (tbMIT)
    /// </summary>
    public partial class MIT : CadastroBaseMIT<MitVO>
    {
        public MIT()
        {
            Tabela = "tbMIT";
            Chave = "MIT_CODIGO";
            Ordem = "MIT_CODIGO";
        }

        /// <summary>
        /// Outro MIT (código diferente, texto de seis dígitos como a tela grava) já usa o IP
        /// </summary>
        public bool VerificaSeIpJaExiste(string enderecoIP, int codigo)
        {
            DataTable tabela = ConsultaSQL("select count(*) from tbMIT where MIT_ENDERECO_IP = @ip and MIT_CODIGO <> @codigo",
                                           new SqlParameter("@ip", enderecoIP), new SqlParameter("@codigo", codigo.ToString("000000")));
            return Convert.ToInt32(tabela.Rows[0][0]) > 0;
        }

        public List<MitVO> SelecionaMits()
        {
            return ListaEntidades(null);
        }

        public List<MitVO> ListaMitPlayersPorBalanca(int balanca)
        {
            return ListaEntidades("MIT_SEQUENCIAL in (select MIT_SEQUENCIAL from tbBalancaAssociada where BAL_SEQUENCIAL = @balanca)", new SqlParameter("@balanca", balanca));
        }

        /// <summary>
        /// Grava a última senha do MIT (pelo MIT_SEQUENCIAL)
        /// </summary>
        public void GravaSenha(int sequencial, int senha)
        {
            ExecutaSQL("update tbMIT set MIT_ULTIMA_SENHA = @senha where MIT_SEQUENCIAL = @sequencial", null,
                       new SqlParameter("@senha", senha.ToString()), new SqlParameter("@sequencial", sequencial));
        }
        /// <summary>
        /// MITs do departamento (DPT_SEQUENCIAL)
        /// </summary>
        public List<MitVO> SelecionaMits(int departamento)
        {
            return ListaEntidades("DPT_SEQUENCIAL = @departamento", new SqlParameter("@departamento", departamento));
        }
    }
}
