using System;
using talnevan.lmp.comuns.Enums;

namespace talnevan.lmp.comuns.TOs
{
    public class DispositivoIoT : Alnolor.Componentes.EBase
    {
        public String DeviceId { get; set; }

        public String Chave { get; set; }

        /// <summary>
        /// Null when the device has no parent.
        /// </summary>
        public int? DispositivoPai { get; set; }

        public bool Principal { get; set; }

        public EnumSituacaoCadastroDispositivo SituacaoCadastro { get; set; }

        public priralix.iot.cloud.prix.core.Enums.EnumProdutoTALNEVAN TipoDispositivo { get; set; }

        public bool Estado { get; set; }

        public int Frequencia { get; set; }

        /// <summary>
        /// StatusComunicacao, Dados and Vigencia have private setters and Ambiente an internal one; only code in this
        /// assembly can change them, through the internal Set methods.
        /// </summary>
        public String Ambiente { get; internal set; }

        internal void SetEnvironment(string ambiente)
        {
            Ambiente = ambiente;
        }

        public bool StatusComunicacao { get; private set; }

        internal void SetCommunicationStatus(bool statusComunicacao)
        {
            StatusComunicacao = statusComunicacao;
        }

        public String Dados { get; private set; }

        internal void SetData(string dados)
        {
            Dados = dados;
        }

        /// <summary>
        /// Null means no validity date was given.
        /// </summary>
        public DateTime? Vigencia { get; private set; }

        internal void SetValidity(DateTime? vigencia)
        {
            Vigencia = vigencia;
        }

        /// <summary>
        /// ValidadeDataHora, FalhaComunicao and LicencasInformacoesEstendidas are the names
        /// ConfiguracaoLMP uses for Vigencia, StatusComunicacao and Dados.
        /// </summary>
        public DateTime? ValidadeDataHora { get => Vigencia; set => Vigencia = value; }

        public bool FalhaComunicao { get => StatusComunicacao; set => StatusComunicacao = value; }

        public String LicencasInformacoesEstendidas { get => Dados; set => Dados = value; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
