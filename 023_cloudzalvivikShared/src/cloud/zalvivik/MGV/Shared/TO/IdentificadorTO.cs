/*
 * Request body for the ApiCallAdm calls: service info, product to update, MAC address,
 * subscription list and number, an upload or download data string and a software version id.
 */
using System;
using System.Collections.Generic;
using cloud.zalvivik.LMP.Shared.TO;
using priralix.iot.cloud.prix.core.Enums;

namespace cloud.zalvivik.MGV.Shared.TO
{
    public class IdentificadorTO
    {
        public InfoServicoLMP InfoCPS { get; set; }
        public EnumProdutoTALNEVAN ProdutoUpdate { get; set; }
        public string MacAddress { get; set; }
        public List<int> ListaDeAssinaturas { get; set; }
        public bool desativacaoAutomatica { get; set; }
        public int Assinatura { get; set; }
        public string UploadDownloadData { get; set; }
        public int IdVersaoSoftware { get; set; }
    }
}
