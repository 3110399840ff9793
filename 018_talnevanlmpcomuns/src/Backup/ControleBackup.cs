/*
 * Holds two backup timestamps, when a backup was run and when it was sent, as plain get/set
 * properties with no checks between them.
 */
using System;
using Alnolor.Componentes;


namespace talnevan.lmp.comuns.Backup
{
    public class ControleBackup
    {
        /// <summary>
        /// Hidden from the debugger view, since the property below shows the same value.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.DateTime dataHoraExecucaoBackup;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.DateTime dataHoraEnvioBackup;
        /// <summary>
        /// Leaves both timestamps at default(DateTime), which is DateTime.MinValue, until a caller
        /// sets them.
        /// </summary>
        public ControleBackup()
        {
        }
        public System.DateTime DataHoraExecucaoBackup
        {
            get
            {
                return this.dataHoraExecucaoBackup;
            }
            set
            {
                this.dataHoraExecucaoBackup = value;
            }
        }
        public System.DateTime DataHoraEnvioBackup
        {
            get
            {
                return this.dataHoraEnvioBackup;
            }
            set
            {
                this.dataHoraEnvioBackup = value;
            }
        }
    }
}
