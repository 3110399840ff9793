/*
 * Runs a queue of mirroring requests stored in tbPedidoSincronizacao on the global database.
 * FazPedidoDeSincronizacao inserts one pending row per store, and a background thread started by
 * Inicializa polls the pending rows. For each request, the stored configuration supplies the main
 * store, a JSON list of cadastro names and a JSON list of column names to skip. Each chosen
 * cadastro's tables are copied from the main store's database into the requested store's database.
 * Each row is then updated to processed or error, which takes it out of the pending query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;

using Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns.Controller
{
    /// <summary>
    /// Pedidos de sincronização (espelhamento) com a loja principal: o MIT Manager grava um pedido por loja
    /// em tbPedidoSincronizacao (banco global) e o serviço, a cada 30 s, copia para cada loja pedida os
    /// cadastros marcados em tbCfgEspelhoLoja a partir da loja principal, sem os campos a ignorar.
    /// </summary>
    public class PedidoDeSincronizacaoController
    {
        /// <summary>
        /// Poll interval, slept in 500 ms steps (30000 / 500 = 60 steps), so a cleared flag is seen
        /// within about half a second.
        /// </summary>
        private const int INTERVALO_MS = 30000;
        /// <summary>
        /// Values written to PSI_STATUS; the poll reads only rows still at 0.
        /// </summary>
        private const int STATUS_PENDENTE = 0;
        private const int STATUS_PROCESSADO = 1;
        private const int STATUS_ERRO = 2;

        public static readonly PedidoDeSincronizacaoController Instancia = new PedidoDeSincronizacaoController();

        /// <summary>
        /// Tabelas de cada cadastro marcado em frCfgCadastroEspelho (o nome do membro é o que a tela grava)
        /// </summary>
        private static readonly Dictionary<EnumOrdemDeSincronizacao, string[]> TABELAS_CADASTRO = new Dictionary<EnumOrdemDeSincronizacao, string[]>
        {
            { EnumOrdemDeSincronizacao.ArquivoMidia, new[] { "tbArquivoMidia" } },
            { EnumOrdemDeSincronizacao.Midia, new[] { "tbMidia", "tbListaMusica" } },
            { EnumOrdemDeSincronizacao.Departamento, new[] { "tbDepartamento" } },
            { EnumOrdemDeSincronizacao.Item, new[] { "tbItem" } },
            { EnumOrdemDeSincronizacao.Cartaz, new[] { "tbCartaz" } },
            { EnumOrdemDeSincronizacao.Tabela, new[] { "tbTabelaPreco", "tbItemTabelaPreco" } },
            { EnumOrdemDeSincronizacao.Noticia, new[] { "tbNoticia" } },
            { EnumOrdemDeSincronizacao.ConteudoWeb, new[] { "tbConteudoWeb" } },
            { EnumOrdemDeSincronizacao.Grade, new[] { "tbGrade", "tbConteudoGrade" } }
        };

        private Thread threadPedidos;
        /// <summary>
        /// Set by Inicializa and cleared by Encerra. The worker checks it between passes and
        /// between sleep steps, so a pass already under way runs to its end.
        /// </summary>
        private bool threadPedidosAtiva;

        public void Inicializa()
        {
            // A call while the flag is set returns without starting another thread.
            if (threadPedidosAtiva)
                return;
            threadPedidosAtiva = true;
            threadPedidos = new Thread(ProcessaPedidos) { IsBackground = true, Name = "PedidoDeSincronizacao" };
            threadPedidos.Start();
        }

        public void Encerra()
        {
            // Only clears the flag; it does not wait for the thread to exit.
            threadPedidosAtiva = false;
        }

        /// <summary>
        /// Grava um pedido pendente por loja; false (com a mensagem) quando não há loja ou o banco global falha
        /// </summary>
        public bool FazPedidoDeSincronizacao(List<LojaVO> lojas, EnumTipoDeSincronizacao tipoDeSincronizacao,
            out string mensagem, TipoDePedidoEnum tipoDePedido)
        {
            mensagem = string.Empty;
            // A null or empty list writes nothing and returns false. Both messages here start with
            // a space.
            if (lojas == null || lojas.Count == 0)
            {
                mensagem = " Nenhuma loja selecionada.";
                return false;
            }
            try
            {
                // One connection serves all inserts, with no transaction. If one insert fails,
                // earlier stores' requests stay written while the method returns false.
                using (SqlConnection cnx = new SqlConnection(FuncoesBanco.ObtemConnectionStringGlobal()))
                {
                    cnx.Open();
                    foreach (LojaVO loja in lojas)
                    {
                        using (SqlCommand cmd = new SqlCommand("insert into tbPedidoSincronizacao (PSI_LOJA, PSI_TIPO_SINCRONIZACAO, PSI_TIPO_PEDIDO, PSI_STATUS, PSI_DATA) values (@loja, @tipo, @pedido, @status, getdate())", cnx))
                        {
                            cmd.Parameters.AddWithValue("@loja", loja.Codigo);
                            cmd.Parameters.AddWithValue("@tipo", (int)tipoDeSincronizacao);
                            cmd.Parameters.AddWithValue("@pedido", (int)tipoDePedido);
                            cmd.Parameters.AddWithValue("@status", STATUS_PENDENTE);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                mensagem = " " + ex.Message;
                return false;
            }
        }

        private void ProcessaPedidos()
        {
            // An exception from a pass is logged, and the loop goes on after the usual wait.
            while (threadPedidosAtiva)
            {
                try
                {
                    ProcessaPedidosPendentes();
                }
                catch (Exception ex)
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.Espelhamento_Erro);
                }
                for (int i = 0; i < INTERVALO_MS / 500 && threadPedidosAtiva; i++)
                    Thread.Sleep(500);
            }
        }

        private void ProcessaPedidosPendentes()
        {
            string conexaoGlobal = FuncoesBanco.ObtemConnectionStringGlobal();
            // Without a global connection string, the pass does nothing and waits for the next
            // one.
            if (string.IsNullOrEmpty(conexaoGlobal))
                return;
            DataTable pedidos = new DataTable();
            // Pending rows come in ascending PSI_SEQUENCIAL, so older requests run first.
            using (SqlDataAdapter da = new SqlDataAdapter("select PSI_SEQUENCIAL, PSI_LOJA from tbPedidoSincronizacao where PSI_STATUS = @status order by PSI_SEQUENCIAL", conexaoGlobal))
            {
                da.SelectCommand.Parameters.AddWithValue("@status", STATUS_PENDENTE);
                da.Fill(pedidos);
            }
            if (pedidos.Rows.Count == 0)
                return;

            // The configuration is read once per pass that has pending requests. Malformed JSON
            // throws here, before any request, leaving all of them pending.
            CfgEspelhoLojaVO cfg = new CfgEspelhoLoja { StringConexao = conexaoGlobal }.ObtemRegistro();
            LojaVO principal = Lojas.SelecionaPorCodigo(cfg.LojaPrincipal);
            List<string> cadastros = Lista(cfg.CadastrosParaEspelhamento);
            List<string> ignorar = Lista(cfg.CamposParaIgnorar);

            foreach (DataRow pedido in pedidos.Rows)
            {
                // Starts as processed; any exception in the try below turns it into error.
                int status = STATUS_PROCESSADO;
                try
                {
                    LojaVO loja = Lojas.SelecionaPorCodigo(Convert.ToInt32(pedido["PSI_LOJA"]));
                    // A missing requested store marks only its own request as error. A missing
                    // main store marks every request in the pass as error.
                    if (principal == null || loja == null)
                        throw new Exception("Loja principal ou loja do pedido não cadastrada.");
                    // A request for the main store itself copies nothing, yet is logged and marked
                    // processed. Cadastros run in enum value order and tables in array order; e.g.
                    // Tabela copies tbTabelaPreco, then tbItemTabelaPreco.
                    if (loja.Codigo != principal.Codigo)
                        foreach (EnumOrdemDeSincronizacao cadastro in Enum.GetValues(typeof(EnumOrdemDeSincronizacao)))
                            if (cadastros.Contains(cadastro.ToString()))
                                foreach (string tabela in TABELAS_CADASTRO[cadastro])
                                    CopiaTabela(Lojas.ConnectionString(principal.Configuracao), Lojas.ConnectionString(loja.Configuracao), tabela, ignorar);
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Loja " + loja.Codigo + " sincronizada com a loja principal.", CategoriaLogAplicacao.Espelhamento);
                }
                catch (Exception ex)
                {
                    status = STATUS_ERRO;
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.Espelhamento_Erro);
                }
                // A separate connection per request stores each result before the next request
                // starts. If this update throws, the pass ends and this row stays pending.
                using (SqlConnection cnx = new SqlConnection(conexaoGlobal))
                using (SqlCommand cmd = new SqlCommand("update tbPedidoSincronizacao set PSI_STATUS = @status, PSI_DATA_PROCESSAMENTO = getdate() where PSI_SEQUENCIAL = @seq", cnx))
                {
                    cmd.Parameters.AddWithValue("@status", status);
                    cmd.Parameters.AddWithValue("@seq", pedido["PSI_SEQUENCIAL"]);
                    cnx.Open();
                    cmd.ExecuteNonQuery();
                }
            }
        }

        private static List<string> Lista(string json)
        {
            // Null or empty text gives an empty list, and so does JSON null.
            return string.IsNullOrEmpty(json) ? new List<string>() : JsonConvert.DeserializeObject<List<string>>(json) ?? new List<string>();
        }

        /// <summary>
        /// Troca as linhas da tabela na loja pelas da loja principal (os campos a ignorar ficam de fora da cópia);
        /// o sequencial (identity) vai com a linha, por IDENTITY_INSERT, para as referências entre cadastros valerem
        /// </summary>
        private static void CopiaTabela(string origem, string destino, string tabela, List<string> ignorar)
        {
            // The whole source table is loaded into memory before the destination is touched.
            DataTable dados = new DataTable();
            using (SqlDataAdapter da = new SqlDataAdapter("select * from [" + tabela.Replace("]", "]]") + "]", origem))
                da.Fill(dados);
            // Ignored names must match the source column names exactly. The same list applies to
            // every table.
            List<DataColumn> colunas = dados.Columns.Cast<DataColumn>().Where(c => !ignorar.Contains(c.ColumnName)).ToList();
            // For columns A and B, this gives insert into [t] ([A], [B]) values (@p0, @p1). A ]
            // inside the table name is doubled so the name stays quoted.
            string insert = "insert into [" + tabela.Replace("]", "]]") + "] (" + string.Join(", ", colunas.Select(c => "[" + c.ColumnName + "]")) +
                ") values (" + string.Join(", ", colunas.Select((c, i) => "@p" + i)) + ")";
            using (SqlConnection cnx = new SqlConnection(destino))
            {
                cnx.Open();
                // The delete, the inserts and identity_insert off share one transaction. If
                // anything fails before Commit, disposing the transaction rolls back the delete
                // too, and the store keeps its old rows.
                using (SqlTransaction tr = cnx.BeginTransaction())
                {
                    // identity_insert on lets the source's identity values be inserted as they
                    // are. It is turned off again before Commit.
                    using (SqlCommand apaga = new SqlCommand("delete from [" + tabela.Replace("]", "]]") + "]; set identity_insert [" + tabela.Replace("]", "]]") + "] on", cnx, tr))
                        apaga.ExecuteNonQuery();
                    // One command runs per row, with parameters in the same column subset and
                    // order as the insert text.
                    foreach (DataRow linha in dados.Rows)
                        using (SqlCommand cmd = new SqlCommand(insert, cnx, tr))
                        {
                            for (int i = 0; i < colunas.Count; i++)
                                cmd.Parameters.AddWithValue("@p" + i, linha[colunas[i]]);
                            cmd.ExecuteNonQuery();
                        }
                    using (SqlCommand fim = new SqlCommand("set identity_insert [" + tabela.Replace("]", "]]") + "] off", cnx, tr))
                        fim.ExecuteNonQuery();
                    // The destination's new rows become visible only here, all at once per table.
                    tr.Commit();
                }
            }
        }
    }
}
