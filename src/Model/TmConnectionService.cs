using System;
using SSH.Eula.TmsClient;

namespace TmCommander.Model {
    /// <summary>
    /// Holds one connection to the server named in the settings.
    /// </summary>
    public class TmConnectionService : IDisposable {

        #region Properties

        public TmConnection Connection {
            get { return mConnection; }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Opens the connection when there is none; the client's ConnectException passes on to the
        /// caller.
        /// </summary>
        public void EnsureConnected() {
            if (mConnection == null) {
                mConnection = new TmConnection(AppShell.Instance.AppSettings.TmServerName);
            }
        }

        #endregion

        #region Overrides

        public void Dispose() {
            if (mConnection != null) {
                mConnection.Dispose();
                mConnection = null;
            }
        }

        #endregion

        #region Fields
        private TmConnection mConnection;
        #endregion
    }
}
