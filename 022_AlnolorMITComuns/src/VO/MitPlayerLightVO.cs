/*
 * Describes a light player device as a data contract in which every property except PrefixoSenha,
 * UltimaSenha and UltimaMsgSenha is serialized, so those three exist only on the local instance.
 * AtualizarMsgSenha fills UltimaMsgSenha and UltimaSenha from one message by the same rule as
 * MitCastProVO, and it leaves PrefixoSenha untouched.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.MobileLib.GradeLight;
using Alnolor.MIT.Comuns.Enumerates;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor MitPlayerLightVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class MitPlayerLightVO : PadraoVO
    {
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public int? CodigoDepartamento { get; set; }

        [DataMember]
        public int CodigoDispositivo { get; set; }

        [DataMember]
        public int CodigoLoja { get; set; }

        [DataMember]
        public string ConteudoEditavelEspelhamento { get; set; }

        [DataMember]
        public string DadosConfiguracaoModelo { get; set; }

        /// <summary>
        /// DadosSenha holds Regiao.ConteudoCustomizado objects and has no initializer, so, like
        /// ListaBalancasAssociadas, it is null until assigned.
        /// </summary>
        [DataMember]
        public List<Regiao.ConteudoCustomizado> DadosSenha { get; set; }

        [DataMember]
        public string Descricao { get; set; }

        [DataMember]
        public string EnderecoIP { get; set; }

        [DataMember]
        public string EnderecoMAC { get; set; }

        [DataMember]
        public bool EspelhaMITPlayer { get; set; }

        /// <summary>
        /// Estado is a plain int rather than an enum, so any value passes through unchecked, and
        /// the same applies to Modelo.
        /// </summary>
        [DataMember]
        public int Estado { get; set; }

        [DataMember]
        public string HistoricoSenha { get; set; }

        [DataMember]
        public string ImagemSemConexao { get; set; }

        [DataMember]
        public List<int> ListaBalancasAssociadas { get; set; }

        [DataMember]
        public bool MITFazUsoDeSenha { get; set; }

        /// <summary>
        /// MITPlayerBase is nullable, so null can be sent when no base player code is set, and
        /// EspelhaMITPlayer is stored separately without being checked against it.
        /// </summary>
        [DataMember]
        public int? MITPlayerBase { get; set; }

        [DataMember]
        public int Modelo { get; set; }

        [DataMember]
        public bool ModeloPossuiSenha { get; set; }

        [DataMember]
        public string NomeDeptoMitPlayer { get; set; }

        [DataMember]
        public bool OcultarTituloTecladoBalanca { get; set; }

        /// <summary>
        /// This int sits alongside the bool UtilizaPopUpSenhaZonaUnica, and the two are independent
        /// in this type.
        /// </summary>
        [DataMember]
        public int PopUpSenhaZonaUnica { get; set; }

        [DataMember]
        public PosicaoDisplayEnum PosicaoDisplay { get; set; }

        [DataMember]
        public EnumTipoMITLight TipoMITLight { get; set; }

        /// <summary>
        /// UltimaRequisicao is non-nullable, unlike MitCastProVO.DataUltimaRequisicao, so an unset
        /// value is serialized as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime UltimaRequisicao { get; set; }

        [DataMember]
        public string UltimaSenhaNormal { get; set; }

        [DataMember]
        public string UltimaSenhaPreferencial { get; set; }

        [DataMember]
        public string UltimaSenhaPreferencialMais { get; set; }

        [DataMember]
        public bool UtilizaPopUpSenha { get; set; }

        [DataMember]
        public bool UtilizaPopUpSenhaZonaUnica { get; set; }

        [DataMember]
        public bool UtilizaTeclado { get; set; }

        [DataMember]
        public string ValidacaoDeSeguranca { get; set; }

        [DataMember]
        public string Versao { get; set; }

        /// <summary>
        /// PrefixoSenha, UltimaSenha and UltimaMsgSenha lack DataMember, so they are not serialized
        /// and are null on a deserialized instance.
        /// </summary>
        public string PrefixoSenha { get; set; }

        public string UltimaSenha { get; set; }

        public string UltimaMsgSenha { get; set; }

        /// <summary>
        /// Guarda a última mensagem de senha e a senha (posições 2 a 5 da mensagem)
        /// </summary>
        public void AtualizarMsgSenha(string mensagem)
        {
            // The raw message is kept even when it is shorter than six characters, so
            // UltimaMsgSenha can be set while UltimaSenha is null.
            UltimaMsgSenha = mensagem;
            // The extraction matches MitCastProVO. For example, "XY0042" yields "0042", "XY00429"
            // also yields "0042", and null or a five-character message yields null.
            UltimaSenha = (mensagem != null && mensagem.Length >= 6) ? mensagem.Substring(2, 4) : null;
        }
    }
}
