/*
 * Describes one queued IoTMsg waiting to be sent: when it was added, its last attempt, the attempt
 * count and a sent flag. The constructor sets every property, so each new entry is stamped with
 * the current time.
 */
using System;

namespace talnevan.lmp.comuns.TOs
{
    public class FilaArquivo : Alnolor.Componentes.EBase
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

        public FilaArquivo()
        {
            // inicializar menores e construir estrutura de dados
            DataAdd = DateTime.Now;
            // DateTime.MinValue, together with a zero QtdeTentativasEnvio, marks an entry that has
            // never been tried.
            DataUltimaTentativa = DateTime.MinValue;
            QtdeTentativasEnvio = 0;
            // Msg starts as a new empty IoTMsg rather than null, so callers can fill its fields
            // directly.
            Msg = new IoTMsg();
            Enviada = false;
            Unidade = 0;
            SegundosValidade = 0; 
        }

        #endregion
    }
}
