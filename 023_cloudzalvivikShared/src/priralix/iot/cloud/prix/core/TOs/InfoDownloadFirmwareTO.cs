/*
 * Product and current version for a firmware download, plus a flag for writing a version text
 * file.
 */
using System;
using priralix.iot.cloud.prix.core.Enums;

namespace priralix.iot.cloud.prix.core.TOs
{
    public class InfoDownloadFirmwareTO
    {
        public EnumProdutoTALNEVAN Produto { get; set; }
        public string VersaoAtual { get; set; }
        public bool CriaArquivoVersaoTXT { get; set; }
    }
}
