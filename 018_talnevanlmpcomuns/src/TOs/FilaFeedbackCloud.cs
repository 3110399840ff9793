/*
 * Describes one cloud feedback message held in a queue: its add and arrival times, handling
 * attempts and a received flag. The constructor sets every property, stamping DataAdd with the
 * current time.
 */
using System;

namespace talnevan.lmp.comuns.TOs
{
    public class FilaFeedbackCloud : Alnolor.Componentes.EBase
    {
        #region ===[ PROPRIEDADES ]===

        public System.DateTime DataAdd { get; set; }

        public System.DateTime DataChegada { get; set; }

        public int QtdeTentativasTratamento { get; set; }

        public IoTMsg Msg { get; set; }

        public Boolean Recebido { get; set; }

        public int Unidade { get; set; }

        #endregion

        #region Construtores

        public FilaFeedbackCloud()
        {
            // inicializar menores e construir estrutura de dados
            DataAdd = DateTime.Now;
            // DateTime.MinValue marks that no arrival has been recorded, which matches Recebido
            // starting false.
            DataChegada = DateTime.MinValue;
            QtdeTentativasTratamento = 0;
            Msg = new IoTMsg();
            Recebido = false;
            Unidade = 0;
        }

        #endregion
    }
}
