// Stand-in (não é o serviço real): o envio dos alertas de posição da fila à cloud do fabricante não pode ser feito
// aqui; a cloud nunca responde, e a falha chega pelo retorno de falha como tempo esgotado, como o formulário espera
// de uma cloud fora do ar.
using System;
using Alnolor.MIT.Comuns.TO;

namespace Alnolor.MIT.Comuns
{
    public static partial class FuncoesGerais
    {
        public static void EnviaFeedbackAlertaPosicoes(AlertaMITTO alerta, int loja, string stringConexaoGlobal, Action<int> progresso,
                                                       Action<FBAlertaPosicoesMITTO> chegadaFeedback, Action<MotivoFalhaFeedback> falha)
        {
            progresso?.Invoke(1);
            falha?.Invoke(new MotivoFalhaFeedback { Motivo = MotivoFalhaFeedbackEnum.TempoEsgotado });
        }
    }
}
