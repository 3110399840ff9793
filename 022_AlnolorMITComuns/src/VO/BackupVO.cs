/*
 * Holds the automatic backup settings as plain properties, with no serialization attributes and no
 * logic. Until they are assigned, both DateTime fields read as DateTime.MinValue and
 * DiasParaApagarBackups reads as 0.
 */
using System;
using Alnolor.MIT.Comuns.Negocio;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Configuração do backup automático.
    /// </summary>
    public class BackupVO
    {
        public bool Ativo { get; set; }

        public bool ApagarBackups { get; set; }

        public DateTime DataUltimoBkp { get; set; }

        public int DiasParaApagarBackups { get; set; }

        public DateTime HorarioBackup { get; set; }

        public CompactacaoEnum NivelCompactacao { get; set; }

        public string Pastabackup { get; set; }
    }
}
