/*
 * Describes one schedule entry as a WCF data contract; every property is marked [DataMember], so
 * DataContractSerializer sends all of them under the class's fixed contract namespace, while Data
 * and Sequencial inherited from PadraoVO are not marked here.
 */
using System;
using System.Runtime.Serialization;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor ProgramacaoMITCastProVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class ProgramacaoMITCastProVO : PadraoVO
    {
        [DataMember]
        public int? CodigoDepartamento { get; set; }

        [DataMember]
        public int CodigoDispositivoMIT { get; set; }

        [DataMember]
        public DateTime DataFim { get; set; }

        [DataMember]
        public DateTime DataInicio { get; set; }

        [DataMember]
        public string DiasSemana { get; set; }

        [DataMember]
        public GradeCastProVO Grade { get; set; }

        [DataMember]
        public int MITCastPro { get; set; }

        [DataMember]
        public string Mensagem { get; set; }

        /// <summary>
        /// DataFim is a non-nullable DateTime that reads DateTime.MinValue when unset, so whether
        /// an end date exists can only be told through this separate flag.
        /// </summary>
        [DataMember]
        public bool PossuiDataFim { get; set; }

        [DataMember]
        public int Sequencia { get; set; }

        [DataMember]
        public int TempoExibicaoSenha { get; set; }

        [DataMember]
        public VelocidadeNoticiaEnum VelocidadeNoticia { get; set; }
    }
}
