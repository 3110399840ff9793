using System;

namespace talnevan.lmp.comuns.TOs
{
    /// <summary>
    /// Informações do backup realizado na última execução e o id do backup que foi realizado. Usado no Constel.
    /// </summary>
    public class InfoBackupRealizado
    {
        /// <summary>
        /// Id da folha_backup que foi executada.
        /// </summary>
        public int IdBackup { get; set; }
        /// <summary>
        /// Data/hora da última execução do backup.
        /// </summary>
        public DateTime DataHoraUltimoBackup { get; set; }
    }
}
