/*
 * Reply of ApiCallAdm's new-version check: an availability flag, the version text and its software
 * id.
 */
using System;

namespace cloud.zalvivik.MGV.Shared.TO
{
    public class InfoCloudPrixUpdateTO
    {
        public bool UpdateDisponivel { get; set; }
        public string VersaoDisponivel { get; set; }
        public int VersaoSoftwareId { get; set; }
    }
}
