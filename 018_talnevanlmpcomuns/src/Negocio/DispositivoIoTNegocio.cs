using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BD_SQL.Tabela;
using cloud.zalvivik.comuns.portable.Static;
using priralix.iot.cloud.prix.core.Enums;
using talnevan.lmp.comuns.Enums;
using Alnolor.Componentes;
using TOs = talnevan.lmp.comuns.TOs;


namespace talnevan.lmp.comuns.Negocio
{
    /// <summary>
    /// Data access for registered IoT devices, bound to the tbDispositivo table. Entidade holds the
    /// current record; saves go through the CadastroBase flow using the parameters built in
    /// ObtemParametros.
    /// </summary>
    public class DispositivoIoTNegocio : CadastroBase
    {
        public TOs.DispositivoIoT Entidade;

        public const string CAMPO_SEQUENCIAL = nameof(CamposDB.Codigo);

        #region Construtores

        public DispositivoIoTNegocio()
        {
            Init();
        }

        public DispositivoIoTNegocio(int unidadeNegocio) : base(unidadeNegocio)
        {
            Init();
        }

        private void Init()
        {
            Entidade = new TOs.DispositivoIoT();
            // The key column is Codigo. It maps to Entidade.Sequencial, not to Entidade.Codigo,
            // which is stored in the Nome column.
            Chave = nameof(CamposDB.Codigo);
            SQLObj = new tbDispositivo();

            Tabela = SQLObj.Nome;
            // Queries run against this instance's own connection string, not the head-office
            // connection.
            UtilizaConexaoMatriz = false;
            // The handler is removed before it is added, so a repeated Init never attaches it
            // twice. Without this, one save error would run the ALTER twice.
            OnErroCadastro -= DispositivoIoTNegocio_OnErroCadastro;
            OnErroCadastro += DispositivoIoTNegocio_OnErroCadastro;
        }

        private void DispositivoIoTNegocio_OnErroCadastro(object sender, EventArgs e)
        {
            // Only an error message that names the Dados column triggers the repair. All other
            // save errors are left to the base class.
            bool erroOperador = MensagemErroCadastro.Contains(nameof(CamposDB.Dados));
            if (erroOperador)
                ExecutaUpdateTabela();
        }

        /// <summary>
        /// Repairs the table schema by widening DeviceId to VARCHAR(255) NOT NULL. It runs on a
        /// separate instance that shares this connection string, so this object's Entidade and
        /// connection state stay untouched.
        /// </summary>
        public void ExecutaUpdateTabela()
        {
            using (DispositivoIoTNegocio tabelaNegocio = new DispositivoIoTNegocio())
            {
                tabelaNegocio.StringConexao = StringConexao;
                // The statement changes DeviceId, although the trigger above checks for Dados.
                // Keep both lines in mind when either is edited.
                tabelaNegocio.ExecutaComando("ALTER TABLE [DBO].[tbDispositivo] ALTER COLUMN [DeviceId] VARCHAR (255) NOT NULL", null);
            }
        }

        #endregion

        #region Sobrescritas

        /// <summary>
        /// Only the first row of the first table is loaded. Any extra rows are ignored, and an
        /// empty result resets Entidade to a blank device.
        /// </summary>
        public override void AtualizaDados(System.Data.DataSet dados)
        {
            //Retornou pelo menos 1 linha na busca
            bool encontrou = dados.Tables[0].Rows.Count > 0;
            if (encontrou)
            {
                DataRow linha = dados.Tables[0].Rows[0];

                //Preenche a entidade com o registro encontrado 
                CarregaEntidade(linha, true);
            }
            else  //Não retornou nenhuma linha, LimpaCampos.
                LimpaCampos();
        }

        public override void LimpaCampos()
        {
            Entidade = new TOs.DispositivoIoT();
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
                Funcoes.CriaParametro(nameof(CamposDB.Codigo), Entidade.Sequencial.NullAsDBNull()),
                Funcoes.CriaParametro(nameof(CamposDB.Nome), Entidade.Codigo),
                Funcoes.CriaParametro(nameof(CamposDB.DeviceId), Entidade.DeviceId),
                Funcoes.CriaParametro(nameof(CamposDB.Chave), Entidade.Chave),
                Funcoes.CriaParametro(nameof(CamposDB.DispositivoPai), Entidade.DispositivoPai.NullAsDBNull()),
                Funcoes.CriaParametro(nameof(CamposDB.Principal), Entidade.Principal),
                Funcoes.CriaParametro(nameof(CamposDB.SituacaoCadastro), ((int)Entidade.SituacaoCadastro)),
                Funcoes.CriaParametro(nameof(CamposDB.TipoDispositivo), ((int)Entidade.TipoDispositivo)),
                Funcoes.CriaParametro(nameof(CamposDB.Estado), Entidade.Estado),
                Funcoes.CriaParametro(nameof(CamposDB.Frequencia), Entidade.Frequencia),
                Funcoes.CriaParametro(nameof(CamposDB.Vigencia), Entidade.Vigencia.NullAsDBNull()),
                Funcoes.CriaParametro(nameof(CamposDB.Ambiente), Entidade.Ambiente.NullAsDBNull()),
                Funcoes.CriaParametro(nameof(CamposDB.StatusComunicacao), Entidade.StatusComunicacao.NullAsDBNull()),
                Funcoes.CriaParametro(nameof(CamposDB.Dados), Entidade.Dados.NullAsDBNull())
            };
            return parametros;
        }

        /// <summary>
        /// Este método deverá obter a ENTIDADE que represente o ESTADO ATUAL do Binding COM TODOS OS CAMPOS PREENCHIDOS.
        /// </summary>
        /// <returns></returns>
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
            TOs.DispositivoIoT entidadeAux = new TOs.DispositivoIoT();

            // Codigo and Frequencia go through Convert.ToInt32, so a DBNull in either column
            // throws. The columns read with DBNullAs helpers accept nulls.
            entidadeAux.Sequencial = Convert.ToInt32(linha[nameof(CamposDB.Codigo)]);
            entidadeAux.Codigo = linha[nameof(CamposDB.Nome)].ToString();
            entidadeAux.DeviceId = linha[nameof(CamposDB.DeviceId)].ToString();
            entidadeAux.Chave = linha[nameof(CamposDB.Chave)].ToString();
            entidadeAux.DispositivoPai = linha[nameof(CamposDB.DispositivoPai)].DBNullAsIntNullable();
            entidadeAux.Principal = linha[nameof(CamposDB.Principal)].DBNullAsBoolean();
            // A null SituacaoCadastro or TipoDispositivo reaches the enum cast as a null int? and
            // throws. These columns must hold a value.
            entidadeAux.SituacaoCadastro = (EnumSituacaoCadastroDispositivo)linha[nameof(CamposDB.SituacaoCadastro)].DBNullAsIntNullable();
            entidadeAux.TipoDispositivo = (EnumProdutoTALNEVAN)linha[nameof(CamposDB.TipoDispositivo)].DBNullAsIntNullable();
            entidadeAux.Estado = linha[nameof(CamposDB.Estado)].DBNullAsBoolean();
            entidadeAux.Frequencia = Convert.ToInt32(linha[nameof(CamposDB.Frequencia)]);
            // Vigencia, Ambiente, StatusComunicacao and Dados are set through setter methods, not
            // assigned directly. ObtemParametros reads them back from the matching properties.
            entidadeAux.SetValidity(linha[nameof(CamposDB.Vigencia)].DBNullAsDateTimeNullable());
            entidadeAux.SetEnvironment(linha[nameof(CamposDB.Ambiente)].DBNullAsString());
            entidadeAux.SetCommunicationStatus(linha[nameof(CamposDB.StatusComunicacao)].DBNullAsBoolean());
            entidadeAux.SetData(linha[nameof(CamposDB.Dados)].DBNullAsString());

            // Se o parâmetro PreencherEntidadeNVS for TRUE, atualiza ENTIDADE.
            if (preencherEntidadeNVS)
                Entidade = entidadeAux;

            return entidadeAux;
        }

        protected override EBase LimpaEntidade(bool preencherEntidadeNVS)
        {
            // Cria entidade auxiliar
            TOs.DispositivoIoT entidadeAux = new TOs.DispositivoIoT();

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
            // The base class calls this after an insert or update with the generated key. Only
            // Sequencial changes here; Entidade.Codigo keeps the device name.
            Entidade.Sequencial = valorCampoSequencial;
        }

        #endregion Sobrescritas

        #region Codigos Customizados

        //Insira aqui seus métodos ou campos customizados.

        public List<TOs.DispositivoIoT> SelecionaDispositivosACriar()
        {
            // Returns the devices whose SituacaoCadastro is AguardandoCriarEmCloud, ordered by
            // Nome. The list is empty when nothing matches.
            List<TOs.DispositivoIoT> lista = new List<TOs.DispositivoIoT>();

            DataSet dados = ListaRegistros(((int)ModosOperacao.Obter), SQLObj.Nome, nameof(CamposDB.SituacaoCadastro) + " = " + EnumSituacaoCadastroDispositivo.AguardandoCriarEmCloud.ToUpperInt(), 
                nameof(CamposDB.Nome), false);

            // This checks that a table exists, not that it has rows. An empty table simply leaves
            // the list empty.
            bool encontrou = dados.Tables.Count > 0;
            if (encontrou)
            {
                foreach (DataRow dr in dados.Tables[0].Rows)
                {
                    // Passing false leaves Entidade untouched while the list is built.
                    lista.Add((TOs.DispositivoIoT)CarregaEntidade(dr, false));
                }
            }

            return lista;
        }

        #endregion

    }



}
