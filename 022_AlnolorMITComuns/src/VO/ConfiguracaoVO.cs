/*
 * Carries the store-wide settings as plain settable properties derived from PadraoVO. There are no
 * attributes and no logic, so every combination of values is accepted exactly as it is set.
 */
using System;
using Alnolor.MIT.Comuns.Enumerates;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Configuração geral da loja.
    /// </summary>
    public class ConfiguracaoVO : PadraoVO
    {
        public string ArqItensSmart { get; set; }

        public string ArqSetoresSmart { get; set; }

        public bool AtivaSenhaPreferencial { get; set; }

        public bool AtivaSenhaPreferencialMais { get; set; }

        public string CodigoParaSenhaNormal { get; set; }

        public string CodigoParaSenhaPreferencial { get; set; }

        public string ComputadorResponsavelComunicacao { get; set; }

        public string IP_Servidor_LMP { get; set; }

        /// <summary>
        /// The server port is kept as a string, not a number, so no parsing or port-range check
        /// happens in this type.
        /// </summary>
        public string Porta_Servidor_LMP { get; set; }

        public TipoIntegracao Integracao { get; set; }

        public bool MitCastAtivo { get; set; }

        public string PalavraChaveTotem { get; set; }

        public string PastaIntegracao { get; set; }

        /// <summary>
        /// QtdDigitosSenha and DelaySenha are bare ints that read 0 on a new object, and no limits
        /// are applied to them here.
        /// </summary>
        public int QtdDigitosSenha { get; set; }

        public TipoEnvioSenhaEnum TipoEnvioSenha { get; set; }

        public EnumUrlGerada UrlGerada { get; set; }

        public EnumProvedorSenha ProvedorSenha { get; set; }

        public int DelaySenha { get; set; }

        public bool ZerarFilaAutomaticamente { get; set; }

        /// <summary>
        /// HorarioZerarFila reads DateTime.MinValue until assigned and is stored independently of
        /// the ZerarFilaAutomaticamente flag.
        /// </summary>
        public DateTime HorarioZerarFila { get; set; }

        public string ClientID { get; set; }

        public string ClientSecret { get; set; }

        public string ProvedorSenhaAPI { get; set; }

        public string ArquivoBase { get; set; }
    }
}
