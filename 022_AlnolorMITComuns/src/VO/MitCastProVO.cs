/*
 * Describes a device record as a data contract in which every property except UltimaMsgSenha and
 * UltimaSenha is serialized. AtualizarMsgSenha is the only method, and it sets those two local
 * fields together from one message so that they always come from the same text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor MitCastProVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class MitCastProVO : PadraoVO
    {
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public int? CodigoDepartamento { get; set; }

        [DataMember]
        public int CodigoLoja { get; set; }

        [DataMember]
        public DateTime Data { get; set; }

        [DataMember]
        public DateTime DataUltimaAtualizacao { get; set; }

        /// <summary>
        /// DataUltimaRequisicao is nullable, so no request date can be sent, whereas Data and
        /// DataUltimaAtualizacao default to DateTime.MinValue when unset.
        /// </summary>
        [DataMember]
        public DateTime? DataUltimaRequisicao { get; set; }

        [DataMember]
        public bool DesconsideraDatasProgramacao { get; set; }

        [DataMember]
        public string Descricao { get; set; }

        [DataMember]
        public string EnderecoIP { get; set; }

        [DataMember]
        public string EnderecoMAC { get; set; }

        /// <summary>
        /// HistoricoSenha is kept as one raw string, which this type neither parses nor validates.
        /// </summary>
        [DataMember]
        public string HistoricoSenha { get; set; }

        /// <summary>
        /// ListaBalancasAssociadas and Programacao have no initializer, so both stay null until
        /// they are assigned.
        /// </summary>
        [DataMember]
        public List<int> ListaBalancasAssociadas { get; set; }

        [DataMember]
        public string NomeDepartamento { get; set; }

        [DataMember]
        public bool PausaListaMusica { get; set; }

        [DataMember]
        public PosicaoDisplayEnum PosicaoDisplay { get; set; }

        [DataMember]
        public List<ProgramacaoMITCastProVO> Programacao { get; set; }

        [DataMember]
        public bool ReiniciarProgramacaoPosTermino { get; set; }

        [DataMember]
        public string UltimaSenhaNormal { get; set; }

        [DataMember]
        public string UltimaSenhaPreferencial { get; set; }

        [DataMember]
        public string UltimaSenhaPreferencialMais { get; set; }

        [DataMember]
        public string UltimoHashSalvo { get; set; }

        [DataMember]
        public bool UsoPopupSenha { get; set; }

        [DataMember]
        public bool UtilizaPopUpSenhaZonaUnica { get; set; }

        [DataMember]
        public bool UtilizaTeclado { get; set; }

        [DataMember]
        public string Versao { get; set; }

        /// <summary>
        /// Without DataMember, UltimaMsgSenha and UltimaSenha are skipped by the serializer and
        /// hold only what was set on this instance.
        /// </summary>
        public string UltimaMsgSenha { get; set; }

        public string UltimaSenha { get; set; }

        /// <summary>
        /// Guarda a última mensagem de senha e a senha (posições 2 a 5 da mensagem)
        /// </summary>
        public void AtualizarMsgSenha(string mensagem)
        {
            // The whole message is stored even when it is too short to yield a value, so
            // UltimaMsgSenha can be set while UltimaSenha is null.
            UltimaMsgSenha = mensagem;
            // Reading indexes 2 through 5 needs at least six characters. For example, "AB1234"
            // gives "1234", "AB12345X" also gives "1234" because characters past index 5 are
            // ignored, and "AB123" or null gives null.
            UltimaSenha = (mensagem != null && mensagem.Length >= 6) ? mensagem.Substring(2, 4) : null;
        }
    }
}
