/*
 * Stands in for the telemetry monitor with generated data and no server connection. It keeps the
 * same Start and Stop flag handling and the same one-second pacing as the real monitor. On each
 * pass, while no job has been created, it randomly changes item states and gives items that have a
 * power tag a fixed power of 200. It then adds up the restrictions' power into a simulated total,
 * publishes that total and the job-checked sum to the Monitor model, and passes the total to a job
 * that can be broken.
 */
using System;
using System.Threading;

using SSH.Eula.Util;
using TmCommander.Model;

namespace TmCommander.Threads {
    public class MonitorThreadCoreDummy: IMonitorThreadCore {

        public MonitorThreadCoreDummy() {
        }

        public void Start() {
            while (true) {
                if (mStopRequested) {
                    break;
                }
                DoTillConnectToServer();
                if (mStopRequested) {
                    break;
                }
                try {
                    MainCycle();
                } catch (Exception) {
                    if (mStopRequested) {
                        break;
                    }
                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// No connection is made: the loop exits on its first pass unless a stop is pending.
        /// </summary>
        private void DoTillConnectToServer() {
            while (true) {
                if (mStopRequested) {
                    return;
                }

                try {
                    break;
                } catch (ConnectException e) {
                    if (e.AutoConnectionPossible) {
                        Thread.Sleep(500);
                    } else {
                        throw;
                    }
                }        
            }
        }

        public void Stop() {
            mStopRequested = true;
        }

        /// <summary>
        /// Pacing matches the real monitor: a pass that began 400 ms ago waits another 600 ms.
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

                mCycleNum++;
                mLastCycleBeginDt = DateTime.Now;

                // The simulated total starts at IntervalInMs and grows by each restriction's
                // GetPower; with three restrictions at 50 each it becomes 1150.
                double simulatedPower = IntervalInMs;

                double powerSum = 0;
                bool jobCreated = appShell.Job.IsJobCreated;

                foreach (Restr restr in appShell.RestrCollection.OrderedList) {
                    // Item states and powers are randomized only while no job has been created.
                    if (!jobCreated) {
                        foreach (RestrItem item in restr.Items.OrderedList) {
                            if (!item.Conf.PowerTagId.IsNull()) { // Задано, что ограничение зависит от мощности какого-то др. ограничения
                                item.WritePower(200);
                            }

                            // An undefined item draws a number from 0 to 99: below 80 it turns On,
                            // 80 to 89 turns it Off, and 90 to 99 leaves it undefined. A defined
                            // item has a 5 in 100 chance of becoming undefined, with a sample
                            // error message.
                            if (item.ObjectState == ObjectState.Undefined) {
                                int percent = msRandom.Next(0, 100);
                                if (percent < 80) {
                                    item.WriteValues(ObjectState.On, null);
                                } else {
                                    if (percent < 90) {
                                        item.WriteValues(ObjectState.Off, null);
                                    }
                                }
                            } else {
                                int percentUndef = msRandom.Next(0, 100);
                                if (percentUndef < 5) {
                                    item.WriteValues(ObjectState.Undefined, "Ошибка такая-то");
                                }
                            }
                        }
                    }

                    restr.UpdateResultInfo();
                    simulatedPower += restr.GetPower();
                    if (restr.JobChecked) {
                        double? restrPower = restr.Power;
                        if (restrPower.HasValue) {
                            powerSum += restrPower.Value;
                        }
                    }
                }

                double? power = simulatedPower;
                modelMonitor.Power = power;
                // Zero is published as no value, as in the real monitor.
                if (powerSum == 0) {
                    modelMonitor.JobPower = null;
                } else {
                    modelMonitor.JobPower = powerSum;
                }

                // power always has a value here; a job that can be broken gets the simulated total
                // to compute its descent.
                if (power.HasValue) {
                    Job modelJob = appShell.Job;
                    if (modelJob != null) {
                        if (modelJob.IsSubjectOfBreak) {
                            modelJob.UpdateResultInfo(power.Value);
                        }
                    }
                }
            }
        }

        #region Fields
        private bool mStopRequested;
        private DateTime? mLastCycleBeginDt;
        private uint mCycleNum;
        #endregion

        /// <summary>
        /// Static, so every instance draws from one generator.
        /// </summary>
        private static readonly Random msRandom = new Random();
    }
}
