/*
 * Describes one stored software version for a product. It holds the version text, a CRC string,
 * the file bytes and name, an id, deployment date and dependency strings. Data is stamped with the
 * local time when the object is built. DataImplantacao stays at DateTime.MinValue until set.
 */
using System;
using System.Diagnostics;
using priralix.iot.cloud.prix.core.Enums;
using Alnolor.Componentes;

namespace talnevan.lmp.comuns.TOs
{
    public class VersaoSoftwareTO : EBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EnumProdutoTALNEVAN _produto;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _data = DateTime.Now;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _versao;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _cRC;

        /// <summary>
        /// The whole file sits in memory as bytes with the rest of the object. Nothing here checks
        /// it against CRC.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte[] _arquivo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _versaoSoftwareId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _nomeArquivo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _dataImplantacao;

        /// <summary>
        /// These two fields are exposed as Dependencias_CRC and Dependencias_JSON, with
        /// underscores. Any mapping by name has to use those property names.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _dependenciasCRC;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _dependenciasJSON;

        public EnumProdutoTALNEVAN Produto { get => _produto; set => _produto = value; }
        public DateTime Data { get => _data; set => _data = value; }
        public string Versao { get => _versao; set => _versao = value; }
        public string CRC { get => _cRC; set => _cRC = value; }
        public byte[] Arquivo { get => _arquivo; set => _arquivo = value; }
        public int VersaoSoftwareId { get => _versaoSoftwareId; set => _versaoSoftwareId = value; }
        public string NomeArquivo { get => _nomeArquivo; set => _nomeArquivo = value; }
        public DateTime DataImplantacao { get => _dataImplantacao; set => _dataImplantacao = value; }
        public string Dependencias_CRC { get => _dependenciasCRC; set => _dependenciasCRC = value; }
        public string Dependencias_JSON { get => _dependenciasJSON; set => _dependenciasJSON = value; }
    }
}
