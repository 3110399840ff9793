using System;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Senha chamada, guardada no histórico do equipamento (JSON).
    /// </summary>
    public class HistoricoSenhaVO
    {
        public DateTime data { get; set; }
        /// <summary>
        /// Hora local da chamada (HH:mm), preenchida pelo MitPlayerW antes de enviar ao player.
        /// </summary>
        public string hora { get; set; }

        public string balanca { get; set; }

        public string senha { get; set; }

        public string prefixoSenha { get; set; }

        public string deptoSolicitante { get; set; }
    }
}
