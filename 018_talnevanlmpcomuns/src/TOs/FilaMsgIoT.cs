/*
 * Describes one queued IoT message waiting to be sent. Its fields and constructor defaults match
 * the file queue entry: added now, never tried, not sent, unit zero and zero validity seconds.
 */
using System;

namespace talnevan.lmp.comuns.TOs
{
    public class FilaMsgIoT : Alnolor.Componentes.EBase
    {
        #region ===[ PROPRIEDADES ]===

        public DateTime DataAdd { get; set; }

        public DateTime DataUltimaTentativa { get; set; }

        public int QtdeTentativasEnvio { get; set; }

        public IoTMsg Msg { get; set; }

        public Boolean Enviada { get; set; }

        public int Unidade { get; set; }

        public int SegundosValidade { get; set; }

        #endregion

        #region Construtores

        public FilaMsgIoT()
        {
            // inicializar menores e construir estrutura de dados
            DataAdd = DateTime.Now;
            // DateTime.MinValue, together with a zero attempt count, marks an entry that has never
            // been tried.
            DataUltimaTentativa = DateTime.MinValue;
            QtdeTentativasEnvio = 0;
            // Msg starts as a new empty IoTMsg, not null, so callers can fill it directly.
            Msg = new IoTMsg();
            Enviada = false;
            Unidade = 0;
            SegundosValidade = 0;
        }

        #endregion
    }
}
