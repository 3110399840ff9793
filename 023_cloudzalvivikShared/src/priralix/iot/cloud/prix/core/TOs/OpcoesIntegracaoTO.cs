/*
 * Two integration switches: online operations and maintenance.
 */
using System;

namespace priralix.iot.cloud.prix.core.TOs
{
    public class OpcoesIntegracaoTO
    {
        public bool OperacoesOnLine { get; set; }
        public bool Manutencao { get; set; }
    }
}
