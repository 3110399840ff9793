using System;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.Helpers;
using Alnolor.MIT.Comuns.TO;

namespace Alnolor.MIT.Comuns
{
    public static partial class FuncoesGerais
    {
        /// <summary>
        /// Leituras da fila de feedback (uma por segundo) antes do tempo esgotado; cabem na faixa 0–100 do progresso da tela
        /// </summary>
        private const int TENTATIVAS_FEEDBACK_ALERTA_POSICOES = 15;
        private const int INTERVALO_FEEDBACK_ALERTA_POSICOES_MS = 1000;

        /// <summary>
        /// Envia o alerta de posições da fila à cloud pelas filas do LMP no banco global e aguarda o retorno
        /// (FeedbackCloudHelper): progresso a cada leitura da fila, chegada com o retorno ou falha. Os retornos
        /// chegam no contexto de quem chamou (a tela). Falha ao pôr o alerta na fila sobe como exceção.
        /// </summary>
        public static void EnviaFeedbackAlertaPosicoes(AlertaMITTO alerta, int loja, string stringConexaoGlobal, Action<int> progresso,
                                                       Action<FBAlertaPosicoesMITTO> chegadaFeedback, Action<MotivoFalhaFeedback> falha)
        {
            FeedbackCloudHelper<FBAlertaPosicoesMITTO> helper = new FeedbackCloudHelper<FBAlertaPosicoesMITTO>(loja, (int)EnumTipoFeedbackCloud.AlertaPosicoes,
                TENTATIVAS_FEEDBACK_ALERTA_POSICOES, INTERVALO_FEEDBACK_ALERTA_POSICOES_MS, stringConexaoGlobal, true);
            // liga a busca do retorno pelo LMP e descarta retornos de alertas anteriores que ninguém aguarda mais
            helper.AjustaFeedbackInicializacao(stringConexaoGlobal);
            helper.EnviaSolicitacao(alerta);
            helper.AguardaFeedback(progresso, chegadaFeedback, falha);
        }
    }
}
