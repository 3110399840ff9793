public static partial class LicenseSettings
{
    /// <summary>
    /// Each field here carries DebuggerBrowsable(Never), so debugger variable windows hide it; code
    /// still reads and writes the values normally.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private static bool cachedFlag;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private static int cachedCount;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private static string cachedText;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private static bool isLoaded;

    /// <summary>
    /// Starts as an empty list rather than null, so callers can add to or enumerate it without a
    /// null check; being static, it is one list shared across the whole process.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private static System.Collections.Generic.List<LicenseSettings.LicenseRecord> records = new System.Collections.Generic.List<LicenseSettings.LicenseRecord>();

    /// <summary>
    /// Mutable record with six public properties, each a direct pass-through to one private field;
    /// no setter validates or copies anything, so null strings are stored as given and the bool
    /// starts out false.
    /// </summary>
    public sealed class LicenseRecord
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string id;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string key;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string currentLicenses;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string connectionString;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string integrationConfig;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool manualBackupRequested;

        public string Id
        {
            get {
                return id;
            }
            set {
                id = value;
            }
        }

        /// <summary>
        /// The public names differ from the backing fields: Chave reads and writes key,
        /// LicencasAtuais currentLicenses, StringConexao connectionString and
        /// ConfiguracaoIntegracao integrationConfig.
        /// </summary>
        public string Chave
        {
            get {
                return key;
            }
            set {
                key = value;
            }
        }

        public string LicencasAtuais
        {
            get {
                return currentLicenses;
            }
            set {
                currentLicenses = value;
            }
        }

        public string StringConexao
        {
            get {
                return connectionString;
            }
            set {
                connectionString = value;
            }
        }

        public string ConfiguracaoIntegracao
        {
            get {
                return integrationConfig;
            }
            set {
                integrationConfig = value;
            }
        }

        /// <summary>
        /// Stays false until set; the setter stores the value with no side effects.
        /// </summary>
        public bool PedidoBackupManual
        {
            get {
                return manualBackupRequested;
            }
            set {
                manualBackupRequested = value;
            }
        }
    }
}
