using System.Collections.Generic;
using System.ComponentModel;

namespace TmCommander.Model {
    /// <summary>
    /// The restriction queues of the chosen schedule, bound to the queue grid.
    /// </summary>
    public class RestrCollection : BindingList<Restr> {

        #region Properties

        /// <summary>
        /// The queues in the schedule's order; null until Complete runs.
        /// </summary>
        public List<Restr> OrderedList {
            get { return mOrderedList; }
        }

        #endregion

        #region Other implementations

        internal void Complete() {
            mOrderedList = new List<Restr>(this);
        }

        /// <summary>
        /// Queues are applied cumulatively: every queue before the last checked one is checked too.
        /// </summary>
        public void CheckUnderJobs() {
            int lastChecked = mOrderedList.FindLastIndex(delegate(Restr pRestr) { return pRestr.JobChecked; });
            for (int n = 0; n < lastChecked; n++) {
                mOrderedList[n].JobChecked = true;
            }
        }

        #endregion

        #region Fields
        private List<Restr> mOrderedList;
        #endregion
    }
}
