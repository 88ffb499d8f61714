using System;
using System.Collections.Generic;
using SSH.Eula.WinForms;

namespace TmCommander.Model {
    /// <summary>
    /// The job the main form drives: holds the JobCore of the current run (null before a run and
    /// after New) and the log lines the run writes.
    /// </summary>
    public class Job : System.ComponentModel.INotifyPropertyChanged {

        #region Properties

        /// <summary>
        /// When false, every item goes to stream 1. Read by the JobCore when it is built.
        /// </summary>
        public Boolean UsesStreams {
            get {
                return mUsesStreams;
            }
            set {
                if (mUsesStreams != value) {
                    mUsesStreams = value;
                    NotifyPropertyChanged("UsesStreams");
                }
            }
        }

        public LogContent LogContent {
            get { return mLogContent; }
        }

        public JobCore Core {
            get { return mCore; }
        }

        public Boolean IsJobCreated {
            get { return mCore != null; }
        }

        public Boolean IsSubjectOfRun {
            get {
                if (mCore != null) {
                    return false;
                }
                foreach (Restr restr in AppShell.Instance.RestrCollection) {
                    if (restr.JobChecked) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Read by the monitor thread, so the Core is read once.
        /// </summary>
        public Boolean IsSubjectOfBreak {
            get {
                JobCore core = mCore;
                return core != null && core.IsSubjectOfBreak;
            }
        }

        public Boolean IsSubjectOfNew {
            get { return mCore != null && mCore.ProcessStage != ProcessStage.Executing; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised after the Core is built and before it runs, so the form can bind it first.
        /// </summary>
        public event EventHandler<EventArgs> RunFired;

        public event EventHandler<EventArgs> NewFired;

        #endregion

        #region Commands

        public void Run() {
            if (IsSubjectOfRun) {
                mLogContent.Clear();
                List<Restr> restrList = new List<Restr>();
                foreach (Restr restr in AppShell.Instance.RestrCollection.OrderedList) {
                    if (restr.JobChecked) {
                        restrList.Add(restr);
                    }
                }
                mCore = new JobCore(this, restrList);
                if (RunFired != null) {
                    RunFired(this, EventArgs.Empty);
                }
                mCore.Run();
            }
        }

        public void Break() {
            if (mCore != null) {
                mCore.Break();
            }
        }

        public void New() {
            if (IsSubjectOfNew) {
                mCore.Dispose();
                mCore = null;
                if (NewFired != null) {
                    NewFired(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Obligatory members of INotifyPropertyChanged
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string pPropName) {
            if (PropertyChanged != null) {
                ControlFns.BeginInvoke(AppShell.Instance.MainForm, NotifyPropertyChangedImpl, pPropName);
            }
        }

        private void NotifyPropertyChangedImpl(string pPropName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(pPropName));
            }
        }

        #endregion

        #region Other implementations

        /// <summary>
        /// Called by the monitor thread with the current power, null when it is unknown.
        /// </summary>
        public void UpdateResultInfo(double? pPower) {
            JobCore core = mCore;
            if (core != null) {
                core.UpdateResultInfo(pPower);
            }
        }

        #endregion

        #region Fields
        private Boolean mUsesStreams = true;
        private readonly LogContent mLogContent = new LogContent();
        private JobCore mCore;
        #endregion
    }
}
