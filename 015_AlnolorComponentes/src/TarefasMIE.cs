/*
 * Runs a stored task of an external service through database tables and reports whether it
 * finished without error. ExecutaTarefa checks the Windows service "ExecutaTarefaMIE" on
 * NomeDoComputadorComMIE, deletes old log rows named after the task, saves the current directories
 * of the task's import/export configs, points them at the given path, queues the task in
 * tbExecucoes and polls until that row disappears or the timeout passes. Afterwards the saved
 * directories are written back, with the first directory as a fallback. The private helpers share
 * the connection opened by ExecutaTarefa, while the public queries open and close their own.
 */
namespace Alnolor.Componentes
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.ServiceProcess;
    using System.Threading;

    public class TarefasMIE : AcessoBanco
    {
        private string FNomeDoComputadorComMIE;

        public DataSet Lista()
        {
            return ListaRegistros("*", "tbTarefa", "", "TAR_CODIGO");
        }

        /// <summary>
        /// Returns the filters of every config reached through the task's steps, each joined to its
        /// field name and type. Any exception is swallowed, so a failed query yields an empty
        /// DataSet rather than an error.
        /// </summary>
        public DataSet ListaParametrosTarefa(int tarefa)
        {
            DataSet dsSaida = new DataSet();
            try
            {
                this.AbreConexao();
                string strSQL = string.Format("select tbFiltros.FIL_CODIGO,tbFiltros.FIL_LABEL_CAPTION, tbFiltros.FIL_OPERADOR,tbFiltros.FIL_VALOR_PESQUISA, tbCampo.CAM_NOME,tbCampo.CAM_TIPO_CAMPO from tbFiltros inner join tbAmarracao on (tbFiltros.AMA_CODIGO = tbAmarracao.AMA_CODIGO) inner join tbCampo on (tbAmarracao.CAM_CODIGO = tbCampo.CAM_CODIGO) where tbAmarracao.AMA_CODIGO in ( select AMA_CODIGO from tbAmarracao where CIE_CODIGO in (select CIE_CODIGO from tbSteps where TAR_CODIGO = {0}))", tarefa);
                SqlDataAdapter adp = new SqlDataAdapter(strSQL, this.Conexao);
                adp.Fill(dsSaida);
            }
            catch (Exception)
            {
            }
            finally
            {
                this.FechaConexao();
            }
            return dsSaida;
        }

        /// <summary>
        /// Sets the directory of every config linked to the task through tbSteps, so one call may
        /// change several rows. Returns true when at least one row changed and false on any
        /// exception; a null path is stored as an empty string.
        /// </summary>
        private bool AlteraCaminhoMIE(int tarefa, string caminho)
        {
            int result = 0;
            try
            {
                string strUpdate = string.Format("update tbCfgImpExp set CIE_DIRETORIO_LOCALIZACAO = @caminho where CIE_CODIGO in (select CIE_CODIGO from tbSteps where TAR_CODIGO = {0})", tarefa);
                SqlCommand upd = new SqlCommand(strUpdate, this.Conexao);
                upd.Parameters.AddWithValue("@caminho", caminho ?? string.Empty);
                result = upd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return result >= 1;
        }

        /// <summary>
        /// A row in tbExecucoes is how the task is requested; AguardaFimTarefa later treats its
        /// disappearance as the end of the run. Returns true only when exactly one row was
        /// inserted.
        /// </summary>
        private bool InsereTarefaMIE(int tarefa)
        {
            int result = 0;
            try
            {
                string strInsert = string.Format("insert tbExecucoes (TAR_CODIGO) values({0})", tarefa);
                SqlCommand ins = new SqlCommand(strInsert, this.Conexao);
                result = ins.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return result == 1;
        }

        /// <summary>
        /// Deletes log rows whose description equals the task name, so that TarefaTemErro
        /// afterwards sees only entries from this run. Returns false when the name is empty or
        /// anything throws, including a task code with no row.
        /// </summary>
        private bool LimpaLogMIE(int tarefa)
        {
            try
            {
                DataSet ds = ListaRegistros("*", "tbTarefa", "TAR_CODIGO=" + tarefa.ToString(), "TAR_CODIGO");
                string nome = ds.Tables[0].Rows[0]["TAR_NOME"].ToString();
                if (nome != "")
                {
                    string strSql = "delete from tbLog where LOG_DESCRICAO = @nome";
                    SqlCommand del = new SqlCommand(strSql, this.Conexao);
                    del.Parameters.AddWithValue("@nome", nome);
                    del.ExecuteNonQuery();
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
            finally
            {
                // The finally closes the connection even when called from ExecutaTarefa, which is
                // why ObtemCaminhoOriginalMIE reopens it before the next steps.
                this.FechaConexao();
            }
        }

        public string NomeDoComputadorComMIE
        {
            get { return this.FNomeDoComputadorComMIE; }
            set { this.FNomeDoComputadorComMIE = value; }
        }

        /// <summary>
        /// Starts the service when it is not running and waits up to 10 seconds for it. Any
        /// exception, such as an unreachable machine, still yields true, so ExecutaTarefa goes on
        /// and relies on the timeout of AguardaFimTarefa.
        /// </summary>
        private bool VerificaMIELigado()
        {
            bool result = true;
            try
            {
                ServiceController SC = new ServiceController("ExecutaTarefaMIE", this.NomeDoComputadorComMIE);
                if (SC.Status != ServiceControllerStatus.Running)
                {
                    SC.Start();
                    TimeSpan stopas = new TimeSpan(0, 0, 10);
                    SC.WaitForStatus(ServiceControllerStatus.Running, stopas);
                    result = (SC.Status == ServiceControllerStatus.Running);
                }
            }
            catch
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Polls tbExecucoes every 50 ms until no row for the task remains or the deadline passes;
        /// timeout is in seconds. With timeout 30 the loop stops at most about 30 seconds after the
        /// call. Returns true only when the table was seen empty for the task.
        /// </summary>
        private bool AguardaFimTarefa(int tarefa, int timeout)
        {
            DataSet ds = new DataSet();
            string strSQL = string.Format("select * from tbExecucoes where TAR_CODIGO = {0}", tarefa);
            SqlDataAdapter adp = new SqlDataAdapter(strSQL, this.Conexao);
            TimeSpan ts = new TimeSpan(0, 0, timeout);
            DateTime limite = System.DateTime.Now.Add(ts);
            bool vazio;
            do
            {
                vazio = true;
                ds.Clear();
                adp.Fill(ds);
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                        vazio = false;
                Thread.Sleep(50);
            }
            while (!vazio && System.DateTime.Now < limite);
            return vazio;
        }

        /// <summary>
        /// The task counts as failed when a log row with its name exists whose file field contains
        /// "erro"; only the newest such row is fetched. A task code without a tbTarefa row throws
        /// at Rows[0].
        /// </summary>
        private bool TarefaTemErro(int tarefa)
        {
            DataSet ds = ListaRegistros("*", "tbTarefa", "TAR_CODIGO=" + tarefa.ToString(), "TAR_CODIGO");
            string nome = ds.Tables[0].Rows[0]["TAR_NOME"].ToString();
            if (nome != "")
            {
                DataSet dslog = new DataSet();
                string strSQL = "select top 1 * from tbLog where LOG_DESCRICAO = @nome and LOG_ARQUIVO like '%erro%' order by LOG_CODIGO DESC";
                SqlDataAdapter adp = new SqlDataAdapter(strSQL, this.Conexao);
                adp.SelectCommand.Parameters.AddWithValue("@nome", nome);
                dslog.Clear();
                adp.Fill(dslog);
                if (dslog.Tables.Count > 0)
                    return (dslog.Tables[0].Rows.Count > 0);
                else
                    return false;
            }
            return false;
        }

        ////1º) Altere o caminho de entrada da tarefa
        ////2º) Execute a tarefa
        ////3º) Aguarde o fim da tarefa
        ////4º) Restaure o caminho de entrada da tarefa para o caminho original
        public bool ExecutaTarefa(int tarefa, string caminho, int timeout)
        {
            // Stays false when the service check fails, so nothing is changed in the database.
            bool result = false;
            if (VerificaMIELigado())
            {
                try
                {
                    AbreConexao();
                    TrabalharDesconectado = false;
                    LimpaLogMIE(tarefa);
                    // The saved directories are read before AlteraCaminhoMIE overwrites them;
                    // reversing this order would restore the temporary path.
                    string caminhoOriginalTarefa = ObtemCaminhoOriginalMIE(tarefa);
                    DataTable caminhosOriginais = ObtemCaminhosOriginaisMIE(tarefa);
                    if (AlteraCaminhoMIE(tarefa, caminho))
                    {
                        try
                        {
                            result = InsereTarefaMIE(tarefa);
                            if (result)
                            {
                                // The assignment inside the condition stores the wait result
                                // first; only when the row cleared in time is the result replaced
                                // by the absence of an error log.
                                if (result = AguardaFimTarefa(tarefa, timeout))
                                    result = !TarefaTemErro(tarefa);
                            }
                        }
                        catch
                        {
                            result = false;
                        }
                        finally
                        {
                            // Runs whether the insert, the wait or the error check succeeded or
                            // threw. When row-by-row restoration fails or nothing was saved, every
                            // linked config gets the single first directory instead.
                            if (!RestauraCaminhosMIE(caminhosOriginais))
                                AlteraCaminhoMIE(tarefa, caminhoOriginalTarefa);
                        }
                    }
                    else
                        result = false;
                }
                catch
                {
                    result = false;
                }
                finally
                {
                    FechaConexao();
                }
            }
            return result;
        }

        /// <summary>
        /// Returns only the first linked config's directory, or C:\MIE when there is none or the
        /// query fails.
        /// </summary>
        private string ObtemCaminhoOriginalMIE(int tarefa)
        {
            string ret = @"C:\MIE";
            try
            {
                if (this.Conexao.State != ConnectionState.Open)
                    this.AbreConexao();
                string strSQL = string.Format("select CIE_DIRETORIO_LOCALIZACAO from tbCfgImpExp where CIE_CODIGO in (select CIE_CODIGO from tbSteps where TAR_CODIGO = {0})", tarefa);
                SqlDataAdapter adp = new SqlDataAdapter(strSQL, this.Conexao);
                DataSet Ds = new DataSet();
                Ds.Clear();
                adp.Fill(Ds);
                if (Ds.Tables.Count > 0 && Ds.Tables[0].Rows.Count > 0)
                    ret = Ds.Tables[0].Rows[0]["CIE_DIRETORIO_LOCALIZACAO"].ToString();
            }
            catch
            {
                ret = @"C:\MIE";
            }
            return ret;
        }

        /// <summary>
        /// Keeps code and directory of each linked config so RestauraCaminhosMIE can restore them
        /// one by one; returns null on error.
        /// </summary>
        private DataTable ObtemCaminhosOriginaisMIE(int tarefa)
        {
            try
            {
                string strSQL = "select CIE_CODIGO, CIE_DIRETORIO_LOCALIZACAO from tbCfgImpExp where CIE_CODIGO in (select CIE_CODIGO from tbSteps where TAR_CODIGO = @tarefa)";
                SqlDataAdapter adp = new SqlDataAdapter(strSQL, this.Conexao);
                adp.SelectCommand.Parameters.AddWithValue("@tarefa", tarefa);
                DataTable dt = new DataTable();
                adp.Fill(dt);
                return dt;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns false for null or empty input so ExecutaTarefa falls back to AlteraCaminhoMIE.
        /// An exception partway leaves earlier rows already restored.
        /// </summary>
        private bool RestauraCaminhosMIE(DataTable caminhos)
        {
            if (caminhos == null || caminhos.Rows.Count == 0)
                return false;
            try
            {
                foreach (DataRow row in caminhos.Rows)
                {
                    SqlCommand upd = new SqlCommand("update tbCfgImpExp set CIE_DIRETORIO_LOCALIZACAO = @caminho where CIE_CODIGO = @codigo", this.Conexao);
                    upd.Parameters.AddWithValue("@caminho", row["CIE_DIRETORIO_LOCALIZACAO"]);
                    upd.Parameters.AddWithValue("@codigo", row["CIE_CODIGO"]);
                    upd.ExecuteNonQuery();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Updates the search value of one filter on its own connection; null becomes an empty
        /// string and true means at least one row changed.
        /// </summary>
        public bool AlteraValorParametro(int filtro, string valor)
        {
            int result = 0;
            try
            {
                this.AbreConexao();
                string strUpdate = string.Format("update tbFiltros set FIL_VALOR_PESQUISA = @valor where FIL_CODIGO = {0}", filtro);
                SqlCommand upd = new SqlCommand(strUpdate, this.Conexao);
                upd.Parameters.AddWithValue("@valor", valor ?? string.Empty);
                result = upd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            finally
            {
                this.FechaConexao();
            }
            return (result >= 1);
        }
    }
}
