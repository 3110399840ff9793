using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.Threading;
using Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns.TO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Alnolor.MIT.Comuns.Helpers
{
    /// <summary>
    /// Retorno (feedback) da cloud para o MIT, com registros do tipo T. O MIT não fala com a cloud: o LMPService da
    /// licença usa o banco global como banco da licença. A solicitação vai para a fila de mensagens IoT (tbFilaMsgIoT,
    /// enviada pelo IoTMessageDispatcher do LMP com o dispositivo principal de tbDispositivo); o retorno chega na fila de
    /// feedback (tbFilaFeedbackCloud, gravada pelo FeedbackQueueWorker do LMP só enquanto CfgLmp.FilaFeedBackAtiva).
    /// As mensagens são JSON {"Tipo": tipo, "Loja": loja, "Dados": ...}; Dados do retorno é o T.
    /// </summary>
    public class FeedbackCloudHelper<T> where T : class
    {
        /// <summary>
        /// Loja -1: todas as lojas (banco global)
        /// </summary>
        private const int TODAS_AS_LOJAS = -1;

        private readonly int FCodigoLoja;
        private readonly int FTipo;
        private readonly int FQtdeTentativas;
        private readonly int FIntervaloMs;
        private readonly bool FAtivo;
        private string FStringConexao;

        /// <param name="codigoLoja">loja das mensagens; -1 todas</param>
        /// <param name="tipo">tipo das mensagens (EnumTipoFeedbackCloud)</param>
        /// <param name="qtdeTentativas">quantas vezes a fila de feedback é lida antes do tempo esgotado</param>
        /// <param name="intervaloMs">espera entre as leituras</param>
        /// <param name="stringConexao">banco global (o banco da licença do LMP)</param>
        /// <param name="ativo">se o LMP deve buscar o feedback na cloud (CfgLmp.FilaFeedBackAtiva)</param>
        public FeedbackCloudHelper(int codigoLoja, int tipo, int qtdeTentativas, int intervaloMs, string stringConexao, bool ativo)
        {
            FCodigoLoja = codigoLoja;
            FTipo = tipo;
            FQtdeTentativas = qtdeTentativas;
            FIntervaloMs = intervaloMs;
            FStringConexao = stringConexao;
            FAtivo = ativo;
        }

        /// <summary>
        /// Na inicialização: liga ou desliga a busca do feedback pelo LMP (CfgLmp, tabela do LMP criada por ele na primeira
        /// consulta; sem ela nada muda) e descarta os retornos deste tipo e loja ainda na fila, que ninguém aguarda mais,
        /// e os que não são JSON legível
        /// </summary>
        public void AjustaFeedbackInicializacao(string stringConexao)
        {
            FStringConexao = stringConexao;
            using (SqlConnection cnx = new SqlConnection(FStringConexao))
            {
                cnx.Open();
                AtualizaFilaAtiva(cnx, FAtivo);
                foreach (KeyValuePair<int, string> mensagem in LeFilaFeedback(cnx))
                {
                    bool descarta;
                    try
                    {
                        descarta = PertenceAEste(JObject.Parse(mensagem.Value));
                    }
                    catch (Exception)
                    {
                        descarta = true;
                    }
                    if (descarta)
                        ExcluiMensagem(cnx, mensagem.Key);
                }
            }
        }

        /// <summary>
        /// Coloca a solicitação na fila de mensagens IoT do LMP, em nome do dispositivo principal da licença
        /// </summary>
        public void EnviaSolicitacao(object dados)
        {
            string mensagemJson = JsonConvert.SerializeObject(new { Tipo = FTipo, Loja = FCodigoLoja, Dados = dados });
            using (SqlConnection cnx = new SqlConnection(FStringConexao))
            {
                cnx.Open();
                string deviceId = null, chave = null;
                using (SqlCommand cmd = new SqlCommand("select top 1 DeviceId, Chave from tbDispositivo where Principal = 1 order by Codigo", cnx))
                using (SqlDataReader leitor = cmd.ExecuteReader())
                {
                    if (leitor.Read())
                    {
                        deviceId = leitor["DeviceId"] as string;
                        chave = leitor["Chave"] as string;
                    }
                }
                if (string.IsNullOrEmpty(deviceId))
                    throw new InvalidOperationException("O LMP não registrou o dispositivo principal da licença no banco global (tbDispositivo).");

                // Como o ConectorCloudPrix.FazAdicaoNaFilaMensagens do LMP: sem tentativas, última tentativa em 2000 (já vencida)
                using (SqlCommand cmd = new SqlCommand("insert into tbFilaMsgIoT (DataAdd, DataUltimaTentativa, QtdeTentativasEnvio, Enviada, Unidade, SharedKey, DeviceId, MensagemJson, SegundosValidade) " +
                                                       "values (@dataAdd, @dataUltimaTentativa, 0, 0, @unidade, @chave, @deviceId, @mensagem, 0)", cnx))
                {
                    cmd.Parameters.AddWithValue("@dataAdd", DateTime.Now);
                    cmd.Parameters.AddWithValue("@dataUltimaTentativa", new DateTime(2000, 1, 1));
                    cmd.Parameters.AddWithValue("@unidade", FCodigoLoja);
                    cmd.Parameters.AddWithValue("@chave", (object)chave ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@deviceId", deviceId);
                    cmd.Parameters.AddWithValue("@mensagem", mensagemJson);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Lê a fila de feedback numa thread, a cada intervalo, até o retorno deste tipo e loja chegar ou as tentativas
        /// acabarem. Os retornos são dados no contexto de quem chamou (a tela): progresso(tentativa) a cada leitura e, no
        /// fim, chegada(T) ou falha (TempoEsgotado; FalhaAoRealizarDeserializacao quando o retorno não é lido como T).
        /// O retorno lido sai da fila, e a busca do feedback pelo LMP é desligada de novo.
        /// </summary>
        public void AguardaFeedback(Action<int> progresso, Action<T> chegada, Action<MotivoFalhaFeedback> falha)
        {
            SynchronizationContext contexto = SynchronizationContext.Current;
            Thread thread = new Thread(() => LoopFeedback(contexto, progresso, chegada, falha))
            {
                Name = "FeedbackCloud" + typeof(T).Name,
                IsBackground = true
            };
            thread.Start();
        }

        private void LoopFeedback(SynchronizationContext contexto, Action<int> progresso, Action<T> chegada, Action<MotivoFalhaFeedback> falha)
        {
            for (int tentativa = 1; tentativa <= FQtdeTentativas; tentativa++)
            {
                int tentativaAtual = tentativa;
                Notifica(contexto, () => progresso?.Invoke(tentativaAtual));
                try
                {
                    using (SqlConnection cnx = new SqlConnection(FStringConexao))
                    {
                        cnx.Open();
                        foreach (KeyValuePair<int, string> mensagem in LeFilaFeedback(cnx))
                        {
                            JObject conteudo;
                            T retorno = null;
                            Exception excecao = null;
                            try
                            {
                                conteudo = JObject.Parse(mensagem.Value);
                                if (!PertenceAEste(conteudo))
                                    continue;
                                JToken dados = conteudo["Dados"];
                                if (dados == null || dados.Type == JTokenType.Null)
                                    throw new JsonSerializationException("Retorno sem Dados: " + mensagem.Value);
                                retorno = dados.ToObject<T>();
                            }
                            catch (Exception ex)
                            {
                                // Enquanto a busca está ligada só este retorno é esperado: JSON ilegível é tomado como ele
                                excecao = ex;
                            }

                            ExcluiMensagem(cnx, mensagem.Key);
                            AtualizaFilaAtiva(cnx, false);
                            if (excecao != null)
                                Notifica(contexto, () => falha?.Invoke(new MotivoFalhaFeedback { Motivo = MotivoFalhaFeedbackEnum.FalhaAoRealizarDeserializacao, Excecao = excecao }));
                            else
                                Notifica(contexto, () => chegada?.Invoke(retorno));
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Banco fora do ar conta como uma tentativa sem retorno
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.Erro, "");
                }

                if (tentativa < FQtdeTentativas)
                    Thread.Sleep(FIntervaloMs);
            }

            try
            {
                using (SqlConnection cnx = new SqlConnection(FStringConexao))
                {
                    cnx.Open();
                    AtualizaFilaAtiva(cnx, false);
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.Erro, "");
            }
            Notifica(contexto, () => falha?.Invoke(new MotivoFalhaFeedback { Motivo = MotivoFalhaFeedbackEnum.TempoEsgotado }));
        }

        private static void Notifica(SynchronizationContext contexto, Action acao)
        {
            if (contexto != null)
                contexto.Post(_ => acao(), null);
            else
                acao();
        }

        private bool PertenceAEste(JObject conteudo)
        {
            int? tipo = (int?)conteudo["Tipo"];
            int? loja = (int?)conteudo["Loja"];
            return tipo == FTipo && (FCodigoLoja == TODAS_AS_LOJAS || loja == FCodigoLoja);
        }

        /// <summary>
        /// Mensagens ainda não tratadas da fila de feedback (Codigo, JSON), na ordem de chegada
        /// </summary>
        private static List<KeyValuePair<int, string>> LeFilaFeedback(SqlConnection cnx)
        {
            List<KeyValuePair<int, string>> mensagens = new List<KeyValuePair<int, string>>();
            using (SqlCommand cmd = new SqlCommand("select Codigo, MENSAGEM_JSON_NOME_CLOUD from tbFilaFeedbackCloud where Recebido = 0 order by Codigo", cnx))
            using (SqlDataReader leitor = cmd.ExecuteReader())
            {
                while (leitor.Read())
                    mensagens.Add(new KeyValuePair<int, string>(Convert.ToInt32(leitor["Codigo"]), leitor["MENSAGEM_JSON_NOME_CLOUD"] as string ?? string.Empty));
            }
            return mensagens;
        }

        private static void ExcluiMensagem(SqlConnection cnx, int codigo)
        {
            using (SqlCommand cmd = new SqlCommand("delete from tbFilaFeedbackCloud where Codigo = @codigo", cnx))
            {
                cmd.Parameters.AddWithValue("@codigo", codigo);
                cmd.ExecuteNonQuery();
            }
        }

        private static void AtualizaFilaAtiva(SqlConnection cnx, bool ativa)
        {
            using (SqlCommand existe = new SqlCommand("select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'CfgLmp'", cnx))
            {
                if (Convert.ToInt32(existe.ExecuteScalar()) == 0)
                    return;
            }
            using (SqlCommand cmd = new SqlCommand("update CfgLmp set FilaFeedBackAtiva = @ativa, Data = @data", cnx))
            {
                cmd.Parameters.AddWithValue("@ativa", ativa);
                cmd.Parameters.AddWithValue("@data", DateTime.Now);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
