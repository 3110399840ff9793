/*
 * Pairs a string id with an integer frequency. Its unit is not set here.
 */
using System;

namespace priralix.iot.cloud.prix.core.TOs
{
    public class FreqConsultaFilaFeedbackProdutosTO
    {
        public string id { get; set; }
        public int freq { get; set; }
    }
}
