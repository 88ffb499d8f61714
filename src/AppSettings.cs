/*
 * Holds the program's startup options. Init assigns built-in defaults, and LoadSettings then
 * overwrites every one of those fields with the values from the application's
 * Properties.Settings.Default.
 */
namespace TmCommander
{
    /// <summary>
    /// Program settings, read from TmCommander.exe.config (Properties.Settings).
    /// </summary>
    public class AppSettings
    {
        public bool IsDummy { get; set; }
        public bool DebugMode { get; set; }
        public bool IsOldUi { get; set; }
        public int StreamNumMax { get; set; }
        /// <summary>
        /// The telemetry server that TmConnectionService connects to.
        /// </summary>
        public string TmServerName { get; set; }

        /// <summary>
        /// These defaults hold until LoadSettings runs: all flags off, at most four streams and a
        /// null server name.
        /// </summary>
        public void Init()
        {
            IsDummy = false;
            DebugMode = false;
            IsOldUi = false;
            StreamNumMax = 4;
            TmServerName = null;
        }

        /// <summary>
        /// All five values are copied, so no value set by Init is kept after this call.
        /// </summary>
        public void LoadSettings()
        {
            Properties.Settings settings = Properties.Settings.Default;
            IsDummy = settings.IsDummy;
            DebugMode = settings.DebugMode;
            IsOldUi = settings.IsOldUi;
            StreamNumMax = settings.StreamNumMax;
            TmServerName = settings.TmServerName;
        }
    }
}
