using System;

namespace Alnolor.MIT.Comuns.TO
{
    /// <summary>
    /// Falha ao recuperar o retorno (feedback) de uma solicitação à cloud.
    /// </summary>
    public class MotivoFalhaFeedback
    {
        public MotivoFalhaFeedbackEnum Motivo { get; set; }

        public Exception Excecao { get; set; }
    }
}
