using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro de departamentos (tbDepartamento)
    /// </summary>
    public partial class Departamento : CadastroBaseMIT<DepartamentoVO>
    {
        public Departamento()
        {
            Tabela = "tbDepartamento";
            Chave = "DPT_CODIGO";
            Ordem = "DPT_CODIGO";
        }

        /// <summary>
        /// Apaga os itens, balanças, players e senhas ligados ao departamento atual (antes de excluí-lo)
        /// </summary>
        public Task DeletaRegistrosQueContemODepartamento()
        {
            int sequencial = ValorCampoSequencial;
            return Task.Run(() =>
            {
                foreach (string tabela in new string[] { "tbItem", "tbBalanca", "tbControleSenhas", "tbListaSenha", "tbMitPlayerLight", "tbMITCastPro", "tbMIT" })
                    ExecutaSQL("delete from " + tabela + " where DPT_SEQUENCIAL = @departamento", null, new SqlParameter("@departamento", sequencial));
            });
        }
        /// <summary>
        /// Valor de uma coluna do departamento (pelo DPT_SEQUENCIAL); DBNull quando não existe
        /// </summary>
        private object ValorCampo(string campo, int sequencial)
        {
            DataTable tabela = ConsultaSQL("select " + campo + " from tbDepartamento where DPT_SEQUENCIAL = @sequencial", new SqlParameter("@sequencial", sequencial));
            return tabela.Rows.Count > 0 ? tabela.Rows[0][0] : DBNull.Value;
        }

        /// <summary>
        /// Carrega o departamento pelo DPT_SEQUENCIAL
        /// </summary>
        public bool CarregaDepartamento(int sequencial)
        {
            Localiza("DPT_SEQUENCIAL", sequencial.ToString());
            return ValorCampoSequencial == sequencial;
        }

        public List<DepartamentoVO> SelecionaListaDeptos()
        {
            return ListaEntidades(null);
        }

        public string SelecionaNomeDepartamento(int sequencial)
        {
            return ValorCampo("DPT_NOME", sequencial).ToString();
        }

        public string SelecionaLegendaTeclado(int sequencial)
        {
            return ValorCampo("DPT_LEGENDA_TECLADO", sequencial).ToString();
        }

        /// <summary>
        /// Legenda do dispositivo que pediu a senha: 'B' balança, senão teclado, com os 7 caracteres do display
        /// (a tela aceita até 7 e o MIT Player lê 7)
        /// </summary>
        public string SelecionaDescricaoDispositivo(int sequencial, char tipoDispositivo)
        {
            return Alnolor.Componentes.Metodos.CompletaStr(ValorCampo(tipoDispositivo == 'B' ? "DPT_LEGENDA_BALANCA" : "DPT_LEGENDA_TECLADO", sequencial).ToString(), ' ', 7);
        }

        /// <summary>
        /// Pisca o departamento ('D') ou a senha ('S')
        /// </summary>
        public bool SelecionaSePisca(int sequencial, char tipo)
        {
            object valor = ValorCampo(tipo == 'D' ? "DPT_PISCA_DEPTO" : "DPT_PISCA_SENHA", sequencial);
            return valor != DBNull.Value && Convert.ToBoolean(valor);
        }

        public int SelecionaTempoPiscando(int sequencial)
        {
            object valor = ValorCampo("DPT_TEMPO_EXIBIR_SENHA", sequencial);
            return valor == DBNull.Value ? 0 : Convert.ToInt32(valor);
        }

        public bool SelecionaExibicaoEndereco(int sequencial)
        {
            object valor = ValorCampo("DPT_EXIBE_ENDERECO", sequencial);
            return valor != DBNull.Value && Convert.ToBoolean(valor);
        }

        public string SelecionaUltimaMsgSenhaDepto(int sequencial)
        {
            return ValorCampo("DPT_ULTIMA_MSG_SENHA", sequencial).ToString();
        }

        /// <summary>
        /// Grava a última senha gerada do departamento (todos, quando a senha é compartilhada com todos)
        /// </summary>
        public void GravaSenha(TipoEnvioSenhaEnum tipo, int sequencial, string senha)
        {
            if (tipo == TipoEnvioSenhaEnum.CompartilhadaComTodos)
                ExecutaSQL("update tbDepartamento set DPT_ULTIMA_SENHA_GERADA = @senha", null, new SqlParameter("@senha", senha));
            else
                ExecutaSQL("update tbDepartamento set DPT_ULTIMA_SENHA_GERADA = @senha where DPT_SEQUENCIAL = @sequencial", null,
                           new SqlParameter("@senha", senha), new SqlParameter("@sequencial", sequencial));
        }
    }
}
