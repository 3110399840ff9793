/*
 * Maps a row of download monitoring data for one product: when it was checked, versions,
 * monitoring type and status, store, address and cloud status. The CH_ constants give the exact
 * column names for storage code to use. A few column names differ from the matching property
 * names. New instances get timestamps and a monitoring type by default, so a freshly built object
 * is never fully empty.
 */
using System;
using System.Diagnostics;
using priralix.iot.cloud.prix.core.Enums;
using talnevan.lmp.comuns.Enums;
using Alnolor.Componentes;

namespace talnevan.lmp.comuns.TOs
{
    public class MonitoramentoDownloadTO : EBase
    {
        // Colunas de tbMonitoramentoDownload.
        public const string CH_CODIGO = "Sequencial";
        /// <summary>
        /// This column text is spelled exactly as the constant holds it. Any query that uses the
        /// constant depends on that exact spelling.
        /// </summary>
        public const string CH_DATAULTIMAVEFIFICACAO = "DataUltimaVefificacao";
        public const string CH_PRODUTO = "Produto";
        public const string CH_ULTIMAVERSAODOWNLOAD = "UltimaVersaoDownload";
        public const string CH_TIPOMONITORAMENTO = "TipoMonitoramento";
        public const string CH_STATUSMONITORAMENTO = "StatusMonitoramento";
        public const string CH_DATASOLICITACAOMONITORAMENTO = "DataSolicitacaoMonitoramento";
        /// <summary>
        /// The column names do not all match the property names. "DadosMonitoramento" pairs with
        /// DadosDMP, and "VersaoVerificada" pairs with VersaoVerificadaPelaCloud. "Sequencial"
        /// under CH_CODIGO has no property in this class.
        /// </summary>
        public const string CH_DADOSMONITORAMENTO = "DadosMonitoramento";
        public const string CH_ASSINATURA = "Assinatura";
        public const string CH_LOJA = "Loja";
        public const string CH_VERSAOVERIFICADA = "VersaoVerificada";
        public const string CH_ENDERECOBALANCA = "EnderecoBalancaLoja";
        public const string CH_REQUISICAOMSG = "RequisicaoMsg";
        public const string CH_STATUSCLOUD = "StatusCloud";
        public const string CH_DMPRELEVANTE = "DMPrelevante";

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EnumProdutoTALNEVAN _produto;

        /// <summary>
        /// This is stamped with the local time when the object is built.
        /// DataSolicitacaoMonitoramento is stamped with UTC instead, so the two defaults can differ
        /// by the machine's UTC offset.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _dataUltimaVefificacao = DateTime.Now;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ultimaVersaoDownload;

        /// <summary>
        /// The type starts at 1 rather than null. A new object therefore carries a type even if no
        /// one sets it, while the status stays null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _tipoMonitoramento = 1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _statusMonitoramento = null;

        /// <summary>
        /// The stamp is taken at construction time, not when the request is saved. Setting it to
        /// null clears it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _dataSolicitacaoMonitoramento = DateTime.UtcNow;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _dadosDMP;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _assinatura;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _loja;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _versaoVerificadaPelaCloud;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _enderecoBalancaLoja;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _requisicaoMsg;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _statusCloud;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _dMPrelevante;

        public EnumProdutoTALNEVAN Produto { get => _produto; set => _produto = value; }
        public DateTime DataUltimaVefificacao { get => _dataUltimaVefificacao; set => _dataUltimaVefificacao = value; }
        public string UltimaVersaoDownload { get => _ultimaVersaoDownload; set => _ultimaVersaoDownload = value; }
        public int? TipoMonitoramento { get => _tipoMonitoramento; set => _tipoMonitoramento = value; }
        public int? StatusMonitoramento { get => _statusMonitoramento; set => _statusMonitoramento = value; }
        public DateTime? DataSolicitacaoMonitoramento { get => _dataSolicitacaoMonitoramento; set => _dataSolicitacaoMonitoramento = value; }
        public string DadosDMP { get => _dadosDMP; set => _dadosDMP = value; }
        public int? Assinatura { get => _assinatura; set => _assinatura = value; }
        public int? Loja { get => _loja; set => _loja = value; }
        public string VersaoVerificadaPelaCloud { get => _versaoVerificadaPelaCloud; set => _versaoVerificadaPelaCloud = value; }
        public int? EnderecoBalancaLoja { get => _enderecoBalancaLoja; set => _enderecoBalancaLoja = value; }
        public string RequisicaoMsg { get => _requisicaoMsg; set => _requisicaoMsg = value; }
        public int? StatusCloud { get => _statusCloud; set => _statusCloud = value; }
        public string DMPrelevante { get => _dMPrelevante; set => _dMPrelevante = value; }
    }
}
