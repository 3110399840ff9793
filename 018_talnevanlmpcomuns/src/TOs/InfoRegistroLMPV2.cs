/*
 * Adds a MAC address string and a language string to InfoRegistroLMP. Both stay null until they
 * are set, and both are hidden from debugger views.
 */
using cloud.zalvivik.LMP.Shared.TO;
using System.Diagnostics;

namespace talnevan.lmp.comuns.TOs
{
    public class InfoRegistroLMPV2 : InfoRegistroLMP
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _macAddress;
        public string MacAddress { get => _macAddress; set => _macAddress = value; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _lang;
        public string Lang { get => _lang; set => _lang = value; }
    }
}
