using System;
using System.Collections.Generic;
using BD_SQL.Tabela;
using cloud.zalvivik.comuns.portable.Static;
using System.Data;
using System.Data.SqlClient;
using talnevan.lmp.comuns.Enums;
using priralix.iot.cloud.prix.core.Enums;
using Alnolor.Componentes;
using talnevan.lmp.comuns.TOs;
using Funcoes = talnevan.lmp.comuns.Negocio.Funcoes;

namespace talnevan.lmp.comuns.Negocio
{
    /// <summary>
    /// Classe responsavel pelo cadastro dos dados da negociacao das versao de software
    /// </summary>
    public class MonitoramentoVersaoSoftwareNegocio: CadastroBase
    {
        /// <summary>
        /// Objeto que representa a entidade atual.
        /// </summary>
        public MonitoramentoDownloadTO Entidade;

        #region Construtores

        /// <summary>
        /// construtor padrão
        /// </summary>
        private MonitoramentoVersaoSoftwareNegocio() 
        {
            Inicializa();
        }

        /// <summary>
        ///     Construtor de <see cref="MonitoramentoVersaoSoftwareNegocio"/> com string de conexão
        /// </summary>
        /// <param name="stringCx">string de conexão</param>
        public MonitoramentoVersaoSoftwareNegocio(string stringCx)
        {
            // StringConexao is set before Inicializa so the one-time schema commands run against
            // this database. A constructor that does not set it runs them with whatever the base
            // class provides.
            StringConexao = stringCx;
            Inicializa();
        }

        /// <summary>
        ///  construtor com unidade de negócio
        /// </summary>
        /// <param name="unidadeNegocio"></param>
        public MonitoramentoVersaoSoftwareNegocio(int unidadeNegocio) : base(unidadeNegocio)
        {
            Inicializa();
        }

        #endregion //Construtores                   

        /// <summary>
        ///  movo as condições de criar a table para um método estático.. para caso algum chame duas ao mesmo tempo
        /// </summary>
        private static bool ConstrutorataFoiCarregado = false;

        /// <summary>
        /// locker que auxilia o https://docs.microsoft.com/pt-br/dotnet/articles/csharp/language-reference/keywords/lock-statement
        /// </summary>
        private static object locker = new Object();

        /// <summary>
        /// Método que ira verificar de a <see cref="Entidade"/>('<see cref="MonitoramentoDownloadTO"/>') esta com todos os campos preenchidos
        /// </summary>
        public void ValidaMonitoramentoVersaoSoftwareNegocio()
        {
            // The blank values here replace only nulls, so that text and number columns are saved
            // as "" or 0 instead of NULL.
            if (this.Entidade.UltimaVersaoDownload == null)
            {
                this.Entidade.UltimaVersaoDownload = string.Empty;
            }
            if (this.Entidade.DadosDMP == null)
            {
                this.Entidade.DadosDMP = string.Empty;
            }
            if (this.Entidade.Assinatura == null)
            {
                this.Entidade.Assinatura = 0;
            }
            if (this.Entidade.Loja == null)
            {
                this.Entidade.Loja = 0;
            }
            if (this.Entidade.VersaoVerificadaPelaCloud == null)
            {
                this.Entidade.VersaoVerificadaPelaCloud = string.Empty;
            }
            if (this.Entidade.EnderecoBalancaLoja == null)
            {
                this.Entidade.EnderecoBalancaLoja = 0;
            }
            if (this.Entidade.RequisicaoMsg == null)
            {
                this.Entidade.RequisicaoMsg = string.Empty;
            }
            if (this.Entidade.StatusCloud == null)
            {
                this.Entidade.StatusCloud = 0;
            }
            if (this.Entidade.DMPrelevante == null)
            {
                this.Entidade.DMPrelevante = string.Empty;
            }
        }
        
        /// <summary>
        /// Método responsável por retorna o endereço de todas as bacalnas que estão na versões mais atuais
        /// </summary>        
        /// <returns><see cref="List{MonitoramentoDownloadTO}"/></returns>
        public List<MonitoramentoDownloadTO> EncontraSoftwaresMonitoradosUltimaVersao()
        {
            var ListaRetorno = new List<MonitoramentoDownloadTO>();
            DataSet ds = null;
            ds = this.ListaRegistros(string.Format(@"Select * From tbMonitoramentoDownload 
                                                              WHERE StatusMonitoramento = {0}"
                ,(int)EnumStatusMonitoramentoDonwloadSoftware.UltimaAtualizacao), false);
            
            // An empty result returns null instead of an empty list, so callers must check for
            // null before iterating.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow lin in ds.Tables[0].Rows)
                {
                    ListaRetorno.Add(MapRow(lin));
                }

            }
            else return null;
            return ListaRetorno;
        }

        /// <summary>
        /// Metodo para buscar os produtos que estão monitorados
        /// </summary>
        /// <param name="loja">Loja que será pesquisado o produto</param>
        /// <param name="assinatura">Assinatura da loja</param>
        /// <param name="enderecoBalanca">endereço do produto</param>
        /// <param name="status">busca estes produtos pelo status dele</param>
        /// <returns><see cref="MonitoramentoDownloadTO"/></returns>
        public MonitoramentoDownloadTO EncontraSoftwaresMonitorados(int loja, int assinatura, int enderecoBalanca, EnumStatusMonitoramentoDonwloadSoftware status)
        {
            var ds = this.ListaRegistros(string.Format(@"Select * From tbMonitoramentoDownload 
                                                                WHERE TipoMonitoramento = {0} and Loja = {1} and Assinatura = {2} and EnderecoBalancaLoja = {3} and StatusMonitoramento = {4}",
            (int)EnumProdutoTALNEVAN.DMF, loja, assinatura, enderecoBalanca, (int)status), false);
            // Only the first matching row is returned. If the filters match more than one row, the
            // others are ignored.
            return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? MapRow(ds.Tables[0].Rows[0]) : null;
        }

        /// <summary>
        /// Metodo para buscas outros software monitorados diferente do dmf
        /// </summary>
        /// <param name="status">status nao dmf</param>
        /// <returns><see cref="MonitoramentoDownloadTO"/></returns>
        public List<MonitoramentoDownloadTO> EncontraSoftwaresMonitoradosVersaoEspecifica(EnumStatusMonitoramentoDonwloadSoftware status)
        {
            DataSet ds;
            var ListaRetorno = new List<MonitoramentoDownloadTO>();
            ds = this.ListaRegistros(string.Format(@"Select * From tbMonitoramentoDownload 
                                                              WHERE TipoMonitoramento = {0} and StatusMonitoramento = {1}",
               (int)EnumTipoMonitoramentoDonwloadSoftware.VersaoEspecifica, (int)status), false);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow lin in ds.Tables[0].Rows)
                {
                    ListaRetorno.Add(MapRow(lin));                    
                }
            }
            else return null;
            return ListaRetorno;
        }

        /// <summary>
        /// Metodo para buscas outros software monitorados diferente do dmf
        /// </summary>
        /// <param name="status">status nao dmf</param>
        /// <param name="loja">numero da loja do produto que esta buscando</param>
        /// <returns><see cref="List{MonitoramentoDownloadTO}"/></returns>
        public List<MonitoramentoDownloadTO> EncontraSoftwaresMonitoradosVersaoEspecifica(EnumStatusMonitoramentoDonwloadSoftware status, int loja)
        {
            DataSet ds;
            var ListaRetorno = new List<MonitoramentoDownloadTO>();
            ds = this.ListaRegistros(string.Format(@"Select * From tbMonitoramentoDownload 
                                                              WHERE TipoMonitoramento = {0} and StatusMonitoramento = {1} AND Loja = " + loja,
               (int)EnumTipoMonitoramentoDonwloadSoftware.VersaoEspecifica, (int)status), false);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow lin in ds.Tables[0].Rows)
                {
                    ListaRetorno.Add(MapRow(lin));
                }
            }
            else return null;
            return ListaRetorno;
        }

        /// <summary>
        /// Método utilizado para encontrar as balanças que estão com a versão específica para recorrer com 
        /// o valor do campo RequisicaoMsg caso tenha passado muito tempo
        /// </summary>
        /// <param name="assinatura"></param>
        /// <param name="loja"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public List<MonitoramentoDownloadTO> EncontraSoftwaresMonitoradosVersaoEspecifica(int assinatura, int loja, EnumStatusMonitoramentoDonwloadSoftware status)
        {
            DataSet ds;
            var ListaRetorno = new List<MonitoramentoDownloadTO>();
            ds = ListaRegistros(string.Format(@"Select * From tbMonitoramentoDownload 
                                                              WHERE TipoMonitoramento = {0} and StatusMonitoramento = {3} AND Loja = {1} and Assinatura = {2}",
                (int)EnumTipoMonitoramentoDonwloadSoftware.VersaoEspecifica, loja.ToString(), assinatura.ToString(), ((int)status).ToString()), false);                                                     
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow lin in ds.Tables[0].Rows)
                {
                    ListaRetorno.Add(MapRow(lin));
                }
            }
            else return null;
            return ListaRetorno;
        }

        /// <summary>
        /// Metodo para buscas outros software monitorados diferente do dmf
        /// </summary>
        /// <param name="loja">Loja que você esta buscando</param>
        /// <param name="assinatura">Assinatura da loja que esta buscando</param>
        /// <param name="enderecoBalanca">Endereço do produto da loja que esta buscando</param>
        /// <param name="status">status nao dmf</param>
        /// <param name="verificaIntegridadeTabela"></param>
        /// <returns><see cref="MonitoramentoDownloadTO"/></returns>
        public MonitoramentoDownloadTO ProcuraSoftwaresMonitoradosVersaoEspecifica(int loja, int assinatura, int enderecoBalanca, EnumStatusMonitoramentoDonwloadSoftware status, bool verificaIntegridadeTabela = false)
        {
            // The verificaIntegridadeTabela parameter is not read in this method.
            var ds = this.ListaRegistros(string.Format(@"Select * From tbMonitoramentoDownload 
                                                                WHERE TipoMonitoramento = {0} and Loja = {1} and Assinatura = {2} and EnderecoBalancaLoja = {3} and StatusMonitoramento = {4}",
            (int)EnumTipoMonitoramentoDonwloadSoftware.VersaoEspecifica, loja, assinatura, enderecoBalanca, (int)status), false);
            return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? MapRow(ds.Tables[0].Rows[0]) : null;
        }

        /// <summary>
        /// Metodo para buscas outros software monitorados diferentes do dmf
        /// </summary>
        /// <param name="loja">Loja que esta buscando</param>
        /// <param name="assinatura">Assinatura da loja que esta buscando</param>
        /// <param name="enderecoBalanca">Endereço do produto que esta buscando</param>
        /// <param name="status">status nao dmf</param>
        /// <param name="verificaIntegridadeTabela"></param>
        /// <returns></returns>
        public MonitoramentoDownloadTO ProcuraSoftwaresMonitoradosVersaoEspecifica(int loja, int assinatura, int enderecoBalanca, List<EnumStatusMonitoramentoDonwloadSoftware> status, bool verificaIntegridadeTabela = false)
        {            
            string filtro = string.Empty;
            // A null or empty status list returns null without querying the database.
            if (status != null && status.Count > 0)
            {
                if (status.Count == 1)
                {
                    filtro = ((int) status[0]).ToString();
                }
                else
                {
                    foreach (var item in status)
                    {
                        // Statuses are joined with OR inside the parentheses added below. For
                        // example, [2,5] produces (StatusMonitoramento = 2 OR StatusMonitoramento
                        // = 5).
                        filtro = filtro == string.Empty ? ((int)item).ToString() : filtro + " OR StatusMonitoramento = " + ((int)item).ToString();
                    }
                }

                var query = string.Format(@"Select * From tbMonitoramentoDownload 
                                                           WHERE TipoMonitoramento = {0} and Loja = {1} and Assinatura = {2} and EnderecoBalancaLoja = {3} and " +
                                                           "(StatusMonitoramento = " + filtro + ")",
                (int)EnumTipoMonitoramentoDonwloadSoftware.VersaoEspecifica, loja, assinatura, enderecoBalanca);

                var ds = ListaRegistros(query, false);
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    return MapRow(ds.Tables[0].Rows[0]);
                }
                else return null;
            }
            else return null;
        }

        #region Métodos da Negocios

        /// <summary>
        /// Auxilia nos construtores
        /// </summary>
        private void Inicializa()
        {
            this.Entidade = new MonitoramentoDownloadTO();
            // Chave and SQLObj must be set before the lock block, because CreateSchema and
            // CreateStoredProcedures run against this instance.
            Chave = BD_SQL.Tabela.tbMonitoramentoDownload.COD_CHAVE;
            SQLObj = new tbMonitoramentoDownload();
            Tabela = SQLObj.Nome;
            UtilizaConexaoMatriz = false;

            // The static flag under the lock makes the table creation and the StatusCloud update
            // run at most once per process, even when several instances are built at the same time
            // on different threads.
            lock (locker)
            {
                if (!ConstrutorataFoiCarregado)
                {
                    // CreateSchema has to run before CreateStoredProcedures, because the ALTER
                    // there needs the table to already exist.
                    CreateSchema();
                    CreateStoredProcedures();
                    // The flag is set only after both commands return. If one of them throws, the
                    // next instance tries again.
                    ConstrutorataFoiCarregado = true;
                }
            }
        }

        public void ApagaProdutoMonitorado(EnumProdutoTALNEVAN produto)
        {
            // Every record of the given product type is removed, across all stores and scales.
            ExecutaComando(string.Format(@"DELETE FROM tbMonitoramentoDownload WHERE TipoMonitoramento = "+(int) produto),null);
        }

        /// <summary>
        /// Estamos usando um objeto MonitoramentoDownloadTO 
        /// </summary>
        /// <param name="dados"></param>
        public override void AtualizaDados(DataSet dados)
        {
            // Only the first row of the first table is loaded. An empty DataSet throws an index
            // exception.
            DataRow dr = dados.Tables[0].Rows[0];            
            Entidade = MapRow(dr);
        }

        /// <summary>
        /// Função utilizada pela base para limpar os campos o sistem. Podem inserir campos auxiliares no usuário, procedimento e na transação.
        /// </summary>
        public override void LimpaCampos()
        {           
            this.Entidade = new MonitoramentoDownloadTO();
        }

        /// <summary>
        /// Retorna os parâmetros a serem usados na gravação do usuário na base física.
        /// </summary>
        /// <returns></returns>
        protected override SqlParameter[] ObtemParametros()
        {            
            // Each parameter name comes from a MonitoramentoDownloadTO constant. Renaming a
            // constant changes which column the value is bound to.
            var dados = new[]
                            {
                                Funcoes.CriaParametro(MonitoramentoDownloadTO.CH_CODIGO,  Entidade.Codigo.NullAsDBNull()),
                                Funcoes.CriaParametro(MonitoramentoDownloadTO.CH_DATAULTIMAVEFIFICACAO,  Entidade.DataUltimaVefificacao.NullAsDBNull()),
                                Funcoes.CriaParametro(MonitoramentoDownloadTO.CH_PRODUTO,  Entidade.Produto.NullAsDBNull()),
                                Funcoes.CriaParametro(MonitoramentoDownloadTO.CH_ULTIMAVERSAODOWNLOAD,  Entidade.UltimaVersaoDownload.NullAsDBNull()),
                                Funcoes.CriaParametro(MonitoramentoDownloadTO.CH_TIPOMONITORAMENTO,  Entidade.TipoMonitoramento.NullAsDBNull()),
                                Funcoes.CriaParametro(MonitoramentoDownloadTO.CH_STATUSMONITORAMENTO,  Entidade.StatusMonitoramento.NullAsDBNull()),
                                Funcoes.CriaParametro(MonitoramentoDownloadTO.CH_DATASOLICITACAOMONITORAMENTO,  Entidade.DataSolicitacaoMonitoramento.NullAsDBNull()),                                                                                           
                                Funcoes.CriaParametro(MonitoramentoDownloadTO.CH_DADOSMONITORAMENTO,  Entidade.DadosDMP.NullAsDBNull()),
                                Funcoes.CriaParametro(MonitoramentoDownloadTO.CH_ASSINATURA,  Entidade.Assinatura.NullAsDBNull()),
                                Funcoes.CriaParametro(MonitoramentoDownloadTO.CH_LOJA,  Entidade.Loja.NullAsDBNull()),
                                Funcoes.CriaParametro(MonitoramentoDownloadTO.CH_VERSAOVERIFICADA,  Entidade.VersaoVerificadaPelaCloud.NullAsDBNull()),
                                Funcoes.CriaParametro(MonitoramentoDownloadTO.CH_ENDERECOBALANCA,  Entidade.EnderecoBalancaLoja.NullAsDBNull()),
                                Funcoes.CriaParametro(MonitoramentoDownloadTO.CH_REQUISICAOMSG,  Entidade.RequisicaoMsg.NullAsDBNull()),
                                Funcoes.CriaParametro(MonitoramentoDownloadTO.CH_STATUSCLOUD,  Entidade.StatusCloud.NullAsDBNull()),
                                Funcoes.CriaParametro(MonitoramentoDownloadTO.CH_DMPRELEVANTE,  Entidade.DMPrelevante.NullAsDBNull()),
                        };
            return dados;
        }

        /// <summary>
        /// Auxilia no carregar da entidade
        /// </summary>
        /// <param name="linha"><see cref="DataRow"/>linha do banco</param>
        /// <returns><see cref="MonitoramentoDownloadTO"/></returns>
        internal MonitoramentoDownloadTO MapRow(DataRow linha)
        {
            var entNegociacao = new MonitoramentoDownloadTO
                                   {
                                       Codigo = linha[MonitoramentoDownloadTO.CH_CODIGO].ToString(),
                                       DataUltimaVefificacao = Metodos.DBNullAsDateTime(linha[MonitoramentoDownloadTO.CH_DATAULTIMAVEFIFICACAO]),                                                                              
                                       Produto = (EnumProdutoTALNEVAN)Convert.ToInt32(linha[MonitoramentoDownloadTO.CH_PRODUTO]),
                                       Sequencial = Convert.ToInt32(linha[MonitoramentoDownloadTO.CH_CODIGO]),
                                       UltimaVersaoDownload = linha[MonitoramentoDownloadTO.CH_ULTIMAVERSAODOWNLOAD].ToString(),
                                       TipoMonitoramento = (Nullable<int>) linha[MonitoramentoDownloadTO.CH_TIPOMONITORAMENTO].DBNullAsNull(),
                                       StatusMonitoramento = (Nullable<int>) linha[MonitoramentoDownloadTO.CH_STATUSMONITORAMENTO].DBNullAsNull(),
                                       DataSolicitacaoMonitoramento = linha[MonitoramentoDownloadTO.CH_DATASOLICITACAOMONITORAMENTO].DBNullAsDateTimeNullable(),                                       
                                       DadosDMP = linha[MonitoramentoDownloadTO.CH_DADOSMONITORAMENTO].DBNullAsString(),
                                       Assinatura = (Nullable<int>) linha[MonitoramentoDownloadTO.CH_ASSINATURA].DBNullAsNull(),
                                       Loja = (Nullable<int>) linha[MonitoramentoDownloadTO.CH_LOJA].DBNullAsNull(),
                                       VersaoVerificadaPelaCloud = linha[MonitoramentoDownloadTO.CH_VERSAOVERIFICADA].DBNullAsString(),
                                       EnderecoBalancaLoja = (Nullable<int>) linha[MonitoramentoDownloadTO.CH_ENDERECOBALANCA].DBNullAsNull(),
                                       RequisicaoMsg = linha[MonitoramentoDownloadTO.CH_REQUISICAOMSG].DBNullAsString(),
                                       StatusCloud = (Nullable<int>) linha[MonitoramentoDownloadTO.CH_STATUSCLOUD].DBNullAsNull(),
                                       DMPrelevante = linha[MonitoramentoDownloadTO.CH_DMPRELEVANTE].DBNullAsString()
            };
            return entNegociacao;
        }

        #endregion

        /// <summary>
        /// Retorna a entidade atual
        /// </summary>
        /// <returns>Retorna um objeto MonitoramentoDownloadTO representando a entidade do negócio.</returns>
        protected override EBase ObtemEntidade()
        {
            return Entidade;
        }

        /// <summary>
        /// Salva as entidades filhas ou dependências desta entidade
        /// </summary>
        /// <returns></returns>
        protected override bool SalvaEntidadesFilhas()
        {
            return true;
        }

        /// <summary>
        /// Valida campos específicos ou auxiliares
        /// </summary>
        /// <returns></returns>
        protected override string ValidaCamposExclusivos()
        {
            string retorno = string.Empty;

            return retorno;
        }

        /// <summary>
        /// Usado para carregar uma entidade do negócio a partir da linha retornada ao consultar o banco de dados.
        /// </summary>
        /// <param name="linha">linha representa uma consulta ao banco de dados</param>
        /// <param name="preencherEntidadeNVS">indica se é para preencher a entidade do negócio com o valor de retorno</param>
        /// <returns>Retorna um objeto representando a entidade do negócio carregado.</returns>
        public override EBase CarregaEntidade(DataRow linha, bool preencherEntidadeNVS)
        {
            var entidade = MapRow(linha);
            if (preencherEntidadeNVS)
            {
                Entidade = entidade;
            }

            return entidade;
        }

        /// <summary>
        /// Inicializa a entidade com os valores default
        /// </summary>
        /// <param name="preencherEntidadeNVS"></param>
        /// <returns></returns>
        protected override EBase LimpaEntidade(bool preencherEntidadeNVS)
        {
            var entidade = new MonitoramentoDownloadTO();

            if (preencherEntidadeNVS)
            {
                Entidade = entidade;
            }

            return entidade;
        }

        /// <summary>
        /// Preenche campo sequencial
        /// </summary>
        /// <param name="valorCampoSequencial"></param>
        protected override void AtualizaCampoSequencial(int valorCampoSequencial)
        {
            Entidade.Sequencial = valorCampoSequencial;
            Entidade.Codigo = valorCampoSequencial.ToString();
            Codigo = valorCampoSequencial.ToString();
        }

        #region Criação de tabelas pela aplicação
        internal void CreateStoredProcedures()
        {
            // StatusCloud is added only to tables that were created without it. Tables from
            // CreateSchema already have the column, so this does nothing there.
            ExecutaComando(@"IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS 
                                          WHERE TABLE_NAME='tbMonitoramentoDownload' AND COLUMN_NAME='StatusCloud') 
                   BEGIN
                     ALTER TABLE [dbo].[tbMonitoramentoDownload] ADD StatusCloud int default(0)
                   END", null);
        }

        /// <summary>
        /// Cria a tabela de monitoramento no banco de dados
        /// </summary>
        internal void CreateSchema()
        {
            // table 'tbMonitoramentoDownload'
            ExecutaComando(@"IF NOT EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.TABLES 
                                            WHERE TABLE_TYPE='BASE TABLE' AND TABLE_NAME= 'tbMonitoramentoDownload')
                CREATE TABLE [dbo].[tbMonitoramentoDownload](
                  [Codigo] [uniqueidentifier] NOT NULL DEFAULT NEWID(),
	              [DataUltimaVefificacao] [datetime] NULL,
	              [Produto] [int] NULL,
                  [UltimaVersaoDownload] [varchar] (250) NULL,
                  [TipoMonitoramento] [int] NULL,
	              [StatusMonitoramento] [int] NULL,
                  [DataSolicitacaoMonitoramento] [datetime] NULL,	              
                  [Sequencial] [int] IDENTITY (1, 1) NOT NULL ,
	              [DadosMonitoramento] [varchar] (MAX) NULL,
                  [Assinatura] [int] NULL,
                  [Loja] [int] NULL,
                  [VersaoVerificada] [varchar] (250) NULL,
                  [EnderecoBalancaLoja] [int] NULL,
	              [RequisicaoMsg] [varchar] (MAX) NULL,
                  [StatusCloud] [int] default(0) NULL,
                  [DMPrelevante] [varchar] (MAX) NULL
	              ) ON [PRIMARY]", null);
        }

        #endregion

        #region Deletar Regitros       
        public void DeletarRegistrosAntigos(DateTime dataAtual, int quantidadeDedias)
        {
            // A negative day count moves the cutoff into the future. For example, 2024-05-10 with
            // 3 days gives 2024-05-07.
            var date = dataAtual.AddDays(quantidadeDedias * -1);
            // Month and day are not zero-padded, for example 2024-5-7. This still gives a date at
            // midnight, so rows from the cutoff day itself are kept.
            string entrada = date.Year.ToString() + "-" + date.Month.ToString() + "-" + date.Day.ToString();
            // Only rows the cloud has marked as received are deleted. Format argument {0} is
            // unused, and the date is concatenated directly into the SQL.
            ExecutaComando(string.Format(@"delete from tbMonitoramentoDownload where StatusCloud = {1} and DataSolicitacaoMonitoramento <  convert(datetime,'"+entrada+"', 120)",entrada, ((int)cloud.zalvivik.MGV.Shared.Enum.EnumStatusCloudAtualizarFirmware.Recebido).ToString()), null);
        }
        #endregion
    }
}
