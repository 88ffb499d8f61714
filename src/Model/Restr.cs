/*
 * Builds one RestrItem per configured item and keeps running totals over them: how many there are,
 * how many are On, and their summed power. Each item holds a reference back to its Restr, from
 * which it reads the queue number and names. The totals change only when UpdateResultInfo is
 * called. Every property setter raises PropertyChanged only when its value really changes, and
 * that event is always raised on the main form's thread.
 */
using System.ComponentModel;
using SSH.Eula.WinForms;

namespace TmCommander.Model {
    /// <summary>
    /// A restriction queue of the chosen schedule with its items. The monitor thread refreshes the
    /// totals through UpdateResultInfo.
    /// </summary>
    public class Restr : INotifyPropertyChanged {
        /// <summary>
        /// Items are numbered 1, 2, 3… in configuration order. Complete is called once, after the
        /// last Add.
        /// </summary>
        public Restr(RestrConf pConf) {
            mConf = pConf;
            int numInRestr = 1;
            foreach (RestrItemConf itemConf in pConf.Items) {
                mItems.Add(new RestrItem(this, itemConf, numInRestr++));
            }
            mItems.Complete();
            // The field is set directly here, and UpdateResultInfo later recounts it from
            // OrderedList.
            mItemCount = mItems.Count;
        }

        #region Properties

        public RestrItemCollection Items {
            get { return mItems; }
        }

        /// <summary>
        /// Set from the main grid's check column; the event goes out only when the value flips.
        /// </summary>
        public bool JobChecked {
            get {
                return mJobChecked;
            }
            set {
                if (mJobChecked != value) {
                    mJobChecked = value;
                    NotifyPropertyChanged("JobChecked");
                }
            }
        }

        public int RestrNum {
            get { return mConf.Num; }
        }

        public string RestrName1 {
            get { return mConf.Name1; }
        }

        public string RestrName2 {
            get { return mConf.Name2; }
        }

        /// <summary>
        /// The summed power of the items that are On; null while no item's state is known.
        /// </summary>
        public double? Power {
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

        public int ItemCount {
            get {
                return mItemCount;
            }
            private set {
                if (mItemCount != value) {
                    mItemCount = value;
                    NotifyPropertyChanged("ItemCount");
                }
            }
        }

        public int ItemCount_On {
            get {
                return mItemCount_On;
            }
            private set {
                if (mItemCount_On != value) {
                    mItemCount_On = value;
                    NotifyPropertyChanged("ItemCount_On");
                }
            }
        }

        public string FullName {
            get { return mConf.FullName; }
        }

        #endregion

        #region Obligatory members of INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The monitor thread writes the totals, so the event is raised on the main form's thread
        /// through BeginInvoke.
        /// </summary>
        private void NotifyPropertyChanged(string pPropName) {
            // Only the property name is queued. The queued call checks for subscribers again,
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
        /// Gives 0 where Power is null, so callers can add queue powers without a null check.
        /// </summary>
        public double GetPower() {
            return mPower ?? 0;
        }

        /// <summary>
        /// Recounts from OrderedList, which a sort of the bound items on the form's thread does not
        /// touch.
        /// </summary>
        public void UpdateResultInfo() {
            // Worked example: items On at 5.0, Off, and Undefined give countOn 1 and Power 5.0; if
            // all three are Undefined, Power becomes null while ItemCount_On is 0.
            bool isKnown = false;
            int countOn = 0;
            double power = 0;
            foreach (RestrItem item in mItems.OrderedList) {
                // Any state other than On or Off leaves the item out of the count, the power and
                // isKnown.
                switch (item.ObjectState) {
                    case ObjectState.On:
                        isKnown = true;
                        countOn++;
                        power += item.Power;
                        break;
                    case ObjectState.Off:
                        isKnown = true;
                        break;
                }
            }
            // ItemCount follows the list as it is now, not the count taken in the constructor.
            this.ItemCount = mItems.OrderedList.Count;
            this.ItemCount_On = countOn;
            // A queue whose known items are all Off gets Power 0 rather than null, which tells
            // "all off" apart from "nothing known yet".
            if (isKnown) {
                this.Power = power;
            } else {
                this.Power = null;
            }
        }

        #endregion

        #region Fields
        private readonly RestrConf mConf;
        private readonly RestrItemCollection mItems = new RestrItemCollection();
        private bool mJobChecked;
        private double? mPower;
        private int mItemCount;
        private int mItemCount_On;
        #endregion
    }
}
