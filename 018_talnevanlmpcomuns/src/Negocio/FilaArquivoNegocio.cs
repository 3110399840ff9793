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
    /// Outgoing message queue stored in tbFilaArquivos. Each row carries the cloud device id, the
    /// shared key, the JSON payload, a retry count and a validity in seconds.
    /// </summary>
    public class FilaArquivoNegocio : CadastroBase
    {
        public TOs.FilaArquivo Entidade;

        #region Construtores

        public FilaArquivoNegocio()
        {
            Init();
        }

        public FilaArquivoNegocio(int unidadeNegocio) : base(unidadeNegocio)
        {
            Init();
        }

        private void Init()
        {
            Entidade = new TOs.FilaArquivo();
            Chave = nameof(CamposDB.Codigo);
            SQLObj = new tbFilaArquivos();

            Tabela = SQLObj.Nome;
            UtilizaConexaoMatriz = false;
            
            
            // The handler is detached first so that repeated Init calls never register it twice.
            OnErroCadastro -= FilaArquivoNegocio_OnErroCadastro;
            OnErroCadastro += FilaArquivoNegocio_OnErroCadastro;
        }

        private void FilaArquivoNegocio_OnErroCadastro(object sender, EventArgs e)
        {
            // A save error that mentions SegundosValidade means an older table is missing that
            // column, so the column is added.
            bool erroOperador = MensagemErroCadastro.Contains(nameof(CamposDB.SegundosValidade));
            if (erroOperador)
                ExecutaUpdateTabela();
        }

        public void ExecutaUpdateTabela()
        {
            using (FilaArquivoNegocio tabelaNegocio = new FilaArquivoNegocio())
            {
                tabelaNegocio.StringConexao = StringConexao;
                // DEFAULT(0) fills existing rows, which lets NOT NULL succeed on a table that
                // already has data. Running it again when the column exists fails with a
                // duplicate-column error.
                tabelaNegocio.ExecutaComando("ALTER TABLE [DBO].[tbFilaArquivos] ADD [SegundosValidade] INTEGER DEFAULT(0) NOT NULL", null);
            }
        }

        #endregion

        #region Sobrescritas

        public override void LimpaCampos()
        {
            Entidade = new TOs.FilaArquivo();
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
                Funcoes.CriaParametro(nameof(CamposDB.Codigo), Entidade.Codigo),
                Funcoes.CriaParametro(nameof(CamposDB.DataAdd), Entidade.DataAdd),
                Funcoes.CriaParametro(nameof(CamposDB.DataUltimaTentativa), Entidade.DataUltimaTentativa),
                Funcoes.CriaParametro(nameof(CamposDB.QtdeTentativasEnvio), Entidade.QtdeTentativasEnvio),
                Funcoes.CriaParametro(nameof(CamposDB.Enviada), Entidade.Enviada),
                Funcoes.CriaParametro(nameof(CamposDB.Unidade), Entidade.Unidade),

                Funcoes.CriaParametro(nameof(CamposDB.CHAVE_NOME_CLOUD), Entidade.Msg.SharedKey.NullAsDBNull()),
                Funcoes.CriaParametro(nameof(CamposDB.DEVICE_NOME_CLOUD), Entidade.Msg.DeviceId.NullAsDBNull()),
                Funcoes.CriaParametro(nameof(CamposDB.MENSAGEM_JSON_NOME_CLOUD), Entidade.Msg.MensagemJson.NullAsDBNull()),
                Funcoes.CriaParametro(nameof(CamposDB.SegundosValidade), Entidade.SegundosValidade.NullAsDBNull())

            };
            return parametros;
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
            TOs.FilaArquivo entidadeAux = new TOs.FilaArquivo();

            // SegundosValidade goes through Convert.ToInt32, so a DBNull in that column throws.
            // The Msg fields become an empty string rather than null when the column is DBNull.
            entidadeAux.Codigo = linha[nameof(CamposDB.Codigo)].ToString();
            entidadeAux.DataAdd = Convert.ToDateTime(linha[nameof(CamposDB.DataAdd)]);
            entidadeAux.DataUltimaTentativa = Convert.ToDateTime(linha[nameof(CamposDB.DataUltimaTentativa)]);
            entidadeAux.QtdeTentativasEnvio = Convert.ToInt32(linha[nameof(CamposDB.QtdeTentativasEnvio)]);
            entidadeAux.Enviada = Convert.ToBoolean(linha[nameof(CamposDB.Enviada)]);
            entidadeAux.Unidade = Convert.ToInt32(linha[nameof(CamposDB.Unidade)]);
            entidadeAux.SegundosValidade = Convert.ToInt32(linha[nameof(CamposDB.SegundosValidade)]);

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
            TOs.FilaArquivo entidadeAux = new TOs.FilaArquivo();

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
            // Codigo is kept in step with Sequencial as a string, both on the entity and on the
            // base class. After a save, for example, key 57 gives Sequencial 57 and Codigo "57".
            Entidade.Sequencial = valorCampoSequencial;
            Entidade.Codigo = valorCampoSequencial.ToString();
            Codigo = valorCampoSequencial.ToString();
        }

        #endregion Sobrescritas

        #region Codigos Customizados

        //Insira aqui seus métodos ou campos customizados.
        internal TOs.FilaArquivo MapFilaArquivo(DataRow s)
        {
            TOs.FilaArquivo retorno = new TOs.FilaArquivo();

            retorno.Codigo = s[nameof(CamposDB.Codigo)].ToString();
            retorno.DataAdd = Convert.ToDateTime(s[nameof(CamposDB.DataAdd)]);
            retorno.DataUltimaTentativa = Convert.ToDateTime(s[nameof(CamposDB.DataUltimaTentativa)]);
            retorno.QtdeTentativasEnvio = Convert.ToInt32(s[nameof(CamposDB.QtdeTentativasEnvio)]);
            retorno.Enviada = Convert.ToBoolean(s[nameof(CamposDB.Enviada)]);
            retorno.Unidade = Convert.ToInt32(s[nameof(CamposDB.Unidade)]);
            retorno.SegundosValidade = Convert.ToInt32(s[nameof(CamposDB.SegundosValidade)]);
            retorno.Msg.DeviceId = s[nameof(CamposDB.DEVICE_NOME_CLOUD)].ToString();
            retorno.Msg.SharedKey = s[nameof(CamposDB.CHAVE_NOME_CLOUD)].ToString();
            retorno.Msg.MensagemJson = s[nameof(CamposDB.MENSAGEM_JSON_NOME_CLOUD)].ToString();
            return retorno;
        }

        /// <summary>
        /// Pending messages are those matched by the FiltroMsgsFilaArquivoPendentes suffix. The
        /// suffix is appended directly after the table name, so it must begin with its own WHERE or
        /// spacing.
        /// </summary>
        public List<TOs.FilaArquivo> SelecionaMsgsNaoEnviadas()
        {
            List<TOs.FilaArquivo> lista = new List<TOs.FilaArquivo>();
            DataSet dados = null;
            string sqlConsulta = "SELECT * FROM " + SQLObj.Nome + ConsultasSQL.FiltroMsgsFilaArquivoPendentes;

            dados = ListaRegistros(sqlConsulta, true);

            // A table that exists with zero rows yields an empty list, not null.
            bool encontrou = dados.Tables.Count > 0;
            if (encontrou)
            {
                foreach (DataRow dr in dados.Tables[0].Rows)
                    lista.Add(MapFilaArquivo(dr));
            }

            return lista;
        }

        /// <summary>
        /// Returns every row ordered by Codigo, or null when no table comes back.
        /// </summary>
        public DataTable ConsultaMensagens()
        {
            DataSet dados = ListaRegistros(((int)ModosOperacao.Obter), SQLObj.Nome, string.Empty, nameof(CamposDB.Codigo), false);

            DataTable retorno = dados.Tables.Count > 0 ? dados.Tables[0] : null;
            return retorno;
        }

        public void LimpaMensagensVelhas()
        {
            base.ExecutaComando(ConsultasSQL.ExcluiMensagensVelhas, null);
        }



        public void ExcluiRegistro(long codigo)
        {
            // The code is an integer formatted into the SQL template, so no text from outside
            // reaches the statement.
            string sql = string.Format(ConsultasSQL.ExcluiMensagemFilaArquivos, codigo);

            ExecutaComandoSQL(sql, null, false);
        }

        /// <summary>
        /// Deletes every queued message, whether sent or not.
        /// </summary>
        public void ApagaTodasMensagens()
        {
            ExecutaComandoSQL(ConsultasSQL.FilaArquivosApagaTudo, null);
        }
        #endregion
    }

}
