/*
 * Maps the CfgLmp table, with a key Codigo, a Data timestamp and the FilaFeedBackAtiva flag, onto
 * a CfgLmp entity through the CadastroBase persistence base. Both constructors set the key column,
 * the table object and the table name before any use. CriaTabela must run before anything that
 * reads or saves. CriaRegistroDefault then inserts one row when the table is empty, and the two
 * toggle methods call Primeiro, change the flag on Entidade and save it.
 */
using System.Data;
using System.Data.SqlClient;
using Alnolor.Componentes;
using BD_SQL.Tabela;
using talnevan.lmp.comuns.TOs;

namespace talnevan.lmp.comuns.Negocio
{
    public class CfgLmpNegocio : CadastroBase
    {
        public CfgLmp Entidade;

        public CfgLmpNegocio()
        {
            AsNovas();
        }

        public CfgLmpNegocio(int unidadeNegocio) : base(unidadeNegocio)
        {
            AsNovas();
        }
        /// <summary>
        /// Shared setup for both constructors. Tabela is taken from the tbCfgLmp object's name, so
        /// the two always match.
        /// </summary>
        private void AsNovas()
        {
            Entidade = new CfgLmp();
            Chave = "Codigo";
            SQLObj = new tbCfgLmp();
            Tabela = SQLObj.Nome;           
            UtilizaConexaoMatriz = false; 
        }

        /// <summary>
        /// Only the first row of the first table is read. With no tables or no rows, Entidade stays
        /// a fresh CfgLmp.
        /// </summary>
        public override void AtualizaDados(DataSet dados)
        {
            Entidade = new CfgLmp();
            if (dados.Tables.Count > 0 && dados.Tables[0].Rows.Count > 0)
            {
                var row = dados.Tables[0].Rows[0];
                Entidade = MapEntity(row);
                Codigo = Codigo;
            }
        }

        public override void LimpaCampos()
        {
            Entidade = new CfgLmp();
        }

        protected override SqlParameter[] ObtemParametros()
        {
            SqlParameter[] parametros = new SqlParameter[]
            {
                Funcoes.CriaParametro("Codigo", Entidade.Codigo),
                Funcoes.CriaParametro("Data", Entidade.Data),
                Funcoes.CriaParametro("FilaFeedBackAtiva", Entidade.FilaFeedBackAtiva)
            };
            return parametros;
        }

        /// <summary>
        /// Both Data and FilaFeedBackAtiva must hold values here: Convert throws
        /// InvalidCastException on DBNull, and the table allows NULL in both columns.
        /// </summary>
        internal CfgLmp MapEntity(DataRow row)
        {
            CfgLmp entidade = new CfgLmp
            {
                Codigo = row["Codigo"].ToString(),
                FilaFeedBackAtiva = System.Convert.ToBoolean(row["FilaFeedBackAtiva"]),
                Data = System.Convert.ToDateTime(row["Data"])
            };
            return entidade;
        }

        protected override EBase ObtemEntidade()
        {
            return Entidade;
        }

        protected override bool SalvaEntidadesFilhas()
        {
            // Sem filhos
            return true;
        }

        protected override string ValidaCamposExclusivos()
        {
            string ret = string.Empty;
            return ret;
        }

        /// <summary>
        /// preencherEntidadeNVS decides whether the mapped entity also replaces Entidade. It is
        /// returned either way, and LimpaEntidade below follows the same rule.
        /// </summary>
        public override EBase CarregaEntidade(DataRow linha, bool preencherEntidadeNVS)
        {
            CfgLmp entidade = MapEntity(linha);

            if (preencherEntidadeNVS)
            {
                Entidade = entidade;
            }

            return entidade;
        }

        protected override EBase LimpaEntidade(bool preencherEntidadeNVS)
        {
            CfgLmp entidade = new CfgLmp();

            if (preencherEntidadeNVS)
            {
                Entidade = entidade;
            }

            return entidade;
        }

        /// <summary>
        /// Example: 7 sets Sequencial to 7 and both Codigo fields to "7".
        /// </summary>
        protected override void AtualizaCampoSequencial(int valorCampoSequencial)
        {
            Entidade.Sequencial = valorCampoSequencial;
            Entidade.Codigo = valorCampoSequencial.ToString();
            Codigo = valorCampoSequencial.ToString();
        }

        public void CriaTabela()
        {
            // The IF NOT EXISTS guard makes repeated calls harmless. A new table defaults
            // FilaFeedBackAtiva to 1 and numbers Codigo from 1.
            base.ExecutaComando(
                "IF NOT EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = 'dbo' AND TABLE_NAME = 'CfgLmp')" +
                "BEGIN" +
                "   CREATE TABLE[dbo].[CfgLmp]([Codigo][int] IDENTITY(1, 1) NOT NULL,[Data][datetime] NULL,[FilaFeedBackAtiva][bit] NULL," +
                "   CONSTRAINT[PK_CfgLmp] PRIMARY KEY CLUSTERED([Codigo] ASC)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON,OPTIMIZE_FOR_SEQUENTIAL_KEY = OFF) ON[PRIMARY]" +
                "               ) ON[PRIMARY];" +

                "   ALTER TABLE[dbo].[CfgLmp] ADD CONSTRAINT[DF_CfgLmp_FilaFeedBackAtiva_1] DEFAULT ((1)) FOR [FilaFeedBackAtiva];" +
                "END", null);
        }

        public void CriaRegistroDefault()
        {
            // Inserts only when the count is zero, so each call adds at most one row.
            if (QuantidadeRegistros() == 0)
            {
                Entidade = new CfgLmp();
                NovoRegistro = true;
                Salva();
            }
        }


        public void DesativaFilaFeedBack()
        {
            // Whatever record Primeiro leaves in Entidade is the one changed and saved.
            Primeiro();
            Entidade.FilaFeedBackAtiva = false;
            Salva();
        }

        public void AtivaFilaFeedBack()
        {
            Primeiro();
            Entidade.FilaFeedBackAtiva = true;
            Salva();
        }
    }
}
