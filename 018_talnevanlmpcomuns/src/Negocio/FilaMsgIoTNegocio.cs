using System;
using System.Collections.Generic;
using System.Linq;
using Alnolor.Componentes;
using System.Data;
using System.Data.SqlClient;
using talnevan.lmp.comuns.TOs;
using BD_SQL.Tabela;
using cloud.zalvivik.comuns.portable.Static;


namespace talnevan.lmp.comuns.Negocio
{
    /// <summary>
    /// Classe responsavel pelo  Negocio da fila de mensagens iot
    /// </summary>
    public class FilaMsgIoTNegocio: CadastroBase
    {
        /// <summary>
        /// Objeto que representa a entidade atual.
        /// </summary>
        public FilaMsgIoT Entidade;                

        /// <summary>
        /// construtor padrão
        /// </summary>
        public FilaMsgIoTNegocio(): base()
        {                        
            this.Inicializa();
        }

        /// <summary>
        ///  construtor com unidade de negócio
        /// </summary>
        /// <param name="unidadeNegocio"></param>
        public FilaMsgIoTNegocio(int unidadeNegocio) : base(unidadeNegocio)
        {            
            this.Inicializa();
        }
     
        /// <summary>
        /// Auxilia nos construtores
        /// </summary>
        private void Inicializa()
        {
            this.Entidade = new FilaMsgIoT();
            this.Chave = "Codigo";
            this.SQLObj = new tbFilaMsgIoT();
            this.Tabela = this.SQLObj.Nome;
            this.UtilizaConexaoMatriz = false;
            // Removing the handler before adding it keeps a single subscription, so a second call
            // to Inicializa never makes TrataErroCadastro run twice for one error.
            OnErroCadastro -= TrataErroCadastro;
            OnErroCadastro += TrataErroCadastro;
        }
        
        /// <summary>
        /// Método utilizado para execultar query de atualização da tabela
        /// </summary>
        public void ExecutaUpdateTabela()
        {
            // The ALTER runs on a separate instance that shares this connection string, so the
            // command does not touch this object's state while it is still handling a failed save.
            using (var outroBanco = new FilaMsgIoTNegocio())
            {
                outroBanco.StringConexao = this.StringConexao;
                // The IF NOT EXISTS check lets this run any number of times. Once the Unidade
                // column exists, the command does nothing.
                outroBanco.ExecutaComando(@"IF NOT EXISTS(SELECT 1 FROM sys.columns 
          WHERE Name = N'Unidade'
          AND Object_ID = Object_ID(N'tbFilaMsgIoT'))
BEGIN
    ALTER TABLE tbFilaMsgIoT
	ADD Unidade int
END", null);
            }
        }

        /// <summary>
        /// Evento executado ao ocorrer um <see cref="OnErroCadastro"/>
        /// </summary>
        /// <param name="sender">Automático C#</param>
        /// <param name="e">Automático C#</param>
        private void TrataErroCadastro(object sender, EventArgs e)
        {            
            // The table update runs only when the error text names Unidade. Any other
            // save error passes through without a schema change.
            if (this.MensagemErroCadastro.Contains("Unidade"))
            {
                ExecutaUpdateTabela();
            }
        }
     
        /// <summary>
        /// Estamos usando um objeto FilaMsgIoT 
        /// </summary>
        /// <param name="dados"></param>
        public override void AtualizaDados(DataSet dados)
        {
           // Writes go through Entidade via ObtemParametros, so loading from a DataSet is refused
           // here.
           throw new NotSupportedException();
        }

        /// <summary>
        /// Função utilizada pela base para limpar os campos o sistem. Podem inserir campos auxiliares no usuário, procedimento e na transação.
        /// </summary>
        public override void LimpaCampos()
        {           
            this.Entidade = new FilaMsgIoT();
        }

        /// <summary>
        /// Retorna os parâmetros a serem usados na gravação do usuário na base física.
        /// </summary>
        /// <returns></returns>
        protected override SqlParameter[] ObtemParametros()
        {
            // Each parameter name must match a column of tbFilaMsgIoT. The Unidade parameter
            // depends on the column that ExecutaUpdateTabela adds.
            var dados = new SqlParameter[]
                            {
                                Funcoes.CriaParametro("Codigo",  Entidade.Codigo),                             
                                Funcoes.CriaParametro("DataAdd",  Entidade.DataAdd),           
                                Funcoes.CriaParametro("DataUltimaTentativa",  Entidade.DataUltimaTentativa),            
                                Funcoes.CriaParametro("QtdeTentativasEnvio",  Entidade.QtdeTentativasEnvio),                                                
                                Funcoes.CriaParametro("Enviada",  Entidade.Enviada),  
                                Funcoes.CriaParametro("Unidade",  Entidade.Unidade),
                                Funcoes.CriaParametro("SharedKey",  Entidade.Msg.SharedKey.NullAsDBNull()),
                                Funcoes.CriaParametro("DeviceId",  Entidade.Msg.DeviceId.NullAsDBNull()),
                                Funcoes.CriaParametro("MensagemJson",  Entidade.Msg.MensagemJson.NullAsDBNull()),
                                Funcoes.CriaParametro("SegundosValidade",  Entidade.SegundosValidade.NullAsDBNull())                                                                                                             
                        };
            return dados;
        }

        /// <summary>
        /// Carrega uma mensagem da fila a partir de uma linha do banco
        /// </summary>
        /// <param name="linha"><see cref="DataRow"/> linha do banco</param>
        /// <returns><see cref="FilaMsgIoT"/></returns>
        internal FilaMsgIoT MapRow(DataRow linha)
        {
            var mensagem = new FilaMsgIoT();

            // Codigo is read as text even though ExcluiRegistro takes a long, so the same key
            // appears in both forms.
            mensagem.Codigo = linha["Codigo"].ToString();
            mensagem.DataAdd = Convert.ToDateTime(linha["DataAdd"]);
            mensagem.DataUltimaTentativa = Convert.ToDateTime(linha["DataUltimaTentativa"]);
            mensagem.QtdeTentativasEnvio = Convert.ToInt32(linha["QtdeTentativasEnvio"]);
            mensagem.Enviada = Convert.ToBoolean(linha["Enviada"]);
            // A NULL Unidade or SegundosValidade leaves the field at its default value.
            if (linha["Unidade"] != DBNull.Value)
                mensagem.Unidade = Convert.ToInt32(linha["Unidade"]);
            if (linha["SegundosValidade"] != DBNull.Value)
                mensagem.SegundosValidade = Convert.ToInt32(linha["SegundosValidade"]);

            // ToString on DBNull gives an empty string, so missing device data arrives as "" and
            // never as null.
            mensagem.Msg.DeviceId = linha["DeviceId"].ToString();
            mensagem.Msg.SharedKey = linha["SharedKey"].ToString();
            mensagem.Msg.MensagemJson = linha["MensagemJson"].ToString();

            return mensagem;
        }

        /// <summary>
        /// Busca as mensagens não enviadas
        /// </summary>
        /// <returns><see cref="FilaMsgIoT"/> lista das mensagens</returns>
        public List<FilaMsgIoT> SelecionaMsgsNaoEnviadas()
        {
            var lstmsgs = new List<FilaMsgIoT>();
            DataSet ds;
            // Ordering by DataAdd returns pending messages oldest first, so they are sent in the
            // order they were queued.
            string strsql = @"Select * from " + this.SQLObj.Nome + @" where Enviada = 0 order by DataAdd";
            ds = ListaRegistros(strsql, true);
            if (ds.Tables.Count > 0)
            {
                foreach (DataRow lin in ds.Tables[0].Rows)
                {
                    lstmsgs.Add(MapRow(lin));                    
                }
            }

            return lstmsgs;
        }

        /// <summary>
        /// Realiza um select na fila de mensagens
        /// </summary>
        /// <returns><see cref="DataSet"/> com os dados da fila de mensagens </returns>
        public DataTable ConsultaMensagens()
        {            
            DataSet ds = ListaRegistros("*", this.SQLObj.Nome, string.Empty, " DataUltimaTentativa DESC",true);            
            // When no table is returned, the result is null rather than an empty table, so callers
            // must check for null.
            return (ds.Tables.Count > 0 && ds.Tables.Count > 0) ? ds.Tables[0] : null;            
        }

        /// <summary>
        /// Apaga os registros que tem mais do que 3 dias
        /// </summary>        
        public void LimpaMensagensVelhas()
        {            
            // The cutoff is the database server clock, not the application clock. Every row added
            // three or more days ago is removed.
            ExecutaComando(@"DELETE 
	                        FROM tbFilaMsgIoT WHERE DataAdd <= DATEADD(DAY, -3, GETDATE())", null);
        }

        /// <summary>
        /// Método desenvolvido para deletar o registro fisicamente da coluna
        /// </summary>
        /// <param name="codigo"></param>
        public void ExcluiRegistro(long codigo)
        {
            // The long is written inside quotes, so SQL Server converts the text to the Codigo
            // column type, for example 42 becomes '42'.
            var strSql = string.Format(@"DELETE FROM tbFilaMsgIoT WHERE Codigo = '{0}'", codigo);
            this.ExecutaComandoSQL(strSql, null, false);
        }

        /// <summary>
        /// Método desenvolvido para deletar o registro fisicamente da coluna
        /// </summary>        
        public void ApagaTodasMensagens()
        {
            // This has no WHERE clause and empties the whole queue, including messages not yet
            // sent.
            var strSql = @"DELETE FROM tbFilaMsgIoT";
            this.ExecutaComandoSQL(strSql, null, false);
        }

        protected override EBase ObtemEntidade()
        {
            return Entidade;
        }

        protected override bool SalvaEntidadesFilhas()
        {
            return true;
        }

        protected override string ValidaCamposExclusivos()
        {
            string retorno = string.Empty;

            return retorno;
        }

        public override EBase CarregaEntidade(DataRow linha, bool preencherEntidadeNVS)
        {
            var entidade = new FilaMsgIoT();
                        
            entidade.Codigo = linha["Codigo"].ToString();
            entidade.DataAdd = Convert.ToDateTime( linha["DataAdd"]);
            entidade.DataUltimaTentativa = Convert.ToDateTime(linha["DataUltimaTentativa"]);
            entidade.QtdeTentativasEnvio = Convert.ToInt32(linha["QtdeTentativasEnvio"]);
            entidade.Enviada = Convert.ToBoolean(linha["Enviada"]);
            if (linha["Unidade"] != DBNull.Value)
                entidade.Unidade = Convert.ToInt32(linha["Unidade"]);
            // This mapping repeats MapRow field by field, so a new column has to be added in both
            // places.
            if (linha["SegundosValidade"] != DBNull.Value)
                entidade.SegundosValidade = Convert.ToInt32(linha["SegundosValidade"]);

            entidade.Msg.DeviceId = linha["DeviceId"].ToString();
            entidade.Msg.SharedKey = linha["SharedKey"].ToString();
            entidade.Msg.MensagemJson = linha["MensagemJson"].ToString();

          
            if (preencherEntidadeNVS)
            {
                Entidade = entidade;
            }

            return entidade;
        }

        protected override EBase LimpaEntidade(bool preencherEntidadeNVS)
        {
            var entidade = new FilaMsgIoT();

            if (preencherEntidadeNVS)
            {
                this.Entidade = entidade;
            }

            return entidade;
        }

        /// <summary>
        /// The sequential value also becomes Codigo on the entity and on the base class, so they
        /// all keep the same key after an insert.
        /// </summary>
        protected override void AtualizaCampoSequencial(int valorCampoSequencial)
        {
            this.Entidade.Sequencial = valorCampoSequencial;
            this.Entidade.Codigo = valorCampoSequencial.ToString();
            this.Codigo = valorCampoSequencial.ToString();
        }
    }
}
