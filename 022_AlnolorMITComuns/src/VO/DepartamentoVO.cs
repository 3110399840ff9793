/*
 * Describes a department as a data contract in which all fifteen properties are serialized. ItemVO
 * embeds a full instance of it in its Departamento property.
 */
using System.Runtime.Serialization;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor DepartamentoVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class DepartamentoVO : PadraoVO
    {
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public bool ExibeEndereco { get; set; }

        [DataMember]
        public bool ExibeSenhaDisplayConsumidor { get; set; }

        [DataMember]
        public string LegendaBalanca { get; set; }

        [DataMember]
        public string LegendaTeclado { get; set; }

        /// <summary>
        /// MidiaVinculada is nullable, so null can be sent when no media code is linked, and that
        /// null is distinct from a code of 0.
        /// </summary>
        [DataMember]
        public int? MidiaVinculada { get; set; }

        [DataMember]
        public string Nome { get; set; }

        [DataMember]
        public bool PiscaDepto { get; set; }

        [DataMember]
        public bool PiscaSenha { get; set; }

        [DataMember]
        public int TempoExibirSenha { get; set; }

        /// <summary>
        /// TempoMinimoPreferencial is nullable while TempoExibirSenha is not. An unset
        /// TempoExibirSenha is serialized as 0, and an unset TempoMinimoPreferencial as null.
        /// </summary>
        [DataMember]
        public int? TempoMinimoPreferencial { get; set; }

        /// <summary>
        /// The last values are kept as strings, so any leading zeros are preserved exactly as they
        /// were given.
        /// </summary>
        [DataMember]
        public string UltimaSenhaGerada { get; set; }

        [DataMember]
        public string UltimaSenhaNormal { get; set; }

        [DataMember]
        public string UltimaSenhaPreferencial { get; set; }

        [DataMember]
        public string UltimaSenhaPreferencialMais { get; set; }
    }
}
