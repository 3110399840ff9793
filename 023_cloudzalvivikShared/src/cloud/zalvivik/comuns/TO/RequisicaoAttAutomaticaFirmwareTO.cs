/*
 * One automatic firmware update request: subscription, store number, scale address and the current
 * DMP_Atual text.
 */
using System;

namespace cloud.zalvivik.comuns.TO
{
    public class RequisicaoAttAutomaticaFirmwareTO
    {
        public int Assinatura { get; set; }
        public int NumeroLoja { get; set; }
        public int EnderecoBalanca { get; set; }
        public string DMP_Atual { get; set; }
    }
}
