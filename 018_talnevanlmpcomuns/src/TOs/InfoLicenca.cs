/*
 * Holds one license entry: its license data, connection and terminal lists, a used flag and a
 * concurrent map of clients keyed by string. Two entries count as equal when their serial and
 * software characters match. Other members play no part in that test.
 */
using cloud.zalvivik.LMP.Shared.TO;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;

namespace talnevan.lmp.comuns.TOs
{
    public class InfoLicenca : IEquatable<InfoLicenca>
    {
        /// <summary>
        /// Every nested list and the client map start empty rather than null, so callers can add to
        /// them at once. A setter can still put null back.
        /// </summary>
        public InfoLicenca()
        {
            Conexoes = new Conexoes();
            Conexoes.DadosConexao = new List<DadosConexao>();
            Clientes = new ConcurrentDictionary<string, Cliente>();
            LicencaAlnolor = new LicencaAlnolor();
            Terminal = new Terminal();
            Terminal.DadosTerminal = new List<DadosTerminal>();
        }

        private LicencaAlnolor _licencaAlnolor;
        public LicencaAlnolor LicencaAlnolor { get => _licencaAlnolor;
            set => _licencaAlnolor = value;
        }

        private Conexoes _conexoes;
        public Conexoes Conexoes { get => _conexoes; set => _conexoes = value; }

        private Terminal _terminal;
        public Terminal Terminal { get => _terminal; set => _terminal = value; }

        private bool _utilizada;
        public bool Utilizada { get => _utilizada; set => _utilizada = value; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ConcurrentDictionary<string, Cliente> _clientes;
        public ConcurrentDictionary<string, Cliente> Clientes { get => _clientes; set => _clientes = value; }

        /// <summary>
        /// There is no null check: a null other, LicencaAlnolor or NSerie, or a null char array,
        /// throws. GetHashCode is not overridden, so hash-based collections do not use this
        /// equality.
        /// </summary>
        public bool Equals(InfoLicenca other)
        {
            // The char arrays become strings so that their contents are compared, not the array
            // references. The string comparison is ordinal and case-sensitive, so "AB" and "ab"
            // differ.
            string meuSerie = new string(this.LicencaAlnolor.NSerie.Serie);
            string meuSoftware = new string(this.LicencaAlnolor.Software);
            string serieOutro = new string(other.LicencaAlnolor.NSerie.Serie);
            string softewareOutro = new string(other.LicencaAlnolor.Software);

            bool retorno = meuSerie.Equals(serieOutro) && meuSoftware.Equals(softewareOutro);
            return retorno;
        }
    }
}
