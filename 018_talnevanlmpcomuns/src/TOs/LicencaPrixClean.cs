/*
 * Holds one flat, all-string view of a license: software, version, features, serial and a cloud
 * license id, plus an integer count. Each field is hidden from debugger views.
 */
using System.Diagnostics;

namespace talnevan.lmp.comuns.TOs
{
    public class LicencaPrixClean
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _software;
        public string Software { get => _software; set => _software = value; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _versao;
        public string Versao { get => _versao; set => _versao = value; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _funcionalidades;
        public string Funcionalidades { get => _funcionalidades; set => _funcionalidades = value; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _nSerie;
        public string NSerie { get => _nSerie; set => _nSerie = value; }

        /// <summary>
        /// Licencas is a plain int, so an unset count reads as 0. The string members read as null
        /// when unset.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _licencas;
        public int Licencas { get => _licencas; set => _licencas = value; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _idLicencaCloudPrix;
        public string IdLicencaCloudPrix { get => _idLicencaCloudPrix; set => _idLicencaCloudPrix = value; }
    }
}
