/*
 * Runs a SQL Server script batch by batch over one connection and reports success as a bool. The
 * text comes from ConteudoScript or from the file ArquivoScript. Run splits it at lines beginning
 * with GO and replaces [Nome_Base], [Pasta_Arq_MDF], [Pasta_Arq_LDF] and [Pasta_Programa] with
 * Banco, the two folder properties and the assembly's folder. It then executes the batches in
 * order until one fails. On failure the exception is kept in LastException and the executed SQL
 * plus the error is written to a log file; an optional frGauge shows progress.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.ComponentModel;
using System.Drawing.Design;

namespace Alnolor.Componentes
{
    public partial class ScriptExec : System.ComponentModel.Component
    {
        private String FArquivoScript;
        private Boolean FShowProgress = false;
        private String FStrConexao;
        private String FBanco;
        private String FPastaArqMDF;
        private String FPastaArqLDF;
        private String FMensagemCriacaoBase;


        /// <summary>
        /// Null after a successful Run. After a failed one it holds the SqlException or
        /// InvalidOperationException that stopped it; other exception types leave Run without being
        /// stored here.
        /// </summary>
        public Exception LastException
        {
            get { return FLastException; }
            set { FLastException = value; }
        }
        private Exception FLastException = null;

        #region "Components"
        private System.ComponentModel.IContainer components;
        #endregion

        public ScriptExec()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Adding itself to the container lets the container dispose this component along with the
        /// others.
        /// </summary>
        public ScriptExec(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        public String ArquivoScript
        {
            get { return FArquivoScript; } set { FArquivoScript = value; }
        }
        public Boolean ShowProgress
        {
            get { return FShowProgress; } set { FShowProgress = value; }
        }
        public String StrConexao
        {
            get { return FStrConexao; } set { FStrConexao = value; }
        }
        public String Banco
        {
            get { return FBanco; } set { FBanco = value; }
        }
        public String PastaArqMDF
        {
            get { return FPastaArqMDF; } set { FPastaArqMDF = value; }
        }
        public String PastaArqLDF
        {
            get { return FPastaArqLDF; } set { FPastaArqLDF = value; }
        }
        public String MensagemCriacaoBase
        {
            get { return FMensagemCriacaoBase; } set { FMensagemCriacaoBase = value; }
        }
        /// <summary>
        /// ConteudoScript wins when it is not empty. Otherwise the file is read as UTF-8 or in the
        /// system default encoding, per UtilizaEncodingUTF8. A missing file yields an empty script,
        /// which Run splits into one empty piece, skips, and still reports as success.
        /// </summary>
        private String GetScript()
        {
            if (!String.IsNullOrEmpty(ConteudoScript))
              return ConteudoScript;
            if( System.IO.File.Exists(ArquivoScript) )
              return System.IO.File.ReadAllText(ArquivoScript, UtilizaEncodingUTF8 ? Encoding.UTF8 : Encoding.Default);
            else
              return "";
        }
        /// <summary>
        /// Works only while the assembly file is named Alnolor.Componentes.dll; any other name
        /// leaves the full file path in place of the folder.
        /// </summary>
        private string GetPastaPrograma()
        {
            string pasta = System.Reflection.Assembly.GetExecutingAssembly().Location.ToString();
            pasta = pasta.Replace("\\Alnolor.Componentes.dll", "");
            return pasta;
        }
        /// <summary>
        /// Returns false when StrConexao is empty, when opening fails, or when a batch throws a
        /// SqlException or InvalidOperationException; otherwise it returns true. Batches run once
        /// each, in script order, on one open connection, and none runs after a failure.
        /// </summary>
        public bool Run()
        {
            String pastaArqLog = String.Empty;
            String conteudoArqLog = String.Empty;
            try
            {
                // The default log is outPutExecSQL.txt in the script's folder. A null
                // ArquivoScript throws here, the exception is swallowed, and no default path is
                // set. ArquivoLog, when set, replaces the path in either case.
                pastaArqLog = System.IO.Path.GetDirectoryName(ArquivoScript);
                if (!pastaArqLog.EndsWith(@"\"))
                    pastaArqLog += @"\";
                pastaArqLog += "outPutExecSQL.txt";
            }
            catch { }
            if (!String.IsNullOrEmpty(ArquivoLog))
                pastaArqLog = ArquivoLog;


            LastException = null; // Neste metodo vou usar FLastException ao encontrar um erro
            Boolean Result = false;
            frGauge Gauge = ShowProgress ? new frGauge() : null;
            lotesExecutados = 0;
            // The split falls at every line start whose text begins with GO in any case. Only
            // those two letters are removed, so the rest of that line opens the next batch. A
            // script with no GO stays one batch.
            System.Text.RegularExpressions.Regex oRegEx =
                new System.Text.RegularExpressions.Regex(@"^GO",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase |
                    System.Text.RegularExpressions.RegexOptions.Multiline |
                    System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);

            //* read all contents of file into a string
            string strFileText = GetScript();
            //* split contents on keyword GO using regular expression
            string[] arrSql = oRegEx.Split(strFileText);

            String pastaPrograma = GetPastaPrograma();

            // With an empty connection string nothing runs and Result stays false.
            if (this.StrConexao != "")
            {
                Result = true;
                SqlConnection objConn = new SqlConnection(this.StrConexao);
                SqlCommand cmd = new SqlCommand();
                String sql = "";

                cmd.Connection = objConn;
                try
                {
                    objConn.Open();

                    // prepara exibicao de progresso
                    if (ShowProgress)
                        Gauge.Prepara(MensagemCriacaoBase, arrSql.Length);

                    // executa sql
                    foreach (String sBatch in arrSql)
                    {
                        // Empty pieces, such as the one before a GO on the first line, are
                        // skipped. They still advance the gauge and InformaProgresso, so progress
                        // reaches arrSql.Length.
                        if (sBatch.Length > 0 && Result)
                        {
                            // Placeholders are replaced as literal text. For example, "CREATE
                            // DATABASE [Nome_Base]" with Banco set to "Teste" becomes "CREATE
                            // DATABASE Teste".
                            sql = sBatch.Replace("[Nome_Base]", Banco);
                            sql = sql.Replace("[Pasta_Arq_MDF]", PastaArqMDF);
                            sql = sql.Replace("[Pasta_Arq_LDF]", PastaArqLDF);
                            sql = sql.Replace("[Pasta_Programa]", pastaPrograma);
                            cmd.CommandText = sql;
                            cmd.CommandType = CommandType.Text;
                            // Each batch is added to the log text before it runs, so after a
                            // failure the failing SQL is the last entry.
                            conteudoArqLog += Environment.NewLine + sql;
                            cmd.ExecuteNonQuery();
                        }
                        // incrementa exibicao de progresso
                        if (ShowProgress)
                            Gauge.Incrementa();
                        InformaProgresso(arrSql.Length);
                    }
                }
                catch (SqlException ex)
                {
                    FLastException = ex;
                    Result = false;
                }
                catch (InvalidOperationException ex)
                {
                    FLastException = ex;
                    Result = false;
                }
                finally
                {
                    try
                    {
                        // The log is written only on failure and overwrites any earlier log file; a
                        // log file given by the caller gets it also when the connection failed.
                        if (pastaArqLog.Trim().Length > 0 && (conteudoArqLog.Trim().Length > 0 || !String.IsNullOrEmpty(ArquivoLog)) && (LastException != null))
                            System.IO.File.WriteAllText(pastaArqLog,
                                conteudoArqLog + Environment.NewLine + "ERRO: " + Environment.NewLine + LastException.Message + Environment.NewLine + LastException.StackTrace
                                );
                    }
                    catch { }
                    if (ShowProgress)
                        Gauge.Close();
                    // Runs on every exit from the try, including exceptions not caught above, so
                    // the gauge and connection are closed either way.
                    objConn.Close();
                }
            }
            return (Result);
        }

        #region Component Designer generated code
        /// <summary>
        /// Disposes the designer container only on an explicit Dispose (disposing true).
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
