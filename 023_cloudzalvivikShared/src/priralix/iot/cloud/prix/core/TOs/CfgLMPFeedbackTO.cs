/*
 * Holds a list of id and frequency pairs.
 */
using System;
using System.Collections.Generic;

namespace priralix.iot.cloud.prix.core.TOs
{
    public class CfgLMPFeedbackTO
    {
        public List<FreqConsultaFilaFeedbackProdutosTO> Frequencias { get; set; }
    }
}
