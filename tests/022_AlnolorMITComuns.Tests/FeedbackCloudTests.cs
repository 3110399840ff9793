/*
 * Builds a global database from a script for each test instance, which xUnit creates anew per
 * test. It then inserts a principal device and a CfgLmp table whose feedback flag starts on. The
 * test plays the service's part: after the call under test queues a request in tbFilaMsgIoT, the
 * test reads that request and writes a reply into tbFilaFeedbackCloud. The helper then reports
 * each attempt number and either the result or a failure reason through callbacks. Executa and
 * Consulta open a new connection for each statement.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.Helpers;
using Alnolor.MIT.Comuns.TO;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Alnolor.MIT.Comuns.Tests
{
    /// <summary>
    /// Retorno da cloud pelas filas do LMP no banco global, criado pelo MITMANAGER_GLOBAL.SQL no SQL Server de
    /// MIT_SQL_SERVER (padrão 127.0.0.1,1433). O teste faz o papel do LMPService: grava o dispositivo principal, lê a
    /// solicitação de tbFilaMsgIoT e grava o retorno em tbFilaFeedbackCloud como o FeedbackQueueWorker.
    /// </summary>
    public class FeedbackCloudTests
    {
        private readonly string conexao;

        public FeedbackCloudTests()
        {
            string servidor = Environment.GetEnvironmentVariable("MIT_SQL_SERVER");
            if (string.IsNullOrEmpty(servidor))
                servidor = "127.0.0.1,1433";
            // The name takes the time of day down to milliseconds, for example MIT7_FB_140307125.
            string banco = "MIT7_FB_" + DateTime.Now.ToString("HHmmssfff");
            using (ScriptExec criacao = new ScriptExec())
            {
                criacao.ArquivoScript = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts", "MITMANAGER_GLOBAL.SQL");
                criacao.StrConexao = string.Format("Data Source={0};Initial Catalog=master;User ID=sa;Password=mit", servidor);
                criacao.Banco = banco;
                // The script runs against master, with Banco naming the catalog it creates. The
                // assert message is the last exception's text, or null if there was none.
                Assert.True(criacao.Run(), criacao.LastException?.Message);
            }
            conexao = string.Format("Data Source={0};Initial Catalog={1};User ID=sa;Password=mit", servidor, banco);
            // o LMP: dispositivo principal da licença e a chave da fila de feedback (CfgLmp, ligada por padrão)
            Executa("insert into tbDispositivo (Nome, DeviceId, Chave, Principal) values ('LMP_000123_01', 'LMP_000123_01', 'chave-1', 1)");
            // The script does not create this table, so the test creates it. Its FilaFeedBackAtiva
            // flag is inserted as on.
            Executa("create table CfgLmp (Codigo int identity(1,1) not null, Data datetime null, FilaFeedBackAtiva bit null)");
            Executa("insert into CfgLmp (Data, FilaFeedBackAtiva) values (getdate(), 1)");
        }

        [Fact]
        public void EnvioDoAlertaDePosicoesEntregaORetornoDaCloudOuAFalhaDeDeserializacao()
        {
            // a cloud responde ao alerta; depois um retorno que não é JSON
            foreach (bool retornoValido in new[] { true, false })
            {
                // These are filled by the callbacks, and the event lets the test wait until either
                // the result or the failure has arrived.
                List<int> tentativas = new List<int>();
                FBAlertaPosicoesMITTO chegou = null;
                MotivoFalhaFeedback falhou = null;
                using (ManualResetEventSlim fim = new ManualResetEventSlim())
                {
                    FuncoesGerais.EnviaFeedbackAlertaPosicoes(new AlertaMITTO(), 1, conexao, t => tentativas.Add(t),
                        r => { chegou = r; fim.Set(); }, m => { falhou = m; fim.Set(); });

                    // Right after the call the feedback flag is still on.
                    Assert.Equal(true, Consulta("select FilaFeedBackAtiva from CfgLmp"));
                    // The request is queued, unsent, for the principal device with that device's
                    // key.
                    Assert.Equal("chave-1", Consulta("select SharedKey from tbFilaMsgIoT where DeviceId = 'LMP_000123_01' and Enviada = 0"));
                    // The request is read back so the reply can echo its Tipo and Loja.
                    JObject pedido = JObject.Parse((string)Consulta("select MensagemJson from tbFilaMsgIoT"));
                    // Emptied so the next loop iteration reads only its own request.
                    Executa("delete from tbFilaMsgIoT");
                    // The valid reply echoes Tipo and Loja with Dados.Sucesso true. The other
                    // reply is cut off after "Dados": (for Tipo 1, {"Tipo": 1, "Dados": ), so it
                    // cannot be deserialized.
                    string resposta = retornoValido
                        ? new JObject { ["Tipo"] = pedido["Tipo"], ["Loja"] = pedido["Loja"], ["Dados"] = new JObject { ["Sucesso"] = true } }.ToString()
                        : "{\"Tipo\": " + pedido["Tipo"] + ", \"Dados\": ";
                    Executa("insert into tbFilaFeedbackCloud (DataAdd, DataChegada, QtdeTentativasTratamento, Recebido, Unidade, DEVICE_NOME_CLOUD, CHAVE_NOME_CLOUD, MENSAGEM_JSON_NOME_CLOUD) " +
                            "values (getdate(), getdate(), 0, 0, 0, 'LMP_000123_01', 'chave-1', @json)", new SqlParameter("@json", resposta));

                    // Waits up to 10 s for either callback.
                    Assert.True(fim.Wait(10000));
                }

                Assert.NotEmpty(tentativas);
                if (retornoValido)
                {
                    Assert.Null(falhou);
                    Assert.True(chegou.Sucesso);
                }
                else
                {
                    Assert.Null(chegou);
                    Assert.Equal(MotivoFalhaFeedbackEnum.FalhaAoRealizarDeserializacao, falhou.Motivo);
                    Assert.NotNull(falhou.Excecao);
                }
                // o retorno lido sai da fila e a busca pelo LMP é desligada
                Assert.Equal(0, Consulta("select count(*) from tbFilaFeedbackCloud"));
                Assert.Equal(false, Consulta("select FilaFeedBackAtiva from CfgLmp"));
            }
        }

        [Fact]
        public void InicializacaoDescartaOsRetornosDoTipoESemRetornoDaLojaOTempoEsgota()
        {
            // Two replies from store 1, one with Tipo 0 and one with Tipo 1. Neither has a device
            // or key.
            InsereRetorno("{\"Tipo\":0,\"Loja\":1,\"Dados\":{\"OpCode\":\"1\"}}");
            InsereRetorno("{\"Tipo\":1,\"Loja\":1,\"Dados\":{\"Sucesso\":true}}");

            // como o 007 frSplash depois da licença
            new FeedbackCloudHelper<FBFilaAtendimentoMITTO>(-1, 0, 15, 1000, conexao, false).AjustaFeedbackInicializacao(conexao);

            // Startup adjustment turns the flag off and removes the Tipo 0 reply, while the Tipo 1
            // reply stays.
            Assert.Equal(false, Consulta("select FilaFeedBackAtiva from CfgLmp"));
            Assert.Contains("\"Tipo\":1", (string)Consulta("select MENSAGEM_JSON_NOME_CLOUD from tbFilaFeedbackCloud"));
            Assert.Equal(1, Consulta("select count(*) from tbFilaFeedbackCloud"));

            // o retorno que ficou é da loja 1: quem aguarda a loja 2 esgota as tentativas
            List<int> tentativas = new List<int>();
            MotivoFalhaFeedback falhou = null;
            using (ManualResetEventSlim fim = new ManualResetEventSlim())
            {
                // Waits for store 2 while only a store 1 reply is queued. The attempts 1, 2 and 3
                // expected below match the 3 passed here.
                new FeedbackCloudHelper<FBAlertaPosicoesMITTO>(2, 1, 3, 100, conexao, true)
                    .AguardaFeedback(t => tentativas.Add(t), r => fim.Set(), m => { falhou = m; fim.Set(); });
                Assert.True(fim.Wait(10000));
            }
            Assert.Equal(new[] { 1, 2, 3 }, tentativas);
            Assert.Equal(MotivoFalhaFeedbackEnum.TempoEsgotado, falhou.Motivo);
            // The store 1 reply was not consumed by the store 2 wait.
            Assert.Equal(1, Consulta("select count(*) from tbFilaFeedbackCloud"));
        }

        private void InsereRetorno(string json)
        {
            Executa("insert into tbFilaFeedbackCloud (DataAdd, DataChegada, QtdeTentativasTratamento, Recebido, Unidade, MENSAGEM_JSON_NOME_CLOUD) " +
                    "values (getdate(), getdate(), 0, 0, 0, @json)", new SqlParameter("@json", json));
        }

        private void Executa(string sql, params SqlParameter[] parametros)
        {
            using (SqlConnection cnx = new SqlConnection(conexao))
            using (SqlCommand cmd = new SqlCommand(sql, cnx))
            {
                cmd.Parameters.AddRange(parametros);
                cnx.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// ExecuteScalar returns the first column of the first row, or null when there are no rows.
        /// </summary>
        private object Consulta(string sql)
        {
            using (SqlConnection cnx = new SqlConnection(conexao))
            using (SqlCommand cmd = new SqlCommand(sql, cnx))
            {
                cnx.Open();
                return cmd.ExecuteScalar();
            }
        }
    }
}
