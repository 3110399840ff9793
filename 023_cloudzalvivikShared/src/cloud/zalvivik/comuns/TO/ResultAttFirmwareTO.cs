/*
 * Result of one firmware update check: success and must-update flags, a status, exception text,
 * DMP data text and an untyped RetornoObj that the caller must cast.
 */
using System;
using cloud.zalvivik.MGV.Shared.Enum;

namespace cloud.zalvivik.comuns.TO
{
    public class ResultAttFirmwareTO
    {
        public bool Sucesso { get; set; }
        public bool DeveAtualizarSoftware { get; set; }
        public EnumStatusCloudAtualizarFirmware Status { get; set; }
        public string Exception { get; set; }
        public string DadosRelevantesDMP { get; set; }
        public object RetornoObj { get; set; }
    }
}
