/*
 * Per-product version entry for ConsultaVersaoSoftwareMaisNova: local and cloud version texts, the
 * cloud version id and a software CRC.
 */
using System;
using priralix.iot.cloud.prix.core.Enums;

namespace priralix.iot.cloud.prix.core.TOs
{
    public class InfoVersaoSoftwareTO
    {
        public EnumProdutoTALNEVAN Produto { get; set; }
        public string VersaoLocal { get; set; }
        public string VersaoCloud { get; set; }
        public int VersaoSoftwareId { get; set; }
        public string CRC_Software { get; set; }
    }
}
