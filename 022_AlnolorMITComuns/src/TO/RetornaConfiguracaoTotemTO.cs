using System.Runtime.Serialization;
using Alnolor.MIT.Comuns.Enumerates;

namespace Alnolor.MIT.Comuns.TO
{
    /// <summary>
    /// Configuração de envio de senhas devolvida ao totem.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.TO")]
    public class RetornaConfiguracaoTotemTO
    {
        [DataMember]
        public TipoEnvioSenhaEnum TipoEnvioSenha { get; set; }

        [DataMember]
        public EnumTipoUrlCloud Ambiente { get; set; }
    }
}
