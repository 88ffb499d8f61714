using System;
using System.ComponentModel;
using System.Threading;
using SSH.Eula.WinForms;
using TmCommander.Forms;
using TmCommander.Threads;

namespace TmCommander.Model {
    /// <summary>
    /// The monitored values and the background thread that reads them.
    /// </summary>
    public class Monitor : INotifyPropertyChanged {

        #region Properties

        public double? Power {
            get {
                return mPower;
            }
            set {
                if (mPower != value) {
                    mPower = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The summed power of the checked queues.
        /// </summary>
        public double? JobPower {
            get {
                return mJobPower;
            }
            set {
                if (mJobPower != value) {
                    mJobPower = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Every value written is passed on to the main form's status bar, not only changes.
        /// </summary>
        public bool IsConnected {
            get {
                return mIsConnected;
            }
            set {
                if (mIsConnected != value) {
                    mIsConnected = value;
                    NotifyPropertyChanged();
                }
                IMainFormService mainFormService = AppShell.Instance.MainFormService;
                if (mainFormService != null) {
                    ControlFns.BeginInvoke(AppShell.Instance.MainForm, mainFormService.UpdateStatus, value);
                }
            }
        }

        #endregion

        #region Commands

        public void Start() {
            if (AppShell.Instance.AppSettings.IsDummy) {
                mCore = new MonitorThreadCoreDummy();
            } else {
                mCore = new MonitorThreadCore();
            }
            mThread = new Thread(mCore.Start);
            mThread.IsBackground = true;
            mThread.Start();
        }

        public void Stop() {
            if (mCore != null) {
                mCore.Stop();
                mThread.Join();
                mCore = null;
                mThread = null;
            }
        }

        #endregion

        #region Obligatory members of INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The monitor thread writes the values, so the event is raised on the main form's thread
        /// through BeginInvoke. It names no property, which tells the bound power boxes that every
        /// property changed: Mono's bindings through a BindingSource reread their item only then.
        /// </summary>
        private void NotifyPropertyChanged() {
            if (PropertyChanged != null) {
                ControlFns.BeginInvoke(AppShell.Instance.MainForm, NotifyPropertyChangedImpl, String.Empty);
            }
        }

        private void NotifyPropertyChangedImpl(string pPropName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(pPropName));
            }
        }

        #endregion

        #region Fields
        private double? mPower;
        private double? mJobPower;
        private bool mIsConnected;
        private IMonitorThreadCore mCore;
        private Thread mThread;
        #endregion
    }
}
