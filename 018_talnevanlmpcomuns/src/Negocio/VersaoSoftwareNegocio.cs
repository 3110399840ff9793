/*
 * Keeps software versions in tbVersaoSoftware, each row with a product, version text, CRC, file
 * bytes, dependency lists, dates and a distribution flag, and answers lookups for the version to
 * hand out. Constructor sets the Sequencial key and the table, ObtemParametros writes the shared
 * Entidade, and MapVersaoEntity builds transfer objects from rows. The two lookups that return
 * file bytes select every column and map with comArquivo true. The rest map with it false, and
 * most of them list columns that leave Arquivo out. Four of the five lookups, and
 * AtualizaDataUltimaVerificacao, require Distribuir = 1, and every lookup takes the newest row by
 * Data; SelecionaVersoesAntigas instead picks rows whose lowest Distribuir bit is clear.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Alnolor.Componentes;
using BD_SQL.Tabela;

using priralix.iot.cloud.prix.core.Enums;
using talnevan.lmp.comuns.TOs;

namespace talnevan.lmp.comuns.Negocio
{
    public partial class VersaoSoftwareNegocio : CadastroBase
    {
        public VersaoSoftwareTO Entidade;


        /// <summary>
        /// Cloud
        /// </summary>
        public VersaoSoftwareNegocio()
            : base()
        {
            Constructor();
        }

        /// <summary>
        ///  Caixa
        /// </summary>
        /// <param name="unidadeNegocio"></param>
        public VersaoSoftwareNegocio(int unidadeNegocio)
            : base(unidadeNegocio)
        {
            Constructor();
        }


        #region Construção e Limpesa de campos
        /// <summary>
        /// Must run first in both constructors, since every override reads Entidade, Chave, SQLObj
        /// or Tabela. Here the key is the Sequencial column.
        /// </summary>
        void Constructor()
        {
            Entidade = new VersaoSoftwareTO();
            Chave = FIELD_SEQUENCIAL;
            SQLObj = new tbVersaoSoftware();

            Tabela = SQLObj.Nome;
            UtilizaConexaoMatriz = false;
        }

        public override void AtualizaDados(DataSet dados)
        {
            // Expects at least one table with one row, and maps that row without its file bytes.
            DataRow dr = dados.Tables[0].Rows[0];
            Entidade = MapVersaoEntity(dr, false);
        }

        public override void LimpaCampos()
        {
            Entidade = new VersaoSoftwareTO();
        }
        #endregion

        #region Gravação e exclusão dos dados

        protected override SqlParameter[] ObtemParametros()
        {
            // The key parameter takes Entidade.Codigo, which AtualizaCampoSequencial keeps equal
            // to Sequencial as text.
            SqlParameter[] p = {
                                   Funcoes.CriaParametro(FIELD_SEQUENCIAL, Entidade.Codigo), 
                                   Funcoes.CriaParametro(FIELD_DATA, (object)Entidade.Data), 
                                   Funcoes.CriaParametro(FIELD_PRODUTO, (object)Entidade.Produto), 
                                   Funcoes.CriaParametro(FIELD_CRC, Entidade.CRC),
                                   Funcoes.CriaParametro(FIELD_ARQUIVO, Entidade.Arquivo),
                                   Funcoes.CriaParametro(FIELD_VERSAO, Entidade.Versao),
                                   Funcoes.CriaParametro(FIELD_ID_VERSAO_SOFTWARE, Entidade.VersaoSoftwareId),
                                   Funcoes.CriaParametro(FIELD_NOME_ARQUIVO, Entidade.NomeArquivo),
                                   Funcoes.CriaParametro(FIELD_DATA_IMPLANTACAO,(object) Entidade.DataImplantacao),
                                   Funcoes.CriaParametro(FIELD_DEPENDENCIAS, Entidade.Dependencias_CRC),
                                   Funcoes.CriaParametro(FIELD_DEPENDENCIAS_JSON, Entidade.Dependencias_JSON),
                                   
                               };

            return p;
        }

        internal VersaoSoftwareTO MapVersaoEntity(DataRow d, bool comArquivo)
        {
            // Sequencial is read twice, as text into Codigo and as a number into Sequencial. A
            // DBNull in Data, Produto, VersaoSoftwareId or DataImplantacao makes Convert throw,
            // and the Produto integer is cast to the enum without checking that it is a defined
            // value.
            VersaoSoftwareTO tdo = new VersaoSoftwareTO()
            {
                Codigo = d[FIELD_SEQUENCIAL].ToString(),
                Data = Convert.ToDateTime(d[FIELD_DATA]),
                Produto = (EnumProdutoTALNEVAN)Convert.ToInt32(d[FIELD_PRODUTO]),
                Sequencial = Convert.ToInt32(d[FIELD_SEQUENCIAL]),
                CRC = d[FIELD_CRC].ToString(),
                Versao = d[FIELD_VERSAO].ToString(),
                NomeArquivo = d[FIELD_NOME_ARQUIVO].ToString(),
                VersaoSoftwareId = Convert.ToInt32(d[FIELD_ID_VERSAO_SOFTWARE]),
                DataImplantacao = Convert.ToDateTime(d[FIELD_DATA_IMPLANTACAO]),
            };

            // The dependency columns are checked for because SelecionaVersoesAntigas selects a
            // column list without them, and reading a missing column from a DataRow throws.
            if (d.Table.Columns.Contains(FIELD_DEPENDENCIAS))
                tdo.Dependencias_CRC = d[FIELD_DEPENDENCIAS].ToString();

            if (d.Table.Columns.Contains(FIELD_DEPENDENCIAS_JSON))
                tdo.Dependencias_JSON = d[FIELD_DEPENDENCIAS_JSON].ToString();

            // Pass true only when the query returns the Arquivo column, otherwise the indexer
            // throws. A DBNull file becomes null through the as cast.
            if (comArquivo)
                tdo.Arquivo = d[FIELD_ARQUIVO] as byte[];

            return tdo;
        }


        /// <summary>
        /// Retorna a VersaoSoftware mais atual (data)
        /// </summary>
        /// <param name="produto"></param>
        /// <param name="versao"></param>
        /// <returns></returns>
        public VersaoSoftwareTO ConsultaVersaoPorProduto(EnumProdutoTALNEVAN produto, string versao)
        {
            // The version bound goes in as a quoted literal with spaces trimmed and single quotes
            // doubled. If Versao is a text column the comparison is textual: with versao "2.1",
            // both "2.0" and "10.0" sort below it while "2.10" does not. Distribuir is not checked
            // here, and although every column is selected, the row is mapped without its file
            // bytes.
            DataSet ds = ListaRegistros($"SELECT TOP 1 * FROM {Tabela} WHERE " +
                                              $" {FIELD_PRODUTO} = {(int)produto} " +
                                              $" AND {FIELD_VERSAO} < '{versao.Trim().Replace("'", "''")}'" +
                                              $" AND {FIELD_ARQUIVO} IS NOT NULL ORDER BY {FIELD_DATA} DESC", false);

            if ((ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
            {
                return MapVersaoEntity(ds.Tables[0].Rows[0], false);
            }
            return null;
        }

        /// <summary>
        /// Retorna a versão do software que tem que ser atualizado na loja sem incluir o campo Arquivo no resultado da busca
        /// </summary>
        /// <param name="produto"></param>
        /// <returns></returns>
        public VersaoSoftwareTO EncontraVersaoMaisAtualSemArquivo(EnumProdutoTALNEVAN produto)
        {
            // The column list leaves out Arquivo, so the bytes are never transferred, but it
            // includes both dependency columns so MapVersaoEntity fills them.
            DataSet ds = ListaRegistros(string.Format(@"SELECT TOP 1 {0} FROM {1} WHERE {2} = {3} AND {4} = 1  ORDER BY {5} DESC",
                                          FIELD_SEQUENCIAL + ", " +
                                          FIELD_DATA + ", " +
                                          FIELD_PRODUTO + ", " +
                                          FIELD_CRC + ", " +
                                          FIELD_VERSAO + ", " +
                                          FIELD_ID_VERSAO_SOFTWARE + ", " +
                                          FIELD_NOME_ARQUIVO + ", " +
                                          FIELD_DATA_IMPLANTACAO + ", " +
                                          FIELD_DEPENDENCIAS + ", " +
                                          FIELD_DEPENDENCIAS_JSON,
                                              SQLObj.Nome, FIELD_PRODUTO, (int)produto, FIELD_DISTRIBUIR, FIELD_DATA), false);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return MapVersaoEntity(ds.Tables[0].Rows[0], false);
            }

            return null;
        }

        /// <summary>
        /// Seleciona as versões antigas para tirarmos do banco de dados
        /// </summary>
        /// <param name="dataAtual"></param>
        /// <param name="quantidadeDedias"></param>
        /// <returns></returns>
        public List<VersaoSoftwareTO> SelecionaVersoesAntigas(DateTime dataAtual, int quantidadeDedias)
        {
            List<VersaoSoftwareTO> retorno = new List<VersaoSoftwareTO>();

            // Example: with quantidadeDedias 30 the cutoff is 30 days before dataAtual. Only its
            // day is kept, so rows dated before that day's midnight qualify.
            DateTime Data = dataAtual.AddDays(quantidadeDedias * -1);
            string dataFormatada = Data.Year.ToString("0000") + "-" + Data.Month.ToString("00") + "-" + Data.Day.ToString("00");

            // "{0} & 1 = 0" tests the lowest bit of Distribuir: values 0 and 2 pass, while 1 and 3
            // do not.
            string SQL = string.Format(@"SELECT [Sequencial], [Data], [Produto], [CRC], [Versao], [VersaoSoftwareId], [NomeArquivo], [DataImplantacao] FROM [dbo].[tbVersaoSoftware] WHERE ({0} & {1} = 0) AND {2} < '{3}'",
            FIELD_DISTRIBUIR,
            1,
            FIELD_DATA,
            dataFormatada);

             DataSet ds = ListaRegistros(SQL, false);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow d in ds.Tables[0].Rows)
                {
                    retorno.Add(MapVersaoEntity(d, false));
                }
            }
            else
            {
                // No match gives null rather than an empty list, so callers must check for null
                // before iterating.
                return null;
            }

            return retorno;
        }


        /// <summary>
        /// Seleciona versões especificas para download (b)
        /// </summary>
        /// <param name="vsId"></param>
        /// <returns></returns>
        public VersaoSoftwareTO SelecionaVersaoComArquivo(int vsId)
        {
            DataSet ds;
            // vsId is compared with the Produto column here. The result is the newest row by Data
            // for that product code that is flagged for distribution and has a file, with the
            // bytes loaded.
            ds = ListaRegistros(string.Format(@"SELECT TOP 1 * FROM {0} WHERE {1} = {2} AND {3} = 1 AND {4} IS NOT NULL ORDER BY {5} DESC", 
                                            SQLObj.Nome, FIELD_PRODUTO, vsId, FIELD_DISTRIBUIR, FIELD_ARQUIVO,FIELD_DATA), false);

            if ((ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
            {
                return MapVersaoEntity(ds.Tables[0].Rows[0], true);
            }

            return null;
        }

        /// <summary>
        /// Retorna os dados da versão solicitada (com o campo Arquivo preenchido) utilizado para gerar a requisição de download do software
        /// </summary>
        /// <param name="vsId"></param>
        /// <returns></returns>
        public VersaoSoftwareTO SelecionaVersaoComArquivoPeloID(int vsId)
        {
            DataSet ds;
            // Several rows can share a VersaoSoftwareId. The filter keeps those flagged for
            // distribution with a file present, and the Data ordering picks the newest.
            ds = ListaRegistros(string.Format(@"SELECT TOP 1 * FROM {0} WHERE {1} = {2} AND {3} = 1 AND {4} IS NOT NULL ORDER BY {5} DESC", 
                                            SQLObj.Nome, FIELD_ID_VERSAO_SOFTWARE, vsId, FIELD_DISTRIBUIR, FIELD_ARQUIVO,FIELD_DATA), false);

            if ((ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
            {
                return MapVersaoEntity(ds.Tables[0].Rows[0], true);
            }

            return null;
        }

        /// <summary>
        /// Retorna o software solicitado sem o campo Arquivo preenchido (uma validação adicional é feita para garantir que essa consulta também não retorne retorne softwares para implantação em detrimento da data_implantação)
        /// </summary>
        /// <param name="vsId"></param>
        /// <returns></returns>

        public VersaoSoftwareTO SelecionaVersaoSemArquivoPeloID(int vsId)
        {
            DataSet ds;
            // These bracketed names must match the FIELD_ constants that MapVersaoEntity reads, or
            // the row indexer throws. Unlike the lookup above, a row with no file still qualifies.
            ds = ListaRegistros(string.Format(@"SELECT TOP 1 [Sequencial], [Data], [Produto], [CRC], [Versao], [VersaoSoftwareId], [NomeArquivo], [DataImplantacao], [Dependencias], [DependenciasJSON] 
            FROM {0} WHERE {1} = {2} AND {3} = 1  ORDER BY {4} DESC", 
                                                SQLObj.Nome, FIELD_ID_VERSAO_SOFTWARE, vsId, FIELD_DISTRIBUIR, FIELD_DATA), false);

            if ((ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
            {
                return MapVersaoEntity(ds.Tables[0].Rows[0], false);
            }

            return null;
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

        public void ExecutaUpdateTabela()
        {
            // A separate instance on the same connection string runs the two commands, and the
            // using block disposes it afterwards.
            using (VersaoSoftwareNegocio novo = new VersaoSoftwareNegocio())
            {
                novo.StringConexao = StringConexao;

                // There is no WHERE clause, so every row's DataImplantacao is overwritten with its
                // own Data.
                novo.ExecutaComando(@"UPDATE [dbo].[tbVersaoSoftware] SET [DataImplantacao] =  [Data]", null);

                // sp_recompile marks the stored procedures and triggers that use the table to be
                // recompiled on their next run.
                novo.ExecutaComando(@"sp_RECOMPILE '[dbo].[tbVersaoSoftware]'", null);
            }
        }

        protected override string ValidaCamposExclusivos()
        {
            return string.Empty;
        }

        public override EBase CarregaEntidade(DataRow linha, bool preencherEntidadeNVS)
        {
            VersaoSoftwareTO tdo = MapVersaoEntity(linha, false);
            if (preencherEntidadeNVS)
                Entidade = tdo;
            return tdo;
        }

        protected override EBase LimpaEntidade(bool preencherEntidadeNVS)
        {
            VersaoSoftwareTO tbx = new VersaoSoftwareTO();
            if (preencherEntidadeNVS)
                Entidade = tbx;
            return tbx;
        }
        #endregion

        /// <summary>
        /// Copies the generated value into Sequencial and both Codigo fields, so 7 gives 7, "7" and
        /// "7". The key later sent by ObtemParametros then matches the new row.
        /// </summary>
        protected override void AtualizaCampoSequencial(int valorCampoSequencial)
        {
            Entidade.Sequencial = valorCampoSequencial;
            Entidade.Codigo = valorCampoSequencial.ToString();
            Codigo = valorCampoSequencial.ToString();
        }

        /// <summary>
        /// Atualiza a data em que as lojas consultaram a versão do software pela última vez.
        /// </summary>
        public void AtualizaDataUltimaVerificacao()
        {
            // Runs only when Entidade holds a nonzero Sequencial; otherwise nothing is written.
            if ((Entidade != null) && (Entidade.Sequencial != 0))
            {
                DateTime dt = DateTime.Now;

                // Uses local time in yyyy-MM-dd HH:mm:ss form, so 9:05:07 becomes "09:05:07". Data
                // is the column the lookups sort by and SelecionaVersoesAntigas ages by, so
                // refreshing it moves this version to the top of those orderings and resets its
                // age.
                string dtaAtual = FIELD_DATA + " = '" + dt.Year.ToString("0000") + "-" + dt.Month.ToString("00") + "-" + dt.Day.ToString("00") + " " + dt.Hour.ToString("00") + ":" + dt.Minute.ToString("00") + ":" + dt.Second.ToString("00") + "'";

                ExecutaComando(String.Format("Update {0} SET {1} WHERE {2} = 1 AND {3} = {4}",
                    SQLObj.Nome, dtaAtual, FIELD_DISTRIBUIR, FIELD_SEQUENCIAL, Entidade.Sequencial), null);
            }
        }

        internal void ExecuteVersaoCommand()
        {
            ExecutaComando(@"sp__TrataUpdateTabela '[dbo].[tbVersaoSoftware]'", null);
        }
    }
}
