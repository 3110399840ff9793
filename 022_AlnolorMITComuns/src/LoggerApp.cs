using System;
using System.Collections.Concurrent;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Threading;

using Alnolor.Componentes;
using Alnolor.Componentes.Logger;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Log dos programas do MIT: arquivo texto na pasta LOG da área de dados, ou a tabela de log
    /// da loja (Logger do Alnolor.Componentes). As mensagens de depuração enfileiradas são gravadas
    /// por uma thread de monitoramento.
    /// </summary>
    public static class LoggerApp
    {
        private const long TAMANHO_MAXIMO_LOG = 20000000;
        private const string ARQUIVO_LOG_DEBUG = "LOG_DEBUG.TXT";

        /// <summary>
        /// Logs dos MIT Player W mais antigos que isto são apagados na limpeza diária.
        /// </summary>
        private const int DIAS_MANTER_LOG_PLAYER = 30;

        /// <summary>
        /// O Logger guarda o destino em campos estáticos: uma gravação por vez.
        /// </summary>
        private static readonly object Locker = new object();

        private static readonly ConcurrentQueue<string> filaMsgLog = new ConcurrentQueue<string>();
        private static Thread threadMonitoramento;
        private static bool monitoramentoAtivo;

        /// <summary>
        /// Grava no arquivo texto informado (na pasta LOG) ou, vazio, no log do programa
        /// (LOG_nome-do-programa.TXT). Arquivo acima de 20 MB vai para um zip antes.
        /// </summary>
        public static void GeraLogTXT(string metodo, string msg, CategoriaLogAplicacao categoria = CategoriaLogAplicacao.Debug, string arquivo = "")
        {
            lock (Locker)
            {
                try
                {
                    string diretorio = FuncoesGerais.CaminhoPastaLog;
                    if (!Directory.Exists(diretorio))
                        Directory.CreateDirectory(diretorio);

                    if (String.IsNullOrEmpty(arquivo))
                        arquivo = String.Format("LOG_{0}.TXT", Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName).ToUpper());

                    string caminho = Path.Combine(diretorio, arquivo);
                    FuncoesGerais.CompactaEExcluirArquivoOriginal(caminho, TAMANHO_MAXIMO_LOG);

                    Logger.ArquivoLog = caminho;
                    Logger.GravaNoBD = false;
                    Logger.GravaApenasNoArqTxt = true;
                    Logger.TentaSalvarNoEventViewer = false;
                    Logger.GeraLog(String.Format("Método: {0} - Msg: {1}", metodo, msg), categoria);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Grava na tabela de log do banco da loja; sem banco, o Logger grava no arquivo texto.
        /// A loja vai como referência do registro.
        /// </summary>
        public static void GeraLogBD(string conexao, int loja, string metodo, string msg, CategoriaLogAplicacao categoria = CategoriaLogAplicacao.Erro)
        {
            lock (Locker)
            {
                try
                {
                    string diretorio = FuncoesGerais.CaminhoPastaLog;
                    if (!Directory.Exists(diretorio))
                        Directory.CreateDirectory(diretorio);

                    Logger.ArquivoLog = Path.Combine(diretorio, String.Format("LOG_{0}.TXT", Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName).ToUpper()));
                    Logger.StringConexao = conexao;
                    Logger.GravaApenasNoArqTxt = String.IsNullOrEmpty(conexao);
                    Logger.GravaNoBD = true;
                    Logger.TentaSalvarNoEventViewer = false;
                    Logger.GeraLog(String.Format("Método: {0} - Msg: {1}", metodo, msg), categoria, null, loja.ToString(), null);
                }
                catch
                { }
            }
        }

        #region Log dos MIT Player W
        /// <summary>
        /// Uma linha da tabela de log (tbLogAplicacao) por mensagem recebida do player, na
        /// categoria LogPlayer, com o MAC como referência.
        /// </summary>
        public static DataTable PrepraDadosLog(string macAddress, string versaoJS, string[] logs)
        {
            DataTable tabela = new DataTable("tbLogAplicacao");
            tabela.Columns.Add("LAP_DATA", typeof(DateTime));
            tabela.Columns.Add("LAP_INFO", typeof(string));
            tabela.Columns.Add("CLG_SEQUENCIAL", typeof(int));
            tabela.Columns.Add("LAP_REFERENCIA", typeof(string));
            if (logs == null)
                return tabela;
            foreach (string log in logs)
            {
                if (String.IsNullOrWhiteSpace(log))
                    continue;
                tabela.Rows.Add(DateTime.Now, String.Format("MIT Player W {0} (versão {1}): {2}", macAddress, versaoJS, log),
                    (int)CategoriaLogAplicacao.LogPlayer, macAddress);
            }
            return tabela;
        }

        /// <summary>
        /// Grava as linhas na tabela de log da loja numa transação; com limparLogsBase apaga antes
        /// os logs de player com mais de 30 dias.
        /// </summary>
        public static void GeraLogBDEmLote(string conexao, bool limparLogsBase, DataTable logs)
        {
            using (SqlConnection cnx = new SqlConnection(conexao))
            {
                cnx.Open();
                using (SqlTransaction transacao = cnx.BeginTransaction())
                {
                    if (limparLogsBase)
                    {
                        using (SqlCommand apaga = new SqlCommand("DELETE FROM tbLogAplicacao WHERE CLG_SEQUENCIAL = @categoria AND LAP_DATA < @limite", cnx, transacao))
                        {
                            apaga.Parameters.AddWithValue("@categoria", (int)CategoriaLogAplicacao.LogPlayer);
                            apaga.Parameters.AddWithValue("@limite", DateTime.Now.Date.AddDays(-DIAS_MANTER_LOG_PLAYER));
                            apaga.ExecuteNonQuery();
                        }
                    }
                    foreach (DataRow linha in logs.Rows)
                    {
                        using (SqlCommand insere = new SqlCommand("INSERT INTO tbLogAplicacao (LAP_DATA, LAP_INFO, CLG_SEQUENCIAL, LAP_REFERENCIA) VALUES (@data, @info, @categoria, @referencia)", cnx, transacao))
                        {
                            insere.Parameters.AddWithValue("@data", linha["LAP_DATA"]);
                            insere.Parameters.AddWithValue("@info", linha["LAP_INFO"]);
                            insere.Parameters.AddWithValue("@categoria", linha["CLG_SEQUENCIAL"]);
                            insere.Parameters.AddWithValue("@referencia", linha["LAP_REFERENCIA"]);
                            insere.ExecuteNonQuery();
                        }
                    }
                    transacao.Commit();
                }
            }
        }
        #endregion Log dos MIT Player W

        #region Monitoramento
        /// <summary>
        /// Guarda a mensagem de depuração para a thread de monitoramento gravar.
        /// </summary>
        public static void EnfileirarMsgLog(string classe, string msg, string dataHora)
        {
            filaMsgLog.Enqueue(String.Format("{0} - {1} - {2}", dataHora, classe, msg));
        }

        public static void InicializaMonitoramentoLogs()
        {
            lock (filaMsgLog)
            {
                if (monitoramentoAtivo)
                    return;
                monitoramentoAtivo = true;
                threadMonitoramento = new Thread(MonitoraLogs);
                threadMonitoramento.IsBackground = true;
                threadMonitoramento.Name = "MonitoramentoLogs";
                threadMonitoramento.Start();
            }
        }

        /// <summary>
        /// Para a thread depois de gravar o que estiver na fila.
        /// </summary>
        public static void EncerraMonitoramentoLogs()
        {
            Thread thread;
            lock (filaMsgLog)
            {
                monitoramentoAtivo = false;
                thread = threadMonitoramento;
                threadMonitoramento = null;
            }
            if (thread != null)
                thread.Join(5000);
        }

        private static void MonitoraLogs()
        {
            while (monitoramentoAtivo)
            {
                GravaFilaMsgLog();
                Thread.Sleep(1000);
            }
            GravaFilaMsgLog();
        }

        private static void GravaFilaMsgLog()
        {
            if (filaMsgLog.IsEmpty)
                return;
            lock (Locker)
            {
                try
                {
                    string diretorio = FuncoesGerais.CaminhoPastaLog;
                    if (!Directory.Exists(diretorio))
                        Directory.CreateDirectory(diretorio);
                    string caminho = Path.Combine(diretorio, ARQUIVO_LOG_DEBUG);
                    FuncoesGerais.CompactaEExcluirArquivoOriginal(caminho, TAMANHO_MAXIMO_LOG);

                    using (StreamWriter writer = File.AppendText(caminho))
                    {
                        string linha;
                        while (filaMsgLog.TryDequeue(out linha))
                            writer.WriteLine(linha);
                    }
                }
                catch
                { }
            }
        }
        #endregion Monitoramento
    }
}
