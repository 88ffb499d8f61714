/*
 * Runs the telemetry monitor loop on its own thread. It connects to the server and registers one
 * status tag per restriction item, plus analog tags for the total power and for items that have a
 * power tag. About once a second it reads all of them in bulk, checks each reading against its
 * quality flags, and writes the results into the restriction items and the shared Monitor model. A
 * job that can be broken is also given the total power. Start blocks until Stop sets a flag;
 * retriable connection failures are retried every 500 ms, and errors inside a cycle are traced
 * before the loop restarts.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using SSH.Eula.TmsClient;
using SSH.Eula.TmsClient.Wraps;
using SSH.Eula.TmsClient.HiLevel;
using SSH.Eula.Util;
using TmCommander.Model;

namespace TmCommander.Threads {
    public class MonitorThreadCore: IMonitorThreadCore {

        public MonitorThreadCore() {
        }

        /// <summary>
        /// The tag lists are built once, after the first connection, because object names are read
        /// from the server while building them; later reconnects reuse the lists. A
        /// ConnectException that rules out automatic reconnection leaves Start through the finally
        /// block, which disposes the connection either way.
        /// </summary>
        public void Start() {
            mConnectionService = new TmConnectionService();
            try {
                DoTillConnectToServer();
                OnStart();

                while (true) {
                    if (mStopRequested) {
                        break;
                    }
                    DoTillConnectToServer();
                    if (mStopRequested) {
                        break;
                    }
                    // Any other failure inside a cycle goes to the trace file and, unless a stop
                    // is pending, is retried after 500 ms through a fresh connection check.
                    try {
                        MainCycle();
                    } catch (Exception e) {
                        AppShell.Instance.TraceFileService.Write(ExceptionFns.ParseException(e, true), null);
                        if (mStopRequested) {
                            break;
                        }
                        Thread.Sleep(500);
                    }
                }

            } finally {
                mConnectionService.Dispose();
                mConnectionService = null;
            }
        }

        /// <summary>
        /// Only sets the flag; Start returns at its next check, which may come after the current
        /// sleep or bulk read.
        /// </summary>
        public void Stop() {
            mStopRequested = true;
        }

        /// <summary>
        /// Returns once connected or when a stop is requested. Each failed attempt marks the
        /// monitor as disconnected; retriable failures are traced and retried after 500 ms, and all
        /// others are rethrown to Start.
        /// </summary>
        private void DoTillConnectToServer() {
            while (true) {
                if (mStopRequested) {
                    return;
                }
                try {
                    mConnectionService.EnsureConnected();
                    break;
                } catch (ConnectException e) {
                    AppShell.Instance.Monitor.IsConnected = false;
                    if (e.AutoConnectionPossible) {
                        AppShell.Instance.TraceFileService.Write(ExceptionFns.ParseException(e, true), null);
                        Thread.Sleep(500);
                    } else {
                        throw;
                    }
                } 
            }
        }

        /// <summary>
        /// Builds parallel structures: for each slot list, the id array and the data array share
        /// its indexes, so entry n of a reply belongs to slot n. Slot 0 of the analog list is the
        /// overall power tag with no item, and Update_TIT relies on that position.
        /// </summary>
        private void OnStart() {
            mTagSlots_TS = new List<TagSlot>();
            mTagSlots_TIT = new List<TagSlot>();

            mTagSlots_TIT.Add(new TagSlot(AppShell.Instance.MonitorConf.PowerTagId, null));  // Общая запись о мощности КС, без ограничения

            string name;

            foreach (Restr restr in AppShell.Instance.RestrCollection.OrderedList) {
                foreach (RestrItem item in restr.Items.OrderedList) {
                    mTagSlots_TS.Add(new TagSlot(item.CommandTagId, item));
                    // Only items configured with a power tag get an analog slot, so analog indexes
                    // do not line up with status indexes.
                    if (!item.Conf.PowerTagId.IsNull()) {
                        mTagSlots_TIT.Add(new TagSlot(item.Conf.PowerTagId, item));
                    }
                    // A name lookup that throws yields "????", which is non-empty and is therefore
                    // stored as the object name.
                    if (TryGetObjectName(item.CommandTagId, out name)) {
                        item.ObjectName = name;
                    }
                }
            }

            // With no items the status arrays stay null, which Update_TS checks for. Each id part
            // is cast to short for the TAdrTm fields.
            if (mTagSlots_TS.Count > 0) {
                mTagIdArray_TS = new TAdrTm[mTagSlots_TS.Count];
                mTagDataArray_TS = new TStatusPoint[mTagSlots_TS.Count];
                for (int n = 0; n < mTagSlots_TS.Count; n++) {
                    var id = mTagSlots_TS[n].ShortTagId;
                    mTagIdArray_TS[n].Ch = (short)id.Part1;
                    mTagIdArray_TS[n].RTU = (short)id.Part2;
                    mTagIdArray_TS[n].Point = (short)id.Part3;
                }
            }
            if (mTagSlots_TIT.Count > 0) {
                mTagIdArray_TIT = new TAdrTm[mTagSlots_TIT.Count];
                mTagDataArray_TIT = TAnalogPoint.CreateArray(mTagSlots_TIT.Count);
                for (int n = 0; n < mTagSlots_TIT.Count; n++) {
                    var id = mTagSlots_TIT[n].ShortTagId;
                    mTagIdArray_TIT[n].Ch = (short)id.Part1;
                    mTagIdArray_TIT[n].RTU = (short)id.Part2;
                    mTagIdArray_TIT[n].Point = (short)id.Part3;
                }
            }
        }

        /// <summary>
        /// Each pass reads status tags, then analog tags, refreshes every restriction, and
        /// publishes the summed power of job-checked restrictions. Passes are paced to start
        /// IntervalInMs apart: if the last pass began 300 ms ago, the loop sleeps 700 ms; if it
        /// began 1200 ms ago, the delay is negative and the next pass starts at once.
        /// </summary>
        private void MainCycle() {
            const double IntervalInMs = 1000; // 'N' milliseconds for 1 data cycle. 'N' may NOT be less than 500  -- за такое время не весь КСПТ получает

            AppShell appShell = AppShell.Instance;
            TmCommander.Model.Monitor modelMonitor = appShell.Monitor;

            while (true) {
                if (mStopRequested) {
                    break;
                }

                if (mLastCycleBeginDt.HasValue) {
                    TimeSpan span = DateTime.Now.Subtract(mLastCycleBeginDt.Value);
                    int delay = Convert.ToInt32(IntervalInMs - span.TotalMilliseconds);
                    if (delay > 0) {
                        Thread.Sleep(delay);
                        if (mStopRequested) {
                            break;
                        }
                    }
                }

                // Every 20th pass re-checks the connection, about every 20 s when passes keep to
                // the interval; a failure there reaches Start as an exception.
                mCycleNum++;
                if (mCycleNum % 20 == 0) {
                    mConnectionService.EnsureConnected();
                }

                mLastCycleBeginDt = DateTime.Now;

                Update_TS();
                Update_TIT();

                double powerSum = 0;
                foreach (Restr restr in appShell.RestrCollection.OrderedList) {
                    restr.UpdateResultInfo();
                    if (restr.JobChecked) {
                        double? restrPower = restr.Power;
                        if (restrPower.HasValue) {
                            powerSum += restrPower.Value;
                        }
                    }
                }
                // A sum of exactly zero is published as no value, the same as when no checked
                // restriction has a known power.
                if (powerSum == 0) {
                    modelMonitor.JobPower = null;
                } else {
                    modelMonitor.JobPower = powerSum;
                }

                // Reached only after a full pass without exceptions, so IsConnected becomes true
                // again after DoTillConnectToServer cleared it.
                modelMonitor.IsConnected = true;
            }
        }

        private void Update_TS() {
            int n;

            // A schedule with no items has no status arrays, and nothing to read.
            if (mTagIdArray_TS == null) {
                return;
            }

            Int16 count = (Int16)mTagIdArray_TS.Length;
            UInt32 timeOut = 0;    // 0 unlimited. Milliseconds
            TStatusPoint[] resDataArray = mTagDataArray_TS;
            TStatusPoint.Reset(resDataArray);
            // One bulk request fills resDataArray in the order of mTagIdArray_TS; the same arrays
            // are reused on every pass and reset before the request.
            Tmconn.StatusByList(mConnectionService.Connection.Cid, mTagIdArray_TS, resDataArray, timeOut);

            for (n = 0; n < count; n++) {
                Int16 quality = resDataArray[n].Flags;
                string message;
                bool isValid = IsTakeValue_TS(quality, out message);

                int recValue = resDataArray[n].Status;

                RestrItem item = mTagSlots_TS[n].RestrItem;
                // An unusable reading makes the item Undefined, with the flag text as its message;
                // a usable one maps status 0 to Off and any other value to On.
                if (!isValid) {
                    item.WriteValues(ObjectState.Undefined, message);
                } else {
                    if (recValue.Equals(0)) {
                        item.WriteValues(ObjectState.Off, null);
                    } else { // (рег.Status.Equals(1)) 
                        item.WriteValues(ObjectState.On, null);
                    }
                }
            }
        }

        private void Update_TIT() {
            int count = mTagIdArray_TIT.Length;
            UInt32 timeOut = 0;    // 0 unlimited. Milliseconds
            // With no analog tags, a job that can be broken still gets a null update, which
            // refreshes its executed item count without touching its power values.
            if (count == 0) {
                Job job = AppShell.Instance.Job;
                if (job != null) {
                    if (job.IsSubjectOfBreak) {
                        job.UpdateResultInfo(null);
                    }
                }

                return;
            }

            TAnalogPoint[] resDataArray = mTagDataArray_TIT;
            TAnalogPoint.Reset(resDataArray);
            Tmconn.tmcAnalogByList(mConnectionService.Connection.Cid, (short)count, mTagIdArray_TIT, resDataArray, timeOut, 0);

            for (int n = 0; n < count; n++) {
                Int16 quality = resDataArray[n].Flags;
                string message;
                bool isValid = IsTakeValue_TIT(quality, out message);
                double value = resDataArray[n].asFloat;

                // Index 0 is the overall power. An invalid reading is published as null, and a job
                // that can be broken gets the same value, so its descent follows the latest total.
                if (n.Equals(0)) { // Analog point of union power
                    #region set Monitor.Power
                    double? power = null;
                    if (isValid) {
                        power = value;
                    }
                    TmCommander.Model.Monitor modelMonitor = AppShell.Instance.Monitor;
                    modelMonitor.Power = power;

                    Job job = AppShell.Instance.Job;
                    if (job != null) {
                        if (job.IsSubjectOfBreak) {
                            job.UpdateResultInfo(power);
                        }
                    }
                    #endregion
                } else {
                    RestrItem item = mTagSlots_TIT[n].RestrItem;
                    // An invalid item reading is dropped, so the item keeps its previous power.
                    if (isValid) {
                        item.WritePower(value);
                    }
                }
            }
        }

        private static bool IsTakeValue_TS(Int16 pFlags, out string pMessage) {
            return IsTakeValueCore(pFlags, out pMessage, true);
        }

        private static bool IsTakeValue_TIT(Int16 pFlags, out string pMessage) {
            return IsTakeValueCore(pFlags, out pMessage, false);
        }

        /// <summary>
        /// Returns true when the value is usable. pRejectManuallySet (the status path) also rejects
        /// manually set values, while analog values accept them. Flag names are joined with " | ",
        /// e.g. "UNRELIABLE_HDW | UNRELIABLE_MANU".
        /// </summary>
        private static bool IsTakeValueCore(Int16 pFlags, out string pMessage, bool pRejectManuallySet) {
            // Flags with all bits set are reported as no data before any single flag is tested.
            const Int16 InitFlags = unchecked((Int16)0xFFFF);
            if (pFlags == InitFlags) {
                pMessage = "Нет данных";
                return false;
            }

            TagFlags flags = (TagFlags)pFlags;

            // The message starts as null and stays null when every flag is acceptable, so a valid
            // reading comes back with a null message.
            pMessage = null;
            bool isValid = true;
            if ((flags & TagFlags.UNRELIABLE_HDW) != 0) {
                isValid = false;
                pMessage += "UNRELIABLE_HDW";
            }
            if ((flags & TagFlags.UNRELIABLE_MANU) != 0) {
                isValid = false;
                if (pMessage != null) {
                    pMessage += " | ";
                }
                pMessage += "UNRELIABLE_MANU";
            }
            if (pRejectManuallySet && (flags & TagFlags.MANUALLY_SET) != 0) {
                isValid = false;
                if (pMessage != null) {
                    pMessage += " | ";
                }
                pMessage += "MANUALLY_SET";
            }

            return isValid;
        }

        /// <summary>
        /// Looks the tag up as a telesignal by its three id parts. Returns false only when the
        /// server gives a null or empty name; any exception yields the placeholder and true.
        /// </summary>
        private bool TryGetObjectName(ShortTagId pTagId, out string pObjectName) {
            try {
                FullTagId tagId = new FullTagId(TagType.TelesignalTag, pTagId.Part1, pTagId.Part2, pTagId.Part3);
                pObjectName = Fns.GetTagName(mConnectionService.Connection.Cid, tagId);
            } catch {
                pObjectName = "????";
            }
            return !String.IsNullOrEmpty(pObjectName);
        }

        #region Fields
        private TmConnectionService mConnectionService;
        private bool mStopRequested;
        private DateTime? mLastCycleBeginDt;
        private uint mCycleNum;

        private List<TagSlot> mTagSlots_TS;
        private TAdrTm[] mTagIdArray_TS;
        private TStatusPoint[] mTagDataArray_TS;

        private List<TagSlot> mTagSlots_TIT;
        private TAdrTm[] mTagIdArray_TIT;
        private TAnalogPoint[] mTagDataArray_TIT;
        #endregion

        /// <summary>
        /// Pairs a tag id with the restriction item that receives its reading; the item is null for
        /// the overall power slot.
        /// </summary>
        private class TagSlot {
            public readonly ShortTagId ShortTagId;
            public readonly RestrItem RestrItem;
            public TagSlot(ShortTagId pShortTagId, RestrItem pRestrItem) {
                ShortTagId = pShortTagId;
                RestrItem = pRestrItem;
            }
        }

    }
}
