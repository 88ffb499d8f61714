/*
 * Builds a runnable job out of restriction items and tracks its progress and its effect on power.
 * The constructor spreads the items over numbered streams; Run records the monitored power as a
 * baseline and starts every stream, and Break asks every stream to stop. The monitor thread feeds
 * the current power through UpdateResultInfo, which works out the drop from that baseline. Streams
 * raise ProcessDone, and once none is executing or suspended the job becomes Finished and writes a
 * power summary and its successful items to the owner's log and the log file. Property changes are
 * raised on the main form's thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SSH.Eula.WinForms;

namespace TmCommander.Model {
    public class JobCore : IDisposable, System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Items are added in restriction order, then item order within each restriction, so their
        /// global numbers follow that order. Streams are completed and the job made StartReady only
        /// when at least one item was added; with no items the stage keeps its initial value and
        /// Run does nothing.
        /// </summary>
        public JobCore(Job pOwner, IEnumerable<Restr> pRestrList) {
            mOwner = pOwner;
            mUsesStreams = pOwner.UsesStreams;

            foreach (Restr restr in pRestrList) {
                foreach (RestrItem item in restr.Items.OrderedList) {
                    AddItem(restr, item);
                }
            }
            if (mItems.Count > 0) {
                foreach (JobStream str in mStreams) {
                    str.Complete();
                }
                mProcessStage = ProcessStage.StartReady;
            }
        }

        /// <summary>
        /// Without streams every item goes to stream 1. A stream is created the first time its
        /// number appears, with its ProcessDone wired to this job. Each item gets two 1-based
        /// numbers: its position among all items and its position in its stream. For example, items
        /// in streams 2, 1, 2 get global numbers 1, 2, 3 and stream positions 1, 1, 2.
        /// </summary>
        private void AddItem(Restr pRestr, RestrItem pRestrItem) {
            Int32 streamNum = mUsesStreams ? pRestrItem.StreamNum : 1;

            JobStream stream = mStreams.FindStream(streamNum);
            if (stream == null) {
                stream = new JobStream(streamNum);
                stream.ProcessDone += new EventHandler<EventArgs>(Stream_ProcessDone);
                mStreams.Add(stream);
            }

            JobItem item = new JobItem(pRestrItem, mItems.Count + 1, streamNum, stream.Items.Count + 1);
            stream.Items.Add(item);

            mItems.Add(item);
        }


        #region Properties

        public JobStreamCollection Streams {
            get { return mStreams; }
        }

        public JobItemCollection Items {
            get { return mItems; }
        }
        
        /// <summary>
        /// This setter and the other notifying setters raise a change only when the value differs,
        /// so the monitor loop writing the same value again causes no UI update.
        /// </summary>
        public ProcessStage ProcessStage {
            get {
                return mProcessStage;
            }
            private set {
                if (mProcessStage != value) {
                    mProcessStage = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public Boolean IsSubjectOfRun {
            get { return ProcessStage == ProcessStage.StartReady; }
        }

        public Boolean IsSubjectOfBreak {
            get { return ProcessStage == ProcessStage.Executing; }
        }

        public Double StartPower {
            get {
                return mStartPower;
            }
            private set {
                if (mStartPower != value) {
                    mStartPower = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public Double DescentInPerc {
            get {
                return mDescentInPerc;
            }
            private set {
                if (mDescentInPerc != value) {
                    mDescentInPerc = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public Double DescentPower {
            get {
                return mDescentPower;
            }
            private set {
                if (mDescentPower != value) {
                    mDescentPower = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Summed from the streams on every read and never raised as a change.
        /// </summary>
        public int ItemCount {
            get {
                return QueryItemCount();
            }
        }

        public int ExecutedItemCount {
            get {
                return mExecutedItemCount;
            }
            private set {
                if (mExecutedItemCount != value) {
                    mExecutedItemCount = value;
                    NotifyPropertyChanged();
                }
            }
        }
        
        #endregion

        #region Commands

        /// <summary>
        /// Acts only in StartReady, so a second call is ignored. The baseline is taken before the
        /// streams start. If the monitor has no power yet, StartPower keeps its old value (0 on a
        /// new job), and UpdateResultInfo then skips the descent values because it needs a positive
        /// baseline.
        /// </summary>
        public void Run() {
            if (mProcessStage == ProcessStage.StartReady) {
                mProcessStage = ProcessStage.Executing;
                double? power = AppShell.Instance.Monitor.Power;
                if (power.HasValue) {
                    this.StartPower = power.Value;
                }
                foreach (JobStream jobStream in mStreams) {
                    jobStream.Run();
                }
            }
        }

        /// <summary>
        /// Only requests the stop. The stage moves to Finished later, through Stream_ProcessDone,
        /// once no stream is executing or suspended.
        /// </summary>
        public void Break() {
            if (mProcessStage == ProcessStage.Executing) {
                foreach (JobStream jobStream in mStreams) {
                    jobStream.Break();
                }
            }
        }

        #endregion

        #region Obligatory members of INotifyPropertyChanged
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Setters run on the monitor and stream threads, so the event is raised on the main form's
        /// thread through BeginInvoke. It names no property, which tells the bound boxes that every
        /// property changed: Mono's bindings through a BindingSource reread their item only then.
        /// The handler is checked again there, since the last one may have been removed meanwhile.
        /// </summary>
        private void NotifyPropertyChanged() {
            if (PropertyChanged != null) {
                ControlFns.BeginInvoke(AppShell.Instance.MainForm, NotifyPropertyChangedImpl, String.Empty);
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
        /// A null power leaves the power fields unchanged but still refreshes the executed item
        /// count. Descent comes from the Run baseline: with StartPower 500 and current 450,
        /// DescentPower is 50 and DescentInPerc is 100 * 50 / 500 = 10. A current power above the
        /// baseline gives negative values.
        /// </summary>
        public void UpdateResultInfo(double? pCurrentPower) {
            if (pCurrentPower.HasValue) {
                mCurrentPower = pCurrentPower.Value;
                if (mStartPower > 0) {
                    DescentPower = mStartPower - mCurrentPower;
                    DescentInPerc = 100 * (mStartPower - mCurrentPower) / mStartPower;
                }
            }
            this.ExecutedItemCount = QueryExecutedItemCount();
        }

        private Int32 QuerySubjectOfRunStreamCount() {
            int result = 0;
            foreach (JobStream jobStream in mStreams) {
                switch (jobStream.ProcessStage) {
                    case ProcessStage.StartReady:
                    case ProcessStage.Suspended:
                        result++;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Streams that are Executing or Suspended count as unfinished; Stream_ProcessDone treats a
        /// zero count as the end of the whole job.
        /// </summary>
        private Int32 QuerySubjectOfBreakStreamCount() {
            int result = 0;
            foreach (JobStream jobStream in mStreams) {
                switch (jobStream.ProcessStage) {
                    case ProcessStage.Executing:
                    case ProcessStage.Suspended:
                        result++;
                        break;
                }
            }

            return result;
        }

        private int QueryItemCount() {
            int result = 0;
            foreach (JobStream jobStream in mStreams) {
                result += jobStream.ItemCount;
            }

            return result;
        }

        private int QueryExecutedItemCount() {
            int result = 0;
            foreach (JobStream jobStream in mStreams) {
                result += jobStream.ExecutedItemCount;
            }

            return result;
        }

        #endregion

        #region Overrides

        public void Dispose() {
        }

        #endregion

        #region Events

        /// <summary>
        /// Any stream can raise this, possibly from several stream threads at once. The lock makes
        /// the count check and the move to Finished a single step, and the Finished test means the
        /// results and the log are produced only once, even if more streams report afterwards.
        /// </summary>
        private void Stream_ProcessDone(object sender, EventArgs e) {
            lock (mSyncRoot) {
                if (QuerySubjectOfBreakStreamCount() == 0) {
                    if (ProcessStage != ProcessStage.Finished) {
                        ProcessStage = ProcessStage.Finished;

                        #region Update Results
                        // A last reading makes the logged before, after and descent values reflect
                        // the end of the run; without one, the values from the last monitor update
                        // are logged.
                        double? power = AppShell.Instance.Monitor.Power;
                        if (power.HasValue) {
                            UpdateResultInfo(power);
                        }
                        #endregion

                        #region Save Log
                        // Writes a separator, then a line with the time, baseline power, final
                        // power, descent percent and unit of measure, followed by the switched
                        // items.
                        mOwner.LogContent.AddLine("----");
                        mOwner.LogContent.AddLine(String.Format("{0}\t [Мощность до: {1:N2} {4}] [Мощность после: {2:N2} {4}] [Снижение: {3:N1} %]", DateTime.Now, mStartPower, mCurrentPower, mDescentInPerc, AppShell.Instance.Graphic.Measure));

                        // isFirst holds back the section header until the first item that was
                        // attempted and succeeded. The total line is written only when at least
                        // one such item exists, and each listed item's remembered power is added
                        // to that total.
                        bool isFirst = true;
                        double powerSumm = 0;
                        foreach (JobItem item in mItems) {
                            if (item.AttemptCount > 0) {
                                if (item.JobResult.Equals(JobResult.Success)) {
                                    if (isFirst) {
                                        isFirst = false;
                                        mOwner.LogContent.AddLine("");
                                        mOwner.LogContent.AddLine("Отключено:");
                                    }
                                    RestrItem restrItem = item.RestrItem;
                                    double memPower = restrItem.GetMemPower();
                                    powerSumm += memPower;
                                    mOwner.LogContent.AddLine(String.Format("[{0}] [{1}]\t Мощность = {2:N2} {3}", restrItem.CommandTagId, restrItem.ObjectName, memPower, AppShell.Instance.Graphic.Measure));
                                }
                            }
                        }
                        if (!isFirst) {
                            mOwner.LogContent.AddLine(String.Format("Всего отключено {0:N2} {1}", powerSumm, AppShell.Instance.Graphic.Measure));
                        }

                        // Every line held by the owner's log content is passed to the log file.
                        LogFile.AddFile(mOwner.LogContent.Lines);
                        #endregion
                    }
                }
            }
        }

        #endregion

        #region Fields
        private readonly object mSyncRoot = new object();
        /// <summary>
        /// Fixed at construction from the owner; when false every item is placed in stream 1.
        /// </summary>
        private readonly Boolean mUsesStreams;
        private readonly Job mOwner;
        private ProcessStage mProcessStage;

        private readonly JobStreamCollection mStreams = new JobStreamCollection();
        private readonly JobItemCollection mItems = new JobItemCollection();

        /// <summary>
        /// mStartPower is the baseline taken by Run; mCurrentPower is the last known reading, and
        /// it is the value the final log reports.
        /// </summary>
        private double mStartPower;
        private double mCurrentPower;
        private double mDescentPower;
        private double mDescentInPerc;

        private int mExecutedItemCount;
        #endregion
    }
}
