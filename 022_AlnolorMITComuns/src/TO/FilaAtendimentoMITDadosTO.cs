/*
 * Holds one service-queue entry as a data contract under a fixed namespace, so every property
 * marked [DataMember] is serialized by name. Renaming a property or the namespace changes what the
 * other side must match.
 */
using System;
using System.Runtime.Serialization;
using Alnolor.MIT.Comuns.Enumerates;

namespace Alnolor.MIT.Comuns.TO
{
    /// <summary>
    /// Classe de valor FilaAtendimentoMITDadosTO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.TO")]
    public class FilaAtendimentoMITDadosTO
    {
        [DataMember]
        public bool Atendimento { get; set; }

        [DataMember]
        public DateTime DataAtendimentoMinima { get; set; }

        [DataMember]
        public string Hash { get; set; }

        [DataMember]
        public int PosFila { get; set; }

        [DataMember]
        public string Senha { get; set; }

        [DataMember]
        public EnumFilaAtendimentoMITStatus Status { get; set; }
    }
}
