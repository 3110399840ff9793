using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BD_SQL.Tabela;
using cloud.zalvivik.comuns.portable.Static;
using Alnolor.Componentes;
using TOs = talnevan.lmp.comuns.TOs;


namespace talnevan.lmp.comuns.Negocio
{
    /// <summary>
    /// Incoming cloud feedback queue stored in tbFilaFeedbackCloud. It has no error handler for
    /// schema repair, unlike the outgoing queue.
    /// </summary>
    public class FilaFeedbackCloudNegocio : CadastroBase
    {
        public TOs.FilaFeedbackCloud Entidade;

        #region Construtores

        public FilaFeedbackCloudNegocio()
        {
            Init();
        }

        public FilaFeedbackCloudNegocio(int unidadeNegocio) : base(unidadeNegocio)
        {
            Init();
        }

        private void Init()
        {
            Entidade = new TOs.FilaFeedbackCloud();
            Chave = nameof(CamposDB.Codigo);
            SQLObj = new tbFilaFeedbackCloud();

            Tabela = SQLObj.Nome;
            UtilizaConexaoMatriz = false;
        }

        #endregion Construtores

        #region Sobrescritas

        public override void LimpaCampos()
        {
            Entidade = new TOs.FilaFeedbackCloud();
        }

        /// <summary>
        /// Obtém dinamicamente os parâmetros a ser incluídos em comandos INSERT, UPDATE e Stored Procedures.
        /// </summary>
        /// <returns></returns>
        protected override SqlParameter[] ObtemParametros()
        {
            // Cria LISTA DE PARAMETROS
            SqlParameter[] parametros = new SqlParameter[] 
            {
                Funcoes.CriaParametro(nameof(CamposDB.Codigo),Entidade.Codigo),
                Funcoes.CriaParametro(nameof(CamposDB.DataAdd),Entidade.DataAdd),
                Funcoes.CriaParametro(nameof(CamposDB.DataChegada),Entidade.DataChegada),
                Funcoes.CriaParametro(nameof(CamposDB.QtdeTentativasTratamento),Entidade.QtdeTentativasTratamento),
                Funcoes.CriaParametro(nameof(CamposDB.Recebido),Entidade.Recebido),
                Funcoes.CriaParametro(nameof(CamposDB.Unidade),Entidade.Unidade),

                Funcoes.CriaParametro(nameof(CamposDB.CHAVE_NOME_CLOUD),Entidade.Msg.SharedKey.NullAsDBNull()),
                Funcoes.CriaParametro(nameof(CamposDB.DEVICE_NOME_CLOUD),Entidade.Msg.DeviceId.NullAsDBNull()),
                Funcoes.CriaParametro(nameof(CamposDB.MENSAGEM_JSON_NOME_CLOUD),Entidade.Msg.MensagemJson.NullAsDBNull())

            };
            return parametros;
        }

        /// <summary>
        /// This does the same mapping as CarregaEntidade but leaves Entidade unchanged. Any column
        /// change must be applied to both.
        /// </summary>
        internal TOs.FilaFeedbackCloud MapFilaFeedbackCloud(DataRow s)
        {
            TOs.FilaFeedbackCloud retorno = new TOs.FilaFeedbackCloud();
            retorno.Codigo = s[nameof(CamposDB.Codigo)].ToString();
            retorno.DataAdd = Convert.ToDateTime(s[nameof(CamposDB.DataAdd)]);
            retorno.DataChegada = Convert.ToDateTime(s[nameof(CamposDB.DataChegada)]);
            retorno.QtdeTentativasTratamento = Convert.ToInt32(s[nameof(CamposDB.QtdeTentativasTratamento)]);
            retorno.Recebido = Convert.ToBoolean(s[nameof(CamposDB.Recebido)]);
            retorno.Unidade = Convert.ToInt32(s[nameof(CamposDB.Unidade)]);
            retorno.Msg.DeviceId = s[nameof(CamposDB.DEVICE_NOME_CLOUD)].ToString();
            retorno.Msg.SharedKey = s[nameof(CamposDB.CHAVE_NOME_CLOUD)].ToString();
            retorno.Msg.MensagemJson = s[nameof(CamposDB.MENSAGEM_JSON_NOME_CLOUD)].ToString();
            return retorno;
        }

        public List<TOs.FilaFeedbackCloud> SelecionaMsgsNaoEnviadas()
        {
            List<TOs.FilaFeedbackCloud> lista = new List<TOs.FilaFeedbackCloud>();
            // Pending feedback is filtered by FilaFeedbackPendentes and ordered by Codigo.
            DataSet dados = ListaRegistros(((int)ModosOperacao.Obter), SQLObj.Nome, ConsultasSQL.FilaFeedbackPendentes, nameof(CamposDB.Codigo), true);

            bool encontrou = dados.Tables.Count > 0;
            if (encontrou)
            {
                foreach (DataRow dr in dados.Tables[0].Rows)
                    lista.Add(MapFilaFeedbackCloud(dr));
            }
            return lista;
        }


        public DataTable ConsultaMensagens()
        {
            DataSet dados = ListaRegistros(((int)ModosOperacao.Obter), SQLObj.Nome, string.Empty, nameof(CamposDB.DataAdd), false);

            // Both sides test the same condition, so encontrou only means a table was returned.
            // The rows may still be empty.
            bool encontrou = dados.Tables.Count > 0 && dados.Tables.Count > 0;

            DataTable retorno = encontrou ? dados.Tables[0] : null;
            return retorno;
        }

        /// <summary>
        /// Runs the delete on its own command with a 500-second timeout instead of the default 30,
        /// because purging a large queue can take long. The finally block closes the connection
        /// even when the command throws.
        /// </summary>
        public void LimpaMensagensVelhas()
        {
            try
            {
                base.AbreConexao();

                // The template receives 3 as its only argument, which sets the age cut-off for
                // deletion.
                string sqlFinal = string.Format(ConsultasSQL.ExcluiMensagensFeedback, 3);

                using (SqlCommand cmd = new SqlCommand(sqlFinal, Conexao))
                {
                    cmd.CommandTimeout = 500;
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                FechaConexao();
            }
        }

        public void ExcluiRegistro(long codigo)
        {
            string sql = string.Format(ConsultasSQL.ExcluiMensagemFilaFeedback, codigo);
            ExecutaComandoSQL(sql, null, false);
        }

        /// <summary>
        /// Deletes all feedback rows, whether handled or not.
        /// </summary>
        public void ApagaTodasMensagens()
        {
            ExecutaComandoSQL(ConsultasSQL.FilaFeedbackApagaTudo, null);
        }

        protected override EBase ObtemEntidade()
        {
            EBase entidade = Entidade;
            return entidade;
        }

        /// <summary>
        /// Este método de Salvar Entidades Filhas é chamado em todos os métodos Salvar após
        /// a Entidade Principal ter sido SALVA.
        /// Algumas características do método é que ele estará utilizando a propriedade
        /// CodigoSequencial que representa o CadastroSequencial da entidade principal.
        /// Ex.: Se tivermos um CadastroBase de Parceiro, que pode ter N Telefones associados, e ambos estiverem
        /// em um mesmo Binding. Entidade Principal = Parceiro e Entidade Filha = Telefone.
        /// Caso
        /// queiramos salvar não só o Parceiro(s), mas seus dados filhos que é o(s) telefone(s), devemos reescrever
        /// este método para que informe como salvar.
        /// - Este método só entra em execução caso o método anterior Salva ou Atualiza retorne TRUE.
        /// - Exemplo desta implementação no Componente Recibo Negócio - revisar o SalvaEntidadesFilhas.
        /// - Enum EnumComandoSQL existente para informar qual comando SQL será DEFAULT do método. Utilizado para quando o tratamento de Salvar é igual ao tratamento de Atualizar.
        /// </summary>
        /// <returns></returns>
        protected override bool SalvaEntidadesFilhas()
        {
            return true;
        }

        /// <summary>
        /// Implementar o método para validação. 
        /// Caso o campo seja Obrigatório, já existe a verificação padrão.
        /// Todos os campos que o Usuário informar obrigatoriamento, porém sua regra de validação nao necessita
        /// de tratamento digitado pelo usuário (Enum ou Status pré determinado), deverá ser utilizado este método.
        /// Ex.: Todos campos de Descrição adicional
        /// </summary>
        /// <returns></returns>
        protected override string ValidaCamposExclusivos()
        {
            string retorno = string.Empty;
            return retorno;
        }

        /// <summary>
        /// Este método carrega a ENTIDADE a partir de uma DataRow. Algumas Strings são copiadas por referencia,
        /// porem todas DateTime's e o Enum são copiados por valor, ou seja, precisa ser convertido.
        /// </summary>
        /// <param name="linha">DataRow - Passar a DataRow que contém os dados que serão mapeados na ENTIDADE.</param>
        /// <param name="preencherEntidadeNVS">bool - Passar FALSE para indicar que não deseja atualizar a Entidade.</param>
        /// <returns></returns>
        public override EBase CarregaEntidade(DataRow linha, bool preencherEntidadeNVS)
        {
            // Cria entidade auxiliar
            TOs.FilaFeedbackCloud entidadeAux = new TOs.FilaFeedbackCloud();

            // Codigo is read as a string. Date, count, flag and unit columns all go through
            // Convert, so a DBNull in any of them throws.
            entidadeAux.Codigo = linha[nameof(CamposDB.Codigo)].ToString();
            entidadeAux.DataAdd = Convert.ToDateTime(linha[nameof(CamposDB.DataAdd)]);
            entidadeAux.DataChegada = Convert.ToDateTime(linha[nameof(CamposDB.DataChegada)]);
            entidadeAux.QtdeTentativasTratamento = Convert.ToInt32(linha[nameof(CamposDB.QtdeTentativasTratamento)]);
            entidadeAux.Recebido = Convert.ToBoolean(linha[nameof(CamposDB.Recebido)]);
            entidadeAux.Unidade = Convert.ToInt32(linha[nameof(CamposDB.Unidade)]);

            // Campos da mensagem
            entidadeAux.Msg.DeviceId = linha[nameof(CamposDB.DEVICE_NOME_CLOUD)].ToString();
            entidadeAux.Msg.SharedKey = linha[nameof(CamposDB.CHAVE_NOME_CLOUD)].ToString();
            entidadeAux.Msg.MensagemJson = linha[nameof(CamposDB.MENSAGEM_JSON_NOME_CLOUD)].ToString();



            // Se o parâmetro PreencherEntidadeNVS for TRUE, atualiza ENTIDADE.
            if (preencherEntidadeNVS)
                Entidade = entidadeAux;

            return entidadeAux;
        }

        protected override EBase LimpaEntidade(bool preencherEntidadeNVS)
        {
            // Cria entidade auxiliar
            TOs.FilaFeedbackCloud entidadeAux = new TOs.FilaFeedbackCloud();

            // Se o parâmetro PreencherEntidadeNVS for TRUE, atualiza ENTIDADE.
            if (preencherEntidadeNVS)
                Entidade = entidadeAux;

            return entidadeAux;
        }

        /// <summary>
        /// Este método atualiza o CODIGO SEQUENCIAL da ENTIDADE.
        /// Após o SALVAR/ATUALIZAR sempre é chamado este método para atualizar o CODIGO SEQUENCIAL da 
        /// entidade principal. É chamado antes do SalvaEntidadeFilhas.
        /// </summary>
        /// <param name="valorCampoSequencial">INT - Representa o valor lido da coluna do campo CODIGO SEQUENCIAL.</param>
        protected override void AtualizaCampoSequencial(int valorCampoSequencial)
        {
            // Sequencial, Entidade.Codigo and the base Codigo are kept equal after a save.
            Entidade.Sequencial = valorCampoSequencial;
            Entidade.Codigo = valorCampoSequencial.ToString();
            Codigo = valorCampoSequencial.ToString();
        }

        #endregion Sobrescritas

        #region Codigos Customizados

        //Insira aqui seus métodos ou campos customizados.

        #endregion

    }

}
