/*
 * Holds one subscription's backup settings: a temporary local path, a folder list, a run time as a
 * TimeSpan and an upload package limit.
 */
using System;
using System.Collections.Generic;

namespace cloud.zalvivik.LMP.Shared.TO
{
    public class ContainerConfigBackup
    {
        public int Id { get; set; }
        public int IdAssinatura { get; set; }
        public string LocalTemporario { get; set; }
        public List<string> pastas { get; set; }
        public TimeSpan HoraExecucao { get; set; }
        public int LimiteUploadPacote { get; set; }
    }
}
