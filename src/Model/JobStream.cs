using System;
using System.Threading;
using SSH.Eula.WinForms;
using TmCommander.Threads;

namespace TmCommander.Model {
    /// <summary>
    /// One stream of a job: its items are commanded one after another by a stream core on a
    /// background thread, in parallel with the other streams.
    /// </summary>
    public class JobStream : System.ComponentModel.INotifyPropertyChanged {
        public JobStream(int pStreamNum) {
            mStreamNum = pStreamNum;
        }

        #region Properties

        public int StreamNum {
            get { return mStreamNum; }
        }

        public JobItemCollection Items {
            get { return mItems; }
        }

        public ProcessStage ProcessStage {
            get {
                return mProcessStage;
            }
            private set {
                if (mProcessStage != value) {
                    mProcessStage = value;
                    NotifyPropertyChanged("ProcessStage");
                }
            }
        }

        public int ItemCount {
            get { return mItems.Count; }
        }

        public int ExecutedItemCount {
            get { return mItems.Count - QueryItemCount(JobResult.Undefined); }
        }

        /// <summary>
        /// Counted on every read: the stream cores loop until it reaches 0.
        /// </summary>
        public int RemainItemCount {
            get { return QueryItemCount(JobResult.Undefined); }
        }

        public int FailedItemCount {
            get { return QueryItemCount(JobResult.Failed); }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised on the stream's thread once the stage is Finished.
        /// </summary>
        public event EventHandler<EventArgs> ProcessDone;

        #endregion

        #region Commands

        public void Complete() {
            ProcessStage = ProcessStage.StartReady;
        }

        public void Run() {
            ProcessStage = ProcessStage.Executing;
            if (AppShell.Instance.AppSettings.IsDummy) {
                mCore = new StreamThreadCoreDummy(this);
            } else {
                mCore = new StreamThreadCore(this);
            }
            Thread thread = new Thread(ThreadProc);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Break() {
            mCore.Stop();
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
        /// The counts are computed on read; this only tells the bound grid to reread them.
        /// </summary>
        public void UpdateResultInfo() {
            NotifyPropertyChanged("ExecutedItemCount");
            NotifyPropertyChanged("RemainItemCount");
            NotifyPropertyChanged("FailedItemCount");
        }

        private void ThreadProc() {
            mCore.Start();
            // The stage is set before ProcessDone, since JobCore reads it there to see whether
            // every stream is done.
            ProcessStage = ProcessStage.Finished;
            UpdateResultInfo();
            if (ProcessDone != null) {
                ProcessDone(this, EventArgs.Empty);
            }
        }

        private int QueryItemCount(JobResult pJobResult) {
            int result = 0;
            foreach (JobItem item in mItems) {
                if (item.JobResult == pJobResult) {
                    result++;
                }
            }

            return result;
        }

        #endregion

        #region Fields
        private readonly int mStreamNum;
        private readonly JobItemCollection mItems = new JobItemCollection();
        private ProcessStage mProcessStage;
        private IStreamThreadCore mCore;
        #endregion
    }
}
