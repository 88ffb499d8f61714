/*
 * Holds one configured item of a Restr: its fixed conf, its 1-based position in the queue, and the
 * live state, message and power. WriteValues and WritePower update those live values from worker
 * threads. Queue number and names are read through the owning Restr, and that Restr sums these
 * items in UpdateResultInfo. Each change raises PropertyChanged on the main form's thread. The
 * item also keeps the last power it had while On, which GetMemPower returns after a switch-off.
 */
using System.Collections.Generic;
using System.ComponentModel;
using SSH.Eula.TmsClient.HiLevel;
using SSH.Eula.Util.ComponentModel;
using SSH.Eula.WinForms;

namespace TmCommander.Model {
    /// <summary>
    /// One switchable object of a restriction queue. The monitor thread writes its state, message
    /// and power.
    /// </summary>
    public class RestrItem : INotifyPropertyChanged {
        /// <summary>
        /// Power starts from the conf's value; state, message and object name keep their defaults
        /// until written.
        /// </summary>
        public RestrItem(Restr pRestr, RestrItemConf pConf, int pNumInRestr) {
            mRestr = pRestr;
            mConf = pConf;
            mNumInRestr = pNumInRestr;
            mPower = pConf.Power;
        }

        /// <summary>
        /// Wraps the given property descriptor and sort direction in a PropComparer; the item
        /// itself compares nothing.
        /// </summary>
        public static IComparer<RestrItem> GetComparer(PropertyDescriptor pProp, ListSortDirection pDirection) {
            return new PropComparer<RestrItem>(pProp, pDirection);
        }

        #region Properties

        public RestrItemConf Conf {
            get { return mConf; }
        }

        public ShortTagId CommandTagId {
            get { return mConf.CommandTagId; }
        }

        /// <summary>
        /// Has a public setter, unlike state, message and power, which change only through
        /// WriteValues and WritePower.
        /// </summary>
        public string ObjectName {
            get {
                return mObjectName;
            }
            set {
                if (mObjectName != value) {
                    mObjectName = value;
                    NotifyPropertyChanged("ObjectName");
                }
            }
        }

        public ObjectState ObjectState {
            get {
                return mObjectState;
            }
            private set {
                if (mObjectState != value) {
                    mObjectState = value;
                    NotifyPropertyChanged("ObjectState");
                }
            }
        }

        /// <summary>
        /// Null clears the text; WriteValues passes null when it is given no message.
        /// </summary>
        public string Message {
            get {
                return mMessage;
            }
            private set {
                if (mMessage != value) {
                    mMessage = value;
                    NotifyPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// The conf's fixed power until WritePower gives a reading.
        /// </summary>
        public double Power {
            get {
                return mPower;
            }
            private set {
                if (mPower != value) {
                    mPower = value;
                    NotifyPropertyChanged("Power");
                }
            }
        }

        public int StreamNum {
            get { return mConf.StreamNum; }
        }

        public int NumInRestr {
            get { return mNumInRestr; }
        }

        public int RestrNum {
            get { return mRestr.RestrNum; }
        }

        public string RestrName1 {
            get { return mRestr.RestrName1; }
        }

        public string RestrName2 {
            get { return mRestr.RestrName2; }
        }

        #endregion

        #region Obligatory members of INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The monitor and stream threads write the values, so the event is raised on the main
        /// form's thread through BeginInvoke.
        /// </summary>
        private void NotifyPropertyChanged(string pPropName) {
            // Only the property name is queued; the queued call checks for subscribers again,
            // because they may have detached before it runs.
            if (PropertyChanged != null) {
                ControlFns.BeginInvoke(AppShell.Instance.MainForm, NotifyPropertyChangedImpl, pPropName);
            }
        }

        private void NotifyPropertyChangedImpl(string pPropName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(pPropName));
            }
        }

        #endregion

        #region Other implementations

        /// <summary>
        /// The power the item had while it was last On; the job log lists it after the item has
        /// been switched off.
        /// </summary>
        public double GetMemPower() {
            return mMemPower;
        }

        /// <summary>
        /// Sets the state, then the message, and each raises its own event only if it changed. Only
        /// a move to On copies the current power into mMemPower. Example: with power 2.5,
        /// WriteValues(On) stores 2.5, and a later WriteValues(Off) keeps it.
        /// </summary>
        public void WriteValues(ObjectState pState, string pMessage = null) {
            this.ObjectState = pState;
            this.Message = pMessage;
            if (pState == ObjectState.On) {
                mMemPower = mPower;
            }
        }

        /// <summary>
        /// The remembered power follows the reading only while the item is On, so a reading after
        /// switch-off cannot overwrite it. Example: On at 2.5, WritePower(3.0) gives memory 3.0;
        /// after Off, WritePower(0) leaves 3.0.
        /// </summary>
        public void WritePower(double pPower) {
            this.Power = pPower;
            if (mObjectState == ObjectState.On) {
                mMemPower = pPower;
            }
        }

        #endregion

        #region Fields
        private readonly Restr mRestr;
        private readonly RestrItemConf mConf;
        private readonly int mNumInRestr;
        private string mObjectName;
        private ObjectState mObjectState;
        private string mMessage;
        private double mPower;
        /// <summary>
        /// Stays 0 until the item is first seen On.
        /// </summary>
        private double mMemPower;
        #endregion
    }
}
