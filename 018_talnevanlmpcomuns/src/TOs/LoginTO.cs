/*
 * Carries login input: email, password, a remember-me flag, a flag for multi-factor support and a
 * code string. Every field is hidden from debugger views.
 */
using System.Reflection.Emit;

namespace talnevan.lmp.comuns.TOs
{
    public class LoginTO
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _email;
        public string Email { get => _email; set => _email = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _password;
        public string Password { get => _password; set => _password = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _rememberMe;
        public bool RememberMe { get => _rememberMe; set => _rememberMe = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _versaoPossuiMfa;
        public bool VersaoPossuiMfa { get => _versaoPossuiMfa; set => _versaoPossuiMfa = value; }

        /// <summary>
        /// Code is not tied to VersaoPossuiMfa anywhere in this class. Code defaults to null and
        /// the flag defaults to false, each independent of the other.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _code;
        public string Code { get => _code; set => _code = value; }
    }
}
