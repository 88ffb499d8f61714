/*
 * Tracks the progress of one RestrItem inside a job. Its overall number, stream number and
 * position in the stream are fixed, while its result, attempt count, command time, message and
 * current flag can change. Each setter notifies only on a real change, and notifications are
 * posted to the main form's thread with BeginInvoke, so handlers always run on that thread. Start
 * subscribes to the RestrItem's changes so that the result turns to Success once its object reads
 * Off. Stop unsubscribes, checks the state once more and marks a commanded item as Failed.
 */
using System;
using SSH.Eula.TmsClient.HiLevel;
using SSH.Eula.WinForms;

namespace TmCommander.Model {
    /// <summary>
    /// One restriction item within a job. The stream cores write its result, attempts and
    /// messages.
    /// </summary>
    public class JobItem : System.ComponentModel.INotifyPropertyChanged {
        public JobItem(RestrItem pRestrItem, int pNum, int pStreamNum, int pNumInStream) {
            mRestrItem = pRestrItem;
            mNum = pNum;
            mStreamNum = pStreamNum;
            mNumInStream = pNumInStream;
        }

        #region Properties

        public RestrItem RestrItem {
            get { return mRestrItem; }
        }

        public int Num {
            get { return mNum; }
        }

        public int StreamNum {
            get { return mStreamNum; }
        }

        public int NumInStream {
            get { return mNumInStream; }
        }

        /// <summary>
        /// These values are read through from the RestrItem, so they follow its changes but never
        /// raise PropertyChanged on this item.
        /// </summary>
        public ShortTagId CommandTagId {
            get { return mRestrItem.CommandTagId; }
        }

        public string ObjectName {
            get { return mRestrItem.ObjectName; }
        }

        public JobResult JobResult {
            get {
                return mJobResult;
            }
            set {
                // Writing an equal value raises nothing, so repeated writes do not make bound
                // grids refresh.
                if (mJobResult != value) {
                    mJobResult = value;
                    NotifyPropertyChanged("JobResult");
                }
            }
        }

        public int AttemptCount {
            get {
                return mAttemptCount;
            }
            set {
                if (mAttemptCount != value) {
                    mAttemptCount = value;
                    NotifyPropertyChanged("AttemptCount");
                }
            }
        }

        public DateTime? CommandTime {
            get {
                return mCommandTime;
            }
            set {
                // The nullable comparison means that setting null over null, or setting the same
                // time again, raises nothing.
                if (mCommandTime != value) {
                    mCommandTime = value;
                    NotifyPropertyChanged("CommandTime");
                }
            }
        }

        public string Message {
            get {
                return mMessage;
            }
            set {
                if (mMessage != value) {
                    mMessage = value;
                    NotifyPropertyChanged("Message");
                }
            }
        }

        public Boolean IsCurrent {
            get {
                return mIsCurrent;
            }
            set {
                if (mIsCurrent != value) {
                    mIsCurrent = value;
                    NotifyPropertyChanged("IsCurrent");
                }
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// StreamThreadCore commands the object but never sets the result, so from here until
        /// Stop the item becomes Success as soon as its object reads Off.
        /// </summary>
        public void Start() {
            // Calling Start twice subscribes the handler twice, and Stop removes only one of those
            // subscriptions.
            mRestrItem.PropertyChanged += RestrItem_PropertyChanged;
        }

        /// <summary>
        /// The RestrItem's notification may still be queued for the form's thread, so its state
        /// is checked here directly. A commanded item that is not Off by now has failed.
        /// </summary>
        public void Stop() {
            mRestrItem.PropertyChanged -= RestrItem_PropertyChanged;
            CheckSwitchedOff();
            // For example, an item with two attempts that is still Undefined after the check
            // becomes Failed. An item with zero attempts keeps Undefined, so an item that was
            // never commanded shows a blank result.
            if (mAttemptCount > 0 && mJobResult == JobResult.Undefined) {
                JobResult = JobResult.Failed;
            }
        }

        #endregion

        #region Obligatory members of INotifyPropertyChanged
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string pPropName) {
            // This check skips posting when nobody listens. NotifyPropertyChangedImpl repeats it
            // because a handler may be removed before the posted call runs.
            if (PropertyChanged != null) {
                // The posted call runs later, so the listener reads the property's value at that
                // moment, which may differ from the value when the notification was posted.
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

        private void CheckSwitchedOff() {
            // Success is set only from Undefined, so a result that is already set, including
            // Failed, is never overwritten here.
            if (mJobResult == JobResult.Undefined && mRestrItem.ObjectState == ObjectState.Off) {
                JobResult = JobResult.Success;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// A change to any property of the RestrItem triggers the check, not only a change to its
        /// state.
        /// </summary>
        private void RestrItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            CheckSwitchedOff();
        }

        #endregion

        #region Fields
        private readonly RestrItem mRestrItem;
        private readonly int mNum;
        private readonly int mStreamNum;
        private readonly int mNumInStream;

        private JobResult mJobResult;
        private int mAttemptCount;
        private DateTime? mCommandTime;
        private string mMessage;
        private Boolean mIsCurrent;
        #endregion
    }
}
