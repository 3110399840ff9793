using System;
using System.Collections.Generic;

namespace cloud.zalvivik.LMP.Shared.TO
{
    /// <summary>
    /// Dados do computador e do serviço LMP enviados à cloud.
    /// </summary>
    public class InfoServicoLMP
    {
        public string NomeComputador { get; set; }
        public string SistemaOperacional { get; set; }
        public string VersaoLMP { get; set; }
        public List<int> Lojas { get; set; }
    }
}
