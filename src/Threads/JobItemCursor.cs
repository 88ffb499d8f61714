/*
 * Keeps at most one job item marked as current: Go clears the flag on the previous item and sets
 * it on the new one, and Dispose clears the last one.
 */
using System;
using TmCommander.Model;
using System.Windows.Forms;

namespace TmCommander.Threads {
    public class JobItemCursor: IDisposable {
        public void Go(JobItem pTag) {
            if (pTag != mTag) {
                if (mTag != null) {
                    mTag.IsCurrent = false;
                }
                mTag = pTag;
                mTag.IsCurrent = true;
            }
        }

        #region Overrides

        public void Dispose() {
            if (mTag != null) {
                mTag.IsCurrent = false;
                mTag = null;
            }
        }

        #endregion


        #region Fields
        private JobItem mTag;
        #endregion

    }
}
