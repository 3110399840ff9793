/*
 * Saves and reads firmware-check requests in tbRequisicaoVerificarAtualizacaoFirmware, where each
 * row holds a code, a date, an attended flag and a store number. The class fills in CadastroBase's
 * overrides. Constructor picks the key, table object and table name, and ObtemParametros turns the
 * shared Entidade field into SQL parameters. MapRequisicaoEntity turns a DataRow into a transfer
 * object for AtualizaDados, CarregaEntidade and the pending-request lookups. The delete and
 * mark-attended methods bypass Entidade and send SQL text straight to ExecutaComando.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Alnolor.Componentes;
using BD_SQL.Tabela;
using talnevan.lmp.comuns.TOs;

namespace talnevan.lmp.comuns.Negocio
{
    public partial class RequisicaoVerificarAtualizacaoFirmwareNegocio : CadastroBase
    {
        public RequisicaoVerificacaoSoftwareTO Entidade;


        /// <summary>
        /// Cloud
        /// </summary>
        public RequisicaoVerificarAtualizacaoFirmwareNegocio()
            : base()
        {
            Constructor();
        }

        /// <summary>
        ///  Caixa
        /// </summary>
        /// <param name="unidadeNegocio"></param>
        public RequisicaoVerificarAtualizacaoFirmwareNegocio( int unidadeNegocio)
            : base(unidadeNegocio)
        {
            Constructor();
        }


        #region Construção e Limpesa de campos
        /// <summary>
        /// Both constructors call this before anything else, because every override below reads
        /// Entidade, Chave, SQLObj or Tabela. Tabela is copied from SQLObj.Nome, so the two must be
        /// changed together.
        /// </summary>
        void Constructor()
        {
            Entidade = new RequisicaoVerificacaoSoftwareTO();
            Chave = FIELD_CODIGO;
            SQLObj = new tbRequisicaoVerificarAtualizacaoFirmware();

            Tabela = SQLObj.Nome;
            UtilizaConexaoMatriz = false;
        }

        /// <summary>
        /// Only the first row of the first table is read. A DataSet with no table or no row makes
        /// the indexing throw.
        /// </summary>
        public override void AtualizaDados(DataSet dados)
        {
            DataRow dr = dados.Tables[0].Rows[0];
            Entidade = MapRequisicaoEntity(dr, false);
        }

        public override void LimpaCampos()
        {
            Entidade = new RequisicaoVerificacaoSoftwareTO();
        }
        #endregion

        #region Gravação e exclusão dos dados

        protected override SqlParameter[] ObtemParametros()
        {
            // The four parameters match the four columns that MapRequisicaoEntity reads, so a row
            // written here maps back to the same values.
            SqlParameter[] p = {
                                   Funcoes.CriaParametro(FIELD_CODIGO, Entidade.Codigo), 
                                   Funcoes.CriaParametro(FIELD_DATA, Entidade.Data), 
                                   Funcoes.CriaParametro(FIELD_SOLICITACAO_ATENDIDADA, Entidade.SolicitacaoAtendidada), 
                                   Funcoes.CriaParametro(FIELD_LOJA, Entidade.Loja)
                               };

            return p;
        }

        internal RequisicaoVerificacaoSoftwareTO MapRequisicaoEntity(DataRow d, bool b)
        {
            // A DBNull in Codigo becomes an empty string, while a DBNull in Data, the attended
            // flag or Loja makes Convert throw.
            RequisicaoVerificacaoSoftwareTO tdo = new RequisicaoVerificacaoSoftwareTO()
            {
                Codigo = d[FIELD_CODIGO].ToString(),
                Data = Convert.ToDateTime(d[FIELD_DATA]),
                SolicitacaoAtendidada = Convert.ToBoolean(d[FIELD_SOLICITACAO_ATENDIDADA]),
                Loja = Convert.ToInt32(d[FIELD_LOJA]),
            };

            return tdo;
        }

        /// <summary>
        /// Recebe como parâmetro o valor da data/hora atual e a quantidade de horas que está sendo utilizada como intervalo de vida para as solicitações
        /// Todas as solicitações tornam-se inválidas após o intervalo de horas informado.
        /// </summary>
        /// <param name="dataAtual">Data/Hora Atual</param>
        /// <param name="quantidadeHoras">Quantidade de horas que uma solicitação continua altiva</param>
        public void DeletarRegistrosAntigosRequisicoesGlobaisAtt(DateTime dataAtual, int quantidadeHoras)
        {
            // Example: at 10:00 with quantidadeHoras 6 the cutoff is 04:00 the same day, and with
            // 48 it is two days earlier.
            DateTime Data = dataAtual.AddHours(quantidadeHoras * -1);

            // Only the day is kept, so the delete removes rows dated before midnight of the cutoff
            // day. Every row from that day stays, including those earlier than the cutoff time.
            string dataFormatada = Data.Year.ToString("0000") + "-" + Data.Month.ToString("00") + "-" + Data.Day.ToString("00");

            string SQL = String.Format(@"DELETE FROM tbRequisicaoVerificarAtualizacaoFirmware WHERE Data < '{0}'", dataFormatada);

            ExecutaComando(SQL, null);
        }
        #endregion

        #region Carrega Entidade
        protected override EBase ObtemEntidade()
        {
            EBase o = Entidade;
            return o;
        }

        protected override bool SalvaEntidadesFilhas()
        {
            return true;
        }

        protected override string ValidaCamposExclusivos()
        {
            return string.Empty;
        }

        /// <summary>
        /// When preencherEntidadeNVS is true the mapped row also becomes Entidade, so a following
        /// save writes it back; otherwise Entidade is left as it was.
        /// </summary>
        public override EBase CarregaEntidade(DataRow linha, bool preencherEntidadeNVS)
        {
            RequisicaoVerificacaoSoftwareTO tdo = MapRequisicaoEntity(linha, false);
            if (preencherEntidadeNVS)
                Entidade = tdo;
            return tdo;
        }

        protected override EBase LimpaEntidade(bool preencherEntidadeNVS)
        {
            RequisicaoVerificacaoSoftwareTO tbx = new RequisicaoVerificacaoSoftwareTO();
            if (preencherEntidadeNVS)
                Entidade = tbx;
            return tbx;
        }
        #endregion

        /// <summary>
        /// Consulta de Solicitações para todo o sistema (Usado pelo Servidor de Aplicação)
        /// </summary>
        /// <returns></returns>
        public RequisicaoVerificacaoSoftwareTO ConsultaSolicitacaoPendente()
        {
            // Only rows whose attended flag is 0 qualify, and just the first returned row is
            // mapped. A null result means no request is pending.
            DataSet ds = ListaRegistros(Tabela, FIELD_SOLICITACAO_ATENDIDADA + " = 0", false);
            if ((ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
            {
                return MapRequisicaoEntity(ds.Tables[0].Rows[0], false);
            }
            return null;
        }

        /// <summary>
        /// Consulta requisição de loja agrupada (Exemplo: Balança + Cloud)
        /// </summary>
        /// <param name="loja"></param>
        /// <returns></returns>
        public RequisicaoVerificacaoSoftwareTO ConsultaSolicitacaoPendenteLoja(int loja)
        {
            // Works like ConsultaSolicitacaoPendente with one more condition on the store; for
            // example, loja 12 adds "AND <Loja column> = 12" to the filter.
            DataSet ds = ListaRegistros(Tabela, FIELD_SOLICITACAO_ATENDIDADA + "=0 AND " + String.Format("{0} = {1}", FIELD_LOJA, loja), false);
            if ((ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
            {
                return MapRequisicaoEntity(ds.Tables[0].Rows[0], false);
            }
            return null;
        }

        protected override void AtualizaCampoSequencial(int valorCampoSequencial)
        {
            // Keeps the entity's Sequencial, its Codigo and the base Codigo in step with the
            // generated value, so 42 sets them to 42, "42" and "42". ObtemParametros later sends
            // Entidade.Codigo as the key.
            Entidade.Sequencial = valorCampoSequencial;
            Entidade.Codigo = valorCampoSequencial.ToString();
            Codigo = valorCampoSequencial.ToString();
        }

        /// <summary>
        /// Marca as soliciações abertas pela loja como atendidas
        /// </summary>
        /// <param name="loja"></param>
        public void MarcaRequisicaoComoAtendida(int loja)
        {
            // Only rows still at 0 for that store are switched to 1. Afterwards
            // ConsultaSolicitacaoPendenteLoja returns null for the store until a new request row
            // is saved.
            string SQL = String.Format("UPDATE tbRequisicaoVerificarAtualizacaoFirmware  SET {0} = 1 WHERE {1} = 0 AND {2} = {3}",
                                        FIELD_SOLICITACAO_ATENDIDADA, FIELD_SOLICITACAO_ATENDIDADA, FIELD_LOJA, loja);


            ExecutaComando(SQL, null);
        }

        internal void ExecuteRequisicaoCommand()
        {
            ExecutaComando(@"sp__TrataUpdateTabela '[dbo].[tbRequisicaoVerificarAtualizacaoFirmware]'", null);
        }
    }
}
