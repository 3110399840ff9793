/*
 * Describes one entry as a data contract with all eleven properties serialized.
 */
using System;
using System.Runtime.Serialization;
using Alnolor.MIT.Comuns.Enumerates;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor ListaSenhaVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class ListaSenhaVO : PadraoVO
    {
        [DataMember]
        public bool Atrasar { get; set; }

        /// <summary>
        /// CodigoDepartamento and CodigoMitPlayerLight are nullable, so null can be sent instead of
        /// a code, while CodigoLoja is not nullable and defaults to 0.
        /// </summary>
        [DataMember]
        public int? CodigoDepartamento { get; set; }

        [DataMember]
        public int CodigoLoja { get; set; }

        [DataMember]
        public int? CodigoMitPlayerLight { get; set; }

        /// <summary>
        /// DataAtendimentoMinima is nullable, so an entry can be sent without any minimum date
        /// instead of carrying DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? DataAtendimentoMinima { get; set; }

        [DataMember]
        public bool Desistir { get; set; }

        [DataMember]
        public string Hash { get; set; }

        [DataMember]
        public int IdAssinaturaCloud { get; set; }

        [DataMember]
        public string Senha { get; set; }

        /// <summary>
        /// TempoEspera is a bare int with no range check in this type.
        /// </summary>
        [DataMember]
        public int TempoEspera { get; set; }

        [DataMember]
        public EnumTipoAtendimento TipoAtendimento { get; set; }
    }
}
